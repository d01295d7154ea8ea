/*
 * Combines a timed self-debuff with stored damage. While fygt is unset, timeHandler counts time
 * down by Time.deltaTime and, each time it reaches zero, puts debuff 94 on the owner with time 3,
 * then restarts at 6. At 5 or more layers, mzHandler checks whether the owner carries a debuff
 * with sjgj above zero. While such a debuff is present, the damage of the first hit on a target on
 * the owner's own side is stored. Once no such debuff remains, the next hit adds the stored amount
 * and clears it.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{


    /// <summary>
    /// 老狗龙功
    /// 5层功体效果：每6回合，给自身附加一个负面状态，持续3回合
    /// 自身身上有累计伤害的负面状态时，记录一次同侧目标受到的伤害；负面状态消失后，在下一次命中时造成一次额外伤害，额外伤害为储存的伤害。
    /// </summary>
    public class GT135 : GTBase
    {

        /// <summary>
        /// Starts at 0, so the first tick applies the debuff at once.
        /// </summary>
        private float time=0;
        /// <summary>
        /// Stored damage; 0 means nothing is stored and lets a new hit be stored.
        /// </summary>
        private int hurtNum = 0;
			//更新
        public override void timeHandler()
        {
            if (roleVO.roleFightVO.fygt) {  return; }
            // Counts down in Time.deltaTime units, that is, seconds.
            time -= Time.deltaTime;
            if (time <= 0)
            {
                debuf _newDebuf = fightingRunService.creatDebuf(94, roleVO, roleVO);
                if (_newDebuf != null)
                {
                    _newDebuf.sfRoleVO = roleVO;
                    _newDebuf.isShow = true;
                    _newDebuf.time = 3;
                    roleVO.roleFightVO.debufList.Add(_newDebuf);
                    roleVO.roleFightVO.changeBufAndDebufData();
                    fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_REMOVE_DEBUF, roleVO);

                    getSsbdjnList().Add(mybdjnList[0]);
                    fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_PALY_GT_BDJN, roleVO);
                    sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue(mybdjnList[0].name) + "，对" + this.defGetName(roleVO) + "造成" + this.setColorRed(_newDebuf.name) + this.setColorYellow("负面效果"));
                
                }
                // Reset even when creatDebuf returns null, so a failed attempt waits the full 6
                // before it tries again.
                time = 6;
            }
        }

        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt) { return; }
            if (nowGT.nowChong >= 5)
            {
                bool temp = false;
                for (int i = roleVO.roleFightVO.debufList.Count,j=0;j<i;j++)
                {
                    // One debuff with sjgj above zero is enough; null entries are skipped.
                    if (roleVO.roleFightVO.debufList[j] != null && roleVO.roleFightVO.debufList[j].sjgj>0)
                    {
                        temp = true;
                        break;
                    }
                }
                if (temp)
                {
                    // Holds one stored hit at a time; later hits leave it as it is until it is
                    // spent.
                    if (hurtNum == 0)
                    {
                        // Same side means both POS below 4 or both 4 and above, for example owner
                        // 5 and target 6.
                        if ((roleVO.roleFightVO.POS < 4 && defRoleDataVO.roleVO.roleFightVO.POS < 4)
                            ||(roleVO.roleFightVO.POS >= 4 && defRoleDataVO.roleVO.roleFightVO.POS >= 4))
                        {
                            hurtNum = hurtVO.hurtNum;
                            getAtbdjnList().Add(mybdjnList[1]);
                            sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue(mybdjnList[1].name)+"，并"+this.setColorYellow("储存该次伤害"));
                        }
                    }
                }
                else if (hurtNum > 0)
                {
                    // Spent on the first hit after the debuff is gone, whatever the target: a
                    // stored 120 added to a 300 hit gives 420.
                    hurtVO.hurtNum += hurtNum;
                    getAtbdjnList().Add(mybdjnList[1]);
                    sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue(mybdjnList[1].name) + "，对" + this.defGetName(defRoleDataVO.roleVO) + "造成" + this.setColorRed(hurtNum + "") + this.setColorYellow("额外伤害"));
                    hurtNum = 0;
                }
            }
        }
    }
}
