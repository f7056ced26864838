// Stand-in for the Unity engine (not on this machine): legacy ParticleEmitter and ParticleAnimator (settings only; no particles).
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        public bool enabled = true;
        public bool emit = true;
        public float minSize = 0.1f;
        public float maxSize = 0.1f;
        public float minEnergy = 3f;
        public float maxEnergy = 3f;
        public float minEmission = 50f;
        public float maxEmission = 50f;
        public float emitterVelocityScale = 0.05f;
        public Vector3 worldVelocity;
        public Vector3 localVelocity;
        public Vector3 rndVelocity;
        public bool useWorldSpace = true;

        public int particleCount { get { return 0; } }

        public void Emit() { }
        public void Emit(int count) { }
        public void ClearParticles() { }
    }

    public class ParticleAnimator : Component
    {
        private Color[] m_ColorAnimation =
        {
            Color.white, Color.white, Color.white, Color.white, Color.white
        };

        public bool doesAnimateColor = true;
        public bool autodestruct;
        public Vector3 force;
        public Vector3 rndForce;
        public float damping = 1f;
        public float sizeGrow;

        /// <summary>
        /// The 5 colours. Unlike Unity (which hands out a copy), this is the live array, so element writes
        /// (`colorAnimation[0] = ...`) stick and can be observed.
        /// </summary>
        public Color[] colorAnimation
        {
            get { return m_ColorAnimation; }
            set { m_ColorAnimation = value != null ? (Color[])value.Clone() : new Color[5]; }
        }
    }
}
