/*
 * Shows a name sprite above a unit for one second, then fades it out and returns it to the pool.
 * init takes a bdjn as data and resets position, scale, text, the timer and the panel alpha, so a
 * reused instance starts fresh. gameUpdate counts showTime down each frame and then lowers the
 * alpha.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
	internal class NewGTNameView : MVCSView, ILRuntimeMVCS.IPool
	{
		public static string NAME = "NewGTNameView";
		private float showTime = 1f;


		public override void addComponent(GameObject obj)
		{
			obj.AddComponent<NewGTNameView>();
		}
		public override void init()
		{
			var vo = (bdjn)data;
			transform.localPosition = new Vector3(0, 8, 0);
			transform.localScale = new Vector3(0.0286f, 0.0286f, 0.0286f);
			// The sprite name comes from the bdjn Key, e.g. Key 5 gives bd_5.
			objDic["obj_name"].GetComponent<UISprite>().spriteName = "bd_" + vo.Key;
			objDic["obj_nameTxt"].GetComponent<UILabel>().text = "";
			showTime = 1f;
			GetComponent<UIPanel>().alpha = 1;
		}
		public override void OnRegister()
		{

		}

		public override void OnRemove()
		{

		}

		protected override void gameUpdate()
		{
			showTime -= Time.deltaTime;
			if (showTime <= 0)
			{
				var ui = GetComponent<UIPanel>();
				// At 3 alpha per second, the fade from 1 to 0 takes about a third of a second.
				ui.alpha -= Time.deltaTime * 3;
				if (GetComponent<UIPanel>().alpha <= 0)
				{
					if (this != null)
					{
						Destroy_pool(this);
					}
				}
			}
		}

		public void removeComponent()
		{
			UnityEngine.Object.Destroy(this);
		}

		public void clear()
		{

		}
	}
}
