/*
 * Moves a flying skill projectile from an attacker to a target. init reads the FlySkillData,
 * places the projectile beside the attacker's entry in ConfigModel.RolesPos and aims it with
 * LookTargetAngle. gameUpdate then moves it each frame until it is within 30 units of the target's
 * x, and then hands it to Destroy_pool.
 */
using UnityEngine;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using Spine.Unity;
using Spine;
using HotFix_XXGame.services;
namespace HotFix_XXGame.views
{
    public class SkillFlyView : MVCSView, IPool
    {
        public new static string NAME = "SkillFlyView";
        private ConfigModel configModel;
        private FightingService fightingService;

        FlySkillData flySkillData;

        /// <summary>
        /// Cleared before Destroy_pool so that later frames stop moving or releasing the same
        /// projectile.
        /// </summary>
        private bool isRun;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<SkillFlyView>();
        }

        public override void init()
        {

            fightingService = (FightingService)getService(FightingService.NAME);
            configModel = (ConfigModel)getModel(ConfigModel.NAME);


            //缩放
            this.transform.localScale = new Vector3(35, 35, 35);

  

            flySkillData = (FlySkillData)data;
            // IDs below 4 start 80 units right of the attacker and stop once x rises to the
            // target's x minus 30. Other IDs start 80 units left and stop once x falls to the
            // target's x plus 30.
            if (flySkillData.myID < 4)
            {


                this.transform.localPosition = configModel.RolesPos[flySkillData.myID] + new Vector3(80, 100, 0);
                // The position must already be set, because LookTargetAngle measures from the
                // current localPosition. For this side the angle is negated and then turned 180
                // degrees about x.
                this.transform.eulerAngles = -LookTargetAngle(transform, configModel.RolesPos[flySkillData.tragetID] + new Vector3(0, 100, 0));
                this.transform.eulerAngles += new Vector3(180, 0, 0);
            }
            else
            {
                this.transform.localPosition = configModel.RolesPos[flySkillData.myID] + new Vector3(-80, 100, 0);
                this.transform.eulerAngles = LookTargetAngle(transform, configModel.RolesPos[flySkillData.tragetID] + new Vector3(0, 100, 0));
     
            }

            this.GetComponent<MeshRenderer>().sortingOrder = 100;

            isRun = true;
        }


        private Vector3 LookTargetAngle(Transform playerTrans, Vector3 targetPos)
        {
            float dx = targetPos.x - playerTrans.transform.localPosition.x;
            float dy = targetPos.y - playerTrans.transform.localPosition.y;


            // Converts the direction to degrees and adds 180, which gives a value in (0, 360]. For
            // example, with a target straight to the right (dx 100, dy 0) the angle is 180, and
            // with a current z of 0 the result is z 180.
            float angle = Mathf.Atan2(dy, dx) * 180 / 3.1415927f + 180;
            float nowAngle = playerTrans.eulerAngles.z;
            float time = (float)angle - (float)nowAngle;
            // Only a difference above 180 is wrapped; for example, 270 becomes -90.
            if (time > 180)
            {
                time -= 360;
            }
            return new Vector3(0, 0, playerTrans.eulerAngles.z + time);
        }
       

        public override void OnRegister()
        {
           
        }

        public override void OnRemove()
        {
     
          
        }

        protected override void gameUpdate()
        {
            if(isRun)
            {
                // Moves along the object's own negative x axis at 3.5 units per second, so the
                // heading set in init decides which way it travels.
                this.transform.Translate(-Time.deltaTime * 3.5f, 0, 0);

                if (flySkillData.myID < 4)
                {
                    if (this.transform.localPosition.x >= configModel.RolesPos[flySkillData.tragetID].x - 30)
                    {
                        isRun = false;
                        Destroy_pool(this);
    
                    }

                }
                else
                {
                    if (this.transform.localPosition.x <= configModel.RolesPos[flySkillData.tragetID].x + 30)
                    {
                        isRun = false;
                        Destroy_pool(this);

                    }
                }
            }
        
        }


        public void removeComponent()
        {
      
            UnityEngine.GameObject.Destroy(this);
        }

        public void clear()
        {
            
        }
    }
}
