/*
 * Passive technique hooks: initType sets 20 rx and 20 kb, plus 20 hurtJm when nowChong is at least
 * 10, and defHandler adds buf 10 with its time set to 4 once nowChong reaches 5, unless fygt is
 * set.
 */
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 浩翼神心纳气功
    /// </summary>
    public class GT3 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.rx = 20;
            roleVO.roleFightVO.gtData.kb = 20;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name)+ "，增加" + setColorGreen("20%") + setColorYellow("韧性") + "与" + setColorGreen("20%") + setColorYellow("抗暴"));

            if (nowGT.nowChong >= 10)
            {
                // hurtJm is set only here, so the 20 reduction depends on nowChong at the moment
                // initType runs.
                roleVO.roleFightVO.gtData.hurtJm = 20;
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，增加" + setColorGreen("20%") + setColorYellow("伤害减免"));
            }
        }


        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {

            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            if (nowGT.nowChong >= 5)
            {
                buf new_buf3 = this.configModel.creatNewBuf(10, 0);
                new_buf3.sfRoleVO = this.roleVO;
                // time is overwritten after creatNewBuf, so this buf lasts 4 whatever value buf 10
                // is created with.
                new_buf3.time = 4;
                this.roleVO.roleFightVO.bufList.Add(new_buf3);
                defRoleDataVO.bufList.Add(new_buf3);
                getDefbdjnList().Add(this.mybdjnList[1]);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(this.roleVO) + "造成" + setColorGreen(new_buf3.name) + setColorYellow("增益效果"));
            }
        }
    }
}
