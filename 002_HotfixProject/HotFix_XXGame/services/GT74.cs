/*
 * initType sets gtData.mf to 20 and announces a 20% magic defense increase; it overrides no other
 * hook.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 明光耀术魔防猛增
    /// </summary>
    public class GT74 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.mf = 20;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("20%") + setColorYellow("魔防"));
        }
    }
}
