/*
 * Sizes a Spine status effect from the name of its instantiated object and fades it in from fully
 * transparent. It also grows the effect by 20% or restores it when a scale event names the same
 * role. init reads the role from data, picks the base scale and sets the skeleton alpha to zero.
 * gameUpdate then raises the alpha each frame. The two listeners added in OnRegister match the
 * event's RoleVO by DBId, and OnRemove removes them.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using Spine;
using HotFix_XXGame.models.vo;
using Spine.Unity;

namespace HotFix_XXGame.views
{
    public class DDRoleStatusSpine : MVCSView
    {
        public static string NAME = "DDRoleStatusSpine";
        RoleVO _roleVo;
        public override void addComponent(UnityEngine.GameObject view)
        {
            view.AddComponent<DDRoleStatusSpine>();
        }

        /// <summary>
        /// Base uniform scale set in init. Both scale handlers work from this value, so repeated
        /// big events always give size*1.2 and never compound.
        /// </summary>
        public float size;
        public override void init()
        {
            _roleVo = data as RoleVO;
            // The names include the "(Clone)" suffix that Instantiate adds. Any other object name
            // falls through to the default of 100.
            if (gameObject.name == "tupo_1(Clone)" ||
                gameObject.name == "tupo_2(Clone)")
            {
                size = 48f;
            }
            else if(gameObject.name == "fuhuo(Clone)")
            {
                size = 125f;
            }
            else{
                size = 100f;
            }
            gameObject.transform.localScale = new UnityEngine.Vector3(size, size, size);
            // Alpha starts at 0 so that gameUpdate can fade the skeleton in.
            gameObject.GetComponent<SkeletonAnimation>().Skeleton.A = 0;
        }

        public override void OnRegister()
        {
            addEventListener(GlobalEvent.ROLE_STATUS_SPINE_SCALE_BIG, ScaleBigChange);
            addEventListener(GlobalEvent.ROLE_STATUS_SPINE_SCALE_SMALL, ScaleSmallChange);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.ROLE_STATUS_SPINE_SCALE_BIG, ScaleBigChange);
            removeEventListener(GlobalEvent.ROLE_STATUS_SPINE_SCALE_SMALL, ScaleSmallChange);
        }

        private void ScaleBigChange(GEvent evt)
        {
            // Only the effect whose stored role has the event role's DBId reacts. A payload that
            // is not a RoleVO yields null through the ?. operator.
            if (_roleVo.DBId == (evt.data as RoleVO)?.DBId)
            {
                // With size 100, each axis becomes 120.
                gameObject.transform.localScale = new UnityEngine.Vector3(size*1.2f, size*1.2f, size*1.2f);
            }
        }

        private void ScaleSmallChange(GEvent evt)
        {
            if(_roleVo.DBId == (evt.data as RoleVO)?.DBId)
            {
                UnityEngine.Debug.LogError("还原了");
                gameObject.transform.localScale = new UnityEngine.Vector3(size, size, size);
            }
        }

        protected override void gameUpdate()
        {
            // Each frame adds 0.02, so full opacity takes about 50 frames, and the fade time
            // depends on frame rate. The clamp holds alpha at exactly 1, and after that this check
            // no longer passes.
            if (gameObject.GetComponent<SkeletonAnimation>().Skeleton.A < 1)
            {
                gameObject.GetComponent<SkeletonAnimation>().Skeleton.A += 0.02f;
                if (gameObject.GetComponent<SkeletonAnimation>().Skeleton.A > 1)
                {
                    gameObject.GetComponent<SkeletonAnimation>().Skeleton.A = 1;
                }
            }
        }
    }
}
