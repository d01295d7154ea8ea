/*
 * When a single non-lethal hit is worth at least 15% of max hp, fills the holder's cooldown to
 * allCDTime and inserts it at the front of fightingRunService.attList. There is no use limit, so
 * every qualifying hit triggers it.
 */
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 单次γ公格或敌方角色进攻超过15%生命伤害（直接伤害）或单次γ公格处受到15%生命伤害时，
    /// 立刻完成本次《聚灵》，且公格处增加1层灵气吸收（13%）（上限4层灵气吸收，但需要j角色死亡为条件）
    /// </summary>
    public class FB40 : GTBase
    {

        public FB40()
        {
        }

        public override void defHandler(HotFix_XXGame.models.vo.AttRoleDataVO attRoleDataVO, HotFix_XXGame.models.vo.DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            //<=需要回补的生命值
            //（伤害-生命值）
            if ((float)hurtVO.hurtNum / this.roleVO.roleFightVO.hp < 0.15f)
            {
                // Below 15% of max hp nothing happens; with hp 2000 the hit must be 300 or more.
                return;
            }

            if (this.roleVO.roleFightVO.nowHp <= hurtVO.hurtNum)
            {
                // A hit equal to or above current HP does not trigger.
                return;
            }

            this.roleVO.roleFightVO.nowCDTime = this.roleVO.roleFightVO.allCDTime;
            // Inserting at index 0 puts the holder ahead of every role already queued in attList.
            this.fightingRunService.attList.Insert(0, this.roleVO);

            this.isShowFBName = true;
            this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，" + this.setColorYellow("立刻完成本次聚灵"));
        }
    }
}
