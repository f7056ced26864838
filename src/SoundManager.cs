using UnityEngine;

/// <summary>
/// The music and sound-effect switches of the options, kept between starts ("music_on",
/// "sound_on"; both on at first). The sound switch drives the car sounds (CarSound.active); the
/// music switch mutes the music source. Play holds the short effects.
/// </summary>
public class SoundManager : SingletonBehaviour<SoundManager>
{
	public AudioSource music;
	public AudioSource checkpoint;

	private static bool loaded;
	private static bool _musicOn;
	private static bool _soundOn;

	public static bool musicOn
	{
		get
		{
			Load();
			return _musicOn;
		}
		set
		{
			Load();
			_musicOn = value;
			PlayerPrefs.SetInt("music_on", value ? 1 : 0);
			ApplyMusic();
		}
	}

	public static bool soundOn
	{
		get
		{
			Load();
			return _soundOn;
		}
		set
		{
			Load();
			_soundOn = value;
			PlayerPrefs.SetInt("sound_on", value ? 1 : 0);
			ApplySound();
		}
	}

	/// <summary>
	/// The short sound effects; nothing plays with the sound off or without a SoundManager.
	/// </summary>
	public static class Play
	{
		/// <summary>
		/// A spoot collected or a button touched.
		/// </summary>
		public static void Checkpoint()
		{
			if (soundOn && instance != null && instance.checkpoint != null)
			{
				instance.checkpoint.Play();
			}
		}
	}

	void Awake()
	{
		instance = this;
		Load();
		ApplyMusic();
		ApplySound();
	}

	private static void Load()
	{
		if (!loaded)
		{
			_musicOn = PlayerPrefs.GetInt("music_on", 1) == 1;
			_soundOn = PlayerPrefs.GetInt("sound_on", 1) == 1;
			loaded = true;
		}
	}

	private static void ApplyMusic()
	{
		if (instance != null && instance.music != null)
		{
			instance.music.mute = !_musicOn;
		}
	}

	/// <summary>
	/// CarSound waits for setuped before it switches; every car already in the scene switches
	/// now.
	/// </summary>
	private static void ApplySound()
	{
		CarSound.active = _soundOn;
		CarSound.setuped = true;
		CarSound[] carSounds = FindObjectsOfType(typeof(CarSound)) as CarSound[];
		if (carSounds != null)
		{
			foreach (CarSound carSound in carSounds)
			{
				carSound.Switch();
			}
		}
	}
}
