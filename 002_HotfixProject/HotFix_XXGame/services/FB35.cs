/*
 * Every 15 seconds picks a random enemy and applies debuff 85 from the holder, leaving the
 * debuff's own duration. After adding, the target's buff data is recomputed, creation and effect
 * events are dispatched and a message is posted. No target or a null debuff means that cycle does
 * nothing.
 */
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 每十五秒给敌方随机一个角色叠加《吸血减半》效果
    /// </summary>
    public class FB35 : GTBase
    {
        /// <summary>
        /// Countdown; reset to 15 whenever it fires, successful or not.
        /// </summary>
        private float time = 15;

        public FB35()
        {

        }

        public override void timeHandler()
        {
            time -= Time.deltaTime;
            if (time <= 0)
            {
                time = 15;
                HotFix_XXGame.models.vo.RoleVO roleVO1 = this.getEnemyRandomRoleVO();
                if (roleVO1 != null)
                {
                    HotFix_XXGame.models.vo.debuf de = this.fightingRunService.creatDebuf(85, roleVO1, this.roleVO);
                    if (de != null)
                    {
                        // isShow is set before adding so the creation event displays it.
                        de.isShow = true;
                        roleVO1.roleFightVO.debufList.Add(de);
                        // Recompute after adding so the new debuff counts toward the target's
                        // stats.
                        roleVO1.roleFightVO.changeBufAndDebufData();
                        this.fightingRunService.dispatchEventRun(HotFix_XXGame.globals.GlobalEvent.FIGHT_CREAT_DEBUF, roleVO1);
                        this.isShowFBName = true;
                        this.fightingRunService.dispatchEventRun(HotFix_XXGame.globals.GlobalEvent.FIGHT_PALY_FB_EFF, this.roleVO);
                        this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，对" + this.atGetName(roleVO1) + "造成" + this.setColorRed(de.name) + this.setColorYellow("负面效果"));
                    }
                }
            }
        }
    }
}
