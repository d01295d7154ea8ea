/*
 * When the holder is healed, one other unit, picked by getMyRandomRoleVONotMy, is healed by a
 * fifth of the amount, capped at its max HP. The heal is recorded on attRoleDataVO, and the
 * holder's own heal comes back unchanged.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;

using Spine.Unity;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class FB11 : GTBase
    {
        public override int defAddHpHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, int addNum)
        {
            RoleVO backRoleVO = getMyRandomRoleVONotMy();
            if (backRoleVO != null)
            {
                // Rounds to the nearest integer with a floor of 1: an addNum of 37 gives (int)7.9
                // = 7, and an addNum of 2 gives 0, which is raised to 1.
                int effNum = (int)(addNum * 0.2f + 0.5f);
                if (effNum < 1) { effNum = 1; }
                DefRoleDataVO drdvo = new DefRoleDataVO();
                drdvo.roleVO = backRoleVO;
                // The heal is recorded as a negative hurtNum and sjHurtNum on a new entry.
                drdvo.hurtNum = -effNum;
                drdvo.sjHurtNum = -effNum;
                backRoleVO.roleFightVO.nowHp += effNum;
                if (backRoleVO.roleFightVO.nowHp > backRoleVO.roleFightVO.hp)
                {
                    backRoleVO.roleFightVO.nowHp = backRoleVO.roleFightVO.hp;
                }
                attRoleDataVO.defRoleDataVOList.Add(drdvo);
                isShowFBName = true;
                sendSetMsg(atGetName(roleVO) + "的" + setColorYellow("法宝") + setColorBlue(fbName) + "发动，" + atGetName(backRoleVO) + "获得" + setColorGreen(effNum + "") + "生命回复");
            }
            return addNum;
        }
    }
}
