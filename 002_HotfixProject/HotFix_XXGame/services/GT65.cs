/*
 * initType sets gtData.at to 12 and announces a 12% attack increase; the percent in the message is
 * written as a literal.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 天道摧锋
    /// </summary>
    public class GT65 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.at = 12;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("12%") + setColorYellow("攻击"));
        }

    }
}
