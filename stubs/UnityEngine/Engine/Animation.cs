// Stands for UnityEngine animation: Animator holds its parameters and current state. Nothing moves (the clips
// are missing art). The legacy Animation/AnimationState are left out: the game's Spine code names Spine.AnimationState.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

    public partial class AnimationClip : Object
    {
        public AnimationClip() { }
        internal static AnimationClip CreatePlaceholder() { return new AnimationClip(); }
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        public bool isLooping { get { return wrapMode == WrapMode.Loop; } }
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { }
    }

    [Serializable]
    public partial struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }
    /// <summary>Evaluates linearly between keys.</summary>
    [Serializable]
    public partial class AnimationCurve
    {
        public Keyframe[] keys { get; set; }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
        public AnimationCurve() : this(new Keyframe[0]) { }
        public int length { get { return keys.Length; } }
        public Keyframe this[int index] { get { return keys[index]; } }
        public WrapMode preWrapMode { get; set; }
        public WrapMode postWrapMode { get; set; }
        public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
        public int AddKey(Keyframe key) { var l = keys.ToList(); l.Add(key); keys = l.OrderBy(k => k.time).ToArray(); return Array.IndexOf(keys, key); }
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                {
                    float t = (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
                    return Mathf.LerpUnclamped(keys[i - 1].value, keys[i].value, t);
                }
            return keys[keys.Length - 1].value;
        }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) { return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd)); }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) { return Linear(timeStart, valueStart, timeEnd, valueEnd); }
        public static AnimationCurve Constant(float timeStart, float timeEnd, float value) { return Linear(timeStart, value, timeEnd, value); }
    }

    public partial class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public partial struct AnimatorStateInfo
    {
        internal int m_hash;
        internal float m_normalized, m_length;
        internal bool m_loop;
        public int fullPathHash { get { return m_hash; } }
        public int shortNameHash { get { return m_hash; } }
        [Obsolete] public int nameHash { get { return m_hash; } }
        public float normalizedTime { get { return m_normalized; } }
        public float length { get { return m_length; } }
        public float speed { get { return 1f; } }
        public float speedMultiplier { get { return 1f; } }
        public int tagHash { get { return 0; } }
        public bool loop { get { return m_loop; } }
        public bool IsName(string name) { return Animator.StringToHash(name) == m_hash || Animator.StringToHash(name.Substring(name.LastIndexOf('.') + 1)) == m_hash; }
        public bool IsTag(string tag) { return false; }
    }

    public partial class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_params = new Dictionary<int, object>();
        readonly HashSet<int> m_triggers = new HashSet<int>();
        int m_state;
        float m_stateStart;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public bool isInitialized { get { return true; } }
        public int layerCount { get { return 1; } }
        public bool keepAnimatorControllerStateOnDisable { get; set; }

        /// <summary>The same hash for the same name.</summary>
        public static int StringToHash(string name)
        {
            unchecked { int h = (int)2166136261; foreach (var c in name ?? "") h = (h ^ c) * 16777619; return h; }
        }
        public void SetBool(string name, bool value) { m_params[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { m_params[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { return m_params.TryGetValue(id, out var v) && v is bool b && b; }
        public void SetInteger(string name, int value) { m_params[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { m_params[id] = value; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { return m_params.TryGetValue(id, out var v) && v is int i ? i : 0; }
        public void SetFloat(string name, float value) { m_params[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { m_params[id] = value; }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { return m_params.TryGetValue(id, out var v) && v is float f ? f : 0f; }
        public void SetTrigger(string name) { m_triggers.Add(StringToHash(name)); }
        public void SetTrigger(int id) { m_triggers.Add(id); }
        public void ResetTrigger(string name) { m_triggers.Remove(StringToHash(name)); }
        public void ResetTrigger(int id) { m_triggers.Remove(id); }
        public bool IsParameterControlledByCurve(string name) { return false; }
        public void Play(string stateName) { Play(StringToHash(stateName.Substring(stateName.LastIndexOf('.') + 1)), -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName.Substring(stateName.LastIndexOf('.') + 1)), layer, normalizedTime); }
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f) { m_state = stateNameHash; m_stateStart = Time.time - normalizedTime * StateLength; }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) { Play(stateName); }
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration) { Play(stateName); }
        public void Rebind() { m_params.Clear(); m_triggers.Clear(); m_state = 0; }
        public void Update(float deltaTime) { m_stateStart -= deltaTime; }
        float StateLength { get { var c = runtimeAnimatorController?.animationClips; return c != null && c.Length > 0 ? c[0].length : 1f; } }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { m_hash = m_state, m_length = StateLength, m_normalized = (Time.time - m_stateStart) * speed / StateLength };
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        public bool IsInTransition(int layerIndex) { return false; }
        public float GetLayerWeight(int layerIndex) { return 1f; }
        public void SetLayerWeight(int layerIndex, float weight) { }
        public string GetLayerName(int layerIndex) { return "Base Layer"; }
    }
}
