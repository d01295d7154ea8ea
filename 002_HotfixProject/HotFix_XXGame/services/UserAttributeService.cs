/*
 * Holds the player's attribute changes in UserAttributeModel and sends them to the server through
 * WebSocketService. A permanent change edits the base attributes and resends the whole base set. A
 * timed change appends a temp entry with an expiry and resends every temp entry. Each frame, while
 * IsRun is true, ShenShi and YuJian regain one point after their recovery interval has passed. The
 * offline methods credit the points earned since gameModel.lastTime. init must run first, because
 * every model and service reference is fetched there.
 */
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using System;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.services
{
    public class UserAttributeService:MVCSService
    {

        public static string NAME = "UserAttributeService";

        private WebSocketService _webSocketService;
        private UserAttributeModel _userAttributeModel;
        private GameModel _gameModel;
        private MapModel _mapModel;
        private LotDrawModel _lotDrawModel;
        private ConfigModel _configModel;
        /// <summary>
        /// Seconds accumulated toward the next online ShenShi or YuJian point; each is reset to 0
        /// only when a point is granted.
        /// </summary>
        private float _pSs;
        private float _pYj;
        /// <summary>
        /// Set false in init, so online regeneration does nothing until something sets it true.
        /// </summary>
        public bool IsRun;

        protected override void init()
        {
            _userAttributeModel = getModel(UserAttributeModel.NAME) as UserAttributeModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _lotDrawModel = getModel(LotDrawModel.NAME) as LotDrawModel;
            _mapModel = getModel(MapModel.NAME) as MapModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _webSocketService = getService(WebSocketService.NAME) as WebSocketService;
            IsRun = false;
        }

        /// <summary>
        /// 保存基础数值
        /// </summary>
        private void SaveBaseUserAttribute()
        {
            _webSocketService.SendMsg(Command.CmdSaveUserAttrib, _userAttributeModel.BaseUserAttrib);
        }


        /// <summary>
        /// 保存临时类数值
        /// </summary>
        private void SaveTempUserAttribute()
        {
            // The whole UserAttribTemps list is sent each time, including entries sent before.
            ReqSaveTempAttrib reqSaveTempAttrib = new ReqSaveTempAttrib();
            reqSaveTempAttrib.Attributes.AddRange(_userAttributeModel.UserAttribTemps);
            _webSocketService.SendMsg(Command.CmdSaveUserAttribTemp, reqSaveTempAttrib);
        }

        /// <summary>
        /// 改变属性 time-如果为0，为永久修改。大于0，临时修改
        /// </summary>
        public void ChangeUserAttribute(UserAttribId userAttribId,int value,int time=0)
        {
            DebugTest.Print(string.Format("保存用户数据：UserAttribId:{0},value:{1},time:{2}",userAttribId,value,time));

            if (time <= 0)
            {
                switch (userAttribId)
                {
                    case UserAttribId.AttribXiuWei:
                        _userAttributeModel.BaseUserAttrib.XiuWei += value;
                        break;
                    case UserAttribId.AttribShengWang:
                        _userAttributeModel.BaseUserAttrib.ShengWang += value;
                        break;
                    case UserAttribId.AttribKouCai:
                        _userAttributeModel.BaseUserAttrib.KouCai += value;
                        break;
                    case UserAttribId.AttribQiYun:
                        _userAttributeModel.BaseUserAttrib.QiYun += value;
                        break;
                    case UserAttribId.AttribShenShi:
                        _userAttributeModel.SetShenShi(_userAttributeModel.BaseUserAttrib.ShenShi + value);
                        break;
                    case UserAttribId.AttribWuXing:
                        _userAttributeModel.BaseUserAttrib.WuXing += value;
                        break;
                    case UserAttribId.AttribDunSu:
                        _userAttributeModel.BaseUserAttrib.DunSu += value;
                        break;
                    case UserAttribId.AttribTopJj:
                        _userAttributeModel.BaseUserAttrib.TopJingJie = value;
                        break;
                    case UserAttribId.AttribTopSs:
                        _userAttributeModel.BaseUserAttrib.TopShenShi += value;
                        break;
                    case UserAttribId.AttribRecoverySs:
                        _userAttributeModel.BaseUserAttrib.RecoveryShenShi = value;
                        break;
                    case UserAttribId.AttribYuJian:
                        _userAttributeModel.SetYuJain(_userAttributeModel.BaseUserAttrib.YuJian + value);
                        break;
                    case UserAttribId.AttribTopYj:
                        _userAttributeModel.BaseUserAttrib.TopYuJian += value;
                        break;
                    case UserAttribId.AttribRecoveryYj:
                        _userAttributeModel.BaseUserAttrib.RecoveryYuJian = value;
                        break;
                    case UserAttribId.AttribUnknown:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("userAttribId", userAttribId, null);
                }

                //更改完成后可以保存
                SaveBaseUserAttribute();
            }
            else
            {
                // Expiry is time added directly to CurrentServerTime, so both must use the same
                // unit; for example, time 60 at server time 1000 expires at 1060.
                _userAttributeModel.UserAttribTemps.Add(new UserAttribTemp(){AttribId = userAttribId,AttribValue = value,AttribExpired = time+_gameModel.CurrentServerTime});
                //更改完成后可以保存
                SaveTempUserAttribute();
            }
        }

        /// <summary>
        /// 计算离线恢复神识
        /// </summary>
        public void OffLineAddSs()
        {
            if (_gameModel.lastTime <= 0)
                return;
            // Offline recovery applies only when curMapId is -1.
            if (_mapModel.curMapId != -1)
                return;
            // RecoveryShenShi is the time per point, and the integer division drops any partial
            // point. Example: 600 elapsed with a recovery time of 60 gives 10 points. A recovery
            // time of 0 would throw DivideByZeroException.
            int tmp = (_gameModel.CurrentServerTime - _gameModel.lastTime)/_userAttributeModel.FinalUserAttrib.RecoveryShenShi;

            // The credited total is capped at TopShenShi before it is stored and saved.
            int shenShiValue = Math.Min(_userAttributeModel.BaseUserAttrib.ShenShi+tmp,_userAttributeModel.BaseUserAttrib.TopShenShi);

            _userAttributeModel.SetShenShi(shenShiValue);
            SaveBaseUserAttribute();
        }

        private void OnlineAddSs()
        {
            if (IsRun == false)
                return;
            if(_mapModel.curMapId != -1)
                return;
            // Time keeps accumulating until one recovery interval has passed, then a point can be
            // granted.
            if (_pSs < _userAttributeModel.FinalUserAttrib.RecoveryShenShi)
            {
                _pSs += UnityEngine.Time.deltaTime;
                return;
            }
            // At the cap the timer is not reset, so a point is granted on the first frame after
            // ShenShi drops below TopShenShi.
            if(_userAttributeModel.BaseUserAttrib.ShenShi>=_userAttributeModel.BaseUserAttrib.TopShenShi)
                return;
            // Each granted point goes through ChangeUserAttribute, so it is saved to the server at
            // once.
            ChangeUserAttribute(UserAttribId.AttribShenShi,1);
            _pSs = 0;
        }

        
        
        /// <summary>
        /// 判断是否有足够的神识 opType 操作类型 0判断 1扣除
        /// </summary>
        public bool JudgeOrReduceShenShi(int evType, int opType = 0,int mapId = -1)
        {
            int needSs = GetNeedShenShi(evType,mapId);
            if (_userAttributeModel.BaseUserAttrib.ShenShi >= needSs)
            {
                if (opType == 1)
                {
                    ChangeUserAttribute(UserAttribId.AttribShenShi, -needSs);
                    //扣除神识的时候，事件权重显示重置；选择不探索时，不需要重置权重
                    _mapModel.WeakenCount = evType == 0 ? 0 : _mapModel.WeakenCount;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取每个事件对应的消耗神识值（考虑特殊神识）
        /// </summary>
        /// <param name="evType">事件类型</param>
        /// <param name="mapId">地图id 可以为-1</param>
        /// <returns></returns>
        public int GetNeedShenShi(int evType, int mapId = -1)
        {
            float ssNum = 0;
            switch (evType)
            {
                case 0:
                    ssNum = 2;
                    break;
                case 1:
                    ssNum = 5;
                    break;
                case 2:
                    ssNum = 5;
                    break;
                case 3:
                    MapConfig mapConfig;
                    if (_configModel.MapConfigDic.TryGetValue(mapId, out mapConfig))
                    {
                        ssNum = mapConfig.ssCost;
                    }
                    else
                    {
                        UnityEngine.Debug.LogError(string.Format("未找到mapid：{0}，对应的神识探查所需的神识值！",mapId));
                        ssNum = 10;
                    }
                    break;
                default:
                    break;
            }
            float doubleVelue =_lotDrawModel.GetLotDrawDataDefaultOne(4,new int[]{50002});
            ssNum *= doubleVelue;
            return UnityEngine.Mathf.RoundToInt(ssNum);
        }



        /// <summary>
        /// 计算离线恢复御剑值
        /// </summary>
        public void OffLineAddYjZ()
        {
            if (_gameModel.lastTime <= 0)
                return;
            if (_mapModel.IsFlyModel == true)
                return;
            // Integer division by RecoveryYuJian, with the same zero and truncation behaviour as
            // the ShenShi version.
            int tmp = (_gameModel.CurrentServerTime - _gameModel.lastTime)/_userAttributeModel.FinalUserAttrib.RecoveryYuJian;

            int yuJId = Math.Min(_userAttributeModel.BaseUserAttrib.YuJian+tmp,_userAttributeModel.BaseUserAttrib.TopYuJian);

            _userAttributeModel.SetYuJain(yuJId);
            SaveBaseUserAttribute();

        }

        private void OnlineAddYjz()
        {
            if (IsRun == false)
                return;
            //处于飞行模式下不回复
            if (_mapModel.IsFlyModel == true)
                return;
            // Same accumulate-then-grant timing as OnlineAddSs, including holding the timer full
            // while YuJian is at the cap.
            if (_pYj < _userAttributeModel.FinalUserAttrib.RecoveryYuJian)
            {
                _pYj += UnityEngine.Time.deltaTime;
                return;
            }
            if(_userAttributeModel.BaseUserAttrib.YuJian>=_userAttributeModel.BaseUserAttrib.TopYuJian)
                return;
            ChangeUserAttribute(UserAttribId.AttribYuJian,1);
            _pYj = 0;
        }

        /// <summary>
        /// Runs every frame; both regeneration checks run in turn, independently of each other.
        /// </summary>
        protected override void gameUpdate()
        {
            OnlineAddSs();
            OnlineAddYjz();
        }
    }
}
