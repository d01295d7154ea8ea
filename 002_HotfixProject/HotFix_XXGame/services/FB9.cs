/*
 * When a heal is processed, picks a random ally other than the holder and heals it 40% of that
 * amount, rounded and at least 1, capped at max hp. The bonus is recorded as a defender entry with
 * negative hurtNum and sjHurtNum, and the original heal amount is returned unchanged.
 */
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 我方任意角色产生加血效果时，40%回血量直接给与随机一个我方角色（需排除自身）
    /// </summary>
    public class FB9 : GTBase
    {
        public FB9()
        {

        }

        public override int defAddHpHandler(HotFix_XXGame.models.vo.AttRoleDataVO attRoleDataVO, HotFix_XXGame.models.vo.DefRoleDataVO defRoleDataVO, int addNum)
        {
            HotFix_XXGame.models.vo.RoleVO roleVO1 = this.getMyRandomRoleVONotMy();
            if (roleVO1 != null)
            {
                // Example: a heal of 55 gives 22 + 0.5, so 22; a heal of 1 gives 0, raised to 1.
                int hp = (int)((float)addNum * 0.4f + 0.5f);
                if (hp < 1)
                {
                    hp = 1;
                }

                HotFix_XXGame.models.vo.DefRoleDataVO defRoleDataVO1 = new HotFix_XXGame.models.vo.DefRoleDataVO();
                defRoleDataVO1.roleVO = roleVO1;
                // Healing is stored as negative damage, matching how negative subHP results mark
                // healing elsewhere.
                defRoleDataVO1.hurtNum = -hp;
                defRoleDataVO1.sjHurtNum = -hp;
                // HP is added here without subHP, so damage-reduction effects do not touch this
                // heal.
                roleVO1.roleFightVO.nowHp += hp;
                if (roleVO1.roleFightVO.nowHp > roleVO1.roleFightVO.hp)
                {
                    roleVO1.roleFightVO.nowHp = roleVO1.roleFightVO.hp;
                }
                attRoleDataVO.defRoleDataVOList.Add(defRoleDataVO1);

                this.isShowFBName = true;
                this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，" + this.atGetName(roleVO1) + "获得" + this.setColorGreen("" + hp) + "生命回复");
            }
            // Returned whether or not an ally was found, so the first heal is not reduced.
            return addNum;
        }
    }
}
