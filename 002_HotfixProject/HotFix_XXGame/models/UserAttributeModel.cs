/*
 * Holds the player's base attributes and a list of timed modifiers, and computes the effective
 * values from them. init must run first to resolve the GameModel whose server time decides which
 * modifiers are expired, and LoadData supplies both the base record and the modifier list.
 * FinalUserAttrib builds a fresh record on each read, while SetShenShi and SetYuJain write
 * straight into the base record and raise a global event when a value changes.
 */
using System;
using Google.Protobuf.Collections;
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xiuxian.Zhangmen.Road;
using Object = System.Object;

namespace HotFix_XXGame.models
{
    public class UserAttributeModel : MVCSModel
    {
        public static string NAME = "UserAttributeModel";
        
        /// <summary>
        /// Resolved in init and read by FinalUserAttrib to compare modifier expiry against the
        /// current server time.
        /// </summary>
        private GameModel _gameModel;
        private UserAttrib _baseUserAttrib;

        /// <summary>
        /// Timed modifiers from LoadData, kept as the same collection object that was passed in.
        /// FinalUserAttrib iterates it, so it must be set before that getter runs on a loaded base
        /// record.
        /// </summary>
        public RepeatedField<UserAttribTemp> UserAttribTemps;

        /// <summary>
        /// Inclusive bounds used by ModifyAttribute: XiuWei is 0 to 99999, ShengWang is -999 to
        /// 999, and the rest are 0 to 999.
        /// </summary>
        private int XiuWeiMin => 0;
        private int XiuWeiMax => 99999;
        private int ShengWangMin => -999;
        private int ShengWangMax => 999;
        private int KouCaiMin => 0;
        private int KouCaiMax => 999;
        private int QiYunMin => 0;
        private int QiYunMax => 999;
        private int ShenShiMin => 0;
        private int ShenShiMax => 999;
        private int WuXingMin => 0;
        private int WuXingMax => 999;
        private int DunSuMin => 0;
        private int DunSuMax => 999;

        public UserAttrib FinalUserAttrib
        {
            get
            {
                // Before LoadData runs, an empty record is returned, and neither the modifiers nor
                // the game model are touched.
                if (BaseUserAttrib == null)
                    return new UserAttrib();
                // Copies the base values into a new record so that adding modifiers never changes
                // BaseUserAttrib.
                var finalUserAttrib = new UserAttrib()
                {
                    XiuWei = BaseUserAttrib.XiuWei,
                    ShengWang = BaseUserAttrib.ShengWang,
                    KouCai = BaseUserAttrib.KouCai,
                    QiYun = BaseUserAttrib.QiYun,
                    ShenShi = BaseUserAttrib.ShenShi,
                    WuXing = BaseUserAttrib.WuXing,
                    DunSu = BaseUserAttrib.DunSu,
                    TopJingJie = BaseUserAttrib.TopJingJie,
                    TopShenShi = BaseUserAttrib.TopShenShi,
                    RecoveryShenShi = BaseUserAttrib.RecoveryShenShi,
                    YuJian = BaseUserAttrib.YuJian,
                    TopYuJian = BaseUserAttrib.TopYuJian,
                    RecoveryYuJian = BaseUserAttrib.RecoveryYuJian
                };
                foreach (var item in UserAttribTemps)
                {
                    // A modifier still counts when the server time equals its expiry. For example,
                    // base XiuWei 100 with a +20 modifier expiring at 500 gives 120 at time 500
                    // and 100 at time 501.
                    if (_gameModel.CurrentServerTime > item.AttribExpired)
                        continue;
                    switch (item.AttribId)
                    {
                        // These ids add nothing to the result.
                        case UserAttribId.AttribUnknown:
                            break;
                        case UserAttribId.AttribTopJj:
                            break;
                        case UserAttribId.AttribTopSs:
                            break;
                        case UserAttribId.AttribRecoverySs:
                            break;
                        case UserAttribId.AttribXiuWei:
                            finalUserAttrib.XiuWei += item.AttribValue;
                            break;
                        case UserAttribId.AttribShengWang:
                            finalUserAttrib.ShengWang += item.AttribValue;
                            break;
                        case UserAttribId.AttribKouCai:
                            finalUserAttrib.KouCai += item.AttribValue;
                            break;
                        case UserAttribId.AttribQiYun:
                            finalUserAttrib.QiYun += item.AttribValue;
                            break;
                        case UserAttribId.AttribShenShi:
                            finalUserAttrib.ShenShi += item.AttribValue;
                            break;
                        case UserAttribId.AttribWuXing:
                            finalUserAttrib.WuXing += item.AttribValue;
                            break;
                        case UserAttribId.AttribDunSu:
                            finalUserAttrib.DunSu += item.AttribValue;
                            break;
                        default:
                            // Any id not listed here makes the whole getter throw, so a new id
                            // needs its own case.
                            throw new ArgumentOutOfRangeException();
                    }
                }
                // The sums are not clamped here, so they may fall outside the bounds above.
                return finalUserAttrib;
            }
        }

        public UserAttrib BaseUserAttrib
        {
            get => _baseUserAttrib;
            private set => _baseUserAttrib = value;
        }

        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
        }

        public void LoadData(UserAttrib userAttrib, RepeatedField<UserAttribTemp> userAttribTemps)
        {
            _baseUserAttrib = userAttrib;
            UserAttribTemps = userAttribTemps;
        }

        private void ModifyAttribute(UserAttrib userAttrib)
        {
            // Each attribute is clamped in two steps, first to its minimum and then to its
            // maximum. For example, ShengWang -1200 becomes -999 and KouCai 1500 becomes 999.
            userAttrib.XiuWei = userAttrib.XiuWei < XiuWeiMin ? XiuWeiMin : userAttrib.XiuWei;
            userAttrib.XiuWei = userAttrib.XiuWei > XiuWeiMax ? XiuWeiMax : userAttrib.XiuWei;

            userAttrib.ShengWang = userAttrib.ShengWang < ShengWangMin ? ShengWangMin : userAttrib.ShengWang;
            userAttrib.ShengWang = userAttrib.ShengWang > ShengWangMax ? ShengWangMax : userAttrib.ShengWang;

            userAttrib.KouCai = userAttrib.KouCai < KouCaiMin ? KouCaiMin : userAttrib.KouCai;
            userAttrib.KouCai = userAttrib.KouCai > KouCaiMax ? KouCaiMax : userAttrib.KouCai;

            userAttrib.QiYun = userAttrib.QiYun < QiYunMin ? QiYunMin : userAttrib.QiYun;
            userAttrib.QiYun = userAttrib.QiYun > QiYunMax ? QiYunMax : userAttrib.QiYun;

            // ShenShi is routed through SetShenShi, which writes to BaseUserAttrib and raises
            // MAP_SS_CHANGE whenever the value differs.
            SetShenShi(userAttrib.ShenShi < ShenShiMin ? ShenShiMin : userAttrib.ShenShi);
            SetShenShi(userAttrib.ShenShi > ShenShiMax ? ShenShiMax : userAttrib.ShenShi);

            userAttrib.WuXing = userAttrib.WuXing < WuXingMin ? WuXingMin : userAttrib.WuXing;
            userAttrib.WuXing = userAttrib.WuXing > WuXingMax ? WuXingMax : userAttrib.WuXing;

            userAttrib.DunSu = userAttrib.DunSu < DunSuMin ? DunSuMin : userAttrib.DunSu;
            userAttrib.DunSu = userAttrib.DunSu > DunSuMax ? DunSuMax : userAttrib.DunSu;
        }
    
        public void SetShenShi(int shenShi)
        {
            // An equal value returns early, so no event is dispatched. BaseUserAttrib must already
            // be loaded.
            if (BaseUserAttrib.ShenShi == shenShi)
                return;
            BaseUserAttrib.ShenShi = shenShi;
            Dispatcher.getInstance().dispatchEvent(GlobalEvent.MAP_SS_CHANGE);
        }
        
        public void SetYuJain(int yj)
        {
            // The equality check uses the raw argument, before clamping. With TopYuJian 50 and
            // YuJian 50, a call with 80 is clamped back to 50 and still dispatches MAP_YJZ_CHANGE.
            if (BaseUserAttrib.YuJian == yj)
                return;
            // Keeps YuJian between 0 and TopYuJian inclusive.
            if (yj < 0)
            {
                BaseUserAttrib.YuJian = 0;
            }
            else if (yj > BaseUserAttrib.TopYuJian)
            {
                BaseUserAttrib.YuJian = BaseUserAttrib.TopYuJian;
            }
            else
            {
                BaseUserAttrib.YuJian = yj;
            }
            Dispatcher.getInstance().dispatchEvent(GlobalEvent.MAP_YJZ_CHANGE);
        }

        public void SetUserAttribute()
        {
            
        }
    }
}
