/*
 * initType sets gtData.mf to 12 and announces a 12% magic defense increase; it overrides no other
 * hook.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 圣道净魂魔防上升
    /// </summary>
    public class GT69 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.mf = 12;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("12%") + setColorYellow("魔防"));
        }
    }
}
