/*
 * Sets gtData.fj to 33 at init at every level and, from nowChong 10, sets gtfjNum to 1. From
 * nowChong 5, fjHandler pushes the countered role's nowCDTime up by 10% of its allCDTime and
 * lowers its jlzNum by the same amount.
 */
using HotFix_XXGame.models.vo;
using UnityEngine;
/// <summary>
/// 功体第19个被动效果
/// </summary>
namespace HotFix_XXGame.services
{
    public class GT19:GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.fj = 33;
            //发送战报
            sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("33%") + setColorYellow("反击"));

            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 10)
            {
                roleVO.roleFightVO.gtfjNum = 1;
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name));
            }
        }

        public override void fjHandler(DefRoleDataVO fjDefRoleDataVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 5)
            {
                // With allCDTime 10 the shift is 1: nowCDTime 9.5 becomes 10.5 and is capped at
                // 10, yet jlzNum still drops by the full 1. The entry goes on getDefbdjnList, not
                // the attacker list.
                float addJLZ = fjDefRoleDataVO.roleVO.roleFightVO.allCDTime * 0.1f;
                fjDefRoleDataVO.roleVO.roleFightVO.nowCDTime += addJLZ;
                if (fjDefRoleDataVO.roleVO.roleFightVO.nowCDTime > fjDefRoleDataVO.roleVO.roleFightVO.allCDTime)
                {
                    fjDefRoleDataVO.roleVO.roleFightVO.nowCDTime = fjDefRoleDataVO.roleVO.roleFightVO.allCDTime;
                }
                fjDefRoleDataVO.jlzNum -= addJLZ;
                getDefbdjnList().Add(mybdjnList[1]);
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，增加" + defGetName(roleVO) + setColorGreen("10%") + setColorYellow("聚灵值"));
            }
        }
    }
}
