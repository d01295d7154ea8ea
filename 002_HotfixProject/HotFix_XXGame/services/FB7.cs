/*
 * Every 20 seconds timeHandler arms isFT; the next hit is cancelled and its amount, at least 1, is
 * reflected at the attacker through subHP. The timer pauses while armed, so the next 20 seconds
 * count from the moment the reflect is used.
 */
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 每20秒免疫并返回对方HP对应等量伤害
    /// </summary>
    public class FB7 : GTBase
    {
        /// <summary>
        /// Armed flag; set by the timer, cleared by the first hit after it.
        /// </summary>
        private bool isFT;
        private float time = 20;

        public FB7()
        {

        }

        public override void timeHandler()
        {
            if (!isFT)
            {
                time -= Time.deltaTime;
                if (time <= 0)
                {
                    time = 20;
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

            isFT = false;

            // Original hit is saved as the reflect amount before the hit is zeroed; a 0 hit still
            // reflects 1.
            defRoleDataVO.fsNum = hurtVO.hurtNum;
            hurtVO.hurtNum = 0;

            if (defRoleDataVO.fsNum < 1)
            {
                defRoleDataVO.fsNum = 1;
            }

            //减伤害buff减免处理
            defRoleDataVO.sjFSNum = this.fightingRunService.subHP(attRoleDataVO.roleVO, defRoleDataVO.fsNum, defRoleDataVO.roleVO);
            if (defRoleDataVO.sjFSNum < 0)
            {
                defRoleDataVO.fsNum = defRoleDataVO.sjFSNum;
            }

            this.isShowFBName = true;
            this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，攻击被" + this.setColorYellow("反弹"));
        }
    }
}
