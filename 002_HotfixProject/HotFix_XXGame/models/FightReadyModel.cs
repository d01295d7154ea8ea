/*
 * Collects the state of a fight being prepared: the player's roles, the enemies, a separate tower
 * roster, the fight type and item totals gathered in battle. Rosters are dictionaries keyed by
 * slot. Most queries walk slots 0 to teamMaxRole - 1 from the ConfigModel fetched in init and skip
 * absent or null slots, so init must run before any of them. GetFightRoleDic re-keys a roster by
 * each role's fightPos. ReduceRolePercentHP lowers party HP and then raises MAP_ROLE_REFRESH_HP
 * through the shared Dispatcher.
 */
using UnityEngine;
using System.Collections.Generic;

using HotFix_XXGame.globals;
using HotFix_XXGame.unitls.map;
using Map;
using HotFix_XXGame.models.vo;

using ILRuntimeMVCS;


namespace HotFix_XXGame.models
{
    public class FightReadyModel : MVCSModel
    {
        public static string NAME = "FightReadyModel";
        /// <summary>
        /// Also supplies RoleVoDic for GetMaxLvFromMapMonster.
        /// </summary>
        private ConfigModel _configModel;

        /// <summary>
        /// readonly fixes only the dictionary references, so entries can still be added, replaced
        /// or set to null; every reader here treats a null value like an empty slot.
        /// </summary>
        public readonly Dictionary<int, RoleVO> FightRoleDic = new Dictionary<int, RoleVO>();
        public readonly Dictionary<int, RoleVO> EnemyDic = new Dictionary<int, RoleVO>();
        public readonly Dictionary<int, RoleVO> TowerRoleDic = new Dictionary<int, RoleVO>();
        public GridData CurGridData;

        /// <summary>
        /// Maps item id to a running total built by AddBattleRes; nothing here clears it.
        /// </summary>
        public Dictionary<int, int> BattleResDic = new Dictionary<int, int>();
        /// <summary>
        /// 战斗类型
        /// </summary>
        public int FightType { get; set; }
        /// <summary>
        /// 怪物id
        /// </summary>
        public int MapMonsterId;
        /// <summary>
        /// 队伍战力
        /// </summary>
        public int TeamPower;

        public override void init()
        {
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
        }

        /// <summary>
        /// True only for type codes 1 and 3; the overload below applies the same test to FightType.
        /// </summary>
        public bool IsQieChuo(int type)
        {
            return type == 1 || type == 3;
        }

        public bool IsQieChuo()
        {
            return FightType == 1 || FightType == 3;
        }

        /// <summary>
        /// Unlike the slot-based methods, this walks every value whatever its key, so enemies
        /// stored beyond teamMaxRole are included, in dictionary enumeration order.
        /// </summary>
        public List<RoleVO> GetEnemyList()
        {
            var list = new List<RoleVO>();
            foreach (var item in EnemyDic.Values)
            {
                if (item != null)
                    list.Add(item);
            }
            return list;
        }
        /// <summary>
        /// Result is in slot order with null slots dropped; roles under keys at or above
        /// teamMaxRole are left out.
        /// </summary>
        public List<RoleVO> GetFightRoleList()
        {
            var listFightRole = new List<RoleVO>();
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (FightRoleDic.ContainsKey(i) && FightRoleDic[i] != null)
                    listFightRole.Add(FightRoleDic[i]);
            }
            return listFightRole;
        }
        /// <summary>
        /// Any role whose fightPos is not -1 counts, even a position outside the 0 to 3 range that
        /// GetFightRoleDic accepts.
        /// </summary>
        public bool JudgeHasSelectRoleToFight()
        {
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (FightRoleDic.ContainsKey(i) && FightRoleDic[i] != null && FightRoleDic[i].fightPos != -1)
                    return true;
            }
            return false;
        }
        public Dictionary<int, RoleVO> GetFightRoleDic()
        {
            var dicFightRole = new Dictionary<int, RoleVO>();
            Dictionary<int, RoleVO> dicTempFightRole = new Dictionary<int, RoleVO>();
            // FightType 100 and above reads TowerRoleDic, and 0 to 99 reads FightRoleDic. A
            // negative FightType keeps the empty dictionary, so every position comes back null.
            // The chosen roster is only read.
            if (FightType >= 100)
            {
                dicTempFightRole = TowerRoleDic;
            }
            else if (FightType >= 0 && FightType < 100)
            {
                dicTempFightRole = FightRoleDic;
            }
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (dicTempFightRole.ContainsKey(i) && dicTempFightRole[i] != null)
                {
                    // Only positions 0 to 3 are placed; if two slots share a position, the later
                    // slot overwrites the earlier one.
                    if (dicTempFightRole[i].fightPos < 0 || dicTempFightRole[i].fightPos >= 4)
                    {
                        continue;
                    }
                    dicFightRole[dicTempFightRole[i].fightPos] = dicTempFightRole[i];
                }
            }
            // Pads keys 0 to teamMaxRole - 1 with null so callers can index every position.
            // Example: with teamMaxRole 4, slot 0 at fightPos 2 and slot 1 at fightPos -1, the
            // result is {0: null, 1: null, 2: slot 0 role, 3: null}.
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (!dicFightRole.ContainsKey(i))
                    dicFightRole[i] = null;
            }
            return dicFightRole;
        }

        public int GetMaxLvFromFightRoles()
        {
            var maxLv = 0;
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (FightRoleDic.ContainsKey(i) && FightRoleDic[i] != null)
                    maxLv = maxLv > FightRoleDic[i].lv ? maxLv : FightRoleDic[i].lv;
            }
            return maxLv;
        }
        public int GetMaxJjFromFightRoles()
        {
            var maxJj = 0;
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (FightRoleDic.ContainsKey(i) && FightRoleDic[i] != null)
                    maxJj = maxJj > FightRoleDic[i].jj ? maxJj : FightRoleDic[i].jj;
            }
            Debug.Log($"队伍最高境界：{maxJj}");
            return maxJj;
        }
        public int GetAverageJJFromFightRoles()
        {
            var count = 0;
            var total = 0;
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (FightRoleDic.ContainsKey(i) && FightRoleDic[i] != null)
                {
                    total += FightRoleDic[i].jj;
                    count++;
                }
            }
            // Guards the division when no role is present; total / count is integer division, so
            // jj values 3 and 4 average to 3.
            if (count == 0)
                return 0;
            var avg = total / count;
            Debug.Log($"我方平均境界：{avg}");
            return avg;
        }

        public int GetTotalJJFromFightRoles()
        {
            var total = 0;
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (FightRoleDic.ContainsKey(i) && FightRoleDic[i] != null)
                {
                    total += FightRoleDic[i].jj;
                }
            }
            Debug.Log($"敌人总境界：{total}");
            return total;
        }
        public int GetTeamPower(bool resetOldPower = false)
        {
            // TeamPower caches the sum, with 0 meaning not computed. Once it is set, later roster
            // changes are not seen until resetOldPower is true, and a party whose Zhanli adds to 0
            // is summed again on every call. Example: Zhanli 1200 and 800 caches 2000.
            if (resetOldPower)
                TeamPower = 0;
            if (TeamPower != 0)
                return TeamPower;
            var power = 0;
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (FightRoleDic.ContainsKey(i) && FightRoleDic[i] != null)
                    power += FightRoleDic[i].Zhanli;
            }
            TeamPower = power;
            return TeamPower;
        }

        /// <summary>
        /// Summed fresh on every call, with no cache as in GetTeamPower.
        /// </summary>
        public int GetEnemyPower()
        {
            var power = 0;
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (EnemyDic.ContainsKey(i) && EnemyDic[i] != null)
                    power += EnemyDic[i].Zhanli;
            }
            return power;
        }
        public int GetMaxLvFromEnemy()
        {
            var maxLv = 0;
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (EnemyDic.ContainsKey(i) && EnemyDic[i] != null)
                    maxLv = maxLv > EnemyDic[i].lv ? maxLv : EnemyDic[i].lv;
            }
            Debug.Log($"敌人最高等级：{maxLv}");
            return maxLv;
        }
        public int GetAverageJJFromEnemy()
        {
            var count = 0;
            var total = 0;
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (EnemyDic.ContainsKey(i) && EnemyDic[i] != null)
                {
                    // Enemies are averaged by mon_jj, not the jj field used for the player's
                    // roles.
                    total += EnemyDic[i].mon_jj;
                    count++;
                }
            }
            if (count == 0)
                return 0;
            var avg = total / count;
            Debug.Log($"敌人平均境界：{avg}");
            return avg;
        }

        public int GetEnemyNum()
        {
            var count = 0;
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (EnemyDic.ContainsKey(i) && EnemyDic[i] != null)
                    count++;
            }
            return count;
        }

        public int GetMaxLvFromMapMonster(MapMonster mapMonster)
        {
            var maxLv = 0;
            foreach (var monsterId in mapMonster.fixedList)
            {
                // Each fixedList id is offset by 1000 to form the RoleVoDic key, so 7 reads entry
                // 1007. The indexer throws KeyNotFoundException if that key is absent, and an
                // empty fixedList returns 0.
                var id = monsterId + 1000;
                var roleVo = _configModel.RoleVoDic[id];
                maxLv = maxLv > roleVo.mon_lv ? maxLv : roleVo.mon_lv;
            }
            return maxLv;
        }
        /// <summary>
        /// 总计物品 如果没有ID添加到总计中，有就增加数量
        /// </summary>
        /// <param name="itemId">物品ID</param>
        /// <param name="num">需要增加的数量</param>
        public void AddBattleRes(int itemId, int num)
        {
            // Example: AddBattleRes(3, 2) then AddBattleRes(3, 5) leaves BattleResDic[3] at 7; a
            // negative num lowers the total.
            if (BattleResDic.ContainsKey(itemId))
            {
                BattleResDic[itemId] += num;
            }
            else
            {
                BattleResDic[itemId] = num;
            }
        }
        /// <summary>
        /// 减少气血
        /// </summary>
        /// <param name="percent">百分比</param>
        /// <returns>是否全部只剩1血</returns>
        public bool ReduceRolePercentHP(float percent)
        {
            // Each present role loses percent of its max hp, rounded by adding 0.5 before
            // truncation: hp 999 at percent 0.5 gives 499.5 + 0.5 = 500. A role whose nowHp is not
            // above that loss is set to 1 instead and counts toward the result, so after the call
            // every present role has at least 1.
            int totalCount = 0;
            int count = 0;
            for (int i = 0; i < _configModel.teamMaxRole; i++)
            {
                if (FightRoleDic.ContainsKey(i) && FightRoleDic[i] != null)
                {
                    totalCount++;
                    int subHp = (int)(FightRoleDic[i].roleFightVO.hp * percent + 0.5f);
                    if (FightRoleDic[i].roleFightVO.nowHp > subHp)
                    {
                        FightRoleDic[i].roleFightVO.nowHp -= subHp;
                    }
                    else
                    {
                        FightRoleDic[i].roleFightVO.nowHp = 1;
                        count++;
                    }
                    // Copies the new value onto the RoleVO's own nowHp so both fields agree.
                    FightRoleDic[i].nowHp = FightRoleDic[i].roleFightVO.nowHp;
                    Debug.LogError($"Name:{FightRoleDic[i].name}, nowHp:{FightRoleDic[i].roleFightVO.nowHp}, hp:{FightRoleDic[i].roleFightVO.hp}");

                }
            }
            // Raised once after the loop, even when no role was present.
            Dispatcher.getInstance().dispatchEvent(GlobalEvent.MAP_ROLE_REFRESH_HP);
            // True when every present role ended at 1; with no roles present, 0 == 0 also returns
            // true.
            return count == totalCount;
        }
    }
}
