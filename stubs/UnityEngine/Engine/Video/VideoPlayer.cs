// Stands for UnityEngine.Video: a VideoPlayer that plays its clip or URL for the clip's length in game time
// (videos are missing art: no pictures), firing prepareCompleted, started and loopPointReached.
using System;

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip = 0, Url = 1 }
    public enum VideoRenderMode { CameraFarPlane = 0, CameraNearPlane = 1, RenderTexture = 2, MaterialOverride = 3, APIOnly = 4 }
    public enum VideoAudioOutputMode { None = 0, AudioSource = 1, Direct = 2, APIOnly = 3 }
    public enum VideoAspectRatio { NoScaling = 0, FitVertically = 1, FitHorizontally = 2, FitInside = 3, FitOutside = 4, Stretch = 5 }

    public sealed partial class VideoClip : Object
    {
        VideoClip() { }
        /// <summary>Missing art: a clip of three seconds.</summary>
        internal static VideoClip CreatePlaceholder() { return new VideoClip { length = 3.0, frameRate = 30, width = 2, height = 2 }; }
        public double length { get; private set; }
        public double frameRate { get; private set; }
        public ulong frameCount { get { return (ulong)(length * frameRate); } }
        public uint width { get; private set; }
        public uint height { get; private set; }
        public string originalPath { get { return name; } }
    }

    public sealed partial class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);
        public event EventHandler prepareCompleted;
        public event EventHandler started;
        public event EventHandler loopPointReached;
        public event ErrorEventHandler errorReceived;
        public event EventHandler seekCompleted;
        public event FrameReadyEventHandler frameReady;

        bool m_playing, m_paused, m_prepared;
        double m_time;
        public VideoSource source { get; set; }
        public VideoClip clip { get; set; }
        public string url { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isLooping { get; set; }
        public bool waitForFirstFrame { get; set; } = true;
        public bool skipOnDrop { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public VideoRenderMode renderMode { get; set; }
        public RenderTexture targetTexture { get; set; }
        public Camera targetCamera { get; set; }
        public Renderer targetMaterialRenderer { get; set; }
        public string targetMaterialProperty { get; set; } = "_MainTex";
        public VideoAudioOutputMode audioOutputMode { get; set; }
        public VideoAspectRatio aspectRatio { get; set; }
        public float targetCameraAlpha { get; set; } = 1f;
        public bool sendFrameReadyEvents { get; set; }
        public Texture texture { get { return targetTexture; } }
        public bool isPlaying { get { return m_playing && !m_paused; } }
        public bool isPaused { get { return m_paused; } }
        public bool isPrepared { get { return m_prepared; } }
        public bool canSetTime { get { return true; } }
        public double time { get { return m_time; } set { m_time = Math.Max(0, value); seekCompleted?.Invoke(this); } }
        public long frame { get { return (long)(m_time * frameRate); } set { time = value / frameRate; } }
        public float frameRate { get { return clip != null ? (float)clip.frameRate : 30f; } }
        public ulong frameCount { get { return (ulong)(length * frameRate); } }
        public double length { get { return clip != null ? clip.length : string.IsNullOrEmpty(url) ? 0 : 3.0; } }
        public void SetDirectAudioMute(ushort trackIndex, bool mute) { }
        public void SetDirectAudioVolume(ushort trackIndex, float volume) { }
        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { }
        public void EnableAudioTrack(ushort trackIndex, bool enabled) { }

        void Start() { if (playOnAwake) Play(); }
        public void Prepare()
        {
            if (m_prepared) return;
            if (source == VideoSource.Url ? string.IsNullOrEmpty(url) : clip == null) { errorReceived?.Invoke(this, "No video to play"); return; }
            m_prepared = true;
            prepareCompleted?.Invoke(this);
        }
        public void Play()
        {
            Prepare();
            if (!m_prepared) return;
            if (!m_playing) { m_playing = true; started?.Invoke(this); }
            m_paused = false;
        }
        public void Pause() { if (m_playing) m_paused = true; }
        public void Stop() { m_playing = false; m_paused = false; m_time = 0; m_prepared = false; }
        public void StepForward() { m_time += 1.0 / frameRate; }

        void Update()
        {
            if (!isPlaying) return;
            m_time += Time.deltaTime * playbackSpeed;
            if (sendFrameReadyEvents) frameReady?.Invoke(this, frame);
            if (m_time >= length)
            {
                loopPointReached?.Invoke(this);
                if (isLooping) m_time = 0; else { m_playing = false; m_time = length; }
            }
        }
    }
}
