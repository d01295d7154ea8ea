/*
 * While fygt is clear, mzHandler runs up to three effects per hit. It gives buf 49 to a random
 * other ally. From nowChong 5, it rolls for debuf 22 on the defender. From nowChong 10, it
 * temporarily sets a random other ally's coo to 100. atOverHandler writes back the coo value saved
 * for that ally.
 */
using System;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using UnityEngine;
using HotFix_XXGame.services;

namespace HotFix_XXGame.services
{
    public class GT41 : GTBase
    {
        /// <summary>
        /// The ally whose coo was overridden, and that ally's earlier coo value, kept so
        /// atOverHandler can restore it.
        /// </summary>
        RoleVO cooRoleVO;
        float coo;
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            RoleVO myRandomRoleVONotMy = getMyRandomRoleVONotMy();
            if (myRandomRoleVONotMy != null)
            {
                buf bufVO = configModel.creatNewBuf(49, 0);
                bufVO.time = 5;
                // addhd is 10% of the ally's own hp, rounded half up: hp 850 gives (int)(85 + 0.5)
                // = 85.
                bufVO.addhd = (int)(myRandomRoleVONotMy.roleFightVO.hp * 0.1f + 0.5f);
                bufVO.sfRoleVO = roleVO;
                bufVO.isShow = true;
                myRandomRoleVONotMy.roleFightVO.bufList.Add(bufVO);
                // Sent with the ally rather than this role, because the buf went into the ally's
                // bufList.
                fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_REMOVE_BUF, myRandomRoleVONotMy);
                getAtbdjnList().Add(mybdjnList[0]);
                sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow()+ mybdjnList[0].name.setColorBlue()+"，对" + defGetName(myRandomRoleVONotMy) + "造成" + bufVO.name.setColorGreen()+ "增益效果".setColorYellow());
            }
            if (nowGT.nowChong >= 5)
            {
                // At 100 every roll passes; a skill with useType 2 or 6 lowers the chance to 40.
                int num = 100;
                if (attRoleDataVO.skillVO != null)
                {
                    if (attRoleDataVO.skillVO.useType == 2 || attRoleDataVO.skillVO.useType == 6)
                    {
                        num = 40;
                    }
                }
                if (UnityEngine.Random.Range(0, 100) < num)
                {
                    debuf debufVO = fightingRunService.creatDebuf(22, defRoleDataVO.roleVO, roleVO);
                    if (debufVO != null)
                    {
                        defRoleDataVO.debufList.Add(debufVO);
                        defRoleDataVO.roleVO.roleFightVO.debufList.Add(debufVO);
                        defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                        defRoleDataVO.sjBDJN = mybdjnList[1];
                        sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[1].name.setColorBlue() + "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + debufVO.name.setColorRed() + "负面效果".setColorYellow() );
                    }
                }
            }
            if (nowGT.nowChong >= 10)
            {
                // Picks again instead of reusing the first ally, so the coo target can differ from
                // the buf target. A null pick leaves cooRoleVO null, and atOverHandler then
                // restores nothing.
                cooRoleVO = getMyRandomRoleVONotMy();
                if (cooRoleVO != null)
                {
                    coo = cooRoleVO.roleFightVO.gtData.coo;
                    cooRoleVO.roleFightVO.gtData.coo = 100;
                    getAtbdjnList().Add(mybdjnList[2]);
                    sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[2].name.setColorBlue() + "，使" + defGetName(cooRoleVO) + "发动一次" + "协同攻击".setColorYellow());
                }
            }
        }

        public override void atOverHandler()
        {
            if (cooRoleVO != null)
            {
                cooRoleVO.roleFightVO.gtData.coo = coo;
            }
        }
    }
}
