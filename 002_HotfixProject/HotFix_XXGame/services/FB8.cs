/*
 * Every 12 seconds timeHandler arms isMY, and the next hit defHandler sees is set to 0. The timer
 * pauses while armed, so the next count starts after the immunity is used.
 */
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 每12秒免疫一次伤害
    /// </summary>
    public class FB8 : GTBase
    {
        /// <summary>
        /// Armed flag; the next hit clears it.
        /// </summary>
        private bool isMY;
        private float time = 12;

        public FB8()
        {

        }

        public override void timeHandler()
        {
            if (!isMY)
            {
                time -= Time.deltaTime;
                if (time <= 0)
                {
                    time = 12;
                    isMY = true;
                }
            }
        }

        public override void defHandler(HotFix_XXGame.models.vo.AttRoleDataVO attRoleDataVO, HotFix_XXGame.models.vo.DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (!isMY)
            {
                return;
            }

            isMY = false;

            // Only the damage is zeroed; nothing is reflected or stored.
            hurtVO.hurtNum = 0;

            this.isShowFBName = true;
            this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，伤害被" + this.setColorYellow("免疫"));
        }
    }
}
