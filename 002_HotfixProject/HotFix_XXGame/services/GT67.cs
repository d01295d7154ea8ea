/*
 * initType sets gtData.wf to 20 and announces a 20% physical defense increase; it overrides no
 * other hook.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 正气浩然物防猛增
    /// </summary>
    public class GT67 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.wf = 20;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("20%") + setColorYellow("物防"));
        }

    }
}
