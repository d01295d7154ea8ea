/*
 * Builds a test battle 1.5 seconds after execution. It reads up to eight fight slots from
 * FightModel and turns each filled slot into a RoleVO with randomized tfid, gt entries, a drug
 * item and skills. It then opens the fighting scene with the resulting list. Empty slots become
 * null entries, so the list always has eight items and each index matches its slot.
 */
using HotFix_XXGame.commands;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.commands
{
    public class TestFightCommand : MVCSCommand
    {
        public override void execute(GEvent evt)
        {
            // The wait runs as a coroutine through DoStartCoroutine, so execute returns at once.
            DoStartCoroutine(testFight());
        }

        public IEnumerator testFight()
        {
            yield return new WaitForSeconds(1.5f);
            testOverAgain();
        }
        private void testOverAgain()
        { 
            List<RoleVO> rolelist = new List<RoleVO>();
            GameModel gameModel = (GameModel)getModel(GameModel.NAME);
            FightModel fightModel = (FightModel)getModel(FightModel.NAME);
            ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
            NewRoleService newRoleService = (NewRoleService)getService(NewRoleService.NAME);
            NewItemModel newItemModel = (NewItemModel)getModel(NewItemModel.NAME);

            for (int i = 0; i < 8; i++)
            {
                if (fightModel.getgetroleFightDataVoDicKey(i))
                {
                    RoleFightDataVo roleFightDataVo = fightModel.getroleFightDataVoDicvalue(i);

                    int id = roleFightDataVo.roleID;
                    // Role IDs under 1000 are created from template id 1. The real roleID is still
                    // passed as the second argument and is also written to roleId below.
                    if (roleFightDataVo.roleID < 1000)
                    {
                        id = 1;
                    }
                    RoleVO roleVo = newRoleService.CreatNewRoleVo(id, roleFightDataVo.roleID);

                    roleVo.nowHp = roleFightDataVo.hp;
                    roleVo.lv = roleFightDataVo.lv;
                    roleVo.roleId = roleFightDataVo.roleID;
                    roleVo.zizhi = roleFightDataVo.zzhi;
                    roleVo.pic = roleFightDataVo.pcname;
                    // Random.Range with integers excludes the upper bound, so tfid falls from 1 to
                    // 27.
                    roleVo.tfid = Random.Range(1, 28);

                    // tempGtId falls from 1 to 124. The same newGt, with nowChong set to 10, fills
                    // all three gtArr slots.
                    int tempGtId = Random.Range(1, 125);
                    Debug.Log("功体id:" + tempGtId);
                    gt newGt = configModel.creatNewGT(tempGtId);
                    newGt.nowChong = 10;
                    roleVo.gtArr[0] = newGt;
                    roleVo.gtArr[1] = newGt;
                    roleVo.gtArr[2] = newGt;
                    roleVo.equipList = new List<ItemVO>();

                    ItemVO newItem;
                    // Each equipment ID above 0 (wuqi, yf, xzi, ps) adds an item built by
                    // InitItemVo. An ID of 0 or less leaves that item out.
                    if (roleFightDataVo.wuqi > 0)
                    {
                        newItem = newItemModel.InitItemVo(roleFightDataVo.wuqi);
                        roleVo.equipList.Add(newItem);
                    }
                    if (roleFightDataVo.yf > 0)
                    {
                        newItem = newItemModel.InitItemVo(roleFightDataVo.yf);
                        roleVo.equipList.Add(newItem);
                    }
                    if (roleFightDataVo.xzi > 0)
                    {
                        newItem = newItemModel.InitItemVo(roleFightDataVo.xzi);
                        roleVo.equipList.Add(newItem);
                    }
                    if (roleFightDataVo.ps > 0)
                    {
                        newItem = newItemModel.InitItemVo(roleFightDataVo.ps);
                        roleVo.equipList.Add(newItem);
                    }

                    // The drug ID falls from 500001 to 500040 with type 500, and the item is built
                    // directly rather than through InitItemVo.
                    int tempDrugId = Random.Range(500001, 500041);
                    ItemVO drugItem = new ItemVO();
                    drugItem.itemId = tempDrugId;
                    drugItem.type = 500;
                    roleVo.equipList.Add(drugItem);

                    for (int j = 0; j < roleVo.skillArr.Length; j++)
                    {
                        // Skill IDs fall from 1 to 254, and a roll of 234 becomes 235, so 235 is
                        // twice as likely as any other ID.
                        int tempSkillId = Random.Range(1, 255);
                        if (tempSkillId == 234)
                        {
                            tempSkillId = 235;
                        }
                        skill newSkill = configModel.creatNewSkill(tempSkillId);
                        // A null from creatNewSkill leaves that skill slot empty instead of
                        // setting skillLv on it.
                        if (newSkill != null)
                        {
                            roleVo.skillArr[j] = newSkill;
                            roleVo.skillArr[j].skillLv = 1;
                        }
                        else
                        {
                            roleVo.skillArr[j] = null;
                        }
                    }
                    rolelist.Add(roleVo);
                }
                else
                {
                    rolelist.Add(null);
                }
            }

            // The list of eight entries is passed as the fighting view's data.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui/fighting/fightingnew/FinghtingScene", uiCanvas.transform, NewFightingUIView.NAME, rolelist));
        }

    }
}
