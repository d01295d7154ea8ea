/*
 * Lets a role take skills and stats from the opposing side. At nowChong 10 or more, startHandler
 * and every second use of the taken skill in attHandler call touSkill, which picks one random
 * non-null skill from a living role on the other side, writes its slot to that owner's
 * touSkillIndex and stores the skill in this role's touSkill plus a slot index in touSkillIn. On
 * each hit, mzHandler makes separate 60% rolls that give both attacker and defender a TouData
 * holding 10% of the defender's at and, at nowChong 5 or more, speed. roleSkillDatas and useIndex
 * are per-instance state kept across calls.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;





namespace HotFix_XXGame.services
{
    public class GT50 : GTBase
    {

        public override void startHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 10)
            {
                touSkill();
            }
        }
        /// <summary>
        /// Scratch list rebuilt by each touSkill call; it is cleared first so candidates from an
        /// earlier steal don't carry over.
        /// </summary>
        List<RoleSkillData> roleSkillDatas = new List<RoleSkillData>();
        private void touSkill()
        {
            roleSkillDatas.Clear();
            List<RoleVO> touList;
            // POS below 4 takes candidates from enemyList; positions 4 and up take them from
            // myList.
            if (roleVO.roleFightVO.POS < 4)
            {
                touList = fightingRunService.enemyList;
            }
            else
            {
                touList = fightingRunService.myList;
            }
            int touLeng = touList.Count;
            for (int i = 0; i < touLeng; i++)
            {
                // Null entries and roles with nowHp 0 or less are skipped, as are null skill
                // slots, so each candidate is a real skill of a living role.
                if (touList[i] != null && touList[i].roleFightVO.nowHp > 0)
                {
                    int skillLeng = touList[i].skillArr.Length;
                    for (int n = 0; n < skillLeng; n++)
                    {
                        if (touList[i].skillArr[n] != null)
                        {
                            RoleSkillData _roleSkillData = new RoleSkillData();
                            _roleSkillData.roleVO = touList[i];
                            _roleSkillData.skillVO = touList[i].skillArr[n];
                            _roleSkillData.skillIndex = n;
                            roleSkillDatas.Add(_roleSkillData);
                        }
                    }
                }
            }
            touLeng = roleSkillDatas.Count;
            // With no candidates nothing is taken and no message is sent; touSkill and touSkillIn
            // keep their previous values.
            if (touLeng > 0)
            {
                // Integer Range excludes the upper bound, so the index is 0 to touLeng-1. Example:
                // two living roles with 3 and 2 skills give 5 candidates, each with a 1 in 5
                // chance.
                int touIndex = UnityEngine.Random.Range(0, touLeng);
                RoleSkillData _roleSkillData = roleSkillDatas[touIndex];
                _roleSkillData.roleVO.roleFightVO.touSkillIndex = _roleSkillData.skillIndex;
                roleVO.roleFightVO.touSkill = _roleSkillData.skillVO;

                touLeng = roleVO.skillArr.Length;
                // touSkillIn becomes the first empty slot in this role's own skillArr.
                for (int q = 0; q < touLeng; q++)
                {
                    if (roleVO.skillArr[q] == null)
                    {
                        roleVO.roleFightVO.touSkillIn = q;
                        break;
                    }
                }
                // When no slot was empty and touSkillIn still holds -1, a random slot from 0 to
                // skillArr.Length-1 is used instead.
                if (roleVO.roleFightVO.touSkillIn == -1)
                {
                    touIndex = UnityEngine.Random.Range(0, touLeng);
                    roleVO.roleFightVO.touSkillIn = touIndex;
                }
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，偷取了" + defGetName(_roleSkillData.roleVO) + "的法决" + setColorBlue(roleVO.roleFightVO.touSkill.name));
            }
        }

        /// <summary>
        /// Counts uses of the taken skill since the last steal; reset to 0 when it reaches 2.
        /// </summary>
        private int useIndex;
        public override void attHandler(AttRoleDataVO attRoleDataVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 10)
            {
                if (attRoleDataVO.skillVO == roleVO.roleFightVO.touSkill) {
                    useIndex++;
                    // Every second matching use triggers a fresh steal: uses 1 and 2 steal on 2,
                    // then the count restarts from 0.
                    if (useIndex >= 2)
                    {
                        useIndex = 0;
                        touSkill();
                        getAtbdjnList().Add(mybdjnList[2]);
                    }                }
            }
        }
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (UnityEngine.Random.Range(0, 100) < 60)
            {
                // Rounded to nearest: at 235 gives 23.5 + 0.5 = 24.
                int at = (int)(defRoleDataVO.roleVO.roleFightVO.at * 0.1f + 0.5f);
                // Two separate TouData objects with the same num go to the attacker and the
                // defender, so neither list shares an entry with the other.
                TouData _touData = new TouData();
                _touData.num = at;
                TouData _touData2 = new TouData();
                _touData2.num = at;
                roleVO.roleFightVO.touAtList.Add(_touData);
                defRoleDataVO.roleVO.roleFightVO.touAtList.Add(_touData2);
                getAtbdjnList().Add(mybdjnList[0]);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，偷取了" + defGetName(defRoleDataVO.roleVO) + setColorGreen("10%") + setColorYellow("攻击"));
            }
            // The speed roll is independent of the attack roll above, so a hit can take both, one
            // or neither.
            if (nowGT.nowChong >= 5)
            {
                if (UnityEngine.Random.Range(0, 100) < 60)
                {
                    int speed = (int)(defRoleDataVO.roleVO.roleFightVO.speed * 0.1f + 0.5f);
                    TouData _touData = new TouData();
                    _touData.num = speed;
                    TouData _touData2 = new TouData();
                    _touData2.num = speed;
                    roleVO.roleFightVO.touSpeedList.Add(_touData);
                    defRoleDataVO.roleVO.roleFightVO.touSpeedList.Add(_touData2);
                    getAtbdjnList().Add(mybdjnList[1]);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，偷取了" + defGetName(defRoleDataVO.roleVO) + setColorGreen("10%") + setColorYellow("速度"));
                }
            }
        }

    }
    /// <summary>
    /// Pairs a skill with its owner and its slot in skillArr, so touSkill can write the slot back
    /// to the owner after a random pick.
    /// </summary>
    public class RoleSkillData
    {
        public RoleVO roleVO;
        public skill skillVO;
        public int skillIndex;
    }
}
