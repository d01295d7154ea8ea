// Spine runtime stand-in (namespace Spine): the animation state of a skeleton. The skeleton art is missing,
// so the data is blank: any animation name is found, lasting Animation.DefaultDuration seconds, with no
// timeline events; bones are found by name at the origin. Where a skeleton JSON is given (Spine's own
// export format; only its size, events and the times of its animations' keys are read), its animations
// last what their keys say and fire their timeline events. Tracks run in AnimationState.Update.
using System.Collections.Generic;
using System.Text.Json;

namespace Spine
{
    public partial class Animation
    {
        /// <summary>How long an animation of the blank data lasts.</summary>
        public const float DefaultDuration = 1f;

        public Animation(string name, float duration) { Name = name; Duration = duration; Events = new List<Event>(); }
        public string Name { get; private set; }
        public float Duration { get; set; }
        /// <summary>The timeline's events, by time.</summary>
        public List<Event> Events { get; private set; }
    }

    public partial class EventData
    {
        public EventData(string name) { Name = name; }
        public string Name { get; private set; }
        public int Int { get; set; }
        public float Float { get; set; }
        public string String { get; set; }
    }

    public partial class Event
    {
        public Event(float time, EventData data)
        {
            Time = time;
            Data = data;
            if (data != null) { Int = data.Int; Float = data.Float; String = data.String; }
        }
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
        public float WorldX { get; set; }
        public float WorldY { get; set; }
    }

    public partial class SkeletonData
    {
        readonly Dictionary<string, Animation> animations = new Dictionary<string, Animation>();

        public string Name { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        /// <summary>Reads a skeleton JSON: its size, its events and each animation's duration (its last key's
        /// time) and timeline events.</summary>
        public static SkeletonData FromJson(string name, string json)
        {
            var data = new SkeletonData { Name = name };
            using (var doc = JsonDocument.Parse(json))
            {
                var root = doc.RootElement;
                JsonElement e;
                if (root.TryGetProperty("skeleton", out e))
                {
                    data.Width = Number(e, "width", 0f);
                    data.Height = Number(e, "height", 0f);
                }
                var events = new Dictionary<string, EventData>();
                if (root.TryGetProperty("events", out e))
                    foreach (var ev in e.EnumerateObject())
                    {
                        var ed = new EventData(ev.Name) { Int = (int)Number(ev.Value, "int", 0f), Float = Number(ev.Value, "float", 0f) };
                        JsonElement str;
                        if (ev.Value.TryGetProperty("string", out str) && str.ValueKind == JsonValueKind.String) ed.String = str.GetString();
                        events[ev.Name] = ed;
                    }
                if (root.TryGetProperty("animations", out e))
                    foreach (var an in e.EnumerateObject())
                    {
                        var animation = new Animation(an.Name, LastKeyTime(an.Value));
                        JsonElement timeline;
                        if (an.Value.TryGetProperty("events", out timeline))
                            foreach (var key in timeline.EnumerateArray())
                            {
                                string evName = key.GetProperty("name").GetString();
                                EventData ed;
                                if (!events.TryGetValue(evName, out ed)) events[evName] = ed = new EventData(evName);
                                var ev = new Event(Number(key, "time", 0f), ed);
                                JsonElement v;
                                if (key.TryGetProperty("int", out v)) ev.Int = v.GetInt32();
                                if (key.TryGetProperty("float", out v)) ev.Float = v.GetSingle();
                                if (key.TryGetProperty("string", out v)) ev.String = v.GetString();
                                animation.Events.Add(ev);
                            }
                        animation.Events.Sort((a, b) => a.Time.CompareTo(b.Time));
                        data.animations[an.Name] = animation;
                    }
            }
            return data;
        }

        static float Number(JsonElement e, string name, float otherwise)
        {
            JsonElement v;
            return e.ValueKind == JsonValueKind.Object && e.TryGetProperty(name, out v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : otherwise;
        }

        static float LastKeyTime(JsonElement e)
        {
            float last = 0f;
            if (e.ValueKind == JsonValueKind.Object)
                foreach (var p in e.EnumerateObject())
                {
                    if (p.Name == "time" && p.Value.ValueKind == JsonValueKind.Number) last = System.Math.Max(last, p.Value.GetSingle());
                    else last = System.Math.Max(last, LastKeyTime(p.Value));
                }
            else if (e.ValueKind == JsonValueKind.Array)
                foreach (var item in e.EnumerateArray()) last = System.Math.Max(last, LastKeyTime(item));
            return last;
        }

        /// <summary>The named animation; the blank data makes one of the default duration on first ask.</summary>
        public Animation FindAnimation(string animationName)
        {
            if (animationName == null) return null;
            Animation a;
            // Any unknown name gets a new animation of DefaultDuration seconds, also in data read
            // by FromJson; Spine's FindAnimation returns null instead, so SetAnimation here throws
            // only for a null name.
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
            // An unknown name gets a new bone whose world position stays at the origin; Spine's
            // FindBone returns null for a name the skeleton lacks.
            if (!bones.TryGetValue(boneName, out b)) bones[boneName] = b = new Bone(boneName);
            return b;
        }
        /// <summary>
        /// Does nothing here; in Spine it puts each slot's color and attachment back to the setup
        /// pose.
        /// </summary>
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

        public TrackEntry SetEmptyAnimation(int trackIndex, float mixDuration)
        {
            // mixDuration is ignored: the track switches at once to a zero-length animation, where
            // Spine mixes the current animation out over mixDuration seconds.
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
            // With no mixing, the replaced entry gets End and Dispose at once; Spine mixes out of
            // it and fires its End only when that mix is done.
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

        /// <summary>Moves every track on by delta seconds (times the time scales) and fires what happened:
        /// the timeline events passed, then Complete at each end of the animation.</summary>
        public void Update(float delta)
        {
            delta *= TimeScale;
            for (int i = 0; i < tracks.Count; i++)
            {
                var entry = tracks[i];
                if (entry == null) continue;
                float before = entry.TrackTime;
                entry.TrackTime += delta * entry.TimeScale;
                float after = entry.TrackTime, end = entry.AnimationEnd;
                if (entry.Loop && end > 0f)
                {
                    float from = before;
                    while (tracks[i] == entry)
                    {
                        float loopEnd = ((int)(from / end) + 1) * end;
                        if (loopEnd <= from) loopEnd += end;
                        if (after < loopEnd) { FireEvents(entry, from % end, after - (loopEnd - end)); break; }
                        FireEvents(entry, from % end, float.MaxValue);
                        if (tracks[i] == entry) FireComplete(entry);
                        from = loopEnd;
                    }
                }
                else if (!entry.completed)
                {
                    FireEvents(entry, before, after >= end ? float.MaxValue : after);
                    if (tracks[i] == entry && after >= end)
                    {
                        entry.completed = true;
                        FireComplete(entry);
                    }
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

        /// <summary>Fires the entry's timeline events with from &lt;= time &lt; to, while the entry stays current.</summary>
        void FireEvents(TrackEntry entry, float from, float to)
        {
            if (entry.Animation == null) return;
            foreach (var e in entry.Animation.Events.ToArray())
            {
                if (e.Time < from || e.Time >= to) continue;
                if (tracks[entry.TrackIndex] != entry) return;
                entry.OnEvent(e);
                if (Event != null) Event(entry, e);
            }
        }

        void FireComplete(TrackEntry entry)
        {
            entry.OnComplete();
            if (Complete != null) Complete(entry);
        }

        /// <summary>
        /// Poses nothing and always returns true; in Spine, Apply poses the skeleton and raises the
        /// timeline events and Complete, which this stub raises in Update instead.
        /// </summary>
        public bool Apply(Skeleton skeleton) { return true; }
    }
}
