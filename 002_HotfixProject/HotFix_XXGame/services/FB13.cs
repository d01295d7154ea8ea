/*
 * At fight start, isGXHurt is set on every living unit of the holder's side, and the message is
 * sent; when the holder dies, the flag is cleared again.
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
    public class FB13 : GTBase
    {
        public override void startHandler()
        {
            List<RoleVO> list;
            if (roleVO.roleFightVO.POS < 4)
            {
                list = fightingRunService.getDonotDeathRoleVO(fightingRunService.myList);
            }
            else
            {
                list = fightingRunService.getDonotDeathRoleVO(fightingRunService.enemyList);
            }
            for (int i = 0, lenI = list.Count; i < lenI; i++)
            {
                list[i].roleFightVO.isGXHurt = true;
            }
            sendSetMsg(atGetName(roleVO) + "的" + setColorYellow("法宝") + setColorBlue(fbName) + "发动");
        }
        public override void deathHandler()
        {
            // The side is picked again at death, with the same POS below 4 rule, so the flag is
            // cleared only on units of that side that are still alive then.
            List<RoleVO> list;
            if (roleVO.roleFightVO.POS < 4)
            {
                list = fightingRunService.getDonotDeathRoleVO(fightingRunService.myList);
            }
            else
            {
                list = fightingRunService.getDonotDeathRoleVO(fightingRunService.enemyList);
            }
            for (int i = 0, lenI = list.Count; i < lenI; i++)
            {
                list[i].roleFightVO.isGXHurt = false;
            }
        }
    }
}
