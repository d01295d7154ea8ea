// Spine runtime stand-in (namespace Spine): the animation state of a skeleton. The skeleton art is missing,
// so the data is blank: any animation name is found, lasting Animation.DefaultDuration seconds, with no
// timeline events; bones are found by name at the origin. Tracks run in AnimationState.Update.
using System.Collections.Generic;

namespace Spine
{
    public partial class Animation
    {
        /// <summary>How long an animation of the blank data lasts.</summary>
        public const float DefaultDuration = 1f;

        public Animation(string name, float duration) { Name = name; Duration = duration; }
        public string Name { get; private set; }
        public float Duration { get; set; }
    }

    public partial class EventData
    {
        public EventData(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public partial class Event
    {
        public Event(float time, EventData data) { Time = time; Data = data; }
        public EventData Data { get; private set; }
        public float Time { get; private set; }
        public int Int { get; set; }
        public float Float { get; set; }
        public string String { get; set; }
        public override string ToString() { return Data != null ? Data.Name : "<none>"; }
    }

    public partial class Bone
    {
        public Bone(string name) { Name = name; }
        public string Name { get; private set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float WorldX { get; set; }
        public float WorldY { get; set; }
    }

    public partial class SkeletonData
    {
        readonly Dictionary<string, Animation> animations = new Dictionary<string, Animation>();

        public string Name { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        /// <summary>The named animation; the blank data makes one of the default duration on first ask.</summary>
        public Animation FindAnimation(string animationName)
        {
            if (animationName == null) return null;
            Animation a;
            if (!animations.TryGetValue(animationName, out a))
                animations[animationName] = a = new Animation(animationName, Animation.DefaultDuration);
            return a;
        }
    }

    public partial class Skeleton
    {
        readonly Dictionary<string, Bone> bones = new Dictionary<string, Bone>();

        public Skeleton(SkeletonData data) { Data = data; }
        public SkeletonData Data { get; private set; }
        public float R { get; set; } = 1f;
        public float G { get; set; } = 1f;
        public float B { get; set; } = 1f;
        public float A { get; set; } = 1f;

        public Bone FindBone(string boneName)
        {
            if (boneName == null) return null;
            Bone b;
            if (!bones.TryGetValue(boneName, out b)) bones[boneName] = b = new Bone(boneName);
            return b;
        }

        public void SetToSetupPose() { SetBonesToSetupPose(); SetSlotsToSetupPose(); }
        public void SetBonesToSetupPose() { }
        public void SetSlotsToSetupPose() { }
    }

    public partial class TrackEntry
    {
        public event AnimationState.TrackEntryDelegate Start, Interrupt, End, Dispose, Complete;
        public event AnimationState.TrackEntryEventDelegate Event;

        internal bool completed;

        public Animation Animation { get; internal set; }
        public int TrackIndex { get; internal set; }
        public bool Loop { get; set; }
        public float Delay { get; set; }
        public float TrackTime { get; set; }
        public float TimeScale { get; set; } = 1f;
        public float AnimationEnd { get { return Animation != null ? Animation.Duration : 0f; } }
        public bool IsComplete { get { return TrackTime >= AnimationEnd; } }
        public TrackEntry Next { get; internal set; }

        internal void OnStart() { if (Start != null) Start(this); }
        internal void OnInterrupt() { if (Interrupt != null) Interrupt(this); }
        internal void OnEnd() { if (End != null) End(this); }
        internal void OnDispose() { if (Dispose != null) Dispose(this); }
        internal void OnComplete() { if (Complete != null) Complete(this); }
        internal void OnEvent(Event e) { if (Event != null) Event(this, e); }
        public override string ToString() { return Animation == null ? "<none>" : Animation.Name; }
    }

    public partial class AnimationStateData
    {
        public AnimationStateData(SkeletonData skeletonData) { SkeletonData = skeletonData; }
        public SkeletonData SkeletonData { get; private set; }
        public float DefaultMix { get; set; }
    }

    /// <summary>Tracks of animations over time. A track's entry fires Start when set, Complete each time its
    /// animation reaches its end (once for a non-looping one, which then holds its last pose), and
    /// Interrupt/End when replaced or cleared; the state's own events fire alongside.</summary>
    public partial class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        public event TrackEntryDelegate Start, Interrupt, End, Dispose, Complete;
        public event TrackEntryEventDelegate Event;

        static readonly Animation EmptyAnimation = new Animation("<empty>", 0f);

        readonly List<TrackEntry> tracks = new List<TrackEntry>();

        public AnimationState(AnimationStateData data) { Data = data; }
        public AnimationStateData Data { get; private set; }
        public float TimeScale { get; set; } = 1f;
        public List<TrackEntry> Tracks { get { return tracks; } }

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex >= 0 && trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var animation = Data.SkeletonData.FindAnimation(animationName);
            if (animation == null) throw new System.ArgumentException("Animation not found: " + animationName, "animationName");
            return SetAnimation(trackIndex, animation, loop);
        }

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            var entry = new TrackEntry { Animation = animation, TrackIndex = trackIndex, Loop = loop };
            SetCurrent(trackIndex, entry, true);
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            var entry = new TrackEntry { Animation = Data.SkeletonData.FindAnimation(animationName), TrackIndex = trackIndex, Loop = loop, Delay = delay };
            var last = GetCurrent(trackIndex);
            if (last == null) { SetCurrent(trackIndex, entry, true); return entry; }
            while (last.Next != null) last = last.Next;
            last.Next = entry;
            if (delay <= 0f) entry.Delay = last.Loop ? last.AnimationEnd : System.Math.Max(last.AnimationEnd - last.TrackTime, 0f) + delay;
            return entry;
        }

        public TrackEntry SetEmptyAnimation(int trackIndex, float mixDuration)
        {
            return SetAnimation(trackIndex, EmptyAnimation, false);
        }

        public void ClearTrack(int trackIndex)
        {
            var current = GetCurrent(trackIndex);
            if (current == null) return;
            tracks[trackIndex] = null;
            FireEnd(current);
            for (var next = current.Next; next != null; next = next.Next) next.OnDispose();
        }

        public void ClearTracks()
        {
            for (int i = 0; i < tracks.Count; i++) ClearTrack(i);
        }

        void SetCurrent(int index, TrackEntry entry, bool interrupt)
        {
            while (tracks.Count <= index) tracks.Add(null);
            var from = tracks[index];
            tracks[index] = entry;
            if (from != null)
            {
                if (interrupt) { from.OnInterrupt(); if (Interrupt != null) Interrupt(from); }
                FireEnd(from);
            }
            entry.OnStart();
            if (Start != null) Start(entry);
        }

        void FireEnd(TrackEntry entry)
        {
            entry.OnEnd();
            if (End != null) End(entry);
            entry.OnDispose();
            if (Dispose != null) Dispose(entry);
        }

        /// <summary>Moves every track on by delta seconds (times the time scales) and fires what happened.</summary>
        public void Update(float delta)
        {
            delta *= TimeScale;
            for (int i = 0; i < tracks.Count; i++)
            {
                var entry = tracks[i];
                if (entry == null) continue;
                float before = entry.TrackTime;
                entry.TrackTime += delta * entry.TimeScale;
                float end = entry.AnimationEnd;
                if (entry.Loop && end > 0f)
                {
                    int loops = (int)(entry.TrackTime / end) - (int)(before / end);
                    for (int k = 0; k < loops && tracks[i] == entry; k++) FireComplete(entry);
                }
                else if (!entry.completed && entry.TrackTime >= end)
                {
                    entry.completed = true;
                    FireComplete(entry);
                }
                if (tracks[i] != entry) continue;
                var next = entry.Next;
                if (next != null && entry.TrackTime >= next.Delay)
                {
                    next.TrackTime = entry.TrackTime - next.Delay;
                    SetCurrent(i, next, false);
                }
            }
        }

        void FireComplete(TrackEntry entry)
        {
            entry.OnComplete();
            if (Complete != null) Complete(entry);
        }

        public bool Apply(Skeleton skeleton) { return true; }
    }
}
