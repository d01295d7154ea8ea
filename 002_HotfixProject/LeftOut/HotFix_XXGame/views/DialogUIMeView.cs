/*
 * Displays the player's dialog line. init registers the panel with DialogService and hides it.
 * ME_UI_SHOW_TEXT carrying a TaskJQ shows the panel with an empty label, and CLOSE_DIALOG_UI hides
 * it and clears the label.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views {
	public class DialogUIMeView : MVCSView {
		public static string NAME = "DialogUIMeView";

		private DialogService _dialogService;
		private DZJService _dzjService;

		private string _showText;
		public override void addComponent(GameObject obj) {
			obj.AddComponent<DialogUIMeView>();
		}

		public override void init() {
			_dialogService = getService(DialogService.NAME) as DialogService;
			_dzjService = getService(DZJService.NAME) as DZJService;

			if (_dialogService != null) {
				_dialogService.DialogUIMe = gameObject;
			}
			gameObject.SetActive(false);
		}
		public override void OnRegister() {
			addEventListener(GlobalEvent.ME_UI_SHOW_TEXT, ShowText);
			addEventListener(GlobalEvent.CLOSE_DIALOG_UI, CloseUI);
		}
		public override void OnRemove() {
			removeEventListener(GlobalEvent.ME_UI_SHOW_TEXT, ShowText);
			removeEventListener(GlobalEvent.CLOSE_DIALOG_UI, CloseUI);
		}

		public override int depth() {
			return 21;
		}

		void CloseUI(GEvent gEvent) {
			gameObject.SetActive(false);
			_showText = "";
			objDic["obj_textMe"].GetComponent<UILabel>().text = "";
		}

		void ShowText(GEvent gEvent) {
			// Data that is not a TaskJQ is logged as an error, and the panel stays as it was.
			if (!(gEvent.data is TaskJQ)) {
				Debug.LogError($"对话模块，pc显示文字错误，数据:{gEvent.data}");
				return;
			} else {
				gameObject.SetActive(true);
				_showText = "";
				objDic["obj_textMe"].GetComponent<UILabel>().text = "";
			}
		}
		/// <summary>
		/// Appends one piece of text and redraws the whole accumulated string through
		/// MyString.ToBB.
		/// </summary>
		private void TyperShow(string c) {
			_showText += c;
			objDic["obj_textMe"].GetComponent<UILabel>().text = unitls.MyString.ToBB(_showText);
		}
		/// <summary>
		/// Replaces the text in one step with the full words, using the same ToBB formatting as
		/// TyperShow.
		/// </summary>
		private void OverTyper(string words) {
			_showText = words;
			objDic["obj_textMe"].GetComponent<UILabel>().text = unitls.MyString.ToBB(_showText);
		}
	}
}
