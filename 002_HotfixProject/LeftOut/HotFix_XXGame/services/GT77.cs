/*
 * initType sets gtData.at to 12 and announces a 12% attack increase; it overrides no other hook.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 封魔击剑
    /// </summary>
    public class GT77 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.at = 12;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("12%") + setColorYellow("攻击"));
        }
    }
}
