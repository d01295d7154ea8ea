/*
 * On each hit, unless fygt is set, creates debuff 109 on the defender with the owner as source. If
 * one is produced, it is added to the per-hit DefRoleDataVO list and to the defender's roleFightVO
 * list, the defender's totals are recomputed and the debuff is announced.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 金朝魔王功体
    /// 命中目标时对其造成负面效果
    /// </summary>
    public class GT141 : GTBase
    {

        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt) { return; }
            debuf _newDebuf = fightingRunService.creatDebuf(109, defRoleDataVO.roleVO, roleVO);
            if (_newDebuf != null)
            {
                // The per-hit list and the defender's lasting list receive the same debuff object.
                defRoleDataVO.debufList.Add(_newDebuf);
                defRoleDataVO.roleVO.roleFightVO.debufList.Add(_newDebuf);
                defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                getAtbdjnList().Add(mybdjnList[0]);
                sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue(mybdjnList[0].name) + "，对" + this.defGetName(defRoleDataVO.roleVO) + "造成" + this.setColorRed(_newDebuf.name) + this.setColorYellow("负面效果"));
            }
        }
    }
}
