/*
 * Shows one gt from the ChangeGtData it receives as data: its icon, name, a tier background and a
 * 第…重 label. Clicking the item broadcasts DD_GTGF_ITEM_SELECT with its own data. Every item also
 * listens to that event and shows its select sprite only when the broadcast gt has the same Key as
 * its own, so only one item in the list stays highlighted. The listener is added in OnRegister and
 * removed in OnRemove.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;

using ILRuntimeMVCS;



using UnityEngine;

namespace HotFix_XXGame.views
{
	public class GongTiChangeItem : MVCSView
	{
		private models.GameModel m_gameModel;
		public static string NAME = "GongTiChangeItem";
		private ChangeGtData m_gtData;

		public override void addComponent(GameObject obj)
		{
			obj.AddComponent<GongTiChangeItem>();
		}

		public override void init()
		{
			m_gtData = data as ChangeGtData;
			m_gameModel = getModel(models.GameModel.NAME) as models.GameModel;
			updateUI();
		}

		public override void OnRegister()
		{
			UIEventListener.Get(objDic["obj_itemBg_big"]).onClick = onItemPress;
			addEventListener(GlobalEvent.DD_GTGF_ITEM_SELECT, gtSelectHandler);
		}

		public override void OnRemove()
		{
			removeEventListener(GlobalEvent.DD_GTGF_ITEM_SELECT, gtSelectHandler);
		}

		/// <summary>
		/// Returns 90, higher than the 85 that GongTiChangeUI returns for the list panel.
		/// </summary>
		public override int depth()
		{
			return 90;
		}

		#region

		private void gtSelectHandler(GEvent gEvent)
		{
			if (gEvent.data == null)
			{
				return;
			}
			var changeData = gEvent.data as ChangeGtData;
			if (null == changeData)
			{
				return;
			}
			// Compares by Key rather than by reference, so the preselect that GongTiChangeUI
			// builds from the equipped gt still highlights the matching list entry.
			if (m_gtData.gt != null)
			{
				objDic["obj_sp_select"].SetActive(changeData.gt.Key == m_gtData.gt.Key);
			}
		}

		/// <summary>
		/// When the current guide index is 29016, that guide overlay is removed before the
		/// selection is broadcast.
		/// </summary>
		private void onItemPress(GameObject btn)
		{
			//引导专用
			if (m_gameModel.nowYDIndex == 29016)
			{
				dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29016);
			}
			dispatchEvent(GlobalEvent.DD_GTGF_ITEM_SELECT, m_gtData);
		}

		private void updateUI()
		{
			ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_sp_gtgfIcon"], m_gtData.gt);
			objDic["obj_label_gtgfName"].GetComponent<UILabel>().text = m_gtData.gt.name;
			// Caps lv at 4 for the sprite suffix: lv 5 gives p_biaoqian_4 and lv 2 gives
			// p_biaoqian_2.
			objDic["obj_pinjieBg"].GetComponent<UISprite>().spriteName = "p_biaoqian_" + (m_gtData.gt.lv > 4 ? 4 : m_gtData.gt.lv);
			// The label is 第, then nowChong converted by NumToChinese, then 重.
			objDic["obj_label_chong"].GetComponent<UILabel>().text = ("第" + NumToChinese.GetChineseNum(m_gtData.gt.nowChong) + "重");
		}

		#endregion unitily
	}
}
