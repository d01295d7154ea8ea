/*
 * Shows a role's fight stats and skill icons in a panel. init takes the RoleVO passed in as data
 * and stores it. It then writes each stat from its roleFightVO into a label found by key in
 * objDic, and last sets or hides one icon per skill slot. Both steps read roleVO, so init must
 * assign it first, and every objDic key used here has to exist.
 */
using ILRuntimeMVCS;
using UnityEngine;


namespace HotFix_XXGame.views
{
	internal class NewFightingShuXing : MVCSView
	{
		public static string NAME = "NewFightingShuXing";
		private models.ConfigModel configModel;
		private HotFix_XXGame.models.vo.RoleVO roleVO;

		public override void addComponent(GameObject obj)
		{
			obj.AddComponent<NewFightingShuXing>();
		}

		public override void init()
		{

			// The data given to this view must be a RoleVO, or the cast throws.
			roleVO = (HotFix_XXGame.models.vo.RoleVO)data;
            updateUI();
            InitFaJue();
		}

		public override void OnRegister()
		{
		}

		public override void OnRemove()
		{
		}

		/// <summary>
		/// 更新界面
		/// </summary>
		private void updateUI()
		{
			objDic["obj_sm"].GetComponent<UILabel>().text = roleVO.roleFightVO.hp + "";
            objDic["obj_atk"].GetComponent<UILabel>().text = roleVO.roleFightVO.at + "";
            // Speed is scaled by changeSpeed and rounded by adding 0.5 before truncating, e.g. 100
            // * 1.234 = 123.4, plus 0.5 is 123.9, shown as 123.
            objDic["obj_speed"].GetComponent<UILabel>().text = ((int)(roleVO.roleFightVO.speed * roleVO.roleFightVO.changeSpeed + 0.5f)) + "";
            objDic["obj_mz"].GetComponent<UILabel>().text = roleVO.roleFightVO.acc+ "";
            objDic["obj_wf"].GetComponent<UILabel>().text = roleVO.roleFightVO.wf+ "";
            objDic["obj_mf"].GetComponent<UILabel>().text = roleVO.roleFightVO.mf+ "";
            objDic["obj_sb"].GetComponent<UILabel>().text = roleVO.roleFightVO.sb+ "";
            // From here on the raw value gets a % suffix with no scaling, so a bj of 15 shows as
            // 15%.
            objDic["obj_bj"].GetComponent<UILabel>().text = roleVO.roleFightVO.bj+ "%";
            objDic["obj_hurtJm"].GetComponent<UILabel>().text = roleVO.roleFightVO.hurtJm + "%";
            objDic["obj_addhurt"].GetComponent<UILabel>().text = roleVO.roleFightVO.addSH + "%";
            objDic["obj_fanHurt"].GetComponent<UILabel>().text = roleVO.roleFightVO.ft + "%";
            objDic["obj_fj"].GetComponent<UILabel>().text = roleVO.roleFightVO.fj + "%";
            objDic["obj_rx"].GetComponent<UILabel>().text = roleVO.roleFightVO.rx + "%";
            objDic["obj_xt"].GetComponent<UILabel>().text = roleVO.roleFightVO.coo + "%";
            objDic["obj_lj"].GetComponent<UILabel>().text = roleVO.roleFightVO.lj + "%";
            objDic["obj_bjHurt"].GetComponent<UILabel>().text = roleVO.roleFightVO.bjHurt + "%";
            objDic["obj_dz"].GetComponent<UILabel>().text = roleVO.roleFightVO.xtgflj + "%";
            objDic["obj_xx"].GetComponent<UILabel>().text = roleVO.roleFightVO.xx + "%";
            objDic["obj_hf"].GetComponent<UILabel>().text = roleVO.roleFightVO.hf + "%";
            objDic["obj_js"].GetComponent<UILabel>().text = roleVO.roleFightVO.js + "%";
            objDic["obj_kb"].GetComponent<UILabel>().text = roleVO.roleFightVO.kb + "%";
        }
		/// <summary>
		/// 技能
		/// </summary>
		private void InitFaJue()
		{
			// Slot index i selects the object named obj_skillIcon{i}, so objDic needs one such
			// entry for every element of skillArr.
			for (int i = 0; i < roleVO.skillArr.Length; i++)
			{
				if (roleVO.skillArr[i] != null)
				{
					UISprite spr = objDic[string.Format("obj_skillIcon{0}", i)].GetComponent<UISprite>();
					// The atlas is loaded again for each filled slot before the sprite name is set
					// on it.
					spr.atlas = resLoader.Load<GameObject>("atlas_4/skillIconAtlas/skillIconAtlas").GetComponent<UIAtlas>();
					// The sprite name is built from the skill's Key, e.g. Key 1001 gives
					// skillIcon_1001.
					spr.spriteName = "skillIcon_" + roleVO.skillArr[i].Key.ToString();
					Debug.Log(string.Format("技能{0}的Id为", i) + roleVO.skillArr[i].Key);
				}
				else
				{
					// An empty slot hides its icon object instead of clearing its sprite.
					objDic[string.Format("obj_skillIcon{0}", i)].SetActive(false);
					Debug.Log(string.Format("技能槽{0}为空", i));
				}
			}
		}

		public override int depth()
		{
			// The panel reports a fixed depth of 60 to the base view.
			return 60;
		}


	}
}
