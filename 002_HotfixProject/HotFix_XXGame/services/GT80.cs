/*
 * initType sets gtData.hf to 30 and announces a 30% healing bonus; it overrides no other hook.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 专属回复
    /// </summary>
    public class GT80 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.hf = 30;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("30%") + setColorYellow("回复增益"));
        }
    }
}
