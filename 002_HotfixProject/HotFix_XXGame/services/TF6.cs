/*
 * Counts friendly deaths reported to firendDeathHandler and scales each mzHandler hit by 2 percent
 * per death per unit of getFTAddData(), with no skillVO check.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 战斗中有友方死亡时增加伤害
    /// </summary>
    public class TF6 : GTBase
    {
        private int deathNum = 0;
        public override void firendDeathHandler(RoleVO fRoleVO)
        {
            deathNum++;
        }
        /// <summary>
        /// 根据类型处理自己的技能攻击伤害计算
        /// </summary>
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            int _oldHurt = hurtVO.hurtNum;
            // Example: 3 deaths, getFTAddData() 1 and hurtNum 500 give 500 * 1.06 + 0.5, which
            // casts to 530. With no deaths the hit is unchanged, but the message is still sent.
            hurtVO.hurtNum = (int)(hurtVO.hurtNum * (1 + 0.02f * roleVO.getFTAddData() * deathNum) + 0.5f);
            isShowTFName = true;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("天赋") + setColorBlue(tfName) + ",对" + defGetName(defRoleDataVO.roleVO) + "造成额外" + setColorRed((hurtVO.hurtNum - _oldHurt) + "") + "伤害");
        }
    }
}
