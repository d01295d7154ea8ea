// Stands for UnityEngine audio: AudioSource plays an AudioClip for the clip's length in game time (no sound).
using System;

namespace UnityEngine
{
    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, IT = 10, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20, XM = 21, XMA = 22, VAG = 23, AUDIOQUEUE = 24 }
    public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }

    public sealed partial class AudioClip : Object
    {
        float[] m_data = new float[0];
        AudioClip() { }
        /// <summary>Missing art: a silent clip of one second.</summary>
        internal static AudioClip CreatePlaceholder() { return Create("", 44100, 1, 44100, false); }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_data = new float[lengthSamples * channels] };
        }
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public AudioDataLoadState loadState { get { return AudioDataLoadState.Loaded; } }
        public bool loadInBackground { get { return false; } }
        public bool LoadAudioData() { return true; }
        public bool UnloadAudioData() { return true; }
        public bool GetData(float[] data, int offsetSamples) { Array.Copy(m_data, Math.Min(offsetSamples, m_data.Length), data, 0, Math.Min(data.Length, Math.Max(0, m_data.Length - offsetSamples))); return true; }
        public bool SetData(float[] data, int offsetSamples) { Array.Copy(data, 0, m_data, offsetSamples, Math.Min(data.Length, Math.Max(0, m_data.Length - offsetSamples))); return true; }
    }

    public partial class AudioSource : Behaviour
    {
        float m_start = -1f;
        bool m_paused;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public int priority { get; set; } = 128;
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public float time
        {
            get { if (m_start < 0f || clip == null) return 0f; float t = Time.time - m_start; return loop && clip.length > 0 ? t % clip.length : Math.Min(t, clip.length); }
            set { if (m_start >= 0f) m_start = Time.time - value; }
        }
        public bool isPlaying
        {
            get { return m_start >= 0f && !m_paused && clip != null && (loop || Time.time - m_start < clip.length) && isActiveAndEnabled; }
        }
        void Awake() { if (playOnAwake && clip != null) Play(); }
        public void Play() { m_start = Time.time; m_paused = false; }
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { m_start = Time.time + delay; m_paused = false; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_start = -1f; m_paused = false; }
        public void Pause() { m_paused = true; }
        public void UnPause() { m_paused = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public partial class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
