/*
 * Keeps one audio object alive across scene loads. It loops the game music on one AudioSource and
 * plays short effect clips on a second. The effects answer the button-click, screenshot and item
 * events sent through Messenger.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour 
{
	public AudioClip MusicGame;
	public AudioClip SoundButton;
	public AudioClip SoundStars;
	public AudioClip SoundScreenshot;


	private AudioSource aSource_FX;
	private AudioSource aSource_Music;
	
	static AudioManager _instance;

	public static AudioManager GetInstance() 
	{
		return _instance;
	}
	
	/// <summary>
	/// The first instance takes the static slot and survives scene loads. Any later one destroys
	/// its own GameObject, so GetInstance keeps returning the first.
	/// </summary>
	private void Awake()
	{
		if (_instance != null) 
		{
			Destroy (gameObject);
		} else 
		{
			_instance = this;
			DontDestroyOnLoad (gameObject);
		}
	}

	private void OnEnable()
	{
		// A later copy destroys itself in Awake and must not play or listen before it goes.
		if (_instance != this)
			return;

		gameObject.AddComponent<AudioSource> ();
		gameObject.AddComponent<AudioSource> ();

		// The first two AudioSources on the object are split by index: 0 plays one-shot effects
		// and 1 loops the music. Effect clips therefore play on their own source and do not
		// replace the music clip.
		AudioSource[] aComp = gameObject.GetComponents<AudioSource> ();
		aSource_FX = aComp [0];
		aSource_Music = aComp [1];
		aSource_Music.loop = true;
		aSource_Music.clip = MusicGame;
		aSource_Music.Play ();

		Messenger.AddListener(GameEvents.BUTTON_CLICK, onButtonClick);
		Messenger.AddListener(GameEvents.BUTTON_SCREENSHOT, onButtonScreenshot);
		Messenger.AddListener(GameEvents.ITEM_ON, onItem);
	}

	private void OnDisable()
	{
		// Unsubscribes the same three handlers so Messenger stops calling this manager once it is
		// disabled.
		Messenger.RemoveListener(GameEvents.BUTTON_CLICK, onButtonClick);
		Messenger.RemoveListener(GameEvents.BUTTON_SCREENSHOT, onButtonScreenshot);
		Messenger.RemoveListener(GameEvents.ITEM_ON, onItem);
	}

	private void onButtonClick()
	{
		aSource_FX.PlayOneShot (SoundButton);
	}

	private void onButtonScreenshot()
	{
		aSource_FX.PlayOneShot (SoundScreenshot);
	}

	private void onItem()
	{
		aSource_FX.PlayOneShot (SoundStars);
	}
}
