/*
 * Shows one goods cell in a shop list and handles buying it. init pulls the shared models and
 * services, casts the view's data to GoodsItemVO and draws the cell; OnRegister wires the buy and
 * detail clicks and a BUY_GOODS listener, and OnRemove detaches that listener. A purchase checks
 * stock, storage room and the balance for the cost type, charges it, and then buySucc adds the
 * item, saves shop state and broadcasts BUY_GOODS. Every cell listening for BUY_GOODS then redraws
 * itself or just its price colour.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
	public class ShopItem : MVCSView
	{
		public static string NAME = "ShopItem";

		private GameModel m_gameModel;
		private ConfigModel m_configModel;
        private DrawCardModel _drawCardModel;
		private NewItemService _newItemService;
        private LotDrawModel _lotDrawModel;
        private ShopService _shopService;

		/// <summary>
		/// The goods entry this cell shows, set once in init; its remained field is changed in
		/// place by buySucc.
		/// </summary>
		private GoodsItemVO m_data;

		public override void addComponent(GameObject obj)
		{
			obj.AddComponent<ShopItem>();
		}

		/// <summary>
		/// Models and services must be fetched and m_data set before updateUI runs, because drawing
		/// reads all of them.
		/// </summary>
		public override void init()
        {
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _drawCardModel = getModel(DrawCardModel.NAME) as DrawCardModel;
            _newItemService = (NewItemService)getService(NewItemService.NAME);
            _lotDrawModel = getModel(LotDrawModel.NAME) as LotDrawModel;
            _shopService = getService(ShopService.NAME) as ShopService;

            m_data = data as GoodsItemVO;

            updateUI();
        }

		/// <summary>
		/// The listener added here must stay paired with the removal in OnRemove so a removed cell
		/// gets no more BUY_GOODS events.
		/// </summary>
		public override void OnRegister()
		{
            UIEventListener.Get(objDic["obj_buy"]).onClick = onBuy;
            UIEventListener.Get(objDic["obj_itemBg"]).onClick = onDetail;
            addEventListener(GlobalEvent.BUY_GOODS, goodsChangeHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.BUY_GOODS, goodsChangeHandler);
        }

        public override int depth()
        {
            return 47;
        }

        /// <summary>
        /// The goods that was bought this cell refreshes fully, which updates its stock, mask and
        /// gray state. Other goods in the same shop refresh only the price colour, since the
        /// purchase changed a balance they may also use. Events for other shops, or data that is
        /// not GoodsItemVO, are ignored.
        /// </summary>
        void goodsChangeHandler(GEvent gEvent)
        {
            var data = gEvent.data as GoodsItemVO;
            if (data == null)
            {
                return;
            }
            if (data.shopId != m_data.shopId)
            {
                return;
            }
            if (data.id == m_data.id)
            {
                updateUI();
                return;
            }
            updateHuoBi();
        }

        /// <summary>
        /// Sold-out cells open no detail panel; otherwise a click sound plays and a ShopBuyDetails
        /// panel is created with this goods entry.
        /// </summary>
        void onDetail(GameObject btn)
        {
            if (m_data.remained == 0)
            {
                return;
            }
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOTWORETURN);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/newShop/ShopBuyUI", uiCanvas.transform, ShopBuyDetails.NAME, m_data));
        }

        void onBuy(GameObject btn)
        {
            if (m_data.remained <= 0)
            {
                return;
            }

            // Storage must be able to take the whole quantity, or the purchase stops with a toast
            // before any currency is spent.
            var canGetItemCount = _newItemService.CanGetItemCount(m_data.itemId, m_data.quantity);
            Debug.Log($"count----------:{canGetItemCount}");
            if (canGetItemCount < m_data.quantity)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "仓库已满,无法购买,请先清理仓库！");
                return;
            }

            // The discounted price is rounded half up by adding 0.5 before the int cast. For
            // example, price 99 at discount 0.85 gives 84.15 + 0.5 = 84.65, so 84 is charged.
            var price = (int)(m_data.price * m_data.discount + 0.5);
            // Each cost id reads and reduces a different balance. Cost id 1 uses subtractMoney,
            // cost id 2 reduces rmb directly, and cost id 3 reduces GtJiFen. An unknown cost id
            // does nothing and gives no toast.
            switch (m_data.costId)
            {
                case 1://灵石
                    if (m_gameModel.money >= price)
                    {
						m_gameModel.subtractMoney(price);
                        buySucc();
                    }
                    else
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "灵石数量不足！");
                    }
                    break;

                case 2://仙玉
                    if (m_gameModel.rmb >= price)
                    {
                        m_gameModel.rmb -= price;
                        buySucc();
                    }
                    else
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "仙玉数量不足！");
                    }
                    break;

                case 3://积分
                    if (_drawCardModel.GtJiFen >= price)
                    {
                        _drawCardModel.GtJiFen -= price;
                        buySucc();
                    }
                    else
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "积分数量不足！");
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Runs only after the price has been taken. remained is reduced before the save and before
        /// the BUY_GOODS dispatch, so the stored state and the redrawn cell both include this
        /// purchase.
        /// </summary>
        private void buySucc()
        {
            _newItemService.AddItem(m_data.itemId, m_data.quantity, false, "-10000");

            m_data.remained--;

            _shopService.SaveShopInfo();

            _lotDrawModel.GoodsDisCount -= 1;

            dispatchEvent(GlobalEvent.BUY_GOODS, m_data);
            
            // The gain panel receives the item id and count that were just added.
            ShopGainData shopGainData = new ShopGainData();
            shopGainData.itemID = m_data.itemId;
            shopGainData.count = m_data.quantity;

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/newShop/ShopGainUI", uiCanvas.transform, ShopGainUIView.NAME, shopGainData));

            //任务：购买商店请求
            dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, (int)DailyRankType.Type_50012);
        }

		/// <summary>
		/// Redraws the whole cell from m_data and the config entry for its item id.
		/// </summary>
		private void updateUI()
		{
			ItemVO item = m_configModel.ItemVODic[m_data.itemId];

			objDic["obj_label_name"].GetComponent<UILabel>().text = item.name.subString(0, 4, "...");
			// A quantity of 0 hides the count badge instead of showing "0".
			if (m_data.quantity == 0)
			{
				objDic["obj_label_num_bg"].SetActive(false);
			}
			else
			{
				objDic["obj_label_num_bg"].SetActive(true);
				objDic["obj_item_num"].GetComponent<UILabel>().text = $"{m_data.quantity}";
			}

			objDic["obj_label_remained"].GetComponent<UILabel>().text = $"{m_data.remained}/{m_data.buyCount}";
            // Stock shows as remained/buyCount. When none remains, the cell shows the mask and
            // turns gray.
            objDic["obj_mask"].SetActive(m_data.remained == 0);

            setGray(m_data.remained == 0);

            // The discount badge appears only for 0.1 <= discount < 1. A discount of 0.85 shows
            // it, while 1 (full price) hides it.
            objDic["obj_sp_zhekou"].SetActive(m_data.discount >= 0.1f && m_data.discount < 1f);
            objDic["obj_lab_zhekou"].GetComponent<UILabel>().text = Utils.GetDiscountCh(m_data.discount)  + "折";
            
            m_gameModel.SetIcon(objDic["obj_sp_icon"], item.itemId);

			updateHuoBi();
		}

		/// <summary>
		/// Sets the currency icon and name for the cost id and redraws the price using the same
		/// rounding as onBuy. The price is shown in the second colour when the current balance
		/// can't cover it.
		/// </summary>
		private void updateHuoBi()
		{
			int price = (int)(m_data.price * m_data.discount + 0.5f);
			switch (m_data.costId)
			{
				case 1:
					objDic["obj_sp_huobi"].GetComponent<UISprite>().spriteName = "lingshi_icon";
					objDic["obj_huobi_name"].GetComponent<UILabel>().text = "灵石";
					objDic["obj_label_price"].GetComponent<UILabel>().text = m_gameModel.money >= price ? "[FCF1DC]" + price.GetStringNum() + "[-]" : "[ff5a39]" + price.GetStringNum() + "[-]";
					break;
				case 2:
					objDic["obj_sp_huobi"].GetComponent<UISprite>().spriteName = "xianyu_icon";
					objDic["obj_huobi_name"].GetComponent<UILabel>().text = "仙玉";
					objDic["obj_label_price"].GetComponent<UILabel>().text = m_gameModel.rmb >= price ? "[FCF1DC]" + price.GetStringNum() + "[-]" : "[ff5a39]" + price.GetStringNum() + "[-]";
					break;
				case 3:
					objDic["obj_sp_huobi"].GetComponent<UISprite>().spriteName = "jifen";
					objDic["obj_huobi_name"].GetComponent<UILabel>().text = "积分";
					objDic["obj_label_price"].GetComponent<UILabel>().text = _drawCardModel.GtJiFen >= price ? "[FCF1DC]" + price.GetStringNum() + "[-]" : "[ff5a39]" + price.GetStringNum() + "[-]";
					break;
				default:
					break;
			}
		}

        /// <summary>
        /// Gray mode puts one shared material built from the Custom/MaskGray2 shader on seven
        /// sprites. Setting the material to null returns those sprites to their default material.
        /// </summary>
        private void setGray(bool isGray)
        {
            if (isGray)
            {
                Material material = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_mainBg"].GetComponent<UISprite>().material = material;
                objDic["obj_itemBg"].GetComponent<UISprite>().material = material;
                objDic["obj_sp_icon"].GetComponent<UISprite>().material = material;
                objDic["obj_sp_huobi"].GetComponent<UISprite>().material = material;
                objDic["obj_sp_zhekou"].GetComponent<UISprite>().material = material;
                objDic["obj_label_num_bg"].GetComponent<UISprite>().material = material;
                objDic["obj_buy"].GetComponent<UISprite>().material = material;
            }
            else
            {
                objDic["obj_mainBg"].GetComponent<UISprite>().material = null;
                objDic["obj_itemBg"].GetComponent<UISprite>().material = null;
                objDic["obj_sp_icon"].GetComponent<UISprite>().material = null;
                objDic["obj_sp_huobi"].GetComponent<UISprite>().material = null;
                objDic["obj_sp_zhekou"].GetComponent<UISprite>().material = null;
                objDic["obj_label_num_bg"].GetComponent<UISprite>().material = null;
                objDic["obj_buy"].GetComponent<UISprite>().material = null;
            }
        }
	}
}
