/*
 * In defHandler, when the defender's debufList is not empty, rolls 0 to 99 against 20 *
 * getFTAddData(); a hit sets isMustFJ on the owning role and sends a message naming the attacker.
 */
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class TF20 : GTBase
    {
        /// <summary>
        /// 根据类型处理自己的受击和技能攻击伤害计算
        /// </summary>
        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            // An empty debufList skips the roll entirely.
            if (defRoleDataVO.debufList.Count > 0)
            {
                if (UnityEngine.Random.Range(0, 100)<(20 * roleVO.getFTAddData()))
                {
                    roleVO.roleFightVO.isMustFJ = true;
                    isShowTFName = true;
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("天赋") + setColorBlue(tfName) + "，对" + atGetName(attRoleDataVO.roleVO) + "发起" + setColorYellow("反击"));
                }
            }

        }
    }
}
