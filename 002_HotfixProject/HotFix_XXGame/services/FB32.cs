/*
 * At init, sets the holder's fbData.xx to 16 and posts a message showing it as a 16% lifesteal
 * bonus.
 */
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 战斗中吸血提升16%
    /// </summary>
    public class FB32 : GTBase
    {
        public FB32()
        {

        }

        //初始化属性
        public override void initType()
        {
            // Assignment, not addition, so any earlier xx value is replaced.
            this.roleVO.roleFightVO.fbData.xx = 16f;
            this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，增加" + this.setColorGreen(this.roleVO.roleFightVO.fbData.xx + "%") + this.setColorYellow("吸血"));
        }
    }
}
