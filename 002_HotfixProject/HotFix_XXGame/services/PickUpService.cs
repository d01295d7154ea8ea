/*
 * Handles picking up a map resource and reports the outcome to registered UI handlers. PickJudge
 * looks up the item's config and rolls a random quantity. It then checks the ShenShi attribute
 * through UserAttributeService and the bag capacity through NewItemService. If any check fails, it
 * notifies every handler with a count of 0 and a tip. Otherwise it consumes ShenShi, adds the
 * items and notifies the handlers with the rolled count.
 */
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class PickUpService : MVCSService
    {
        public static string NAME = "PickUpService";
        GameModel _gameModel;
        ConfigModel _configModel;
        NewItemModel _newItemModel;
        NewItemService _newItemService;
        MapService _mapService;

        #region toolservice
        private UserAttributeService UserAttributeService { get => (UserAttributeService)getService(UserAttributeService.NAME); }
        #endregion

        /// <summary>
        /// Holds the handlers passed to registerUI, each later cast back to IMapPickBackHandlerToUI
        /// in pickHandler.
        /// </summary>
        List<object> uiList = new List<object>();

        protected override void init()
        {
            this._gameModel = (GameModel)this.getModel(GameModel.NAME);
            this._configModel = (ConfigModel)this.getModel(ConfigModel.NAME);
            this._newItemModel = (NewItemModel)getModel(NewItemModel.NAME);
            this._mapService = (MapService)getService(MapService.NAME);
            this._newItemService = (NewItemService)getService(NewItemService.NAME);
        }

        public void registerUI(IMapPickBackHandlerToUI i)
        {
            uiList.Add(i);
        }
        public void logoutUI(IMapPickBackHandlerToUI i)
        {
            uiList.Remove(i);
        }

        void pickHandler(int picNum, bool succ = true, string failTip = "")
        {
            for (int i = 0; i < uiList.Count; i++)
            {
                // Null entries are skipped rather than removed.
                if (uiList[i] == null)
                    continue;
                (uiList[i] as IMapPickBackHandlerToUI).pickHandler(picNum, succ, failTip);
            }
        }

        public void PickJudge(MapRes mapRes)
        {
            int id = mapRes.propId;
            ItemVO _itemVO = _configModel.ItemVODic[id];
            // Unity's integer Range excludes its upper bound, so numArr {3, 6} yields 3 or 4.
            int num = UnityEngine.Random.Range(mapRes.numArr[0], mapRes.numArr[1] - 1);
            if (_itemVO == null)
            {
                pickHandler(0, false, "无法找到道具");
                return;
            }
            // This call passes 0 as the second argument and only gates the pick. The consumption
            // happens later in PickUpUtilWithUI, which passes 1.
            if (!UserAttributeService.JudgeOrReduceShenShi(2, 0, -1))
            {
                pickHandler(0, false, "神识不足");
                return;
            }

            // The whole rolled amount must fit, or nothing is picked up.
            if (_newItemService.CanGetItemCount(id, num) < num)
            {
                pickHandler(0, false, "芥子袋容量不足!");
                return;
            }


            PickUpUtilWithUI(id, num);
            pickHandler(num);
        }
        public void GetItem(int id, int num)
        {
            _newItemService.AddItem(id, num, false, "-10000");
        }

        /// <summary>
        /// 这个消耗的是拾取消耗的神识
        /// </summary>
        public void PickUpUtilWithUI(int id, int num)
        {
            // Consumes the ShenShi that was checked in PickJudge before the items are added.
            UserAttributeService.JudgeOrReduceShenShi(2, 1, -1);
            GetItem(id, num);
        }

    }
}
