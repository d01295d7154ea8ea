/*
 * Each enemyDeathHandler call counts one more death and recomputes tfData.bjHurt from the count as
 * 6 * getFTAddData() * deathNum, capped at 300.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
    public class TF8 : GTBase
    {
        private int deathNum = 0;
        public override void enemyDeathHandler(RoleVO fRoleVO)
        {
            deathNum++;
            roleVO.roleFightVO.tfData.bjHurt = 6 * roleVO.getFTAddData() * deathNum;
            // Example: getFTAddData() 5 reaches exactly 300 at 10 deaths and stays there after.
            if (roleVO.roleFightVO.tfData.bjHurt > 300)
            {
                roleVO.roleFightVO.tfData.bjHurt = 300;
            }
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("天赋") + setColorBlue(tfName) + "," + setColorYellow("暴击伤害") + "增加" + setColorBlue(((int)roleVO.roleFightVO.tfData.bjHurt) + "%"));
        }
    }
}
