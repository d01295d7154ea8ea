/*
 * Shows one friend as an entry in a friend list and handles sending and receiving friendship
 * points for that friend. init reads the shared models and services and takes the FriendInfo
 * passed in as data. InitUI then fills in the name, the avatar and the online-time label, and
 * shows one of three point buttons. The click handlers call the service, update the local counters
 * and call RefreshFpUI to redraw. A bulk send/receive event reuses the same handlers, and a delete
 * event destroys the matching entry. The listeners added in OnRegister are removed again in
 * OnRemove.
 */
using Google.Protobuf.Collections;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.views.FriendSystem
{
    public class FriendItem : MVCSView
    {
        public static string NAME = "FriendItem";

        private FriendSystemService _friendSystemService;
        private FriendModel _friendModel;
        private FriendInfo _friendInfo;
        private GameModel _gameModel;
        private RedPointService _redPointService;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<FriendItem>();
            view.GetComponent<FriendItem>().isChange = true;
            view.GetComponent<FriendItem>().changeSpeed = 6.0f;
        }

        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _friendSystemService = getService(FriendSystemService.NAME) as FriendSystemService;
            _redPointService = getService(RedPointService.NAME) as RedPointService;
            _friendModel = getModel(FriendModel.NAME) as FriendModel;
            // The value comes through an as cast, so data that is not a FriendInfo leaves this
            // null, and InitUI then throws on its first access.
            _friendInfo = data as FriendInfo;
            // InitUI must run last because it reads _gameModel and _friendInfo, which the lines
            // above assign.
            InitUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_tx"]).onClick = ShowDetail;
            UIEventListener.Get(objDic["obj_receivePoint"]).onClick = ReceiveFp;
            UIEventListener.Get(objDic["obj_sendPoint"]).onClick = SendFp;
            UIEventListener.Get(objDic["obj_chat"]).onClick = OnChat;
            // The bulk event goes through SendOrReceive, which calls the same click handlers the
            // buttons use.
            addEventListener(GlobalEvent.FRIEND_FP_YJZSLQ, SendOrReceive);
            addEventListener(GlobalEvent.REFRESH_DELETE_FRIEND, DeleteFriendSelfItemRefreshFriendList);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.FRIEND_FP_YJZSLQ, SendOrReceive);
            removeEventListener(GlobalEvent.REFRESH_DELETE_FRIEND, DeleteFriendSelfItemRefreshFriendList);
        }

        public override int depth()
        {
            return 60;
        }

        private void InitUI()
        {
            objDic["obj_name"].GetComponent<UILabel>().text = _friendInfo.Menpai;
            _gameModel.SetAvatar(_friendInfo, objDic["obj_tx"]);
            InitTime();
            RefreshFpUI();
        }

        private void InitTime()
        {
            //离线时间大于登录时间才算离线
            if (_friendInfo.OfflineTime - _friendInfo.LogonTime >= 0)
            {
                // Both times are cast to int before subtracting, so the result is in the server's
                // time units. For example, serverTime 1000 and OfflineTime 880 give 120, which
                // GetTimeStyle shows as "2分钟前在线!".
                int time =(int) _gameModel.serverTime - (int)_friendInfo.OfflineTime;
                objDic["obj_time"].GetComponent<UILabel>().text = GetTimeStyle(time);
            }
            else
            {
                objDic["obj_time"].GetComponent<UILabel>().text = "当前在线!";
            }
        }

        private void ShowDetail(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, 
                new CreatObjVO("ui/FriendSystem/FriendDetail", uiCanvas.transform
                    , FriendDetailUIView.NAME, new FriendDetailUtil(DetailSource.FriendItem,_friendInfo), false, 1.0f));
        }

        private void SendFp(GameObject go)
        {
            // SendOrReceive calls this directly, so checking activeSelf lets it skip a send
            // whenever the send button is not the one being shown.
            if (go.activeSelf == false) return;
            _friendSystemService.SendFp(_friendInfo.Uid);
            // Storing the send time locally lets RefreshFpUI's CanSendFp check switch to the
            // greyed button without waiting for a server reply.
            _friendInfo.FpSendTime = (int) _gameModel.serverTime;
            RefreshFpUI();
            DebugTest.Print("领取友情点");
        }

        private void ReceiveFp(GameObject go)
        {
            if (go.activeSelf == false) return; 
            
            //友情点已达上限
            if (_gameModel.FriendPoint >= (int)_friendModel.FriendPointMax)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "友情点达到上限");
                return;
            }

            //今日领取的已达上限
            if (_friendModel.FriendPointDay >= (int)_friendModel.FriendPointDayMax)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "当天领取的友情点达到上限");
                return;
            }
            // The local counters are raised right after the request is made, without waiting for a
            // reply. This keeps the two cap checks above in step for any later clicks.
            _friendSystemService.ReceiveFp(_friendInfo.Uid);
            _gameModel.FriendPoint += 1;
            _friendModel.FriendPointDay += 1;
            // Setting this to 0 makes RefreshFpUI skip the receive button and fall through to
            // either the send button or the greyed one.
            _friendInfo.FpAvailable = 0;
            RefreshFpUI();
            dispatchEvent(GlobalEvent.REFRESH_FRIEND_POINT);
            dispatchEvent(GlobalEvent.REFRESH_FRIEND_POINT_DAY);
            
            _friendSystemService.GetFriendAboutInfo();
        }

        private void RefreshFpUI()
        {
            // The priority is receive, then send, then greyed, so a pending point always hides the
            // send button.
            if (_friendInfo.FpAvailable == 1)
            {
                SetActivePoint(0);
                return;
            }

            if (TimeUtil.CanSendFp((int) _gameModel.serverTime, _friendInfo.FpSendTime))
            {
                SetActivePoint(1);
                return;
            }
            SetActivePoint(2);
        }

        private void SetActivePoint(int index)
        {
            // Index 0 is receive, 1 is send and 2 is obj_pointHui. All three are hidden first so
            // that exactly one stays visible, and any other index throws.
            string[] powerAllStr = {"obj_receivePoint", "obj_sendPoint", "obj_pointHui"};
            foreach (var str in powerAllStr)
            {
                objDic[str].SetActive(false);
            }
            objDic[powerAllStr[index]].SetActive(true);
        }

        /// <summary>
        /// 一键赠送领取
        /// </summary>
        /// <param name="gEvent"></param>
        private void SendOrReceive(GEvent gEvent)
        {
            DebugTest.Print("一键领取");
            // Receive runs before send. After a successful receive, RefreshFpUI can switch the
            // send button on, so a single bulk event may both receive and send.
            ReceiveFp(objDic["obj_receivePoint"]);
            SendFp(objDic["obj_sendPoint"]);
        }

        /// <summary>
        /// 通过Id删除好友 删除好友后需要删除列表中的自己和刷新好友数量
        /// </summary>
        private void DeleteFriendSelfItemRefreshFriendList(GEvent gEvent)
        {
            // This unboxes the event payload as an int, which throws if the payload was boxed as
            // any other type.
            int uid = (int) gEvent.data;
            if (_friendInfo.Uid != uid) return;
            Destroy(gameObject);
            // The list is told to refresh after this entry is destroyed so that its friend count
            // can update.
            dispatchEvent(GlobalEvent.REFRESH_FRIEND_LIST);
        }

        /// <summary>
        /// 聊天
        /// </summary>
        private void OnChat(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui/chat/ChatMainUI", uiCanvas.transform, ChatMainUIView.NAME, _friendInfo));
        }

        /// <summary>
        /// 转化倒计时
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private string GetTimeStyle(int time)
        {
            // Each step uses integer division and rounds down, so 7200 seconds becomes 120
            // minutes, which is 2 hours. A month is counted as 30 days and a year as 12 of those
            // months.
            if (time < 60)
            {
                return $"{time}秒前在线!";
            }

            int minute = time / 60;
            if (minute < 60)
            {
                return $"{minute}分钟前在线!";
            }

            int hour = minute / 60;
            if (hour < 24)
            {
                return $"{hour}小时前在线!";
            }

            int day = hour / 24;
            if (day < 30)
            {
                return $"{day}天前在线!";
            }

            int month = day / 30;
            if (month < 12)
            {
                return $"{month}月前在线!";
            }

            int year = month / 12;
            return $"{year}年前在线!";
        }
    }
}
