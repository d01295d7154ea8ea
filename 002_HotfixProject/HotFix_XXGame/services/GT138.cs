/*
 * Defines two passive effects for roleVO. At setup it sets rx to 15 and announces it. When the
 * debuff hook runs with nowChong at 5 or more, it raises nowCDTime by a tenth of allCDTime and
 * records the change against the current attack.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
    //初始激发自身韧性15%
    //【1次/回合】固化（回合开始，聚灵为5时可触发）自身聚灵提升10%
    public class GT138 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.rx = 15;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "增加" + setColorGreen("15%") + setColorYellow("韧性"));
        }
        public override void dkDebufHandler()
        {
            //判断是否能触发 是否有剩余次数
            if (nowGT.nowChong >= 5)
            {
                // jhzs is 10% of allCDTime. With allCDTime 100 and nowCDTime 95, the total reaches
                // 105 and is clamped to 100, but jlzNum still records -10.
                float jhzs = roleVO.roleFightVO.allCDTime * 0.1f;
                roleVO.roleFightVO.nowCDTime += jhzs;
                if (roleVO.roleFightVO.nowCDTime > roleVO.roleFightVO.allCDTime)
                {
                    roleVO.roleFightVO.nowCDTime = roleVO.roleFightVO.allCDTime;
                }
                //添加到数组中
                DefRoleDataVO td = new DefRoleDataVO();
                //是否回合开始改任务值
                td.roleVO = roleVO;
                td.jlzNum = -jhzs;
                //加到b的密集列表中
                fightingRunService.nowAttRoleDataVO.defRoleDataVOList.Add(td);
                //添加到发动列表
                getDefbdjnList().Add(mybdjnList[1]);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，增加" + setColorRed("10%") + setColorYellow("聚灵值"));
            }
        }

    }

}
