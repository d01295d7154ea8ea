/*
 * initType sets gtData.lj to 8 and announces an 8% combo increase; it overrides no other hook.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 紫影影刃极连击
    /// </summary>
    public class GT73 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.lj = 8;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("8%") + setColorYellow("连击"));
        }
    }
}
