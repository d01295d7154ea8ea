/*
 * On a large enough heal, queues an extra defender entry whose hurt values equal the gap between
 * post-heal HP and hpFor2Miao, then plays the effect and sends a message. The heal amount is
 * always returned unchanged, and a per-instance counter limits triggers to three.
 */
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 我方单体角色受到我方加血效果时，返回2秒前的生命状态（每场战斗限3次）
    /// </summary>
    public class FB38 : GTBase
    {

        /// <summary>
        /// Remaining triggers; it is decremented only when the effect fires, and at zero heals pass
        /// straight through.
        /// </summary>
        private int num = 3;

        public FB38()
        {

        }

        public override int direnAddHpHandler(HotFix_XXGame.models.vo.AttRoleDataVO attRoleDataVO, HotFix_XXGame.models.vo.DefRoleDataVO defRoleDataVO, int addNum)
        {
            if (num <= 0)
            {
                return addNum;
            }

            // Heals under 10% of max hp are skipped, e.g. 90 on 1000 gives 0.09; the float cast
            // avoids integer division.
            if ((float)addNum / defRoleDataVO.roleVO.roleFightVO.hp < 0.1f)
            {
                return addNum;
            }

            // Post-heal HP capped at max: 400 + 200 on 1000 max gives 600, while 900 + 200 gives
            // 1000.
            int hourHp = defRoleDataVO.roleVO.roleFightVO.nowHp + addNum;
            if (hourHp > defRoleDataVO.roleVO.roleFightVO.hp)
            {
                hourHp = defRoleDataVO.roleVO.roleFightVO.hp;
            }

            // With hpFor2Miao at 500, 600 - 500 gives 100; a higher recorded value makes this
            // negative.
            int subHp = hourHp - defRoleDataVO.roleVO.roleFightVO.hpFor2Miao;

            HotFix_XXGame.models.vo.DefRoleDataVO defRoleDataVO1 = new HotFix_XXGame.models.vo.DefRoleDataVO();
            defRoleDataVO1.roleVO = defRoleDataVO.roleVO;
            defRoleDataVO1.hurtNum = subHp;
            defRoleDataVO1.sjHurtNum = subHp;
            defRoleDataVO.addDefRoleDataVOList.Add(defRoleDataVO1);
            num--;

            this.isShowFBName = true;
            this.fightingRunService.dispatchEventRun(HotFix_XXGame.globals.GlobalEvent.FIGHT_PALY_FB_EFF, this.roleVO);
            this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，" + this.atGetName(defRoleDataVO.roleVO) + this.setColorYellow("返回2秒前的生命状态"));

            return addNum;
        }
    }
}
