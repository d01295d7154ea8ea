/*
 * Plays a one-shot attack skill animation chosen by the skill's clipType and releases the object
 * through Destroy_pool when the Spine track completes. Type 0 plays at the parent origin. Type 1
 * plays at the center of one side. Type 2 plays at a random spot around that center after a random
 * delay. isRight and centerPos pick the side from the attacker ID and the skill's useType. Each
 * played animation comes with a dispatched event that carries a sound path built from the skill
 * Key.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using Spine;
using Spine.Unity;
using UnityEngine;
namespace HotFix_XXGame.views
{
    public class SkillGJView : MVCSView, IPool
    {
        public new static string NAME = "SkillGJView";
        private FightingService fightingService;
        private ConfigModel configModel;
        private SkeletonAnimation animation;
        private skill _skill;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<SkillGJView>();
        }
        public override void init()
        {
            fightingService = (FightingService)getService(FightingService.NAME);
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            // Data that is null or not a skill makes the check below end init with nothing played.
            _skill = data as skill;
            this.GetComponent<MeshRenderer>().sortingOrder = 100;
            animation = GetComponent<SkeletonAnimation>();
          
            if (_skill == null)
            {
                return;
            }

            switch (_skill.clipType)
            {
                case 0:
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("sounds/obj/so_at_" + _skill.Key, this.transform));
                    // Animation "1" plays once on track 0. Its Complete callback is the path to
                    // sfOverHandleComplete, which clears the track and releases the view.
                    animation.state.SetAnimation(0, "1", false).Complete += new AnimationState.TrackEntryDelegate(sfOverHandleComplete);
                    this.transform.localPosition = new Vector3(0, 0, 0);
                    
                    break;
                case 1:
                    this.transform.localScale = new Vector3(35f, 35f, 35f);
                    if (isRight(_skill))
                    {
                        // Turning 180 degrees about y mirrors the skeleton for the right side.
                        this.transform.eulerAngles = new Vector3(0, 180, 0);
                        this.transform.localPosition = centerPos(true);
                    }
                    else
                    {
                        this.transform.localPosition = centerPos(false);
                    }
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("sounds/obj/so_at_" + _skill.Key, this.transform));
                    animation.state.SetAnimation(0, "1", false).Complete += new AnimationState.TrackEntryDelegate(sfOverHandleComplete);

                    break;
                case 2:
                    this.transform.localScale = new Vector3(35f, 35f, 35f);
                    float offsetX = 0;
                    // The vertical scatter is up to 200 either way. The horizontal scatter differs
                    // by side: -150 to 50 on the right and -100 to 100 on the left.
                    float offsetY = Random.Range(-200f, 200f);
                    if (isRight(_skill))
                    {
                        offsetX = Random.Range(-150f, 50f);
                        this.transform.eulerAngles = new Vector3(0, 180, 0);
                        this.transform.localPosition = centerPos(true) + new Vector3(offsetX, offsetY, 0);
                    }
                    else
                    {
                        offsetX = Random.Range(-100f, 100f);
                        this.transform.eulerAngles = new Vector3(0, 0, 0);
                        this.transform.localPosition = centerPos(false)+ new Vector3(offsetX, offsetY, 0);
                    }


                    // The effect stays hidden with alpha 0 until showPlay runs, so the randomly
                    // placed effects appear staggered within 0 to 1 second.
                    GetComponent<SkeletonAnimation>().Skeleton.A = 0;
                    float timeOff = Random.Range(0, 1f);
                    this.DoInvoke(showPlay, timeOff);

                    break;
                default: break;
            }
        }

        /// <summary>
        /// Delayed start for clipType 2: restores full alpha, requests the sound through PLAY_MXC,
        /// and starts the same play-once animation with the completion handler.
        /// </summary>
        private void showPlay(object obj)
        {
            GetComponent<SkeletonAnimation>().Skeleton.A = 1;
            dispatchEvent(GlobalEvent.PLAY_MXC, "sounds/obj/so_at_" + _skill.Key);

            animation.state.SetAnimation(0, "1", false).Complete += new AnimationState.TrackEntryDelegate(sfOverHandleComplete);
        }

        /// <summary>
        /// Gives the center of a side's two role slots. x comes from slot 5 or slot 1, and y is the
        /// mean of slots 5 and 6 or of slots 1 and 2. For example, slot y values of 100 and -100
        /// give y 0.
        /// </summary>
        private Vector3 centerPos(bool _isRight)
        {
            float posX = 0;
            float posY = 0;
            if (_isRight)
            {
                posX = configModel.RolesPos[5].x;
                posY =( configModel.RolesPos[5].y+ configModel.RolesPos[6].y)/2;
            }
            else
            {
                posX = configModel.RolesPos[1].x;
                posY = (configModel.RolesPos[1].y + configModel.RolesPos[2].y) / 2;
            }
            return new Vector3(posX, posY, 0);
        }

        /// <summary>
        /// Attackers with an ID below 4 treat useType 2 as right and useType 4 as left; other
        /// attackers reverse this. Any other useType returns false, which means left.
        /// </summary>
        private bool isRight(skill _skill)
        {
            bool rBool = false;
            if (fightingService.attID < 4)
            {
                //友方
                if (_skill.useType == 2)
                {
                    rBool = true;
                }
                else if (_skill.useType == 4)
                {
                    rBool = false;
                }
            }
            else
            {
                if (_skill.useType == 2)
                {
                    rBool = false;
                }
                else if (_skill.useType == 4)
                {
                    rBool = true;
                }
            }

            return rBool;
        }
       
      
        /// <summary>
        /// Clearing track 0 before releasing leaves no animation on it when the object is used
        /// again.
        /// </summary>
        private void sfOverHandleComplete(TrackEntry trackEntry)
        {
            animation.state.ClearTrack(0);
            Destroy_pool(this);
        }
        public void removeComponent()
        {

            Object.Destroy(this);
        }
        public void clear()
        {
          
        }
       
    }
}
