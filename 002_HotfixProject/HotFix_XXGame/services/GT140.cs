/*
 * Sets the owner's gtData.lj to 15 at init. On a hit, if there is no locked target or the locked
 * target's nowHp is at or below 0, it locks the defender and writes 100000 into the owner's CHZ
 * column for it. At 5 or more layers, every third attack adds 15 to gtData.at and gtData.speed up
 * to a ceiling. When the locked target dies, enemyDeathHandler sets both to 0.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{

    /// <summary>
    /// 天崇灵琅
    /// 4层功体效果：增加15%连击
    /// 5层额外效果：锁定一个目标，每攻击三次增加15%攻击与15%速度；锁定的目标死亡后，清除增加的攻击与速度
    /// </summary>
    public class GT140 : GTBase
    {

        /// <summary>
        /// The locked target, compared by reference in enemyDeathHandler.
        /// </summary>
        private RoleVO tRoleVO;
        /// <summary>
        /// Counts attacks made at 5 or more layers while fygt is unset; every multiple of 3
        /// triggers.
        /// </summary>
        private int atIndex = 0;

        public override void initType()
        {
            roleVO.roleFightVO.gtData.lj = 15;
            sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue(mybdjnList[0].name) + "增加" + this.setColorGreen("15%") + this.setColorYellow("连击"));
        }

        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (tRoleVO == null || tRoleVO.roleFightVO.nowHp <= 0)
            {
                // POS % 4 maps a POS on either side to a column 0..3, for example POS 6 gives 2.
                int _index = defRoleDataVO.roleVO.roleFightVO.POS % 4;
                roleVO.roleFightVO.CHZ[_index] = 100000;
                tRoleVO = defRoleDataVO.roleVO;
            }

        }

        public override void attHandler( AttRoleDataVO attRoleDataVO)
        {
            if (roleVO.roleFightVO.fygt) { return; }
            if (nowGT.nowChong >= 5)
            {
                atIndex++;
                if (atIndex % 3 == 0)
                {
                    // Both must be below 105; starting from 0, seven increases reach 105, which
                    // stops further gains.
                    if (roleVO.roleFightVO.gtData.at < 105)
                    {
                        if (roleVO.roleFightVO.gtData.speed < 105)
                        {
                            roleVO.roleFightVO.gtData.at += 15;
                            roleVO.roleFightVO.gtData.speed += 15;
                            getAtbdjnList().Add(mybdjnList[1]);
                            sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue(mybdjnList[1].name) + "，增加" + this.setColorGreen("15%") + this.setColorYellow("攻击与速度"));
                        }
                    }
                }
            }
        }

        public override void enemyDeathHandler(RoleVO fRoleVO)
        {
            if (tRoleVO == fRoleVO)
            {
                // Set to 0 outright; atIndex is not reset, so the attack count continues toward
                // the next multiple of 3.
                roleVO.roleFightVO.gtData.at = 0;
                roleVO.roleFightVO.gtData.speed = 0;
            }
        }
    }
}
