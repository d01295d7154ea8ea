/*
 * On a successful roll in defAddHpHandler, adds to the defender's nowCDTime a share of allCDTime
 * equal to the heal amount over the owning role's hp. It returns addNum unchanged.
 */
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 回复时增加聚灵值
    /// </summary>
    public class TF22 : GTBase
    {
        /// <summary>
        /// 根据类型处理自己的加血时聚灵
        /// </summary>
        public override int defAddHpHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, int addNum)
        {
            int _num = UnityEngine.Random.Range(0, 100);
            if (_num < 20 * roleVO.getFTAddData())
            {
                float _lv = addNum / (float)roleVO.roleFightVO.hp;
                float _jlz = defRoleDataVO.roleVO.roleFightVO.allCDTime * _lv;
                // Example: addNum 200, hp 1000 and allCDTime 10 give a ratio of 0.2, so nowCDTime
                // rises by 2 and the message shows 20%.
                defRoleDataVO.roleVO.roleFightVO.nowCDTime += _jlz;
                if (defRoleDataVO.roleVO.roleFightVO.nowCDTime > defRoleDataVO.roleVO.roleFightVO.allCDTime)
                {
                    defRoleDataVO.roleVO.roleFightVO.nowCDTime = defRoleDataVO.roleVO.roleFightVO.allCDTime;
                }
                // jlzNum receives the negated amount from before the cap, not the capped increase.
                defRoleDataVO.jlzNum = -_jlz;
                isShowTFName = true;
                int _jlzNum = (int)(_lv * 100 + 0.5f);
                isShowTFName = true;
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("天赋") + setColorBlue(tfName) + "，增加" + setColorBlue(_jlzNum + "%") + "聚灵值");
            }
            return addNum;
        }

    }
}
