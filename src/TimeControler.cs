using UnityEngine;

/// <summary>
/// Bullet time and extra time. Bullet time slows the game to 0.3 while its stock of seconds lasts
/// (the stock counts real seconds, so it does not run while paused); switched off, the stock
/// refills over time and is kept between starts. Extra time gives the round clock back some
/// seconds: one charge a round from the extra-time button, and the pumpkin gives it for free. One
/// object in the gameplay scene runs it each frame.
/// </summary>
public class TimeControler : MonoBehaviour
{
	/// <summary>
	/// FixAspectRatio widens the view at exactly this scale.
	/// </summary>
	private const float slowTimeScale = 0.3f;
	private const float maxTimeShift = 10f;
	/// <summary>
	/// Real seconds that refill one second of the stock: an empty stock is full again after five
	/// minutes.
	/// </summary>
	private const float refillSecondsPerSecond = 30f;
	private const float extraTimeSeconds = 10f;

	private static bool loaded;
	private static float stock;
	private static bool _extra_time = true;
	private float lastRealTime = -1;

	public static bool timeShiftOn;

	/// <summary>
	/// The bullet-time stock in seconds; setting it keeps it.
	/// </summary>
	public static float timeShift
	{
		get
		{
			Load();
			return stock;
		}
		set
		{
			Load();
			stock = Mathf.Clamp(value, 0, maxTimeShift);
			Save();
		}
	}

	/// <summary>
	/// The stock as a share of a full one, 0 to 1.
	/// </summary>
	public static float normalized_timeShift
	{
		get { return timeShift / maxTimeShift; }
	}

	/// <summary>
	/// Real seconds until the stock is full again; 0 when full.
	/// </summary>
	public static float TimeToRespawn
	{
		get { return (maxTimeShift - timeShift) * refillSecondsPerSecond; }
	}

	/// <summary>
	/// True while this round's extra-time charge is unused.
	/// </summary>
	public static bool extra_time
	{
		get { return _extra_time; }
	}

	/// <summary>
	/// Slows time to 0.3 if there is stock, or gives back normal time.
	/// </summary>
	public static void TimeShiftOnOff()
	{
		if (timeShiftOn)
		{
			TimeShiftOff();
		}
		else if (timeShift > 0)
		{
			timeShiftOn = true;
			Time.timeScale = slowTimeScale;
		}
	}

	/// <summary>
	/// Fills the stock (the bullet-time video).
	/// </summary>
	public static void RefillTimeShift()
	{
		timeShift = maxTimeShift;
		EventDispatcherMainMenu.UpdateScore();
	}

	/// <summary>
	/// Gives the round clock back extraTimeSeconds. The button's call uses this round's charge and
	/// does nothing without it; bonus (the pumpkin) does not need it.
	/// </summary>
	public static void ConsumeExtraTime(bool bonus = false)
	{
		if (!bonus)
		{
			if (!_extra_time)
			{
				return;
			}
			_extra_time = false;
		}
		Timer timer = SingletonBehaviour<Timer>.Instance;
		if (timer != null)
		{
			timer.time = Mathf.Max(0, timer.time - extraTimeSeconds / timer.time_for_gameplay);
		}
		Debug.Log("Extra time: +" + extraTimeSeconds + " s");
	}

	private static void TimeShiftOff()
	{
		timeShiftOn = false;
		// Under pause the scale is the pause's; the pause gives back its own saved scale.
		if (Time.timeScale == slowTimeScale)
		{
			Time.timeScale = 1;
		}
		Save();
	}

	private static void Load()
	{
		if (!loaded)
		{
			stock = PlayerPrefs.GetFloat("time_shift", maxTimeShift);
			loaded = true;
		}
	}

	private static void Save()
	{
		PlayerPrefs.SetFloat("time_shift", stock);
	}

	void Update()
	{
		Load();
		float now = Time.realtimeSinceStartup;
		float realDelta = lastRealTime < 0 ? 0 : now - lastRealTime;
		lastRealTime = now;

		GameplayManager gameplay = SingletonBehaviour<GameplayManager>.Instance;
		bool gameplayOn = gameplay != null && gameplay.gameplayOn;

		if (!gameplayOn)
		{
			// Between rounds: bullet time ends with the round, and the next round gets its charge.
			_extra_time = true;
			if (timeShiftOn)
			{
				TimeShiftOff();
			}
		}

		if (timeShiftOn)
		{
			// deltaTime is slowed to 0.3, so this takes real seconds; under pause it is almost 0.
			stock -= Time.deltaTime / slowTimeScale;
			if (stock <= 0)
			{
				stock = 0;
				TimeShiftOff();
			}
		}
		else if (stock < maxTimeShift)
		{
			float before = stock;
			stock = Mathf.Min(maxTimeShift, stock + realDelta / refillSecondsPerSecond);
			// Kept at each whole second and when full, not on every frame.
			if ((int)stock != (int)before || stock == maxTimeShift)
			{
				Save();
			}
		}
	}
}
