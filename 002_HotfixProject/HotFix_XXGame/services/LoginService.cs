/*
 * Runs the login handshake over the shared WebSocketService, then loads the player's starting data
 * through a fixed chain of requests. When the connection completes, it sends either a guest login
 * keyed by the device ID or an account login built from stored credentials. netDataHandler
 * receives every reply. Each successful data reply fills one model, advances the loading slider
 * and sends the next request, so the switch cases alone set the order. The first successful login
 * fills GameModel and then either shows the real-name form or starts the chain; the map reply
 * calls startGame, which ends loading.
 */
using Google.Protobuf;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// Registered as the INetDataHandler of the WebSocketService in connect, so replies reach
    /// netDataHandler only after that call.
    /// </summary>
    public class LoginService : MVCSService, INetDataHandler
    {
        public static String NAME = "LoginService";

        /// <summary>
        /// Set in init. Every send, and the reconnect and send flags, go through this one service
        /// instance.
        /// </summary>
        WebSocketService _webSocketService;
        /// <summary>
        /// Holds the credentials that connectCompleteHandler checks, and receives the profile
        /// copied from the login reply in InitGameModel.
        /// </summary>
        GameModel _gameModel = null;
        NewItemModel _newItemModel = null;
        NewRoleModel _newRoleModel = null;
        TaskModel _taskModel = null;
        KeyValueSaveLoadModel _keyValueSaveLoadModel = null;
        DrawCardModel _drawCardModel = null;
        DaDianModel _daDianModel = null;
        UserAttributeModel _userAttributeModel = null;
        TowerClimbingModel _towerClimbingModel = null;
 
        /// <summary>
        /// Backing fields of DebugInfo and SliderValue. Writing them directly skips the on-screen
        /// update that the properties perform.
        /// </summary>
        public string _debugInfo;
        public float _Slider;
        /// <summary>
        /// Stays true until the first successful login reply. Later successful replies return
        /// before touching any model, so the data chain runs once per init.
        /// </summary>
        bool isFirstLogin = true;


        /// <summary>
        /// Looks up the models and the socket service before registering the listeners, because
        /// both handlers use _gameModel and _webSocketService as soon as an event fires. Models
        /// used by a single chain step are instead fetched by name inside netDataHandler when their
        /// reply arrives.
        /// </summary>
        protected override void init()
        {
            isFirstLogin = true;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _taskModel = getModel(TaskModel.NAME) as TaskModel;
            _newItemModel = getModel(NewItemModel.NAME) as NewItemModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            _drawCardModel = getModel(DrawCardModel.NAME) as DrawCardModel;
            _userAttributeModel = getModel(UserAttributeModel.NAME) as UserAttributeModel;
            _daDianModel = getModel(DaDianModel.NAME) as DaDianModel;
            _towerClimbingModel = getModel(TowerClimbingModel.NAME) as TowerClimbingModel;
            _keyValueSaveLoadModel = getModel(KeyValueSaveLoadModel.NAME) as KeyValueSaveLoadModel;
            _webSocketService = getService(WebSocketService.NAME) as WebSocketService;
            addEventListener(GlobalEvent.WEBSOCKET_CONNECT_COMPLETE, connectCompleteHandler);
            addEventListener(GlobalEvent.LOGIN_TEMP, LoginTemp);
        }

        /// <summary>
        /// Registers before connecting, so the login reply sent from the connect-complete handler
        /// already has a handler to reach.
        /// </summary>
        public void connect()
        {
            _webSocketService.register(this);
            _webSocketService.connect();
        }

        /// <summary>
        /// The password and the security answer are sent as Base64 of their UTF-8 bytes; the
        /// account name and question id go as given. The reply comes back as CmdRegisterAccount and
        /// only produces a toast.
        /// </summary>
        public void SendRegisterUser(string user, string pwd, int id, string answer)
        {
            ReqRegisterAccount register = new ReqRegisterAccount()
            {
                Account = user,
                Password = StringToBase64(pwd),
                Question = id,
                Answer = StringToBase64(answer),
            };
            _webSocketService.SendMsg(Command.CmdRegisterAccount, register, true);
        }

        /// <summary>
        /// Same encoding as registration, under the reset-password command. The reply only produces
        /// a toast and does not log in.
        /// </summary>
        public void SendChangePwd(string user, string pwd, int id, string answer)
        {
            ReqResetPassword changepwd = new ReqResetPassword()
            {
                Account = user,
                Password = StringToBase64(pwd),
                Answer = StringToBase64(answer),
                Question = id,
            };
            _webSocketService.SendMsg(Command.CmdResetPassword, changepwd, true);
        }

        /// <summary>
        /// Both the name and the ID number are Base64-encoded. A successful reply resumes the data
        /// chain that the login reply held back for accounts that are not yet verified.
        /// </summary>
        public void SendRealName(string name, string id)
        {
            ReqRealnameVerify realname = new ReqRealnameVerify()
            {
                Name = StringToBase64(name),
                Idcard = StringToBase64(id),
            };
            _webSocketService.SendMsg(Command.CmdRealnameVerify, realname, true);

        }

        /// <summary>
        /// Sends no body. A successful reply shows a toast and reloads the login scene through
        /// GoToLogin.
        /// </summary>
        public void SendLogout()
        {
            _webSocketService.SendMsg(Command.CmdLogout, null, true);
        }

        /// <summary>
        /// Chooses the login type from GameModel. If either the stored user ID or the password is
        /// empty, it falls back to a guest login; otherwise it sends an account-password login with
        /// those values.
        /// </summary>
        private void connectCompleteHandler(GEvent evt)
        {
            if (_gameModel.PlayerUserID == "" || _gameModel.PlayerPassword == "")
            {
                LoginTemp(evt);
            }
            else
            {
                Login(_gameModel.PlayerUserID, _gameModel.PlayerPassword, LoginType.AccountPwdLogin);
            }

        }

        /// <summary>
        /// Also bound to LOGIN_TEMP, so an event can trigger it as well as connectCompleteHandler;
        /// evt is never read. The device identifier from SystemInfo serves as the guest's ThirdId,
        /// and no password is set.
        /// </summary>
        public void LoginTemp(GEvent evt)
        {
            string userID = SystemInfo.deviceUniqueIdentifier;   //获取设备的唯一ID
            ReqLogin login = new ReqLogin()
            {
                LoginType = LoginType.GuestLogin,
                ThirdId = userID,
                Channel = 1,
                SubChannel = 1,
                Version = "0.0.1"
            };
            _webSocketService.SendMsg(Command.CmdLogin, login, false);
        }

        /// <summary>
        /// Uses the same channel, subchannel and version as the guest request; only the login type,
        /// user and Base64 password differ. Both paths send CmdLogin, so netDataHandler treats
        /// their replies alike.
        /// </summary>
        private void Login(string user, string pwd, LoginType loginType = LoginType.AccountPwdLogin)
        {
            ReqLogin login = new ReqLogin()
            {
                LoginType = loginType,
                ThirdId = user,
                Password = StringToBase64(pwd),
                Channel = 1,
                SubChannel = 1,
                Version = "0.0.1"
            };
            _webSocketService.SendMsg(Command.CmdLogin, login, false);
        }

        /// <summary>
        /// 初始化角色属性
        /// </summary>
        /// <param name="loginData"></param>
        private void InitGameModel(AckLogin loginData)
        {
            // The credentials come from LocalData rather than from the reply, so the model mirrors
            // whatever is stored locally at login time.
            string userID = LocalData.GetString("PlayerUserID", "");
            string pwd = LocalData.GetString("PlayerPassword", "");
            _gameModel.PlayerUserID = userID;
            _gameModel.PlayerPassword = pwd;
            _gameModel.serverTime = loginData.Timestamp;
            _gameModel.SetInsider(loginData.Insider);
            Debug.Log(loginData.UserInfo);
            // The server's last heartbeat time for the user, which is logged as the previous
            // offline time.
            _gameModel.lastTime = loginData.UserInfo.HeartbeatTime;
            DebugTest.Print($"-------上次离线时间：{_gameModel.lastTime}");
            _gameModel.money = loginData.UserInfo.Gold;
            
            _gameModel.rmb = loginData.UserInfo.Rmb;
            _gameModel.FriendPoint = loginData.UserInfo.Fp;
            _gameModel.sex = (int)loginData.UserInfo.Sex;
            _gameModel.headPic = loginData.UserInfo.Avatar;
            _gameModel.mpName = loginData.UserInfo.Menpai;

            _gameModel.isWealthChange = false;
            _gameModel.UID = loginData.UserInfo.Uid;
            Debug.Log("gameModel.mpName:" + _gameModel.mpName);
            // Attribute data goes to UserAttributeModel last, after all GameModel fields are set.
            _userAttributeModel.LoadData(loginData.UserAttrib, loginData.TempAttrib);
        }
        /// <summary>
        /// Central dispatcher for every reply this service handles. A non-zero pkt.Result means
        /// failure, with pkt.Error as the message; on success, pkt.Body is parsed with the matching
        /// protobuf parser. The data cases form a chain, because each one sends the request whose
        /// reply is handled by the next case. Removing or reordering a send stops every later step,
        /// and startGame is then never reached.
        /// </summary>
        public void netDataHandler(Packet pkt)
        {

            switch (pkt.Command)
            {
                case Command.CmdLogin: //登录返回消息
                    // When login fails, the popup's confirm callback raises SHOW_AGAIN_LOGIN and
                    // deletes the stored user ID and password, so later LocalData reads return the
                    // defaults.
                    if (pkt.Result != 0)
                    {
                        ConfirmPopupData confirmPopupData = new ConfirmPopupData()
                        {
                            popupDes = pkt.Error,
                            sureBtnDes = "确定",
                            isSingle = true,
                            sureCB = o => {
                                dispatchEvent(GlobalEvent.SHOW_AGAIN_LOGIN);
                                LocalData.DeleteKey("PlayerUserID");
                                LocalData.DeleteKey("PlayerPassword");
                            }
                        };
                        // The popup prefab is created under uiCanvas as a single-button dialog
                        // that shows the server's error text.
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, confirmPopupData));
                    }
                    else
                    {
                        // Resets the progress bar before the chain starts. The chain raises it
                        // step by step to 20, which fills the slider.
                        SliderValue = 0;
                        AckLogin login = AckLogin.Parser.ParseFrom(pkt.Body);
                        _webSocketService.isNotSendMsg = false;
                        // A reconnect login is consumed here and the flag is cleared, so the
                        // models keep their current data and no chain request is sent.
                        if (_webSocketService.isReconnect)
                        {
                            DebugTest.Print(" isReconnect 重新登录成功！，未使用登录消息。");
                            _webSocketService.isReconnect = false;
                            return;
                        }
                        // Any later successful login in the same session, whether guest or
                        // account, also returns before touching the models.
                        if (!isFirstLogin)
                        {
                            DebugTest.Print(" isFirstLogin 重新登录成功！，未使用登录消息。");
                            return;
                        }
                        // Cleared before the models are filled, so a second login reply is ignored
                        // even if this one fails partway.
                        isFirstLogin = false;

                        InitGameModel(login);
                        // Only account-password logins whose Realname is 0 stop here to show the
                        // real-name form; guest logins always continue. The chain then waits for a
                        // successful CmdRealnameVerify reply.
                        if (login.LoginType == LoginType.AccountPwdLogin && login.Realname == 0)
                        {
                            NeedRealName();
                        }
                        else
                        {
                            dispatchEvent(GlobalEvent.USER_LOGIN);
                            DebugInfo = "解析登录消息 OK  已实名";
                            Debug.Log(DebugInfo);
                            Debug.Log("请求获取道具列表");
                            // First request of the loading chain; its reply is handled by the
                            // CmdGetProp case below.
                            _webSocketService.SendMsg(Command.CmdGetProp, null, true);
                        }
                            
                    }
                    break;

                // A successful logout loads the login scene; a failure only shows the server
                // message.
                case Command.CmdLogout: //注销返回消息
                    if (pkt.Result != 0)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                    }
                    else
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "注销成功");
                        GoToLogin();
                    }
                    break;

                // Registration and password-reset replies only raise toasts; neither one triggers
                // a login.
                case Command.CmdRegisterAccount: //账号注册返回消息
                    if (pkt.Result != 0)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                    }
                    else
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "注册成功");
                    }
                    break;

                case Command.CmdResetPassword: //重置密码返回消息
                    if (pkt.Result != 0)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                    }
                    else
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "重置密码成功");
                    }
                    break;

                // Success continues exactly where an already verified login would: REAL_NAME_SUCC,
                // then USER_LOGIN and the CmdGetProp request.
                case Command.CmdRealnameVerify: //实名认证返回消息
                    if (pkt.Result != 0)
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, pkt.Error);
                    }
                    else
                    {
                        dispatchEvent(GlobalEvent.REAL_NAME_SUCC);
                        dispatchEvent(GlobalEvent.USER_LOGIN);
                        DebugInfo = "解析登录消息 OK";
                        Debug.Log(DebugInfo);
                        Debug.Log("请求获取道具列表");
                        _webSocketService.SendMsg(Command.CmdGetProp, null, true);
                    }
                    break;

                // Only a non-zero result shows the popup, and confirming it returns to the login
                // scene. A zero result is ignored.
                case Command.CmdKickOff: //顶号
                    if (pkt.Result != 0)
                    {
                        ConfirmPopupData confirmPopupData = new ConfirmPopupData()
                        {
                            popupDes = pkt.Error,
                            sureBtnDes = "确定",
                            isSingle = true,
                            sureCB = o => {
                                GoToLogin();
                            }
                        };
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, confirmPopupData));
                    }
                   
                    break;

                //HotfixTest 道具接口
                case Command.CmdGetProp: //获取道具列表
                    // Chain step one: items, followed by the disciple list. From here, progress
                    // rises by about one per step; for example, 5 after the herb garden reply
                    // shows as 5 / 20 = 0.25 on the slider.
                    AckGetProp getProp = AckGetProp.Parser.ParseFrom(pkt.Body);
                    _newItemModel.InitItemData(getProp);
                    DebugInfo = "解析道具列表 OK";
                    Debug.Log(DebugInfo);
                    SliderValue = 1;
                    Debug.Log("请求获取角色列表");
                    var reqGetDiZi = new ReqGetDiZi { MenpaiId = -1 };
                    _webSocketService.SendMsg(Command.CmdGetDizi, reqGetDiZi, true);
                    break;

                //HotfixTest 角色接口
                case Command.CmdGetDizi:
                    AckGetDiZi getDiZi = AckGetDiZi.Parser.ParseFrom(pkt.Body);
                    _newRoleModel.InitRoleData(getDiZi);
                    DebugInfo = "解析角色列表 OK";
                    SliderValue = 2;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求获取大殿数据");
                    _webSocketService.SendMsg(Command.CmdGetMainHall, null, true);
                    break;

                //HotfixTest 大殿接口
                case Command.CmdGetMainHall: //获取大殿
                    // From here through the guardian array, each building reply parses a
                    // BuildingCommonInfo or BuildingProductInfo and passes it to the matching
                    // model's initFirstData.
                    BuildingCommonInfo getMainHall = BuildingCommonInfo.Parser.ParseFrom(pkt.Body);
                    _daDianModel.initFirstData(getMainHall);
                    DebugInfo = "解析大殿数据 Ok";
                    SliderValue = 3;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求获取庚金谷数据");
                    _webSocketService.SendMsg(Command.CmdGetGjg, null, true);
                    break;

                //HotfixTest 庚金谷接口
                case Command.CmdGetGjg: //获取庚金谷数据
                    BuildingProductInfo getGjg = BuildingProductInfo.Parser.ParseFrom(pkt.Body);
                    // The cast throws if the model registered under this name has another type.
                    GJGModel _gjgModel = (GJGModel)getModel(GJGModel.NAME);
                    _gjgModel.initFirstData(getGjg);
                    DebugInfo = "解析庚金谷数据 Ok";
                    SliderValue = 4;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求获取药园数据");
                    _webSocketService.SendMsg(Command.CmdGetYy, null, true);
                    break;

                //HotfixTest 药园接口
                case Command.CmdGetYy: //获取药园数据
                    BuildingProductInfo getYy = BuildingProductInfo.Parser.ParseFrom(pkt.Body);
                    YaoyuanModel _yaoyuanModel = (YaoyuanModel)getModel(YaoyuanModel.NAME);
                    _yaoyuanModel.initFirstData(getYy);
                    DebugInfo = "解析药园数据 OK";
                    SliderValue = 5;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求获取炼丹房数据");
                    _webSocketService.SendMsg(Command.CmdGetLdf, null, true);
                    break;

                //HotfixTest 炼丹房接口
                case Command.CmdGetLdf: //获取炼丹房数据
                    BuildingCommonInfo getLdf = BuildingCommonInfo.Parser.ParseFrom(pkt.Body);
                    AlchemyModel _alchemyModel = (AlchemyModel)getModel(AlchemyModel.NAME);
                    _alchemyModel.initFirstData(getLdf);
                    DebugInfo = "解析炼丹房数据 OK";
                    SliderValue = 6;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求获取炼器房数据");
                    _webSocketService.SendMsg(Command.CmdGetLqf, null, true);
                    break;

                //HotfixTest 炼器房接口
                case Command.CmdGetLqf: //获取炼器房数据
                    BuildingCommonInfo getLqf = BuildingCommonInfo.Parser.ParseFrom(pkt.Body);
                    CastingModel _castingModel = (CastingModel)getModel(CastingModel.NAME);
                    _castingModel.initFirstData(getLqf);
                    DebugInfo = "解析炼器房数据 OK";
                    SliderValue = 7;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求获取招募建筑");
                    _webSocketService.SendMsg(Command.CmdGetRecruitHall, null, true);
                    break;

                //HotfixTest 招募建筑接口
                case Command.CmdGetRecruitHall: //获取招募建筑数据
                    BuildingCommonInfo getRecruitHall = BuildingCommonInfo.Parser.ParseFrom(pkt.Body);
                    GetRoleModel _getRoleModel = (GetRoleModel)getModel(GetRoleModel.NAME);
                    _getRoleModel.initFirstData(getRecruitHall);
                    DebugInfo = "解析招募建筑数据 OK";
                    SliderValue = 8;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求获取聚灵阵");
                    _webSocketService.SendMsg(Command.CmdGetJvlingHall, null, true);
                    break;

                //HotfixTest 聚灵阵接口
                case Command.CmdGetJvlingHall: //获取聚灵阵数据
                    BuildingCommonInfo getJvlingHall = BuildingCommonInfo.Parser.ParseFrom(pkt.Body);
                    JLZModel _jlzModel = (JLZModel)getModel(JLZModel.NAME);
                    _jlzModel.initFirstData(getJvlingHall);
                    DebugInfo = "解析聚灵阵数据 OK";
                    SliderValue = 9;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求获取护山大阵");
                    _webSocketService.SendMsg(Command.CmdGetHushanHall, null, true);
                    break;

                //HotfixTest 护山大阵接口
                case Command.CmdGetHushanHall: //获取护山大阵数据
                    BuildingCommonInfo getHushanHall = BuildingCommonInfo.Parser.ParseFrom(pkt.Body);
                    HushanModel _hushanModel = (HushanModel)getModel(HushanModel.NAME);
                    _hushanModel.initFirstData(getHushanHall);
                    DebugInfo = "解析护山大阵数据 OK";
                    SliderValue = 10;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求获取任务");
                    // The reply to this request is handled by the CmdGetBattleArray case.
                    _webSocketService.SendMsg(Command.CmdGetBattleArray, null, true);
                    break;

                //HotfixTest 阵容接口
                case Command.CmdGetBattleArray: //获取阵容消息
                    BattleArray getBattleArray = BattleArray.Parser.ParseFrom(pkt.Body);
                    TeamModel _teamModel = getModel(TeamModel.NAME) as TeamModel;
                    _teamModel.LoadData(getBattleArray);
                    DebugInfo = "解析获取阵容数据 OK";
                    SliderValue = 11;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求仓库");
                    _webSocketService.SendMsg(Command.CmdGetStoreHouse, null, true);
                    break;

                //HotfixTest 仓库接口
                case Command.CmdGetStoreHouse: //获取仓库消息
                    // The storehouse level and its extra info both go into SetOutModel. The ring
                    // reply that follows sets only its own level on the same model.
                    BuildingCommonInfo buildingCommonInfo = BuildingCommonInfo.Parser.ParseFrom(pkt.Body);
                    SetOutModel _setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
                    _setOutModel.backpackLv = buildingCommonInfo.Lv;
                    _setOutModel.InitData(buildingCommonInfo.ExInfo);
                    DebugInfo = "解析仓库数据 OK";
                    SliderValue = 12;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求芥子环");
                    _webSocketService.SendMsg(Command.CmdGetJzh, null, true);
                    break;

                //HotfixTest 芥子环接口
                case Command.CmdGetJzh: //获取芥子环消息
                    BuildingCommonInfo getJiezihuan = BuildingCommonInfo.Parser.ParseFrom(pkt.Body);
                    _setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
                    _setOutModel.jiezihuanLv = getJiezihuan.Lv;
                    DebugInfo = "解析芥子环数据 OK";
                    SliderValue = 12.5f;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求数据字典列表");
                    // After the ring, the chain passes through the data dictionary case, which
                    // sends the task request, before it continues to the shop.
                    _webSocketService.SendMsg(Command.CmdGetDataDict, null, true);
                    break;

                //HotfixTest 任务信息接口
                case Command.CmdGetTask: //获取任务消息
                    // Tasks reply. Progress stays at 13, the value the dictionary step set, and
                    // the shop request follows.
                    AckGetTask ackGetTask = AckGetTask.Parser.ParseFrom(pkt.Body);
                    _taskModel.initData(ackGetTask.Tasks);
                    DebugInfo = "解析任务数据 OK";
                    SliderValue = 13;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求商店信息");
                    _webSocketService.SendMsg(Command.CmdGetStoreInfo, null, true);
                    break;

                //HotfixTest 商店接口
                case Command.CmdGetStoreInfo: //获取商店消息
                    StoreInfo _Info = StoreInfo.Parser.ParseFrom(pkt.Body);
                    ShopModel _shopModel = getModel(ShopModel.NAME) as ShopModel;
                    _shopModel.InitData(_Info.ExInfo);
                    DebugInfo = "解析商店数据 OK";
                    SliderValue = 13.5f;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求签文信息");
                    _webSocketService.SendMsg(Command.CmdGetLuckyDraw, null, true);
                    break;

                //HotfixTest 气运转盘数据
                case Command.CmdGetLuckyDraw: //获取气运转盘
                    LuckyDrawInfo luckyDrawInfo = LuckyDrawInfo.Parser.ParseFrom(pkt.Body);
                    LotDrawModel _lotDrawModel = getModel(LotDrawModel.NAME) as LotDrawModel;
                    _lotDrawModel.LoadData(luckyDrawInfo.ExInfo);
                    DebugInfo = "解析气运转盘数据 OK";
                    SliderValue = 14;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求抽卡信息");
                    _webSocketService.SendMsg(Command.CmdGetDrawCard, null, true);
                    break;

                //HotfixTest 抽卡接口
                case Command.CmdGetDrawCard: //获取抽卡消息
                    // Uses a model fetched by name. The period-info reply later writes through the
                    // _drawCardModel field instead.
                    DrawCardInfo drawCardInfo = DrawCardInfo.Parser.ParseFrom(pkt.Body);
                    DrawCardModel drawCardModel = getModel(DrawCardModel.NAME) as DrawCardModel;
                    drawCardModel.InitData(drawCardInfo.ExInfo);
                    DebugInfo = "解析抽卡数据 OK";
                    SliderValue = 15;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求随机事件信息");
                    _webSocketService.SendMsg(Command.CmdGetAdventure, null, true);
                    break;

                //HotfixTest 随机事件接口
                case Command.CmdGetAdventure: //获取随机事件
                    AckGetAdventureInfo ackGetAdventureInfo = AckGetAdventureInfo.Parser.ParseFrom(pkt.Body);
                    AdventureModel _adventureModel = getModel(AdventureModel.NAME) as AdventureModel;
                    _adventureModel.LoadData(ackGetAdventureInfo.Adventures);
                    DebugInfo = "解析随机事件数据 OK";
                    SliderValue = 16.5f;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求地图交互物品信息");
                    _webSocketService.SendMsg(Command.CmdGetMapActive, null, true);
                    break;

                //HotfixTest 地图交互物品接口
                case Command.CmdGetMapActive: //获取地图交互物品消息
                    MapActiveInfo mapActiveInfo = MapActiveInfo.Parser.ParseFrom(pkt.Body);
                    MapItemModel _mapItemModel = getModel(MapItemModel.NAME) as MapItemModel;
                    _mapItemModel.LoadData(mapActiveInfo.Items);
                    DebugInfo = "解析地图交互数据 OK";
                    SliderValue = 17;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求指定时间的抽卡次数");
                    // Asks for totals between the start of today, which TimeUtil computes from the
                    // current server time, and the current server time itself.
                    ReqPeriodGameInfo req = new ReqPeriodGameInfo()
                    {
                        BeginTime = TimeUtil.GetToadyStartTime(_gameModel.CurrentServerTime,8),     //今日开始时间
                        EndTime = _gameModel.CurrentServerTime,
                    };
                    _webSocketService.SendMsg(Command.CmdPeriodGameInfo, req, true);
                    break;

                //HotfixTest 指定时间的抽卡接口
                case Command.CmdPeriodGameInfo: //获取指定时间段内抽卡次数和在线时长
                    
                    SliderValue = 17.5f;
                    AckPeriodGameInfo ackPeriodGameInfo = AckPeriodGameInfo.Parser.ParseFrom(pkt.Body);
                    // The reply fills today's draw count and the online duration.
                    _drawCardModel.DayDrawCardCount = ackPeriodGameInfo.DrawnCount;
                    _gameModel.DayTime = ackPeriodGameInfo.OnlineDuration;
                    DebugInfo = "获取指定时间段内信息数据 OK";
                    Debug.Log("请求卧底记录");
                    
                    // The reply to this request is passed to DaDianModel.InitMpWdRoles.
                    ReqGetWoDiRecord reqGetWoDiRecord = new ReqGetWoDiRecord()
                    {
                       MenpaiId = 0,
                    };
                     _webSocketService.SendMsg(Command.CmdGetWodiRecord, reqGetWoDiRecord, true);
                    break;

                //HotfixTest 卧底记录接口
                case Command.CmdGetWodiRecord: //查看卧底记录
                    SliderValue = 18.5f;
                    AckGetWoDiRecord ackGetWoDiRecord = AckGetWoDiRecord.Parser.ParseFrom(pkt.Body);
                    _daDianModel.InitMpWdRoles(ackGetWoDiRecord);
                    DebugInfo = "解析卧底记录数据 Ok";
                    Debug.Log("请求爬塔数据");
                     _webSocketService.SendMsg(Command.CmdGetTowerInfo, null, true);
                    break;

                //爬塔接口
                case Command.CmdGetTowerInfo:
                    SliderValue = 19;
                    // The single-player and multiplayer floors are copied into TowerClimbingModel
                    // and logged.
                    AckGetTowerInfo ack = AckGetTowerInfo.Parser.ParseFrom(pkt.Body);
                    _towerClimbingModel.SingleLevel = ack.SingleFloor;
                    _towerClimbingModel.MultiLevel = ack.MultiFloor;
                    Debug.Log(string.Format("单人{0}多人{1}", _towerClimbingModel.SingleLevel, _towerClimbingModel.MultiLevel));
                    DebugInfo = "解析爬塔数据 Ok";
                    Debug.Log("请求地图数据");
                    // The reply to this map request is the final chain step.
                    MapInfo mapInfo = new MapInfo()
                    {
                        MapId = 0,
                    };
                    _webSocketService.SendMsg(Command.CmdGetMapInfo, mapInfo, true);
                    break;

                case Command.CmdGetTowerRank:

                    break;

                case Command.CmdGetMapInfo://地图
                    // Final step: progress reaches 20, a full slider, and startGame ends loading
                    // once the maps are stored.
                    SliderValue = 20;
                    AckGetMapInfo ackGetMapInfo = AckGetMapInfo.Parser.ParseFrom(pkt.Body);
                    MapModel _mapModel = getModel(MapModel.NAME) as MapModel;
                    _mapModel.InitMapInfo(ackGetMapInfo.Maps);
                    DebugInfo = "解析地图数据数据 OK";
                    Debug.Log(DebugInfo);
                    startGame();             //开始游戏               
                    break;

                //HotfixTest  查询服务器通用数值
                case Command.CmdGetDataDict: //数据字典
                    // Logs the dictionary size through DebugTest.Error before the list is stored.
                    DataDictList dataDictList = DataDictList.Parser.ParseFrom(pkt.Body);
                    DebugTest.Error(dataDictList.DictList.Count);
                    _keyValueSaveLoadModel.initData(dataDictList);
                    DebugInfo = "解析数据字典列表 OK";
                    // Sets progress to 13, the same value the task reply sets next.
                    SliderValue = 13;
                    Debug.Log(DebugInfo);
                    Debug.Log("请求任务信息");
                    _webSocketService.SendMsg(Command.CmdGetTask, null, true);
                    break;

                default:
                    break;
            }
        }


        /// <summary>
        /// Loads the scene by name, which replaces the current scene and every interface open in
        /// it.
        /// </summary>
        void GoToLogin()
        {
            SceneManager.LoadScene("SampleScene");
            Debug.LogError("关闭所有界面回到登录界面");
        }

        /// <summary>
        /// Creates the real-name form under uiCanvas through the same CREAT_GAME_OBJ event used for
        /// popups, but without a data object.
        /// </summary>
        private void NeedRealName()
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Loginui/RealNameUI", uiCanvas.transform, RealNameUI.NAME));
        }

        /// <summary>
        /// Encodes the UTF-8 bytes as Base64; for example, "ab" becomes "YWI=". A null str throws
        /// from Encoding.GetBytes.
        /// </summary>
        string StringToBase64(string str)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
        }

        /// <summary>
        /// Runs only after every chain model is filled. It initializes building unlocks, marks the
        /// socket's first connection as complete, then raises the judge, service-run and
        /// login-complete events in that order.
        /// </summary>
        private void startGame()
        {
            BuildUnlockModel buildUnlockModel = (BuildUnlockModel)getModel(BuildUnlockModel.NAME);
            buildUnlockModel.initData();
            _webSocketService.firsetConnectComplete = true;
            dispatchEvent(GlobalEvent.GS_JUDGE_COMMAND);
            dispatchEvent(GlobalEvent.SERVICE_RUN);
            dispatchEvent(GlobalEvent.LOGIN_COMPLETE);
        }
        /// <summary>
        /// 显示登录数据调试信息
        /// </summary>
        public string DebugInfo
        {
            get
            {
                return _debugInfo;
            }

            set
            {
                // GameObject.Find runs on every assignment. When no object has this name, only the
                // field changes, so setting the value outside the loading scene is harmless.
                GameObject go = GameObject.Find("obj_debugInfo");
                if (go)
                {
                    go.GetComponent<UILabel>().text = value;
                }

                _debugInfo = value;
            }
        }
        /// <summary>
        /// 显示登录加载进度
        /// </summary>
        public float SliderValue
        {
            get
            {
                return _Slider;
            }

            set
            {
                // The value is divided by 20, the final progress step; for example, 12.5 shows as
                // 0.625. As with DebugInfo, a missing object only skips the display.
                GameObject go = GameObject.Find("obj_loding_slider");
                if (go)
                {
                    go.GetComponent<UISlider>().value = value / 20;
                }

                _Slider = value;
            }
        }
    }

}
