/*
 * Plays the current car's engine and tyre-slip sounds. Switch, run on Start and on every enable,
 * mutes or starts all collected sources according to the static setuped and active flags. Update
 * shapes slip volume and pitch from drift and skid, and cross-fades two engine loops by throttle
 * and speed. Crash01 stays muted throughout.
 */
using System.Collections.Generic;
using Stuff;
using UnityEngine;

public class CarSound : MonoBehaviour
{
    public AudioSource Engine01;

    public AudioSource Engine02;

    public AudioSource Slip01;

    private CarVisuals carVisual;

    private CarControl carControl;

    private float restartEngine01;

    private float handbrake;

    private bool inAir;

    private float Engine01_pitch = 1f;

    private float Engine02_pitch = 1f;

    public List<AudioSource> allAoudiosorces = new List<AudioSource>();

    public AudioSource Crash01;

    public static bool setuped;

    public static bool active;

    public float extraPitch;

    private void Awake()
    {
        // Gathers the sources through ReflectionUtilities so Switch can mute or unmute them
        // together.
        this.allAoudiosorces = ReflectionUtilities.CollectAllFields<AudioSource, CarSound>(this);
        this.Crash01.mute = true;
    }

    private void Start()
    {
        this.carVisual = base.GetComponent<CarVisuals>();
        this.carControl = base.GetComponent<CarControl>();
        this.Switch();
    }

    public void Switch()
    {
        // Until the static setuped flag is set, sources are left untouched.
        if (!CarSound.setuped)
        {
            return;
        }
        if (!CarSound.active)
        {
            foreach (AudioSource source in this.allAoudiosorces)
            {
                source.mute = true;
            }
        }
        else
        {
            foreach (AudioSource source in this.allAoudiosorces)
            {
                source.mute = false;
                // The crash source is unmuted with the others but never started here, and it is
                // muted again after the loop.
                if (base.gameObject.activeSelf && source != this.Crash01)
                {
                    source.Play();
                }
                this.Engine01.volume = 0.03f;
                this.Engine02.volume = 0.03f;
                this.Slip01.volume = 0.03f;
            }
            this.Crash01.mute = true;
        }
    }

    private void OnEnable()
    {
        this.Switch();
    }

    private void Update()
    {
        if (CarSound.active)
        {
            // Slip volume eases toward 13 × (drift − 0.12 + 0.25 × s²), where s is (skid − 0.3) /
            // 15 clamped to 0..1. With drift 0.2 and skid 0.3 the target is 13 × 0.08 = 1.04,
            // which is clamped to 1.
            this.Slip01.volume = Mathf.Clamp01(Mathf.Lerp(this.Slip01.volume, 13f * (DriftOutput.drift - 0.12f + 0.25f * Mathf.Pow(Mathf.Clamp01((this.carVisual.Skid - 0.3f) / 15f), 2f)), 5f * Time.deltaTime));
            this.handbrake = Mathf.Lerp(this.handbrake, this.carControl.handbrakeInput, Time.deltaTime * 4f);
            this.Slip01.pitch = Time.timeScale * Mathf.Clamp(0.4f * DriftOutput.drift + this.carControl.motorInput / 2f, 0.6f, 1.25f) * 0.5f * (1f + 0.25f * this.handbrake);
            float pitchWobble = 0.8f + 0.05f * Mathf.PerlinNoise(this.carControl.transform.position.x * 0.1f, 0f);
            // The eased pitches are kept unscaled; the time scale applies once, to what plays.
            this.Engine01_pitch = Mathf.Lerp(this.Engine01_pitch, Mathf.Clamp(this.carControl.motorInput * 10f, 0.6f, 1.5f), Time.deltaTime);
            this.Engine01.pitch = Time.timeScale * this.Engine01_pitch;
            // The easing rate falls as throttle rises: 0.5 × deltaTime at motorInput 1, 1.5 ×
            // deltaTime at 0.
            this.Engine02_pitch = Mathf.Lerp(this.Engine02_pitch, Mathf.Clamp(Mathf.Abs(this.carControl.forwardSpeed / 30f) * this.carControl.motorInput * 1.3f, 0.8f, 1.5f), (1.5f - this.carControl.motorInput) * Time.deltaTime);
            this.Engine02.pitch = Time.timeScale * pitchWobble * this.Engine02_pitch;
            // Engine02 fades in above 0.2 throttle and Engine01 takes the rest; at an Engine02
            // volume of 0.4, Engine01 gets 0.5625 × 0.6 = 0.3375.
            this.Engine02.volume = Mathf.Lerp(this.Engine02.volume, 0.65f * Mathf.Clamp((this.carControl.motorInput - 0.2f) * 2f, 0f, 2f), 6f * Time.deltaTime);
            this.Engine01.volume = 0.5625f * (1f - this.Engine02.volume);
        }
    }
}
