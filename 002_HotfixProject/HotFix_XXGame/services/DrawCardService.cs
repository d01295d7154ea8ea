/*
 * Runs the card-drawing feature. OnecDrawCard and TenDrawCard pick how a draw is paid for: a free
 * slot, a held card item, or the money/rmb balance on GameModel. They roll results through
 * randByGL and the GetPool filters, credit them through NewItemService, and report to registered
 * UIs through updateUIHandler. InitGTGFPool builds the pools into DrawCardModel from the item
 * config, and a pool-B entry can be drawn only when its gtId or gfId is in DaDianModel's get
 * lists. While isRun is true, gameUpdate clears free-draw slots whose cooldown has ended, and
 * SaveInfo sends the DrawCardModel counters as JSON inside a protobuf packet over the websocket.
 * init must run first because it resolves every model and service field used here.
 */
using System.Collections.Generic;
using System;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using LitJson;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;

using HotFix_XXGame.unitls;

using Google.Protobuf;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.services
{
    public class DrawCardService : MVCSService
    {
        private ConfigModel m_configModel;
        private DrawCardModel m_drawCardModel;
        private GameModel m_gameModel;
        private AdventureModel _adventureModel;
        private DaDianModel m_ddModel;
        private LiveStreamModel m_liveStreamModel;

        private WebSocketService webSocketService;
        private LiveStreamService liveStreamService;
        private MDService mdService;

        /// <summary>
        /// Holds IDrawBackHandlerToUI instances typed as object. registerUI appends, logoutUI
        /// removes the first matching entry, and updateUIHandler casts each entry back when it
        /// reports a draw result.
        /// </summary>
        private List<object> uiList = new List<object>();

        private NewItemService _newItemService;
        private NewItemModel _newItemModel;

        public static string NAME = "DrawCardService";

        /// <summary>
        /// gameUpdate returns at once until other code sets this to true, so before then expired
        /// slots are neither cleared nor saved.
        /// </summary>
        public bool isRun = false;
        public DrawCardService()
        {

        }
        /// <summary>
        /// Resolves every model and service by its NAME key; these fields stay null until this
        /// runs, so every draw method depends on it. The listener makes any GTJIFEN_CHANGE event
        /// save the draw state at once.
        /// </summary>
        protected override void init()
        {
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_drawCardModel = getModel(DrawCardModel.NAME) as DrawCardModel;
            _adventureModel = getModel(AdventureModel.NAME) as AdventureModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            m_ddModel = getModel(DaDianModel.NAME) as DaDianModel;
            _newItemModel = getModel(NewItemModel.NAME) as NewItemModel;
            m_liveStreamModel = getModel(LiveStreamModel.NAME) as LiveStreamModel;
            webSocketService = (WebSocketService)getService(WebSocketService.NAME);
            liveStreamService = (LiveStreamService)getService(LiveStreamService.NAME);
            mdService = (MDService)getService(MDService.NAME);
            _newItemService = (NewItemService)getService(NewItemService.NAME);
            addEventListener(GlobalEvent.GTJIFEN_CHANGE, jifenChangeHandler);
        }

        private void jifenChangeHandler(GEvent gEvent)
        {
            SaveInfo();
        }

        /// <summary>
        /// Checks six timestamp slots against the same drawNextFreeCD. A slot with timestamp 0 is
        /// skipped, so unused slots never trigger. Once timestamp + CD reaches serverTime, the slot
        /// is zeroed, saved and the UI refreshed. Example: GtLSFreeDrawTime 1000 and CD 300 do
        /// nothing at serverTime 1299 and reset at 1300. Each expired slot calls SaveInfo on its
        /// own, so two slots expiring in one tick send two packets.
        /// </summary>
        protected override void gameUpdate()
        {
            if (!isRun)
            {
                return;
            }

            if (m_drawCardModel.GtLSFreeDrawTime > 0 && m_drawCardModel.GtLSFreeDrawTime + m_configModel.drawNextFreeCD <= m_gameModel.serverTime)
            {
                m_drawCardModel.GtLSFreeDrawTime = 0;
                SaveInfo();
                dispatchEvent(GlobalEvent.UPDATE_DRAWCARDUI);
            }
            if (m_drawCardModel.GtXYFreeDrawTime > 0 && m_drawCardModel.GtXYFreeDrawTime + m_configModel.drawNextFreeCD <= m_gameModel.serverTime)
            {
                m_drawCardModel.GtXYFreeDrawTime = 0;
                SaveInfo();
                dispatchEvent(GlobalEvent.UPDATE_DRAWCARDUI);
            }
            if (m_drawCardModel.GfLSFreeDrawTime > 0 && m_drawCardModel.GfLSFreeDrawTime + m_configModel.drawNextFreeCD <= m_gameModel.serverTime)
            {
                m_drawCardModel.GfLSFreeDrawTime = 0;
                SaveInfo();
                dispatchEvent(GlobalEvent.UPDATE_DRAWCARDUI);
            }
            if (m_drawCardModel.GfXYFreeDrawTime > 0 && m_drawCardModel.GfXYFreeDrawTime + m_configModel.drawNextFreeCD <= m_gameModel.serverTime)
            {
                m_drawCardModel.GfXYFreeDrawTime = 0;
                SaveInfo();
                dispatchEvent(GlobalEvent.UPDATE_DRAWCARDUI);
            }
            // The ten-draw slots also set their used-free count back to 0. That is what makes
            // IsTenLsFree, IsTenXyFree and TenDrawCard's free branch available again.
            if (m_drawCardModel.LSTenFreeTime > 0 && m_drawCardModel.LSTenFreeTime + m_configModel.drawNextFreeCD <= m_gameModel.serverTime)
            {
                m_drawCardModel.LSTenFreeTime = 0;
                m_drawCardModel.LSTenFreeCount = 0;
                SaveInfo();
                dispatchEvent(GlobalEvent.UPDATE_DRAWCARDUI);
            }
            if (m_drawCardModel.XYTenFreeTime > 0 && m_drawCardModel.XYTenFreeTime + m_configModel.drawNextFreeCD <= m_gameModel.serverTime)
            {

                m_drawCardModel.XYTenFreeTime = 0;
                m_drawCardModel.XYTenFreeCount = 0;
                SaveInfo();
                dispatchEvent(GlobalEvent.UPDATE_DRAWCARDUI);
            }
        }

        public void registerUI(IDrawBackHandlerToUI i)
        {
            uiList.Add(i);
        }
        public void logoutUI(IDrawBackHandlerToUI i)
        {
            uiList.Remove(i);
        }

        /// <summary>
        /// Null entries are skipped, and a handler registered twice is called twice. On failure
        /// items is null and msg carries the text to show.
        /// </summary>
        private void updateUIHandler(bool isSuccess, List<ItemGt> items, string msg = "")
        {
            for (int i = 0; i < uiList.Count; i++)
            {
                if (uiList[i] != null)
                    ((IDrawBackHandlerToUI)uiList[i]).DrawHandler(isSuccess, items, msg);
            }
        }

        /// <summary>
        /// Tries payment in a fixed order: free slot, then a held card item, then currency by
        /// costType. The first that applies wins and returns. On success the rolled items go into
        /// the inventory before any cost is taken, and then the UIs get the list. For costType 2 or
        /// any other value, when no free slot or card item applies, the switch falls through:
        /// nothing is rolled and no UI callback happens.
        /// </summary>
        public void OnecDrawCard(int gtOrGf, int costType)
        {
            // Free costType 0 draws send the MD event but do not call TriggerAdventure; free
            // costType 1 draws do both.
            if (IsFree(gtOrGf, costType))
            {
                Debug.Log("抽卡--免费 抽取一次");
                // 灵力的话 算是消耗
                if (costType == 0)    //（灵石免费抽取）
                {
                    mdService.sendMDDrawCard(gtOrGf, 1, 2, 0);
                }
                else if (costType == 1) //（仙玉免费抽取）
                {
                    mdService.sendMDDrawCard(gtOrGf, 1, 1, 0);
                    //（任务计数）
                    TriggerAdventure(1);
                }
                List<ItemGt> newItemGt = onceDrawLogic(gtOrGf, costType);
                foreach (var item in newItemGt)
                {
                    _newItemService.AddItem(item.itemGt.itemId, item.ItemwNum, false, "-10000");     //  在这里加内存
                }
                // Records the current server time in this slot, which starts the drawNextFreeCD
                // cooldown that IsFree and gameUpdate read.
                m_drawCardModel.SetFreeDrawTime(gtOrGf, costType, (int)m_gameModel.serverTime);
               
                // GtJiFen rises by one here and in the rmb path, but not in the money or card-item
                // paths.
                m_drawCardModel.GtJiFen += 1;

                updateUIHandler(true, newItemGt);
                return;
            }

            // GetYunShiId picks the card item for this pool and cost type. Holding at least one
            // lets the draw go ahead without touching money or rmb.
            int cardId = m_drawCardModel.GetYunShiId(gtOrGf, costType);
            if (_newItemService.GetCountByItemId(cardId) >= 1)
            {
                Debug.Log($"抽卡--消耗运石：{m_configModel.ItemVODic[cardId].name}({cardId}) 抽取一次");
                mdService.sendMDDrawCard(gtOrGf, 1, cardId, 1);
                TriggerAdventure(1);
                List<ItemGt> newItemGt = onceDrawLogic(gtOrGf, costType);
                foreach (var item in newItemGt)
                {
                    _newItemService.AddItem(item.itemGt.itemId, item.ItemwNum, false, "-10000");     // 在这里加内存
                }
                // The card item is removed only after the rolled items have been credited.
                _newItemService.ReduceItemByItemId(cardId, 1);
                updateUIHandler(true, newItemGt);
                return;
            }

            switch (costType)
            {
                case 0: //（灵石价格）
                    // Index 0 of the price arrays is the single-draw price and index 1 the
                    // ten-draw price. gtOrGf 1 uses the Gt array and any other value the Gf array.
                    int oneCostMoney = gtOrGf == 1 ? m_configModel.drawGtNeed1[0] : m_configModel.drawGfNeed1[0];
                    if (m_gameModel.money >= oneCostMoney)
                    {
                        Debug.Log($"抽卡--消耗灵石：{oneCostMoney} 抽取一次");
                        mdService.sendMDDrawCard(gtOrGf, 1, 2, oneCostMoney);
                        List<ItemGt> newItemGt = onceDrawLogic(gtOrGf, costType);
                        foreach (var item in newItemGt)
                        {
                            _newItemService.AddItem(item.itemGt.itemId, item.ItemwNum, false, "-10000");     // 在这里加内存
                        }
                        // Money goes through subtractMoney, while rmb below is decremented
                        // directly on the field.
                        m_gameModel.subtractMoney(oneCostMoney);
                        updateUIHandler(true, newItemGt);
                        return;
                    }
                    else
                    {
                        // With too little balance, the method reports failure with null items and
                        // plays AUDIONEEDYU; nothing is rolled or charged.
                        updateUIHandler(false, null, "灵石不足");
                        dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIONEEDYU);
                        return;
                    }
                case 1: //（仙玉价格）
                    int oneCostRmb = gtOrGf == 1 ? m_configModel.drawGtNeed2[0] : m_configModel.drawGfNeed2[0];
                    if (m_gameModel.rmb >= oneCostRmb)
                    {
                        Debug.Log($"抽卡--消耗仙玉：{oneCostRmb} 抽取一次");
                        mdService.sendMDDrawCard(gtOrGf, 1, 1, oneCostRmb);
                        //（任务计数）
                        TriggerAdventure(1);
                        List<ItemGt> newItemGt = onceDrawLogic(gtOrGf, costType);
                        foreach (var item in newItemGt)
                        {
                            _newItemService.AddItem(item.itemGt.itemId, item.ItemwNum, false, "-10000");     // 在这里加内存
                        }
                        m_gameModel.rmb -= oneCostRmb;
                        m_drawCardModel.GtJiFen += 1;
                        updateUIHandler(true, newItemGt);
                        return;
                    }
                    else
                    {
                        updateUIHandler(false, null, "仙玉不足");
                        dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIONEEDYU);
                        return;
                    }
                case 2: //（气运价格）
                default:
                    break;
            }
            return;
        }

        /// <summary>
        /// Uses the same order as OnecDrawCard, but free ten-draws are counted instead of timed.
        /// Each costType allows tenFreeCount free uses, and its timestamp is set only when the last
        /// one is spent; gameUpdate resets the count once drawNextFreeCD has passed. Example: with
        /// tenFreeCount 2, the first free draw makes the count 1; the second makes it 2 and records
        /// serverTime; a third call pays.
        /// </summary>
        public void TenDrawCard(int gtOrGf, int costType)
        {
            // The free ten-draw branches neither send an MD event nor call TriggerAdventure, and
            // only the costType 1 branch adds 10 to GtJiFen.
            if (costType == 0 && m_drawCardModel.LSTenFreeCount < m_configModel.tenFreeCount)
            {
                m_drawCardModel.LSTenFreeCount++;
                if (m_drawCardModel.LSTenFreeCount >= m_configModel.tenFreeCount)
                {
                    m_drawCardModel.LSTenFreeTime = (int)m_gameModel.serverTime;
                }
                List<ItemGt> newItemGt = tenDrawLogic(gtOrGf, costType);
                foreach (var item in newItemGt)
                {
                    _newItemService.AddItem(item.itemGt.itemId, item.ItemwNum, false, "-10000");     // 在这里加内存
                }
                updateUIHandler(true, newItemGt);
                return;
            }
            if (costType == 1 && m_drawCardModel.XYTenFreeCount < m_configModel.tenFreeCount)
            {
                m_drawCardModel.XYTenFreeCount++;
                if (m_drawCardModel.XYTenFreeCount >= m_configModel.tenFreeCount)
                {
                    m_drawCardModel.XYTenFreeTime = (int)m_gameModel.serverTime;
                }
                List<ItemGt> newItemGt = tenDrawLogic(gtOrGf, costType);
                foreach (var item in newItemGt)
                {
                    _newItemService.AddItem(item.itemGt.itemId, item.ItemwNum, false, "-10000");     // 在这里加内存
                }

                m_drawCardModel.GtJiFen += 10;

                updateUIHandler(true, newItemGt);

                return;
            }

            int cardId = m_drawCardModel.GetYunShiId(gtOrGf, costType);
            // Ten card items are needed. With nine, the method moves on to the currency switch,
            // and the card items are kept.
            if (_newItemService.GetCountByItemId(cardId) >= 10)
            {
                Debug.Log($"抽卡--消耗运石：{m_configModel.ItemVODic[cardId].name}({cardId}) 抽取十次");
                mdService.sendMDDrawCard(gtOrGf, 10, cardId, 10);
                TriggerAdventure(10);
                List<ItemGt> newItemGt = tenDrawLogic(gtOrGf, costType);
                foreach (var item in newItemGt)
                {
                    _newItemService.AddItem(item.itemGt.itemId, item.ItemwNum, false, "-10000");     // 在这里加内存
                }
                _newItemService.ReduceItemByItemId(cardId, 10);
                updateUIHandler(true, newItemGt);
                return;
            }

            switch (costType)
            {
                case 0: //（灵石价格）
                    int tenCostMoney = gtOrGf == 1 ? m_configModel.drawGtNeed1[1] : m_configModel.drawGfNeed1[1];
                    if (m_gameModel.money >= tenCostMoney)
                    {
                        Debug.Log($"抽卡--消耗灵石：{tenCostMoney} 抽取十次");
                        mdService.sendMDDrawCard(gtOrGf, 10, 2, tenCostMoney);
                        List<ItemGt> newItemGt = tenDrawLogic(gtOrGf, costType);
                        foreach (var item in newItemGt)
                        {
                            _newItemService.AddItem(item.itemGt.itemId, item.ItemwNum, false, "-10000");     // 在这里加内存
                        }
                        m_gameModel.subtractMoney(tenCostMoney);
                        updateUIHandler(true, newItemGt);
                        return;
                    }
                    else
                    {
                        updateUIHandler(false, null, "灵石不足");
                        dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIONEEDYU);
                        return;
                    }
                case 1: //（仙玉价格）
                    // Uses index 1 of the rmb price arrays, the ten-draw price; it is charged once
                    // for the whole batch.
                    int tenCostRmb = gtOrGf == 1 ? m_configModel.drawGtNeed2[1] : m_configModel.drawGfNeed2[1];
                    if (m_gameModel.rmb >= tenCostRmb)
                    {
                        Debug.Log($"抽卡--消耗仙玉：{tenCostRmb} 抽取十次");
                        mdService.sendMDDrawCard(gtOrGf, 10, 1, tenCostRmb);
                        //（任务计数）
                        TriggerAdventure(10);
                        List<ItemGt> newItemGt = tenDrawLogic(gtOrGf, costType);
                        foreach (var item in newItemGt)
                        {
                            _newItemService.AddItem(item.itemGt.itemId, item.ItemwNum, false, "-10000");     // 在这里加内存
                        }
                        m_gameModel.rmb -= tenCostRmb;
                        m_drawCardModel.GtJiFen += 10;
                        updateUIHandler(true, newItemGt);
                        return;
                    }
                    else
                    {
                        updateUIHandler(false, null, "仙玉不足");
                        dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIONEEDYU);
                        return;
                    }
                case 2: //（气运价格）
                default:
                    break;
            }
            return;
        }

        /// <summary>
        /// Rolls ten results without charging or crediting anything and keeps only each result's
        /// ItemVO in TenDrawCards. Because it goes through tenDrawLogic, a costType 1 call still
        /// advances drawCountXY and may insert the lv 4 item.
        /// </summary>
        public void TenCDC(int gtOrGf, int costType)
        {
            // 云抽卡竞猜：十张卡交给服务端开奖，结果界面显示
            m_liveStreamModel.TenDrawCards.Clear();
            foreach (var item in tenDrawLogic(gtOrGf, costType))
            {
                m_liveStreamModel.TenDrawCards.Add(item.itemGt);
            }
            // Sends the list together with CloudActId to LiveStreamService, which receives
            // TenDrawCards itself rather than a new list.
            liveStreamService.CdcGuestDraw(m_liveStreamModel.CloudActId, m_liveStreamModel.TenDrawCards);
        }

        /// <summary>
        /// A slot is free when it was never used (timestamp 0) or its cooldown has run out.
        /// Example: last 1000, drawNextFreeCD 300 and serverTime 1250 give remaining 50, so not
        /// free; at 1300 remaining is 0, so free.
        /// </summary>
        public bool IsFree(int gtOrGf, int costType)
        {
            bool isFree = false;
            int lastFreeTime = m_drawCardModel.GetCurFreeDrawTime(gtOrGf, costType);
            int remainFreeTime = lastFreeTime + m_configModel.drawNextFreeCD - (int)m_gameModel.serverTime;
            if (lastFreeTime == 0 || remainFreeTime <= 0)
            {
                isFree = true;
            }
            return isFree;
        }

        /// <summary>
        /// Splits config items into four lists by type and kc. Types 1000/1300 go to the gt pools
        /// and 1100/1200 to the gf pools; kc 0 goes to pool A and kc 1 to pool B; any other type or
        /// kc is ignored. The lists are only appended to, so a second call would add every entry
        /// again.
        /// </summary>
        public void InitGTGFPool()
        {
            foreach (ItemVO itemVO in m_configModel.ItemVODic.Values)
            {
                if ((itemVO.type == 1000 || itemVO.type == 1300) && itemVO.kc == 0)
                {
                    m_drawCardModel.gtDrawPoolA.Add(itemVO);
                    if (itemVO.type == 1000)
                    {
                        // Only type 1000 pool-A entries are also indexed by lv; type 1300 entries
                        // in pool A are not.
                        initGtBookDrawPoolA(itemVO);
                    }
                }
                else if ((itemVO.type == 1000 || itemVO.type == 1300) && itemVO.kc == 1)
                {
                    m_drawCardModel.gtDrawPoolB.Add(itemVO);
                }
                else if ((itemVO.type == 1100 || itemVO.type == 1200) && itemVO.kc == 0)
                {
                    m_drawCardModel.gfDrawPoolA.Add(itemVO);
                }
                else if ((itemVO.type == 1100 || itemVO.type == 1200) && itemVO.kc == 1)
                {
                    m_drawCardModel.gfDrawPoolB.Add(itemVO);
                }
            }
        }

        /// <summary>
        /// Groups item ids by lv, creating the list on the first id seen for each lv and appending
        /// after that.
        /// </summary>
        private void initGtBookDrawPoolA(ItemVO itemVo)
        {
            Dictionary<int, List<int>> itemDics = m_drawCardModel.gtBookDrawPoolA;
            if (itemDics.ContainsKey(itemVo.lv))
            {
                itemDics[itemVo.lv].Add(itemVo.itemId);
            }
            else
            {
                itemDics[itemVo.lv] = new List<int> { itemVo.itemId };
            }
        }

        /// <summary>
        /// Wraps a single roll in a list so the single and ten-draw callers can credit results with
        /// the same loop.
        /// </summary>
        List<ItemGt> onceDrawLogic(int gtOrGf, int costType)
        {
            List<ItemGt> itemGts = new List<ItemGt>();
            ItemGt itemGt = randByGL(gtOrGf, costType);
            itemGts.Add(itemGt);
            return itemGts;
        }

        /// <summary>
        /// For costType 1, each ten-draw advances drawCountXY before rolling. When the counter
        /// reaches drawGiveCount, it is reduced by drawGiveCount and the batch is checked for a
        /// type 1000 item of lv 4 or more.
        /// </summary>
        List<ItemGt> tenDrawLogic(int gtOrGf, int costType)
        {
            if (costType == 1)
            {
                m_drawCardModel.drawCountXY++;
            }
            List<ItemGt> itemGts = new List<ItemGt>();
            for (int i = 0; i < 10; i++)
            {
                ItemGt itemGt = randByGL(gtOrGf, costType);
                itemGts.Add(itemGt);
            }
            if (costType == 1 && m_drawCardModel.drawCountXY >= m_configModel.drawGiveCount)
            {
                m_drawCardModel.drawCountXY -= m_configModel.drawGiveCount;
                bool isHad = false;
                foreach (var item in itemGts)
                {
                    // Gf pool entries have type 1100 or 1200, so none of them passes this check.
                    if (item.itemGt.lv >= 4 && item.itemGt.type == 1000)
                    {
                        isHad = true;
                        break;
                    }
                }
                // If no such item is present, the first result is dropped and a lv 4 non-page item
                // from randGTGF is inserted. Range's upper bound is exclusive, so with nine items
                // left the index is 0 to 8 and the new item never lands last. Example: with
                // drawGiveCount 5, the fifth costType 1 ten-draw triggers this and leaves
                // drawCountXY at 0.
                if (!isHad)
                {
                    ItemGt itemGt = new ItemGt();
                    itemGt.itemGt = randGTGF(gtOrGf, 4,false);
                    itemGt.ItemwNum = 1;
                    itemGts.RemoveAt(0);
                    itemGts.Insert(UnityEngine.Random.Range(0, itemGts.Count), itemGt);
                }
            }
            return itemGts;
        }

        /// <summary>
        /// Each roll sends two DAILY_TASK_INFO_SEND events, so a ten-draw sends twenty. The weight
        /// array is picked by costType and by whether gtOrGf is 1; costType 2 keeps it empty and
        /// returns null. The index GLRand.Rand returns selects a case in GetItemByTypeLS or
        /// GetItemByTypeXY, so the config arrays' lengths and those cases must line up.
        /// </summary>
        ItemGt randByGL(int gtOrGf, int costType)
        {
            dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 50011);
            dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40021);
            float[] gls = new float[] { };
            switch (costType)
            {
                case 0:
                    gls = gtOrGf == 1 ? m_configModel.drawGtGl1 : m_configModel.drawGfGl1;
                    break;
                case 1:
                    gls = gtOrGf == 1 ? m_configModel.drawGtGl2 : m_configModel.drawGfGl2;
                    break;
                case 2:
                    break;
                default:
                    break;
            }

            int type = GLRand.Rand(gls); // 决定类型概率
            switch (costType)
            {
                case 0:
                    return GetItemByTypeLS(gtOrGf, type);
                case 1:
                    return GetItemByTypeXY(gtOrGf, type);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps the rolled index: 0 and 1 give fixed items; 2 and 3 give lv 1 and lv 2 pages; 4 and
        /// 5 give lv 1 and lv 2 non-page items; 6 and 7 give a fixed item in a quantity from
        /// Random.Range(10,30), that is 10 to 29. Any other index gives null.
        /// </summary>
        private ItemGt GetItemByTypeLS(int gtOrGf, int type)
        {
            switch (type)
            {
                case 0: return new ItemGt { itemGt = m_configModel.ItemVODic[801009], ItemwNum = 1 };
                case 1: return new ItemGt { itemGt = m_configModel.ItemVODic[801010], ItemwNum = 1 };
                case 2: return new ItemGt { itemGt = randGTGF(gtOrGf, 1), ItemwNum = 1 };
                case 3: return new ItemGt { itemGt = randGTGF(gtOrGf, 2), ItemwNum = 1 };
                case 4: return new ItemGt { itemGt = randGTGF(gtOrGf, 1,false), ItemwNum = 1 };
                case 5: return new ItemGt { itemGt = randGTGF(gtOrGf, 2,false), ItemwNum = 1 };
                case 6: return new ItemGt { itemGt = m_configModel.ItemVODic[112001], ItemwNum = UnityEngine.Random.Range(10,30) };
                case 7: return new ItemGt { itemGt = m_configModel.ItemVODic[112002], ItemwNum = UnityEngine.Random.Range(10,30) };
                default: return null;
            }
        }
        /// <summary>
        /// 0 gives a fixed item, 1 to 3 non-page items of lv 1 to 3, and 4 a fixed item in a
        /// quantity of 10 to 29. Index 5 is the only case here that yields lv 4.
        /// </summary>
        private ItemGt GetItemByTypeXY(int gtOrGf, int type)
        {
            switch (type)
            {
                case 0: return new ItemGt { itemGt = m_configModel.ItemVODic[801011], ItemwNum = 1 };
                case 1: return new ItemGt { itemGt = randGTGF(gtOrGf, 1,false), ItemwNum = 1 };
                case 2: return new ItemGt { itemGt = randGTGF(gtOrGf, 2,false), ItemwNum = 1 };
                case 3: return new ItemGt { itemGt = randGTGF(gtOrGf, 3,false), ItemwNum = 1 };
                case 4: return new ItemGt { itemGt = m_configModel.ItemVODic[112003], ItemwNum = UnityEngine.Random.Range(10, 30) };
                case 5: return new ItemGt { itemGt = randGTGF(gtOrGf, 4,false), ItemwNum = 1 };
                default: return null;
            }
        }

        // 按类型随机   type 等品级        isPage 是否残页
        public ItemVO randGTGF(int gtOrGf, int type, bool isPage = true)
        {
            // Picks uniformly from GetPool's list. For an empty pool Range(0,0) returns 0, and
            // indexing the empty list throws ArgumentOutOfRangeException.
            List<ItemVO> newPool = GetPool(gtOrGf, type, isPage);
            return newPool[UnityEngine.Random.Range(0, newPool.Count)];
        }

        #region 获取卡池

        /// <summary>
        /// Builds a fresh candidate list on each call. Pool-B entries come first, and only those
        /// whose gtId or gfId is in DaDianModel's get list; then every pool-A entry follows. Both
        /// are filtered by lv equal to type and by type code: 1300 or 1200 when isPage, 1000 or
        /// 1100 otherwise. Any gtOrGf other than 1 or 2 gives an empty list.
        /// </summary>
        private List<ItemVO> GetPool(int gtOrGf, int type, bool isPage = true)
        {
            Debug.Log($"总卡池----1功体/2功法：{gtOrGf} , 1黄2玄3地4天：{type}, 是否残页：{isPage}");
            List<ItemVO> newPool = new List<ItemVO>();
            if (gtOrGf == 1)
            {
                foreach (var vo in m_drawCardModel.gtDrawPoolB)
                {
                    if (m_ddModel.gtGetList.Contains(vo.gtId) && vo.lv == type)
                    {
                        if (!isPage && vo.type == 1000) //（功体）
                        {
                            newPool.Add(vo);
                        }
                        else if (isPage && vo.type == 1300) //（功体残页）
                        {
                            newPool.Add(vo);
                        }
                    }
                }
                showLog("卡池B（功体）", newPool);
                foreach (var vo in m_drawCardModel.gtDrawPoolA)
                {
                    if (vo.lv == type)
                    {
                        if (!isPage && vo.type == 1000) //（功体）
                        {
                            newPool.Add(vo);
                        }
                        else if (isPage && vo.type == 1300) //（功体残页）
                        {
                            newPool.Add(vo);
                        }
                    }
                }
            }
            else if (gtOrGf == 2)
            {
                foreach (var vo in m_drawCardModel.gfDrawPoolB)
                {
                    if (m_ddModel.gfGetList.Contains(vo.gfId) && vo.lv == type)
                    {
                        if (!isPage && vo.type == 1100) //（功法）
                        {
                            newPool.Add(vo);
                        }
                        else if (isPage && vo.type == 1200) //（功法残页）
                        {
                            newPool.Add(vo);
                        }
                    }
                }
                showLog("卡池B（功法）", newPool);
                foreach (var vo in m_drawCardModel.gfDrawPoolA)
                {
                    if (vo.lv == type)
                    {
                        if (!isPage && vo.type == 1100) //（功法）
                        {
                            newPool.Add(vo);
                        }
                        else if (isPage && vo.type == 1200) //（功法残页）
                        {
                            newPool.Add(vo);
                        }
                    }
                }
            }

            showLog("总卡池", newPool);
            return newPool;
        }

        /// <summary>
        /// Joins names with a trailing ", " after each one, including the last.
        /// </summary>
        private void showLog(string pre, List<ItemVO> newPool)
        {
            string str = "";
            foreach (var vo in newPool)
            {
                str += vo.name + ", ";
            }
            Debug.Log(pre + "----" + str);
        }

        /// <summary>
        /// Builds the list the preview UI shows. For gtOrGf 1, it leaves out entries of lv 4 or
        /// more and lv 3 type 1300 entries, taking pool A then pool B; for gtOrGf 2 every entry is
        /// kept. isLock is set on the pool-B ItemVO objects themselves, so the flag stays on the
        /// shared pool entries after this returns.
        /// </summary>
        public List<ItemVO> GetPreviewData(int gtOrGf)
        {
            List<ItemVO> itemVOs = new List<ItemVO>();
            if (gtOrGf == 1)
            {
                foreach (var vo in m_drawCardModel.gtDrawPoolA)
                {
                    if (vo.lv >= 4)
                    {
                        continue;
                    }
                    if (vo.type == 1300 && vo.lv == 3)
                    {
                        continue;
                    }
                    itemVOs.Add(vo);
                }
                foreach (var vo in m_drawCardModel.gtDrawPoolB)
                {
                    if (vo.lv >= 4)
                    {
                        continue;
                    }
                    if (vo.type == 1300 && vo.lv == 3)
                    {
                        continue;
                    }
                    vo.isLock = !m_ddModel.gtGetList.Contains(vo.gtId);
                    itemVOs.Add(vo);
                }
            }
            else if (gtOrGf == 2)
            {
                foreach (var vo in m_drawCardModel.gfDrawPoolA)
                {
                    itemVOs.Add(vo);
                }

                foreach (var vo in m_drawCardModel.gfDrawPoolB)
                {
                    vo.isLock = !m_ddModel.gfGetList.Contains(vo.gfId);
                    itemVOs.Add(vo);
                }
            }

            // 降序
            itemVOs.Sort((x, y) =>
            {
                if (x.lv > y.lv) return -1;
                else if (x.lv < y.lv) return 1;
                else
                {
                    if (x.type > y.type) return -1;
                    else if (x.type < y.type) return 1;
                }
                return 0;
            });
            // The six fixed ids are appended after sorting, so they always sit at the end in this
            // order.
            int[] ids = new int[] { 112001, 112002, 801009, 801010, 801011, 112003 };
            foreach (var itemId in ids)
            {
                ItemVO itemVO = m_configModel.ItemVODic[itemId];
                itemVOs.Add(itemVO);
            }
            return itemVOs;
        }

        /// <summary>
        /// Returns an ItemVO directly: cases 0 to 3 give pages of lv 1 to 4, and 4 to 7 give
        /// non-page items of lv 1 to 4. Like randByGL, it sends the two daily-task events on every
        /// call.
        /// </summary>
        ItemVO randByGL_OLD(int gtOrGf, int costType)
        {
            dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 50011);
            dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40021);
            
            float[] gls = new float[] { };
            if (costType == 0)
            {
                gls = gtOrGf == 1 ? m_configModel.drawGtGl1 : m_configModel.drawGfGl1;
            }
            else if (costType == 1)
            {
                gls = gtOrGf == 1 ? m_configModel.drawGtGl2 : m_configModel.drawGfGl2;

            }
            else
            {

            }
            // 决定类型概率
            int type = GLRand.Rand(gls); // 0, 1, 2, 3, 4, 5, 6, 7
            switch (type)
            {
                case 0: return randGTGF(gtOrGf, 1); // 黄 残页
                case 1: return randGTGF(gtOrGf, 2); // 玄 残页
                case 2: return randGTGF(gtOrGf, 3); // 地 残页
                case 3: return randGTGF(gtOrGf, 4); // 天 残页
                case 4: return randGTGF(gtOrGf, 1,false); // 黄 功体
                case 5: return randGTGF(gtOrGf, 2,false); // 玄 功体
                case 6: return randGTGF(gtOrGf, 3,false); // 地 功体
                case 7: return randGTGF(gtOrGf, 4,false); // 天 功体
                default: return null;
            }
        }
        #endregion
        /// <summary>
        /// Writes ten DrawCardModel fields as JSON into DrawCardInfo.ExInfo, serializes it as the
        /// Body of a Packet with CmdSaveDrawCard, and sends the bytes over the websocket.
        /// DayDrawCardCount and the pools are not part of this payload.
        /// </summary>
        public void SaveInfo()
        {
            DrawCardInfo info = new DrawCardInfo();
            JsonData json = new JsonData();
            json["GtLSFreeDrawTime"] = m_drawCardModel.GtLSFreeDrawTime;
            json["GtXYFreeDrawTime"] = m_drawCardModel.GtXYFreeDrawTime;
            json["GfLSFreeDrawTime"] = m_drawCardModel.GfLSFreeDrawTime;
            json["GfXYFreeDrawTime"] = m_drawCardModel.GfXYFreeDrawTime;
            json["drawCountXY"] = m_drawCardModel.drawCountXY;
            json["LSTenFreeTime"] = m_drawCardModel.LSTenFreeTime;
            json["XYTenFreeTime"] = m_drawCardModel.XYTenFreeTime;
            json["LSTenFreeCount"] = m_drawCardModel.LSTenFreeCount;
            json["XYTenFreeCount"] = m_drawCardModel.XYTenFreeCount;
            json["GtJiFen"] = m_drawCardModel.GtJiFen;
            info.ExInfo = json.ToJson();
            byte[] body = info.ToByteArray();
            Debug.Log("DrawCard---保存 抽卡数据:" + info.ExInfo);
            byte[] bytes = new Packet { Command = Command.CmdSaveDrawCard, Body = ByteString.CopyFrom(body) }.ToByteArray();
            webSocketService.sendMsg(bytes);
        }

        /// <summary>
        /// Adds count to DayDrawCardCount and informs the adventure model once for each of the
        /// thresholds 1, 5, 10, 20 and 30 that the total crosses. Example: going from 3 to 13
        /// crosses 5 and 10, calling InformAdventureAll with 505 and then 510.
        /// </summary>
        private void TriggerAdventure(int count)
        {
            int oldCount = m_drawCardModel.DayDrawCardCount;
            m_drawCardModel.DayDrawCardCount += count;

            AdventureUtil(1, oldCount, m_drawCardModel.DayDrawCardCount);
            AdventureUtil(5, oldCount, m_drawCardModel.DayDrawCardCount);
            AdventureUtil(10, oldCount, m_drawCardModel.DayDrawCardCount);
            AdventureUtil(20, oldCount, m_drawCardModel.DayDrawCardCount);
            AdventureUtil(30, oldCount, m_drawCardModel.DayDrawCardCount);
        }

        private void AdventureUtil(int targetCount, int oldCount, int newCount)
        {
            // The strict oldCount < targetCount test means a threshold already reached is not
            // reported again on later draws.
            if (oldCount < targetCount && newCount >= targetCount)
            {
                _adventureModel.InformAdventureAll(500 + targetCount, 0);
            }
        }

        // 是否有免费次数

        public bool IsOneLsFree()
        {
            // Checks only the gtOrGf 1 costType 0 timestamp slot.
            return IsFree(1, 0);
        }

        public bool IsTenLsFree()
        {
            // Count-based rather than timed, and the count is shared across both gtOrGf values.
            return m_drawCardModel.LSTenFreeCount < m_configModel.tenFreeCount;
        }

        public bool IsOneXyFree()
        {
            return IsFree(1, 1);
        }

        public bool IsTenXyFree()
        {
            // Same count rule as IsTenLsFree, applied to the costType 1 counter.
            return m_drawCardModel.XYTenFreeCount < m_configModel.tenFreeCount;
        }

        public bool IsHasFree()
        {
            // Returns true if any one of the four checks passes, stopping at the first that does.
            return IsOneLsFree() || IsTenLsFree() || IsOneXyFree() || IsTenXyFree();
        }
    }
}
