/*
 * Brings up the real game once as a shared fixture, then opens screens through it. Tests drive
 * them by clicks, input values and server packets fed straight to the services' handlers.
 * WorldGame's constructor waits for the websocket to connect before dispatching the guest login,
 * then waits for a non-zero UID, so tests start logged in. xUnit shares that one instance across a
 * class's tests, so tests reset the models they touch, like the bag's pills or the fight team,
 * rather than relying on a fresh game.
 */
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views.setout;
using UnityEngine;
using Google.Protobuf;
using Xiuxian.Zhangmen.Road;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The game as the scene starts it, its server on loopback, a guest logged in.</summary>
    public class WorldGame : GameRun
    {
        public WorldGame()
        {
            RunUntil(() => Main.gameWebSocket != null && Main.gameWebSocket.isConnect);
            Events.Dispatch(GlobalEvent.LOGIN_TEMP);
            RunUntil(() => Model<GameModel>(GameModel.NAME).UID != 0);
        }
    }

    public class WorldViewsTests : ScreensSetup, IClassFixture<WorldGame>
    {
        public WorldViewsTests(WorldGame game) : base(game)
        {
        }

        [Fact]
        public void ChatShowsTheWorldChannelAndRefusesAnEmptyMessage()
        {
            GameObject chat = _game.Open("ui/chat/ChatMainUI", "ChatMainUIView");
            ChatService chatService = Service<ChatService>(ChatService.NAME);
            // The chat is ready once its service records the world channel as the open one.
            _game.RunUntil(() => chatService.CurrentOpenChatUserId == ChatService.WORLD_CHANNEL_GROUP_ID);

            _game.Click(chat, "obj_btn_send");
            Assert.True(_game.Shown("请输入聊天内容"));

            chat.transform.Find("obj_input").GetComponent<UIInput>().value = "道友好";
            _game.Click(chat, "obj_btn_send");
            // A message that is not empty is sent, and the input is emptied.
            Assert.Equal("", chat.transform.Find("obj_input").GetComponent<UIInput>().value);

            // the server's push of the world message, as WebSocketService hands it on
            GroupChatMsg msg = new GroupChatMsg { MsgId = 7, GroupId = 0, Content = "道友好", SendTime = 100, Sender = new ChatUserInfo { Uid = 20001, Menpai = "太初门", Avatar = "" } };
            // The body is the message's protobuf bytes, so no socket traffic is needed. The wait
            // then looks for the text among the chat table's labels, inactive ones included.
            chatService.netDataHandler(new Packet { Command = Command.CmdPushGroupChat, Body = msg.ToByteString() });
            _game.RunUntil(() => chat.transform.Find("obj_chatTable").GetComponentsInChildren<UILabel>(true).Any(l => l.text == "道友好"));
            UnityEngine.Object.Destroy(chat);
            PlayerLoop.RunFrames(2);
            // Destroying the chat and letting two frames run resets the open chat id to -1.
            Assert.Equal(-1, chatService.CurrentOpenChatUserId);
        }

        [Fact]
        public void AWorldMessageThatCameWhileTheChatWasClosedShowsOnceWhenItOpensAgain()
        {
            ChatService chatService = Service<ChatService>(ChatService.NAME);
            GameObject chat = _game.Open("ui/chat/ChatMainUI", "ChatMainUIView");
            _game.RunUntil(() => chatService.CurrentOpenChatUserId == ChatService.WORLD_CHANNEL_GROUP_ID);
            UnityEngine.Object.Destroy(chat);
            PlayerLoop.RunFrames(2);

            // while it is closed the server pushes a world message, and the history the chat asked for comes with it too
            GroupChatMsg msg = new GroupChatMsg { MsgId = 9001, GroupId = 0, Content = "山下来了一队商人", SendTime = 200, Sender = new ChatUserInfo { Uid = 20002, Menpai = "青云宗", Avatar = "" } };
            chatService.netDataHandler(new Packet { Command = Command.CmdPushGroupChat, Body = msg.ToByteString() });
            // The same MsgId 9001 arrives twice, once pushed and once inside the history reply.
            AckGetGroupChat history = new AckGetGroupChat();
            history.Messages.Add(msg);
            chatService.netDataHandler(new Packet { Command = Command.CmdGetGroupChat, Body = history.ToByteString() });

            chat = _game.Open("ui/chat/ChatMainUI", "ChatMainUIView");
            // The wait needs GroupChatMsgInfosTemp emptied as well as the label shown.
            // Assert.Single then checks that the doubled arrival gives one label, not two.
            _game.RunUntil(() => chatService.GroupChatMsgInfosTemp.Count == 0
                && chat.transform.Find("obj_chatTable").GetComponentsInChildren<UILabel>(true).Any(l => l.text == "山下来了一队商人"));
            Assert.Single(chat.transform.Find("obj_chatTable").GetComponentsInChildren<UILabel>(true), l => l.text == "山下来了一队商人");
        }

        [Fact]
        public void FriendTabsSwitchAndSearchRefusesAnIdThatIsNoNumber()
        {
            GameObject friends = _game.Open("ui/FriendSystem/FriendMainUI", "FriendMainUIView");
            Assert.True(friends.transform.Find("obj_panel_1").gameObject.activeSelf);

            _game.Click(friends, "obj_btn_2");
            Assert.True(friends.transform.Find("obj_panel_2").gameObject.activeSelf);
            Assert.False(friends.transform.Find("obj_panel_1").gameObject.activeSelf);

            friends.transform.Find("obj_panel_2/obj_input").GetComponent<UIInput>().value = "道友";
            _game.Click(friends, "obj_search");
            // 道友 is not a number, so the search is refused with a toast.
            Assert.True(_game.Shown("请输入正确格式的id"));
        }

        [Fact]
        public void TowerSelectOpensTheSingleTower()
        {
            GameObject select = _game.Open("ui_4/tower/TowerSelectUI", "TowerSelectUI");

            _game.Click(select, "obj_btn_danren");

            // The single-tower button sets type 1, and the select screen closes as the tower
            // screen opens.
            Assert.Equal(1, Model<TowerClimbingModel>(TowerClimbingModel.NAME).CurTowerType);
            Assert.NotNull(PlayerHost.Find("TowerClimbingMainUI(Clone)"));
            Assert.Null(PlayerHost.Find("TowerSelectUI(Clone)"));
        }

        [Fact]
        public void CompoundingAtTheSlidersEndMakesNoMoreBooksThanTheFragmentsPayFor()
        {
            // 基础剑诀's fragments, one short of two books
            int need = Model<ConfigModel>(ConfigModel.NAME).gfCompoundNeedNum[1];
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            ItemVO fragments = items.AddItem(1200101, 1)[0];
            fragments.num = 2 * need - 1;
            int books = items.GetCountByItemId(1100101);
            GameObject compound = _game.Open("ui_4/backpack/CompoundUI", CompoundUI.NAME, fragments);

            // A fresh PlayerHost drives the slider to its end value of 1.
            Assert.Equal("", new PlayerHost().Slide("CompoundUI(Clone)/obj_slider", 1f));
            _game.Click(compound, "obj_btn_hecheng");
            Assert.Equal(need - 1, fragments.num);
            Assert.Equal(books + 1, items.GetCountByItemId(1100101));
        }

        [Fact]
        public void TheMapTeamsLastPillHealsOnceAndThenNoPillIsChosen()
        {
            // a wounded disciple in the team, and one healing pill in the bag
            NewItemModel bag = Model<NewItemModel>(NewItemModel.NAME);
            // Every pill id from 301001 to 301010 is set to zero, so the one added next is the
            // only pill in the bag.
            foreach (ItemVO pill in bag.AllItemVos.Values.Where(i => i.itemId >= 301001 && i.itemId <= 301010))
            {
                pill.num = 0;
            }
            Service<NewItemService>(NewItemService.NAME).AddItem(301001, 1);
            RoleVO wounded = Disciple("map-team-wounded");
            wounded.nowHp = 10;
            // The disciple must start below full health for the heal to be seen.
            Assert.True(wounded.hp > 10);
            FightReadyModel ready = Model<FightReadyModel>(FightReadyModel.NAME);
            ready.FightRoleDic.Clear();
            // The team holds only this disciple, in slot 0.
            ready.FightRoleDic[0] = wounded;
            GameObject team = _game.Open("ui_4/mapui/MapTeamRoleUI", "MapTeamUIView");

            _game.Click(team, "obj_btn_sure");
            Assert.True(wounded.nowHp > 10);
            Assert.Equal(0, Service<NewItemService>(NewItemService.NAME).GetCountByItemId(301001));
            // Using the last pill clears the choice, so the pill label shows its default text.
            Assert.Equal("丹药选择", Text(team, "obj_danyao_name"));

            wounded.nowHp = 10;
            _game.Click(team, "obj_btn_sure");
            // With no pill chosen, the second confirm heals nothing and shows a toast.
            Assert.Equal(10, wounded.nowHp);
            Assert.Contains("未选丹药", Toasts);
            // Emptied again so later tests on the shared game do not start with this team.
            ready.FightRoleDic.Clear();
        }
    }
}
