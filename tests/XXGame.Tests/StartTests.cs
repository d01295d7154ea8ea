/*
 * Two end-to-end tests drive the game through PlayerHost, which starts the Main script and lets
 * frames pass. The first checks that starting Main runs the hotfix init: the websocket gets its
 * message handler and the MVCS data holds the scene's canvas. The second uses a GameRun with its
 * loopback server: it logs in as a guest, names a sect, reaches the main screen and recruits three
 * candidates, then checks the disciple count and the jade left.
 */
using HotFix_XXGame.models;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    public class StartTests
    {
        [Fact]
        public void PlayerStartingMainLoadsTheHotfixAndRunsItsInit()
        {
            // Clears the process-wide scene, dispatcher instance and view pools, so nothing from a
            // test run before is seen here.
            NewRun.Begin();
            PlayerHost player = new PlayerHost();
            player.Start("Main");
            player.Wait(5);

            Main main = (Main)player.Script;
            Assert.NotNull(main.gameWebSocket.recMsgHandler);
            // HotFix_Main.init made the MainContext, which took the scene's canvas for its views
            Assert.Same(main.uiCanvas, MVCSBaseData.UICanvas);
        }

        [Fact]
        public void GuestLoginThroughTheServerReachesTheMainScreen()
        {
            // Disposing GameRun stops its server at the end of the block, even when an assertion
            // fails.
            using (GameRun game = new GameRun())
            {
                PlayerHost player = new PlayerHost();
                // Waits up to 600 frames, passing in real time, for both the login screen and the
                // connected socket.
                Assert.True(PlayerLoop.RunUntil(() => PlayerHost.Find("Camera/LoginUI(Clone)") != null && Main.instance.gameWebSocket.isConnect, 600, true));
                // the start screen's guest login; a new guest names its sect, then the main screen opens
                player.Wait(10);
                // Each command must return an empty string; any other returned text fails the
                // assert and is shown in its message.
                Assert.Equal("", player.Execute("click Camera/LoginUI(Clone)/obj_login"));
                Assert.True(PlayerLoop.RunUntil(() => PlayerHost.Find("Camera/CreatMPUI(Clone)") != null, 1200, true));
                player.Wait(10);
                Assert.Equal("", player.Execute("click Camera/CreatMPUI(Clone)/obj_sex/obj_man"));
                Assert.Equal("", player.Execute("click Camera/CreatMPUI(Clone)/obj_sex/obj_sexOKBtn"));
                Assert.Equal("", player.Execute("type Camera/CreatMPUI(Clone)/obj_mpname/obj_Input 青云门"));
                Assert.Equal("", player.Execute("click Camera/CreatMPUI(Clone)/obj_mpname/obj_ok"));
                Assert.True(PlayerLoop.RunUntil(() => PlayerHost.Find("Camera/mainUI(Clone)") != null, 300, true));
                player.Wait(10);
                Assert.NotNull(PlayerHost.Find("Camera/mainUI(Clone)").GetComponent<MainUIView>());
                Assert.Equal("青云门", PlayerHost.TextOf(PlayerHost.Find("Camera/mainUI(Clone)/obj_nickName")));

                // the guide's first step with the new sect's wealth: the recruit building takes the place of the main screen,
                // and three candidates are recruited for their jade
                Assert.Equal("3000", PlayerHost.TextOf(PlayerHost.Find("Camera/mainUI(Clone)/obj_yuNum")));
                Assert.Equal("", player.Execute("click Camera/mainUI(Clone)/obj_btn_getRole"));
                Assert.True(PlayerLoop.RunUntil(() => PlayerHost.Find("Camera/GetRoleUI_1(Clone)") != null, 300, true));
                // A main screen that is gone also passes, through the ?? false.
                Assert.False(PlayerHost.Find("Camera/mainUI(Clone)")?.activeInHierarchy ?? false);
                GameModel gameModel = game.Model<GameModel>(GameModel.NAME);
                NewRoleModel roles = game.Model<NewRoleModel>(NewRoleModel.NAME);
                // Starts from the model's jade, 3000 by the label above; each recruit subtracts
                // the price shown before its click, so prices of 500, 600 and 700 would leave
                // 1200.
                int jade = gameModel.rmb;
                for (int i = 0; i < 3; i++)
                {
                    string candidate = "Camera/GetRoleUI_1(Clone)/obj_parent_zmdz/zmdz_zhulouUI(Clone)/bubianPanel/obj_pos" + i + "/RoleItem(Clone)";
                    // The click waits until the candidate's view has started and filled objDic.
                    Assert.True(PlayerLoop.RunUntil(() => PlayerHost.Find(candidate)?.GetComponent<MVCSView>()?.objDic != null, 300, true));
                    Assert.Equal("", player.Execute("click " + candidate + "/Panel/obj_man_0"));
                    string price = "Camera/getRoleDetailUI_4(Clone)/roleInfoPanel/obj_zm0/obj_lab_money";
                    // The price label can exist before its text is set, so the wait also needs the
                    // text to be non-empty.
                    Assert.True(PlayerLoop.RunUntil(() => PlayerHost.Find(price) != null && PlayerHost.TextOf(PlayerHost.Find(price)) != "", 300, true));
                    jade -= int.Parse(PlayerHost.TextOf(PlayerHost.Find(price)));
                    Assert.Equal("", player.Execute("click Camera/getRoleDetailUI_4(Clone)/roleInfoPanel/obj_zm0"));
                    player.Wait(10);
                }
                Assert.Equal(3, roles.DDRoles.Count);
                Assert.Equal(jade, gameModel.rmb);
            }
        }
    }
}
