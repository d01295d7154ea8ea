/*
 * A popup where the player picks one gt from a role's learnGtList to equip or remove. init reads
 * the role, the equipped gt and xiuxi from the ChangeGtData it receives; a press in the "tit"
 * group rebuilds the filtered item grid. At the end of that frame the equipped gt, or xiuxi, is
 * broadcast as a selection so the matching item lights up. Item selections set curGt and update
 * the confirm button's sprites. Confirming writes the result into every gtArr slot, recomputes the
 * role's data, fires the change events and destroys the popup.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

using ILRuntimeMVCS;

using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace HotFix_XXGame.views
{
	public class GongTiChangeUI : MVCSView
	{
		private GameModel m_gameModel;
		private NewRoleService _newRoleService;
		public static string NAME = "GongTiChangeUI";
		private RoleVO m_rolevo;
		private gt m_gt;
		private gt xiuxi;
		/// <summary>
		/// Stays -1 until a tab is pressed, so the first press of any index always rebuilds. 0
		/// lists every gt, 1 lists lv 4 and 5, 2 lists lv 3, 3 lists lv 2 and 4 lists lv 1.
		/// </summary>
		private int _typeIndex;
		private ChangeGtData changeData;
		private RedPointService _redPointService;
		private bool btn_detail;
		private bool btn_sure;
		private string sureLab;
		/// <summary>
		/// The gt selected in the list; null means nothing is selected. It is cleared on every tab
		/// switch.
		/// </summary>
		private gt curGt;

		public override void addComponent(GameObject obj)
		{
			obj.AddComponent<GongTiChangeUI>();
		}

		public override void init()
		{
			btn_detail = false;
			btn_sure = false;
			sureLab = "确定";
			_typeIndex = -1;
			changeData = data as ChangeGtData;
			m_gameModel = getModel(GameModel.NAME) as GameModel;
			_newRoleService = getModel(NewRoleService.NAME) as NewRoleService;
			_redPointService = getService(RedPointService.NAME) as RedPointService;
			m_rolevo = changeData.role;
			m_gt = changeData.gt;
			xiuxi = changeData.xiuxi;
			curGt = null;
			dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29015);
			// updateUI only sets the button state. The grid is filled by UpdateGtScrollView, which
			// in this class is called only from pressGroupHandler.
			updateUI();
		}

		public override void OnRegister()
		{
			UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
			UIEventListener.Get(objDic["obj_btn_xiangqing"]).onClick = OnDetailClick;
			UIEventListener.Get(objDic["obj_btn_sure"]).onClick = onSureClick;
			addEventListener(GlobalEvent.DD_GTGF_ITEM_SELECT, GtGfItemSelectHandler);
		}

		public override void OnRemove()
		{
			removeEventListener(GlobalEvent.DD_GTGF_ITEM_SELECT, GtGfItemSelectHandler);
		}

		public override int depth()
		{
			return 85;
		}

		/// <summary>
		/// A repeat press of the active index is ignored. For the "tit" group the handler stores
		/// the index, drops the selection, rebuilds the grid and refreshes the buttons.
		/// </summary>
		protected override void pressGroupHandler(string key, int index)
		{
			if (_typeIndex == index)
			{
				return;
			}
			if (key== "tit")
			{
				_typeIndex = index;
				curGt = null;
				UpdateGtScrollView();
				updateUI();
			}
		}

		#region 事件

		/// <summary>
		/// Receives item clicks. The deferred preselect from SetGtGfReplaceItemEnable uses the same
		/// event, which can set curGt to the equipped gt or to xiuxi. After that it points guide
		/// step 29017 at the confirm button.
		/// </summary>
		private void GtGfItemSelectHandler(GEvent gEvent)
		{
			var rData = gEvent.data as ChangeGtData;
			if (null == rData)
			{
				return;
			}
			curGt = rData.gt;
			updateUI();
			dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29017, objDic["obj_btn_sure"].transform));
		}

		/// <summary>
		/// Closing through the mask only notifies DD_ROLEDETAIL_CHANGE_STATUS and destroys the
		/// popup; gtArr is left unchanged.
		/// </summary>
		private void onClose(GameObject btn)
		{
			dispatchEvent(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS);
			Destroy(gameObject);
		}

		private void OnDetailClick(GameObject btn)
		{
			if (curGt == null)
			{
				return;
			}
			dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgf/ChangeGtDetailUI", uiCanvas.transform, ChangeGtDetailUI.NAME, curGt));
		}

		/// <summary>
		/// Does nothing when no gt is equipped and none is selected. Otherwise curGt is passed even
		/// when null, and JudgeItemSelect then clears every slot.
		/// </summary>
		private void onSureClick(GameObject btn)
		{
			if (m_gt == null && curGt == null)
			{
				return;
			}
			JudgeItemSelect(curGt);
			dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29017);
			// The target for guide step 29018 is looked up by hierarchy path under the
			// DDRoleDetailUI clone, so renaming those objects changes what Find returns.
			dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29018, uiCanvas.transform.Find("DDRoleDetailUI(Clone)/obj_gongfaPanel/obj_gongti/obj_btn_gf1").transform));
			// Runs after JudgeItemSelect so the red-point refresh sees the updated gtArr.
			_redPointService.RefreshRoleGtEquipRedPointWithDispatchEvent(m_rolevo);
			dispatchEvent(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS);
			Destroy(gameObject);
		}

		/// <summary>
		/// Toggles on array membership. A gt already in gtArr clears every slot, any other gt fills
		/// every slot, and null clears them all. Example: with gtArr [A, A], choosing A gives
		/// [null, null] and choosing B gives [B, B].
		/// </summary>
		private void JudgeItemSelect(gt gt)
		{
			if (gt != null)
			{
				if (m_rolevo.gtArr.Contains(gt))
				{
					for (int i = 0; i < m_rolevo.gtArr.Length; i++)
					{
						m_rolevo.gtArr[i] = null;
					}
				}
				else
				{
					for (int i = 0; i < m_rolevo.gtArr.Length; i++)
					{
						m_rolevo.gtArr[i] = gt;
					}
				}
			}
			else
			{
				for (int i = 0; i < m_rolevo.gtArr.Length; i++)
				{
					m_rolevo.gtArr[i] = null;

				}
			}

			// GONGTI_CHANGE_UPDATE carries the argument. That is the removed gt when the choice
			// toggles it off, and null when nothing was selected.
			m_rolevo.DetailChange();
			dispatchEvent(GlobalEvent.DD_GONGTI_CHANGE);
			dispatchEvent(GlobalEvent.GONGTI_CHANGE_UPDATE, gt);
			m_rolevo.initFightData();
		}
		#endregion

		/// <summary>
		/// Always returns true when the role's dengjie is 4, and otherwise only when dengjie is at
		/// least gtDJ. For example, dengjie 2 with gtDJ 3 returns false.
		/// </summary>
		private bool CanUseGt(RoleVO roleVo,int gtDJ)
		{
			int RoleDengjie = _newRoleService.GetRoleDengjie(roleVo);

			if (RoleDengjie==4)
			{
				return true;
			}
			else
			{
				if (RoleDengjie >= gtDJ)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		private void updateUI()
		{


			#region 右边按钮替换

			// Equipped m_gt and selection curGt give four cases. The qd sprites appear when
			// nothing is equipped or a different gt is selected. The xx sprites appear when the
			// equipped gt is selected, or when nothing is selected while a gt is equipped.
			if (m_gt == null && curGt == null)//没装备工体 未选中工体
			{
				btn_detail = false;
				btn_sure = false;
				objDic["obj_btn_sure"].GetComponent<UISprite>().spriteName = "btn_1_qd";
				objDic["obj_btn_sure"].GetComponent<UIButton>().normalSprite = "btn_1_qd";
				objDic["obj_btn_sure"].GetComponent<UIButton>().pressedSprite = "btn_1_qd_a";
			}
			else if (m_gt == null && curGt != null)//没装备工体 选中工体
			{
				btn_detail = true;
				btn_sure = true;
				objDic["obj_btn_sure"].GetComponent<UISprite>().spriteName = "btn_1_qd";
				objDic["obj_btn_sure"].GetComponent<UIButton>().normalSprite = "btn_1_qd";
				objDic["obj_btn_sure"].GetComponent<UIButton>().pressedSprite = "btn_1_qd_a";
			}
			else if (m_gt != null && curGt == null)//装备工体 未选中工体
			{
				btn_detail = false;
				btn_sure = true;
				objDic["obj_btn_sure"].GetComponent<UISprite>().spriteName = "btn_1_xx";
				objDic["obj_btn_sure"].GetComponent<UIButton>().normalSprite = "btn_1_xx";
				objDic["obj_btn_sure"].GetComponent<UIButton>().pressedSprite = "btn_1_xx_a";
			}
			else if (m_gt != null && curGt != null)//装备工体  选中工体
			{
				// Compared by Key because curGt comes from learnGtList, while m_gt came in through
				// the opening data.
				if (m_gt.Key == curGt.Key)
				{
					btn_detail = false;
					btn_sure = true;
					objDic["obj_btn_sure"].GetComponent<UISprite>().spriteName = "btn_1_xx";
					objDic["obj_btn_sure"].GetComponent<UIButton>().normalSprite = "btn_1_xx";
					objDic["obj_btn_sure"].GetComponent<UIButton>().pressedSprite = "btn_1_xx_a";
					sureLab = "卸下";
				}
				else
				{
					btn_detail = true;
					btn_detail = true;
					objDic["obj_btn_sure"].GetComponent<UISprite>().spriteName = "btn_1_qd";
					objDic["obj_btn_sure"].GetComponent<UIButton>().normalSprite = "btn_1_qd";
					objDic["obj_btn_sure"].GetComponent<UIButton>().pressedSprite = "btn_1_qd_a";
					sureLab = "确定";
				}
			}

			SetBtnSprite();
			#endregion
		}

		private void SetBtnSprite()
		{
		}

		private void UpdateGtScrollView()
		{
			var skillVos = new List<ChangeGtData>();
			var tragetGrid = objDic["obj_gtGrid"].transform;
			// Old items are cleared before new ones are created, so switching tabs replaces the
			// list instead of adding to it.
			NGUITools.DestroyChildren(tragetGrid);

			for (int i = 0; i < m_rolevo.learnGtList.Count; i++)
			{
				ChangeGtData gData = new ChangeGtData();
				gData.gt = m_rolevo.learnGtList[i];
				gData.role = m_rolevo;
				// Index 1 groups lv 4 and 5 and uses continue to skip the later checks. For
				// example, index 3 keeps only lv 2 entries. Any other index, including -1, adds
				// nothing.
				if (_typeIndex==0)
				{
					skillVos.Add(gData);
				}
				else
				{
					if (_typeIndex==1)
					{
						if (gData.gt.lv==4 || gData.gt.lv==5)
						{
							skillVos.Add(gData);
							continue;
						}
					}
					if (_typeIndex == 2 && gData.gt.lv == 3)
					{
						skillVos.Add(gData);
					}
					else if (_typeIndex == 3 && gData.gt.lv == 2)
					{
						skillVos.Add(gData);
					}
					else if (_typeIndex == 4 && gData.gt.lv == 1)
					{
						skillVos.Add(gData);
					}
				}

			}


			for (int i = 0; i < skillVos.Count; i++)
			{
				dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgf/GongTiChangeItem", tragetGrid, GongTiChangeItem.NAME, skillVos[i]));
			}
			tragetGrid.GetComponent<UIGrid>().Reposition();
			// If the grid has children, guide step 29016 is pointed at the first one.
			if (objDic["obj_gtGrid"].transform.childCount > 0)
			{
				//接引导
				dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29016, objDic["obj_gtGrid"].transform.GetChild(0)));
			}
			// The coroutine waits for the end of the frame, so the preselect is broadcast after
			// this frame's item creation.
			DoStartCoroutine(UpdateGtGfScrollViewEnd());
		}
		private IEnumerator UpdateGtGfScrollViewEnd()
		{
			yield return new WaitForEndOfFrame();
			SetGtGfReplaceItemEnable();
		}

		/// <summary>
		/// xiuxi wins over m_gt. When both are null nothing is broadcast and no item is
		/// highlighted. Only gt is filled in, because both select handlers read only that field.
		/// </summary>
		private void SetGtGfReplaceItemEnable()
		{
			ChangeGtData gData = new ChangeGtData();
			if (m_gt != null && xiuxi == null)//替换
			{
				gData.gt = m_gt;
				dispatchEvent(GlobalEvent.DD_GTGF_ITEM_SELECT, gData);
			}
			else if (xiuxi != null)
			{
				gData.gt = xiuxi;
				dispatchEvent(GlobalEvent.DD_GTGF_ITEM_SELECT, gData);
			}
		}
	}
}
