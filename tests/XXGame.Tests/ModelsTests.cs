/*
 * Checks the game's models and services directly, with no screens, on one GameRun fixture that
 * loads the shipped tables at start. Each test reads or sets model state, calls one model or
 * service method, and checks the fields that result. The fixture lives for the whole class, so
 * tests that add roles, adventures or saved chat put back what they changed in a finally block,
 * and later tests start from the same state. The GJG tests first call initFirstData at level 1 to
 * reset the building, then set its stores and powers.
 */
using System;
using HotFix_XXGame;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using Xiuxian.Zhangmen.Road;
using Xunit;

namespace XXGame.Tests
{
    public class ModelsTests : IClassFixture<GameRun>
    {
        private readonly GameRun _game;
        private readonly ConfigModel _config;

        public ModelsTests(GameRun game)
        {
            _game = game;
            // ConfigModel is fetched once per test instance. Its tables are filled during the
            // fixture's start, and these tests only read them.
            _config = game.Model<ConfigModel>(ConfigModel.NAME);
        }

        [Fact]
        public void StartFillsTheModelsFromTheShippedTables()
        {
            XMLDataModel xml = _game.Model<XMLDataModel>(XMLDataModel.NAME);
            // the table as ConfigService reads it, and where the load puts it
            Assert.StartsWith("surname#", ConfigService.GetStringByString(xml.xmlDataDic["surname"]));
            Assert.Contains("赵", _config.surnameArr);
            // rows of the tables ConfigModel reads, by their keys
            Assert.Equal("木材", _config.ItemVODic[101001].name);
            Assert.Equal("icon_101001", _config.ItemVODic[101001].pic);
            Assert.Equal(36, _config.RoleVoDic[2].minBaseRoleDataVO.tipo); // _tipo 40 at the low end of base_random (90%)
            Assert.Contains(2, _config.gtVOClassifiedDict[4][1]);
            Assert.Equal(50, _config.gjgMaxLv);
            Assert.Equal("山间有位老者向你招手", _config.MapEventVoDic["10000101"].Content);
            // the tables written in code, in the same pass, and what OnInitData builds from them
            Assert.Equal(new[] { 1000 }, _config.GJGLvupVODic[2].proNumArr);
            // Assert.Same checks that the nested dictionary holds the very row object of the flat
            // one, not an equal copy.
            Assert.Same(_config.GJGWhLvupVODic[2], _config.GJGWhLvupVODicDic[1][2]);
        }

        [Fact]
        public void GjgLevelUpNeedsTheNextLevelsRowPricesWhatIsShortAndSpendsItsJadeUpToTheTopLevel()
        {
            GJGModel gjg = _game.Model<GJGModel>(GJGModel.NAME);
            GJGService service = _game.Service<GJGService>(GJGService.NAME);
            GameModel game = _game.Model<GameModel>(GameModel.NAME);
            // Resets the building to level 1 before the stores are set. Without it, a level left
            // by an earlier test on the shared fixture would change which row is needed.
            gjg.initFirstData(new BuildingProductInfo { Lv = 1 });
            gjg.proDic()[1].num = 500; // wood

            // The level-2 row needs 1000 wood. The store holds 500 and the price is 2 jade.
            LvupNeedVO need = gjg.needBuildLvup();
            Assert.Equal(new[] { 1000 }, need.proNumArr);
            Assert.Equal(new[] { 500 }, need.hasProNumArr);
            Assert.Equal(2, need.rmb);
            Assert.Equal(1, need.bq_rmb); // half of the wood is short: half of the price

            // With 7 jade, the level-up takes need.rmb (2) and leaves 5. The 500 wood still counts
            // as held against the level-3 row of 3000, so 4.17 rounds to 4.
            game.rmb = need.rmb + 5;
            service.buildLvup(1);
            Assert.Equal(2, gjg.lv);
            Assert.Equal(5, game.rmb);
            need = gjg.needBuildLvup();
            Assert.Equal(new[] { 3000 }, need.proNumArr);
            Assert.Equal(4, need.bq_rmb); // (1 - 500 / 3000) * 5

            // At the top level there is no next row, so needBuildLvup gives null and buildLvup
            // changes neither the level nor the jade.
            gjg.lv = _config.gjgMaxLv;
            Assert.Null(gjg.needBuildLvup());
            service.buildLvup(1);
            Assert.Equal(_config.gjgMaxLv, gjg.lv);
            Assert.Equal(5, game.rmb);
        }

        [Fact]
        public void GjgLinesProduceByTheirPowerUpToTheirStore()
        {
            GJGModel gjg = _game.Model<GJGModel>(GJGModel.NAME);
            gjg.initFirstData(new BuildingProductInfo { Lv = 1 });
            gjg.proPowDic[1] = 2;
            gjg.proPowDic[2] = 0;
            gjg.proDic()[1].num = 0;
            gjg.proDic()[2].num = 0;

            gjg.timeUpGetPro();
            // One tick's output is power × first production number × the building's add factor,
            // rounded. For example, 2 × 10 × 1.5 gives 30.
            Assert.Equal((int)Math.Round(2 * _config.gigChanchuNum[0] * gjg.add), gjg.proDic()[1].num);
            Assert.Equal(0, gjg.proDic()[2].num); // no power, nothing made

            gjg.proDic()[1].num = gjg.proFullDic[1];
            gjg.timeUpGetPro();
            Assert.Equal(gjg.proFullDic[1], gjg.proDic()[1].num); // a full store takes no more
        }

        [Fact]
        public void GjgProductionTrainsADiscipleInAHighPlaceAndPassesOverAChiefAtTheTopLevel()
        {
            GJGModel gjg = _game.Model<GJGModel>(GJGModel.NAME);
            NewRoleModel roles = _game.Model<NewRoleModel>(NewRoleModel.NAME);
            // the chief at the top proficiency level, the only other worker in the third place
            RoleVO chief = new RoleVO { DBId = "gjg-chief", name = "首席", pic = "1", lv = 1, workType = 1, workChildType = 0, gjgShengChanSldLv = 100 };
            RoleVO third = new RoleVO { DBId = "gjg-third", name = "弟子", pic = "1", lv = 1, workType = 1, workChildType = 3 };
            // The roles are put into DDRoles directly, as a login would. The finally removes them
            // so the shared model keeps no extra workers.
            roles.DDRoles[chief.DBId] = chief;
            roles.DDRoles[third.DBId] = third;
            try
            {
                gjg.initFirstData(new BuildingProductInfo { Lv = 1 });
                gjg.proPowDic[1] = 2;
                gjg.proPowDic[2] = 0;
                gjg.proDic()[1].num = 0;

                // Two ticks are run. The third-place worker's gjgSLD must have risen, and the
                // chief already at 100 must stay there.
                gjg.timeUpGetPro();
                gjg.timeUpGetPro();
                Assert.True(third.gjgSLD > 0); // a hundredth of what the line made, each time
                Assert.Equal(100, chief.gjgShengChanSldLv);
            }
            finally
            {
                roles.DDRoles.Remove(chief.DBId);
                roles.DDRoles.Remove(third.DBId);
            }
        }

        [Fact]
        public void AdventuresOfDaysBeforeLeaveTodaysCountFree()
        {
            AdventureModel adventures = _game.Model<AdventureModel>(AdventureModel.NAME);
            int now = _game.Model<GameModel>(GameModel.NAME).CurrentServerTime;
            // fifty counted adventures, all started and ended days ago
            Google.Protobuf.Collections.RepeatedField<AdventureInfo> done = new Google.Protobuf.Collections.RepeatedField<AdventureInfo>();
            for (int i = 0; i < 50; i++)
            {
                // Status 3 with a start three days before the server time: fifty such entries must
                // not use up today's count.
                done.Add(new AdventureInfo { AdventureId = "old" + i, EventId = 700001, Status = 3, StartTime = now - 3 * 24 * 3600, ExInfo = "0_0" });
            }
            adventures.LoadData(done);
            // an adventure of the table that starts on entering map 100
            adventures.AdventureVoDic[790002] = new AdventureVo
            {
                Key = 790002, Title = "林中异响", Contents = new[] { "@address传来异响" }, DurationTime = 3600, RefreshCycle = 60, Condition = "",
                TriggerType = new[] { 1 }, TriggerTypeId = new[] { 0 }, TriggerTypeCondition = new string[0], IsShow = true, IsCounter = true,
                Children = new int[0], Addresses = new[] { "100_20_10" }, MapEventId = ""
            };
            try
            {
                // Entering map 100 must still start 790002 with status 1, despite the fifty
                // counted entries of past days.
                adventures.StartAdventureTrigger(100);
                Assert.Contains(adventures.AdventureServerDataDic.Values, a => a.EventId == 790002 && a.Status == 1);
            }
            finally
            {
                // Loading an empty list drops the old entries and the started one. Removing 790002
                // puts the table back for the other tests on the fixture.
                adventures.LoadData(new Google.Protobuf.Collections.RepeatedField<AdventureInfo>());
                adventures.AdventureVoDic.Remove(790002);
            }
        }

        [Fact]
        public void ASavedPrivateMessageIsReadBackAtEachLogin()
        {
            ChatModel chat = _game.Model<ChatModel>(ChatModel.NAME);
            // The saved key list is read first so the finally can write it back to PlayerPrefs.
            string keys = PlayerPrefsDataManager.GetString(PlayerPrefsKeyToType.ChatVoData + "_dicKeys", "");
            // a private message moved from the temporary list into memory and saved, as ChatService does
            ChatVo message = new ChatVo { GroupID = -1, MsgID = 9001, SendTime = 100, Content = "道友好", Uid = 30001, Menpai = "太初门", Avatar = "" };
            try
            {
                // The message goes into memory first and is then saved, so the reads below must
                // find it in what is saved.
                chat.ChatMsgInfos.Add(message.MsgID, message);
                chat.AddSave(message);

                chat.InitTest(); // the login's read of what is saved
                chat.InitTest(); // a second login in the same run
                // After two reads, the message is found under its id and under its sender's list.
                // With GroupID -1, nothing lands among the group messages.
                Assert.Equal("道友好", chat.ChatMsgInfos[9001].Content);
                Assert.Contains(9001, chat.PrivateChatUserToMsgIDs[30001]);
                Assert.Empty(chat.GroupChatMsgInfos);
            }
            finally
            {
                // Writes back the saved key list and drops the in-memory entry, so later tests do
                // not read this message back.
                PlayerPrefsDataManager.SetString(PlayerPrefsKeyToType.ChatVoData + "_dicKeys", keys);
                chat.ChatMsgInfos.Remove(message.MsgID);
            }
        }
    }
}
