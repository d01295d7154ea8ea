/*
 * initType sets gtAddBjgl on roleFightVO, not on gtData, to 15 and announces a 15% critical rate
 * increase.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 盗跖须臾暴击
    /// </summary>
    public class GT66 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtAddBjgl = 15;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("15%") + setColorYellow("暴击率"));
        }

    }
}
