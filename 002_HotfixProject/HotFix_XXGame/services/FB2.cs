/*
 * Summon effect triggered by firendDeathHandler. It picks a slot and a unit, stores them in pos,
 * allPos, fRoleVO and fightingRunService.maxLvRoleVO, and sets isCreat. timeHandler then waits
 * until Skeleton.A is 0 on two objects of the unit passed to firendDeathHandler; it builds the
 * chosen unit's fight state, places it in roleList and the matching side list, and starts its
 * handlers. Slot indices follow the convention that POS 0 to 3 index myList and POS 4 and up index
 * enemyList at POS - 4.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;

using Spine.Unity;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class FB2 : GTBase
    {
        /// <summary>
        /// Set once a unit is chosen; timeHandler acts only while it is true and clears it after
        /// placing the unit, so each pick is placed once.
        /// </summary>
        private bool isCreat = false;

        /// <summary>
        /// pos indexes myList or enemyList; allPos indexes roleList and equals pos on the my side
        /// or pos + 4 on the enemy side.
        /// </summary>
        private int pos = 0;
        private int allPos = 0;
        /// <summary>
        /// Kept from the argument so timeHandler can watch that unit's objects.
        /// </summary>
        private RoleVO fRoleVO;
        public override void firendDeathHandler(RoleVO fRoleVO)
        {
            // While maxLvRoleVO is set on the shared fightingRunService, no new unit is chosen.
            if (fightingRunService.maxLvRoleVO != null) { return; }
            // Finds the first null or dead entry in the side opposite the holder; if there is
            // none, nothing is summoned.
            int deathPos = -1;
            List<RoleVO> eList;
            if (roleVO.roleFightVO.POS < 4)
            {
                eList = fightingRunService.enemyList;
            }
            else
            {
                eList = fightingRunService.myList;
            }
            for (int i = 0, len = eList.Count; i < len; i++)
            {
                if (eList[i] == null || eList[i].roleFightVO.nowHp <= 0)
                {
                    deathPos = i;
                    break;
                }
            }
            if (deathPos == -1) { return; }
            // seedType is 0 or 1, since the int Random.Range excludes 2. With 0, the argument's
            // own slot is reused; with 1, deathPos on the opposite side is used. Example: a holder
            // at POS 1 with deathPos 2 gives allPos 6, and timeHandler writes enemyList[2].
            int seedType = UnityEngine.Random.Range(0, 2);
            if (seedType < 1)//等于
            {
                if (roleVO.roleFightVO.POS < 4)
                {
                    pos = fRoleVO.roleFightVO.POS;
                    allPos = pos;
                }
                else
                {
                    pos = fRoleVO.roleFightVO.POS - 4;
                    allPos = fRoleVO.roleFightVO.POS;
                }
            }
            else//不等于
            {
                pos = deathPos;
                if (roleVO.roleFightVO.POS < 4)
                {
                    allPos = pos + 4;
                }
                else
                {
                    allPos = pos;
                }
            }
            this.fRoleVO = fRoleVO;
            // seed is 0, 1 or 2, but becomes 1 whenever seedType is 1, so the existing-role branch
            // runs only on seedType 0 with seed 0, one time in six.
            int seed = UnityEngine.Random.Range(0, 3);
            if (seedType == 1) { seed = 1; }
            if (seed == 0)//NPC
            {
                // Candidates are DDRoles with isFight false and isDeath -1. If there are none,
                // maxLvRoleVO stays null and isCreat stays false, so this death triggers nothing.
                List<RoleVO> zydRole = new List<RoleVO>();
                foreach (RoleVO r in (MVCSBaseData.modelDic[NewRoleModel.NAME] as NewRoleModel).DDRoles.Values)
                {
                    if (r.isFight == false && r.isDeath == -1)
                    {
                        zydRole.Add(r);
                    }
                }
                int leg = zydRole.Count;
                if (leg > 0)
                {
                    int zydRoleSeed = UnityEngine.Random.Range(0, leg);
                    fightingRunService.maxLvRoleVO = zydRole[zydRoleSeed];
                }
                if (fightingRunService.maxLvRoleVO != null)
                {
                    isCreat = true;
                    return;
                }
            }
            else//自定义
            {
                // Otherwise a new role is made from one of three IDs, each passed as both ID
                // arguments, with -1 as the last.
                int[] roleIDs = new int[3] { 1009, 1010, 1011 };
                int roleIDSeed = UnityEngine.Random.Range(0, roleIDs.Length);
                NewRoleService service = MVCSBaseData.serviceDic[NewRoleService.NAME] as NewRoleService;
                fightingRunService.maxLvRoleVO = service.CreatNewRoleVo(roleIDs[roleIDSeed], roleIDs[roleIDSeed], -1);

                if (fightingRunService.maxLvRoleVO != null)
                {
                    isCreat = true;
                }
            }
        }
        public override void timeHandler()
        {
            if (isCreat)
            {
                // Both GetComponent lookups repeat on every call until both Skeleton.A values are
                // exactly 0.
                if (((SkeletonAnimation)fRoleVO.roleFightVO.obj.GetComponent<SkeletonAnimation>()).Skeleton.A == 0 && ((SkeletonAnimation)fRoleVO.roleFightVO.obj.GetComponent<NewFightingPlayerView>().yz.GetComponent<SkeletonAnimation>()).Skeleton.A == 0)
                {
                    isCreat = false;
                    // initFightEquip and initBDJN run before the new RoleFightVO is assigned;
                    // initNewGT, initNewTF and initNewFB run after it.
                    fightingRunService.maxLvRoleVO.isFight = true;
                    fightingRunService.maxLvRoleVO.initFightEquip();
                    fightingRunService.maxLvRoleVO.initBDJN();
                    fightingRunService.maxLvRoleVO.roleFightVO = new RoleFightVO(fightingRunService.maxLvRoleVO, null);
                    fightingRunService.maxLvRoleVO.initNewGT();
                    fightingRunService.maxLvRoleVO.initNewTF();
                    fightingRunService.maxLvRoleVO.initNewFB();
                    fightingRunService.maxLvRoleVO.roleFightVO.POS = allPos;
                    // A fresh four-entry CHZ array holds 1 only at pos.
                    fightingRunService.maxLvRoleVO.roleFightVO.CHZ = new int[4];
                    fightingRunService.maxLvRoleVO.roleFightVO.CHZ[pos] = 1;
                    fightingRunService.maxLvRoleVO.roleFightVO.nowHp = fightingRunService.maxLvRoleVO.roleFightVO.hp;
                    fightingRunService.maxLvRoleVO.roleFightVO.showHp = fightingRunService.maxLvRoleVO.roleFightVO.nowHp;
                    fightingRunService.maxLvRoleVO.roleFightVO.hpFor3Miao = roleVO.roleFightVO.nowHp;
                    fightingRunService.maxLvRoleVO.roleFightVO.hpFor8Miao = roleVO.roleFightVO.nowHp;
                    fightingRunService.maxLvRoleVO.roleFightVO.hpFor5Miao = roleVO.roleFightVO.nowHp;
                    fightingRunService.maxLvRoleVO.roleFightVO.hpFor2Miao = roleVO.roleFightVO.nowHp;
                    // The unit is stored in roleList and the side list before its startHandler
                    // calls, so those handlers already find it in place.
                    fightingRunService.roleList[allPos] = fightingRunService.maxLvRoleVO;
                    if (allPos < 4)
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
                    // The cooldown is 0.45 plus 200 / speed in float arithmetic: speed 100 gives
                    // 2.45, and speed 0 would give infinity.
                    fightingRunService.maxLvRoleVO.roleFightVO.allCDTime = 0.45f + 200 / (float)fightingRunService.maxLvRoleVO.roleFightVO.speed;
                    fightingRunService.maxLvRoleVO.roleFightVO.nowCDTime = 0;
                    fightingRunService.maxLvRoleVO.roleFightVO.showCDTime = 0;
                    // Sends the added position first and then the effect-play event, before the
                    // log message.
                    fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_ADD_PLATER_CREAT, fightingRunService.maxLvRoleVO.roleFightVO.POS);
                    isShowFBName = true;
                    fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_PALY_FB_EFF, roleVO);
                    sendSetMsg(atGetName(roleVO) + "的" + setColorYellow("法宝") + setColorBlue(fbName) + "发动，召唤出" + atGetName(fightingRunService.maxLvRoleVO));
                }
            }
        }
    }
}
