/*
 * When the holder is healed, entry pos of the CHZ array is set to 0 on every living unit of the
 * opposite side, and the heal amount is returned unchanged.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;

using Spine.Unity;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class FB12 : GTBase
    {
        public override int defAddHpHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, int addNum)
        {
            int pos = 0;
            List<RoleVO> list;
            // pos is the holder's index within its own side: POS 0 to 3 maps to itself and takes
            // enemyList, while POS 4 to 7 maps to POS - 4 and takes myList.
            if (roleVO.roleFightVO.POS < 4)
            {
                pos = roleVO.roleFightVO.POS;
                list = fightingRunService.getDonotDeathRoleVO(fightingRunService.enemyList);
            }
            else
            {
                pos = roleVO.roleFightVO.POS - 4;
                list = fightingRunService.getDonotDeathRoleVO(fightingRunService.myList);
            }
            for (int i = 0, lenI = list.Count; i < lenI; i++)
            {
                list[i].roleFightVO.CHZ[pos] = 0;
            }
            isShowFBName = true;
            sendSetMsg(atGetName(roleVO) + "的" + setColorYellow("法宝") + setColorBlue(fbName) + "发动，降低了自身" + setColorYellow("仇恨值"));
            return addNum;
        }
    }
}
