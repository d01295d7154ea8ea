/*
 * On each bjHandler call, rolls 0 to 99 against 20 * getFTAddData(); a hit sets isTFMustBJ on the
 * owning role's roleFightVO and sends a message.
 */
using System;
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class TF15 : GTBase
    {
        /// <summary>
        /// 根据类型处理自己的暴击伤害计算
        /// </summary>
        public override void bjHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            int _num = UnityEngine.Random.Range(0, 100);
            // Example: getFTAddData() 3 makes rolls 0 to 59 succeed, a 60 percent chance.
            if (_num < 20 * roleVO.getFTAddData())
            {
                roleVO.roleFightVO.isTFMustBJ = true;
                isShowTFName = true;
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("天赋") + setColorBlue(tfName) + ",下次攻击必" + setColorYellow("暴击"));
            }
        }
    }
}
