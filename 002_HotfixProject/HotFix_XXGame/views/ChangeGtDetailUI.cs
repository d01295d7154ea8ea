/*
 * Fills a detail popup for one `gt` record passed in as the view's `data`. `init` first resolves
 * the config and game models, then calls `updateUI` once, so the popup shows a snapshot and is not
 * refreshed afterwards. `updateUI` chooses the grade art from `lv`, fills three passive slots from
 * `bdjnDic`, marks each slot locked or unlocked from `nowChong`, and builds a bonus summary by
 * reading fields through reflection. Clicking the mask destroys the popup.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;

using ILRuntimeMVCS;

using System;

using UnityEngine;

namespace HotFix_XXGame.views
{
	public class ChangeGtDetailUI : MVCSView
	{
		private models.ConfigModel m_configModel;
		private models.GameModel m_gameModel;
		public static string NAME = "ChangeGtDetailUI";
		/// <summary>
		/// The record being displayed. It is set only in `init`, and every later read in `updateUI`
		/// depends on it.
		/// </summary>
		private gt m_gt;
		public override void addComponent(GameObject obj)
		{
			obj.AddComponent<ChangeGtDetailUI>();
		}

		/// <summary>
		/// The config model must be resolved before `updateUI`, because the slot texts look up
		/// passive ids in its `bdjnDic`. If `data` is not a `gt`, `m_gt` is null and `updateUI`
		/// fails on its first line.
		/// </summary>
		public override void init()
		{
			m_configModel = getModel(models.ConfigModel.NAME) as models.ConfigModel;
			m_gameModel = getModel(models.GameModel.NAME) as models.GameModel;
			m_gt = data as gt;
			updateUI();
		}

		public override void OnRegister()
		{
			// The mask is the only close path that is registered here. Its handler destroys the
			// whole view's GameObject.
			UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
		}

		public override void OnRemove()
		{
		}

		public override int depth()
		{
			return 95;
		}

		#region

		private void onClose(GameObject btn)
		{
			Destroy(gameObject);
		}

		private void updateUI()
		{
			objDic["obj_gt_name"].GetComponent<UILabel>().text = m_gt.name;
			objDic["obj_gt_nameSp"].GetComponent<UISprite>().spriteName = m_gt.Key + "";
			objDic["obj_jianjieLab"].GetComponent<UILabel>().text = "简介";

			ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_gt_icon"], m_gt);

			Debug.Log("功体等级" + m_gt.lv);
			int level = m_gt.lv;
			// Levels 4 and 5 get identical art and colour. A level outside 1–5 matches no case, so
			// those sprites and the name colour keep whatever the prefab had.
			switch (level)
			{
				case 1:
					objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = "huang";
					objDic["obj_namedi"].GetComponent<UISprite>().spriteName = "zidise----";
					SetSpine("huang");
					objDic["obj_gt_name"].GetComponent<UILabel>().color = new Color(170 / 255f, 238 / 255f, 215 / 255f, 1);
					break;

				case 2:
					objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = "xuan";
					objDic["obj_namedi"].GetComponent<UISprite>().spriteName = "zidise--";
					SetSpine("xuan");
					objDic["obj_gt_name"].GetComponent<UILabel>().color = new Color(114 / 255f, 165 / 255f, 188 / 255f, 1);
					break;

				case 3:
					objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = "di";
					objDic["obj_namedi"].GetComponent<UISprite>().spriteName = "zidise---";
					SetSpine("di");
					objDic["obj_gt_name"].GetComponent<UILabel>().color = new Color(188 / 255f, 115 / 255f, 148 / 255f, 1);
					break;

				case 4:
					objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = "tian";
					objDic["obj_namedi"].GetComponent<UISprite>().spriteName = "zidise-";
					SetSpine("tian");
					objDic["obj_gt_name"].GetComponent<UILabel>().color = new Color(239 / 255f, 194 / 255f, 129 / 255f, 1);
					break;
				case 5:
					objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = "tian";
					objDic["obj_namedi"].GetComponent<UISprite>().spriteName = "zidise-";
					SetSpine("tian");
					objDic["obj_gt_name"].GetComponent<UILabel>().color = new Color(239 / 255f, 194 / 255f, 129 / 255f, 1);

					break;

			}
			//3条属性
			var lable_sxName_1 = objDic["obj_sxName_1"].GetComponent<UILabel>();
			var lable_sxName_2 = objDic["obj_sxName_2"].GetComponent<UILabel>();
			var lable_sxName_3 = objDic["obj_sxName_3"].GetComponent<UILabel>();

			var obj_jiesuo1 = objDic["obj_jiesuo1"].transform;
			var obj_jiesuo2 = objDic["obj_jiesuo2"].transform;
			var obj_jiesuo3 = objDic["obj_jiesuo3"].transform;
			// The adornments are only ever hidden here and never re-shown. Level 1 hides slots 2
			// and 3, level 2 hides slot 3, and level 3 and above leave both as authored.
			if (m_gt.lv <= 1)
			{
				objDic["obj_adorn_2"].SetActive(false);
				objDic["obj_adorn_3"].SetActive(false);
			}
			else if (m_gt.lv <= 2)
			{
				objDic["obj_adorn_3"].SetActive(false);
			}

			// An id of 0 means the slot is empty and shows no text. Any other id must exist in
			// `bdjnDic`, or the lookup throws.
			lable_sxName_1.text = m_gt.bd1 == 0 ? "" : "[" + m_configModel.bdjnDic[m_gt.bd1].name + "]";
			lable_sxName_2.text = m_gt.bd5 == 0 ? "" : "[" + m_configModel.bdjnDic[m_gt.bd5].name + "]";
			lable_sxName_3.text = m_gt.bd10 == 0 ? "" : "[" + m_configModel.bdjnDic[m_gt.bd10].name + "]";

			// The marker sits a quarter of the label width plus 80 to the right, using integer
			// division. For example, a label width of 440 gives x = 110 + 80 = 190.
			obj_jiesuo1.localPosition = new Vector3(lable_sxName_1.width / 4 + 80, obj_jiesuo1.localPosition.y, 0);
			obj_jiesuo2.localPosition = new Vector3(lable_sxName_2.width / 4 + 80, obj_jiesuo2.localPosition.y, 0);
			obj_jiesuo3.localPosition = new Vector3(lable_sxName_3.width / 4 + 80, obj_jiesuo3.localPosition.y, 0);

			// The background grows with the label and equals 220 when the label width is 440 (220
			// + 110 − 110). An empty label (width 0) gives 110.
			objDic["obj_sxName1_bg"].GetComponent<UIWidget>().width = 220 + (lable_sxName_1.width / 4 - 110);
			objDic["obj_sxName2_bg"].GetComponent<UIWidget>().width = 220 + (lable_sxName_2.width / 4 - 110);
			objDic["obj_sxName3_bg"].GetComponent<UIWidget>().width = 220 + (lable_sxName_3.width / 4 - 110);

			objDic["obj_shuxing_1"].GetComponent<UILabel>().text = m_gt.bd1 == 0 ? "" : m_configModel.bdjnDic[m_gt.bd1].msg;
			objDic["obj_shuxing_2"].GetComponent<UILabel>().text = m_gt.bd5 == 0 ? "" : m_configModel.bdjnDic[m_gt.bd5].msg;
			objDic["obj_shuxing_3"].GetComponent<UILabel>().text = m_gt.bd10 == 0 ? "" : m_configModel.bdjnDic[m_gt.bd10].msg;
			if (m_gt.type != 0)
			{
				switch (m_gt.type)
				{
					case 1:
						objDic["obj_gt_type"].GetComponent<UISprite>().spriteName = "xian";
						break;

					case 2:
						objDic["obj_gt_type"].GetComponent<UISprite>().spriteName = "mo";
						break;

					case 3:
						objDic["obj_gt_type"].GetComponent<UISprite>().spriteName = "shen";
						break;

					case 4:
						objDic["obj_gt_type"].GetComponent<UISprite>().spriteName = "ming";
						break;
				}
			}
			else
			{
				objDic["obj_gt_type"].GetComponent<UISprite>().spriteName = "";
			}

			// The tier text is the Chinese numeral for `nowChong` followed by a suffix. The first
			// slot is always drawn with its unlocked sprite, whatever `nowChong` is.
			objDic["obj_lable_pinjie"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(m_gt.nowChong) + "重";
			objDic["obj_jiesuo1"].GetComponent<UISprite>().spriteName = "1chongtian-1";
			// The second slot unlocks at `nowChong` 5. While it is locked, its background is
			// hidden and both its texts are greyed.
			if (m_gt.nowChong < 5)
			{
				objDic["obj_jiesuo2"].GetComponent<UISprite>().spriteName = "5chongtian-0";
				objDic["obj_sxName2_bg"].SetActive(false);
				objDic["obj_adorn_2"].GetComponent<UISprite>().spriteName = "dian-2";
				objDic["obj_sxName_2"].GetComponent<UILabel>().color = new Color(133f / 255, 129f / 255, 118f / 255, 1);
				objDic["obj_shuxing_2"].GetComponent<UILabel>().color = new Color(133f / 255, 129f / 255, 118f / 255, 1);
			}
			else
			{
				objDic["obj_jiesuo2"].GetComponent<UISprite>().spriteName = "5chongtian-1";
				objDic["obj_sxName2_bg"].SetActive(true);
				objDic["obj_adorn_2"].GetComponent<UISprite>().spriteName = "dian-1";
				objDic["obj_sxName_2"].GetComponent<UILabel>().color = new Color(255f / 255, 230f / 255, 162f / 255, 1);
				objDic["obj_shuxing_2"].GetComponent<UILabel>().color = new Color(237f / 255, 212f / 255, 143f / 255, 1);
			}

			// The third slot unlocks at `nowChong` 8 for level 3 and at 10 for every other level.
			// For example, `nowChong` 8 unlocks it at level 3 but keeps it locked at level 4.
			if (m_gt.nowChong < (m_gt.lv == 3 ? 8 : 10))
			{
				objDic["obj_jiesuo3"].GetComponent<UISprite>().spriteName = m_gt.lv == 3 ? "8chongtian-0" : "10chongtian-0";
				objDic["obj_sxName3_bg"].SetActive(false);
				objDic["obj_adorn_3"].GetComponent<UISprite>().spriteName = "dian-2";
				objDic["obj_sxName_3"].GetComponent<UILabel>().color = new Color(133f / 255, 129f / 255, 118f / 255, 1);
				objDic["obj_shuxing_3"].GetComponent<UILabel>().color = new Color(133f / 255, 129f / 255, 118f / 255, 1);
			}
			else
			{
				objDic["obj_jiesuo3"].GetComponent<UISprite>().spriteName = m_gt.lv == 3 ? "8chongtian-1" : "10chongtian-1";
				objDic["obj_sxName3_bg"].SetActive(true);
				objDic["obj_adorn_3"].GetComponent<UISprite>().spriteName = "dian-1";
				objDic["obj_sxName_3"].GetComponent<UILabel>().color = new Color(255f / 255, 230f / 255, 162f / 255, 1);
				objDic["obj_shuxing_3"].GetComponent<UILabel>().color = new Color(237f / 255, 212f / 255, 143f / 255, 1);
			}

			string gfTotalMsg = "";
			FightDataGTVO gtGtvo = m_configModel.GetFightDataGtvo(m_gt);
			int gtTotalNum = 0;
			// Each name in `hasShuxingNameList` names a member of the fight-data object. Its value
			// is read and appended with its display name only if it is non-zero.
			for (int i = 0; i < gtGtvo.hasShuxingNameList.Count; i++)
			{
				gtTotalNum = 0;
				Debug.Log(string.Format("工体Id-{0}--工体属性加成数量{1}--{2}", m_gt.Key, gtGtvo.hasShuxingNameList.Count, gtGtvo.hasShuxingNameList[i]));
				// The member is searched in a fixed order: a field on the runtime type, then a
				// field on its base type, then a property on the grandparent type.
				var propInfo = gtGtvo.GetType().GetField(gtGtvo.hasShuxingNameList[i]);
				if (propInfo == null)
				{
					propInfo = gtGtvo.GetType().BaseType.GetField(gtGtvo.hasShuxingNameList[i]);
					if (propInfo == null)
					{
						var pro = gtGtvo.GetType().BaseType.BaseType.GetProperty(gtGtvo.hasShuxingNameList[i]);
						// The cast unboxes the value, so the member must actually hold an `int`.
						gtTotalNum += (int)pro.GetValue(gtGtvo);
					}
					else
					{
						gtTotalNum += (int)propInfo.GetValue(gtGtvo);
					}
				}
				else
				{
					gtTotalNum += (int)propInfo.GetValue(gtGtvo);
				}
				// Zero contributions are left out, so a record with no bonuses yields an empty
				// summary.
				if (gtTotalNum != 0)
				{
					gfTotalMsg = gfTotalMsg + gtGtvo.hasShuxingNameList[i].getNameZh() + "   +" + gtTotalNum;
				}
			}

			objDic["obj_shuxing_lab"].GetComponent<UILabel>().text = gfTotalMsg;
			var targetScrollView = objDic["obj_shuxing_lab"].transform.localPosition;
		}

		/// <summary>
		/// Hides all four spine objects and all four grade objects, then shows only `"obj_" +
		/// folder`. For example, "xuan" activates `obj_xuan`, and a folder name with no matching
		/// key makes the dictionary lookup throw.
		/// </summary>
		private void SetSpine(string folder)
		{
			objDic["obj_spine_huang"].SetActive(false);
			objDic["obj_spine_xuan"].SetActive(false);
			objDic["obj_spine_di"].SetActive(false);
			objDic["obj_spine_tian"].SetActive(false);



			objDic["obj_di"].SetActive(false);
			objDic["obj_xuan"].SetActive(false);
			objDic["obj_huang"].SetActive(false);
			objDic["obj_tian"].SetActive(false);




			objDic["obj_" + folder].SetActive(true);
		}

		#endregion unitily
	}
}
