/*
 * Pooled projectile that flies from an attacker to a defender in fightingRunService.roleList,
 * using the two IDs in its FlySkillData. init places it beside the attacker, aims it at a point
 * 100 units above the defender and starts it moving. gameUpdate moves it each frame and returns it
 * to the pool once it comes within 30 units of the defender on x. An ID below 4 puts the attacker
 * on the side that moves towards increasing x.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{
    public class NewSkillFlyView : MVCSView,IPool
    {
        public static new string NAME = "NewSkillFlyView";
        FightingRunService fightingRunService;
        FlySkillData flySkillData;
        bool isRun = false;
        GameObject attObj;
        GameObject defObj;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<NewSkillFlyView>();
        }
        public override void init()
        {
            fightingRunService = (FightingRunService)getService(FightingRunService.NAME);
            transform.localScale = new Vector3(35, 35, 35);
            flySkillData = (FlySkillData)data;
            attObj = fightingRunService.roleList[flySkillData.myID].roleFightVO.obj;
            defObj = fightingRunService.roleList[flySkillData.tragetID].roleFightVO.obj;
            // An attacker under 4 starts 80 units right of and 100 above its own position, uses
            // the negated aim angle and gets an extra 180° about X. Any other attacker starts 80
            // units to the left and uses the angle unchanged.
            if (flySkillData.myID < 4)
            {
                transform.localPosition = attObj.transform.localPosition + new Vector3(80, 100, 0);

                //方向
                transform.eulerAngles = -LookTargetAngle(transform, defObj.transform.localPosition + new Vector3(0, 100, 0));
                transform.eulerAngles = transform.eulerAngles + new Vector3(180, 0, 0);

            }
            else
            {
                transform.localPosition = attObj.transform.localPosition + new Vector3(-80, 100, 0);
                //方向
                transform.eulerAngles = LookTargetAngle(transform, defObj.transform.localPosition + new Vector3(0, 100, 0));
            }
            //层级
            GetComponent<MeshRenderer>().sortingOrder = 100;
            isRun = true;
        }

        /// <summary>
        /// Returns a rotation about Z only. It takes atan2 of the y and x differences in degrees,
        /// adds 180, and expresses the result relative to the current z angle, wrapping a
        /// difference above 180 down by 360. For example, a target straight to the right (x
        /// difference 100, y 0) with current z 0 gives 0 + 180 = 180, so the result is (0, 0, 180).
        /// </summary>
        Vector3 LookTargetAngle(Transform playerTrans, Vector3 targetPos)
        {
            float dy = targetPos.x - playerTrans.transform.localPosition.x;
            float target = Mathf.Atan2(targetPos.y - playerTrans.transform.localPosition.y, dy) * 180 / Mathf.PI + 180;
            float player = playerTrans.eulerAngles.z;
            float middle = target - player;
            if (middle > 180.0f)
                middle -= 360.0f;

            return new Vector3(0, 0, playerTrans.eulerAngles.z + middle);
        }


        public override void OnRegister()
        {

        }

        public override void OnRemove()
        {

        }


        protected override void gameUpdate()
        {
            if (isRun)
            {
                // Moves 3.5 units per second along the object's own negative x axis, so the
                // heading set in init decides the on-screen direction.
                transform.Translate(-Time.deltaTime * 3.5f, 0, 0);
                // Arrival is tested on x only. The low-ID side stops once x >= defender x − 30,
                // and the other side stops once x <= defender x + 30.
                if (flySkillData.myID < 4)
                {

                    if (transform.localPosition.x >= defObj.transform.localPosition.x - 30)
                    {
                        isRun = false;
                        // isRun is cleared before recycling, so no further movement happens on
                        // later frames.
                        this.Destroy_pool(this);
                    }
                }
                else
                {
                    if (transform.localPosition.x <= defObj.transform.localPosition.x + 30)
                    {
                        isRun = false;
                        if (this == null) { return; }
                        this.Destroy_pool(this);
                    }
                }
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
