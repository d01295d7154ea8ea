/*
 * timeHandler raises attack in steps: every 3 seconds it increments num and sets gtData.at to
 * num*3, stopping after 12 steps at 36, and it pauses while fygt is set.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 鬼道
    /// </summary>
    public class GT61 : GTBase
    {
        /// <summary>
        /// Starts at 0, so the first step fires on the first call.
        /// </summary>
        float time;
        int num;
        public override void timeHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (num<12)
            {
                time -= Time.deltaTime;
                if (time<=0)
                {
                    time = 3;
                    num++;
                    roleVO.roleFightVO.gtData.at = num*3;
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen(roleVO.roleFightVO.gtData.at + "%") + setColorYellow("攻击"));
                }
            }
        }

    }
}
