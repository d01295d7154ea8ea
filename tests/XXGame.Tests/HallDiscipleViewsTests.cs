/*
 * Drives the disciple screens of the hall on a logged-in game run. Each test creates a fresh
 * disciple as recruiting does and stocks the backpack through NewItemService. It then opens the
 * detail screen with MapToRoleDetailUtil and clicks through the prefab chain by node names.
 * Screens are picked up as they start on the canvas, and each step checks what the click changed
 * (learnt lists, slot arrays, item counts, rank, level) together with the toast or popup text.
 * Item counts are read before acting, so the checks hold whatever the shared fixture already held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;
using Xunit;

namespace XXGame.Tests
{
    /// <summary>The hall's disciple screens, on disciples added as the recruit screen adds them (the server keeping them).</summary>
    public class HallDiscipleViewsTests : ScreensSetup, IClassFixture<GameRun>
    {
        public HallDiscipleViewsTests(GameRun game) : base(game, logIn: true)
        {
        }

        /// <summary>A new disciple of the hall, as recruiting adds one (a free worker, level 1).</summary>
        private RoleVO Disciple()
        {
            NewRoleService roles = Service<NewRoleService>(NewRoleService.NAME);
            RoleVO role;
            do role = roles.CreatNewRoleVo(1, 1, 1);    // the hall's item is found by the name: one no disciple has yet
            while (Model<NewRoleModel>(NewRoleModel.NAME).DDRoles.Values.Any(r => r.name == role.name));
            // Level 1 is set after creation, whatever CreatNewRoleVo gave.
            role.lv = 1;
            roles.AddDiZi(new List<RoleVO> { role });
            return role;
        }

        /// <summary>The hall as the main screen opens it, and the role item of this disciple in its grid.</summary>
        private GameObject HallItem(RoleVO role, out GameObject hall)
        {
            hall = _game.Open("ui_4/dadian/DDMainUI", DDMainUIView.NAME);
            // Hidden children are included in the search, so the grid is found even on an inactive
            // part of the hall.
            Transform grid = hall.GetComponentsInChildren<Transform>(true).First(t => t.name == "obj_zhengdian_grid");
            // An item counts only once its objDic is filled, since the name label is read through
            // it.
            Func<DDRoleItem> item = () => grid.GetComponentsInChildren<DDRoleItem>(true).FirstOrDefault(i => i.objDic != null && i.objDic["obj_role_name"].GetComponent<UILabel>().text == role.name);
            _game.RunUntil(() => item() != null);
            return item().gameObject;
        }

        private GameObject Detail(RoleVO role)
        {
            return _game.Open("ui_4/dadian/roleDetail/DDRoleDetailUI", DDRoleDetailUIView.NAME, new MapToRoleDetailUtil(role, 0));
        }

        [Fact]
        public void DetailOpensFromTheHallsRoleItemAndRefusesPillsToABusyDisciple()
        {
            RoleVO role = Disciple();
            GameObject item = HallItem(role, out GameObject hall);

            _game.Click(item, "obj_roleBg");
            GameObject detail = GameRun.Started(GameRun.Canvas, "ui_4/dadian/roleDetail/DDRoleDetailUI");
            // The detail hides the hall while it is open, and closing it shows the hall again.
            Assert.False(hall.activeSelf);
            Assert.Equal(role.name, Text(detail, "obj_roleName"));

            role.workType = 100;
            _game.Click(detail, "obj_btn_danyao");
            Assert.Contains("弟子卧底中,无法服用丹药", Toasts);
            // The refused click must not start the pill screen.
            Assert.Null(GameRun.Canvas.Find("DDDanYaoFuShiUI(Clone)"));

            _game.Click(detail, "obj_btn_close");
            Assert.Null(GameRun.Canvas.Find("DDRoleDetailUI(Clone)"));
            Assert.True(hall.activeSelf);
        }

        private static string Texts(GameObject screen)
        {
            // Joins every label, hidden ones included, with "|" so a popup's message can be
            // checked with Contains.
            return string.Join("|", screen.GetComponentsInChildren<UILabel>(true).Select(l => l.text));
        }

        [Fact]
        public void GongtiIsStudiedOnceFromItsBookAndPutOnFromTheStudyPopup()
        {
            RoleVO role = Disciple();
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            items.AddItem(1000101, 2);
            // The count is read after adding, since earlier tests may have left books.
            int books = items.GetCountByItemId(1000101);
            GameObject detail = Detail(role);

            _game.Click(detail, "obj_btn_xiuxiGt");
            GameObject list = GameRun.Started(GameRun.Canvas, "ui_4/dadian/roleDetail/DDxiuxiUI");
            GameObject book = GameRun.Started(Node(list, "obj_grid").transform, "ui_4/dadian/roleDetail/DDxiuxiItem");
            _game.Click(book, "obj_itemBg_little");
            GameObject study = GameRun.Started(GameRun.Canvas, "ui_4/dadian/gtgfShu/GongTiShuDetailUI");
            _game.Click(study, "obj_btn_study");
            // Studying adds Key 1 to learnGtList and spends one book.
            Assert.Contains(role.learnGtList, g => g.Key == 1);
            Assert.Equal(books - 1, items.GetCountByItemId(1000101));
            GameObject popup = GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup");
            Assert.Contains("已修习完功体 【太初道体】", Texts(popup));

            // Cancelling the popup leads on to the change screen.
            _game.Click(popup, "obj_btn_cancel");
            GameObject change = GameRun.Started(GameRun.Canvas, "ui_4/dadian/gtgf/GongTiChangeUI");
            _game.Click(change, "obj_btn_xiangqing");
            Assert.Equal("太初道体", Text(GameRun.Started(GameRun.Canvas, "ui_4/dadian/gtgf/ChangeGtDetailUI"), "obj_gt_name"));
            _game.Click(change, "obj_btn_sure");
            // Confirming puts Key 1 into every gtArr slot.
            Assert.All(role.gtArr, g => Assert.Equal(1, g.Key));

            // The book screen is still open; studying again is refused, and learnGtList keeps a
            // single Key 1 entry.
            _game.Click(study, "obj_btn_study");
            Assert.Contains("该弟子已经学习过该功体，无法重复学习。", Texts(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup")));
            Assert.Single(role.learnGtList, g => g.Key == 1);
        }

        [Fact]
        public void GongtiRisesARankForItsBooksOnceTheDiscipleIsHighEnough()
        {
            RoleVO role = Disciple();
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            // One gt object is shared by the learnt list and every slot, so a rank change on it
            // shows everywhere.
            gt gongti = config.creatNewGT(1);
            role.learnGtList.Add(gongti);
            for (int i = 0; i < role.gtArr.Length; i++) role.gtArr[i] = gongti;
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            // Stock is set to exactly one book, so the rise spends it and the next attempt finds
            // none.
            items.ReduceItemByItemId(1000101, items.GetCountByItemId(1000101));
            items.AddItem(1000101, 1);
            GameObject detail = Detail(role);

            _game.Click(detail, "obj_btn_gt");
            GameObject gtDetail = GameRun.Started(GameRun.Canvas, "ui_4/dadian/gtgf/DDGongTiDetailUI");
            _game.Click(gtDetail, "obj_btn_up");
            GameObject up = GameRun.Started(GameRun.Canvas, "ui_4/dadian/gtgf/DDGongTiUpUI");
            int rank = gongti.nowChong;

            // Example for rank 1: level 1 + 10 * 0 = 1 is too low. The later 1 + 10 * 3 = 31 is
            // high enough.
            role.lv = 1 + 10 * (rank - 1);
            _game.Click(up, "obj_btn_up");
            Assert.Contains(Toasts, t => t.StartsWith("弟子达到") && t.EndsWith("才能进阶"));
            Assert.Equal(rank, gongti.nowChong);
            // A refused rise spends no book.
            Assert.Equal(1, items.GetCountByItemId(1000101));

            role.lv = 1 + 10 * (rank + 2);
            _game.Click(up, "obj_btn_up");
            Assert.Equal(rank + 1, gongti.nowChong);
            Assert.Equal(0, items.GetCountByItemId(1000101));
            // NumToChinese turns rank + 1 into the numeral used in the toast.
            Assert.Contains("太初道体已升至" + NumToChinese.GetChineseNum(rank + 1) + "重", Toasts);

            // short of books: where to get them
            _game.Click(up, "obj_btn_up");
            // Without a book the rank stays, and the where-to-get popup opens instead.
            Assert.Equal(rank + 1, gongti.nowChong);
            Assert.NotNull(GameRun.Started(GameRun.Canvas, "ui/other/ItemFormPopup"));
        }

        [Fact]
        public void APillChosenFromTheDetailIsTakenAndRestoresTheDisciplesStrength()
        {
            RoleVO role = Disciple();
            // tili 50, so the restore shows in the value.
            role.tili = 50;
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            items.AddItem(302001, 3);
            // the breakthrough and restoring pills are not offered
            items.AddItem(305001);
            items.AddItem(301001);
            // The count is read after adding, since the fixture may hold more.
            int pills = items.GetCountByItemId(302001);
            GameObject detail = Detail(role);

            _game.Click(detail, "obj_btn_danyao");
            GameObject pillsScreen = GameRun.Started(GameRun.Canvas, "ui_4/dadian/roleDetail/DDDanYaoFuShiUI");
            // Only 302001 is listed; the other two pills added above are filtered out.
            Assert.Equal(new[] { 302001 }, pillsScreen.GetComponent<DDDanYaoFuShiUIView>().list.Select(i => i.itemId));
            Assert.NotNull(GameRun.Started(Node(pillsScreen, "obj_grid").transform, "ui_4/dadian/roleDetail/DDdanyaoItem"));

            // Taking before any amount is chosen spends nothing.
            _game.Click(pillsScreen, "obj_btn_fuyong");
            Assert.Equal(pills, items.GetCountByItemId(302001));

            // The plus button sets one pill, and taking it spends exactly one.
            _game.Click(pillsScreen, "obj_btn_jia");
            _game.Click(pillsScreen, "obj_btn_fuyong");
            Assert.Equal(pills - 1, items.GetCountByItemId(302001));
            // One pill restores 20: 50 becomes 70.
            Assert.Equal(70, role.tili);
            Assert.Contains("服用成功", Toasts);
        }

        [Fact]
        public void AWeaponAndAClothChosenForTheirEmptySlotsArePutOnAndABusyDiscipleGetsNoChoice()
        {
            RoleVO role = Disciple();
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            ItemVO sword = items.AddItem(201001, 1)[0];
            ItemVO accessory = items.AddItem(261001)[0];
            ItemVO cloth = items.AddItem(231001)[0];
            GameObject detail = Detail(role);
            // a new disciple's detail opens on the gongfa tab; the equipment slots are on the equipment tab
            _game.Click(detail, "obj_nbtn_tit_0");

            // Busy disciples get a toast and no selection screen.
            role.workType = 100;
            _game.Click(detail, "obj_sp_wuqi");
            Assert.Contains("弟子卧底中,无法选择装备", Toasts);
            Assert.Null(GameRun.Canvas.Find("DDZhuangBeiSelectUI(Clone)"));

            role.workType = 0;
            _game.Click(detail, "obj_sp_wuqi");
            GameObject select = GameRun.Started(GameRun.Canvas, "ui_4/dadian/roleDetail/DDZhuangBeiSelectUI");
            Assert.NotNull(GameRun.Started(Node(select, "obj_grid").transform, "ui_4/dadian/roleDetail/DDZhuangBeiSelectItem"));
            // Confirming picks the offered sword: ZbFbArr[0] gets its DBId, and the sword's Owner
            // becomes the role's DBId.
            _game.Click(select, "obj_btn_sure");
            Assert.Equal(sword.DBId, role.ZbFbArr[0]);
            Assert.Equal(role.DBId, sword.Owner);

            // the cloth slot offers the cloth kind, not the accessory
            _game.Click(detail, "obj_sp_yifu");
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/dadian/roleDetail/DDZhuangBeiSelectUI"), "obj_btn_sure");
            Assert.Equal(cloth.DBId, role.ZbFbArr[1]);
            // The accessory's Owner is "-10000", not the role's, so the cloth slot did not take
            // it.
            Assert.Equal("-10000", accessory.Owner);
        }

        [Fact]
        public void ChuanGongHandsAGongtiToTheChosenDiscipleAtHalfItsRankForTwoPills()
        {
            // The taker gets a fixed name so the pick list can be searched by it.
            RoleVO giver = Disciple(), taker = Disciple();
            taker.name = "传功乙";
            gt gongti = Model<ConfigModel>(ConfigModel.NAME).creatNewGT(1);
            // Rank 4 halves to the 2 the taker is checked for.
            gongti.nowChong = 4;
            giver.learnGtList.Add(gongti);
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            // Exactly two 300036 items, and passing the gongti spends both.
            items.ReduceItemByItemId(300036, items.GetCountByItemId(300036));
            items.AddItem(300036, 2);
            GameObject detail = Detail(giver);

            _game.Click(detail, "obj_btn_chuangong");
            GameObject cg = GameRun.Started(GameRun.Canvas, "ui_4/dadian/roleDetail/DDChuanGongUI");
            // Passing with no target chosen only gives a toast.
            _game.Click(cg, "obj_btn_chuangong");
            Assert.Contains("请先选择传功对象。", Toasts);

            _game.Click(cg, "obj_btn_addRole");
            GameObject pick = GameRun.Started(GameRun.Canvas, "ui_4/Selectdisciple/PickRoleToActionUI");
            Transform grid = Node(pick, "obj_roleItem_Grid").transform;
            _game.RunUntil(() => grid.GetComponentsInChildren<UILabel>(true).Any(l => l.text == "传功乙"));
            // An item's root is the MVCSView above its name label.
            GameObject takerItem = grid.GetComponentsInChildren<UILabel>(true).First(l => l.text == "传功乙").GetComponentInParent<MVCSView>().gameObject;
            _game.Click(takerItem, "obj_xinxiBg");
            _game.Click(pick, "obj_btn_sure");

            GameObject gtItem = GameRun.Started(Node(cg, "obj_grid").transform, "ui_4/dadian/gtgf/DDGtGfReplaceItem");
            _game.Click(gtItem, "obj_itemBg");
            _game.Click(cg, "obj_btn_chuangong");
            // Rank 4 arrives as 2.
            Assert.Contains(taker.learnGtList, g => g.Key == 1 && g.nowChong == 2);
            // The giver loses the gongti he passed on.
            Assert.DoesNotContain(giver.learnGtList, g => g.Key == 1);
            Assert.Equal(0, items.GetCountByItemId(300036));
            Assert.Contains("已传授 传功乙 弟子 太初道体 功体 ", Toasts);
        }

        [Fact]
        public void GongfaIsStudiedFromItsBookAndSlottedWhileTheRealmsPointsLast()
        {
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            RoleVO role = Disciple();
            NewItemService items = Service<NewItemService>(NewItemService.NAME);
            items.AddItem(1100101, 1);
            int books = items.GetCountByItemId(1100101);
            GameObject detail = Detail(role);

            _game.Click(detail, "obj_btn_xiuxiGf");
            GameObject list = GameRun.Started(GameRun.Canvas, "ui_4/dadian/roleDetail/DDxiuxiUI");
            GameObject book = GameRun.Started(Node(list, "obj_grid").transform, "ui_4/dadian/roleDetail/DDxiuxiItem");
            _game.Click(book, "obj_itemBg_little");
            GameObject study = GameRun.Started(GameRun.Canvas, "ui_4/dadian/gtgfShu/FajueShuDetailUI");
            _game.Click(study, "obj_btn_study");
            Assert.Contains(role.learnSkillList, s => s.Key == 1);
            Assert.Equal(books - 1, items.GetCountByItemId(1100101));
            Assert.Contains("已修习完功法 【基础剑诀】", Texts(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup")));

            // a second gongfa the disciple knows; a new disciple's realm has one point, a yellow gongfa costs one
            role.learnSkillList.Add(config.creatNewSkill(2));
            // The slot button is reached by its path under the gongfa panel.
            _game.Click(detail, "obj_gongfaPanel/obj_gongti/obj_btn_gf1");
            GameObject replace = GameRun.Started(GameRun.Canvas, "ui_4/dadian/gtgf/DDGtGfReplaceUI");
            Transform grid = Node(replace, "obj_grid").transform;
            Func<string, GameObject> item = name => grid.GetComponentsInChildren<UILabel>(true).First(l => l.text == name).GetComponentInParent<MVCSView>().gameObject;
            // Waits until both learnt gongfa are listed before clicking either.
            _game.RunUntil(() => grid.GetComponentsInChildren<UILabel>(true).Count(l => l.text == "基础剑诀" || l.text == "御风术") == 2);
            _game.Click(item("基础剑诀"), "obj_itemBg");
            Assert.Equal(1, role.skillArr[0].Key);
            Assert.NotNull(GameRun.Started(Node(replace, "obj_gf_1").transform, "ui_4/dadian/gtgf/DDGtGfDragDropItem"));
            // The second gongfa is refused: no slot in skillArr holds Key 2.
            _game.Click(item("御风术"), "obj_itemBg");
            Assert.Contains("超出功法点上限,无法装配", Toasts);
            Assert.DoesNotContain(role.skillArr, s => s != null && s.Key == 2);
        }

        [Fact]
        public void ASlottedGongfaRisesALayerForTheDisciplesGongfaExperience()
        {
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            RoleVO role = Disciple();
            skill gongfa = config.creatNewSkill(1);
            role.learnSkillList.Add(gongfa);
            role.skillArr[0] = gongfa;
            // need is the first exp of the next layer's row. gfexp is set one above it, so 1
            // remains after the rise.
            int layer = gongfa.skillLv, need = config.skillLvUpDic[layer + 1].exp[0];
            role.gfexp = need + 1;
            GameObject detail = Detail(role);

            _game.Click(detail, "obj_gongfaPanel/obj_gongti/obj_btn_gf1");
            GameObject gfDetail = GameRun.Started(GameRun.Canvas, "ui_4/dadian/gtgf/newgf/FajueDetailUI");
            _game.Click(gfDetail, "obj_btn_up");
            GameObject xiulian = GameRun.Started(GameRun.Canvas, "ui_4/dadian/gtgf/newgf/DDGongFaXiuLianUI");
            _game.Click(xiulian, "obj_btn_up");
            Assert.Equal(layer + 1, gongfa.skillLv);
            // need + 1 minus need leaves 1.
            Assert.Equal(1, role.gfexp);
            Assert.Contains("升级成功", Toasts);

            // A second rise is refused with a popup, and the layer stays.
            _game.Click(xiulian, "obj_btn_up");
            Assert.Equal(layer + 1, gongfa.skillLv);
            Assert.Contains("弟子升级条件不足，无法升级", Texts(GameRun.Started(GameRun.Canvas, "ui_4/compop/ConfirmPopup")));
        }

        [Fact]
        public void DraggingTheFirstSlottedGongfaOntoTheSecondSwapsThem()
        {
            // the two gongfa a recruit comes with, slotted
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            RoleVO role = Disciple();
            skill first = config.creatNewSkill(18), second = config.creatNewSkill(15);
            role.learnSkillList.AddRange(new[] { first, second });
            role.skillArr[0] = first;
            role.skillArr[1] = second;
            GameObject detail = Detail(role);
            _game.Click(detail, "obj_gongfaPanel/obj_gongti/obj_btn_gf1");
            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/dadian/gtgf/newgf/FajueDetailUI"), "obj_btn_change");
            GameObject replace = GameRun.Started(GameRun.Canvas, "ui_4/dadian/gtgf/DDGtGfReplaceUI");
            Assert.NotNull(GameRun.Started(Node(replace, "obj_gf_1").transform, "ui_4/dadian/gtgf/DDGtGfDragDropItem"));

            // The test expects an empty reply from PlayerHost.Execute; the command drags slot 1's
            // item background onto slot 2.
            Assert.Equal("", new PlayerHost().Execute("drag DDGtGfReplaceUI(Clone)/obj_gf_1/DDGtGfDragDropItem(Clone)/obj_gtgfDragDropBg DDGtGfReplaceUI(Clone)/obj_gf_2"));
            // A few frames let the drop take effect.
            PlayerLoop.RunFrames(3);
            // Both the role's skillArr and the slot labels show the swap.
            Assert.Same(second, role.skillArr[0]);
            Assert.Same(first, role.skillArr[1]);
            Assert.Equal(second.name, Text(replace, "obj_gfName_1"));
            Assert.Equal(first.name, Text(replace, "obj_gfName_2"));
        }

        [Fact]
        public void GetOnARecruitsGongfaDetailShowsWhereItsBookComesFrom()
        {
            // 功法18, the first gongfa a recruit comes with, slotted
            RoleVO role = Disciple();
            skill gongfa = Model<ConfigModel>(ConfigModel.NAME).creatNewSkill(18);
            role.learnSkillList.Add(gongfa);
            role.skillArr[0] = gongfa;
            GameObject detail = Detail(role);
            _game.Click(detail, "obj_gongfaPanel/obj_gongti/obj_btn_gf1");

            _game.Click(GameRun.Started(GameRun.Canvas, "ui_4/dadian/gtgf/newgf/FajueDetailUI"), "obj_btn_get");
            GameObject popup = GameRun.Started(GameRun.Canvas, "ui/other/ItemFormPopup");
            Assert.Equal("功法18", Text(popup, "obj_label_gainName"));
        }

        [Fact]
        public void TheDetailShowsTheDisciplesRealmStepAndExplainsAnAttributeOnTap()
        {
            RoleVO role = Disciple();
            // Level 15 is expected to show the second step selected, with its bar at 0.5.
            role.lv = 15;
            GameObject detail = Detail(role);

            _game.Click(detail, "obj_btn_jingjie");
            MVCSView realm = GameRun.Started(GameRun.Canvas, "ui_4/dadian/roleDetail/DDJingJieDetailUI").GetComponent<MVCSView>();
            Assert.True(realm.objDic["obj_xuanzhong2"].activeSelf);
            Assert.False(realm.objDic["obj_xuanzhong1"].activeSelf);
            Assert.Equal(0.5f, realm.objDic["obj_pb2"].GetComponent<UISlider>().value);
            _game.Click(realm.gameObject, "obj_btn_close");
            Assert.Null(GameRun.Canvas.Find("DDJingJieDetailUI(Clone)"));

            _game.Click(detail, "obj_btn_showAll");
            GameObject all = GameRun.Started(GameRun.Canvas, "ui_4/dadian/roleDetail/RoleShuXingTanchaungUI");
            _game.Click(all, "obj_z_gjg");
            // The message is the label text with two spaces, then the role's gjg.
            Assert.Equal("采矿值  " + role.gjg, Text(all, "obj_msg"));
        }

        [Fact]
        public void TheHallItemsBreakthroughButtonRaisesAFullDiscipleALevelWithItsEffect()
        {
            ConfigModel config = Model<ConfigModel>(ConfigModel.NAME);
            RoleVO role = Disciple();
            // Full exp for level 1 together with lvupType 1 is what makes the item's button raise
            // the level.
            role.exp = config.ExpVODic[1].all_exp;
            role.lvupType = 1;
            GameObject item = HallItem(role, out GameObject hall);

            // One click takes the disciple to level 2 and clears lvupType.
            _game.Click(item, "obj_btn");
            Assert.Equal(2, role.lv);
            Assert.Equal(0, role.lvupType);
            GameObject effect = item.transform.Find("obj_role_lvUp(Clone)")?.gameObject;
            Assert.NotNull(effect?.GetComponent<DDRoleSjEffect>());
            // The effect object removes itself; Unity's null check turns true once it is
            // destroyed.
            _game.RunUntil(() => effect == null);
        }
    }
}
