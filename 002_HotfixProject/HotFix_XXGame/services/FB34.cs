/*
 * Every 10 seconds picks a random enemy and applies debuff 59, sourced from the holder, with its
 * time set to 10. After adding, the target's buff data is recomputed, the creation and effect
 * events fire and a message is posted. A missing target or null debuff skips that cycle.
 */
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 创建《流失生命加速》效果，敌方负面效果每10秒随机一个
    /// </summary>
    public class FB34 : GTBase
    {
        /// <summary>
        /// Countdown; reset to 10 every time it reaches 0, even if no debuff is made.
        /// </summary>
        private float time = 10;

        public FB34()
        {

        }

        public override void timeHandler()
        {
            time -= Time.deltaTime;
            if (time <= 0)
            {
                time = 10;
                HotFix_XXGame.models.vo.RoleVO roleVO1 = this.getEnemyRandomRoleVO();
                if (roleVO1 != null)
                {
                    HotFix_XXGame.models.vo.debuf de = this.fightingRunService.creatDebuf(59, roleVO1, this.roleVO);
                    if (de != null)
                    {
                        // time and isShow are set before adding so the recompute and display use
                        // them.
                        de.time = 10;
                        de.isShow = true;
                        roleVO1.roleFightVO.debufList.Add(de);
                        // Recompute after the list change so the target's stats include this
                        // debuff.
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
