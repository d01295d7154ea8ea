/*
 * Scrolls a one-line message from right to left and destroys itself once the text has moved far
 * enough past the left side. init, or ShowAgain for reuse, sets the text, resets the label to x =
 * 360, records its width and starts the scroll. gameUpdate then moves the label every frame while
 * isBegin is true.
 */
using UnityEngine;

using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
	public class LEDHintView : MVCSView
	{
		public static string NAME = "LEDHintView";

		private LEDHintData showData;

		private UILabel text;

		/// <summary>
		/// Label width captured right after the text is set; it decides where the scroll ends.
		/// </summary>
		private int textWidth=0;
		private bool isBegin = false;

		public override void addComponent(GameObject view)
		{
			view.AddComponent<LEDHintView>();
		}

		public override void init()
		{
			showData = data as LEDHintData;
			text = objDic["obj_text"].GetComponent<UILabel>();
			text.text = showData.msg;
			text.transform.localPosition = new Vector3(360, 0);
			textWidth = text.width;
			isBegin = true;
		}

		/// <summary>
		/// Restarts the scroll with a new message; the label lookup is repeated only if it was
		/// never cached.
		/// </summary>
		public void ShowAgain(object data)
        {
			showData = data as LEDHintData;
			if(text== null)
				text = objDic["obj_text"].GetComponent<UILabel>();
			text.text = showData.msg;
			text.transform.localPosition = new Vector3(360, 0);
			textWidth = text.width;
			isBegin = true;
        }
		protected override void gameUpdate()
		{
			if (isBegin)
			{
				// Moves 150 units per second, independent of frame rate.
				text.transform.localPosition -= new Vector3(Time.deltaTime*150,0,0);
				// Ends once x reaches -(width + 500); for example, a 300-wide label starts at 360
				// and ends at -800, 1160 units later, which is about 7.7 seconds.
				if(text.transform.localPosition.x <= (textWidth+500) * -1)
				{
					// Unity's bool conversion skips Destroy when the object is already destroyed.
					if (gameObject)
						GameObject.Destroy(this.gameObject);
					isBegin = false;
				}
			}
		}

		public override int depth()
		{
			return 1001;
		}
	}

}
