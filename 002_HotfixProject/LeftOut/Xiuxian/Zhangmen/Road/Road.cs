#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Xiuxian.Zhangmen.Road {

  #region Enums
  /// <summary>
  ///通讯指令
  /// </summary>
  public enum Command {
    /// <summary>
    /// 心跳
    /// </summary>
    [pbr::OriginalName("CmdHeartbeat")] CmdHeartbeat = 0,
    /// <summary>
    /// 登录
    /// </summary>
    [pbr::OriginalName("CmdLogin")] CmdLogin = 1,
    /// <summary>
    /// 退出
    /// </summary>
    [pbr::OriginalName("CmdLogout")] CmdLogout = 2,
    /// <summary>
    /// 被踢
    /// </summary>
    [pbr::OriginalName("CmdKickOff")] CmdKickOff = 3,
    /// <summary>
    /// 上报作弊记录
    /// </summary>
    [pbr::OriginalName("CmdCheatReport")] CmdCheatReport = 4,
    /// <summary>
    /// 保存货币
    /// </summary>
    [pbr::OriginalName("CmdSaveWealth")] CmdSaveWealth = 5,
    /// <summary>
    /// 账号管理
    /// </summary>
    [pbr::OriginalName("CmdRegisterAccount")] CmdRegisterAccount = 1000,
    /// <summary>
    /// 实名验证
    /// </summary>
    [pbr::OriginalName("CmdRealnameVerify")] CmdRealnameVerify = 1001,
    /// <summary>
    /// 重置密码
    /// </summary>
    [pbr::OriginalName("CmdResetPassword")] CmdResetPassword = 1002,
    /// <summary>
    /// 数值
    /// </summary>
    [pbr::OriginalName("CmdGetProp")] CmdGetProp = 100001,
    /// <summary>
    /// Data commands run in Get/Save pairs on adjacent numbers, for example CmdGetProp 100001 and
    /// CmdSaveProp 100002; CmdDelProp 100003 adds a delete for the same data before the next pair
    /// starts.
    /// </summary>
    [pbr::OriginalName("CmdSaveProp")] CmdSaveProp = 100002,
    [pbr::OriginalName("CmdDelProp")] CmdDelProp = 100003,
    /// <summary>
    /// The building pairs from 100004 to 100023 follow BuildingId's names (Gjg, Yy, Ldf, Lqf,
    /// MainHall, RecruitHall, JvlingHall, HushanHall, StoreHouse, Jzh), but their numbers are not
    /// derived from BuildingId values: CmdGetGjg is 100004 while BuildingGjg is 1.
    /// </summary>
    [pbr::OriginalName("CmdGetGjg")] CmdGetGjg = 100004,
    [pbr::OriginalName("CmdSaveGjg")] CmdSaveGjg = 100005,
    [pbr::OriginalName("CmdGetYy")] CmdGetYy = 100006,
    [pbr::OriginalName("CmdSaveYy")] CmdSaveYy = 100007,
    [pbr::OriginalName("CmdGetLdf")] CmdGetLdf = 100008,
    [pbr::OriginalName("CmdSaveLdf")] CmdSaveLdf = 100009,
    [pbr::OriginalName("CmdGetLqf")] CmdGetLqf = 100010,
    [pbr::OriginalName("CmdSaveLqf")] CmdSaveLqf = 100011,
    [pbr::OriginalName("CmdGetMainHall")] CmdGetMainHall = 100012,
    [pbr::OriginalName("CmdSaveMainHall")] CmdSaveMainHall = 100013,
    [pbr::OriginalName("CmdGetRecruitHall")] CmdGetRecruitHall = 100014,
    [pbr::OriginalName("CmdSaveRecruitHall")] CmdSaveRecruitHall = 100015,
    [pbr::OriginalName("CmdGetJvlingHall")] CmdGetJvlingHall = 100016,
    [pbr::OriginalName("CmdSaveJvlingHall")] CmdSaveJvlingHall = 100017,
    [pbr::OriginalName("CmdGetHushanHall")] CmdGetHushanHall = 100018,
    [pbr::OriginalName("CmdSaveHushanHall")] CmdSaveHushanHall = 100019,
    [pbr::OriginalName("CmdGetStoreHouse")] CmdGetStoreHouse = 100020,
    [pbr::OriginalName("CmdSaveStoreHouse")] CmdSaveStoreHouse = 100021,
    [pbr::OriginalName("CmdGetJzh")] CmdGetJzh = 100022,
    [pbr::OriginalName("CmdSaveJzh")] CmdSaveJzh = 100023,
    /// <summary>
    /// Dizi data has one get, separate saves for detail and brief data, and its own delete, 100024
    /// to 100027; a separate CmdGetDiziDetail sits at 100092.
    /// </summary>
    [pbr::OriginalName("CmdGetDizi")] CmdGetDizi = 100024,
    [pbr::OriginalName("CmdSaveDiziDetail")] CmdSaveDiziDetail = 100025,
    [pbr::OriginalName("CmdSaveDiziBrief")] CmdSaveDiziBrief = 100026,
    [pbr::OriginalName("CmdDelDizi")] CmdDelDizi = 100027,
    /// <summary>
    /// CmdGetTask 100028 and CmdSaveTask 100029 form a normal pair, while CmdSaveBaseInfo 100030
    /// has no matching get code.
    /// </summary>
    [pbr::OriginalName("CmdGetTask")] CmdGetTask = 100028,
    [pbr::OriginalName("CmdSaveTask")] CmdSaveTask = 100029,
    [pbr::OriginalName("CmdSaveBaseInfo")] CmdSaveBaseInfo = 100030,
    [pbr::OriginalName("CmdGetMapInfo")] CmdGetMapInfo = 100031,
    [pbr::OriginalName("CmdSaveMapInfo")] CmdSaveMapInfo = 100032,
    /// <summary>
    /// Mail has an unread query at 100033 ahead of its get/save pair at 100034 and 100035.
    /// </summary>
    [pbr::OriginalName("CmdUnreadMail")] CmdUnreadMail = 100033,
    [pbr::OriginalName("CmdGetMail")] CmdGetMail = 100034,
    [pbr::OriginalName("CmdSaveMail")] CmdSaveMail = 100035,
    /// <summary>
    /// Store commands have a get-only config query at 100036 and a get/save pair for store info at
    /// 100037 and 100038.
    /// </summary>
    [pbr::OriginalName("CmdGetStoreCfg")] CmdGetStoreCfg = 100036,
    [pbr::OriginalName("CmdGetStoreInfo")] CmdGetStoreInfo = 100037,
    [pbr::OriginalName("CmdSaveStoreInfo")] CmdSaveStoreInfo = 100038,
    /// <summary>
    /// 聊天
    /// </summary>
    [pbr::OriginalName("CmdSendGroupChat")] CmdSendGroupChat = 100039,
    /// <summary>
    /// Group chat has send, push and get codes from 100039 to 100041; private chat repeats that set
    /// and adds a reading code at 100044.
    /// </summary>
    [pbr::OriginalName("CmdPushGroupChat")] CmdPushGroupChat = 100040,
    [pbr::OriginalName("CmdGetGroupChat")] CmdGetGroupChat = 100041,
    [pbr::OriginalName("CmdSendPrivateChat")] CmdSendPrivateChat = 100042,
    [pbr::OriginalName("CmdPushPrivateChat")] CmdPushPrivateChat = 100043,
    [pbr::OriginalName("CmdReadingPrivateChat")] CmdReadingPrivateChat = 100044,
    [pbr::OriginalName("CmdGetPrivateChat")] CmdGetPrivateChat = 100045,
    [pbr::OriginalName("CmdGetLuckyDraw")] CmdGetLuckyDraw = 100046,
    [pbr::OriginalName("CmdSaveLuckyDraw")] CmdSaveLuckyDraw = 100047,
    /// <summary>
    /// 跑马灯
    /// </summary>
    [pbr::OriginalName("CmdGetNormalMarquee")] CmdGetNormalMarquee = 100048,
    /// <summary>
    /// Marquee has a get for normal entries at 100048 and a send/push pair for function entries at
    /// 100049 and 100050.
    /// </summary>
    [pbr::OriginalName("CmdSendFuncMarquee")] CmdSendFuncMarquee = 100049,
    [pbr::OriginalName("CmdPushFuncMarquee")] CmdPushFuncMarquee = 100050,
    /// <summary>
    /// 好友
    /// </summary>
    [pbr::OriginalName("CmdGetFriendList")] CmdGetFriendList = 100051,
    /// <summary>
    /// Friend commands from 100051 to 100061 cover friend points, recommendations, apply and reply,
    /// deletion, and a blacklist with get, add and delete codes.
    /// </summary>
    [pbr::OriginalName("CmdSendFriendPoint")] CmdSendFriendPoint = 100052,
    [pbr::OriginalName("CmdReceiveFriendPoint")] CmdReceiveFriendPoint = 100053,
    [pbr::OriginalName("CmdGetFriendRecommend")] CmdGetFriendRecommend = 100054,
    [pbr::OriginalName("CmdAddFriendApply")] CmdAddFriendApply = 100055,
    [pbr::OriginalName("CmdAddFriendReply")] CmdAddFriendReply = 100056,
    [pbr::OriginalName("CmdGetFriendApply")] CmdGetFriendApply = 100057,
    [pbr::OriginalName("CmdDelFriend")] CmdDelFriend = 100058,
    [pbr::OriginalName("CmdGetBlacklist")] CmdGetBlacklist = 100059,
    [pbr::OriginalName("CmdAddBlacklist")] CmdAddBlacklist = 100060,
    [pbr::OriginalName("CmdDelBlacklist")] CmdDelBlacklist = 100061,
    /// <summary>
    /// 布阵
    /// </summary>
    [pbr::OriginalName("CmdGetBattleArray")] CmdGetBattleArray = 100062,
    /// <summary>
    /// This battle array pair at 100062/100063 is separate from the exchange array pair at
    /// 100088/100089.
    /// </summary>
    [pbr::OriginalName("CmdSaveBattleArray")] CmdSaveBattleArray = 100063,
    /// <summary>
    /// 抽卡
    /// </summary>
    [pbr::OriginalName("CmdGetDrawCard")] CmdGetDrawCard = 100064,
    /// <summary>
    /// Draw card get/save is 100064/100065; draw settlement has its own code, CmdMdDrawCard 200010.
    /// </summary>
    [pbr::OriginalName("CmdSaveDrawCard")] CmdSaveDrawCard = 100065,
    /// <summary>
    /// 活动
    /// </summary>
    [pbr::OriginalName("CmdGetMapActive")] CmdGetMapActive = 100066,
    /// <summary>
    /// The map activity get/save pair is 100066/100067. Two user-attribute saves follow it: a plain
    /// one at 100068 and a Temp variant at 100069.
    /// </summary>
    [pbr::OriginalName("CmdSaveMapActive")] CmdSaveMapActive = 100067,
    [pbr::OriginalName("CmdSaveUserAttrib")] CmdSaveUserAttrib = 100068,
    [pbr::OriginalName("CmdSaveUserAttribTemp")] CmdSaveUserAttribTemp = 100069,
    /// <summary>
    /// 试炼
    /// </summary>
    [pbr::OriginalName("CmdGetAdventure")] CmdGetAdventure = 100070,
    [pbr::OriginalName("CmdSaveAdventure")] CmdSaveAdventure = 100071,
    /// <summary>
    /// Adventure adds CmdLastAdventure 100072 beside its get/save pair at 100070 and 100071.
    /// </summary>
    [pbr::OriginalName("CmdLastAdventure")] CmdLastAdventure = 100072,
    /// <summary>
    /// 刚进入游戏拉取的游戏数据信息
    /// </summary>
    [pbr::OriginalName("CmdPeriodGameInfo")] CmdPeriodGameInfo = 100073,
    [pbr::OriginalName("CmdFriendAboutInfo")] CmdFriendAboutInfo = 100074,
    /// <summary>
    /// 红点
    /// </summary>
    [pbr::OriginalName("CmdGetRedPointInfo")] CmdGetRedPointInfo = 100075,
    /// <summary>
    /// Red point info is one get/save pair, 100075 and 100076.
    /// </summary>
    [pbr::OriginalName("CmdSaveRedPointInfo")] CmdSaveRedPointInfo = 100076,
    /// <summary>
    /// 七天登录
    /// </summary>
    [pbr::OriginalName("CmdTotalLoginInfo")] CmdTotalLoginInfo = 100077,
    /// <summary>
    /// Seven-day login uses an info code and a gave code, 100077 and 100078; ReasonId names the
    /// same feature as Reason7DaysLogin.
    /// </summary>
    [pbr::OriginalName("CmdTotalLoginGave")] CmdTotalLoginGave = 100078,
    /// <summary>
    /// 闯荡掌门路
    /// </summary>
    [pbr::OriginalName("CmdGetZhangmenRoad")] CmdGetZhangmenRoad = 100079,
    /// <summary>
    /// The ZhangmenRoad get/save pair is 100079/100080, and ReasonId has a matching
    /// ReasonZhangmenRoad member.
    /// </summary>
    [pbr::OriginalName("CmdSaveZhangmenRoad")] CmdSaveZhangmenRoad = 100080,
    /// <summary>
    /// 军天
    /// </summary>
    [pbr::OriginalName("CmdJuntianFajianInfo")] CmdJuntianFajianInfo = 100081,
    /// <summary>
    /// Juntian follows the same info/gave shape as the seven-day login codes, at 100081 and 100082.
    /// </summary>
    [pbr::OriginalName("CmdJuntianFajianGave")] CmdJuntianFajianGave = 100082,
    /// <summary>
    /// 获取斡地日志
    /// </summary>
    [pbr::OriginalName("CmdGetWodiRecord")] CmdGetWodiRecord = 100083,
    /// <summary>
    /// 副殿
    /// </summary>
    [pbr::OriginalName("CmdGetTowerInfo")] CmdGetTowerInfo = 100084,
    /// <summary>
    /// The tower codes are two gets, info at 100084 and rank at 100085, with no save code.
    /// </summary>
    [pbr::OriginalName("CmdGetTowerRank")] CmdGetTowerRank = 100085,
    /// <summary>
    /// 数据字典
    /// </summary>
    [pbr::OriginalName("CmdGetDataDict")] CmdGetDataDict = 100086,
    /// <summary>
    /// The data dictionary get/save pair is 100086/100087.
    /// </summary>
    [pbr::OriginalName("CmdSaveDataDict")] CmdSaveDataDict = 100087,
    /// <summary>
    /// 排兵布阵
    /// </summary>
    [pbr::OriginalName("CmdGetExchangeArray")] CmdGetExchangeArray = 100088,
    [pbr::OriginalName("CmdSaveExchangeArray")] CmdSaveExchangeArray = 100089,
    /// <summary>
    /// 获取玩家战力排行
    /// </summary>
    [pbr::OriginalName("CmdGetArrayZhanliRank")] CmdGetArrayZhanliRank = 100090,
    /// <summary>
    /// There are two zhanli rank queries: by array at 100090 and by dizi at 100091.
    /// </summary>
    [pbr::OriginalName("CmdGetDiziZhanliRank")] CmdGetDiziZhanliRank = 100091,
    /// <summary>
    /// 获取自己弟子详情
    /// </summary>
    [pbr::OriginalName("CmdGetDiziDetail")] CmdGetDiziDetail = 100092,
    /// <summary>
    /// 结算数据
    /// </summary>
    [pbr::OriginalName("CmdMdYunyou")] CmdMdYunyou = 200001,
    /// <summary>
    /// Settlement codes occupy the 200000 block: CmdMdYunyou is 200001, and each following activity
    /// adds one, ending with CmdMdLike at 200012.
    /// </summary>
    [pbr::OriginalName("CmdMdWodi")] CmdMdWodi = 200002,
    [pbr::OriginalName("CmdMdFight")] CmdMdFight = 200003,
    [pbr::OriginalName("CmdMdGongti")] CmdMdGongti = 200004,
    [pbr::OriginalName("CmdMdGongfa")] CmdMdGongfa = 200005,
    [pbr::OriginalName("CmdMdLianqi")] CmdMdLianqi = 200006,
    [pbr::OriginalName("CmdMdFumo")] CmdMdFumo = 200007,
    [pbr::OriginalName("CmdMdChongzhu")] CmdMdChongzhu = 200008,
    [pbr::OriginalName("CmdMdWealth")] CmdMdWealth = 200009,
    [pbr::OriginalName("CmdMdDrawCard")] CmdMdDrawCard = 200010,
    [pbr::OriginalName("CmdMdTower")] CmdMdTower = 200011,
    [pbr::OriginalName("CmdMdLike")] CmdMdLike = 200012,
    /// <summary>
    /// 运营活动
    /// </summary>
    [pbr::OriginalName("CmdLiveCreate")] CmdLiveCreate = 300001,
    /// <summary>
    /// Operating-activity codes use the 300000 block. Live activities have create, enter, close and
    /// list codes from 300001 to 300004, and the cloud draw card codes start at 300005.
    /// LiveActivityType says which activity is meant, and LatCloudDrawCard is its only non-zero
    /// member.
    /// </summary>
    [pbr::OriginalName("CmdLiveEnter")] CmdLiveEnter = 300002,
    [pbr::OriginalName("CmdLiveClose")] CmdLiveClose = 300003,
    [pbr::OriginalName("CmdLiveList")] CmdLiveList = 300004,
    /// <summary>
    /// CloudDrawCard 云游天降机缘
    /// </summary>
    [pbr::OriginalName("CmdCdcCreate")] CmdCdcCreate = 300005,
    /// <summary>
    /// 获取客人详情
    /// </summary>
    [pbr::OriginalName("CmdCdcGuestDetail")] CmdCdcGuestDetail = 300006,
    /// <summary>
    /// 获取我压注的信息
    /// </summary>
    [pbr::OriginalName("CmdCdcGetMyBet")] CmdCdcGetMyBet = 300007,
    /// <summary>
    /// 压注
    /// </summary>
    [pbr::OriginalName("CmdCdcGuestBet")] CmdCdcGuestBet = 300008,
    /// <summary>
    /// 领奖
    /// </summary>
    [pbr::OriginalName("CmdCdcGuestDraw")] CmdCdcGuestDraw = 30009,
  }

  /// <summary>
  ///周期触发的活动类型
  /// </summary>
  public enum LiveActivityType {
    /// <summary>
    /// LatUnknown 0 is what an unset activity-type field reads as, since proto3 enum fields default
    /// to their zero value.
    /// </summary>
    [pbr::OriginalName("LatUnknown")] LatUnknown = 0,
    /// <summary>
    /// 云游天降机缘
    /// </summary>
    [pbr::OriginalName("LatCloudDrawCard")] LatCloudDrawCard = 1,
  }

  /// <summary>
  ///操作类型
  /// </summary>
  public enum ReasonId {
    /// <summary>
    /// ReasonUnknown 0 is what an unset reason reads as; the other members name operations such as
    /// recruiting, upgrading a building or buying in the shop.
    /// </summary>
    [pbr::OriginalName("ReasonUnknown")] ReasonUnknown = 0,
    /// <summary>
    /// 招募弟子
    /// </summary>
    [pbr::OriginalName("ReasonRecruitDizi")] ReasonRecruitDizi = 1,
    /// <summary>
    /// 升级建筑
    /// </summary>
    [pbr::OriginalName("ReasonBuildingUpgrade")] ReasonBuildingUpgrade = 2,
    /// <summary>
    /// 商店购买
    /// </summary>
    [pbr::OriginalName("ReasonShopBuy")] ReasonShopBuy = 3,
    /// <summary>
    /// 仓库出售
    /// </summary>
    [pbr::OriginalName("ReasonSellInStore")] ReasonSellInStore = 4,
    /// <summary>
    /// 邮件附件
    /// </summary>
    [pbr::OriginalName("ReasonMailAttach")] ReasonMailAttach = 5,
    /// <summary>
    /// 七天登录
    /// </summary>
    [pbr::OriginalName("Reason7DaysLogin")] Reason7DaysLogin = 6,
    /// <summary>
    /// 掌门路-养成
    /// </summary>
    [pbr::OriginalName("ReasonZhangmenRoad")] ReasonZhangmenRoad = 7,
  }

  /// <summary>
  /// 建筑ID
  /// </summary>
  public enum BuildingId {
    /// <summary>
    /// BuildingUnknown 0 is the unset default, and real buildings run from 1 to 12. These ids
    /// differ from BuildName ordinals: BuildingYy is 2 while BuildName.YY is 0, so a plain cast
    /// between the two enums does not match them.
    /// </summary>
    [pbr::OriginalName("BuildingUnknown")] BuildingUnknown = 0,
    [pbr::OriginalName("BuildingGjg")] BuildingGjg = 1,
    [pbr::OriginalName("BuildingYy")] BuildingYy = 2,
    [pbr::OriginalName("BuildingLdf")] BuildingLdf = 3,
    [pbr::OriginalName("BuildingLqf")] BuildingLqf = 4,
    [pbr::OriginalName("BuildingMainHall")] BuildingMainHall = 5,
    /// <summary>
    /// In id order, DeputyHall 6 and PartialHall 7 sit between MainHall 5 and RecruitHall 8.
    /// </summary>
    [pbr::OriginalName("BuildingDeputyHall")] BuildingDeputyHall = 6,
    [pbr::OriginalName("BuildingPartialHall")] BuildingPartialHall = 7,
    [pbr::OriginalName("BuildingRecruitHall")] BuildingRecruitHall = 8,
    [pbr::OriginalName("BuildingJvlingHall")] BuildingJvlingHall = 9,
    [pbr::OriginalName("BuildingHushanHall")] BuildingHushanHall = 10,
    [pbr::OriginalName("BuildingStoreHouse")] BuildingStoreHouse = 11,
    [pbr::OriginalName("BuildingJzh")] BuildingJzh = 12,
  }

  /// <summary>
  ///登录类型
  /// </summary>
  public enum LoginType {
    /// <summary>
    /// GuestLogin is 0, so a login message that omits the type field reads as a guest login.
    /// </summary>
    [pbr::OriginalName("GuestLogin")] GuestLogin = 0,
    [pbr::OriginalName("KuaiyouLogin")] KuaiyouLogin = 1,
    /// <summary>
    /// 账号密码登录
    /// </summary>
    [pbr::OriginalName("AccountPwdLogin")] AccountPwdLogin = 2,
  }

  /// <summary>
  ///返回结果
  /// </summary>
  public enum Result {
    /// <summary>
    /// Success is 0, so a reply whose result field is unset reads as Success. Codes 0 to 3 are
    /// general outcomes, and 100 to 104 concern account login state such as another login,
    /// real-name checks, age and play-time limits.
    /// </summary>
    [pbr::OriginalName("Success")] Success = 0,
    [pbr::OriginalName("Fail")] Fail = 1,
    /// <summary>
    /// 指令未知
    /// </summary>
    [pbr::OriginalName("UnknownCommand")] UnknownCommand = 2,
    /// <summary>
    /// 服务器维护中
    /// </summary>
    [pbr::OriginalName("ServerUpgrading")] ServerUpgrading = 3,
    /// <summary>
    /// 账号在其他地方登陆
    /// </summary>
    [pbr::OriginalName("AnotherLogin")] AnotherLogin = 100,
    /// <summary>
    /// 需要实名验证
    /// </summary>
    [pbr::OriginalName("NoRealname")] NoRealname = 101,
    /// <summary>
    /// 年龄不当
    /// </summary>
    [pbr::OriginalName("ImproperAge")] ImproperAge = 102,
    /// <summary>
    /// 禁止登录
    /// </summary>
    [pbr::OriginalName("ForbidLogin")] ForbidLogin = 103,
    /// <summary>
    /// 连续游戏时问超限
    /// </summary>
    [pbr::OriginalName("DurationOverload")] DurationOverload = 104,
  }

  /// <summary>
  /// Unknown 0 is what an unset sex field reads as; Man 1 and Woman 2 are the set values.
  /// </summary>
  public enum Sex {
    /// <summary>
    /// 无
    /// </summary>
    [pbr::OriginalName("Unknown")] Unknown = 0,
    /// <summary>
    /// 男
    /// </summary>
    [pbr::OriginalName("Man")] Man = 1,
    /// <summary>
    /// 女
    /// </summary>
    [pbr::OriginalName("Woman")] Woman = 2,
  }

  /// <summary>
  /// 属性ID
  /// </summary>
  public enum UserAttribId {
    /// <summary>
    /// 未知
    /// </summary>
    [pbr::OriginalName("AttribUnknown")] AttribUnknown = 0,
    /// <summary>
    /// 修为
    /// </summary>
    [pbr::OriginalName("AttribXiuWei")] AttribXiuWei = 1,
    /// <summary>
    /// 声望
    /// </summary>
    [pbr::OriginalName("AttribShengWang")] AttribShengWang = 2,
    /// <summary>
    /// 口才
    /// </summary>
    [pbr::OriginalName("AttribKouCai")] AttribKouCai = 3,
    /// <summary>
    /// 气运
    /// </summary>
    [pbr::OriginalName("AttribQiYun")] AttribQiYun = 4,
    /// <summary>
    /// 神识
    /// </summary>
    [pbr::OriginalName("AttribShenShi")] AttribShenShi = 5,
    /// <summary>
    /// 悟性
    /// </summary>
    [pbr::OriginalName("AttribWuXing")] AttribWuXing = 6,
    /// <summary>
    /// 遁速
    /// </summary>
    [pbr::OriginalName("AttribDunSu")] AttribDunSu = 7,
    /// <summary>
    /// 境界上限
    /// </summary>
    [pbr::OriginalName("AttribTopJj")] AttribTopJj = 8,
    /// <summary>
    /// 神识上限
    /// </summary>
    [pbr::OriginalName("AttribTopSs")] AttribTopSs = 9,
    /// <summary>
    /// 神识回复
    /// </summary>
    [pbr::OriginalName("AttribRecoverySs")] AttribRecoverySs = 10,
    /// <summary>
    /// 御剑
    /// </summary>
    [pbr::OriginalName("AttribYuJian")] AttribYuJian = 11,
    /// <summary>
    /// 御兽上限
    /// </summary>
    [pbr::OriginalName("AttribTopYj")] AttribTopYj = 12,
    /// <summary>
    /// 御兽回复
    /// </summary>
    [pbr::OriginalName("AttribRecoveryYj")] AttribRecoveryYj = 13,
  }

  /// <summary>
  /// Currency kinds numbered 1 to 4, with WealthUnknown 0 as the unset default.
  /// </summary>
  public enum WealthType {
    [pbr::OriginalName("WealthUnknown")] WealthUnknown = 0,
    /// <summary>
    /// 仙玉（钻石）
    /// </summary>
    [pbr::OriginalName("WealthDiamond")] WealthDiamond = 1,
    /// <summary>
    /// 灵石（金币）
    /// </summary>
    [pbr::OriginalName("WealthGold")] WealthGold = 2,
    /// <summary>
    /// 友好度
    /// </summary>
    [pbr::OriginalName("WealthFriendPoint")] WealthFriendPoint = 3,
    /// <summary>
    /// WealthShenShi 4 shares the ShenShi name with AttribShenShi in UserAttribId, but the two
    /// enums number it differently (4 here, 5 there).
    /// </summary>
    [pbr::OriginalName("WealthShenShi")] WealthShenShi = 4,
  }

  /// <summary>
  ///来源类型
  /// </summary>
  public enum ChatType {
    /// <summary>
    /// ChatUnknown 0 is the unset default; ChatWorld is 1 and ChatPrivate 2.
    /// </summary>
    [pbr::OriginalName("ChatUnknown")] ChatUnknown = 0,
    /// <summary>
    /// 门派聊天
    /// </summary>
    [pbr::OriginalName("ChatWorld")] ChatWorld = 1,
    /// <summary>
    /// 私聊
    /// </summary>
    [pbr::OriginalName("ChatPrivate")] ChatPrivate = 2,
  }

  #endregion

  #region Messages
  #endregion

}

#endregion Designer generated code
