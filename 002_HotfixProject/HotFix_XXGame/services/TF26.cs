/*
 * Raises damage and healing from skills whose gfType is 3 by 4 percent per unit of getFTAddData().
 * mzHandler writes the result back into hurtVO.hurtNum, and atAddHpHandler returns it to the
 * caller. Without a skillVO, or with another gfType, the amount stays as given.
 */
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 特殊技能增加伤害
    /// </summary>
    public class TF26 : GTBase
    {
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (attRoleDataVO.skillVO != null)
            {
                if (attRoleDataVO.skillVO.gfType == 3)
                {
                    int _oldHurt = hurtVO.hurtNum;
                    // Example: hurtNum 75 with getFTAddData() 2 gives 75 * 1.08 + 0.5 = 81.5,
                    // which casts to 81, so the message shows 6 extra.
                    hurtVO.hurtNum = (int)(hurtVO.hurtNum * (1 + 0.04f * roleVO.getFTAddData()) + 0.5f);
                    isShowTFName = true;
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("天赋") + setColorBlue(tfName) + ",对" + defGetName(defRoleDataVO.roleVO) + "造成额外" + setColorRed((hurtVO.hurtNum - _oldHurt) + "") + "伤害");
                }
            }
        }
        public override int atAddHpHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, int addNum)
        {
            if (attRoleDataVO.skillVO != null)
            {
                if (attRoleDataVO.skillVO.gfType == 3)
                {
                    int _oldHurt = addNum;
                    addNum = (int)(addNum * (1 + 0.04f * roleVO.getFTAddData()) + 0.5f);
                    isShowTFName = true;
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("天赋") + setColorBlue(tfName) + ",对" + defGetName(defRoleDataVO.roleVO) + "造成额外" + setColorGreen((addNum - _oldHurt) + "") + "生命回复");
                }
            }
            return addNum;

        }
    }
}
