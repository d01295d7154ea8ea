/*
 * Up to 3 times per battle, a single non-lethal hit worth at least 15% of max hp makes defHandler
 * set defRoleDataVO.addHpNum so the holder ends at its HP from the 8-second snapshot.
 */
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 单次进攻公格处受到15%生命伤害时，直接恢复8秒前的生命值（每场战斗限3次）
    /// </summary>
    public class FB37 : GTBase
    {
        /// <summary>
        /// Uses left; lowered only when the effect fires.
        /// </summary>
        private int num = 3;

        public FB37()
        {

        }

        public override void defHandler(HotFix_XXGame.models.vo.AttRoleDataVO attRoleDataVO, HotFix_XXGame.models.vo.DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (num <= 0)
            {
                return;
            }

            //<=需要回补的生命值
            //（伤害-生命值）
            if ((float)hurtVO.hurtNum / this.roleVO.roleFightVO.hp < 0.15f)
            {
                // Hits below 15% of max hp are ignored; with hp 1000 the hit must be 150 or more.
                return;
            }
            if (this.roleVO.roleFightVO.nowHp <= hurtVO.hurtNum)
            {
                // A hit that would reach 0 HP is left alone and uses no charge.
                return;
            }

            // Example: snapshot 900, nowHp 700, hit 200 gives addHpNum 400; 700 - 200 + 400 = 900,
            // the snapshot value.
            defRoleDataVO.addHpNum = this.roleVO.roleFightVO.hpFor8Miao - this.roleVO.roleFightVO.nowHp + hurtVO.hurtNum;
            num--;

            this.isShowFBName = true;
            this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，" + this.setColorYellow("返回8秒前的生命状态"));
        }
    }
}
