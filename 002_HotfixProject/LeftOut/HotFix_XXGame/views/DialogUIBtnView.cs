/*
 * Shows up to four dialog choice buttons. init registers the panel with DialogService and hides
 * it. Each BTN_UI_SHOW_BTN carrying a TaskJQ fills the next button. Clicking a choice hides them
 * all and passes that TaskJQ to the service's queue to continue the talk. CLOSE_DIALOG_UI hides
 * everything.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.views {
	public class DialogUIBtnView : MVCSView {
		public static string NAME = "DialogUIBtnView";
		private DialogService _dialogService;

		private List<GameObject> _btns;
		/// <summary>
		/// -1 means no button is filled; ++index puts the first choice on 0. Only four choices fit
		/// between CloseBtn resets.
		/// </summary>
		int index;
		#region
		public override void addComponent(GameObject obj) {
			obj.AddComponent<DialogUIBtnView>();
		}
		public override void OnRegister() {
			addEventListener(GlobalEvent.BTN_UI_SHOW_BTN, ShowInitBtn);
			addEventListener(GlobalEvent.CLOSE_DIALOG_UI, CloseUI);
		}

	
	
		public override void OnRemove() {
			removeEventListener(GlobalEvent.BTN_UI_SHOW_BTN, ShowInitBtn);
			removeEventListener(GlobalEvent.CLOSE_DIALOG_UI, CloseUI);
		}

		public override void init() {
			_dialogService = getService(DialogService.NAME) as DialogService;
			if (_dialogService != null) {
				_dialogService.DialogUIBtn = gameObject;
			}
			InitBtn();
			gameObject.SetActive(false);
			index = -1;
		}
		#endregion

		public override int depth() {
			return 21;
		}

		void ShowInitBtn(GEvent gEvent) {
			if (gEvent.data is TaskJQ jq) {
				gameObject.SetActive(true);
	
				_btns[++index].GetComponentInChildren<UILabel>().text = jq.word;
				_btns[index].SetActive(true);
				// The lambda captures this call's jq, so each button queues its own choice.
				UIEventListener.Get(_btns[index]).onClick = (go) => {
					CloseBtn();
					_dialogService.CurrentJqs.Enqueue(jq);
					_dialogService.IsTalking = true;
					_dialogService.ToNext();
				};
			}
		}
	
		void CloseUI(GEvent gEvent) {
			CloseBtn();
		}

		private void InitBtn() {
			_btns = new List<GameObject> {
				objDic["obj_btn1"],
				objDic["obj_btn2"],
				objDic["obj_btn3"],
				objDic["obj_btn4"]
			};
			CloseBtn();
		}

		public void CloseBtn() {
			gameObject.SetActive(false);
			index = -1;
			// Removing the click handlers stops hidden buttons from firing a stale choice.
			_btns.ForEach((q) => {
				q.SetActive(false);
				UIEventListener.Get(q).onClick = null;
			});
		}
	}
}
