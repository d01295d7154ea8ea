// Stands for UnityEngine audio: AudioSource plays an AudioClip for the clip's length in game time (no sound).
namespace UnityEngine
{
    public sealed partial class AudioClip : Object
    {
        AudioClip() { }
        /// <summary>Missing art: a silent clip of one second.</summary>
        internal static AudioClip CreatePlaceholder() { return new AudioClip { name = "", samples = 44100, frequency = 44100 }; }
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
        public int samples { get; private set; }
        public int frequency { get; private set; }
    }

    public partial class AudioSource : Behaviour
    {
        float m_start = -1f;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying
        {
            get { return m_start >= 0f && clip != null && (loop || Time.time - m_start < clip.length) && isActiveAndEnabled; }
        }
        void Awake() { if (playOnAwake && clip != null) Play(); }
        public void Play() { m_start = Time.time; }
        public void PlayDelayed(float delay) { m_start = Time.time + delay; }
    }
}
