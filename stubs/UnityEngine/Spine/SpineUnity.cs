// Spine runtime stand-in (namespace Spine.Unity): the Unity components around a skeleton.
// SkeletonAnimation moves its AnimationState on in the frame loop (Update), which fires the tracks'
// events and Complete. The skeleton data asset is blank (the art is missing) unless it holds a skeleton
// JSON; a text layout, which can't hold an asset, names that JSON's Resources path in skeletonJSONPath.
using System;
using UnityEngine;

namespace Spine.Unity
{
    public partial class SkeletonDataAsset : ScriptableObject
    {
        public TextAsset skeletonJSON;
        [NonSerialized] SkeletonData skeletonData;

        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (skeletonData == null)
                skeletonData = skeletonJSON != null ? SkeletonData.FromJson(name, skeletonJSON.text) : new SkeletonData { Name = name };
            return skeletonData;
        }
    }

    public partial class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        /// <summary>Stand-in only: the Resources path of the skeleton JSON, for a text layout (see the top).</summary>
        public string skeletonJSONPath;
        [NonSerialized] internal Skeleton mSkeleton;

        public Skeleton skeleton { get { Initialize(false); return mSkeleton; } set { mSkeleton = value; } }
        public Skeleton Skeleton { get { return skeleton; } }

        public virtual void Initialize(bool overwrite)
        {
            if (mSkeleton != null && !overwrite) return;
            if (skeletonDataAsset == null && !string.IsNullOrEmpty(skeletonJSONPath))
            {
                skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
                skeletonDataAsset.name = skeletonJSONPath;
                skeletonDataAsset.skeletonJSON = Resources.Load<TextAsset>(skeletonJSONPath);
            }
            SkeletonData data = skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(false) : new SkeletonData { Name = name };
            mSkeleton = new Skeleton(data);
        }

        protected virtual void Awake() { Initialize(false); }
    }

    public partial class SkeletonAnimation : SkeletonRenderer
    {
        [NonSerialized] Spine.AnimationState mState;

        public float timeScale = 1f;

        public Spine.AnimationState state { get { Initialize(false); return mState; } }
        public Spine.AnimationState AnimationState { get { return state; } }

        /// <summary>The name of the animation on track 0 (null if none); setting it plays that animation.</summary>
        public string AnimationName
        {
            get
            {
                var entry = state.GetCurrent(0);
                return entry == null || entry.Animation == null ? null : entry.Animation.Name;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) state.ClearTrack(0);
                else state.SetAnimation(0, value, true);
            }
        }

        public override void Initialize(bool overwrite)
        {
            if (mState != null && !overwrite) return;
            base.Initialize(overwrite);
            mState = new Spine.AnimationState(new AnimationStateData(mSkeleton.Data));
        }

        void Update()
        {
            Initialize(false);
            mState.Update(Time.deltaTime * timeScale);
            mState.Apply(mSkeleton);
        }
    }

    public static partial class SkeletonExtensions
    {
        public static void SetColor(this Skeleton skeleton, Color color)
        {
            skeleton.A = color.a;
            skeleton.R = color.r;
            skeleton.G = color.g;
            skeleton.B = color.b;
        }

        public static Vector3 GetWorldPosition(this Bone bone, Transform spineGameObjectTransform)
        {
            return spineGameObjectTransform.TransformPoint(new Vector3(bone.WorldX, bone.WorldY));
        }
    }
}
