/*
 * Holds four shops' goods, per-shop refresh counts and three refresh timestamps, and rebuilds them
 * from two JSON strings. InitData takes the server shop info plus the goods cached by ShopService.
 * It fills the goods dictionaries, then reads the counts, then lets InitUpdateTime compare each
 * timestamp with the game model's server time. Any expired period clears its shop data or zeroes
 * the counts and sets the next deadline. Because of that order, an expired timer can undo data
 * InitData has just loaded. init must run first so the game model is available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using LitJson;
using UnityEngine;

namespace HotFix_XXGame.models
{
    public class ShopModel : MVCSModel
    {
        public new static string NAME = "ShopModel";
        //商店Id：灵石、仙玉、积分、功法
        public const int N_LIN = 1;
        public const int N_XIAN = 2;
        public const int N_JI = 3;
        public const int N_GONG = 4;

        private GameModel gameModel;
        
        /// <summary>
        /// Defaults to N_LIN, the first shop ID.
        /// </summary>
        public int SelectShopId = 1;          //选中的商店Id
        

        /// <summary>
        /// These timestamps are compared against gameModel.serverTime in InitUpdateTime; values at
        /// or below it count as expired.
        /// </summary>
        public int ShopUpdateTime { get; set; }                         //商店刷新时间戳
        public int ShopUpdateCountTime { get; private set; }            //商店刷新次数时间戳
        public int JFShopUpdateTime { get; set; }                       //积分商店刷新时间戳
        /// <summary>
        /// 商店已刷新次数
        /// </summary>
        public int UpdateCountLS;
        /// <summary>
        /// Counts are read from shop info under keys such as "UpdateCountXY" and all reset to 0
        /// together when ShopUpdateCountTime expires.
        /// </summary>
        public int UpdateCountXY;
        public int UpdateCountJF;
        public int UpdateCountGF;
        /// <summary>
        /// 临时商店数据
        /// </summary>
        public Dictionary<int, GoodsItemVO> LinShiShopDic = new Dictionary<int, GoodsItemVO>();
        /// <summary>
        /// 仙玉商店数据
        /// </summary>
        public Dictionary<int, GoodsItemVO> XianYuShopDic = new Dictionary<int, GoodsItemVO>();
        /// <summary>
        /// 积分商店数据
        /// </summary>
        public Dictionary<int, GoodsItemVO> JiFenShopDic = new Dictionary<int, GoodsItemVO>();
        /// <summary>
        /// 功法商店数据
        /// </summary>
        public Dictionary<int, GoodsItemVO> GongFaShopDic = new Dictionary<int, GoodsItemVO>();

        /// <summary>
        /// 各物品折扣价格组数据
        /// </summary>
        public Dictionary<int, List<GoodsItemVO>> GoodsKindDic = new Dictionary<int, List<GoodsItemVO>>();

        /// <summary>
        /// ShopService实例化
        /// </summary>
        private ShopService ShopService
        {
            // Looked up in the shared service dictionary on every access rather than stored.
            get
            {
                return (ShopService)ILRuntimeMVCS.MVCSBaseData.serviceDic[ShopService.NAME];
            }
        }

        /// <summary>
        /// 临时商店配置数据
        /// </summary>
        public Dictionary<int, List<PitItemVO>> LSShopCfgDic = new Dictionary<int, List<PitItemVO>>();
        /// <summary>
        /// 仙玉商店配置数据
        /// </summary>
        public Dictionary<int, List<PitItemVO>> XYShopCfgDic = new Dictionary<int, List<PitItemVO>>();
        /// <summary>
        /// 积分商店配置数据
        /// </summary>
        public Dictionary<int, List<PitItemVO>> JFShopCfgDic = new Dictionary<int, List<PitItemVO>>();
        /// <summary>
        /// 功法商店配置数据
        /// </summary>
        public Dictionary<int, List<PitItemVO>> GFShopCfgDic = new Dictionary<int, List<PitItemVO>>();

        /// <summary>
        /// Caches the game model that InitUpdateTime reads server times from.
        /// </summary>
        public override void init()
        {
            gameModel = (GameModel)getModel(GameModel.NAME);
        }

        /// <summary>
        /// 初始化商店数据
        /// </summary>
        /// <param name="shopInfo">商店信息</param>
        public void InitData(string shopInfo)
        {
            Debug.Log("商店信息--:" + shopInfo);
            string str = ShopService.GetLocalShopGoods();
            // An empty server object "{}" or no cached goods skips all parsing, and InitUpdateTime
            // then sets fresh deadlines for all three timers.
            if (shopInfo == "{}" || str == "")
            {
                InitUpdateTime();
                Debug.Log("商店列表为空！！！");
                return;
            }
            // Only shops whose key is present are replaced; a missing key leaves that dictionary
            // as it was.
            JsonData json3 = JsonMapper.ToObject(str);
            if (json3.Keys.Contains("LingShi"))
            {
                setShopDic(LinShiShopDic, json3["LingShi"]);
            }
            if (json3.Keys.Contains("XianYu"))
            {
                setShopDic(XianYuShopDic, json3["XianYu"]);
            }
            if (json3.Keys.Contains("JiFen"))
            {
                setShopDic(JiFenShopDic, json3["JiFen"]);
            }
            if (json3.Keys.Contains("GongFa"))
            {
                setShopDic(GongFaShopDic, json3["GongFa"]);
            }

            var ss = JsonMapper.ToObject(shopInfo);
            // Missing count keys default to 0.
            UpdateCountLS = ss.Keys.Contains("UpdateCountLS") ? (int)ss["UpdateCountLS"] : 0;
            UpdateCountXY = ss.Keys.Contains("UpdateCountXY") ? (int)ss["UpdateCountXY"] : 0;
            UpdateCountJF = ss.Keys.Contains("UpdateCountJF") ? (int)ss["UpdateCountJF"] : 0;
            UpdateCountGF = ss.Keys.Contains("UpdateCountGF") ? (int)ss["UpdateCountGF"] : 0;
            // Runs after the counts and goods are loaded, so an expired count timer zeroes these
            // counts and an expired shop timer clears the goods just parsed.
            InitUpdateTime(ss);
        }

        /// <summary>
        /// 设置商店数据
        /// </summary>
        /// <param name="shopDic">商店字典</param>
        /// <param name="mainJson">商店信息Json</param>
        private void setShopDic(Dictionary<int, GoodsItemVO> shopDic, JsonData mainJson)
        {
            // The shop section is read as an object keyed by index strings "0", "1", and so on, up
            // to its Count. Each entry lands under the same integer key.
            shopDic.Clear();
            for (int i = 0; i < mainJson.Count; i++)
            {
                // Each entry is serialized and parsed again so it can be read as its own JsonData.
                JsonData data = JsonMapper.ToObject(mainJson[i + ""].ToJson());
                // Discount and chance are stored in JSON as percentages. "d": 80 becomes 0.8, and
                // a missing field becomes 100, giving 1.0.
                int discount = data.Keys.Contains("d") ? (int)data["d"] : 100;
                int chance = data.Keys.Contains("c") ? (int)data["c"] : 100;
                var goods = new GoodsItemVO 
                {
                    id = data.Keys.Contains("id") ? (int)data["id"] : 0, 
                    itemId = data.Keys.Contains("itemId") ? (int)data["itemId"] : 1,
                    price = data.Keys.Contains("p") ? (int)data["p"] : 1,
                    quantity = data.Keys.Contains("q") ? (int)data["q"] : 1,
                    chance = chance / 100f,
                    remained = data.Keys.Contains("r") ? (int)data["r"] : 1,
                    shopId = data.Keys.Contains("sId") ? (int)data["sId"] : 1,
                    costId = data.Keys.Contains("costId") ? (int)data["costId"] : 1,
                    discount = discount / 100f,
                    buyCount = data.Keys.Contains("bc") ? (int)data["bc"] : 1
                };
                shopDic[i] = goods;
            }
        }

        private void InitUpdateTime(JsonData json = null)
        {
            // All three timestamps must be present; otherwise the else branch sets new deadlines
            // and keeps whatever goods are loaded.
            if (json != null && json.Keys.Contains("upT") && json.Keys.Contains("JFupT") && json.Keys.Contains("upCT"))
            {
                ShopUpdateTime = (MyString.GetValueInt(json, "upT"));
                ShopUpdateCountTime = (MyString.GetValueInt(json, "upCT"));
                JFShopUpdateTime = (MyString.GetValueInt(json, "JFupT"));
                // An expired ordinary refresh clears the spirit-stone, jade and technique shops,
                // their configs and the discount groups. The points shop is left for its own timer
                // below.
                if (ShopUpdateTime <= gameModel.serverTime)
                {
                    GoodsKindDic.Clear();
                    LSShopCfgDic.Clear();
                    XYShopCfgDic.Clear();
                    GFShopCfgDic.Clear();

                    //把商店的数据置空。
                    LinShiShopDic.Clear();
                    XianYuShopDic.Clear();
                    GongFaShopDic.Clear();
                    ShopUpdateTime = TimeUtil.GetNextEightTime(gameModel.CurrentServerTime);
                }
                // The points shop has its own deadline, computed with TimeUtil.GetNextHourTime and
                // the argument 8.
                if (JFShopUpdateTime <= gameModel.serverTime)
                {
                    JiFenShopDic.Clear();
                    JFShopCfgDic.Clear();
                    JFShopUpdateTime = TimeUtil.GetNextHourTime(gameModel.CurrentServerTime,8);
                }
                // The refresh-count period uses GetNextHourTime with the argument 24 and resets
                // all four counters at once.
                if (ShopUpdateCountTime <= gameModel.serverTime)
                {
                    UpdateCountLS = 0;
                    UpdateCountXY = 0;
                    UpdateCountJF = 0;
                    UpdateCountGF = 0;
                    ShopUpdateCountTime = TimeUtil.GetNextHourTime(gameModel.CurrentServerTime,24);
                }
            }
            else
            {
                // All three deadlines are computed from CurrentServerTime, while the expiry checks
                // above use serverTime.
                ShopUpdateTime = TimeUtil.GetNextEightTime(gameModel.CurrentServerTime);
                ShopUpdateCountTime = TimeUtil.GetNextHourTime(gameModel.CurrentServerTime,24);
                JFShopUpdateTime = TimeUtil.GetNextHourTime(gameModel.CurrentServerTime, 8);
            }
        }
    }
}
