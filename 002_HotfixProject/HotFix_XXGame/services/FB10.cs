/*
 * When a heal is processed, picks a random enemy and deals it 40% of the heal amount, rounded and
 * at least 1, adding the hit to the attack result's defender list. The heal amount passed in is
 * returned untouched, so healing itself is not reduced.
 */
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 我方任意角色产生加血效果时，40%回血量伤害直接给与随机一个敌方角色
    /// </summary>
    public class FB10 : GTBase
    {
        public FB10()
        {

        }

        public override int defAddHpHandler(HotFix_XXGame.models.vo.AttRoleDataVO attRoleDataVO, HotFix_XXGame.models.vo.DefRoleDataVO defRoleDataVO, int addNum)
        {
            HotFix_XXGame.models.vo.RoleVO roleVO1 = this.getEnemyRandomRoleVO();
            if (roleVO1 != null)
            {
                // Rounds half up: a heal of 7 gives 2.8 + 0.5 = 3.3, so 3; a heal of 1 gives 0.9,
                // truncated to 0 and then raised to 1.
                int hp = (int)((float)addNum * 0.4f + 0.5f);
                if (hp < 1)
                {
                    hp = 1;
                }

                HotFix_XXGame.models.vo.DefRoleDataVO defRoleDataVO1 = new HotFix_XXGame.models.vo.DefRoleDataVO();
                defRoleDataVO1.roleVO = roleVO1;
                defRoleDataVO1.hurtNum = hp;
                // subHP applies the damage with the holder as source and returns the amount
                // actually taken, stored apart from the nominal hurtNum.
                defRoleDataVO1.sjHurtNum = this.fightingRunService.subHP(roleVO1, hp, this.roleVO);
                attRoleDataVO.defRoleDataVOList.Add(defRoleDataVO1);

                this.isShowFBName = true;
                this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，" + this.atGetName(roleVO1) + "受到" + this.setColorRed("" + hp) + "伤害");
            }
            // Returned whether or not a target existed, so the caller's heal is unchanged.
            return addNum;
        }
    }
}
