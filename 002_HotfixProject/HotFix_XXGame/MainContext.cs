/*
 * Sets up the game's MVCS context from a UI canvas GameObject. The constructor passes that object
 * to setUICanvas. mapBindings then registers the listed model, service, command and view types, in
 * that order, through the binding methods of the MVCSContext base, pairing each type with a string
 * key. Commands are keyed by GlobalEvent constants, while models, services and views are keyed by
 * each type's static NAME field, with a few literal strings. Once all four groups are registered,
 * GlobalEvent.START_COMMAND is dispatched through the Dispatcher singleton, so construction both
 * fills the registry and starts the program.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using HotFix_XXGame.commands;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls.TimerTask;
using HotFix_XXGame.views;
using HotFix_XXGame.views.loading;
using HotFix_XXGame.views.casting;
using HotFix_XXGame.views.setout;
using HotFix_XXGame.views.dadian;
using HotFix_XXGame.views.Tower;
using HotFix_XXGame.views.task;
using HotFix_XXGame.views.FriendSystem;
using HotFix_XXGame.views.LotDraw;
using HotFix_XXGame.views.ActivityUI;

namespace HotFix_XXGame
{
    /// <summary>
    /// Declares no fields of its own; setUICanvas and every bindingX call used here are inherited
    /// from MVCSContext, so any state they touch lives in the base. To register a new model,
    /// service, command or view, add one line to the matching binding method below; the constructor
    /// and mapBindings stay unchanged.
    /// </summary>
    public class MainContext : MVCSContext
    {

        /// <summary>
        /// Runs the parameterless MVCSContext constructor first, then does all setup inline.
        /// Nothing is deferred: setUICanvas, every binding call and the start-event dispatch are
        /// all made, in that order, before the constructor returns. obj is forwarded without any
        /// check here.
        /// </summary>
        public MainContext(GameObject obj):base(){
            // The canvas object is handed over before any binding or dispatch, so it is already
            // set when view types are bound and when START_COMMAND is sent at the end of
            // mapBindings. Calling this after mapBindings would reverse that order.
            this.setUICanvas(obj);
            // mapBindings ends with dispatchEvent, so the caller only gets the context back after
            // the start event has been sent. Work that must happen before that event has to run
            // before this call or before the context is constructed.
            this.mapBindings();
        }

		/// <summary>
		/// 注册(实例化){单例模型，服务， 服务控制}
		/// </summary>
		protected void mapBindings()
        {
            // The four groups run in a fixed order: models, services, commands, views. Inside each
            // group, entries are registered top to bottom. Moving a group changes which keys
            // already exist when the next group's calls are made.
            bindingModels();
            // Services are registered only after the whole model group, so every model key bound
            // above is already present when the first bindingService call runs.
            bindingServices();
            // This step pairs GlobalEvent.START_COMMAND with GameStartCommand, and it runs before
            // the dispatch at the end of mapBindings. If the dispatch came earlier, the start
            // event would be sent before its command was paired with it.
            bindingCommands();
            // Views are bound last, immediately before the start event is dispatched, so all four
            // groups are complete when dispatchEvent is called. A binding placed after the
            // dispatch line would be made only after startup had already been signalled.
            bindingViews();
            //发送 启动程序 的通知
            Dispatcher.getInstance().dispatchEvent(GlobalEvent.START_COMMAND);
        }


        //--------------------------------- binding Models ----------------------------------------
        private void bindingModels()
        {
            // Each model is registered under the string in its own static NAME field and passed as
            // a Type, not an instance, so creating it is left to bindingModel. Keeping the key on
            // the type lets callers write GameModel.NAME instead of repeating the string.
            bindingModel(GameModel.NAME, typeof(GameModel));
            bindingModel(ConfigModel.NAME, typeof(ConfigModel));
            // XMLDataModel and XMLDataModel1 are two distinct types bound one after the other,
            // each under its own NAME. They are two separate registrations, not one type bound
            // twice.
            bindingModel(XMLDataModel.NAME,typeof(XMLDataModel));
            bindingModel(XMLDataModel1.NAME, typeof(XMLDataModel1));
            bindingModel(NewItemModel.NAME,typeof(NewItemModel));
            bindingModel(NewRoleModel.NAME, typeof(NewRoleModel));
            // LotDrawModel has counterparts in the other groups: LotDrawService among the
            // services, and LotMainUIView and LotEndUIView among the views. A feature's model,
            // service and views are spread across three methods, so removing one means editing
            // each of them.
            bindingModel(LotDrawModel.NAME, typeof(LotDrawModel));
            // RedPointModel, RedPointService and RedPointView are registered in three different
            // groups. Each uses its own NAME key, so dropping one line leaves the other two
            // registered.
            bindingModel(RedPointModel.NAME, typeof(RedPointModel));
            bindingModel(GJGModel.NAME, typeof(GJGModel));
            bindingModel(YaoyuanModel.NAME, typeof(YaoyuanModel));
            bindingModel(AlchemyModel.NAME, typeof(AlchemyModel));
            bindingModel(CastingModel.NAME, typeof(CastingModel));
            bindingModel(GameUIModel.NAME, typeof(GameUIModel));
            bindingModel(TeamModel.NAME, typeof(TeamModel));
            bindingModel(SetOutModel.NAME, typeof(SetOutModel));
            bindingModel(GetRoleModel.NAME, typeof(GetRoleModel));
            bindingModel(HushanModel.NAME, typeof(HushanModel));
            bindingModel(DaDianModel.NAME, typeof(DaDianModel));
            bindingModel(JLZModel.NAME, typeof(JLZModel));
            bindingModel(MapModel.NAME, typeof(MapModel));
            bindingModel(SingleMapModel.NAME, typeof(SingleMapModel));
            bindingModel(FightReadyModel.NAME, typeof(FightReadyModel));
            bindingModel(AchievementModel.NAME, typeof(AchievementModel));
            bindingModel(DailyTaskModel.NAME, typeof(DailyTaskModel));
            bindingModel(TaskModel.NAME, typeof(TaskModel));
            bindingModel(EmailModel.NAME, typeof(EmailModel));
            bindingModel(ShopModel.NAME, typeof(ShopModel));
            bindingModel(ChatModel.NAME, typeof(ChatModel));
            bindingModel(FriendModel.NAME, typeof(FriendModel));
            bindingModel(DrawCardModel.NAME, typeof(DrawCardModel));
            bindingModel(MapItemModel.NAME, typeof(MapItemModel));
            bindingModel(FightModel.NAME, typeof(FightModel));
            bindingModel(NpcModel.NAME, typeof(NpcModel));
            bindingModel(MapEventModel.NAME, typeof(MapEventModel));
            bindingModel(AdventureModel.NAME, typeof(AdventureModel));
            bindingModel(LiveStreamModel.NAME, typeof(LiveStreamModel));
            bindingModel(UserAttributeModel.NAME, typeof(UserAttributeModel));
            bindingModel(ActivityModel.NAME, typeof(ActivityModel));
            // LoginModel is bound here, LoginService among the services, and LoginUI near the end
            // of the views. All three are registered before the start event is dispatched.
            bindingModel(LoginModel.NAME, typeof(LoginModel));
            bindingModel(BuildUnlockModel.NAME, typeof(BuildUnlockModel));
            bindingModel(TowerClimbingModel.NAME, typeof(TowerClimbingModel));
            bindingModel(AffairTaskModel.NAME, typeof(AffairTaskModel));
            bindingModel(ExperienceModel.NAME, typeof(ExperienceModel));
            bindingModel(KeyValueSaveLoadModel.NAME, typeof(KeyValueSaveLoadModel));
            // DungeonModel pairs with DungeonService and with the DungeonEnterUIView and
            // DungeonSideBar views further down. Each has its own key.
            bindingModel(DungeonModel.NAME, typeof(DungeonModel));
            // Unlike every other model line, the key here is the literal "EscortTaskModel" rather
            // than a NAME field. Renaming the type leaves this key unchanged, and code that looks
            // this model up by key must pass exactly this string.
            bindingModel("EscortTaskModel", typeof(EscortTaskModel));
        }



        //---------------------------- binding Commands---------------------------------
        private void bindingCommands()
        {
            // START_COMMAND is the event dispatched at the end of mapBindings, so this line
            // decides which command type is paired with the startup signal. Changing
            // GameStartCommand here changes what the startup dispatch is tied to.
            bindingCommand(GlobalEvent.START_COMMAND, typeof(GameStartCommand));
            // CreatObjCommand is bound here and again under CREAT_GO_FOR_VIEW, so two event names
            // map to the same command type. For example, dispatching CREAT_GO_FOR_VIEW selects
            // CreatObjCommand exactly as CREAT_GAME_OBJ does.
            bindingCommand(GlobalEvent.CREAT_GAME_OBJ, typeof(CreatObjCommand));
            bindingCommand(GlobalEvent.SERVICE_RUN, typeof(ServiceRunCommand));
            bindingCommand(GlobalEvent.PLAY_BGM, typeof(ChangeBGMCommand));
            // PLAY_BGM and PLAY_BGM_OBO are separate events with separate command types,
            // ChangeBGMCommand and BGMEndChangeCommand. Changing one pairing does not affect the
            // other.
            bindingCommand(GlobalEvent.PLAY_BGM_OBO, typeof(BGMEndChangeCommand));
            bindingCommand(GlobalEvent.PLAY_MXC, typeof(MXCommand));
            bindingCommand(GlobalEvent.PLAY_UIAUDIO, typeof(PlayAudioCommand));
            // GS_JUDGE_COMMAND maps to GameStartJudgeCommand, a different type from
            // GameStartCommand. The dispatch at the end of mapBindings names START_COMMAND, not
            // this event.
            bindingCommand(GlobalEvent.GS_JUDGE_COMMAND, typeof(GameStartJudgeCommand));
            bindingCommand(GlobalEvent.CREAT_OPEN_UI, typeof(CreatOpenUICommand));
            bindingCommand(GlobalEvent.CREAT_GO_FOR_VIEW, typeof(CreatObjCommand));
            // CreatOpenUICommand is bound both to CREAT_OPEN_UI and to CREAT_GO_FOR_VIEW1, so
            // these two event names lead to one command type, mirroring the CreatObjCommand pair.
            bindingCommand(GlobalEvent.CREAT_GO_FOR_VIEW1, typeof(CreatOpenUICommand));
            // SHOW_LED is paired with LEDHintCommand here, and LEDHintView is bound near the end
            // of the views group. Both are registered before the start event is dispatched.
            bindingCommand(GlobalEvent.SHOW_LED, typeof(LEDHintCommand));
            // START_PICKUP maps to PickUpCommand. PickUpService is bound in the services group and
            // PickUpProgressUIView in the views group, each under its own key.
            bindingCommand(GlobalEvent.START_PICKUP, typeof(PickUpCommand));
            // No build condition surrounds this binding, so TEST_FIGHT_MSG is paired with
            // TestFightCommand whenever the context is constructed, the same as the test views and
            // DebugTestService.
            bindingCommand(GlobalEvent.TEST_FIGHT_MSG, typeof(TestFightCommand));
        }

        //--------------------------- binding ServiceCommands---------------------------
        private void bindingServices()
        {
            // Services follow the same pattern as models: a static NAME key plus a Type, with
            // creation left to bindingService. They are registered top to bottom, from FpsService
            // to EscortTaskService.
            bindingService(FpsService.NAME, typeof(FpsService));
            bindingService(DestroyService.NAME, typeof(DestroyService));
            bindingService(WebSocketService.NAME, typeof(WebSocketService));
            bindingService(MDService.NAME, typeof(MDService));
            bindingService(ConfigService.NAME, typeof(ConfigService));
            // TimerSystemService and TimeService, bound a few lines apart, are two separate types
            // with two separate keys.
            bindingService(TimerSystemService.NAME, typeof(TimerSystemService));
            bindingService(NewItemService.NAME, typeof(NewItemService));
            bindingService(NewRoleService.NAME, typeof(NewRoleService));
            bindingService(RedPointService.NAME, typeof(RedPointService));
            bindingService(XSYDService.NAME, typeof(XSYDService));
            bindingService(TimeService.NAME, typeof(TimeService));
            bindingService(GJGService.NAME, typeof(GJGService));
            bindingService(YaoyuanService.NAME, typeof(YaoyuanService));
            bindingService(AlchemyService.NAME, typeof(AlchemyService));
            bindingService(CastingService.NAME, typeof(CastingService));
            bindingService(SetOutService.NAME, typeof(SetOutService));
            bindingService(GetRoleService.NAME, typeof(GetRoleService));
            bindingService(HushanService.NAME, typeof(HushanService));
            bindingService(DaDianService.NAME, typeof(DaDianService));
            bindingService(JLZServices.NAME, typeof(JLZServices));
            bindingService(LoginService.NAME, typeof(LoginService));
            bindingService(WealthService.NAME, typeof(WealthService));
            bindingService(ResPoolService.NAME, typeof(ResPoolService));
            // FightingRunService, FightingService and FightingRunTypeService are registered back
            // to back. Each has its own key, so removing one leaves the other two bound.
            bindingService(FightingRunService.NAME, typeof(FightingRunService));
            bindingService(FightingService.NAME, typeof(FightingService));//旧版战斗：RoleView、HeadUIview 等视图取用
            bindingService(FightingRunTypeService.NAME, typeof(FightingRunTypeService));
            bindingService(CameraService.NAME, typeof(CameraService));
            bindingService(DDYunYouService.NAME, typeof(DDYunYouService));
            bindingService(FuHuoService.NAME, typeof(FuHuoService));
            bindingService(MPRoleService.NAME, typeof(MPRoleService));
            bindingService(DDWoDiService.NAME, typeof(DDWoDiService));
            bindingService(MapService.NAME, typeof(MapService));
            bindingService(FogService.NAME, typeof(FogService));
            // FogService and FogCloudService are separate registrations. The map cloud view,
            // MapCloudItem, is bound much later in the views group.
            bindingService(FogCloudService.NAME, typeof(FogCloudService));
            bindingService(DZJService.NAME, typeof(DZJService));
            bindingService(FightReadyService.NAME, typeof(FightReadyService));
            bindingService(ActivityService.NAME, typeof(ActivityService));
            bindingService(MovePositionService.NAME, typeof(MovePositionService));
            bindingService(PickUpService.NAME, typeof(PickUpService));
            bindingService(EatElixirService.NAME, typeof(EatElixirService));
            bindingService(BattleResService.NAME, typeof(BattleResService));
            bindingService(MapTeamService.NAME, typeof(MapTeamService));
            bindingService(TaskService.NAME, typeof(TaskService));
            bindingService(UnlockService.NAME, typeof(UnlockService));
            bindingService(TowerClimbingService.NAME, typeof(TowerClimbingService));
            bindingService(AchievementService.NAME, typeof(AchievementService));
            bindingService(DailyTaskService.NAME, typeof(DailyTaskService));
            bindingService(EmailService.NAME, typeof(EmailService));
            // ToastMessageService is bound here, and ToastMessageItem and ToastMessageUIView are
            // bound in the views group. TipMessageService on the next line has no view bound in
            // this file under a matching name.
            bindingService(ToastMessageService.NAME, typeof(ToastMessageService));
            bindingService(TipMessageService.NAME, typeof(TipMessageService));
            bindingService(LotDrawService.NAME, typeof(LotDrawService));
            bindingService(ChatService.NAME, typeof(ChatService));
            bindingService(FriendSystemService.NAME, typeof(FriendSystemService));
            bindingService(LiveStreamService.NAME, typeof(LiveStreamService));
            bindingService(DrawCardService.NAME, typeof(DrawCardService));
            bindingService(ShopService.NAME, typeof(ShopService));
            bindingService(MapEventService.NAME, typeof(MapEventService));
           
            bindingService(AdventureService.NAME, typeof(AdventureService));
            bindingService(UserAttributeService.NAME, typeof(UserAttributeService));
            bindingService(ShenShiBoxService.NAME, typeof(ShenShiBoxService));
            bindingService(MapItemService.NAME, typeof(MapItemService));
            bindingService(MapProbeService.NAME, typeof(MapProbeService));
            // DebugTestService is registered with no condition around it, alongside the other
            // services, so it is bound every time this context is constructed.
            bindingService(DebugTestService.NAME, typeof(DebugTestService));
            bindingService(WaitLoadingService.NAME, typeof(WaitLoadingService));
            bindingService(AffairTaskService.NAME, typeof(AffairTaskService));
            bindingService(DungeonService.NAME, typeof(DungeonService));
            // KeyValueSaveLoadService joins KeyValueSaveLoadModel, which was bound earlier in the
            // model group. The model key therefore already exists when this line runs.
            bindingService(KeyValueSaveLoadService.NAME, typeof(KeyValueSaveLoadService));
            bindingService(ExperienceService.NAME, typeof(ExperienceService));
            // Like EscortTaskModel, this service uses a literal key instead of a NAME field. The
            // two strings differ, so the model and the service never share a key.
            bindingService("EscortTaskService",typeof(EscortTaskService));
        }



        //------------------------------ binding Views---------------------------------------
        private void bindingViews()
        {
            // Views follow the same NAME-plus-Type pattern. The section comments between blocks
            // are labels only; registration order is set by line order, not by those headings.
            bindingView(DestroyUIView.NAME, typeof(DestroyUIView));//垃圾桶的ui
            bindingView(LoadingUIView.NAME, typeof(LoadingUIView));//loading界面
            bindingView(FPSUIView.NAME, typeof(FPSUIView));   //Fps
            bindingView(MaskUIView.NAME, typeof(MaskUIView));//遮照界面
            bindingView(DianjiUIview.NAME, typeof(DianjiUIview)); //点击特效
            bindingView(DianjiClipview.NAME, typeof(DianjiClipview)); //点击特效
            bindingView(NewUIView.NAME, typeof(NewUIView));  //弹出新功能解锁ui
            bindingView(XsydUIView.NAME, typeof(XsydUIView));  //引导界面
            bindingView(StartBackView.NAME,typeof(StartBackView)); //开始界面的背景图
            bindingView(CommonView.NAME,typeof(CommonView)); //上面是通用的界面，全局的，写在设置界面之前，用于适配
            bindingView(StartUIView.NAME, typeof(StartUIView));  //开始界面
            bindingView(MainUIView.NAME, typeof(MainUIView));    //主界面
            bindingView(LoadConfigUIView.NAME, typeof(LoadConfigUIView));    //更新表格界面
            bindingView(OpenUIView.NAME, typeof(OpenUIView));    //开启新功能界面
            bindingView(UPupgradeUIView.NAME, typeof(UPupgradeUIView));    //点击升级界面
            bindingView(RadarUIView.NAME, typeof(RadarUIView));    //雷达图界面
            // ToastMessageItem and ToastMessageUIView are two separate entries. The item type has
            // its own key rather than being registered as part of the panel.
            bindingView(ToastMessageItem.NAME,typeof(ToastMessageItem)); //弹出消息脚本
            bindingView(ToastMessageUIView.NAME,typeof(ToastMessageUIView));//弹出消息UI
            // ConfirmPopupView, PromptPopup, UnlockPopupView and UnlockPopupMainUIView are four
            // distinct registrations, each under its own key.
            bindingView(ConfirmPopupView.NAME, typeof(ConfirmPopupView));//确认弹出框
            bindingView(PromptPopup.NAME, typeof(PromptPopup));//提示弹出框
            bindingView(UnlockPopupView.NAME, typeof(UnlockPopupView));//建筑解锁弹出框
            bindingView(UnlockPopupMainUIView.NAME, typeof(UnlockPopupMainUIView));//建筑解锁大界面
            bindingView(PublicGetUIView.NAME, typeof(PublicGetUIView));//获得多个物品公共界面
            bindingView(PublicGetItem.NAME, typeof(PublicGetItem));//获得多个物品公共界面的item
            bindingView(SelectPropsUIView.NAME,typeof(SelectPropsUIView)); //自选道具
            bindingView(SelectPropsItem.NAME,typeof(SelectPropsItem));//选择道具
            bindingView(ZuanShiLvUpUIView.NAME,typeof(ZuanShiLvUpUIView));//创建和修改升级界面
            bindingView(ToolitemUIview.NAME, typeof(ToolitemUIview));//灵石预览
            //------建筑--晶炼
            bindingView(RefiningCancelUIView.NAME, typeof(RefiningCancelUIView));  //晶炼界面
            // RefiningCancelUIView and RefiningUIView share the same trailing note but are two
            // types bound under two keys.
            bindingView(RefiningUIView.NAME, typeof(RefiningUIView));  //晶炼界面
            bindingView(DanfangItem.NAME, typeof(DanfangItem));        //配方单元
            bindingView(liandanNeedItem.NAME, typeof(liandanNeedItem));//晶炼所需材料
            bindingView(SelectDanfangUIView.NAME, typeof(SelectDanfangUIView));//炼丹弹出界面
            //------建筑--管家观
            bindingView(SetInSelectRoleUIView.NAME, typeof(SetInSelectRoleUIView));//管家观选择角色界面
            bindingView(SetInRoleItem.NAME, typeof(SetInRoleItem)); //选择角色item
            // PickRoleToActionUIView and PickRoleItemUIView are bound in addition to
            // SetInSelectRoleUIView and SetInRoleItem. Both pairs stay registered, so code may
            // look up either set of keys.
            bindingView(PickRoleToActionUIView.NAME, typeof(PickRoleToActionUIView));//管家观选择角色界面（重复）
            bindingView(PickRoleItemUIView.NAME, typeof(PickRoleItemUIView));//管家观选择角色界面角色item（重复）
            bindingView(GjgUIView.NAME, typeof(GjgUIView));  //管家观界面
            bindingView(GjgshengchanUIView.NAME, typeof(GjgshengchanUIView));  //管家观生产界面
            bindingView(GjgJingLianItem.NAME, typeof(GjgJingLianItem));        //管家观精炼所需灵材
            bindingView(JingLianTanchuangUIView.NAME, typeof(JingLianTanchuangUIView));//定时站精炼弹窗
            bindingView(JLcailiaoItem.NAME,typeof(JLcailiaoItem));
            bindingView(ProductLineDilatationUI.NAME,typeof(ProductLineDilatationUI));
                                                                     //------建筑--铸宝阁
            bindingView(CastingBuildUIView.NAME, typeof(CastingBuildUIView));//铸炼界面
            // CastXpItemPopUI and CastXpItem carry no notes and are bound with the other casting
            // views. CastingModel and CastingService are registered in their own groups.
            bindingView(CastXpItemPopUI.NAME,typeof(CastXpItemPopUI));
            bindingView(CastXpItem.NAME,typeof(CastXpItem));
            bindingView(CastingGradeItem.NAME,typeof(CastingGradeItem));
            bindingView(CastingGainUIView.NAME,typeof(CastingGainUIView));//铸炼获得
            bindingView(ReCastingUIView.NAME,typeof(ReCastingUIView));//重铸界面
            bindingView(ReCastingNeedItem.NAME, typeof(ReCastingNeedItem));//重铸需要材料item
            bindingView(CastingFabaoLantuItem.NAME,typeof(CastingFabaoLantuItem));//第一行单元
            bindingView(CastingFabaoUIView.NAME,typeof(CastingFabaoUIView));  
            bindingView(CastingFabaoTujianListUI.NAME, typeof(CastingFabaoTujianListUI));
            bindingView(CastingFuluItem.NAME,typeof(CastingFuluItem));  
            bindingView(CastingFuluUIView.NAME,typeof(CastingFuluUIView));
            bindingView(CastingNeedItem.NAME, typeof(CastingNeedItem));        //铸宝需求物品item
            bindingView(FumoUIView.NAME, typeof(FumoUIView));//附魔界面
            bindingView(FuMoInfoUI.NAME, typeof(FuMoInfoUI));//附魔卷轴使用信息界面
            bindingView(FumocailiaoConfirm.NAME, typeof(FumocailiaoConfirm));//附魔卷轴使用信息界面
            bindingView(CastingSelectUiView.NAME, typeof(CastingSelectUiView));//铸宝公共部分界面
            bindingView(CastingEquipUIView.NAME,typeof(CastingEquipUIView));  
            bindingView(CastingMapListUIView.NAME, typeof(CastingMapListUIView));  
            bindingView(zhaungbeiYulanUI.NAME, typeof(zhaungbeiYulanUI));  
            // zhaungbeiYulanUI and ZhuangbeiYulanItem differ in spelling and case. Each is keyed
            // by its own NAME field, so the type names need not match one another.
            bindingView(ZhuangbeiYulanItem.NAME, typeof(ZhuangbeiYulanItem));
            //------建筑--瑶园
            bindingView(YYUIView.NAME, typeof(YYUIView));//瑶园建筑界面
            bindingView(YYshengchanUIView.NAME, typeof(YYshengchanUIView));//瑶园洗练的生产界面
            bindingView(YaoYuanJingLianItem.NAME, typeof(YaoYuanJingLianItem));//瑶园洗练所需材料item
            bindingView(JieZiHuanItem.NAME, typeof(JieZiHuanItem));//瑶园界面切换物品
            //------建筑--选择角色界面 开始

            bindingView(RoleSelectItem.NAME, typeof(RoleSelectItem)); //公共选择角色item
            // RoleSelectItem and TeamRoleItem are the only bindings between the start and end
            // markers; those markers are plain comments and group nothing in code.
            bindingView(TeamRoleItem.NAME, typeof(TeamRoleItem));

            //------建筑--选择角色界面 结束
            //背包
            bindingView(BackpackUIView.NAME, typeof(BackpackUIView));
            // BackpackUIView, BackpackItem and BackpackItemRow are each bound under their own key,
            // so any of them can be looked up without the others.
            bindingView(BackpackItem.NAME, typeof(BackpackItem));
            bindingView(BackpackItemRow.NAME, typeof(BackpackItemRow));
            // 出战
            bindingView(EquipDetailUI.NAME, typeof(EquipDetailUI));
            bindingView(DanYaoDetailUI.NAME, typeof(DanYaoDetailUI));
            bindingView(ShaixuanTanchaung.NAME, typeof(ShaixuanTanchaung));//更多筛选条件弹出框
            bindingView(ItemDescribePop.NAME, typeof(ItemDescribePop));
            bindingView(GFItemDescribePop.NAME, typeof(GFItemDescribePop));
            bindingView(CompoundUI.NAME, typeof(CompoundUI));
            bindingView(SellItemUI.NAME, typeof(SellItemUI));
            //出战
            bindingView(SetOutUIView.NAME, typeof(SetOutUIView));
            bindingView(SetOutMapUIView.NAME, typeof(SetOutMapUIView));
            bindingView(SetOutMapItem.NAME, typeof(SetOutMapItem));
            //互赞
            bindingView(HushanUIView.NAME, typeof(HushanUIView));//互赞
            //赌
            bindingView(GetRoleMainUIView.NAME, typeof(GetRoleMainUIView));//到底主界面
            // The GetRole views in this block pair with GetRoleModel and GetRoleService from the
            // earlier groups. The views are registered last and in listed order.
            bindingView(GetRoleFuLouUIView.NAME, typeof(GetRoleFuLouUIView));//赌楼界面
            bindingView(GetRoleZhuLouUIView.NAME, typeof(GetRoleZhuLouUIView));//朱楼界面
            bindingView(GetRoleFuLouYJUIView.NAME, typeof(GetRoleFuLouYJUIView));//阴界界面
            bindingView(YinJiItem.NAME, typeof(YinJiItem));//阴界item
            bindingView(JiangLiItem.NAME, typeof(JiangLiItem));
            bindingView(xiyouRoleSpineUI.NAME, typeof(xiyouRoleSpineUI));
            bindingView(RoleItem.NAME, typeof(RoleItem));
            bindingView(getRoleDetailView.NAME, typeof(getRoleDetailView));//角色详情界面
            //剑灵阁
            bindingView(DingShiZhaiMainUIView.NAME, typeof(DingShiZhaiMainUIView));  //定墨斋主界面
            bindingView(DingShiZhaiUIView.NAME, typeof(DingShiZhaiUIView));  //定墨斋派遣界面
            bindingView(RenWuItem.NAME, typeof(RenWuItem));
            bindingView(RenWuJLItem.NAME, typeof(RenWuJLItem));
            bindingView(RenWuOverItem.NAME, typeof(RenWuOverItem));
            bindingView(DingShiZhanRoleUIView.NAME, typeof(DingShiZhanRoleUIView));//定墨斋选择角色界面
            bindingView(RenWuRoleSelectItem.NAME, typeof(RenWuRoleSelectItem));//任务选择角色item
            //论剑
            bindingView(JlzUIView.NAME, typeof(JlzUIView));//论剑派遣界面
            // JlzUIView and JlzEndUIView relate by name to JLZModel and JLZServices. Each view is
            // still registered under its own NAME key.
            bindingView(JlzEndUIView.NAME, typeof(JlzEndUIView));//论剑结算界面
            //调戏
            bindingView(TiaoxiSelectRoleUI.NAME, typeof(TiaoxiSelectRoleUI));
            bindingView(TiaoxiSelectRoleItem.NAME, typeof(TiaoxiSelectRoleItem));
            bindingView(PojingUIView.NAME, typeof(PojingUIView));//突破界面
            bindingView(TiaoXizhongUI.NAME, typeof(TiaoXizhongUI));//调戏界面
            //点化
            bindingView(DDMainUIView.NAME, typeof(DDMainUIView));//点化主界面
            bindingView(DDRoleItem.NAME, typeof(DDRoleItem));//点化角色
            bindingView(DDRoleStatusSpine.NAME, typeof(DDRoleStatusSpine));//点化角色状态
            bindingView(BuildLvUpResIcon.NAME, typeof(BuildLvUpResIcon));//消耗显示
            bindingView(DDBiGuanUIView.NAME, typeof(DDBiGuanUIView));
            bindingView(DDDanYaoFuShiUIView.NAME, typeof(DDDanYaoFuShiUIView));
            bindingView(DDDanYaoItem.NAME, typeof(DDDanYaoItem));
            //驻阜
            bindingView(ZhuchuFeichuSelectRoleUI.NAME, typeof(ZhuchuFeichuSelectRoleUI));//驻处选择角色界面
            bindingView(ZhuchuFeichuSelectRoleItem.NAME, typeof(ZhuchuFeichuSelectRoleItem));//驻处选择角色item
            bindingView(DDFuDianUiView.NAME, typeof(DDFuDianUiView));//阜殿界面
            bindingView(DDFuDianSelectUI.NAME, typeof(DDFuDianSelectUI));//阜殿界面选择角色
            bindingView(DDFuDianTianItem.NAME, typeof(DDFuDianTianItem));//阜10天item
            bindingView(DDFuDianItem.NAME, typeof(DDFuDianItem));//阜item

            // DDFuHuoUIView and DDFuHuoZhongUI are bound right after the DDFuDian views.
            // FuHuoService was registered in the services group.
            bindingView(DDFuHuoUIView.NAME, typeof(DDFuHuoUIView));//阜处复活界面
            bindingView(DDFuHuoZhongUI.NAME, typeof(DDFuHuoZhongUI));//阜处复活中界面
            //铭刻
            bindingView(DDGfReplaceUIView.NAME, typeof(DDGfReplaceUIView));//阜铭刻界面
            bindingView(DDGtGfReplaceItem.NAME, typeof(DDGtGfReplaceItem));//阜铭刻替换item
            bindingView(DDGongTiDetailUIView.NAME, typeof(DDGongTiDetailUIView));//铭刻详情界面
            bindingView(DDGongFaDetailUIView.NAME, typeof(DDGongFaDetailUIView));//铭刻详情界面
            bindingView(DDGongFaXiuLianUIView.NAME, typeof(DDGongFaXiuLianUIView));//铭刻详情修炼
            bindingView(GFXiuXiItem.NAME, typeof(GFXiuXiItem));
            //悬镜司
            bindingView(ChangeGtDetailUI.NAME, typeof(ChangeGtDetailUI));//悬镜司选择角色界面
            bindingView(DDGongTiUpUIView.NAME, typeof(DDGongTiUpUIView));//悬镜司提升界面
            bindingView(GongTiChangeUI.NAME, typeof(GongTiChangeUI));//悬镜司更换功体界面
            bindingView(GongTiChangeItem.NAME, typeof(GongTiChangeItem));//悬镜司功体
            bindingView(GongTiShuDetailUI.NAME, typeof(GongTiShuDetailUI));//悬镜司功体书详情界面
            bindingView(FajueShuDetailUI.NAME, typeof(FajueShuDetailUI));//悬镜司功体书详情界面
            bindingView(XiuXiGtGfSelectRoleUI.NAME, typeof(XiuXiGtGfSelectRoleUI));//悬镜司选择角色界面
            bindingView(XiuXiGtGfSelectRoleItem.NAME, typeof(XiuXiGtGfSelectRoleItem));//悬镜司选择角色item
            //剑园
            bindingView(DDGainExpItem.NAME, typeof(DDGainExpItem));
            bindingView(DDJingJieDetailUIView.NAME, typeof(DDJingJieDetailUIView));//点悟界面
            bindingView(DDPianDianUIView.NAME, typeof(DDPianDianUIView));//剑园界面
            bindingView(DDPianDianItem.NAME, typeof(DDPianDianItem));//篇典
            bindingView(DDRoleDetailUIView.NAME, typeof(DDRoleDetailUIView));//剑园洗髓详情界面
            bindingView(DDTianFuDetailUIView.NAME, typeof(DDTianFuDetailUIView));
                                                                                 //物帝/
            bindingView(DDWoDiUIVIew.NAME, typeof(DDWoDiUIVIew));//物帝征伐界面
            // The DDWoDi views here relate to DDWoDiService. WodiActionConfirmationUIView and
            // WodiActionProcessUIView are bound separately in a later block.
            bindingView(DDWoDiMPItem.NAME, typeof(DDWoDiMPItem));//物帝门派item
            bindingView(DDWodiStealSelectResUI.NAME, typeof(DDWodiStealSelectResUI));//物帝偷取选择资源界面
            bindingView(WodiStealSelectResItem.NAME, typeof(WodiStealSelectResItem));//物帝偷取选择资源item
                                                                                     //云阳
            bindingView(DDYunYouUIView.NAME, typeof(DDYunYouUIView));//云阳
            // DDYunYouEndUIView is bound further down, in a different block from DDYunYouUIView,
            // but under its own key. Block placement has no effect on lookups.
            bindingView(YunYouSpine.NAME, typeof(YunYouSpine));//云阳驻点角色动画
            //政殿
            bindingView(DDZhengDianUIView.NAME, typeof(DDZhengDianUIView));//政殿
            bindingView(DDRoleShuXingTanchaungUI.NAME, typeof(DDRoleShuXingTanchaungUI));//政殿
            bindingView(DDZongMenShiWuUIView.NAME, typeof(DDZongMenShiWuUIView));//政殿
            bindingView(WodiActionConfirmationUIView.NAME, typeof(WodiActionConfirmationUIView));//物帝派遣确认
            bindingView(WodiActionProcessUIView.NAME, typeof(WodiActionProcessUIView));//物帝派遣进入
            bindingView(DDYunYouEndUIView.NAME, typeof(DDYunYouEndUIView));//云阳结算界面
            //演武堂
            bindingView(DDMenPaiDetailUIView.NAME, typeof(DDMenPaiDetailUIView));//演武堂门派历史
            bindingView(DDMenPaiDetailItem.NAME, typeof(DDMenPaiDetailItem));//演武堂门派历史每次演武的item
                                                                             //术会殿
            bindingView(DDShuHuiUIView.NAME, typeof(DDShuHuiUIView));//术会殿门派历史
                                                                     //物斋
            bindingView(DDWoDiEndUIView.NAME, typeof(DDWoDiEndUIView));//物帝随机数结算
            // From DDSongLiUIView to DDGtGfAddUIView, each view or item is bound on its own line
            // in listed order. None of these lines depends on a model or service bound in this
            // file under a matching name.
            bindingView(DDSongLiUIView.NAME, typeof(DDSongLiUIView));//点击溯礼界面
            bindingView(DDRolePopUIView.NAME, typeof(DDRolePopUIView));//点击角色头像的选择弹窗界面
            bindingView(DDTuJianUIView.NAME, typeof(DDTuJianUIView));//点击距离图鉴按钮的溯礼界面
            bindingView(DDZhuangBeiSelectUIView.NAME, typeof(DDZhuangBeiSelectUIView));//溯礼的图鉴界面
            bindingView(DDZhuangBeiSelectItem.NAME, typeof(DDZhuangBeiSelectItem));//溯礼的图鉴界面的item
            bindingView(DDMaiZangUIView.NAME, typeof(DDMaiZangUIView));//点击铭刻灵石的界面
            bindingView(DDChuanGongUIView.NAME, typeof(DDChuanGongUIView));//点击灵韵传功的界面
            bindingView(DDxiuxiUI.NAME, typeof(DDxiuxiUI));//切换修习位置界面
            bindingView(DDxiuxiItem.NAME, typeof(DDxiuxiItem));//修习item
            bindingView(DDGtGfDragDropItem.NAME, typeof(DDGtGfDragDropItem));//点击功法的替换界面
            bindingView(DDRoleSjEffect.NAME, typeof(DDRoleSjEffect));//角色升级特效界面
            bindingView(DDWDMPSelectUIView.NAME, typeof(DDWDMPSelectUIView));//物帝门派选择界面
            bindingView(DDMPResItem.NAME, typeof(DDMPResItem));//物帝门派资源item
            bindingView(DDRenmingUI.NAME, typeof(DDRenmingUI));//人命阁界面
            bindingView(DDRenMingItem.NAME, typeof(DDRenMingItem));//人命阁item
            bindingView(DDRenmingSelectRoleUI.NAME, typeof(DDRenmingSelectRoleUI));//人命阁角色选择界面
            bindingView(DDRenMingRoleItem.NAME, typeof(DDRenMingRoleItem));//人命阁角色选择视图
            bindingView(DDResMoreUIView.NAME, typeof(DDResMoreUIView));//资源预览界面
            bindingView(DDGtGfAddUIView.NAME, typeof(DDGtGfAddUIView));//物斋增加功体功法界面
            //乾象塔
            bindingView(TowerSelectUI.NAME, typeof(TowerSelectUI));  //乾象塔选择界面
            // TowerSelectUI and the TowerClimbing views here pair with TowerClimbingModel and
            // TowerClimbingService from the earlier groups.
            bindingView(TowerClimbingMainView.NAME, typeof(TowerClimbingMainView));  //乾象塔界面
            bindingView(TowerRoleItem.NAME, typeof(TowerRoleItem));  //乾象塔出战角色头像
            bindingView(TowerFloorDetail.NAME, typeof(TowerFloorDetail));
            bindingView(TowerAwardItem.NAME, typeof(TowerAwardItem));  //乾象塔奖励item
            bindingView(TowerEnemyItem.NAME, typeof(TowerEnemyItem));  //乾象塔敌人list
            bindingView(TowerRankListUI.NAME, typeof(TowerRankListUI));  //乾象塔排行榜界面
            bindingView(TowerRankListItem.NAME, typeof(TowerRankListItem));  //乾象塔排行榜item
            bindingView(TowerFloorAwardUI.NAME, typeof(TowerFloorAwardUI));  //乾象塔领奖界面
            bindingView(TowerFightAwardItem.NAME, typeof(TowerFightAwardItem));  //乾象塔战斗奖励item
            bindingView(TowerFightEndUI.NAME, typeof(TowerFightEndUI));  //乾象塔战斗结算界面
            // PublicSpineManage sits at the end of the tower block but is registered like any
            // other view. Its position gives it no tie to the tower types.
            bindingView(PublicSpineManage.NAME, typeof(PublicSpineManage));
            //---试炼小工具
            bindingView(ToolUIview.NAME, typeof(ToolUIview));
            // TestGTUIView and TestBDView, like ToolUIview above, are bound with no build
            // condition, so they are registered every time the context is built.
            bindingView(TestGTUIView.NAME, typeof(TestGTUIView));
            bindingView(TestBDView.NAME, typeof(TestBDView));
            //藏宝谷
            bindingView(RoadGridView.NAME, typeof(RoadGridView));
            // MapPlayer, MapMain and the other map views relate by name to MapModel and MapService
            // from the earlier groups.
            bindingView(MapPlayer.NAME, typeof(MapPlayer));//玩家视图
            bindingView(MapMain.NAME, typeof(MapMain));//藏宝谷地图预制体
            bindingView(MapItemTransfer.NAME, typeof(MapItemTransfer));//传送点预制体
            bindingView(MapUIView.NAME, typeof(MapUIView));//藏宝谷主界面
            bindingView(MapPickResUIView.NAME, typeof(MapPickResUIView));//藏宝谷选择资源
            bindingView(MapLoadingUIView.NAME, typeof(MapLoadingUIView)); //藏宝谷loading界面
            //藏宝谷背包
            bindingView(MapBagUIView.NAME, typeof(MapBagUIView));
            // PickUpProgressUIView joins PickUpService and the START_PICKUP to PickUpCommand
            // pairing. Together they are the three registrations named for pick-up.
            bindingView(PickUpProgressUIView.NAME, typeof(PickUpProgressUIView));//拾取、采集、研究、点火界面
            //属性变化UI
            bindingView(MoneyItem.NAME, typeof(MoneyItem));
            //增加组队UI
            bindingView(MapTeamUIView.NAME, typeof(MapTeamUIView));//藏宝谷队伍
            // MapTeamUIView and MapTeamRoleItem relate by name to MapTeamService, bound in the
            // services group.
            bindingView(MapTeamRoleItem.NAME, typeof(MapTeamRoleItem));
            //炼药
            bindingView(MapDanyaoUIView.NAME, typeof(MapDanyaoUIView));//藏宝谷炼药炉
            bindingView(MapDanyaoItem.NAME, typeof(MapDanyaoItem));//藏宝谷炼药炉单元预制体
            //任务
            bindingView(MapTaskSidebar.NAME, typeof(MapTaskSidebar));//藏宝谷任务栏
            bindingView(MapTaskItem.NAME, typeof(MapTaskItem));//藏宝谷任务单元预制体
            bindingView(MapTaskGuide.NAME, typeof(MapTaskGuide));//藏宝谷任务引导
            
            //特效
            bindingView(MapCloudItem.NAME, typeof(MapCloudItem));//云雾预制体
           
            //先天秘境
            bindingView(DungeonEnterUIView.NAME, typeof(DungeonEnterUIView));  // 秘境ui
            // DungeonSideBar is bound next to DungeonEnterUIView. Both follow DungeonModel and
            // DungeonService, which were bound earlier.
            bindingView(DungeonSideBar.NAME, typeof(DungeonSideBar));//先天秘境引导体
           


            // MapOpenBoxUIView is bound after the dungeon block rather than with the other map
            // views. It is still keyed only by its own NAME, so its position changes only the
            // registration order.
            bindingView(MapOpenBoxUIView.NAME, typeof(MapOpenBoxUIView));//藏宝谷开箱子
            //战斗
            bindingView(FightReadyUI.NAME, typeof(FightReadyUI));  //出战界面
            // FightReadyUI, FRRoleItem and FREnemyItem relate by name to FightReadyModel and
            // FightReadyService.
            bindingView(FRRoleItem.NAME, typeof(FRRoleItem));  //任务我方列表
            bindingView(FREnemyItem.NAME, typeof(FREnemyItem));  //敌方列表
            bindingView(FightEndUIVIew.NAME, typeof(FightEndUIVIew)); //战斗结算界面
            bindingView(FERoleItem.NAME, typeof(FERoleItem));  //战斗结算界面角色头像

            // The NewFighting views from here on are registered in the same pass as the older
            // RoleView, HeadUIview and related views below. Both sets are bound every time this
            // context is constructed.
            bindingView(NewFightingHeadUIItemView.NAME,typeof(NewFightingHeadUIItemView));
	        bindingView(NewFightingUIView.NAME,typeof(NewFightingUIView));
	        bindingView(NewFightingPlayerView.NAME,typeof(NewFightingPlayerView));
	        bindingView(NewFightingHeadView.NAME,typeof(NewFightingHeadView));
            bindingView(NewFightingPiaoNumView.NAME, typeof(NewFightingPiaoNumView));
            bindingView(NewFightingTypeObjView.NAME,typeof(NewFightingTypeObjView));
	        bindingView(NewSkillFlyView.NAME,typeof(NewSkillFlyView));
	        bindingView(NewTYSJView.NAME,typeof(NewTYSJView));
	        bindingView(NewSkillNameView.NAME,typeof(NewSkillNameView));
	        bindingView(NewSkillGJView.NAME,typeof(NewSkillGJView));
	        bindingView(NewBDView.NAME,typeof(NewBDView));
            bindingView(NewGTNameView.NAME, typeof(NewGTNameView));
	        bindingView(NewBDDefView.NAME,typeof(NewBDDefView));
	        bindingView(NewTFNameView.NAME,typeof(NewTFNameView));
	        bindingView(NewFBNameView.NAME,typeof(NewFBNameView));
	        bindingView(NewDZFightingDetailsView.NAME,typeof(NewDZFightingDetailsView));
	        bindingView(NewFightingShuXing.NAME,typeof(NewFightingShuXing));//战斗属性
	        bindingView(NewFightingBufWordsView.NAME,typeof(NewFightingBufWordsView));//buf和文字显示
            // RoleTopUIView begins the older fight view set. Each entry has its own key, separate
            // from the New-prefixed views above.
            bindingView(RoleTopUIView.NAME, typeof(RoleTopUIView));
            bindingView(PiaoziUIView.NAME, typeof(PiaoziUIView));
            bindingView(RoleView.NAME,typeof(RoleView));
            bindingView(RoleYZView.NAME,typeof(RoleYZView));
            bindingView(BuffView.NAME, typeof(BuffView));
            bindingView(DebuffView.NAME, typeof(DebuffView));
            bindingView(SkillSFView.NAME, typeof(SkillSFView));
            bindingView(SkillGJView.NAME, typeof(SkillGJView));

            // HeadUIview, EnemyHeadUIview and BDView are bound separately from NewFightingHeadView
            // and NewBDView. The keys come from each type's own NAME field.
            bindingView(HeadUIview.NAME, typeof(HeadUIview));
            bindingView(EnemyHeadUIview.NAME, typeof(EnemyHeadUIview));
            bindingView(BDView.NAME, typeof(BDView));

            // MusicView and SoundView are bound here. The music and audio commands, such as
            // PLAY_BGM and PLAY_UIAUDIO, were paired in the commands group.
            bindingView(MusicView.NAME, typeof(MusicView));
            bindingView(SoundView.NAME, typeof(SoundView));

            bindingView(PiaoZiPicUIview.NAME, typeof(PiaoZiPicUIview));
            bindingView(SkillFlyView.NAME, typeof(SkillFlyView));
            bindingView(PiaoZiWzUIview.NAME, typeof(PiaoZiWzUIview));
            bindingView(TYSJView.NAME, typeof(TYSJView));
            bindingView(Finghtingdetails.NAME, typeof(Finghtingdetails));

            // PiaoZiSPUIview, SkillnsmeSPUIview and BDnsmeSPUIview keep their spelling as the type
            // names stand. Each key comes from its own NAME.
            bindingView(PiaoZiSPUIview.NAME, typeof(PiaoZiSPUIview));
            bindingView(SkillnsmeSPUIview.NAME, typeof(SkillnsmeSPUIview));
            bindingView(BDnsmeSPUIview.NAME, typeof(BDnsmeSPUIview));

            // ItemFromView and ItemFromGetItem carry the same note but are two types under two
            // keys.
            bindingView(ItemFromView.NAME, typeof(ItemFromView));//货币跳转界面
            bindingView(ItemFromGetItem.NAME, typeof(ItemFromGetItem));//货币跳转界面
            // The task views here pair by name with TaskModel, DailyTaskModel and
            // AchievementModel, and with TaskService, DailyTaskService and AchievementService from
            // the earlier groups.
            bindingView(TaskMainUIView.NAME, typeof(TaskMainUIView)); //20200423
            bindingView(JQTaskItem.NAME, typeof(JQTaskItem));  //20200423
           
            bindingView(DayTaskItem.NAME, typeof(DayTaskItem));//20200423
            bindingView(JQTaskDetailUIView.NAME, typeof(JQTaskDetailUIView));  //20200423
            bindingView(TaskRewardItem.NAME, typeof(TaskRewardItem));  //20200423
            bindingView(ChengJiuUI.NAME, typeof(ChengJiuUI));  //20200423
            bindingView(ChengjiuItem.NAME, typeof(ChengjiuItem));  //20200423
            //20200425
            bindingView(ChatMainUIView.NAME, typeof(ChatMainUIView));
            // The chat views relate to ChatModel and ChatService. MainUIWorldChat is bound with
            // them, not with MainUIView.
            bindingView(ChatItem.NAME, typeof(ChatItem));
            bindingView(ChatUserItem.NAME, typeof(ChatUserItem));
            bindingView(ChatUserInfoDetail.NAME, typeof(ChatUserInfoDetail));
            bindingView(ChatMessageTimestamp.NAME, typeof(ChatMessageTimestamp));
            bindingView(MainUIWorldChat.NAME, typeof(MainUIWorldChat));
            //20200501
            bindingView(EmailUIView.NAME, typeof(EmailUIView));  //邮箱UI
            // EmailUIView, EmailItemUIView and FJItemUIView pair with EmailModel and EmailService.
            bindingView(EmailItemUIView.NAME, typeof(EmailItemUIView));  //邮箱item
            bindingView(FJItemUIView.NAME, typeof(FJItemUIView));  //附件显示
            //商店
            bindingView(ShopUIView.NAME, typeof(ShopUIView));  //商店界面
            // The shop views here relate to ShopModel and ShopService. ShopBuyDetails and the
            // recharge views are bound at the very end of this method.
            bindingView(ShopItem.NAME, typeof(ShopItem));  //商品列表头像
            bindingView(ShopBuyUIView.NAME, typeof(ShopBuyUIView));  //商品购买界面
            bindingView(ShopGainUIView.NAME, typeof(ShopGainUIView));  //商品获得界面
            //好友
            bindingView(FriendMainUIView.NAME, typeof(FriendMainUIView));  //好友主界面
            // The friend views relate to FriendModel and to FriendSystemService; the model and
            // service do not share a name stem.
            bindingView(FriendAddItem.NAME, typeof(FriendAddItem));  //好友添加item
            bindingView(FriendApplyItem.NAME, typeof(FriendApplyItem));  //好友自动申请item
            bindingView(FriendItem.NAME, typeof(FriendItem));  //好友
            bindingView(FriendDetailUIView.NAME, typeof(FriendDetailUIView));  //好友详情界面
            bindingView(FriendBlackListItem.NAME, typeof(FriendBlackListItem));  //好友黑名单item
            //抽奖
            bindingView(LotMainUIView.NAME, typeof(LotMainUIView));  //抽奖
            bindingView(LotEndUIView.NAME, typeof(LotEndUIView));  //抽奖结算界面
            //设置
            bindingView(GamesetUIView.NAME, typeof(GamesetUIView));  //设置界面
            // MessagesetUIView, CodeUIView and SetlxkfUIView are bound next to GamesetUIView, each
            // under its own key.
            bindingView(MessagesetUIView.NAME, typeof(MessagesetUIView));  //客服消息设置界面
            bindingView(CodeUIView.NAME, typeof(CodeUIView));  //兑换码界面
            bindingView(SetlxkfUIView.NAME, typeof(SetlxkfUIView));  //联系客服界面
            bindingView(RedPointView.NAME, typeof(RedPointView));  //红点界面
            //抽卡
            bindingView(DrawCardUIView.NAME, typeof(DrawCardUIView));  //抽卡主界面
            // The draw-card views relate to DrawCardModel and DrawCardService, which are separate
            // types from LotDrawModel and LotDrawService.
            bindingView(DrawCardSelectUIView.NAME, typeof(DrawCardSelectUIView));  //抽卡选择界面
            bindingView(DrawPreviewUIView.NAME, typeof(DrawPreviewUIView));  //奖池预览
            bindingView(DrawPreviewItem.NAME, typeof(DrawPreviewItem));  //奖池预览
            //战斗属性测试
            bindingView(Fightingteststart.NAME, typeof(Fightingteststart));//试炼战斗
            bindingView(RoleFightTest.NAME, typeof(RoleFightTest));//试炼选择角色
            bindingView(RoleimageTest.NAME, typeof(RoleimageTest));  //角色item
            bindingView(FighttestItem.NAME, typeof(FighttestItem));  //角色item

            bindingView(RolezizhiTest.NAME, typeof(RolezizhiTest));//试炼选择角色
            bindingView(FightzizhiItem.NAME, typeof(FightzizhiItem));  //角色item

            bindingView(RolewqTest.NAME, typeof(RolewqTest));//试炼选择角色
            bindingView(FightwqItem.NAME, typeof(FightwqItem));  //角色item
            bindingView(FightgfItem.NAME, typeof(FightgfItem));  //角色item
            bindingView(RolegfTest.NAME, typeof(RolegfTest));//试炼选择角色
            bindingView(FightgtItem.NAME, typeof(FightgtItem));  //角色item
            bindingView(RolegtTest.NAME, typeof(RolegtTest));//试炼选择角色
            bindingView(FighttfItem.NAME, typeof(FighttfItem));  //角色item
            bindingView(RoletfTest.NAME, typeof(RoletfTest));//试炼选择角色
            // MapEventMainUIView follows the test views but relates by name to MapEventModel and
            // MapEventService. The other map-event views at the end of this method use literal
            // keys.
            bindingView(MapEventMainUIView.NAME, typeof(MapEventMainUIView));//域外奇谈主界面
            //奇遇
            bindingView(AdventureMainUIView.NAME, typeof(AdventureMainUIView));  //奇遇主界面
            // AdventureMainUIView and AdventureItem pair with AdventureModel and AdventureService.
            bindingView(AdventureItem.NAME, typeof(AdventureItem));  //奇遇item
            //直播间
            bindingView(LiveStreamUI.NAME, typeof(LiveStreamUI));  //直播间主界面
            // LiveListUI and LiveItem are bound with LiveStreamUI. They relate to LiveStreamModel
            // and LiveStreamService from the earlier groups.
            bindingView(LiveListUI.NAME, typeof(LiveListUI));  //直播间列表界面
            bindingView(LiveItem.NAME, typeof(LiveItem));  //直播间item
            
            // QuizUI, QuizReadOnlyUI and QuizItem are three separate registrations, even though
            // the read-only panel shares most of its name with QuizUI.
            bindingView(QuizUI.NAME, typeof(QuizUI));//答题界面
            bindingView(QuizReadOnlyUI.NAME, typeof(QuizReadOnlyUI));//答题界面-只读
            bindingView(QuizItem.NAME, typeof(QuizItem));//答题选项预制体
            bindingView(LivePopBtn.NAME, typeof(LivePopBtn));  //互动按钮按钮
            bindingView(LiveDrawUI.NAME, typeof(LiveDrawUI));  //直播间抽奖界面
            //云缘抽奖
            bindingView(CloudDrawCard.NAME, typeof(CloudDrawCard));  //云缘抽奖
            // CDCGainUI and CDCGainItem carry the same note but are bound under two keys.
            bindingView(CDCGainUI.NAME, typeof(CDCGainUI));  //云缘抽奖获得界面
            bindingView(CDCGainItem.NAME, typeof(CDCGainItem));  //云缘抽奖获得界面
            
            
            //活动
            bindingView(XSSigninUI.NAME,typeof(XSSigninUI));
            // XSSigninUI and ActiveActivityUI have no notes. They and the activity views below
            // relate by name to ActivityModel and ActivityService.
            bindingView(ActiveActivityUI.NAME, typeof(ActiveActivityUI));
            
            bindingView(ActivityActiveAwardItem.NAME, typeof(ActivityActiveAwardItem));//活动——七日活跃item
            bindingView(TargetActivityUI.NAME, typeof(TargetActivityUI));//活动——目标活动UI
            bindingView(LevelActItem.NAME, typeof(LevelActItem));//活动——harditem
            bindingView(ActivityMainUI.NAME, typeof(ActivityMainUI));//活动——callback
            // LEDHintView is the view that pairs with the SHOW_LED to LEDHintCommand binding in
            // the commands group.
            bindingView(LEDHintView.NAME, typeof(LEDHintView));  //LED飘字
            
            //登录
            bindingView(LoginUI.NAME,typeof(LoginUI));  //登录排队界面
            //实名认证
            bindingView(RealNameUI.NAME, typeof(RealNameUI));
            //萌新等待界面
            bindingView(WaitLoadingMainUI.NAME, typeof(WaitLoadingMainUI));

            // 事务任务界面
            bindingView(AffairTaskUIView.NAME, typeof(AffairTaskUIView));  //事务任务界面
            
            //防沉迷界面
            bindingView(FangChenMiUI.NAME, typeof(FangChenMiUI));
           
            // These two views use literal strings as keys rather than NAME fields, so renaming
            // either type leaves its key unchanged, and lookups must pass these exact strings.
            bindingView("MapEventItemGiveUIView",typeof(MapEventItemGiveUIView));
            bindingView("MapEventItemCell",typeof(MapEventItemCell));


            // ShenGongMenUIView and ShenGongMenItem have no model or service bound in this file
            // under a matching name.
            bindingView(ShenGongMenUIView.NAME,typeof(ShenGongMenUIView));
            bindingView(ShenGongMenItem.NAME,typeof(ShenGongMenItem));
 
            // 商店购买包
            bindingView(ShopBuyDetails.NAME,typeof(ShopBuyDetails));
            // RechargeUIView and RechargeItem are bound right after ShopBuyDetails, each under its
            // own key.
            bindingView(RechargeUIView.NAME, typeof(RechargeUIView));
            // This is the final registration. When bindingViews returns, mapBindings dispatches
            // START_COMMAND, so any view added later must go above this point to be bound before
            // startup.
            bindingView(RechargeItem.NAME, typeof(RechargeItem));
        }
    }
}
