/*
 * Displays a debuf entry's icon and applies its effects to the role found by _ID in
 * FightingService.roleList, then undoes them when a FIGHT_ROME_DEBUFF event carries the same
 * instance. init must run first: it resolves the service and models and applies each flagged
 * effect. These effects pick a random equipment item id, switch the passive skill lists off, or
 * arm a periodic timer from cr. On each period, gameUpdate copies the debuf onto a role chosen by
 * fightingToRandom and announces it with FIGHT_DEBUF_ADD. Copies get cr 0, which in init leaves
 * crTime at zero.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DebuffView : MVCSView
    {
        public static string NAME = " DebuffView";

        private ConfigModel configModel;
        private debuf _debuf;
        private FightingService fightingService;
        private GameModel gameModel;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DebuffView>();
        }

        public override void init()
        {
            _debuf = (debuf)data;
            fightingService = (FightingService)getService(FightingService.NAME);
            gameModel = (GameModel)getModel(GameModel.NAME);
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            
            objDic["obj_icon"].GetComponent<UISprite>().spriteName = _debuf.res;
            if (_debuf.jyzb > 0)
            {
                // Random.Range with int arguments excludes the upper bound, so index falls in
                // 0..num-1; with an empty list nothing is stored.
                List<ItemVO> list = fightingService.roleList[_debuf._ID].getEquipList();
                int num = list.Count;
                if (num > 0)
                {
                    int index = UnityEngine.Random.Range(0, num);
                    fightingService.roleList[_debuf._ID].fightTempDataVO.jyItemId = list[index].itemId;
                }
            }
            if (_debuf.fygt > 0)
            {
                //被封印攻体
                int lsbdjn_num = fightingService.roleList[_debuf._ID].fightTempDataVO.lsbdjnList.Count;
                // Every entry in both lists is switched off here, and Removedebuff later switches
                // every entry back on, whatever each was before.
                for (int i = 0; i < lsbdjn_num; i++)
                {
                    fightingService.roleList[_debuf._ID].fightTempDataVO.lsbdjnList[i].isRun = false;
                }
                lsbdjn_num = fightingService.roleList[_debuf._ID].fightTempDataVO.mybdjnList.Count;
                for (int i = 0; i < lsbdjn_num; i++)
                {
                    fightingService.roleList[_debuf._ID].fightTempDataVO.mybdjnList[i].isRun = false;
                }
            }
            if (_debuf.cr > 0)
            {
                // A cr of zero or below leaves crTime at 0, so gameUpdate never fires for this
                // debuf.
                crTime = _debuf.cr;
            }
        }

        public override void OnRegister()
        {
            addEventListener(GlobalEvent.FIGHT_ROME_DEBUFF, Removedebuff);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.FIGHT_ROME_DEBUFF, Removedebuff);
        }

        private float crTime = 0;
        private float nowCRTime = 0;
        protected override void gameUpdate()
        {
            //持续伤害
            if (crTime > 0)
            {
                nowCRTime += Time.deltaTime;
                if(nowCRTime >= crTime)
                {
                    // Subtracting the period instead of zeroing keeps leftover time: with cr 2 and
                    // 2.3 s accumulated, 0.3 s carries toward the next tick.
                    nowCRTime -= crTime;
                    int roleID = -1;
                    // Ids below 4 choose from myList, others from enemyList; a result of -1 or a
                    // target flagged isMYDEBUF skips this tick, though the timer has already
                    // advanced.
                    if (_debuf._ID < 4)
                    {
                        roleID = fightingService.fightingToRandom(fightingService.myList, _debuf._ID);
                    }
                    else
                    {
                        roleID = fightingService.fightingToRandom(fightingService.enemyList, _debuf._ID);
                    }
                    if (roleID < 0 || fightingService.roleList[roleID].isMYDEBUF)
                    {
                        return;
                    }
                    // The copy keeps the original source (_deID, _deroleVO) but targets the new
                    // role. It is recorded in the target's debufList and alldebuflist and in the
                    // source's slfadddebuflist.
                    var nd = configModel.creatNewDebuf(_debuf.Key);
                    nd._deID = _debuf._deID;
                    nd._deroleVO = _debuf._deroleVO;
                    nd._ID = roleID;
                    nd.cr = 0;
                    fightingService.roleList[roleID].fightTempDataVO.debufList.Add(nd);
                    fightingService.roleList[roleID].fightTempDataVO.alldebuflist.Add(nd);
                    fightingService.roleList[_debuf._deID].fightTempDataVO.slfadddebuflist.Add(nd);
                    dispatchEvent(GlobalEvent.FIGHT_DEBUF_ADD, nd);
                }
            }
        }

        private void Removedebuff(GEvent evt)
        {
            // Only the exact instance handed to init is undone; the checks below reverse the same
            // flags init applied.
            if ((debuf)evt.data == _debuf)
            {
                if (_debuf.jyzb > 0)
                {
                    // Resets jyItemId to 0 regardless of which item init chose.
                    fightingService.roleList[_debuf._ID].fightTempDataVO.jyItemId = 0;
                }
                if (_debuf.fygt > 0)
                {
                    //被封印攻体
                    int lsbdjn_num = fightingService.roleList[_debuf._ID].fightTempDataVO.lsbdjnList.Count;
                    for (int i = 0; i < lsbdjn_num; i++)
                    {
                        fightingService.roleList[_debuf._ID].fightTempDataVO.lsbdjnList[i].isRun = true;
                    }
                    lsbdjn_num = fightingService.roleList[_debuf._ID].fightTempDataVO.mybdjnList.Count;
                    for (int i = 0; i < lsbdjn_num; i++)
                    {
                        fightingService.roleList[_debuf._ID].fightTempDataVO.mybdjnList[i].isRun = true;
                    }
                }
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }
}
