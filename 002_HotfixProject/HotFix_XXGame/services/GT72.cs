/*
 * initType sets two gtData fields, at to 12 and lj to 20, and announces both in one message; it
 * overrides no other hook.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 紫影影刃猛攻击
    /// </summary>
    public class GT72 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.at = 12;
            roleVO.roleFightVO.gtData.lj = 20;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("12%") + setColorYellow("攻击") + "与" + setColorGreen("12%") + setColorYellow("连击"));
        }
    }
}
