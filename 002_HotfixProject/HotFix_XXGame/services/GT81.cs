/*
 * initType sets gtData.xx to 12 and announces a 12% life-steal increase; it overrides no other
 * hook.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 金光双刃猛吸血
    /// </summary>
    public class GT81 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.xx = 12;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("12%") + setColorYellow("吸血"));
        }
    }
}
