/*
 * Implements a three-part passive ability on top of GTBase, with each hook doing nothing while
 * roleVO.roleFightVO.fygt is true. When it hits, it attaches a jiyuan-scaled debuff to the target.
 * When its owner takes damage at 5 or more nowChong, it may move the owner's debuffs onto the
 * attacker and redirect the whole hit there. At 10 or more nowChong it damages a random enemy
 * every 5 seconds. The hooks use mybdjnList entries 0, 1 and 2 in that order.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class GT4: GTBase
    {
        /// <summary>
        /// Countdown in seconds for timeHandler. It is reduced by Time.deltaTime on each call and
        /// reset to 5 after firing.
        /// </summary>
        float time = 5;

        /// <summary>
        /// 触发debuf
        /// 给对方添加debuf，持续8s
        /// </summary>
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            //防御状态时功体无效
            if (roleVO.roleFightVO.fygt == true)
            {
                return;
            }

            // If no debuff is created, the hit has no effect and no message is sent.
            debuf debufVO = fightingRunService.creatDebuf(101, defRoleDataVO.roleVO, roleVO);
            if (debufVO != null)
            {
                // Truncates toward zero, so jiyuan 42 gives 42/5 = 8.4, which becomes 8. The same
                // value is used for all three reductions.
                int subHp = (int)((float)roleVO.roleFightVO.jiyuan / 5);
                debufVO.jdjy = subHp;
                debufVO.subSb = subHp;
                debufVO.subBj = subHp;
                debufVO.time = 8;
                // The same instance goes into both lists, and defHandler relies on matching them
                // by reference.
                defRoleDataVO.debufList.Add(debufVO);
                defRoleDataVO.roleVO.roleFightVO.debufList.Add(debufVO);
                defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();

                defRoleDataVO.sjBDJN = mybdjnList[0];
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + setColorRed(debufVO.name) + setColorYellow("负面效果"));
            }
        }

        /// <summary>
        /// 被动触发
        /// 将己方的debuf转移给攻击方，同时清空己方debuf
        /// 伤害转移
        /// </summary>
        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            //防御状态时功体无效
            if (roleVO.roleFightVO.fygt == true)
            {
                return;
            }

            // Random.Range returns 0..99 here, so jiyuan 60 gives 60/3 = 20, a 20% chance. Jiyuan
            // 300 or more always triggers.
            if (nowGT.nowChong >= 5 && hurtVO.hurtNum > 0 && Random.Range(0, 100) < (int)((float)roleVO.roleFightVO.jiyuan / 3))
            {
                int debufCount = defRoleDataVO.debufList.Count;
                for (int i = 0; i < debufCount; i++)
                {
                    // Re-read on each outer pass because earlier removals shrink this list.
                    int myDebufCount = defRoleDataVO.roleVO.roleFightVO.debufList.Count;
                    for (int j = 0; j < myDebufCount; j++)
                    {
                        if (defRoleDataVO.debufList[i] == defRoleDataVO.roleVO.roleFightVO.debufList[j])
                        {
                            // Removes only the first matching entry. The break leaves the loop
                            // before the stale myDebufCount can index past the end.
                            defRoleDataVO.roleVO.roleFightVO.debufList.RemoveAt(j);
                            attRoleDataVO.debufList.Add(defRoleDataVO.debufList[i]);
                            attRoleDataVO.roleVO.roleFightVO.debufList.Add(defRoleDataVO.debufList[i]);
                            break;
                        }
                    }
                }

                // Entries with no match in roleFightVO.debufList are dropped here without moving
                // to the attacker.
                defRoleDataVO.debufList.Clear();
                defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                attRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();

                defRoleDataVO.fsNum = hurtVO.hurtNum;
                // The attacker takes the full incoming damage, and the amount subHP actually
                // applied is stored.
                defRoleDataVO.sjFSNum = fightingRunService.subHP(attRoleDataVO.roleVO, hurtVO.hurtNum, defRoleDataVO.roleVO);
                // Zeroing the hit leaves the defender with no damage.
                hurtVO.hurtNum = 0;

                getDefbdjnList().Add(mybdjnList[1]);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，将" + setColorYellow("伤害转移") + "到" + defGetName(attRoleDataVO.roleVO) + "身上");
            }
        }

        /// <summary>
        /// 每隔5秒，对随机的一名敌方，按双方差距直接造成伤害
        /// 伤害
        /// </summary>
        public override void timeHandler()
        {
            //防御状态时功体无效
            if (roleVO.roleFightVO.fygt == true)
            {
                return;
            }

            if (nowGT.nowChong >= 10)
            {
                time -= Time.deltaTime;
                if (time <= 0)
                {
                    RoleVO defRoleVO = getEnemyRandomRoleVO();
                    if (defRoleVO != null)
                    {
                        // Squaring makes the direction of the gap irrelevant, and +0.5 rounds to
                        // nearest. With a gap of 10 and lv 5: 100 × 0.03 × 5 = 15, plus 0.5 gives
                        // 15.5, which becomes 15.
                        int subHp = (int)(((roleVO.roleFightVO.jiyuan - defRoleVO.roleFightVO.jiyuan) * (roleVO.roleFightVO.jiyuan - defRoleVO.roleFightVO.jiyuan)) * 0.03f * roleVO.lv + 0.5f);

                        // Equal jiyuan still deals at least 1.
                        if (subHp < 1)
                        {
                            subHp = 1;
                        }

                        int sjSubNum = fightingRunService.subHP(defRoleVO, subHp, roleVO);
                        SubHpDataVO subHpVO = new SubHpDataVO();
                        subHpVO.roleVO = defRoleVO;
                        subHpVO.subNum = subHp;
                        subHpVO.sjSubNum = sjSubNum;

                        fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_DEBUF_SUBHP, subHpVO);
                        // The effect prefab path is built from the third skill's Key and showNum
                        // and attached to the target.
                        fightingRunService.dispatchEventRun(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("bd/obj/bd_" + mybdjnList[2].Key + "_" + mybdjnList[2].showNum, defRoleVO.roleFightVO.obj.transform, NewBDDefView.NAME, null, true));
                        fightingRunService.dispatchEventRun(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightingnew/typeobj/gtName", roleVO.roleFightVO.obj.transform, NewGTNameView.NAME, mybdjnList[2], true));

                        sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，对" + defGetName(defRoleVO) + "造成" + setColorRed(subHp + "") + setColorYellow("伤害"));
                    }

                    // Resets even when no enemy was found, so the next attempt waits another 5
                    // seconds.
                    time = 5;
                }
            }
        }
    }
}
