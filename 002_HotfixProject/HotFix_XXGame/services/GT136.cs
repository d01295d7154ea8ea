/*
 * Sets the owner's gtData.ft to 16 at init. At 5 or more layers, ftHandler has a 30% chance to
 * multiply the defender record's ftNum by 2.5 and announce the second skill.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{   
    /// <summary>
    /// 万欲幻果
    /// 4层功体效果,增加自身16%反伤
    /// 5层额外效果,自身受攻击时反击之前30%几率进行额外一次反击,额外反击时伤害x2.5
    /// </summary>
    public class GT136 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.ft = 16;
            sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue(mybdjnList[0].name) + "增加" + this.setColorGreen("16%") + this.setColorYellow("反伤"));
        }
        public override void ftHandler(DefRoleDataVO defRoleDataVO)
        {
            if (nowGT.nowChong >= 5 && Random.Range(0, 100) < 30)
            {
                // Adding 0.5 before the int cast rounds positive values to the nearest whole
                // number: 41 * 2.5 = 102.5, plus 0.5 gives 103.
                defRoleDataVO.ftNum = (int)(defRoleDataVO.ftNum * 2.5f + 0.5f);
                // Recorded through the defender role's own iGTFight list.
                defRoleDataVO.roleVO.roleFightVO.iGTFight.getDefbdjnList().Add(mybdjnList[1]);
                sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue( mybdjnList[1].name) + "造成" + this.setColorGreen( "2.5倍") + this.setColorYellow("反伤"));
            }
        }
    }
}
