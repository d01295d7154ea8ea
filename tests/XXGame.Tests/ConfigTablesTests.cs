using System.Linq;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The fight tables the start loads from the shipped config, and the jobs that read them.</summary>
    public class ConfigTablesTests : ScreensSetup, IClassFixture<GameRun>
    {
        public ConfigTablesTests(GameRun game) : base(game)
        {
        }

        [Fact]
        public void TheBookDetailTheNewWeaponAndTheDisciplesPowerReadTheShippedFightTables()
        {
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            NewItemService items = Service<NewItemService>(NewItemService.NAME);

            // a gongfa book's detail, opened as the sect's resource list opens it: gongfa 1 heals one (skillMsg 1),
            // its heal shown at the top level of its grade (level 10)
            ItemVO book = items.AddItem(1100101, 1)[0];
            GameObject detail = _game.Open("ui_4/dadian/gtgfShu/FajueShuDetailUI", FajueShuDetailUI.NAME,
                new FajueShuDetailData { comeType = BackpackItemType.See, itemVO = book, skill = config.skillDic[1] });
            Assert.Equal("80", Text(detail, "obj_attack_num"));

            // a new weapon rolls its attack within 0.8..1.2 of its realm and grade's value (20)
            ItemVO sword = items.AddItem(201001, 1)[0];
            Assert.Equal(16, sword.minBaseFightData.at);
            Assert.Equal(24, sword.maxBaseFightData.at);

            // a disciple with a shipped gongti on reckons its power (its gongti's fight class, its rank's values)
            RoleVO role = Service<NewRoleService>(NewRoleService.NAME).CreatNewRoleVo(1, 1, 1);
            int bare = role.Zhanli;
            foreach (int key in new[] { 2, 3, 4 })
            {
                role.gtArr[0] = config.creatNewGT(key);
                role.gtArr[0].nowChong = 5;
                Assert.True(role.Zhanli > bare, "gongti " + key);
            }
        }

        [Fact]
        public void EveryDisciplesImageFightsWithItsClipAndItsAttackSound()
        {
            // the images a disciple is drawn with (the role rows up to 1000): a fight shows the clip and plays the attack sound
            foreach (int image in _game.Model<ConfigModel>(ConfigModel.NAME).RoleVoDic.Keys.Where(k => k <= 1000))
            {
                Assert.True(Resources.Load<GameObject>("fightRoleClip/obj/f" + image) != null, "clip " + image);
                Assert.True(Resources.Load<GameObject>("sounds/so_pg/so_r_at_" + image) != null, "sound " + image);
            }
        }

        [Fact]
        public void TheShopRefreshCostsTheShippedJadeOfItsCountAndIsRefusedWithoutIt()
        {
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            GameModel gameModel = Model<GameModel>(GameModel.NAME);
            ShopModel shop = Model<ShopModel>(ShopModel.NAME);
            shop.UpdateCountLS = 0;
            int cost = config.UpdateLSShop[0];
            gameModel.rmb = cost - 1;
            GameObject screen = _game.Open("ui_4/newShop/ShopUI", ShopUIView.NAME);

            _game.Click(screen, "obj_btn_update");
            Assert.Contains("仙玉不足", Toasts);
            Assert.Equal(0, shop.UpdateCountLS);

            gameModel.rmb = cost + 5;
            _game.Click(screen, "obj_btn_update");
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup"), "obj_btn_sure");
            Assert.Equal(5, gameModel.rmb);
            Assert.Equal(1, shop.UpdateCountLS);
        }
    }
}
