/*
 * On each hit, unless the owner's fygt flag is set, tries to put two debuffs on the defender,
 * built from ids 5 and 10 through fightingRunService.creatDebuf with the owner as source. Each
 * debuff that is produced goes into the per-hit DefRoleDataVO list and into the defender's
 * roleFightVO list. The defender's totals are then recomputed, and the first skill is recorded,
 * set as sjBDJN and announced.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 齐城 金朝天猿功体
    /// </summary>
    public class GT130 : GTBase
    {
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            // A set fygt flag on the owner skips both attempts for this hit.
            if (roleVO.roleFightVO.fygt) { return; }
            // A null result means no debuff was produced, so nothing is added or announced for
            // this id.
            debuf debuf1 = fightingRunService.creatDebuf(5, defRoleDataVO.roleVO, roleVO);
            if (debuf1 != null)
            {
                defRoleDataVO.debufList.Add(debuf1);
                defRoleDataVO.roleVO.roleFightVO.debufList.Add(debuf1);
                // Recomputed after the add so the defender's totals include the new debuff.
                defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                getAtbdjnList().Add(mybdjnList[0]);
                defRoleDataVO.sjBDJN = mybdjnList[0];
                sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue(mybdjnList[0].name) + "，对" + this.defGetName(defRoleDataVO.roleVO) + "造成" + this.setColorRed(debuf1.name) + this.setColorYellow("负面效果") );
                
            }


            // This attempt does not depend on the first one, so either, both or neither debuff may
            // land.
            debuf debuf2 = fightingRunService.creatDebuf(10, defRoleDataVO.roleVO, roleVO);
            if (debuf2 != null)
            {
                defRoleDataVO.debufList.Add(debuf2);
                defRoleDataVO.roleVO.roleFightVO.debufList.Add(debuf2);
                defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                getAtbdjnList().Add(mybdjnList[0]);
                defRoleDataVO.sjBDJN = mybdjnList[0];
                sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue(mybdjnList[0].name) + "，对" + this.defGetName(defRoleDataVO.roleVO) + "造成" + this.setColorRed(debuf2.name) + this.setColorYellow("负面效果"));
                
            }
        }
    }
}
