/*
 * Every 6 seconds timeHandler arms isFT; the next hit is zeroed and split evenly across the living
 * roles other than the holder on one side picked at random, each share applied through subHP as
 * the attacker's. Each share is added to defRoleDataVO.jsDataVOList. If the chosen side has
 * nobody, the hit lands normally and the flag stays armed for the next hit.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.services
{

    /// <summary>
    /// 每6秒将直接伤害转换等量点数平均分配给除自身外的所有角色（免疫方式被打，以伤害结算）
    /// </summary>
    public class FB6 : GTBase
    {
        /// <summary>
        /// Armed flag; the timer stops while it is set.
        /// </summary>
        private bool isFT;
        private float time = 6;

        public FB6()
        {

        }

        public override void timeHandler()
        {
            if (!isFT)
            {
                time -= Time.deltaTime;
                if (time <= 0)
                {
                    time = 6;
                    isFT = true;
                }
            }
        }

        public override void defHandler(HotFix_XXGame.models.vo.AttRoleDataVO attRoleDataVO, HotFix_XXGame.models.vo.DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (!isFT)
            {
                return;
            }

            List<HotFix_XXGame.models.vo.RoleVO> roleVOList;
            // Range(0, 2) on ints returns 0 or 1, so each side is chosen with even odds.
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                roleVOList = this.fightingRunService.getDonotDeathRoleVOButNotMy(this.fightingRunService.myList, this.roleVO);

            }
            else
            {
                roleVOList = this.fightingRunService.getDonotDeathRoleVOButNotMy(this.fightingRunService.enemyList, this.roleVO);

            }
            int n = roleVOList.Count;
            if (n <= 0)
            {
                return;
            }

            // Cleared only after a non-empty list is confirmed, so an empty pick keeps the charge.
            isFT = false;

            // Rounds half up: 100 over 3 gives 33 each, 99 total; 101 over 2 gives 51 each, 102
            // total.
            int jsNum = (int)((float)hurtVO.hurtNum / n + 0.5f);
            for (int i = 0; i < n; i++)
            {
                HotFix_XXGame.models.vo.JSDataVO jSDataVO = new HotFix_XXGame.models.vo.JSDataVO();
                jSDataVO.roleVO = roleVOList[i];
                jSDataVO.hurtNum = jsNum;

                //减伤害buff减免处理
                jSDataVO.sjHurtNum = this.fightingRunService.subHP(roleVOList[i], jsNum, attRoleDataVO.roleVO);
                // A negative subHP result means the share became healing, and hurtNum then holds
                // that negative value.
                if (jSDataVO.sjHurtNum < 0)
                {
                    jSDataVO.hurtNum = jSDataVO.sjHurtNum;
                }

                defRoleDataVO.jsDataVOList.Add(jSDataVO);
            }

            // The defender takes nothing once the shares are handed out.
            hurtVO.hurtNum = 0;
            this.isShowFBName = true;
            this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，攻击被" + this.setColorYellow("反弹"));
        }
    }
}
