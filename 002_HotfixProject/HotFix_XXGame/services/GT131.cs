/*
 * Gives a hit that is not critical a 50% chance to become critical when the defender carries a
 * debuff with subSpeed above zero. At most one roll is made per hit, because the loop stops at the
 * first slowing debuff whether the roll succeeds or not.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 诸子建术 金朝戎机功体
    /// 命中未暴击时，若目标身上有减速负面效果，50%几率造成暴击
    /// </summary>
    public class GT131 : GTBase
    {

        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt) { return; }
            if (!hurtVO.isBJ)
            {
                // The count is read once; the loop does not change the list.
                for (int i = defRoleDataVO.roleVO.roleFightVO.debufList.Count, j = 0; j < i; j++)
                {
                    if (defRoleDataVO.roleVO.roleFightVO.debufList[j].subSpeed > 0)
                    {
                        // Int Random.Range excludes 100, so 50 of the values 0..99 pass.
                        if (Random.Range(0, 100) < 50)
                        {
                            fightingRunService.bjHurt(attRoleDataVO.roleVO, defRoleDataVO.roleVO, hurtVO);
                            // bjHurt adjusts the hurt, and these two flags mark both per-hit
                            // records as critical.
                            attRoleDataVO.isBJ = true;
                            defRoleDataVO.isBJ = true;
                            getAtbdjnList().Add(mybdjnList[0]);
                            sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue(mybdjnList[0].name) + "，对" + this.defGetName(defRoleDataVO.roleVO) + "造成" + this.setColorYellow("暴击"));
                        }
                        break;
                    }
                }
            }
        }
    }
}
