/*
 * Shows the loot screen after a battle, with one grid for the map bag, one grid for battle rewards
 * plus a money entry, and a capacity label. init looks up models and services and builds slot data
 * for both lists into BattleResService. gameUpdate then creates one item view per grid per frame
 * through CREAT_GAME_OBJ events. A REFRESH_BATTLE_RES event carrying true restarts that gradual
 * build, while false turns it off and rebuilds every view at once. Quick pick credits money to
 * GameModel and passes pickable rewards to PickBattleResUtil, then asks for a non-manual refresh;
 * closing clears the reward data and reports the battle as won.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using Spine;
using Spine.Unity;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace HotFix_XXGame.views
{
    public class BattleResUIView : MVCSView
    {
        public static string NAME = "BattleResUIView";

        GameModel _gameModel;
        PickUpService _pickUpService;
        ConfigModel _configModel;
        BattleResService _battleResService;
        MapEventService _mapEventService;
        FightReadyModel _frModel;

        /// <summary>
        /// These are the next entries to create in BaseMapBagItemDatas and BaseBattleResItemDatas.
        /// gameUpdate advances each by at most one per frame, and init and a manual refresh reset
        /// both to 0.
        /// </summary>
        int _mapBagIndex;
        int _battleResIndex;

        /// <summary>
        /// While true, gameUpdate builds item views a few at a time. A non-manual refresh sets it
        /// false after GenerateAllItem has already built everything.
        /// </summary>
        bool isUpdateGenerate;   //是否是主动刷新

        /// <summary>
        /// Makes gameUpdate create the money entry only once per build; init and a manual refresh
        /// clear it.
        /// </summary>
        bool isMonkeyok;

        public override void init()
        {
            isMonkeyok = false;
            isUpdateGenerate = true;  
            _mapBagIndex = 0;
            _battleResIndex = 0;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _pickUpService = getService(PickUpService.NAME) as PickUpService;
            _mapEventService = getService(MapEventService.NAME) as MapEventService;
            _battleResService = getService(BattleResService.NAME) as BattleResService;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _frModel = getModel(FightReadyModel.NAME) as FightReadyModel;
            // This must follow the lookups above, because these helpers use _gameModel,
            // _battleResService, _pickUpService and _configModel.
            GetMapBagItem();
            GetBattleResItem();
            SetCount();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_run"]).onClick = CloseUi;
            UIEventListener.Get(objDic["obj_pick"]).onClick = OnFastPick;
            // OnRemove removes both listeners. RefreshUI also receives the refresh this view sends
            // itself after a quick pick.
            this.addEventListener(GlobalEvent.REFRESH_BATTLE_RES, this.RefreshUI);
            this.addEventListener(GlobalEvent.GENERATE_RES_ITEM, this.GenerateResItem);
        }

        public override void OnRemove()
        {
            this.removeEventListener(GlobalEvent.REFRESH_BATTLE_RES, this.RefreshUI);
            this.removeEventListener(GlobalEvent.GENERATE_RES_ITEM, this.GenerateResItem);
        }

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<BattleResUIView>();
        }

        public override int depth()
        {
            return 22;
        }

        protected override void gameUpdate()
        {
            if (!isUpdateGenerate)
                return;
            // Each frame adds at most one bag view and one reward view. With 3 bag entries and 5
            // reward entries, the bag grid is full after 3 frames and the reward grid after 5. The
            // post-increment in the payload both selects the entry and advances the index.
            if (_battleResService.BaseMapBagItemDatas != null && _battleResService.BaseMapBagItemDatas.Count > 0 &&
                _mapBagIndex < _battleResService.BaseMapBagItemDatas.Count)
            {
                _battleResService.BaseMapBagItemDatas[_mapBagIndex].backpackItemType = BackpackItemType.BattleRes;

                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/mapui/MapBagItem", objDic["obj_gridBag"].transform, BackpackItem.NAME,
                        _battleResService.BaseMapBagItemDatas[_mapBagIndex++]));
                // The grid is repositioned after each new child so the layout stays ordered while
                // items arrive frame by frame.
                objDic["obj_gridBag"].GetComponent<UIGrid>().Reposition();
            }

            if (_battleResService.BaseBattleResItemDatas != null && _battleResService.BaseBattleResItemDatas.Count > 0 &&
                _battleResIndex < _battleResService.BaseBattleResItemDatas.Count)
            {
                _battleResService.BaseBattleResItemDatas[_battleResIndex].backpackItemType =
                    BackpackItemType.BattleRes;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/mapui/MapBagItem", objDic["obj_gridPick"].transform, BackpackItem.NAME,
                        _battleResService.BaseBattleResItemDatas[_battleResIndex++]));
                objDic["obj_gridPick"].GetComponent<UIGrid>().Reposition();
            }

            // Money appears once per build, and only when the amount is nonzero.
            if (_battleResService.BattleResMoney != 0 && !isMonkeyok)
            {
                Debug.Log(string.Format("灵石:{0}", _battleResService.BattleResMoney));
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/mapui/MapBagItem", objDic["obj_gridPick"].transform, MoneyItem.NAME,
                        _battleResService.BattleResMoney));
                objDic["obj_gridPick"].GetComponent<UIGrid>().Reposition();
                isMonkeyok = true;
            }
        }



        void GetMapBagItem()
        {
            // Bag items are the non-null values in itemVODic whose owner is -20000, the same value
            // OnFastPick passes as the last argument to PickBattleResUtil.
            List<ItemVO> list =
                _gameModel.itemVODic.Where(q => q.Value != null && q.Value.owner == -20000)
                    .Select(item => item.Value).ToList();
            // This replaces the service's list on every call, so gameUpdate and GenerateAllItem
            // both read the latest slot data.
            _battleResService.BaseMapBagItemDatas = _gameModel.GetSlotItemDatas(list, null);
        }

        void GetBattleResItem()
        {
            // 道具
            List<ItemVO> itemVOs = _battleResService.BaseBattleResItemVos;
            // Rewards come from the service's own item list, not from the game model; CloseUi
            // clears that list.
            _battleResService.BaseBattleResItemDatas = _gameModel.GetSlotItemDatas(itemVOs, null);
        }

        /// <summary>
        /// 点击继续移动
        /// </summary>
        void CloseUi(GameObject go)
        {
            // Reward data is cleared before the view is destroyed. Unity's Destroy takes effect at
            // the end of the frame, so the win report below still runs.
            _frModel.BattleResDic.Clear();
            _battleResService.BaseBattleResItemVos.Clear();
            Destroy(gameObject);
            _mapEventService.SetCurrentBattleResult(BattleResult.Win);
        }

        /// <summary>
        /// 一键拾取
        /// </summary>
        void OnFastPick(GameObject go)
        {
            // Money is credited, announced in a toast and then zeroed, so a later rebuild shows no
            // money entry.
            if (_battleResService.BattleResMoney != 0)
            {
                _gameModel.addMoney(_battleResService.BattleResMoney);
                string msg = string.Format("获取灵石x{0}", _battleResService.BattleResMoney);
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                _battleResService.BattleResMoney = 0;
            }

            List<ItemVO> itemVOs = _battleResService.BaseBattleResItemVos;


            // Slot data is built fresh from the reward list, and each entry's showNum is the
            // amount checked against the pick rules.
            List<BaseItemData> itemDatas = _gameModel.GetSlotItemDatas(itemVOs, null);

            foreach (BaseItemData itemData in itemDatas)
            {
                var vo = itemData.data as ItemVO;
                var isCanPick = _pickUpService.IsCanPick(vo, itemData.showNum);

                // IsCanPick returns -2, -1 or a count. For -2 the full showNum goes to
                // PickBattleResUtil, and for a positive count only that count. A result of -1 or 0
                // leaves the item where it is.
                switch (isCanPick)
                {
                    case -2:
                        // 不满足拾取条件，则消失
                        _battleResService.PickBattleResUtil(vo, itemData.showNum, -20000);
                        continue;

                    case -1:
                        // 条件无法满足，可继续拾取道具
                        continue;
                }

                // > 0: 可拾取数量
                if (isCanPick > 0)
                {
                    _battleResService.PickBattleResUtil(vo, isCanPick, -20000);
                }
            }

            // 刷新背包
            dispatchEvent(GlobalEvent.REFRESH_BATTLE_RES, false);
            // 刷新道具颜色
            dispatchEvent(GlobalEvent.UPDATE_LABEL_COLOR);
        }

        /// <summary>
        /// 更新容量
        /// </summary>
        void SetCount()
        {
            // Shows the current count over the configured maximum, so 7 of 20 reads 容量：7/20.
            objDic["obj_count"].GetComponent<UILabel>().text = "容量：" +
                                                               _pickUpService.GetCurCount() + "/" +
                                                               _configModel.MapBagMaxCount;
        }

        /// <summary>
        /// 是否是主动刷新
        /// </summary>
        private void RefreshUI(GEvent evt)
        {
            // Events whose data is not a bool are ignored.
            if (!(evt.data is bool isManual))
                return;
            // A manual refresh empties both grids, resets the indices and the money flag, and
            // reloads data. gameUpdate then rebuilds the views over the following frames.
            if (isManual)
            {
                isUpdateGenerate = isManual;
                NGUITools.DestroyChildren(objDic["obj_gridBag"].transform);
                NGUITools.DestroyChildren(objDic["obj_gridPick"].transform);
                _mapBagIndex = 0;
                _battleResIndex = 0;
                isMonkeyok = false;
                GetMapBagItem();
                GetBattleResItem();
                SetCount();
                return;
            }
            // A non-manual refresh, such as the one OnFastPick sends, stops the per-frame build
            // and creates every view at once.
            isUpdateGenerate = isManual;
            GenerateAllItem();
        }

        private void GenerateAllItem()
        {
            // Both grids are emptied and the data is reloaded before creating views, so views from
            // an earlier build don't stay next to the new ones.
            NGUITools.DestroyChildren(objDic["obj_gridBag"].transform);
            NGUITools.DestroyChildren(objDic["obj_gridPick"].transform);
            GetMapBagItem();
            GetBattleResItem();
            SetCount();
            if (_battleResService.BaseMapBagItemDatas != null && _battleResService.BaseMapBagItemDatas.Count > 0)
            {
                foreach (var VARIABLE in _battleResService.BaseMapBagItemDatas)
                {
                    VARIABLE.backpackItemType = BackpackItemType.BattleRes;
                    VARIABLE.inParentTag = _mapBagIndex;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui/mapui/MapBagItem", objDic["obj_gridBag"].transform, BackpackItem.NAME,
                            VARIABLE));
                    objDic["obj_gridBag"].GetComponent<UIGrid>().Reposition();
                }
                
            }

            if (_battleResService.BaseBattleResItemDatas != null && _battleResService.BaseBattleResItemDatas.Count > 0)
            {
                foreach (var VARIABLE in _battleResService.BaseBattleResItemDatas)
                {
                    VARIABLE.backpackItemType = BackpackItemType.BattleRes;
                    VARIABLE.inParentTag = _battleResIndex;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui/mapui/MapBagItem", objDic["obj_gridPick"].transform, BackpackItem.NAME,
                            VARIABLE));
                    objDic["obj_gridPick"].GetComponent<UIGrid>().Reposition();
                }
                
            }

            // Unlike gameUpdate, this ignores isMonkeyok, because the grid was just emptied.
            if (_battleResService.BattleResMoney != 0)
            {
                Debug.Log(string.Format("灵石:{0}", _battleResService.BattleResMoney));
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/mapui/MapBagItem", objDic["obj_gridPick"].transform, MoneyItem.NAME,
                        _battleResService.BattleResMoney));
                objDic["obj_gridPick"].GetComponent<UIGrid>().Reposition();
            }
        }

        /// <summary>
        /// Maps the current map monster id to a dialog id sent with START_DIALOG_JQ. Any id without
        /// a case dispatches MAP_TOUCH with true instead.
        /// </summary>
        void StartJq()
        {
            switch (_frModel.MapMonsterId)
            {
                // 黑熊
                case 2002:
                    dispatchEvent(GlobalEvent.START_DIALOG_JQ, 20000601); //战斗剧情 战斗后触发剧情
                    return;
                // 野狼
                case 2003:
                    dispatchEvent(GlobalEvent.START_DIALOG_JQ, 20000701);
                    return;
                case 2004:
                    dispatchEvent(GlobalEvent.START_DIALOG_JQ, 50010);
                    return;
                case 2005:
                    dispatchEvent(GlobalEvent.START_DIALOG_JQ, 50021);
                    return;
                case 2006:
                    dispatchEvent(GlobalEvent.START_DIALOG_JQ, 50031);
                    return;
                case 2007:
                    dispatchEvent(GlobalEvent.START_DIALOG_JQ, 50041);
                    return;
                case 20081:
                    dispatchEvent(GlobalEvent.START_DIALOG_JQ, 50111);
                    return;
                case 20082:
                    dispatchEvent(GlobalEvent.START_DIALOG_JQ, 50121);
                    return;
                case 20091:
                    dispatchEvent(GlobalEvent.START_DIALOG_JQ, 50211);
                    return;
                case 20092:
                    dispatchEvent(GlobalEvent.START_DIALOG_JQ, 50221);
                    return;
                case 1054:
                    dispatchEvent(GlobalEvent.START_DIALOG_JQ, 101501);
                    return;
            }

            dispatchEvent(GlobalEvent.MAP_TOUCH, true);
        }

        #region 刷新单个道具，不影响其他道具位于背包中位置

        private void GenerateResItem(GEvent gEvent)
        {
            // Only GenerateItemUtil payloads are handled, and vo.Parent must be a key of objDic.
            // The new view is added without clearing the grid, so other items keep their places.
            if (gEvent.data is GenerateItemUtil vo)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/mapui/MapBagItem", objDic[vo.Parent].transform, BackpackItem.NAME,
                        vo.BaseItemData));
                objDic["obj_gridBag"].GetComponent<UIGrid>().Reposition();
            }
        }

        #endregion
    }
}
