/*
 * Shows the text passed in as the view's data in a label, and closes when that label or the mask
 * behind it is clicked.
 */
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
	class MarkedWordsUIView : MVCSView
	{
		public static string NAME = "MarkedWordsUIView";

		public override void addComponent(GameObject view)
		{
			view.AddComponent<MarkedWordsUIView>();
		}


		public override void init()
		{
			objDic["obj_lab_MarkedWords"].GetComponent<UILabel>().text = (string)data;
		}

		public override void OnRegister()
		{
			// Both targets share one handler, so any click on the message or mask closes the view.
			UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = ClickHandler;
			UIEventListener.Get(objDic["obj_lab_MarkedWords"]).onClick = ClickHandler;
		}

		private void ClickHandler(GameObject go)
		{
			// Removes the view's whole GameObject, not only this component.
			Destroy(gameObject);
		}

		public override int depth()
		{
			return 45;
		}
	}
}
