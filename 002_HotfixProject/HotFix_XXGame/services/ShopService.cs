/*
 * Builds randomized goods lists for four shops, keyed by the ShopModel constants N_LIN, N_XIAN,
 * N_JI and N_GONG, caches them in ShopModel and notifies registered UI handlers. GetShopGoods
 * first clears expired data through JudgeUpdateTime, reuses cached goods when there are any, and
 * otherwise calls UpdateShopGoods. UpdateShopGoods rolls new goods from cached pit configuration,
 * or asks the server for that configuration over the WebSocket service. The server reply reaches
 * netDataHandler, fills the configuration tables in InitShopCfg and then rolls goods for the shop
 * held in SelectShopId, so that field carries the caller's choice across the asynchronous round
 * trip. Each roll ends in GenerateShopInfo, which saves goods locally, sends refresh counters and
 * timers to the server, and updates the UI.
 */
using System.Collections.Generic;
using ILRuntimeMVCS;
using LitJson;
using UnityEngine;
using Google.Protobuf;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.services
{
    public class ShopService : MVCSService, INetDataHandler
    {
        /// <summary>
        /// Key under which this service is looked up, in the same way init looks up the other
        /// services by their NAME fields.
        /// </summary>
        public static string NAME = "ShopService";
        WebSocketService _webSocketService;
        DrawCardService _drawCardService;
        NewRoleService _newRoleService;

        /// <summary>
        /// Holds IShopBackHandlerToUI instances as plain objects; updateUIHandler casts each one
        /// back. Registering a handler twice makes it receive two callbacks, and each logoutUI call
        /// removes one occurrence.
        /// </summary>
        List<object> _uiList = new List<object>();
        ShopModel _shopModel;
        GameModel _gameModel;
        ConfigModel _configModel;
        CastingModel _castingModel;
        DrawCardModel _drawCardModel;
        /// <summary>
        /// Resolves the services and models this class depends on. Registering for network packets
        /// comes last, so every field netDataHandler and InitShopCfg read is already set before a
        /// reply can arrive.
        /// </summary>
        protected override void init()
        {
            _webSocketService = (WebSocketService)getService(WebSocketService.NAME);
            _drawCardService = (DrawCardService)getService(DrawCardService.NAME);
            _newRoleService = (NewRoleService)getService(NewRoleService.NAME);
            _shopModel = getModel(ShopModel.NAME) as ShopModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _drawCardModel = getModel(DrawCardModel.NAME) as DrawCardModel;
            _castingModel = getModel(CastingModel.NAME) as CastingModel;
            _webSocketService.register(this);
            
        }
        
        public void registerUI(IShopBackHandlerToUI i)
        {
            _uiList.Add(i);
        }
        public void logoutUI(IShopBackHandlerToUI i)
        {
            _uiList.Remove(i);
        }
        /// <summary>
        /// Calls updateShopUIHandler on every registered handler in registration order and skips
        /// null entries. It runs after both cached and freshly rolled goods, so the UI reads the
        /// current state from ShopModel.
        /// </summary>
        void updateUIHandler()
        {
            for (int i = 0; i < _uiList.Count; i++)
            {
                if (_uiList[i] != null)
                    ((IShopBackHandlerToUI)_uiList[i]).updateShopUIHandler();
            }
        }

        /// <summary>
        /// 刷新商店商品数据
        /// </summary>
        /// <param name="shopId">商店Id</param>
        /// <param name="isAuto">是否自动刷新</param>
        public void UpdateShopGoods(int shopId, bool isAuto = true)
        {
            Debug.Log($"Shop---刷新商店【{shopId}】商品，isAuto：{isAuto}");
            _shopModel.SelectShopId = shopId;

            //非自动刷新需要判断仙玉数量
            if (!isAuto)
                if (!JudgeUpdateCost(shopId))
                    return;
            
            //本地有数据时，刷新时不再向服务端请求 用本地商店配置刷新商店内容
            if (_shopModel.GoodsKindDic.Count != 0)
            {
                switch (shopId)
                {
                    case ShopModel.N_LIN:
                        if (_shopModel.LSShopCfgDic.Count != 0)
                        {
                            UpdateShopInfo(_shopModel.SelectShopId);
                            return;
                        }
                        break;
                    case ShopModel.N_XIAN:
                        if (_shopModel.XYShopCfgDic.Count != 0)
                        {
                            UpdateShopInfo(_shopModel.SelectShopId);
                            return;
                        }
                        break;
                    case ShopModel.N_JI:
                        if (_shopModel.JFShopCfgDic.Count != 0)
                        {
                            UpdateShopInfo(_shopModel.SelectShopId);
                            return;
                        }
                        break;
                    case ShopModel.N_GONG:
                        if (_shopModel.GFShopCfgDic.Count != 0)
                        {
                            UpdateShopInfo(_shopModel.SelectShopId);
                            return;
                        }
                        break;
                    default:
                        break;
                }
            }
            
            //无数据向服务端请求商店配置
            GetShopCfg();
        }

        /// <summary>
        /// 判断是否可以刷新商店并计算刷新消耗
        /// </summary>
        /// <param name="shopId">商店Id</param>
        /// <returns></returns>
        private bool JudgeUpdateCost(int shopId)
        {
            //计算商店刷新消耗
            switch (shopId)
            {
                case ShopModel.N_LIN:
                    int lsCount = GetUpdateNeed(shopId);
                    if (_gameModel.rmb >= lsCount)
                    {
                        _gameModel.rmb -= lsCount;
                        _shopModel.UpdateCountLS++;
                    }
                    else
                    {
                        //提示仙玉不足
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "仙玉数量不足！");
                        return false;
                    }
                    break;
                case ShopModel.N_XIAN:
                    int xyCount = GetUpdateNeed(shopId);
                    if (_gameModel.rmb >= xyCount)
                    {
                        _gameModel.rmb -= xyCount;
                        _shopModel.UpdateCountXY++;
                    }
                    else
                    {
                        //提示仙玉不足
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "仙玉数量不足！");
                        return false;
                    }
                    break;
                case ShopModel.N_GONG:
                    int ggCount = GetUpdateNeed(shopId);         
                    if (_gameModel.rmb >= ggCount)
                    {
                        _gameModel.rmb -= ggCount;
                        _shopModel.UpdateCountGF++;
                    }
                    else
                    {
                        //提示仙玉不足
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "仙玉数量不足！");
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// 获取商店刷新所需仙玉数量
        /// </summary>
        /// <param name="shopId">商店Id</param>
        /// <returns></returns>
        public int GetUpdateNeed(int shopId)
        {
            switch (shopId)
            {
                case ShopModel.N_LIN:
                    return _configModel.UpdateLSShop[_shopModel.UpdateCountLS];
                case ShopModel.N_XIAN:
                    return _configModel.UpdateXYShop[_shopModel.UpdateCountXY];
                case ShopModel.N_JI:
                    return 0;
                case ShopModel.N_GONG:
                    return _configModel.UpdateGFShop[_shopModel.UpdateCountGF];
                default:
                    return 0;
            }  
        }

        /// <summary>
        /// 判断是否能够刷新商店
        /// </summary>
        /// <param name="shopId">商店Id</param>
        public bool JudgeCanUpdateShop(int shopId)
        {
            switch (shopId)
            {
                case ShopModel.N_LIN:
                    return _shopModel.UpdateCountLS < _configModel.UpdateLSShop.Length;
                case ShopModel.N_XIAN:
                    return _shopModel.UpdateCountXY < _configModel.UpdateXYShop.Length;
                case ShopModel.N_JI:
                    return true;
                case ShopModel.N_GONG:
                    return _shopModel.UpdateCountGF < _configModel.UpdateGFShop.Length;
                default:
                    return true;
            }
        }

        /// <summary>
        /// 获取商店商品数据
        /// </summary>
        public void GetShopGoods(int shopId)
        {
            Debug.Log($"Shop---获取商店【{shopId}】商品");
            JudgeUpdateTime(shopId);
            _shopModel.SelectShopId = shopId;
            switch (shopId)
            {
                case ShopModel.N_LIN:
                    if (_shopModel.LinShiShopDic.Count != 0)
                    {
                        updateUIHandler();
                        return;
                    }
                        
                    break;
                case ShopModel.N_XIAN:
                    if (_shopModel.XianYuShopDic.Count != 0)
                    {
                        updateUIHandler();
                        return;
                    }
                        
                    break;
                case ShopModel.N_JI:
                    if (_shopModel.JiFenShopDic.Count != 0)
                    {
                        updateUIHandler();
                        return;
                    }
                        
                    break;
                case ShopModel.N_GONG:
                    if (_shopModel.GongFaShopDic.Count != 0)
                    {
                        updateUIHandler();
                        return;
                    }
                        
                    break;
                default:
                    break;
            }
            //刷新商品存放到Dic中
            UpdateShopGoods(shopId);
        }

        /// <summary>
        /// 判断是否刷新商店
        /// </summary>
        /// <param name="shopId"></param>
        private void JudgeUpdateTime(int shopId)
        {
            if (shopId == ShopModel.N_JI && _shopModel.JFShopUpdateTime <= _gameModel.CurrentServerTime)
            {
                _shopModel.JiFenShopDic.Clear();
                _shopModel.JFShopCfgDic.Clear();
                _shopModel.JFShopUpdateTime = TimeUtil.GetNextHourTime(_gameModel.CurrentServerTime, 8);
                return;
            }
            if (_shopModel.ShopUpdateTime <= _gameModel.CurrentServerTime)
            {
                //商店每天8点刷新
                _shopModel.LinShiShopDic.Clear();
                _shopModel.XianYuShopDic.Clear();
                _shopModel.GongFaShopDic.Clear();
                _shopModel.LSShopCfgDic.Clear();
                _shopModel.XYShopCfgDic.Clear();
                _shopModel.GFShopCfgDic.Clear();
                _shopModel.ShopUpdateTime = TimeUtil.GetNextEightTime(_gameModel.CurrentServerTime);
            }
        }

        /// <summary>
        /// 初始化商店配置，来自服务端
        /// </summary>
        /// <param name="shopCfg"></param>
        private void InitShopCfg(Xiuxian.Zhangmen.Road.AckGetStoreConfig shopCfg)
        {
            Debug.Log("Shop---服务端下发配置 初始化商店配置。");

            _shopModel.GoodsKindDic.Clear();
            _shopModel.LSShopCfgDic.Clear();
            _shopModel.XYShopCfgDic.Clear();
            _shopModel.JFShopCfgDic.Clear();
            _shopModel.GFShopCfgDic.Clear();

            foreach (Xiuxian.Zhangmen.Road.GoodsKind kind in shopCfg.Kinds)
            {
                List<GoodsItemVO> kindGoods = new List<GoodsItemVO>();
                foreach (Xiuxian.Zhangmen.Road.GoodsItem item in kind.Items)
                {
                    kindGoods.Add(new GoodsItemVO
                    {
                        itemId = item.ItemId,
                        price = item.Price,
                        quantity = item.Quantity,
                        chance = item.Chance,
                        discount = item.Discount,
                        buyCount = item.BuyCount,
                        costId = item.CostId
                    });
                }
                _shopModel.GoodsKindDic[kind.KindId] = kindGoods;
            }
            //shop//
            foreach (Xiuxian.Zhangmen.Road.StorePit pit in shopCfg.Pits)
            {
                List<PitItemVO> shopPit = new List<PitItemVO>();
                foreach (Xiuxian.Zhangmen.Road.PitItem item in pit.Items)
                {
                    PitItemVO itemVO = new PitItemVO();
                    itemVO.kindId = item.KindId;
                    itemVO.chance = item.Chance;
                    shopPit.Add(itemVO);
                }
                switch (pit.StoreId)
                {
                    case 1:
                        _shopModel.LSShopCfgDic[pit.PitId] = shopPit;
                        break;
                    case 2:
                        _shopModel.XYShopCfgDic[pit.PitId] = shopPit;
                        break;
                    case 3:
                        _shopModel.JFShopCfgDic[pit.PitId] = shopPit;
                        break;
                    case 4:
                        _shopModel.GFShopCfgDic[pit.PitId] = shopPit;                       
                        break;
                    default:
                        break;
                }
            }
            UpdateShopInfo(_shopModel.SelectShopId);
        }
        
        /// <summary>
        /// 更新商店商品数据
        /// </summary>
        /// <param name="shopId">根据配置读取对应的商店生成商品(1、2、3、4)</param>
        private void UpdateShopInfo(int shopId)
        {
            Debug.Log($"Shop---根据 shopid：【{shopId}】 生成商店信息。");
            switch (shopId)
            {
                case ShopModel.N_LIN:
                    GenerateShopInfo(_shopModel.LSShopCfgDic, _shopModel.LinShiShopDic, ShopModel.N_LIN);
                    break;
                case ShopModel.N_XIAN:
                    GenerateShopInfo(_shopModel.XYShopCfgDic, _shopModel.XianYuShopDic, ShopModel.N_XIAN);
                    break;
                case ShopModel.N_JI:
                    GenerateShopInfo(_shopModel.JFShopCfgDic, _shopModel.JiFenShopDic, ShopModel.N_JI);
                    break;
                case ShopModel.N_GONG:
                    GenerateShopInfo(_shopModel.GFShopCfgDic, _shopModel.GongFaShopDic, ShopModel.N_GONG);
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Rolls one goods entry per pit, visiting pits in the configuration dictionary's
        /// enumeration order. Keys and item.id come from a counter that advances only on a
        /// successful roll, so keys always run 0..n-1 without gaps, which DicToJson depends on.
        /// Example: with five pits where the third roll returns null, the keys are 0 to 3. The
        /// target table is cleared first and filled as it goes, so RandGtItemId sees the goods
        /// rolled so far. Saving is skipped when nothing was rolled, but the UI is notified either
        /// way.
        /// </summary>
        private void GenerateShopInfo(Dictionary<int, List<PitItemVO>> shopCfgDic, Dictionary<int, GoodsItemVO> shopDic, int shopId)
        {
            shopDic.Clear();

            int count = 0;
            foreach (var pitList in shopCfgDic.Values)
            {
                GoodsItemVO item = RandOneGoods(pitList, shopId, shopDic);
                if (item != null)
                {
                    item.id = count;
                    shopDic[count] = item;
                    count++;
                }
            }
            
            if (shopDic.Count != 0)
                SaveShopInfo();
            updateUIHandler();
        }

        /// <summary>
        /// 根据概率随机一个物品，（随机条件：两次随机）
        /// 第一次根据编表表对应坑位的（分类概率）随机一个物品类型
        /// 第二次在选出的类型里随机一个物品
        /// 第三次处理问题：生成的物品是否有效
        /// </summary>
        /// <param name="pitList">随机池子匹配的坑位</param>
        /// <param name="shopId">商店Id</param>
        /// <param name="shopDic">已生成的商店商品</param>
        /// <returns></returns>
        private GoodsItemVO RandOneGoods(List<PitItemVO> pitList, int shopId, Dictionary<int, GoodsItemVO> shopDic)
        {
            //第一次随机 根据分类概率随机一次种类索引，从而随机到一种类型；
            List<float> randKindList = new List<float>();
            foreach (var kindItem in pitList)
            {
                randKindList.Add(kindItem.chance);
            }
            int firstRandNum = GLRand.Rand(randKindList);
            //分类
            int kindId = pitList[firstRandNum].kindId;
            List<GoodsItemVO> momList = _shopModel.GoodsKindDic[kindId];

            //第二次随机 随机一种类型中的物品；
            List<float> randItemList = new List<float>();
            foreach (var item in momList)
            {
                randItemList.Add(item.chance);
            }
            int secondRandNum = GLRand.Rand(randItemList);
            GoodsItemVO itemVo = momList[secondRandNum];
            int itemId = itemVo.itemId;
            int price = itemVo.price;

            //处理封装随机结果，通过随机id下的类型获得物品；
            //随机装备
            if (kindId == 10 || kindId == 11 ||
                kindId == 110 || kindId == 111)
            {
                itemId = RandZbItemId(kindId);
                if (itemId == -1)
                {
                    Debug.LogError($"-----商店：{shopId}，随机装备（异常！）：kindId：{kindId}，" +
                        $"弟子最高境界：{_newRoleService.CurMaxJJ}， tip：分神是5");
                    return null;
                }
                    
                //装备价格随品级变动以策划表为标准
                price = GetZbPrice(itemId);
            }

            //随机功法
            if (kindId / 100 == 2)
            {
                int rand_pz = itemVo.itemId;
                itemId = RandGfItemId(rand_pz);
                if (itemId == -1)
                {
                    Debug.LogError($"-----功法商店随机功法（异常！）：kindId：{kindId}，品阶：{rand_pz}");
                    return null;
                }
                else
                {
                    Debug.Log($"------功法商店随机功法（正常！）：kindId：{kindId}， 品阶：{rand_pz}，" +
                        $"功法id：{itemId}， 名称：{_configModel.ItemVODic[itemId].name}");
                }
            }

            //随机功体
            if (kindId / 100 == 3)
            {
                itemId = RandGtItemId(itemVo, shopDic);
                if (itemId == -1)
                {
                    Debug.LogError($"------积分商店随机功体（异常！）：kindId：{kindId}，品阶：{itemVo.itemId}");
                    return null;
                }
                else
                    Debug.Log($"------积分商店随机功体（正常！）：kindId：{kindId}， 品阶：{itemVo.itemId}，" +
                        $"功体id：{itemId}， 名称：{_configModel.ItemVODic[itemId].name}");
            }

            // A new object is built so that GenerateShopInfo assigning id does not write into the
            // shared GoodsKindDic entries. The remaining purchase count starts at the configured
            // buyCount.
            GoodsItemVO resultGoodsItem = new GoodsItemVO()
            {
                itemId = itemId,
                shopId = shopId,
                price = price,
                quantity = itemVo.quantity,
                chance = itemVo.chance,
                discount = itemVo.discount,
                remained = itemVo.buyCount,
                costId = itemVo.costId,
                buyCount = itemVo.buyCount
            };
            return resultGoodsItem;
        }
        
        /// <summary>
        /// 随机装备物品 装备与炼器境界直接相关
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        private int RandZbItemId(int kind)
        {
            int jj = 0;
            if (kind == 10)     //同境界
            {
                jj = _newRoleService.CurMaxJJ;
                jj = Mathf.Min(jj, 5);
            }
            else if (kind == 11)    //高一阶
            {
                jj = _newRoleService.CurMaxJJ + 1;
                jj = Mathf.Min(jj, 5);
            }
            else if (kind == 110)   //同境界
            {
                jj = _newRoleService.CurMaxJJ;
                jj = Mathf.Min(jj, 9);
                //分神及以下炼不出精等级的装备
                if (jj <= 5)
                    return -1;
            }
            else if (kind == 111)   //高一阶
            {
                jj = _newRoleService.CurMaxJJ + 1;
                jj = Mathf.Min(jj, 9);
                //分神及以下炼不出精等级的装备
                if (jj <= 5)
                    return -1;
            }

            // Random.Range with int arguments excludes the maximum, so the equipment type is 1 to
            // 4.
            int item_type = UnityEngine.Random.Range(1, 5);
            // The weighted pick returns a 0-based index, so the quality passed on is item_pz + 1,
            // making it 1-based.
            int item_pz = GLRand.Rand(_configModel.shopZbPinzhi);

            //根据配置表随机装备
            int[] idArr = _castingModel.GetItemIDArr(item_type, jj, item_pz + 1);
            if(idArr.Length == 0)
            {
                Debug.LogError($"根据条件未随机到装备：装备类型：{item_type}，炼器弟子境界：{jj}，装备品质：{item_pz + 1}");
                return -1;
            }
                
            // Picks uniformly among the matching ids. An empty result returns -1 above, which
            // RandOneGoods turns into a skipped pit.
            int ret_item = idArr[UnityEngine.Random.Range(0, idArr.Length)];
            Debug.Log($"------商店随机装备：装备类型：{item_type}，炼器弟子境界：{jj}，装备品质：{item_pz + 1}，"+
                $"装备id：{ret_item}， 名称：{_configModel.ItemVODic[ret_item].name}");
            return ret_item;
        }

        /// <summary>
        /// 根据物品ID获取对应装备的价格----装备价格走策划表配置
        /// </summary>
        /// <param name="itemId">物品ID</param>
        /// <returns>物品价格</returns>
        private int GetZbPrice(int itemId)
        {
            ItemVO itemVo = _configModel.ItemVODic[itemId];
            //类型对应炼制境界     装备对应品阶
            int price = _configModel.zbPriceDic[itemVo.childType][itemVo.lv - 1];
            Debug.Log($"装备名称：{itemVo.name}， id：{itemId}，装备价格：{price} 弟子炼制境界：{itemVo.childType}, 装备品阶：{itemVo.lv}");
            return price;
        }

        /// <summary>
        /// 根据功体品阶随机功体
        /// </summary>
        /// <param name="goodsItemVo">随机出来的物品（功体） 得到品阶</param>
        /// <param name="shopDic">放商店商品数据的字典 当前只用来检查 有无重复的功体id</param>
        /// <returns></returns>
        private int RandGtItemId(GoodsItemVO goodsItemVo, Dictionary<int, GoodsItemVO> shopDic)
        {
            int rand_pz = goodsItemVo.itemId;

            //从对应品阶的功体池中随机一个功体
            List<int> poolA = _drawCardModel.gtBookDrawPoolA[rand_pz];
            List<int> existList = new List<int>();
            foreach (int item in poolA)
            {
                existList.Add(item);
            }
            //防重
            List<int> checkList = new List<int>();
            foreach (var item in shopDic.Values)
            {
                checkList.Add(item.itemId);
            }
            foreach (int item in checkList)
            {
                if (existList.Contains(item))
                {
                    existList.Remove(item);
                }
            }
            if (existList.Count == 0)
            {
                return -1;
            }
            else
            {
                return existList[UnityEngine.Random.Range(0, existList.Count)];
            }
        }

        /// <summary>
        /// 根据功法品阶随机功法
        /// </summary>
        /// <param name="type">随机出来的物品（功法） 得到品阶</param>
        /// <returns></returns>
        private int RandGfItemId(int type)
        {
            ItemVO pickItem = null;
            if (type == 1)
            {
                pickItem = _drawCardService.randGTGF(1, 1, false);
            }
            else if (type == 2)
            {
                pickItem = _drawCardService.randGTGF(1, 2, false);
            }
            else if (type == 3)
            {
                pickItem = _drawCardService.randGTGF(1, 3, false);
            }
            else if (type == 4)
            {
                pickItem = _drawCardService.randGTGF(1, 4, false);
            }
            else if (type == 5)
            {
                pickItem = _drawCardService.randGTGF(1, 1, true);
            }
            else if (type == 6)
            {
                pickItem = _drawCardService.randGTGF(1, 2, true);
            }
            else if (type == 7)
            {
                pickItem = _drawCardService.randGTGF(1, 3, true);
            }
            else if (type == 8)
            {
                pickItem = _drawCardService.randGTGF(1, 4, true);
            }
            else if (type == 9)
            {
                pickItem = _drawCardService.randGTGF(2, 1, false);
            }
            else if (type == 10)
            {
                pickItem = _drawCardService.randGTGF(2, 2, false);
            }
            else if (type == 11)
            {
                pickItem = _drawCardService.randGTGF(2, 3, false);
            }
            else if (type == 12)
            {
                pickItem = _drawCardService.randGTGF(2, 4, false);
            }
            else if (type == 13)
            {
                pickItem = _drawCardService.randGTGF(2, 1, true);
            }
            else if (type == 14)
            {
                pickItem = _drawCardService.randGTGF(2, 2, true);
            }
            else if (type == 15)
            {
                pickItem = _drawCardService.randGTGF(2, 3, true);
            }
            else if (type == 16)
            {
                pickItem = _drawCardService.randGTGF(2, 4, true);
            }

            if (pickItem == null)
                return -1;

            return pickItem.itemId;
        }    

        #region ----协议通信----
        /// <summary>
        /// 向服务端 获取商店配置
        /// </summary>
        private void GetShopCfg()
        {
            Debug.Log("Shop---向服务端 获取商店配置");
            Xiuxian.Zhangmen.Road.Packet packet = new Xiuxian.Zhangmen.Road.Packet();
            packet.Command = Xiuxian.Zhangmen.Road.Command.CmdGetStoreCfg;
            byte[] pkt = packet.ToByteArray();
            _webSocketService.sendMsg(pkt);
        }

        /// <summary>
        /// Called by the WebSocket service for every packet, because init registered this instance.
        /// Only the store configuration reply is parsed here, and all other commands are ignored.
        /// </summary>
        public void netDataHandler(Xiuxian.Zhangmen.Road.Packet pkt)
        {
            Xiuxian.Zhangmen.Road.Command command = pkt.Command;
            switch (command)
            {
                case Xiuxian.Zhangmen.Road.Command.CmdGetStoreCfg:
                    Xiuxian.Zhangmen.Road.AckGetStoreConfig shopCfg = Xiuxian.Zhangmen.Road.AckGetStoreConfig.Parser.ParseFrom(pkt.Body);
                    this.InitShopCfg(shopCfg);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region ----本地数据存储----
        /// <summary>
        /// 保存商店数据
        /// </summary>
        public void SaveShopInfo()
        {
            SaveShopGoods();
            //商品
            JsonData save_data = new JsonData();

            save_data["UpdateCountLS"] = _shopModel.UpdateCountLS;
            save_data["UpdateCountXY"] = _shopModel.UpdateCountXY;
            save_data["UpdateCountJF"] = _shopModel.UpdateCountJF;
            save_data["UpdateCountGF"] = _shopModel.UpdateCountGF;
            save_data["upT"] = _shopModel.ShopUpdateTime;
            save_data["JFupT"] = _shopModel.JFShopUpdateTime;
            save_data["upCT"] = _shopModel.ShopUpdateCountTime;

            Xiuxian.Zhangmen.Road.StoreInfo shopinfo = new Xiuxian.Zhangmen.Road.StoreInfo();
            shopinfo.ExInfo = save_data.ToJson();

            byte[] storeInfoBuff = shopinfo.ToByteArray();
            Xiuxian.Zhangmen.Road.Packet packet = new Xiuxian.Zhangmen.Road.Packet();
            packet.Command = Xiuxian.Zhangmen.Road.Command.CmdSaveStoreInfo;
            packet.Body = Google.Protobuf.ByteString.CopyFrom(storeInfoBuff);
            byte[] pkt = packet.ToByteArray();

            _webSocketService.sendMsg(pkt);
            Debug.Log("Shop---保存 商店数据:" + shopinfo.ExInfo);
        }
        
        /// <summary>
        /// 字典转Json
        /// </summary>
        /// <param name="dic"></param>
        private static JsonData DicToJson(Dictionary<int, GoodsItemVO> dic)
        {
            JsonData jsonDate = new JsonData();
            for (int i = 0; i < dic.Count; i++)
            {
                JsonData item_date = new JsonData();
                item_date["id"] = dic[i].id;
                item_date["itemId"] = dic[i].itemId;
                item_date["p"] = dic[i].price;
                item_date["q"] = dic[i].quantity;
                //服务端加载.xlsx配置的chance和discount小数点后位数过多，反序列化赋值时服务品忽略越位值。
                item_date["c"] = (int)(dic[i].chance * 100);
                item_date["d"] = (int)(dic[i].discount * 100); 
                item_date["r"] = dic[i].remained;
                item_date["sId"] = dic[i].shopId;
                item_date["costId"] = dic[i].costId;
                item_date["bc"] = dic[i].buyCount;
                jsonDate[i + ""] = item_date;
            }
            return jsonDate;
        }

        /// <summary>
        /// Serializes all four goods tables together under one local key, adding each shop's
        /// section only when its JSON text is non-empty.
        /// </summary>
        private void SaveShopGoods()
        {
            //物品
            JsonData lsData = DicToJson(_shopModel.LinShiShopDic);
            JsonData xyData = DicToJson(_shopModel.XianYuShopDic);
            JsonData jfData = DicToJson(_shopModel.JiFenShopDic);
            JsonData ggData = DicToJson(_shopModel.GongFaShopDic);

            JsonData goodsData = new JsonData();
            if (lsData.ToJson() != "")
                goodsData["LingShi"] = lsData;
            if (xyData.ToJson() != "")
                goodsData["XianYu"] = xyData;
            if (jfData.ToJson() != "")
                goodsData["JiFen"] = jfData;
            if (ggData.ToJson() != "")
                goodsData["GongFa"] = ggData;

            LocalData.SetString("SHOP_GOODS", goodsData.ToJson());
        }

        /// <summary>
        /// Returns the stored goods JSON, or an empty string when nothing has been saved.
        /// </summary>
        public string GetLocalShopGoods()
        {
            string shopGoodsStr = LocalData.GetString("SHOP_GOODS", "");
            return shopGoodsStr;
        }

        /// <summary>
        /// Removes the key SaveShopGoods writes. The in-memory goods tables in ShopModel are left
        /// untouched.
        /// </summary>
        public void ClearLocalShopGoods()
        {
            //删除本地数据
            LocalData.DeleteKey("SHOP_GOODS");
        }
        #endregion
    }
}
