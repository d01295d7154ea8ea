/*
 * Up to 2 times per battle, a single non-lethal hit worth at least 18% of max hp makes defHandler
 * set defRoleDataVO.addHpNum so the holder ends at its HP from the 5-second snapshot.
 */
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 单次超过18%攻击生命伤害（直接伤害）或单次进攻公格处受到18%生命伤害时，
    /// 直接恢复5秒前的生命值（每场战斗限2次）
    /// </summary>
    public class FB39 : GTBase
    {
        /// <summary>
        /// Uses left; lowered only when the effect fires.
        /// </summary>
        private int num = 2;

        public FB39()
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
            if ((float)hurtVO.hurtNum / this.roleVO.roleFightVO.hp < 0.18f)
            {
                // Hits below 18% of max hp are ignored; with hp 1000 the hit must be 180 or more.
                return;
            }

            if (this.roleVO.roleFightVO.nowHp <= hurtVO.hurtNum)
            {
                // A hit that would reach 0 HP is left alone and uses no charge.
                return;
            }

            // Example: snapshot 800, nowHp 600, hit 250 gives addHpNum 450; 600 - 250 + 450 = 800,
            // the snapshot value.
            defRoleDataVO.addHpNum = this.roleVO.roleFightVO.hpFor5Miao - this.roleVO.roleFightVO.nowHp + hurtVO.hurtNum;
            num--;

            this.isShowFBName = true;
            this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，" + this.setColorYellow("返回5秒前的生命状态"));
        }
    }
}
