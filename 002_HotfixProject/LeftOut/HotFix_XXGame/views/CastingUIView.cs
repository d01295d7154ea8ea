/*
 * Drives the casting panel. init loads the models and services and works out the highest tier the
 * building level unlocks. It then fills the material grid for that tier and shows the stationed
 * disciple. Tier clicks, blueprint picks and disciple picks arrive as clicks or global events, and
 * each one rebuilds the grid and rechecks whether the player has enough materials. The fields
 * isCanCsting, isCanCastingMap, equip, itemId and lantuId are set by the update methods and read
 * by onCasting and SetButtonStatus. The service reports back through castingCompleteHandler and
 * castingRoleHandler, which refresh the grid and the disciple area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;
using Random = System.Random;

namespace HotFix_XXGame.views
{
	public class CastingUIView : MVCSView, ICasting_CastingBackHandlerToUI
	{
		public static string NAME = "CastingUIView";

		private CastingModel castingModel;

		private ConfigModel configModel;
		private CastingService castingService;
		private GameModel gameModel;
		private RedPointModel _redPointModel;
		private RedPointService _redPointService;

		private UISprite settleInChiefSprite;

		private List<RoleVO> roleVOs;
		private RoleVO pickRoleVO;

		/// <summary>
		/// Selected tier. InitUI sets it to the highest tier the building level unlocks and caps it
		/// at 5. onToggleBtn replaces it with the clicked tier. It is also passed to the service as
		/// the tier for casting and for stationing a disciple.
		/// </summary>
		private int djLock = 1;

		/// <summary>
		/// Fill amount for the tier progress bar, taken from castingDengJieJinduZhi at the last
		/// unlocked index.
		/// </summary>
		private float jindu;

		/// <summary>
		/// True when every material of the current tier recipe is held; recomputed by updataEquip.
		/// </summary>
		public bool isCanCsting = false;

		/// <summary>
		/// True when all materials for the picked blueprint are held; set by updateMapUI.
		/// </summary>
		public bool isCanCastingMap = false;

		/// <summary>
		/// Output item rolled at random from the tier's outputs in updataEquip; 0 blocks tier
		/// casting in onCasting.
		/// </summary>
		public int itemId = 0;

		public List<ZhuangbeiYulanData> yulanList;

		/// <summary>
		/// Blueprint id from CASTING_MAP_SUREPICK; -1 means none picked, and castingCompleteHandler
		/// resets it to -1 after each cast.
		/// </summary>
		public int lantuId = -1;

		/// <summary>
		/// Tier recipe from castingModel.getEquipIdB; null until updataEquip first runs.
		/// </summary>
		private castVO equip;

		public override void addComponent(GameObject view)
		{
			view.AddComponent<CastingUIView>();
		}


		/// <summary>
		/// The model and service fields and yulanList must be set before InitUI, because InitUI
		/// calls updataEquip, which reads them and fills yulanList. updateRoleUI runs last so that
		/// SetButtonStatus sees both the material check and the disciple.
		/// </summary>
		public override void init()
		{
			castingModel = getModel(CastingModel.NAME) as CastingModel;
			configModel = getModel(ConfigModel.NAME) as ConfigModel;

			castingService = getService(CastingService.NAME) as CastingService;
			gameModel = getModel(GameModel.NAME) as GameModel;
			_redPointModel = (RedPointModel)getModel(RedPointModel.NAME);
			_redPointService = (RedPointService)getService(RedPointService.NAME);

			yulanList = new List<ZhuangbeiYulanData>();

			roleVOs = gameModel.getAllRoleList();
			settleInChiefSprite = objDic["obj_sprite_role"].GetComponent<UISprite>();
			objDic["obj_result_icon"].GetComponent<UISprite>().spriteName = "wuqi-icon";
			objDic["obj_result_icon"].GetComponent<UISprite>().MakePixelPerfect();
			equip = null;
			itemId = 0;
			lantuId = -1;

			InitUI();
			updateRoleUI();
		}

		/// <summary>
		/// 根据已有配方模式解锁等阶炼制的锁以及按钮
		/// </summary>
		private void initDengjieLock()
		{
			// Tiers 1 to djLock get an enabled collider and a bg_c_ sprite; higher tiers are
			// disabled and use bg_n_. For example, djLock 3 enables obj_dj_1 to obj_dj_3 and locks
			// 4 and 5.
			for (int i = 1; i < 6; i++)
			{
				if (i <= djLock)
				{
					objDic["obj_dj_" + i].GetComponent<BoxCollider>().enabled = true;
					objDic["obj_dj_" + i].GetComponent<UISprite>().spriteName = string.Format("bg_c_{0}", i);
				}
				else
				{
					objDic["obj_dj_" + i].GetComponent<BoxCollider>().enabled = false;
					objDic["obj_dj_" + i].GetComponent<UISprite>().spriteName = string.Format("bg_n_{0}", i);
				}
			}

			// The blueprint button is clickable only once tier 5 is reached.
			if (djLock >= 5)
			{
				objDic["obj_btn_lantu"].GetComponent<BoxCollider>().enabled = true;
			}
			else
			{
				objDic["obj_btn_lantu"].GetComponent<BoxCollider>().enabled = false;
			}
		}

		/// <summary>
		/// Shows the pick marker and the zi_p_ label on the picked tier. Every other tier hides its
		/// marker and shows zi_c_ or zi_n_, depending on the collider state set by initDengjieLock,
		/// so this must run after initDengjieLock.
		/// </summary>
		private void SetPick(int index)
		{
			for (int i = 1; i < 6; i++)
			{
				if (i == index && index != 6)
				{
					objDic[string.Format("obj_pick_{0}", index)].SetActive(true);
					objDic[string.Format("obj_zi_{0}", i)].GetComponent<UISprite>().spriteName = string.Format("zi_p_{0}", i);
				}
				else
				{
					objDic[string.Format("obj_pick_{0}", i)].SetActive(false);
					if (objDic[string.Format("obj_dj_{0}", i)].GetComponent<BoxCollider>().enabled)
					{
						objDic[string.Format("obj_zi_{0}", i)].GetComponent<UISprite>().spriteName = string.Format("zi_c_{0}", i);
					}
					else
					{
						objDic[string.Format("obj_zi_{0}", i)].GetComponent<UISprite>().spriteName = string.Format("zi_n_{0}", i);
					}
				}
			}
		}

		/// <summary>
		/// Registering with castingService lets this view receive the
		/// ICasting_CastingBackHandlerToUI callbacks. OnRemove undoes that registration and every
		/// event listener added here.
		/// </summary>
		public override void OnRegister()
		{
			castingService.registerCasting(this);
			UIEventListener.Get(objDic["obj_btn_close"]).onClick = onClose;
			UIEventListener.Get(objDic["obj_role_di"]).onClick = onSettleIn;
			UIEventListener.Get(objDic["obj_btn_Casting"]).onClick = onCasting;
			UIEventListener.Get(objDic["obj_result_icon"]).onClick = onYulan;
			// All five tier buttons share onToggleBtn, which reads the tier from the object name.
			for (int i = 1; i < 6; i++)
			{
				UIEventListener.Get(objDic[string.Format("obj_dj_{0}", i)]).onClick = onToggleBtn;
			}

			UIEventListener.Get(objDic["obj_btn_lantu"]).onClick = onToggleBtnMap;
			UIEventListener.Get(objDic["obj_btn_help"]).onClick = onHelp;
			UIEventListener.Get(objDic["obj_btn_result"]).onClick = onYulan;

			addEventListener(GlobalEvent.CASTING_MAP_SUREPICK, castingMapReceive);
			addEventListener(GlobalEvent.IN_DISCIPLE, settleInHandler);
			addEventListener(GlobalEvent.BUILD_LVUP_UPDATEVIEW, buildLvupUpdateHandler);
			addEventListener(GlobalEvent.RESULT_JUMP_TO_CASTVIEW, DestroyThis);
			addEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
		}

		public override void OnRemove()
		{
			castingService.logoutCasting(this);
			removeEventListener(GlobalEvent.CASTING_MAP_SUREPICK, castingMapReceive);
			removeEventListener(GlobalEvent.IN_DISCIPLE, settleInHandler);
			removeEventListener(GlobalEvent.BUILD_LVUP_UPDATEVIEW, buildLvupUpdateHandler);
			removeEventListener(GlobalEvent.RESULT_JUMP_TO_CASTVIEW, DestroyThis);
			removeEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
		}

		/// <summary>
		/// Closes the panel only when the event carries data; a null payload leaves it open.
		/// </summary>
		private void DestroyThis(GEvent gEvent)
		{
			if (gEvent.data != null) Destroy(gameObject);
		}

		public void buildLvupUpdateHandler(GEvent evt)
		{
			// evt.data must be a bool. On true, the unlocks and progress bar are recomputed from
			// the new building level and the grid is rebuilt.
			bool hasLvUp = (bool)evt.data;
			Debug.Log("升级参数" + hasLvUp);
			if (hasLvUp)
			{
				InitUI();
				updataEquip();
			}
		}

		public void startCasting(int castingMapId, CastingNeedVO castingNeedVO, Dictionary<int, int> proDic)
		{
		}



		public void startByPeifangCasting(CastVO castingVO, Dictionary<int, int> proDic)
		{
		}

		/// <summary>
		/// On success, opens the gain popup with the produced item. On failure, ?. keeps the log
		/// from throwing when itemVO is null. In both cases the grid is rebuilt, which rolls a new
		/// itemId, and the blueprint pick is cleared.
		/// </summary>
		public void castingCompleteHandler(bool isSucc, ItemVO itemVO)
		{
			if (isSucc)
			{
				dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
					new CreatObjVO("ui_4/cast/CastingGainUI", uiCanvas.transform, CastingGainUIView.NAME, itemVO));
			}
			else
			{
				Debug.Log("炼制不成功:id = " + itemVO?.itemId);
			}

			updataEquip();
			lantuId = -1;
		}

		public override int depth()
		{
			return 16;
		}

		/// <summary>
		/// Ignores both arguments and only redraws the disciple area and the cast button.
		/// </summary>
		public void castingRoleHandler(RoleVO firstRole, float add)
		{
			updateRoleUI();
		}

		//帮助
		private void onHelp(GameObject go)
		{
			var str1 = "炼器建筑为门派内打造装备武器的建筑，主要材料为庚金谷生产。";
			var str2 = "升级建筑等级，可以解锁更高阶的炼制。";
			var str3 = "神器炼制需要蓝图，蓝图可以通过击杀野外boss、商店购买等途径获得。";
			var msg = str1 + "\n\n" + str2 + "\n\n" + str3;
			dispatchEvent(GlobalEvent.SHOW_TIP_MSG, msg);
		}

		/// <summary>
		/// Checks run in this order. First, a stationed disciple is required, otherwise a popup is
		/// shown. Next, an affordable picked blueprint takes priority and is cast by lantuId.
		/// Otherwise, the tier recipe is cast when it is affordable and both equip and itemId are
		/// set. Every other case shows the not-enough-materials toast.
		/// </summary>
		private void onCasting(GameObject btn)
		{
			if (castingModel.castingRole == null)
			{
				dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
					new CreatObjVO("ui/Refining/MarkedWordsUI", uiCanvas.transform, MarkedWordsUIView.NAME, getLanguage("NULLROLE")));
				return;
			}

			if (isCanCastingMap && lantuId != -1)
			{
				castingService.startCasting(lantuId, 1);
				return;
			}

			if (isCanCsting)
			{
				if (equip != null && itemId != 0)
				{
					// The current tier goes as the last argument, after the recipe id and the
					// rolled output item.
					int over = djLock;
					castingService.startPeiFangCasting(equip.id, itemId, 1, over);
				}
				else
				{
					var str = "材料不足";
					dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
				}

				return;
			}
			else
			{
				var str = "材料不足";
				dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
			}
		}


		private void castingMapReceive(GEvent evt)
		{
			// evt.data must be an int blueprint id.
			lantuId = (int)evt.data;
			updateMapUI();
		}

		private void settleInHandler(GEvent evt)
		{
			// Asks the service to station the chosen disciple at the current tier; the panel
			// itself is not redrawn here.
			pickRoleVO = (RoleVO)evt.data;
			castingService.setRole(pickRoleVO, 100, djLock);
		}

		//装备预览
		private void onYulan(GameObject btn)
		{
			// Opens the preview popup with yulanList, which updataEquip built from the current
			// tier's outputs.
			if (djLock > 5 )
			{
				dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "暂未开放");
				return;
			}
			Debug.Log("装备预览");
			dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
				new CreatObjVO("ui_4/cast/ZhuangbeiYulanUI", uiCanvas.transform, zhaungbeiYulanUI.NAME, yulanList));
		}

		private void onClose(GameObject btn)
		{
			//小红点置成非新
			_redPointService.RemoveRedPointLianQi(0);
			Destroy(gameObject);
		}

		private void onToggleBtnMap(GameObject btn)
		{
			var str = "暂未开放";
			dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
		}

		private void onToggleBtn(GameObject btn)
		{
			// The tier is the last character of the clicked object's name (obj_dj_3 gives 3), so
			// button names must end in one digit.
			string str = btn.name.Substring(btn.name.Length - 1, 1);
			djLock = int.Parse(str);
			SetPick(djLock);
			updataEquip();
		}

		private void onSettleIn(GameObject btn)
		{
			SelectInfo selectInfo = new SelectInfo();
			selectInfo.buildIndex = GlobalBuildIndex.CASTING;
			selectInfo.workType = 4;
			selectInfo.workChildType = 100;

			dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
				new CreatObjVO("ui/Selectdisciple/SelectdiscipleUI", uiCanvas.transform, SetInSelectRoleUIView.NAME, selectInfo));
		}

		/// <summary>
		/// Rebuilds the grid for blueprint lantuId. isCanCastingMap starts true and turns false if
		/// any required count exceeds the held count, for example 3 needed with 2 held. Held counts
		/// come from the model's hasItemNumArr, not from gameModel. The three arrays are read at
		/// the same index.
		/// </summary>
		private void updateMapUI(int pos = 0)
		{
			isCanCastingMap = true;
			objDic["obj_cailiao_grid"].SetActive(true);
			Transform grid = objDic["obj_cailiao_grid"].transform;
			NGUITools.DestroyChildren(grid);

			CastingNeedVO vo = castingModel.needCasting(lantuId, 0);
			for (int i = 0; i < vo.itemIdArr.Length; i++)
			{
				CastingNeedData data = new CastingNeedData();
				data.itemId = vo.itemIdArr[i];
				data.itemNum = vo.itemNumArr[i];
				data.hasItemNum = vo.hasItemNumArr[i];
				if (vo.itemNumArr[i] > vo.hasItemNumArr[i])
				{
					isCanCastingMap = false;
				}

				dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
					new CreatObjVO("ui_4/cast/CastingNeedItem", grid, CastingNeedItem.NAME, data));
			}

			// Lays out the grid once all material entries are created.
			objDic["obj_cailiao_grid"].GetComponent<UIGrid>().Reposition();
		}


		/// <summary>
		/// Above tier 5 it returns at once. Otherwise it clears the grid, loads the tier recipe and
		/// rebuilds yulanList. It then rolls itemId from item_out_arr; Unity's int Range excludes
		/// its maximum, so any index from 0 to j-1 can come up. Each material is listed with its
		/// held count from gameModel. Finally the tier highlight and cast button are refreshed.
		/// </summary>
		public void updataEquip(int inPos = 0)
		{
			if (djLock > 5)
			{
				Debug.Log("djlock大于4了，就走蓝图炼制");
				return;
			}

			objDic["obj_cailiao_grid"].SetActive(true);
			Transform grid = objDic["obj_cailiao_grid"].transform;
			NGUITools.DestroyChildren(grid);

			equip = castingModel.getEquipIdB(1, djLock);

			//获取这阶的预览列表
			GetYulanList(equip.item_out_arr);
			int j = equip.item_out_arr.Length;

			//得到材料
			itemId = equip.item_out_arr[UnityEngine.Random.Range(0, j)];

			castVO vo = castingModel.needCastingPeiFang(equip.id, 0, djLock);

			// Casting counts as affordable until a material check below fails.
			isCanCsting = true;

			for (int i = 0; i < vo.item_id_arr.Length; i++)
			{
				CastingNeedData data = new CastingNeedData();
				data.itemId = vo.item_id_arr[i];
				data.itemNum = vo.item_num_arr[i];
				data.hasItemNum = gameModel.getNumByItemId(vo.item_id_arr[i]);
				dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
					new CreatObjVO("ui_4/cast/CastingNeedItem", grid, CastingNeedItem.NAME, data));
				objDic["obj_cailiao_grid"].GetComponent<UIGrid>().Reposition();
				if (vo.item_num_arr[i] > gameModel.getNumByItemId(vo.item_id_arr[i]))
				{
					isCanCsting = false;
				}
			}

			SetPick(djLock);
			SetButtonStatus();
		}


		private void InitUI()
		{
			//跟新进度 和 阶位
			int buildmaxlv = configModel.castingBuildUpUnLock.Length;
			// Keeps the last index whose required level is at most castingModel.lv. For example,
			// thresholds {1,3,6} at level 4 give djLock 2 and jindu from index 1. If no threshold
			// is met, djLock keeps its earlier value, and it is then capped at 5.
			for (int i = 0; i < buildmaxlv; i++)
			{
				if (configModel.castingBuildUpUnLock[i] <= castingModel.lv)
				{
					jindu = configModel.castingDengJieJinduZhi[i];
					djLock = i + 1;
				}
			}

			if (djLock > 5)
			{
				djLock = 5;
			}

			initDengjieLock();

			objDic["obj_dengjiejindu_all"].GetComponent<UISprite>().fillAmount = jindu;
			updataEquip();
		}

		//跟入驻弟子相关的
		private void updateRoleUI()
		{
			// With a stationed disciple, its portrait is loaded from the head atlas and its name
			// shown. Without one, the portrait is hidden and a placeholder label is shown. The
			// cast button is rechecked because it also depends on the disciple.
			if (castingModel.castingRole != null)
			{
				objDic["obj_sprite_role"].SetActive(true);
				objDic["obj_sprite_role"].GetComponent<UISprite>().atlas =
					resLoader.Load<GameObject>("atlas/head Atlas/headYuanAtlas").GetComponent<UIAtlas>();
				objDic["obj_sprite_role"].GetComponent<UISprite>().spriteName = castingModel.castingRole.pic;
				objDic["obj_roleName"].GetComponent<UILabel>().text = castingModel.castingRole.name;
				objDic["obj_add_lab"].GetComponent<UILabel>().text = "可提升装备属性";
				objDic["obj_role_di"].GetComponent<UISprite>().spriteName = "touxiang1";
			}
			else
			{
				objDic["obj_sprite_role"].SetActive(false);

				objDic["obj_roleName"].GetComponent<UILabel>().text = "入驻弟子";
				objDic["obj_add_lab"].GetComponent<UILabel>().text = "可提升装备属性";
				objDic["obj_role_di"].GetComponent<UISprite>().spriteName = "touxiang2";
			}

			SetButtonStatus();
		}

		public void SetButtonStatus()
		{
			// Enabled only with a stationed disciple and either an affordable tier recipe or an
			// affordable blueprint. The disabled state uses btn_1_b and a grey label.
			if ((isCanCsting || isCanCastingMap) && castingModel.castingRole != null)
			{
				objDic["obj_btn_Casting"].GetComponent<BoxCollider>().enabled = true;
				objDic["obj_btn_Casting"].GetComponent<UISprite>().spriteName = "btn_1";
				objDic["obj_btn_lab"].GetComponent<UILabel>().color = new Color(0.44313726f, 0.25882354f, 0.023529412f);
			}
			else
			{
				objDic["obj_btn_Casting"].GetComponent<BoxCollider>().enabled = false;
				objDic["obj_btn_Casting"].GetComponent<UISprite>().spriteName = "btn_1_b";
				objDic["obj_btn_lab"].GetComponent<UILabel>().color = new Color(0.60784316f, 0.5803922f, 0.54901963f);
			}
		}

		//获取装备预览列表
		public void GetYulanList(int[] ItemShuzu)
		{
			yulanList.Clear();
			for (int i = 0; i < ItemShuzu.Length; i++)
			{
				// Output ids index baseItemVOArr, and duplicates are dropped by item name rather
				// than id. For example, outputs {7,7,9} give two entries when items 7 and 9 have
				// different names. Each entry is marked unlocked.
				if (yulanList.FirstOrDefault(q => q.itemVO.name == configModel.baseItemVOArr[ItemShuzu[i]].name) == null)
				{
					var data = new ZhuangbeiYulanData();
					data.itemVO = configModel.baseItemVOArr[ItemShuzu[i]];
					data.isUnclock = true;
					yulanList.Add(data);
				}
			}
		}

		protected override void ShowRedPoint()
		{
			// Only switches points on, so callers hide them first. For each shown LianQi key, the
			// part after the first '_' is checked; when it starts with '0', obj_redPoint_1 plus
			// its second character is lit. For example, a suffix 03 lights obj_redPoint_13.
			foreach (var item in _redPointModel.CurRedPointDatas)
			{
				if (item.Value.IsShow)
				{
					if (item.Key.StartsWith(RedPointType.LianQi.ToString()))
					{
						string[] substrings = item.Key.Split('_');
						if (substrings.Length >= 2)
						{
							string numberPart = substrings[1];
							if (numberPart[0] == '0')
							{
								char secondDigit = numberPart[1];
								objDic[$"obj_redPoint_1{secondDigit}"].SetActive(true);
							}
						}
					}
				}
			}
		}

		private void RefreshRedPoint(GEvent obj)
		{
			var data = (RedPointUtil)obj.data;
			// Refreshes for other red-point types are ignored. For LianQi, all five tier points
			// are hidden before ShowRedPoint turns the current ones back on.
			if (!data.RedPointData.Id.StartsWith(RedPointType.LianQi.ToString()))
				return;
			
			for (int i = 1; i < 6; i++)
			{
				objDic[$"obj_redPoint_1{i}"].SetActive(false);
			}
			ShowRedPoint();
		}
	}
}
