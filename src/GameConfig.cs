/*
 * Holds the game's build settings as static read-only values: feature switches, analytics and ad
 * network identifiers, store and rating links, and per-platform screenshot folders. Several links
 * are built by joining the bundle ID, publisher name or app ID onto a fixed prefix when the type
 * initializes. ScreenshotFolder picks a folder for the running platform and creates it before
 * returning it.
 */
using UnityEngine;
using System.IO;

public class GameConfig
{
    private static GameConfig _instance;
    private static string _screenshotFolder;
    /// <summary>
    /// Creates one GameConfig on the first read and returns that same object on every later read.
    /// </summary>
    public static GameConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameConfig();
            }
            return _instance;
        }
    }
    /// <summary>
    /// These switches are readonly rather than const, so they are set once when the type
    /// initializes and cannot be reassigned afterwards.
    /// </summary>
    public static readonly bool DEBUG_MODE = false;
    public static readonly bool BANNER_ENABLED = true;
    public static readonly bool MORE_GAMES_ENABLED = true;
    // Analytics
    public static readonly string FLURRY_API_KEY_ANDROID = "[%FLURRY_API_KEY_ANDROID%]";
    public static readonly string FLURRY_API_KEY_IOS = "[%FLURRY_API_KEY_IOS%]";
    // Ads
    public static readonly string ADBUDDIZ_PUBLISHER_KEY_ANDROID = "[%ADBUDDIZ_PUBLISHER_KEY_ANDROID%]";
    public static readonly string ADBUDDIZ_PUBLISHER_KEY_IOS = "[%ADBUDDIZ_PUBLISHER_KEY_IOS%]";
    public static readonly string CHARTBOOST_APP_ID_ANDROID = "[%CHARTBOOST_APP_ID_ANDROID%]";
    public static readonly string CHARTBOOST_APP_SIGNATURE_ANDROID = "[%CHARTBOOST_APP_SIGNATURE_ANDROID%]";
    public static readonly string CHARTBOOST_APP_ID_IOS = "[%CHARTBOOST_APP_ID_IOS%]";
    public static readonly string CHARTBOOST_APP_SIGNATURE_IOS = "[%CHARTBOOST_APP_SIGNATURE_IOS%]";
    public static readonly string ADTOAPP_ID_ANDROID = "[%ADTOAPP_ID_ANDROID%]";
    public static readonly string UNITY_ADS_ID_ANDROID = "[%UNITY_ADS_ID_ANDROID%]";
    public static readonly string MOPUB_AD_UNIT_ID_ANDROID_PHONE = "";
    public static readonly string MOPUB_AD_UNIT_ID_ANDROID_FULLSCREEN_PHONE = "";

    public static readonly string UPSIGHT_APP_TOKEN_IOS = "[%UPSIGHT_APP_TOKEN_IOS%]";
    public static readonly string UPSIGHT_APP_SECRET_IOS = "[%UPSIGHT_APP_SECRET_IOS%]";
    public static readonly string UPSIGHT_INTERSTITIAL_IN_GAME = "interstitial_in_game";
    public static readonly string UPSIGHT_INTERSTITIAL_ON_RESTART = "interstitial_on_restart";

    public static readonly string MOREGAMES_WP8 = "ms-windows-store:search?publisher=ExampleStudio";
    public static readonly string PRODUCT_ID_WP8 = "";
    /// <summary>
    /// Static field initializers run in textual order, so any field joined into a later string must
    /// stay declared above it; a string declared further down would still be null here and add
    /// nothing to the result.
    /// </summary>
    public static readonly string RATE_LINK_WP8 = "ms-windows-store:reviewapp?appid=" + PRODUCT_ID_WP8;
        
    public static readonly string GAME_NAME = "Candy Makeup Game";
    public static readonly string BUNDLE_ID = "com.kids.games.candy.makeup.game";
    
    public static readonly string GOOGLE_PLAY_ACCOUNT = "Example Publisher Inc";
    public static readonly string ITUNES_APPID = "[%ITUNES_APPID%]";
    public static readonly string GOOGLE_PLAY_URL = "https://play.google.com/store/apps/details?id=" + BUNDLE_ID;
    /// <summary>
    /// The publisher name sits inside escaped double quotes, which keeps a name containing spaces
    /// together as one search term.
    /// </summary>
    public static readonly string GOOGLE_PLAY_COMPANY_URL = "market://search?q=pub:\"" + GOOGLE_PLAY_ACCOUNT + "\"";
    public static readonly string RATE_LINK_ANDROID = "market://details?id=" + BUNDLE_ID + "&reviewId=0";
    public static readonly string ITUNES_URL = "https://itunes.apple.com/app/id" + ITUNES_APPID;
    public static readonly string ITUNES_COMPANY_URL = "http://appstore.com/exampledeveloper";

    public static readonly string WINDOWS_IMAGES_DIR = "e:\\temp\\";
    public static readonly string MAC_IMAGES_DIR = "/Users/admin/Pictures/";
    /// <summary>
    /// GAME_NAME becomes a folder name here, so this path contains spaces; it is also the default
    /// that ScreenshotFolder returns for any platform it does not test.
    /// </summary>
    public static readonly string ANDROID_IMAGES_DIR = "/storage/emulated/0/DCIM/" + GAME_NAME + "/";

    public static readonly string APP_VERSION = "v2.0.5 built at 18:18 01\\mar\\2016";
    
    /**
     *  Get the directory to write all app screenshots to.
     *  Assure directory existence
     * */
    public static string ScreenshotFolder
    {
        get
        {
            // The app's own data folder on iOS, the folders above on Windows and Mac, and the
            // Android gallery folder elsewhere.
            // CreateDirectory also makes missing parent folders and throws if the path cannot be
            // created, for example without storage permission.
            string folder = ANDROID_IMAGES_DIR;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                folder = Application.persistentDataPath + "/";
            else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
                folder = WINDOWS_IMAGES_DIR;
            else if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor)
                folder = MAC_IMAGES_DIR;
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            // Every possible path ends with a separator, so a caller can append a file name
            // directly, for example persistentDataPath plus "/" plus "shot.png".
            return folder;
        }
    }
}
