/*
 * Sets crit and dodge values of 20 at setup and then reacts to dodges and crits. From tier 5,
 * sbHandler adds a new buf from creatNewBuf(2, 0) with time 20 to the role itself while bufData.at
 * is below 100. From tier 10, mzHandler reacts to a critical hit by filling the role's cooldown
 * and putting it first in fightingRunService.attList. Both handlers stop while roleFightVO.fygt is
 * set.
 */
namespace HotFix_XXGame.services
{
    using HotFix_XXGame;
    using HotFix_XXGame.globals;
    using HotFix_XXGame.models.vo;
    using HotFix_XXGame.views;
    using Spine.Unity;


    using UnityEngine;
	public class GT59 : GTBase
	{


		override public void initType()
		{
            roleVO.roleFightVO.gtAddBjgl = 20;
            roleVO.roleFightVO.gtData.sb = 20;

            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("20%") + setColorYellow("暴击率") + "与" + setColorGreen("20%") +setColorYellow("闪避"));
        }

        public override void  sbHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            if(nowGT.nowChong >=5 && roleVO.roleFightVO.bufData.at<100)
            {
                // The buf goes onto the role's own bufList and the defRoleDataVO hit list.
                // bufData.at is checked on every dodge, so no buf is added once it is 100 or
                // higher.
                buf buf = configModel.creatNewBuf(2, 0);

                buf.sfRoleVO = roleVO;
                buf.time = 20f;
                roleVO.roleFightVO.bufList.Add(buf);
                defRoleDataVO.bufList.Add(buf);
                roleVO.roleFightVO.changeBufAndDebufData();

                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(roleVO) + "造成" + setColorGreen(buf.name) + setColorYellow("增益效果"));
            }
        }

        public override void  mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO,HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }


            if (nowGT.nowChong >= 10 && hurtVO.isBJ)
            {


                // Setting nowCDTime to allCDTime marks the charge as full. Insert(0, ...) places
                // the role at the head of attList, ahead of any roles already queued there.
                roleVO.roleFightVO.nowCDTime = roleVO.roleFightVO.allCDTime;

                fightingRunService.attList.Insert(0,roleVO);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，完成本次聚灵");
            }
        }
    }
}
