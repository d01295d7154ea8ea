/*
 * Keeps the fortune-wheel draw state: the active card id, the time of the last draw, and a goods
 * discount that certain cards enable. Setting CurrentLotDrawVoId applies the card's side effect
 * and sends the state through LotDrawService. LoadData restores this state from JSON and drops the
 * card once its 22-hour window has run out. Other models call GetLotDrawDataDefaultOne or
 * GetLotDrawDataDefaultZero to get the active card's bonus when its config type and effect type
 * match.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using LitJson;
using System.Linq;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.models
{
    public class LotDrawModel : MVCSModel
    {
        private GameModel _gameModel;

        private ConfigModel _configModel;

        public static string NAME = "LotDrawModel";

        private int _currentLotDrawVoId;

        /// <summary>
        /// 刷新时间
        /// </summary>
        public int RefreshTime
        {
            get
            {
                return 79200; // 22小时
            }
        }

        /// <summary>
        /// 现有项目的剩余时间
        /// </summary>
        public int EffectLeftTime
        {
            get
            {
                // Example: LastDrawTime 1000 and serverTime 50000 give 1000 + 79200 - 50000 =
                // 30200 seconds left; once the window has passed, the result stays at 0.
                int serverTime = (int)_gameModel.serverTime;
                int begin = RefreshTime + LastDrawTime;    
                int left = begin - serverTime;
                return left <= 0 ? 0 : left;
            }
        }

        /// <summary>
        /// 当前卡牌
        /// </summary>
        public int CurrentLotDrawVoId
        {
            get
            {
                return _currentLotDrawVoId;
            }
            set
            { 

                _currentLotDrawVoId = value;

                // SetFuncValue runs before SaveData so that any discount it sets is part of the
                // saved state; for id 28 it sets GoodsDisCount, whose setter also saves, so the
                // message is sent twice.
                SetFuncValue();

                SaveData(); 
            }
        }
        public LotDrawVo CurrentLotDrawVo
        {
            get
            {
                if (CurrentLotDrawVoId <= 0)
                {
                    return null;
                }
                return _configModel.LotDrawVoDic[CurrentLotDrawVoId];
            }
        }

        /// <summary>
        /// 最后一次抽卡的时间
        /// </summary>
        public int LastDrawTime{get;set;}

        /// <summary>
        /// 抽取令
        /// </summary>
        public int LeftCountLot{get;set;}

        public int BulidingType { get; set; }
        public int ResourceType { get; set; }

        /// <summary>
        /// 钥匙折扣
        /// </summary>
        public int GoodsDisCount {
            get
            {
                return _goodsDisCount;
            }
            set
            {
                // Writes are ignored unless the active card is 28, 30 or 32, so CurrentLotDrawVoId
                // must be set before the discount.
                if(CurrentLotDrawVoId == 28 ||
                    CurrentLotDrawVoId == 30 ||
                    CurrentLotDrawVoId == 32)
				{
                    _goodsDisCount = value;
                    SaveData(); 
				}
            } 
        }
         
        private int _goodsDisCount; 

        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
        }

        /// <summary>
        /// 获取当前Lot的值 没有的话为null
        /// </summary>
        /// <param name="type">值对应的类型</param>
        /// <returns></returns>
        public LotValue GetCurrentLotValue(int type)
        {
            // Only id 0 means no card here, while CurrentLotDrawVo treats any id at or below 0
            // that way.
            if (CurrentLotDrawVoId == 0)
            {
                return null;
            }
            var config = _configModel.LotDrawVoDic[CurrentLotDrawVoId];
            // The card's type must equal the requested main type, and its effecttype becomes
            // LotValue.type for the sub-type check.
            if (config.type == type)
            {
                return new LotValue(config.effecttype, config.value);
            }
            return null;
        }

        /// <summary>
        /// 获取气运转盘加成值(以1为底的加成) 必须要包含为0的值
        /// </summary>
        /// <param name="mainType"></param>
        /// <param name="subType"></param>
        /// <returns></returns>
        public float GetLotDrawDataDefaultOne(int mainType,int[] subType)
        {
            float value = 1f;
            LotValue lotValue = GetCurrentLotValue(mainType);
            if(lotValue != null)
            {
                if (subType.Contains(lotValue.type))
                {
                    // A matching value of 0.2 returns 1.2, and no match returns 1, so the result
                    // works as a multiplier.
                    value += lotValue.value;
                    UnityEngine.Debug.Log(string.Format("气运转盘 DefaultOne---value:{0}", value));
                }
            }
            return value;
        }

        /// <summary>
        /// 获取气运转盘加成值(以0为底的加成) 必须要包含为0的值
        /// </summary>
        /// <param name="mainType"></param>
        /// <param name="subType"></param>
        /// <returns></returns>
        public float GetLotDrawDataDefaultZero(int mainType, int[] subType)
        {
            float value = 0f;
            LotValue lotValue = GetCurrentLotValue(mainType);
            if (lotValue != null)
            {
                if (subType.Contains(lotValue.type))
                {
                    // The same check, but starting from 0: a value of 0.2 returns 0.2, for
                    // additive bonuses.
                    value += lotValue.value;
                    UnityEngine.Debug.Log(string.Format("气运转盘 DefaultZero---value:{0}", value));
                }
            }
            return value;
        }


        public void LoadData(string jsonData)
        {
            JsonData data = JsonMapper.ToObject(jsonData);
            // LastDrawTime is read first because EffectLeftTime, used two lines below, depends on
            // it.
            LastDrawTime = MyString.GetValueInt(data, "LastDrawTime");
            BulidingType = MyString.GetValueInt(data, "BulidingType");
            ResourceType = MyString.GetValueInt(data, "ResourceType");
            // An expired window stores 0 instead of the saved id; either way the setter runs and
            // sends the state.
            CurrentLotDrawVoId = EffectLeftTime <= 0 ? 0 : MyString.GetValueInt(data, "CurrentLotDrawVoId");
            // Loaded after the card id so the setter's card check sees the restored card; for card
            // 28 this replaces the 3 that SetFuncValue just set.
            GoodsDisCount = MyString.GetValueInt(data, "GoodsDisCount");

            LotDrawService service = MVCSBaseData.serviceDic[LotDrawService.NAME] as LotDrawService; 
            // If the registered service is not a LotDrawService, the cast gives null and no timer
            // starts.
            service?.StartTimer();
        }

        /// <summary>
        /// 设置气运转盘效果
        /// </summary>
        private void SetFuncValue()
        {
            int voID = CurrentLotDrawVoId;

            switch (voID)
            {
                // Only card 28 has a side effect: it sets the discount to 3, which the
                // GoodsDisCount setter accepts because the id has already been updated.
                case 28:
                    GoodsDisCount = 3;
                    break;
            }

        }

        /// <summary>
        /// 保存信息
        /// </summary>
        private void SaveData()
        {
            LotDrawService service = MVCSBaseData.serviceDic[LotDrawService.NAME] as LotDrawService;
            service?.SendLotMsg();
        }
    }
}
