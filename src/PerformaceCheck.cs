/*
 * Picks the graphics level and sets the particle emitter to match. The saved GFXMode id chooses
 * auto (0), forced high (2) or forced ultra (3), and any other id means low; ChangeMode turns the
 * id into the static flags. In auto mode, Update smooths the frame time and switches gfx_high on
 * and off.
 */
using UnityEngine;

public class PerformaceCheck : SingletonBehaviour<PerformaceCheck> {
	
	public static bool gfx_high = true;
	public static bool gfx_ultra = false;

	public static bool ovverdrived_high = false;
	public static bool ovverdrived_ultra = false;

    public static bool auto = false;

	public ParticleEmitter particleEmiter;

	public static int id = 0;

	float smooth_performace_rate = 0.05f;
	float inverse_attempts = 1;
	
	// The saved GFX id is read before the options' GfxModeChooser.OnEnable saves the id back.
	void Awake () {
		Load();
	}

	void Start () {
		// Devices with under 512 MB of memory start in low quality before any measuring.
		if(SystemInfo.systemMemorySize < 512)
			gfx_high = false;
		else
			gfx_high = true;

		Load();
		ChangeMode();
	}

	public static void Save()
	{
		PlayerPrefs.SetInt("GFXMode", id);
	}

	public static void Load()
	{
		id = PlayerPrefs.GetInt("GFXMode", 0);
	}

	public void ChangeMode()
	{
		auto = id == 0;
		ovverdrived_high = id == 2;
		ovverdrived_ultra = id == 3;

		// In auto mode gfx_high set by Update is kept; ultra is only ever forced.
		if(auto)
		{
			gfx_ultra = false;
		}else
		{
			gfx_high = ovverdrived_high;
			gfx_ultra = ovverdrived_ultra;
		}

		if(gfx_ultra)
		{
			particleEmiter.minEmission = 40;
			particleEmiter.maxEmission = 40;
			particleEmiter.minEnergy = 0.5f;
			particleEmiter.maxEnergy = 1.0f;
		}
		else if(gfx_high)
		{
			particleEmiter.minEmission = 20;
			particleEmiter.maxEmission = 20;
			particleEmiter.minEnergy = 0.5f;
			particleEmiter.maxEnergy = 1.0f;
		}else
		{
			particleEmiter.minEmission = 0;
			particleEmiter.maxEmission = 0;
			particleEmiter.minEnergy = 0;
			particleEmiter.maxEnergy = 0.0f;
		}		
	}

	void Update () {


        if(!auto )
            return;

		// The average follows faster frames at rate 2 but slower ones at only 0.25, so a short
		// spike barely moves it.
		float speed_high = smooth_performace_rate < Time.deltaTime ? 0.25f : 2;
		
		speed_high *=inverse_attempts;

		smooth_performace_rate = Mathf.Lerp(smooth_performace_rate, Time.deltaTime,speed_high*Time.deltaTime);
		
		// Quality drops above 0.045 s per frame and rises only below 0.04 s with over 512 MB; the
		// gap between the two limits keeps it from switching back and forth. Each drop halves
		// inverse_attempts and each rise adds 0.1, within 0.01 to 1, so repeated drops make later
		// switches slower.
		if(gfx_high && smooth_performace_rate > 0.045f)
		{
			gfx_high = false;
			inverse_attempts *=0.5f;
			inverse_attempts = Mathf.Clamp(inverse_attempts,0.01f,1);
		}
        else
            if (!gfx_high && smooth_performace_rate < 0.04 && SystemInfo.systemMemorySize > 512)
            {
                gfx_high = true;
                inverse_attempts+= 0.1f;
                inverse_attempts = Mathf.Clamp(inverse_attempts, 0.01f, 1);
            }

        ChangeMode();
        
    }
}
