/*
 * Applies the rewards collected in FightReadyModel.BattleResDic, an item id to amount map. Money
 * goes to GameModel and is recorded in BattleResMoney. Other items go through NewItemService, and
 * per-ItemVO amounts accumulate in BattleResNum. The source dictionary is then cleared. A separate
 * local list, BaseBattleResItemVos, is kept through AddResItem and ReduceResItem, which merge
 * stackable items by itemId.
 */
using System.Collections.Generic;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using UnityEngine;
using System.Linq;
using HotFix_XXGame.views;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;

namespace HotFix_XXGame.services
{
    public class BattleResService : MVCSService
    {
        public static string NAME = "BattleResService";

        //model
        private GameModel _gameModel;
        private FightReadyModel _fightReadyModel;
        private ConfigModel _configModel;

        //ser
        private NewItemService _newItemService;

        //data
        public Dictionary<int, int> BattleResDic => _fightReadyModel.BattleResDic;

        public List<ItemVO> BaseBattleResItemVos;
        public Dictionary<ItemVO,int> BattleResNum;
        public int BattleResMoney;
        public List<BaseItemData> BaseMapBagItemDatas;
        public List<BaseItemData> BaseBattleResItemDatas;

        protected override void init()
        {
            _gameModel = (GameModel)getModel(GameModel.NAME);
            _fightReadyModel = (FightReadyModel) getModel(FightReadyModel.NAME);
            _configModel = (ConfigModel) getModel(ConfigModel.NAME);
            BaseBattleResItemVos = new List<ItemVO>();
            BattleResNum=new Dictionary<ItemVO, int>();
            _newItemService = (NewItemService) getService(NewItemService.NAME);

           
            // Rewards are applied when START_BATTLE_RES is dispatched, or by calling
            // BattleResStart directly with no event.
            addEventListener(GlobalEvent.START_BATTLE_RES, BattleResStart);
        }

        public void BattleResStart(GEvent gEvent=null)
        {
            foreach (var kv in _fightReadyModel.BattleResDic)
            {
                int id = kv.Key;
                int num = kv.Value;
                // Zero amounts are skipped, so they create no entries.
                if (num == 0) continue;

                if (id == _configModel.moneyItemID)//是金币
                {
                    _gameModel.addMoney(num);
                    BattleResMoney = num;
                }
                else
                {
                    List<ItemVO> battleResVo = _newItemService.AddItem(id, num);
                    foreach (var vo in battleResVo)
                    {
                        // Credits each returned ItemVO with the smaller of the requested amount
                        // and its num. For example, num 5 against a vo.num of 12 credits 5.
                        int actNum = Mathf.Min(num,vo.num);
                        if (!BattleResNum.ContainsKey(vo))
                        {
                            BattleResNum.Add(vo,actNum);
                        }
                        else
                        {
                            BattleResNum[vo] += actNum;
                        }
                    }
                }
            }
            // Clearing prevents a second call from granting the same rewards again.
            _fightReadyModel.BattleResDic.Clear();
        }

        //添加获得的物品到本地
        public void AddResItem(ItemVO itemVo)
        {
            // Stackable items, marked is_add 1, merge into an existing entry with the same itemId.
            // Others are always added as new entries.
            if (itemVo.is_add == 1)//物品可以叠加
            {
                ItemVO vo = BaseBattleResItemVos.FirstOrDefault(q => q.itemId == itemVo.itemId);
                if (vo != null)
                {
                    vo.num = vo.num + itemVo.num;
                    return;
                }
            }
            BaseBattleResItemVos.Add(itemVo);
        }

        //扣除消耗的物品到本地
        public void ReduceResItem(ItemVO itemVo,int num)
        {
            // Only the first entry with that itemId is reduced, and it is removed when it reaches
            // exactly zero. Items not in the list are ignored.
            ItemVO vo = BaseBattleResItemVos.FirstOrDefault(q => q.itemId == itemVo.itemId);
            if (vo != null)
            {
                if (vo.is_add == 1)
                {
                    vo.num = vo.num - num;
                    if (vo.num == 0)
                    {
                         BaseBattleResItemVos.Remove(vo);
                    }
                }
                else
                {
                    vo.num = vo.num - num;
                    if (vo.num == 0)
                    {
                        BaseBattleResItemVos.Remove(vo);
                    }
                }
            }
        }
       

        public void ClickItem(GameObject clickGo)
        {
        }
    }
}
