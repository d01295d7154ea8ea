/*
 * Runs the upgrade, production, refining and disciple-slot screen for one building, identified as
 * GlobalBuildIndex.GJG. init pulls the services and models, fills the fixed widgets, then builds
 * the production-line panels, the refining list and the disciple slots in that order. OnRegister
 * registers the view with GJGService so the service can call back buildLvupHandler,
 * firstRoleHandler, inRoleHandler, nextProTimeHandler and setProPowHandler; it relies on
 * gJGService having been set in init. Button clicks open popups by dispatching CREAT_GAME_OBJ.
 * Picking a disciple comes back as PICK_SURE_INDEX_SEND, which stores the slot in CurrentInd,
 * followed by IN_DISCIPLE, which hands the role to the service. The jiesuo and nojiesuo lists
 * record which line panels were built as unlocked or locked, so later upgrades can convert only
 * the lines that changed.
 */
using System;
using System.Collections.Generic;
using ILRuntimeMVCS;
using Spine.Unity;
using UnityEngine;

namespace HotFix_XXGame.views{
	class GjgUIView :  ILRuntimeMVCS.MVCSView, services.IGJGBackHandlerToUI, services.IRedPointGJGUI {
		static public string NAME = "GjgUIView";

		/// 引用服务
		private services.GJGService gJGService;
		private models.ConfigModel configModel;
		private models.NewRoleModel _newRoleModel;
		private services.NewItemService _newItemService;
		/// 引用模型
		private models.GJGModel gjgModel;
		private models.GameModel gameModel;
		/// 升级需求
		private models.vo.LvupNeedVO lvupNeedVO;
		/// 弟子入驻的图片对象
		private GameObject InSpriteO;
		private GameObject InSpriteT;
		private GameObject InSpriteth;
		private GameObject InSpriteF;
		/// <summary>
		/// The four ordinary disciple images; updateUI uses entry i-1 for slot i, so the list order
		/// must match obj_role1..obj_role4.
		/// </summary>
		private List<GameObject> AllInSprite;
		/// <summary>
		/// Image for slot 0, the chief disciple, handled apart from the four ordinary slots.
		/// </summary>
		private GameObject InSpriteChief;

		/// 生产力加成
		private UILabel Addlabel;
		/// 进度条
		private UISlider m_Scheduling;
		// A:庚金谷生产线是否打开
		private Dictionary<int, bool> nowOpenLineDic;
		/// <summary>
		/// Slot index from the last PICK_SURE_INDEX_SEND event: 0 routes the next picked role to
		/// the chief seat, any other value to that ordinary slot.
		/// </summary>
		private int CurrentInd = 0;

		/// <summary>
		/// Ids of lines whose panels exist in the unlocked state, in creation order; its Count
		/// gives the child position of the next line to unlock.
		/// </summary>
		List<int> jiesuo = new List<int>();
		/// <summary>
		/// Ids of lines whose panels exist in the locked state; UpdateProLine moves ids from here
		/// to jiesuo as they open.
		/// </summary>
		List<int> nojiesuo = new List<int>();
		List<models.vo.RoleVO> roleVOs;
		/// <summary>
		/// Starts at 0, so a press on tab 0 before any other tab is ignored, since the production
		/// tab counts as already shown.
		/// </summary>
		private int curSelectIndex = 0;
		/// <summary>
		/// While true, the upgrade button does nothing; the end of the level-up animation clears
		/// it.
		/// </summary>
		public bool isMove = false;

		/// 红点数据字典
		private Dictionary<int, models.vo.RedObj> RedObjDic;

		private models.RedPointModel mredPointModel;
		private services.RedPointService mredPointService;


		public override void addComponent(GameObject view) {
			view.AddComponent<GjgUIView>();
		}

		public override void init() {
			dispatchEvent(globals.GlobalEvent.PLAY_BGM_OBO, new string[]{"","bgm_gengjin"});

			_newItemService = (services.NewItemService)getService (services.NewItemService.NAME);
			gJGService = getService(services.GJGService.NAME) as services.GJGService;
			configModel = getModel(models.ConfigModel.NAME) as models.ConfigModel;
			gjgModel = getModel(models.GJGModel.NAME) as models.GJGModel;
			gameModel = getModel(models.GameModel.NAME) as models.GameModel;
			_newRoleModel = getModel (models.NewRoleModel.NAME) as models.NewRoleModel;
			// Cached once here; InitLvStatusUI reads this copy, while ULVhandler fetches a fresh
			// one. A null value means the building has no further level.
			lvupNeedVO = gjgModel.needBuildLvup();
			roleVOs = _newRoleModel.GetAllRoleList ();

			mredPointModel = getModel (models.RedPointModel.NAME) as models.RedPointModel;
			mredPointService = getService (services.RedPointService.NAME) as services.RedPointService;
			RedObjDic = new Dictionary<int, models.vo.RedObj>();

			isMove = false;
			objDic["obj_text_lv2"].GetComponent<UILabel>().text = unitls.NumToChinese.GetChineseNum(gjgModel.lv)+"级";
			Addlabel = objDic["obj_Currentadd_text"].GetComponent<UILabel>();
		    objDic["obj_name_Sprite"].GetComponent<UISprite>().spriteName = "gengjingu";
		    objDic["obj_name_Sprite"].GetComponent<UISprite>().MakePixelPerfect();
            objDic["obj_zsy_bl_Bg"].GetComponent<UISprite>().spriteName = "gengjingu-";
		    objDic["obj_tipName"].GetComponent<UISprite>().spriteName = "gengjingu-ding";
		    objDic["obj_yun"].GetComponent<UISprite>().spriteName = "gengjingu--";

			m_Scheduling = objDic["obj_Slider_Scheduling"].GetComponent<UISlider>();
            /// 弟子位置
            InSpriteO = objDic ["obj_role1"];
			InSpriteT = objDic ["obj_role2"];
			InSpriteth = objDic ["obj_role3"];
			InSpriteF = objDic ["obj_role4"];
			InSpriteChief = objDic ["obj_firstRole"];
			// Slot 1 maps to obj_role1 at index 0, and so on up to slot 4.
			AllInSprite = new List<GameObject> (){ InSpriteO, InSpriteT, InSpriteth, InSpriteF };
			nowOpenLineDic = new Dictionary<int, bool> ();
			for (int i = 1; i <= configModel.gjgMaxLine; i++) {
				nowOpenLineDic[i] = false;
			}
			// showProLine must run first because it fills jiesuo/nojiesuo, which UpdateProLine
			// later compares against.
			showProLine ();
			JingLianInit ();
			updateUI ();

			// Guide step 15 points at the chief button; InChiefINdisciple removes it when that
			// button is pressed.
			dispatchEvent(globals.GlobalEvent.XSYD, new services.XSYDDataVO(15, objDic ["obj_btn_ChiefINdisciple1"].transform));

			InitLvStatusUI();
			
			// Guide step 18 is anchored by a hierarchy path through a production panel built by
			// showProLine; if a name on the path differs, Transform.Find returns null.
			dispatchEvent(globals.GlobalEvent.XSYD, new services.XSYDDataVO(18, uiCanvas.transform.Find("GjgBuildUI(Clone)/obj_sp_contentBg/obj_shengchanUI/obj_zsy_scroll_shengchan_panel/obj_gjg_grid/gjgshengchanpanel(Clone)/gjgshengchanpBG/obj_shengchanliSlider"))); 

		}

		public override void OnRegister() {
			// Registration lets the service push level, role, timer and power changes into the
			// handler methods of this view.
			gJGService.register(this);
			/// 我要提升
			UIEventListener.Get(objDic ["obj_QTButton"]).onClick = OnQTButton;
			/// 升级
			UIEventListener.Get(objDic ["obj_lvup"]).onClick = ULVhandler;
			/// 帮助
			UIEventListener.Get(objDic ["obj_btn_help"]).onClick = OnHelp;
			//入驻弟子
			UIEventListener.Get(objDic["obj_btn_ChiefINdisciple1"]).onClick = InChiefINdisciple;
			// Each ordinary slot button opens the same selector, differing only in the
			// workChildType it sends.
			UIEventListener.Get(objDic["obj_btn_INdisciple1"]).onClick = Indisciple;
			UIEventListener.Get(objDic["obj_btn_INdisciple2"]).onClick=Indisciple2;
			UIEventListener.Get(objDic["obj_btn_INdisciple3"]).onClick=Indisciple3;
			UIEventListener.Get(objDic["obj_btn_INdisciple4"]).onClick=Indisciple4;
			//以上四个对应弟子
			addEventListener(globals.GlobalEvent.BUILD_ENOUGH_LVUP,buildEnoughLvupHandler);
			addEventListener(globals.GlobalEvent.IN_DISCIPLE,Indisiple);
			// This must arrive before IN_DISCIPLE, because Indisiple reads CurrentInd to decide
			// where the role goes.
			addEventListener (globals.GlobalEvent.PICK_SURE_INDEX_SEND,roleIndexHandler);
			addEventListener (globals.GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
		}

		public override void OnRemove() {
			// Mirrors every registration in OnRegister, so no callbacks or listeners stay attached
			// to a removed view.
			gJGService.logout(this);
			removeEventListener(globals.GlobalEvent.BUILD_ENOUGH_LVUP,buildEnoughLvupHandler);
			removeEventListener(globals.GlobalEvent.IN_DISCIPLE,Indisiple);
			removeEventListener (globals.GlobalEvent.PICK_SURE_INDEX_SEND,roleIndexHandler);
			removeEventListener (globals.GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
		}

		/// <summary>
		/// A repeated press on the current index is ignored. curSelectIndex is updated for any key,
		/// but only the "tit" group switches panels: index 0 shows production and the help button,
		/// index 1 shows refining.
		/// </summary>
		protected override void pressGroupHandler(string key, int index) {
			if (curSelectIndex == index) {
				return;
			}
			curSelectIndex = index;
			if (key == "tit") {
				dispatchEvent (globals.GlobalEvent.PLAY_UIAUDIO, globals.GlobaRes.AUDIOCHANGEBTN);
				switch (index) {
				case 0:
					objDic["obj_shengchanUI"].SetActive (true);
					objDic ["obj_btn_help"].SetActive (true);
					objDic["obj_jinglianUI"].SetActive(false);
					break;
				case 1:
					objDic["obj_shengchanUI"].SetActive(false);
					objDic ["obj_btn_help"].SetActive (false);
					objDic["obj_jinglianUI"].SetActive(true);
					break;
				}
			}
		}

		/// 生产力容量变化时的回调
		public void proCompHandler(Dictionary<int,int> proDic,Dictionary<int,int> proFullDic) {
			
		}
		/// 庚金谷升级时的回调
		/// whLvDic{key=材料序号,value=库容等级}
		/// proDic{key=材料序号,value=某材料存储}
		/// proFullDic{key=材料序号,value=某材料库容}
		public void whLvupHandler(Dictionary<int,int> whLvDic,Dictionary<int,int> proDic,Dictionary<int,int> proFullDic) {
			
		}

		private void roleIndexHandler (GEvent gEvent){
			// The event data must be a boxed int, or the cast throws.
			CurrentInd = (int)gEvent.data;
		}

		/// 入驻入驻入驻弟子交互
        private void Indisiple(GEvent evt) {
			models.vo.RoleVO role = (models.vo.RoleVO)evt.data;
			// Index 0 seats the chief through setFirstRole; indexes 1–4 go to setRoleIn with that
			// slot number.
			if (CurrentInd == 0) {
				gJGService.setFirstRole(role);
			} else {
				gJGService.setRoleIn (CurrentInd, role);
			}
		}

		private void buildEnoughLvupHandler(GEvent evt) {
			models.vo.LvupNeedVO vo = (models.vo.LvupNeedVO)evt.data;
			// The event is shared by several buildings, so only VOs tagged GJG are handled; obj
			// carries the target level as a boxed int.
			if (vo.buildIndex == globals.GlobalBuildIndex.GJG) {
				int lv = (int)vo.obj;
                gJGService.buildLvup(lv);
            }
		}

		/// <summary>
		/// The flame effect marks an affordable upgrade. Each required amount is checked against
		/// the owned amount, but enough rmb overrides a shortage. Example: need [100,50], have
		/// [120,40] gives false; with rmb 500 and bq_rmb 300 it becomes true. It assumes
		/// GJGLvupVODic has an entry for lv+1 and that both arrays are at least proIdArr.Length
		/// long.
		/// </summary>
		private void InitLvStatusUI() {
			bool isEnough = true;
			if (lvupNeedVO != null) {
				/// 判断灵石情况
				int[] keyArr = configModel.GJGLvupVODic[gjgModel.lv + 1].proIdArr;

				for (int i = 0; i < keyArr.Length; i++) {
					if (lvupNeedVO.proNumArr [i] > lvupNeedVO.hasProNumArr [i]) {
						isEnough = false;
						break;
					}
				}
				if (gameModel.rmb >= lvupNeedVO.bq_rmb) {
					isEnough = true;
				}
				// If the upgrade is affordable, the flame spine is shown and the static level
				// sprite is hidden; otherwise the reverse.
				objDic["obj_lvSpine_huo"].SetActive(isEnough);
				objDic["obj_lv_sprite"].GetComponent<UISprite>().enabled = !isEnough;
			} else {
				// With no next level, both indicators are hidden.
				objDic["obj_lvSpine_huo"].SetActive(false);
				objDic["obj_lv_sprite"].GetComponent<UISprite>().enabled = false;
			}
		}

		public void lvupSpineEvent(Spine.TrackEntry trackIndex,Spine.Event e) {
			// The level label changes on the animation's "color" event, so the new number appears
			// partway through the effect rather than at its start.
			if (e.Data.Name == "color") {
				objDic["obj_text_lv2"].GetComponent<UILabel>().text = unitls.NumToChinese.GetChineseNum(gjgModel.lv)+"级";
			}
		}

		private void lvupSineComplete(Spine.TrackEntry trackEntry) {
			isMove = false;
		}

		

		public void buildLvupHandler(int lv,int proPow,int proPowless,Dictionary<int,bool> openLineDic) {
			objDic["obj_lvSpine"].SetActive(true);
            // Plays animation "1" once on track 0 at normal speed; the completion handler clears
            // isMove.
            Spine.TrackEntry trackEntry = objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state.SetAnimation(0, "1", false);
            objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state.TimeScale = 1;
            trackEntry.Complete += lvupSineComplete;
			trackEntry.Event += lvupSpineEvent;
			// The label format here puts "/" before the maximum, while setProPowHandler writes the
			// same labels with colour markup; whichever call runs last sets what is shown.
			objDic["obj_lessPro"].GetComponent<UILabel>().text = proPowless.ToString();
			objDic["obj_maxPro"].GetComponent<UILabel>().text = "/"+ proPow.ToString();
			/// 生产力刷新
			UpdateProLine ();
			InitLvStatusUI();
			dispatchEvent(globals.GlobalEvent.CJ_INFO_SEND, new ValueTuple<int,int>(20005, lv));
        }

		/// 添加生产线
		public void showProLine () {
			// The lists are rebuilt, and two passes place all unlocked panels first, then all
			// locked ones. Example: max 4 lines with 1 and 2 open creates panels 1, 2 (isShow
			// false), then 3, 4 (isShow true), leaving jiesuo [1,2] and nojiesuo [3,4].
			// openLineDic must hold keys 1..gjgMaxLine, or the lookup throws.
			jiesuo = new List<int>();
			nojiesuo = new List<int>();
			for (int i = 1; i <= configModel.gjgMaxLine; i++) {
				if (gjgModel.openLineDic [i]) {
					jiesuo.Add (i);
					ProductionLineShowData data = new ProductionLineShowData ();
					data.id = i;
					data.isShow = false;
					dispatchEvent (globals.GlobalEvent.CREAT_GAME_OBJ,
						new models.vo.CreatObjVO ("ui_4/gjg/gjgshengchanpanel", objDic ["obj_gjg_grid"].transform,
							GjgshengchanUIView.NAME, data));
				}
			}
			for (int i = 1; i <= configModel.gjgMaxLine; i++) {
				if (!gjgModel.openLineDic [i]) {
					nojiesuo.Add (i);
					ProductionLineShowData data1 = new ProductionLineShowData ();
					data1.id = i;
					data1.isShow = true;
					dispatchEvent (globals.GlobalEvent.CREAT_GAME_OBJ,
						new models.vo.CreatObjVO ("ui_4/gjg/gjgshengchanpanel", objDic ["obj_gjg_grid"].transform,
							GjgshengchanUIView.NAME, data1));
				}
			}
			objDic ["obj_gjg_grid"].GetComponent<UIGrid> ().Reposition ();
		}

		/// 添加生产线
		public void UpdateProLine () {
			for (int i = 1; i <= configModel.gjgMaxLine; i++) {
				if (gjgModel.openLineDic [i]&&nojiesuo .Contains (i)) {
					int count = jiesuo.Count;
					ProductionLineShowData data = new ProductionLineShowData ();
					data.id = i;
					data.isShow = false;
					data.childIndex = count;
					dispatchEvent (globals.GlobalEvent.BUILD_LVUP_UPDATEVIEW,data);
					// The loop runs over ids, not over the lists, so changing the lists here does
					// not disturb the iteration.
					nojiesuo.Remove (i);
					jiesuo.Add (i);
				}
			}
			objDic ["obj_gjg_grid"].GetComponent<UIGrid> ().Reposition ();
		}

		/// <summary>
		/// 如果生产力开启，firstRole为null代表取消
		/// </summary>
		/// <param name="firstRole">First role.</param>
		/// <param name="add">Add.</param>
		public void firstRoleHandler(models.vo.RoleVO firstRole,float add) {
			Debug.Log("当前产亮加成" + add);
			// add is a multiplier; 0 means no bonus. Otherwise the label shows the percent over 1,
			// rounded to two decimals: 1.25 gives 0.25, shown as 25.
			if(add == 0)
			{
				Addlabel.text = "0";
			}else
			{
				Addlabel.text = (Math.Round(add - 1, 2) * 100).ToString();
			}
			Vector3 t = objDic["obj_Currentadd_text"].transform.localPosition;
			// Places the percent sign to the right of the number using a quarter of the label
			// width plus 18; inRoleHandler does not reposition it.
			objDic["obj_Currentadd_baiFenHao"].transform.localPosition = new Vector3(t.x + Addlabel.width/4+18,t.y-2,0);
			updateUI();
		}

		/// <summary>
		/// add是注入此庚金谷的弟子采矿值加成
		/// </summary>
		/// <param name="inRoleDic">In role dic.</param>
		/// <param name="add">Add.</param>
		public void inRoleHandler (Dictionary<int,models.vo.RoleVO> inRoleDic,float add) {
			Debug.Log("当前产亮加成" + add);
			// Same display rule as firstRoleHandler for the ordinary disciples' combined bonus.
			if(add == 0)
			{
				Addlabel.text = "0";
			}else
			{
				Addlabel.text = (Math.Round(add - 1, 2) * 100).ToString();
			}
			updateUI();
		}
		private void InChiefINdisciple(GameObject go)
		{
			// Clears guide step 15, which init anchored on this button.
			dispatchEvent (globals.GlobalEvent.REMOVE_XSYD_UI, 15);
			SelectInfo a = new SelectInfo ();
			a.buildIndex = globals.GlobalBuildIndex.GJG;
			a.workType = 1;
			// workChildType names the slot the selector is for: 0 for the chief, 1–4 for the
			// ordinary slot buttons.
			a.workChildType = 0;
			dispatchEvent (globals.GlobalEvent.PLAY_UIAUDIO, globals.GlobaRes.AUDIOPOPOPEN);
			dispatchEvent (globals.GlobalEvent.CREAT_GAME_OBJ,
				new models.vo.CreatObjVO ("ui_4/Selectdisciple/SelectdiscipleUI",uiCanvas.transform,SetInSelectRoleUIView.NAME,a));
		}
		private void Indisciple(GameObject go)
		{
			SelectInfo a = new SelectInfo ();
			a.buildIndex = globals.GlobalBuildIndex.GJG;
			a.workType = 1;
			a.workChildType = 1;
			dispatchEvent(globals.GlobalEvent.PLAY_UIAUDIO,globals.GlobaRes.AUDIOPOPOPEN);
			dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ,
				new models.vo.CreatObjVO("ui_4/Selectdisciple/SelectdiscipleUI",uiCanvas.transform,SetInSelectRoleUIView.NAME,a));
		}
		private void Indisciple2(GameObject go)
		{
			SelectInfo a = new SelectInfo ();
			a.buildIndex = globals.GlobalBuildIndex.GJG;
			a.workType = 1;
			a.workChildType = 2;
			dispatchEvent(globals.GlobalEvent.PLAY_UIAUDIO,globals.GlobaRes.AUDIOPOPOPEN);
			dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ,
				new models.vo.CreatObjVO("ui_4/Selectdisciple/SelectdiscipleUI",uiCanvas.transform,SetInSelectRoleUIView.NAME,a));
		}
		private void Indisciple3(GameObject go)
		{
			SelectInfo a = new SelectInfo ();
			a.buildIndex = globals.GlobalBuildIndex.GJG;
			a.workType = 1;
			a.workChildType = 3;
			dispatchEvent(globals.GlobalEvent.PLAY_UIAUDIO,globals.GlobaRes.AUDIOPOPOPEN);
			dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ,
				new models.vo.CreatObjVO("ui_4/Selectdisciple/SelectdiscipleUI",uiCanvas.transform,SetInSelectRoleUIView.NAME,a));
		}
		private void Indisciple4(GameObject go)
		{
			SelectInfo a = new SelectInfo ();
			a.buildIndex = globals.GlobalBuildIndex.GJG;
			a.workType = 1;
			a.workChildType = 4;
			dispatchEvent(globals.GlobalEvent.PLAY_UIAUDIO,globals.GlobaRes.AUDIOPOPOPEN);
			dispatchEvent(globals.GlobalEvent.CREAT_GAME_OBJ,
				new models.vo.CreatObjVO("ui_4/Selectdisciple/SelectdiscipleUI",uiCanvas.transform,SetInSelectRoleUIView.NAME,a));
		}

		private void OnQTButton(GameObject btn) {
            // Clears guide step 19, opens the main UI, then destroys this view's object, which
            // ends its registrations through OnRemove.
            dispatchEvent(globals.GlobalEvent.REMOVE_XSYD_UI, 19);
            dispatchEvent(globals.GlobalEvent.CREAT_OPEN_UI,
				new models.vo.CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null,true));
			services.DestroyService destroyService = (services.DestroyService)getService(services.DestroyService.NAME);
			destroyService.DestroyObj(this.gameObject);
        }

		/// <summary>
		/// Uls the handler.
		/// </summary>
		/// <param name="btn">Button.</param>
		private void ULVhandler(GameObject btn) {
			/**
			 * 1.0 提升等级的数据发送
			 * 2.0 界面的打开
			 * 
			 */
			if (isMove) {
				return;
			}
			// Re-reads the requirements rather than trusting the copy cached in init; null means
			// the top level has been reached.
			models.vo.LvupNeedVO lvupNeedVO = gjgModel.needBuildLvup ();
			if (lvupNeedVO == null){
				dispatchEvent (globals.GlobalEvent.SHOW_TOAST_MSG,"已达到最高等级");
				return;
			}
			models.DaDianModel daDianModel = (models.DaDianModel)getModel(models.DaDianModel.NAME);
			// The building cannot rise above the main hall level, so an equal level blocks the
			// upgrade.
			if (gjgModel.lv == daDianModel.lv) {
				string tip = "建筑等级已达上限，请先提升大殿等级";
				dispatchEvent(globals.GlobalEvent.SHOW_TOAST_MSG,tip);
				return;
			}
			lvupNeedVO.buildIndex = globals.GlobalBuildIndex.GJG;

			string str1 = "生产力提升至:";
			string str2 = "解锁新产线:";
			string opName = string.Empty;
			// Finds the first line whose unlock level equals the next level and takes its item id;
			// break keeps it to at most one line. It assumes GJGProductsVODic has keys
			// 1..gjgMaxLine.
			for (int i = 1; i <= configModel.gjgMaxLine; i++) {
				if (configModel.GJGProductsVODic[i].build_lv == gjgModel.lv+1) {
					opName += configModel.GJGProductsVODic[i].item_id;
					break;
				}
			}
			string str31 = configModel.GJGLvupVODic[gjgModel.lv+1].pro_pow.ToString();
			// obj carries display lines for the popup. Example: next level 3 unlocking a line
			// gives ["生产力提升至:"+pro_pow, "解锁新产线:"], with the item id in obj2.
			lvupNeedVO.obj = new List<string>(){str1 + str31};
			if (string.Empty != opName) {
				(lvupNeedVO.obj as List<string>).Add (str2);
				lvupNeedVO.obj2 = opName;
			}

			dispatchEvent (globals.GlobalEvent.CREAT_GAME_OBJ,
				new models.vo.CreatObjVO ("ui_4/BuildLvUp/BuildLvUpUI",uiCanvas.transform,UPupgradeUIView.NAME,lvupNeedVO));
		}

		private void OnHelp(GameObject btn) {
			string str1 = " 庚金谷为门派内生产材料的建筑。";
			string str2 = "分配生产力，可以改变生产的效率，生产力越高生产效率越高";
			string str3 = "通过升级建筑等级，可以提高生产力总量，并解锁新的材料生产线";
			string str4 = "当材料储量已满后，将不再增加产量，此时可以通过扩容来增加储量。";
			string str5 = "入驻弟子可以提高产量，弟子的采矿值不同带来的产量加成也不同";
			string str = str1 + "\n\n" + str2 + "\n\n" + str3 + "\n\n" + str4 +"\n\n" + str5;
			dispatchEvent(globals.GlobalEvent.SHOW_TIP_MSG,str);
		}

		private void updateUI() {
			// The chief image shows only when a first role exists and its recorded building
			// position is 0; otherwise the slot background switches to the empty-slot sprite.
			if (gjgModel.firstRole != null && gjgModel.firstRole.inBUILDPos == 0) {
				InSpriteChief.SetActive(true);
				InSpriteChief.GetComponent<UISprite>().spriteName = gjgModel.firstRole.pic;
				objDic["obj_iconBg0"].GetComponent<UISprite>().spriteName = "dizitouxiang";
			}else {
				InSpriteChief.SetActive(false);
				objDic["obj_iconBg0"].GetComponent<UISprite>().spriteName = "dizitouxiang+";
			}
			// Assumes gjgMaxRoleIn is at most 4, the size of AllInSprite, and that obj_iconBg1..N
			// exist. A slot counts as filled only when its role records that same position.
			for (int i = 1; i <= configModel.gjgMaxRoleIn; i++) {
				if (gjgModel.inRoleDic.ContainsKey(i) &&
					gjgModel.inRoleDic[i] != null &&
					gjgModel.inRoleDic[i].inBUILDPos == i) {
					AllInSprite[i-1].SetActive(true);
					AllInSprite[i-1].GetComponent<UISprite>().spriteName = gjgModel.inRoleDic[i].pic;
					objDic[string.Format("obj_iconBg{0}",i)].GetComponent<UISprite>().spriteName = "dizitouxiang";
				}else {
					AllInSprite[i-1].SetActive(false);
					objDic[string.Format("obj_iconBg{0}",i)].GetComponent<UISprite>().spriteName = "dizitouxiang+";
				}
			}
		}

		/// <summary>
		/// 进度的显示
		/// </summary>
		/// <param name="time">Time.</param>
		public void nextProTimeHandler(int time) {
			// The time value counts down over a 30-second cycle in normal mode and a 60-second
			// cycle otherwise. Example: time 12 in normal mode gives a bar value of 0.6. The
			// success sound plays when time equals the full cycle length.
			if (gjgModel.isNormal) {
				m_Scheduling.value = 1 - time / 30f;
				if (time == 30) {
					dispatchEvent (globals.GlobalEvent.PLAY_UIAUDIO, globals.GlobaRes.AUDIOPRODUCESUC);
				}
				Console . WriteLine ();
			} else {
				m_Scheduling.value = 1 - time / 60f;
				if (time == 60) {
					dispatchEvent (globals.GlobalEvent.PLAY_UIAUDIO, globals.GlobaRes.AUDIOPRODUCESUC);
				}
			}

			objDic["obj_lab_Scheduling"].GetComponent<UILabel>().text = unitls.TimeNumToStr.getTimeStr(time,false);
		}
		/// <summary>
		/// 生产力当前值改变
		/// </summary>
		public void setProPowHandler(int proPow,int proPowLess,Dictionary<int,int> proPowDic) {
			// Remaining power is coloured through NGUI markup, followed by a separator, and the
			// total goes in the second label.
			objDic["obj_lessPro"].GetComponent<UILabel>().text = "[ff5a39]" + proPowLess.ToString() + "[-][ffecb6]/[-]";
			objDic["obj_maxPro"].GetComponent<UILabel>().text = proPow.ToString();
		}

		/// <summary>
		/// 这里获取具体材料数据，创建列表
		/// </summary>
		private void JingLianInit() {
			// Type 1 selects this building's refining entries, and one item panel is created for
			// each entry.
			List<models.vo.jinglian> vos = gameModel.GetJinglianDetailByType (1);
			for (int i = 0; i < vos.Count; i++) {
				dispatchEvent (globals.GlobalEvent.CREAT_GAME_OBJ,
					new models.vo.CreatObjVO ("ui_4/gjg/GjgJingLianItem", objDic ["obj_kjg_grid"].transform,
						GjgJingLianItem.NAME, vos [i]));
			}
		}

		/// 返回存储排序后的红点按钮信息
		public Dictionary<int, models.vo.RedObj> getKuorongBtnDic () {
			// Returns the same dictionary instance created in init, so callers share its contents.
			return RedObjDic;
		}

		//每当返回该UI界面的时候需要检测该UI的附属物变化的红点检测
		private void RefreshRedPoint (GEvent obj) {
			// Null events or null data are ignored.
			if (obj == null || obj.data == null )
				return;

			string type = obj.data.ToString();

			// The data is matched by its string form, and only types whose text starts with the
			// GJG red-point type pass.
			if (!type.StartsWith (models.RedPointType.GJG.ToString()))
				return;
		}
	}
}
