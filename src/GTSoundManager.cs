using UnityEngine;

/// <summary>
/// Singleton that persists across scenes. Music and sound effects use separate sources and separate
/// mute keys.
/// </summary>
public class GTSoundManager : MonoBehaviour {

	//Static instance used by other classes to call the sound functions
	public static GTSoundManager instance_ = null;

	//All the AudioSources
	public AudioSource _audioSource;
	private AudioSource audioSource_Sounds;

	//Music and fx
	public AudioClip MMMusic;
	public AudioClip GPMusic;


	//SFX
	public AudioClip BTNClickSFX;
	public AudioClip GameOverSFX;
	public AudioClip GameCmpltSFX;
	public AudioClip GrannyScreamSFX;
	public AudioClip GirlScreamSFX;




	public enum SoundName
	{
		MMMUSIC,
		GPMusic,
		BTNClickSFX,
		GameOverSFX,
		GameCmpltSFX,
		GrannyScreamSFX,
		GirlScreamSFX
	}

	// Use this for initialization
	public void Awake()
	{
		//If instance does not exit then instance is this one
		if (instance_ == null)
		{
			//Does not destroy this manager theough out the lifetime of game 
			//Persists throughout as long as game lives
			//DontDestroyOnLoad will make it persists when we load new Scene
			DontDestroyOnLoad(transform.gameObject);

			//Set the static instance as this
			instance_ = this;
		}

		//Destroy duplicates
		else if (instance_ != this)
		{
			// A copy from a reloaded scene removes itself so the first instance keeps playing.
			Destroy(transform.gameObject);
		}

	}


	void Start()
	{
		// Effects use the AudioSource on this object. It is set in Start, so effect calls made
		// before then find it null.
		audioSource_Sounds = GetComponent<AudioSource>();
	}



	// Update is called once per frame
	void Update()
	{
	}



	//method to play music and that accepts enum value parameter in it

	public void PlayMusic(SoundName name)
	{
		switch (name)
		{
			//Check what music to play
			case SoundName.MMMUSIC:
				_audioSource.clip = MMMusic;
				_audioSource.loop = true;
				// A stored 0 or a missing key means unmuted. When muted, the clip is still
				// assigned but not played.
				if (PlayerPrefs.GetInt(GTConstants.kKEYISMUSICMUTE, 0) == 0)
				{

					_audioSource.Play();
				}
				break;
			case SoundName.GPMusic:
				_audioSource.clip = GPMusic;
				_audioSource.loop = true;
				if (PlayerPrefs.GetInt(GTConstants.kKEYISMUSICMUTE, 0) == 0)
				{

					_audioSource.Play();
				}
				break;
			//Check what SFX to play
			case SoundName.BTNClickSFX:
				// All effects share one source, so a new effect replaces one that is still
				// playing.
				audioSource_Sounds.clip = BTNClickSFX;
				audioSource_Sounds.loop = false;
				if (PlayerPrefs.GetInt(GTConstants.kKEYISSOUNDMUTE, 0) == 0)
				{

					audioSource_Sounds.Play();
				}
				break;
			case SoundName.GameOverSFX:
				audioSource_Sounds.clip = GameOverSFX;
				audioSource_Sounds.loop = false;
				if (PlayerPrefs.GetInt(GTConstants.kKEYISSOUNDMUTE, 0) == 0)
				{

					audioSource_Sounds.Play();
				}
				break;
			case SoundName.GameCmpltSFX:
				audioSource_Sounds.clip = GameCmpltSFX;
				audioSource_Sounds.loop = false;
				if (PlayerPrefs.GetInt(GTConstants.kKEYISSOUNDMUTE, 0) == 0)
				{

					audioSource_Sounds.Play();
				}
				break;
			case SoundName.GrannyScreamSFX:
				audioSource_Sounds.clip = GrannyScreamSFX;
				audioSource_Sounds.loop = false;
				if (PlayerPrefs.GetInt(GTConstants.kKEYISSOUNDMUTE, 0) == 0)
				{

					audioSource_Sounds.Play();
				}
				break;
			case SoundName.GirlScreamSFX:
				audioSource_Sounds.clip = GirlScreamSFX;
				audioSource_Sounds.loop = false;
				if (PlayerPrefs.GetInt(GTConstants.kKEYISSOUNDMUTE, 0) == 0)
				{

					audioSource_Sounds.Play();
				}
				break;
		}
	}

	public void StopMusic()
	{
		_audioSource.Stop();
	}

	public void StopSound()
	{
		audioSource_Sounds.Stop();
	}

}
