/// <summary>
/// String keys naming game events; the menu broadcasts BUTTON_CLICK through Messenger whenever a
/// button handler fires.
/// </summary>
public static class GameEvents {

	public static readonly string BUTTON_CLICK = "button_click";
	public static readonly string BUTTON_SCREENSHOT = "button_screenshot";
	public static readonly string ITEM_ON = "item_on";
	public static readonly string SOUND_OFF = "sound_off";
	public static readonly string SOUND_ON = "sound_on";
}
