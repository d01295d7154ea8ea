/*
 * Summons a random new role into a dead ally's slot. When an ally dies, firendDeathHandler creates
 * a role through NewRoleService from one of three fixed ids and parks it in
 * fightingRunService.maxLvRoleVO. timeHandler waits until the dead ally's main and yz skeletons
 * have faded to zero alpha. It then builds the new role's fight data, places the role in the slot,
 * starts its handlers and announces the summon. While maxLvRoleVO is non-null, further deaths
 * create no other role here.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ILRuntimeMVCS;
using UnityEngine.EventSystems;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.views;

namespace HotFix_XXGame.services
{
    public class FB4:GTBase
    {
        /// <summary>
        /// Marks a created role that is awaiting placement; timeHandler clears it when the role is
        /// placed.
        /// </summary>
        bool isCreat;
        private int pos;
        private RoleVO fRoleVO;

        public override void firendDeathHandler(RoleVO fRoleVO)
        {
            if (fightingRunService.maxLvRoleVO != null)
            {
                return;
            }
            // Side lists hold four slots. The dead ally's POS is used directly on the side below 4
            // and shifted down by 4 on the other side.
            if (roleVO.roleFightVO.POS < 4)
            {
                pos = fRoleVO.roleFightVO.POS;
            }
            else
            {
                pos = fRoleVO.roleFightVO.POS - 4;
            }
            this.fRoleVO = fRoleVO;
            int[] arr = {1009,1010,1011 };
            // Random.Range with int bounds excludes the upper bound, so r is 0, 1 or 2, each
            // equally likely.
            int r = UnityEngine.Random.Range(0, arr.Length);
            NewRoleService newRoleService = MVCSBaseData.serviceDic[NewRoleService.NAME] as NewRoleService;
            fightingRunService.maxLvRoleVO = newRoleService.CreatNewRoleVo(arr[r], arr[r],-1);
            // isCreat is set only if creation returned a role; a null result leaves nothing
            // pending.
            if (fightingRunService.maxLvRoleVO != null)
            {
                isCreat = true;
            }
        }

        public override void timeHandler()
        {
            // Placement waits until both skeleton alphas are 0, so the new role appears only after
            // the old body has faded.
            if (isCreat == true && fRoleVO.roleFightVO.obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A == 0
                && fRoleVO.roleFightVO.obj.GetComponent<NewFightingPlayerView>().yz.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A == 0)
            {
                isCreat = false;
                fightingRunService.maxLvRoleVO.isFight = true;
                fightingRunService.maxLvRoleVO.initFightEquip();
                fightingRunService.maxLvRoleVO.initBDJN();
                // The order is kept: equipment and BDJN setup, then a new RoleFightVO, then GT, TF
                // and FB initialisation. Those three handlers are started further down.
                fightingRunService.maxLvRoleVO.roleFightVO = new RoleFightVO(fightingRunService.maxLvRoleVO);
                fightingRunService.maxLvRoleVO.initNewGT();
                fightingRunService.maxLvRoleVO.initNewTF();
                fightingRunService.maxLvRoleVO.initNewFB();
                fightingRunService.maxLvRoleVO.roleFightVO.POS = fRoleVO.roleFightVO.POS;
                fightingRunService.maxLvRoleVO.roleFightVO.CHZ = new int[4];
                fightingRunService.maxLvRoleVO.roleFightVO.CHZ[pos] = 1;
                fightingRunService.maxLvRoleVO.roleFightVO.nowHp = fightingRunService.maxLvRoleVO.roleFightVO.hp;
                fightingRunService.maxLvRoleVO.roleFightVO.showHp = fightingRunService.maxLvRoleVO.roleFightVO.nowHp;
                fightingRunService.maxLvRoleVO.roleFightVO.hpFor3Miao = roleVO.roleFightVO.nowHp;
                fightingRunService.maxLvRoleVO.roleFightVO.hpFor8Miao = roleVO.roleFightVO.nowHp;
                fightingRunService.maxLvRoleVO.roleFightVO.hpFor5Miao = roleVO.roleFightVO.nowHp;
                fightingRunService.maxLvRoleVO.roleFightVO.hpFor2Miao = roleVO.roleFightVO.nowHp;
                // The role is written into roleList by its absolute POS and into myList or
                // enemyList by the side-relative pos.
                fightingRunService.roleList[fightingRunService.maxLvRoleVO.roleFightVO.POS] = fightingRunService.maxLvRoleVO;
                if (roleVO.roleFightVO.POS < 4)
                {
                    fightingRunService.myList[pos] = fightingRunService.maxLvRoleVO;
                }
                else
                {
                    fightingRunService.enemyList[pos] = fightingRunService.maxLvRoleVO;
                }
                fightingRunService.maxLvRoleVO.roleFightVO.iGTFight.startHandler();
                fightingRunService.maxLvRoleVO.roleFightVO.iTFFight.startHandler();
                fightingRunService.maxLvRoleVO.roleFightVO.iFBFight.startHandler();
                // Example: speed 50 gives an interval of 0.45 + 4 = 4.45. Both cooldown counters
                // restart from 0, so the role begins a fresh cycle.
                fightingRunService.maxLvRoleVO.roleFightVO.allCDTime = 0.45f + 200f / fightingRunService.maxLvRoleVO.roleFightVO.speed;
                fightingRunService.maxLvRoleVO.roleFightVO.nowCDTime = 0;
                fightingRunService.maxLvRoleVO.roleFightVO.showCDTime = 0;
                // The creation event carries the absolute POS. The effect event and the log
                // message name the owning role and the summoned one.
                fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_ADD_PLATER_CREAT, fightingRunService.maxLvRoleVO.roleFightVO.POS);
                isShowFBName = true;
                fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_PALY_FB_EFF, roleVO);
                sendSetMsg(atGetName(roleVO) + "的" + setColorYellow("法宝") + setColorBlue(fbName) + "发动，召唤出" + atGetName(fightingRunService.maxLvRoleVO));
            }
        }
    }
}
