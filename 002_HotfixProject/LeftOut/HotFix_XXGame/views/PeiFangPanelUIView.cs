/*
 * Draws one recipe entry: the icon and name of the output item, greyed out when the recipe's max
 * count is below 1. After drawing, init passes the entry's GameObject and index back through the
 * callback. Selection is shared through CONFIRM_CHECKMARK. A click broadcasts this recipe's id,
 * and each listening entry shows its checkmark only when the id is its own.
 */
using System;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.views
{
	/// <summary>
	/// Passed in as data; init casts data to this type, so callers must supply it.
	/// </summary>
	public class PeiFangPanelUIViewVO
	{
		public AlchemysVO alchemysVO;
		public int index;
		public Action<GameObject,int> action;
	}

	public class PeiFangPanelUIView : MVCSView
	{
		public static string NAME = "PeiFangPanelUIView";

		private AlchemysVO m_AlchemysVO;
		private AlchemyModel model;
		public GameModel m_gameModel;

		public override void addComponent(GameObject view)
		{
			view.AddComponent<PeiFangPanelUIView>();
		}

		public override void init()
		{
			objDic["obj_Checkmark"].GetComponent<UISprite>().alpha = 0;
			PeiFangPanelUIViewVO vo = (PeiFangPanelUIViewVO)data;
			m_AlchemysVO = vo.alchemysVO;

			ConfigModel configModel = getModel(ConfigModel.NAME) as ConfigModel;
			model = getModel(AlchemyModel.NAME) as AlchemyModel;
			m_gameModel = getModel(GameModel.NAME) as GameModel;
			m_gameModel.SetIcon(objDic["obj_Background"],m_AlchemysVO.item_id);

			objDic["obj_nameLab"].GetComponent<UILabel>().text = configModel.baseItemVOArr[m_AlchemysVO.item_id].name;

			//根据配方炼制次数设置颜色
			if (model.getMaxNum(m_AlchemysVO.id) < 1)
			{
				setRoleGray(model.getMaxNum(m_AlchemysVO.id) < 1);
			}

			// The callback runs after the entry is drawn, so the receiver gets a complete entry.
			vo.action(gameObject, vo.index);
		}

		public override void OnRegister()
		{
			UIEventListener.Get(objDic["obj_Background"]).onClick = startHandler;
			addEventListener(GlobalEvent.CONFIRM_CHECKMARK, ConfirmCheckmarkHandler);
		}

		public override void OnRemove()
		{
			removeEventListener(GlobalEvent.CONFIRM_CHECKMARK, ConfirmCheckmarkHandler);
		}

		private void ConfirmCheckmarkHandler(GEvent evt)
		{
			if (m_AlchemysVO.id == (int)evt.data)
			{
				objDic["obj_nameBg"].GetComponent<UISprite>().alpha = 1;
				objDic["obj_Checkmark"].GetComponent<UISprite>().alpha = 1;
				objDic["obj_nameLab"].GetComponent<UILabel>().color = new Color(0.40784314f, 0.3019608f, 0.18039216f);
			}
			else
			{
				objDic["obj_nameBg"].GetComponent<UISprite>().alpha = 0;
				objDic["obj_Checkmark"].GetComponent<UISprite>().alpha = 0;
				objDic["obj_nameLab"].GetComponent<UILabel>().color = new Color(1, 0.92156863f, 0.7764706f);
			}
		}

		private void startHandler(GameObject go)
		{
			// Dispatches REMOVE_XSYD_UI and XSYD, locating the target button by the popup's clone
			// name. Selection is then refused while nextAllTimeLess is above 0.
			dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 35);
			dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(36, uiCanvas.transform.Find("PeiFangTanchuangUI(Clone)/bg/obj_btn_sure")));
		   
			if ((getModel(AlchemyModel.NAME) as AlchemyModel).nextAllTimeLess > 0) return;
			dispatchEvent(GlobalEvent.CONFIRM_CHECKMARK, m_AlchemysVO.id);
		}

		public override int depth()
		{
			return 30;
		}

		/// <summary>
		/// A new material using the Custom/MaskGray2 shader is shared by the icon and its
		/// background. Passing false sets the material to null.
		/// </summary>
		private void setRoleGray(bool isGray)
		{
			
			if (isGray)
			{
				//头像变灰
				var material = new Material(Shader.Find("Custom/MaskGray2"));
				objDic["obj_Background"].GetComponent<UISprite>().material = material;
				objDic["obj_itemBg"].GetComponent<UISprite>().material = material;
			}
			else
			{
				objDic["obj_Background"].GetComponent<UISprite>().material = null;
				objDic["obj_itemBg"].GetComponent<UISprite>().material = null;
			}
		}
	}
}
