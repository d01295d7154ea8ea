/*
 * Runs a shop screen with four goods tabs. It asks ShopService for the current tab's goods and
 * redraws when the service calls updateShopUIHandler back. init resolves the service and models
 * and must run before OnRegister, which registers this view with the service, wires the back and
 * refresh buttons, subscribes to currency events and requests the first tab. updataSV clears the
 * grid and queues the goods, and gameUpdate spawns them gradually and refreshes the restock
 * countdown. OnRemove undoes the service registration and the event subscriptions.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.views
{
	public class ShopUIView : MVCSView, IShopBackHandlerToUI
    {
        public static string NAME = "ShopUIView";

        private ShopService _shopService;
        private GameModel _gameModel;
        private ConfigModel _configModel;
        private ShopModel _shopModel;
        private LotDrawModel _lotDrawModel;
        private DrawCardModel _drawCardModel;

        private Spine.Unity.SkeletonAnimation _roleAnima;
        /// <summary>
        /// One-based id of the visible tab, from 1 to 4; tab 3 has its own restock time and no
        /// manual refresh.
        /// </summary>
        private int m_curShopId = 1;
        /// <summary>
        /// Goods waiting to be spawned; updataSV fills it and gameUpdate drains it.
        /// </summary>
        private List<CreateItemVO> m_CreateItemVOList;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<ShopUIView>();
        }

        public override void init()
        {
            dispatchEvent(GlobalEvent.PLAY_BGM, "bgm_shangdian");

            _shopService = getService(ShopService.NAME) as ShopService;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _shopModel = getModel(ShopModel.NAME) as ShopModel;
            _lotDrawModel = getModel(LotDrawModel.NAME) as LotDrawModel;
            _drawCardModel = getModel(DrawCardModel.NAME) as DrawCardModel;

            // Stores the server time at which the shop was opened under the "Shop_red" local key.
            LocalData.SetInt("Shop_red", _gameModel.CurrentServerTime);

            m_CreateItemVOList = new List<CreateItemVO>();

            // Every opening starts on tab 1, whatever tab was shown last time.
            m_curShopId = 1;
        }

		public override void OnRegister()
        {
            _shopService.registerUI(this);

            UIEventListener.Get(objDic["obj_btn_back"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_update"]).onClick = onUpdateShop;

            addEventListener(GlobalEvent.MONEY_CHANGE, moneyChangeHandler);
            addEventListener(GlobalEvent.BUY_GOODS, goodsChangeHandler);
            addEventListener(GlobalEvent.GTJIFEN_CHANGE, jifenChangeHandler);

            // Only requests the goods; the grid is filled later, when the service calls
            // updateShopUIHandler.
            initUI();
        }

        public override void OnRemove()
        {
            _shopService.logoutUI(this);

            removeEventListener(GlobalEvent.MONEY_CHANGE, moneyChangeHandler);
            removeEventListener(GlobalEvent.BUY_GOODS, goodsChangeHandler);
            removeEventListener(GlobalEvent.GTJIFEN_CHANGE, jifenChangeHandler);
        }

        public override int depth()
        {
            return 40;
        }

        protected override void gameUpdate()
        {
            if (m_CreateItemVOList != null && m_CreateItemVOList.Count > 0)
            {
                // indexCount counts every entry visited, including skipped ones, so RemoveRange
                // drops both the skipped entries and the one spawned.
                var indexCount = 0;
                var createdCount = 0;
                foreach (var vo in m_CreateItemVOList)
                {
                    indexCount++;
                    // Goods whose itemId has no entry in ItemVODic are never spawned; they are
                    // only removed from the queue.
                    if (_configModel.ItemVODic.ContainsKey(vo.goods.itemId))
                    {
                        createdCount++;
                        creatItem(vo.parent, vo.goods, false);
                        if (createdCount == 1)
                        {
                            break;
                        }
                    }
                }

                // Example: queue [A unknown, B known, C] gives indexCount 2, so B is spawned, A
                // and B are removed and C waits for the next call. If no entry is known,
                // indexCount equals Count and the whole queue is cleared.
                m_CreateItemVOList.RemoveRange(0, indexCount);

                // The grid is repositioned after each spawn step, so creatItem is called without
                // reposition.
                objDic["obj_grid"].transform.GetComponent<UIGrid>().Reposition();
            }

            if (m_curShopId == 3)
            {
                // Seconds until the points shop restocks, clamped at 0. For example, 1000 minus
                // 940 shows 60 seconds, and a past time shows zero.
                var time = _shopModel.JFShopUpdateTime - (int)_gameModel.serverTime;
                time = time <= 0 ? 0 : time;
                objDic["obj_updateTime"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(time, false);
            }
            else
            {
                // Tabs 1, 2 and 4 share ShopUpdateTime for their countdown.
                var time = _shopModel.ShopUpdateTime - (int)_gameModel.serverTime;
                time = time <= 0 ? 0 : time;
                objDic["obj_updateTime"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(time, false);
            }
        }

        protected override void pressGroupHandler(string key, int index)
        {
            // The group index is zero-based, and the shift turns it into a shop id. Pressing the
            // tab that is already open does nothing.
            index++;
            if (m_curShopId == index)
            {
                return;
            }

            // The id is stored before the key is checked, so for a key other than "bottom" it
            // changes without a new fetch.
            m_curShopId = index;

            if (key == "bottom")
            {
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOCHANGEBTN);

                switch (index)
                {
                    case 1:
                        objDic["obj_top_Bg"].GetComponent<UISprite>().spriteName = "sd_lingshi_bg";
                        _shopService.GetShopGoods(1);

                        break;
                    case 2:
                        objDic["obj_top_Bg"].GetComponent<UISprite>().spriteName = "sd_xianyu_bg";
                        _shopService.GetShopGoods(2);
                        break;
                    case 3:
                        objDic["obj_top_Bg"].GetComponent<UISprite>().spriteName = "sd_jifen_bg";
                        _shopService.GetShopGoods(3);
                        break;
                    case 4:
                        objDic["obj_top_Bg"].GetComponent<UISprite>().spriteName = "sd_gongfa_bg";
                        _shopService.GetShopGoods(4);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Called by ShopService once goods for the current tab are loaded. The label shows
        /// remaining/max refreshes, where max is the length of the configured cost array. For
        /// example, with 3 entries and 1 used it shows "2/3".
        /// </summary>
        public void updateShopUIHandler()
        {
            switch (m_curShopId)
            {
                case 1:
                    {
                        // Each case block has its own scope, so every tab can reuse the maxCount
                        // and cruCount names.
                        var maxCount = _configModel.UpdateLSShop.Length;
                        var cruCount = _shopModel.UpdateCountLS;
                        objDic["obj_updateCount"].GetComponent<UILabel>().text = $"{maxCount - cruCount}/{maxCount}";

                        updataSV(_shopModel.LinShiShopDic);
                        break;
                    }
                case 2:
                    {
                        var maxCount = _configModel.UpdateXYShop.Length;
                        var cruCount = _shopModel.UpdateCountXY;
                        objDic["obj_updateCount"].GetComponent<UILabel>().text = $"{maxCount - cruCount}/{maxCount}";

                        updataSV(_shopModel.XianYuShopDic);
                        break;
                    }
                case 3:
                    {
                        updataSV(_shopModel.JiFenShopDic);
                        break;
                    }
                case 4:
                    {
                        var maxCount = _configModel.UpdateGFShop.Length;
                        var cruCount = _shopModel.UpdateCountGF;
                        objDic["obj_updateCount"].GetComponent<UILabel>().text = $"{maxCount - cruCount}/{maxCount}";

                        updataSV(_shopModel.GongFaShopDic);
                        break;
                    }
                default:
                    break;
            }

            // The points shop cannot be refreshed by hand, so its counter and button are hidden;
            // the other tabs show them again.
            if (m_curShopId == 3)
            {
                objDic["obj_updateCountBg"].SetActive(false);
                objDic["obj_btn_update"].SetActive(false);
            }
            else
            {
                objDic["obj_updateCountBg"].SetActive(true);
                objDic["obj_btn_update"].SetActive(true);
            }
        }

        /// <summary>
        /// Redraws both currency labels from GameModel whenever MONEY_CHANGE fires.
        /// </summary>
        private void moneyChangeHandler(GEvent gEvent)
        {
            objDic["obj_goldNum"].GetComponent<UILabel>().text = _gameModel.money.ToString();
			objDic["obj_yuNum"].GetComponent<UILabel>().text = _gameModel.rmb.ToString();
		}

        private void jifenChangeHandler(GEvent gEvent)
        {
            objDic["obj_gtjfNum"].GetComponent<UILabel>().text = _drawCardModel.GtJiFen.ToString();
        }

		/// <summary>
		/// Subscribed to BUY_GOODS but does nothing.
		/// </summary>
		private void goodsChangeHandler(GEvent gEvent)
        {

        }

        void onClose(GameObject btn)
        {
            // Asks for the main UI to be opened before this view destroys its own GameObject.
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));

            UnityEngine.Object.Destroy(gameObject);
        }

        /// <summary>
        /// Checks run in order: daily refresh limit, then currency against the refresh cost, and
        /// only then the confirm popup.
        /// </summary>
        void onUpdateShop(GameObject btn)
        {
            if (!_shopService.JudgeCanUpdateShop(m_curShopId))
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "今日刷新次数已用完。");

                return;
            }

            // Compares rmb with the refresh cost of the current tab.
            if(_gameModel.rmb < _shopService.GetUpdateNeed(m_curShopId))
            {
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIONEEDYU);
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "仙玉不足");

                return;
            }

			string content = string.Format("[FFEBC6]花费{0}仙玉更新商店货物，是否更新？", _shopService.GetUpdateNeed(m_curShopId));

			ConfirmPopupData data = new ConfirmPopupData()
            {
                popupDes = content,
                cancleBtnDes = "取消",
                sureBtnDes = "确定",
                sureCB = (o) => 
                {
                    // The callback reads m_curShopId when the player confirms, not when the popup
                    // opens.
                    _shopService.UpdateShopGoods(m_curShopId, false);
                    dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSHOPREFRESH);
                },
                cancelCB = null,
                isRichText = true
            };

            // The refresh itself only happens through sureCB; cancelling does nothing.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                "ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, data));
        }

        /// <summary>
        /// Fills the three currency labels from the models before the first goods request.
        /// </summary>
        void initUI()
        {
            objDic["obj_goldNum"].GetComponent<UILabel>().text = _gameModel.money.ToString();
            objDic["obj_yuNum"].GetComponent<UILabel>().text = _gameModel.rmb.ToString();
            objDic["obj_gtjfNum"].GetComponent<UILabel>().text = _drawCardModel.GtJiFen.ToString();

            _shopService.GetShopGoods(m_curShopId);
        }

        /// <summary>
        /// Replaces the queue and the grid's children with the new goods. Items from a previous tab
        /// that were queued but not yet spawned are dropped. Null entries are skipped, and the
        /// order follows the dictionary's enumeration.
        /// </summary>
        private void updataSV(Dictionary<int, GoodsItemVO> shopDic)
        {
            if (m_CreateItemVOList.Count != 0)
            {
                m_CreateItemVOList.Clear();
            }

            var _parent = objDic["obj_grid"].transform;
			NGUITools.DestroyChildren(_parent);

            foreach (var item in shopDic.Values)
            {
                if (item != null)
                {
                    m_CreateItemVOList.Add(new CreateItemVO(_parent, item));
                }
            }

            // Scrolls the list back to the top for the new contents.
            objDic["obj_zsy_scroll_panel"].GetComponent<UIScrollView>().verticalScrollBar.value = 0f;
		}

		private void creatItem(Transform parent, GoodsItemVO goodsItemVo, bool reposition = false)
		{
			// A null parent yields no item and no reposition.
			if (parent == null)
			{
				return;
			}

			// The item is created through an event carrying the goods data, not instantiated here.
			dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
				"ui_4/newShop/ShopItem", parent, ShopItem.NAME, goodsItemVo));

			if (reposition)
			{
				parent.GetComponent<UIGrid>().Reposition();
			}
		}

		/// <summary>
		/// Pairs a goods entry with the grid it will be spawned under while it waits in the queue.
		/// </summary>
		private class CreateItemVO
		{
			public Transform parent;
			public GoodsItemVO goods;

			public CreateItemVO(Transform parent, GoodsItemVO goods)
			{
				this.parent = parent;
				this.goods = goods;
			}
		}
	}
}
