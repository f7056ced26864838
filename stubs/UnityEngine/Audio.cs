// Stand-in for the Unity engine (not on this machine): AudioSource, AudioClip (state only; no sound).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Length in seconds (0 for the blank clips here).</summary>
        public float length;
        public int samples;
        public int channels = 1;
        public int frequency = 44100;
    }

    /// <summary>
    /// Play starts "playing" (needs a clip); a non-looping clip stops after length/pitch seconds of game time,
    /// a looping one plays until Stop.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute;
        public bool loop;
        public bool playOnAwake = true;
        public AudioClip clip;
        public float minDistance = 1f;
        public float maxDistance = 500f;
        public float panLevel = 1f;
        public int priority = 128;

        private bool m_Playing;
        private float m_StartTime;

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || clip == null) return false;
                if (loop) return true;
                float p = System.Math.Abs(pitch);
                if (p < 1e-6f) return true;
                if (Time.time - m_StartTime >= clip.length / p) { m_Playing = false; return false; }
                return true;
            }
        }

        public float time
        {
            get { return m_Playing ? Time.time - m_StartTime : 0f; }
            set { m_StartTime = Time.time - value; }
        }

        public void Play()
        {
            if (clip == null) { m_Playing = false; return; }
            m_Playing = true;
            m_StartTime = Time.time;
        }

        public void Play(ulong delay) { Play(); }
        public void Stop() { m_Playing = false; }
        public void Pause() { m_Playing = false; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
}
