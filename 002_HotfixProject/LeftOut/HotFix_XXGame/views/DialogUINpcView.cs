/*
 * Runs the dialog panel that shows an NPC speaker and passes its clicks and portrait duties
 * through DialogService. On init it gives that service its GameObject and itself as the NPC info
 * handler, then hides itself. The NPC_UI_SHOW_TEXT event opens the panel with cleared text,
 * CLOSE_DIALOG_UI hides and clears it, and a click on obj_click asks the service to advance.
 * ShowNpcInfo fills the name labels and picks the portrait, while TyperShow and OverTyper build
 * the text in _showText.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views {
	public class DialogUINpcView : MVCSView, IDialogNpcInfoHandler {
		public static string NAME = "DialogUINpcView";

		private DialogService _dialogService;
		private DZJService _dzjService;
		private ConfigModel _configModel;

		/// <summary>
		/// Holds the dialog text shown so far. It is reset to empty when the panel opens or closes,
		/// so no earlier line carries into the next.
		/// </summary>
		private string _showText;
		public override void addComponent(GameObject obj) {
			obj.AddComponent<DialogUINpcView>();
		}

		public override void init() {
		
			objDic["obj_click"].GetComponent<UIButton>().tweenTarget = null;
			_dialogService = getService(DialogService.NAME) as DialogService;
			_dzjService = getService(DZJService.NAME) as DZJService;
			_configModel = getModel(ConfigModel.NAME) as ConfigModel;
			if (_dialogService != null) {
				_dialogService.DialogUINpc = gameObject;
				_dialogService.DialogNpcInfoHandler = this;
			}
			// The panel starts hidden. Only a NPC_UI_SHOW_TEXT event carrying TaskJQ data shows
			// it.
			gameObject.SetActive(false);
		}

		public override void OnRegister() {
			addEventListener(GlobalEvent.NPC_UI_SHOW_TEXT, ShowText);
			addEventListener(GlobalEvent.CLOSE_DIALOG_UI, CloseUI);
			UIEventListener.Get(objDic["obj_click"]).onClick = OnNextClick;
		}
		public override void OnRemove() {
			removeEventListener(GlobalEvent.NPC_UI_SHOW_TEXT, ShowText);
			removeEventListener(GlobalEvent.CLOSE_DIALOG_UI, CloseUI);
		}

		public override int depth() {
			return 21;
		}

		void ShowText(GEvent gEvent) {
			// Any other payload, null included, is logged and leaves the panel as it was.
			if (!(gEvent.data is TaskJQ)) {
				Debug.LogError($"对话模块，npc显示文字错误，数据:{gEvent.data}");
				return;
			} else {
				gameObject.SetActive(true);
				_showText = "";
				objDic["obj_textNpc"].GetComponent<UILabel>().text = "";
			}
		}

		void CloseUI(GEvent gEvent) {
			gameObject.SetActive(false);
			_showText = "";
			objDic["obj_textNpc"].GetComponent<UILabel>().text = "";
		}

		void OnNextClick(GameObject go) {
			_dialogService.ToNext();
		}

		/// <summary>
		/// An npcId of zero or less hides the name backgrounds and both portraits and clears the
		/// names. An id missing from NPCDic changes nothing, so the previous NPC's name and picture
		/// stay.
		/// </summary>
		public void ShowNpcInfo(int npcId) {
			if (npcId <= 0) {
				objDic["obj_txbg"].SetActive(false);
				objDic["obj_nameBg"].SetActive(false);
				objDic["obj_name1Bg"].SetActive(false);
				objDic["obj_lh"].SetActive(false);
				objDic["obj_name"].GetComponent<UILabel>().text = "";
				objDic["obj_name1"].GetComponent<UILabel>().text = "";
			} else {
				if (_configModel.NPCDic.ContainsKey(npcId)) {
					NPC tmpNPC = _configModel.NPCDic[npcId];
					objDic["obj_name"].GetComponent<UILabel>().text = tmpNPC.name1;
					objDic["obj_name1"].GetComponent<UILabel>().text = tmpNPC.name2;
					objDic["obj_nameBg"].SetActive(true);
					objDic["obj_name1Bg"].SetActive(true);
					// For example, npcId 5 with picType 2 shows the round head sprite "n_1005",
					// and picType 3 shows "n_1005" from NPCPicAtlas on obj_lh instead. Other
					// picType values leave the portrait unchanged.
					switch (tmpNPC.picType) {
						case 0:
							objDic["obj_txbg"].SetActive(false);
							objDic["obj_lh"].SetActive(false);
							break;
						case 1:
							objDic["obj_txbg"].SetActive(true);
							objDic["obj_lh"].SetActive(false);
							objDic["obj_tx"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas/head Atlas/headYuanAtlas").GetComponent<UIAtlas>();
							objDic["obj_tx"].GetComponent<UISprite>().spriteName = tmpNPC.pic;
						break;
						case 2:
							objDic["obj_txbg"].SetActive(true);
							objDic["obj_lh"].SetActive(false);
							objDic["obj_tx"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas/head Atlas/headYuanAtlas").GetComponent<UIAtlas>();
							objDic["obj_tx"].GetComponent<UISprite>().spriteName = $"n_{npcId + 1000}";
						break;
						case 3:
							objDic["obj_txbg"].SetActive(false);
							objDic["obj_lh"].SetActive(true);
							objDic["obj_lh"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas/NPCPicAtlas/NPCPicAtlas").GetComponent<UIAtlas>();
							objDic["obj_lh"].GetComponent<UISprite>().spriteName = $"n_{npcId + 1000}";
						break;
					}
				} 
			}
		}


		/// <summary>
		/// Appends one piece for typed-out text. OverTyper replaces it with the whole line at once,
		/// and both render through MyString.ToBB.
		/// </summary>
		private void TyperShow(string c) {
			_showText += c;
			objDic["obj_textNpc"].GetComponent<UILabel>().text = unitls.MyString.ToBB(_showText);
		}
		private void OverTyper(string words) {
			_showText = words;
			objDic["obj_textNpc"].GetComponent<UILabel>().text = unitls.MyString.ToBB(_showText);
		}
	}
}
