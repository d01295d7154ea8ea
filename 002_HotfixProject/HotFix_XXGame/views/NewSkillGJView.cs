/*
 * Pooled Spine skill effect built from a SkillMsgVO. init reads the skill and caster, chooses a
 * placement by clipType, plays animation "1" once, and returns itself to the pool when the
 * animation completes. Type 0 sits at the parent's origin. Type 1 sits at a centre point on the
 * side chosen by isRight. Type 2 sits at a random offset from that centre and starts after a
 * random delay of up to one second. isRight picks the side from the caster's POS and the skill's
 * useType.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using Spine.Unity;
using HotFix_XXGame.models.vo;
using Spine;
using AnimationState = Spine.AnimationState;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.views
{
    public class NewSkillGJView : MVCSView,IPool
    {
        public static new string NAME = "NewSkillGJView";
        ConfigModel configModel;
        SkeletonAnimation animation;
        skill _skill;
        RoleVO roleVO;
        SkillMsgVO skillMsgVO;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<NewSkillGJView>();
        }
        public override void init()
        {
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            skillMsgVO = data as SkillMsgVO;
            _skill = skillMsgVO.skillVO;
            roleVO = skillMsgVO.roleVO;
            GetComponent<MeshRenderer>().sortingOrder = 100;
            animation = GetComponent<SkeletonAnimation>();
            // With a null skill, init stops after setting the sort order and the animation
            // reference, so nothing plays and the object never returns to the pool.
            if (_skill == null) { return; }
            int clipType = _skill.clipType;
            switch (clipType)
            {
                case 0: //目标身上播放
                    // The sound is created as an object under this transform, while type 2
                    // requests its sound through PLAY_MXC in showPlay.
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("sounds/obj/so_at_" + _skill.Key,transform,""));
                    // The Complete handler returns this effect to the pool when the non-looping
                    // animation ends.
                    animation.state.SetAnimation(0, "1", false).Complete += sfOverHandleComplete;
                    transform.localPosition = new Vector3(0, 0, 0);

                    break;
                case 1:  //中点播放大招
                    transform.localScale = new Vector3(35, 35, 35);
                    if (isRight(_skill))
                    {
                        // Rotating 180° about Y mirrors the effect for the right-side placement.
                        transform.eulerAngles = new Vector3(0, 180, 0);
                        transform.localPosition = centerPos(true) ;
                    }
                    else
                    {
                        transform.localPosition = centerPos(false);
                 
                    }
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("sounds/obj/so_at_" + _skill.Key, transform, ""));
                    animation.state.SetAnimation(0, "1", false).Complete += sfOverHandleComplete;

                    

                    break;
                case 2: //6个人身上播放
                    transform.localScale = new Vector3(35, 35, 35);
                    float randomf = 0;
                    // Vertical jitter is ±200 on both sides. Horizontal jitter is −150 to 50 on
                    // the right and −100 to 100 on the left.
                    float randomfY = Random.Range(-200f, 200f);
                    if (isRight(_skill))
                    {
                        randomf = Random.Range(-150, 50f);
                        transform.eulerAngles = new Vector3(0, 180, 0);
                        transform.localPosition = centerPos(true) + new Vector3(randomf, randomfY, 0);
                    }
                    else
                    {
                        randomf = Random.Range(-100f, 100f);
                        transform.eulerAngles = new Vector3(0, 0, 0);
                        transform.localPosition = centerPos(false) +new Vector3(randomf, randomfY, 0);
                    }
                    // The skeleton stays hidden until showPlay runs after a random 0–1 s delay, so
                    // effects spawned together start at staggered times.
                    GetComponent<SkeletonAnimation>().Skeleton.A = 0;
                   float num =  Random.Range(0f, 1f);
                    DoInvoke(showPlay, num);
                    break;

            }
        }

        /// <summary>
        /// Reveals the delayed type-2 effect, requests its sound and starts the same one-shot
        /// animation used by the other types.
        /// </summary>
        void showPlay(object obj)
        {
            GetComponent<SkeletonAnimation>().Skeleton.A = 1;
            dispatchEvent(GlobalEvent.PLAY_MXC, "sounds/obj/so_at_" + _skill.Key);
            animation.state.SetAnimation(0, "1", false).Complete += sfOverHandleComplete;
        }

        /// <summary>
        /// Takes x from one role position and y as the midpoint of two: indices 5 and 6 for the
        /// right side, and 1 and 2 for the left. For example, RolesPos[1] = (−300, 100) and
        /// RolesPos[2] = (−300, −100) give (−300, 0, 0). RolesPos needs at least seven entries.
        /// </summary>
        Vector3 centerPos(bool _isRight)
        {
            float cx = 0;
            float cy = 0;
            if (_isRight)
            {
               cx = configModel.RolesPos[5].x;
               cy = (configModel.RolesPos[5].y + configModel.RolesPos[6].y) / 2;
                
            }
            else
            {
               cx = configModel.RolesPos[1].x;
               cy = (configModel.RolesPos[1].y + configModel.RolesPos[2].y) / 2;
            }
            return new Vector3(cx, cy, 0);
        }

        /// <summary>
        /// Casters at POS under 4 get true (right) for useType 2 and false for 4, and casters at
        /// POS 4 or more get the reverse. Any other useType gives false. For example, POS 2 with
        /// useType 2 gives true, and POS 5 with useType 2 gives false.
        /// </summary>
        bool isRight(skill _skill)
        {
            bool isR = false;
            if (roleVO.roleFightVO.POS < 4)
            {
                if (_skill.useType == 2)
                {
                    isR = true;
                }
                else if (_skill.useType == 4)
                {
                    isR = false;
                }
            }
            else
            {

                if (_skill.useType == 2)
                {
                    isR = false;
                }
                else if (_skill.useType == 4)
                {
                    isR = true;
                }
            }
            return isR;
        }

        /// <summary>
        /// Track 0 is cleared before pooling. The this != null test uses Unity's overloaded
        /// comparison, which is false once the component has been destroyed.
        /// </summary>
        void sfOverHandleComplete(TrackEntry trackEntry)
        {
            animation.state.ClearTrack(0);
            if (this != null)
            {
                this.Destroy_pool(this);
            }
        }


        public void removeComponent()
        {
            GameObject.Destroy(this);
        }

        public void clear()
        {
        }
    }
}
