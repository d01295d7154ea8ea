/*
 * On mzHandler, unless fygt is set, rolls a chance to put debuf 25 on the defender, adding it to
 * the defender's lists, recomputing the defender's stats and recording the technique in sjBDJN.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 夜影刺杀，反击时概率敌3回合减速20%
    /// </summary>
    public class GT76 : GTBase
    {
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            // Random.Range(0, 100) never reaches 100, so this default always passes; skills with
            // useType 2 or 6 lower it to 40%.
            int probability = 100;

            if (attRoleDataVO.skillVO != null)
            {
                if (attRoleDataVO.skillVO.useType==2 || attRoleDataVO.skillVO.useType==6)
                {
                    //符咒不是必中的这时反击概率为40%
                    probability = 40;
                }
            }

            if (UnityEngine.Random.Range(0, 100) < probability)
            {

                debuf debuf1 = fightingRunService.creatDebuf(25, defRoleDataVO.roleVO, roleVO);
                // A null debuf from creatDebuf skips both the apply and the message.
                if (debuf1 != null)
                {
                    defRoleDataVO.debufList.Add(debuf1);
                    defRoleDataVO.roleVO.roleFightVO.debufList.Add(debuf1);
                    defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                    defRoleDataVO.sjBDJN = mybdjnList[0];
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + setColorRed(debuf1.name) + setColorYellow("负面效果"));
                }
            }
        }

    }
}
