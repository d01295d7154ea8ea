/*
 * Smaller version of the stacking self-buff passive. Each attack adds 15-second buf 5 (addgj 3)
 * and buf 65 (addbj 3) while bufData.at and bufData.bj are both below 21. From nowChong 5 it also
 * adds buf 60 (addsb 5) while bufData.sb is below 30. From nowChong 8, timeHandler grants
 * gtData.xx and gtData.lj of 25 while showHp/hp is at least 0.7, shows the effect object of
 * mybdjnList[2], and announces only on activation.
 */
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 大力丸
    /// </summary>
    public class GT34 : GTBase
    {
        /// <summary>
        /// True while the HP-gated bonus is active and announced; it stops timeHandler from
        /// resending the message each tick.
        /// </summary>
        private bool isShow = false;
        public override void attHandler(AttRoleDataVO attRoleDataVO)
        {
            // Both totals must be under 21, or neither buff is added on this attack.
            if (roleVO.roleFightVO.bufData.at < 21 && roleVO.roleFightVO.bufData.bj < 21)
            {
                buf bufVO1 = configModel.creatNewBuf(5, 0);
                bufVO1.sfRoleVO = roleVO;
                bufVO1.addgj = 3;

                bufVO1.time = 15f;
                roleVO.roleFightVO.bufList.Add(bufVO1);
                attRoleDataVO.bufList.Add(bufVO1);

                buf bufVO2 = configModel.creatNewBuf(65, 0);
                bufVO2.sfRoleVO = roleVO;
                bufVO2.addbj = 3;
                bufVO2.time = 15f;
                roleVO.roleFightVO.bufList.Add(bufVO2);
                attRoleDataVO.bufList.Add(bufVO2);
                // The recompute follows both adds so the next attack's cap check includes them.
                roleVO.roleFightVO.changeBufAndDebufData();

                getAtbdjnList().Add(mybdjnList[0]);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" + defGetName(roleVO) + "造成" + setColorGreen(bufVO1.name) + "与" + setColorGreen(bufVO2.name) + setColorYellow("增益效果"));
            }

            // Independent of the at/bj cap above; only bufData.sb and nowChong gate it.
            if (nowGT.nowChong >= 5 && roleVO.roleFightVO.bufData.sb < 30)
            {
                buf bufVO1 = configModel.creatNewBuf(60, 0);
                bufVO1.sfRoleVO = roleVO;
                bufVO1.addsb = 5;
                bufVO1.time = 15f;
                roleVO.roleFightVO.bufList.Add(bufVO1);
                attRoleDataVO.bufList.Add(bufVO1);
                roleVO.roleFightVO.changeBufAndDebufData();

                getAtbdjnList().Add(mybdjnList[1]);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(roleVO) + "造成" + setColorGreen(bufVO1.name) + setColorYellow("增益效果"));
            }
        }

        public override void timeHandler()
        {
            // While fygt is true the bonuses are zeroed and the object hidden. isShow is reset so
            // reactivation announces again.
            if (roleVO.roleFightVO.fygt == true)
            {
                roleVO.roleFightVO.gtData.xx = 0;
                roleVO.roleFightVO.gtData.lj = 0;
                if (mybdjnList[2].obj != null)
                {
                    mybdjnList[2].obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A = 0;
                }
                isShow = false;
                return;
            }
            if (nowGT.nowChong >= 8)
            {
                int nowHP = roleVO.roleFightVO.showHp;
                int hp = roleVO.roleFightVO.hp;

                // Example with hp 1000: showHp 700 gives 0.7 and activates, while 699 switches the
                // bonus off.
                if ((float)nowHP / (float)hp >= 0.7f)
                {
                    roleVO.roleFightVO.gtData.xx = 25;
                    roleVO.roleFightVO.gtData.lj = 25;
                    if (mybdjnList[2].obj != null)
                    {
                        mybdjnList[2].obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A = 1;
                    }
                    // The message goes out only on the first active tick after being inactive.
                    if (isShow == false)
                    {
                        sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，增加" + setColorGreen("25%") + setColorYellow("吸血") + "与" + setColorGreen("25%") + setColorYellow("连击"));
                    }
                    isShow = true;
                }
                else
                {
                    // Below 70% the values are zeroed on every tick, not just once.
                    roleVO.roleFightVO.gtData.xx = 0;
                    roleVO.roleFightVO.gtData.lj = 0;
                    if (mybdjnList[2].obj != null)
                    {
                        mybdjnList[2].obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A = 0;
                    }
                    isShow = false;
                }
            }
        }
    }
}
