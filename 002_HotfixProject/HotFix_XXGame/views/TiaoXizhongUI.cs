/*
 * Shows the panel for a RoleVO that is already in retreat. init resolves services and models,
 * looks up the role's tiaoxi pill and how many the player holds, then fills in the role info and
 * the pill section. ateDanyao tells InitUi whether to remove the speed-up button. While the panel
 * is open, gameUpdate refreshes the countdown every frame. The speed-up button spends one pill and
 * halves the remaining time, and the stop button calls Discipleretreat and closes the panel.
 */
using UnityEngine;

using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.views
{
	public class TiaoXizhongUI : MVCSView
	{
		private ConfigModel _configModel;
		private GameModel gameModel;
		private JLZServices _jlzServices;
		private NewItemService _newItemService;

		public static string NAME = "TiaoXizhongUI";

		private RoleVO _roleVo;
		private ItemVO tpYao;
		/// <summary>
		/// Read once in init; OnJiasu checks this stored count.
		/// </summary>
		private int danyaoCount = 0;
		/// <summary>
		/// True when the role's stored need time is below the full time from TupoVODic.
		/// </summary>
		public bool ateDanyao = false;
		public override void addComponent( GameObject view )
		{
		view.AddComponent<TiaoXizhongUI>();
		}

        public override void init()
        {
            _jlzServices = (JLZServices)getService(JLZServices.NAME);
            _configModel = (ConfigModel)getModel(ConfigModel.NAME);
            gameModel = (GameModel)getModel(GameModel.NAME);
            _newItemService =(NewItemService)getService(NewItemService.NAME);

            _roleVo = data as RoleVO;
            tpYao = _jlzServices.getTiaoxiYao(_roleVo);
            TupoVO _tupo = _configModel.TupoVODic[_roleVo.jj];
            // The config time is scaled by 60 before the comparison; for example, time 30 gives
            // 1800, so a closedNeedTime of 900 sets ateDanyao.
            ateDanyao = _roleVo.closedNeedTime < _tupo.time*60;
            danyaoCount = _newItemService.GetCountByItemId(tpYao.itemId);
            InItRoleInfo();
            InitUi();
        }

		public override void OnRegister()
		{
			UIEventListener.Get(objDic["obj_btn_glHelp"]).onClick = onglHelp;
			UIEventListener.Get(objDic["obj_glShuomingBg"]).onClick = closeGlShuoming;

			UIEventListener.Get(objDic["obj_btn_quxiao"]).onClick = OnClose;
			UIEventListener.Get(objDic["obj_zennerix_bl_mask"]).onClick = OnClose;
			// InitUi destroys this button immediately when a pill was already taken, so the entry
			// is checked before a listener is attached.
			if (objDic["obj_btn_jiasu"] != null)
			{
				UIEventListener.Get(objDic["obj_btn_jiasu"]).onClick = OnJiasu;
			}

			UIEventListener.Get(objDic["obj_btn_tingzhitiaoxi"]).onClick = OnTingzhi;
		}
		private void onglHelp(GameObject go)
		{
			InitGlDetail();
			objDic["obj_glShuomingPanel"].GetComponent<UIPanel>().alpha = 1;
		}
		private void closeGlShuoming(GameObject btn)
		{
			objDic["obj_glShuomingPanel"].GetComponent<UIPanel>().alpha = 0;
		}
		private void OnTingzhi(GameObject go)
		{
			DebugTest.Error("点击了终止调息");
			// Stops the retreat in the slot given by closeIndex; the remaining arguments are
			// passed as null, 0 and false.
			_jlzServices.Discipleretreat(_roleVo.closeIndex, null,0, false);
			GameObject.Destroy(this.gameObject);
		}
		private void OnJiasu(GameObject go)
		{
			DebugTest.Error("点击了加速调息");
			// With no pill in stock the click does nothing and the panel stays open.
			if (danyaoCount < 1)
				return;
			// Spends one pill before rewriting the role's timing.
			_newItemService.ReduceItemByItemId(tpYao.itemId, 1);
			//---更新时间 
			int subTime =_roleVo.closedEndTime- gameModel.CurrentServerTime;
			// With 1000 left, the new need time is 500 (integer division) and the end becomes now
			// + 500; if the retreat has already ended, the need time becomes 0 and the end is now.
			if (subTime <= 0 )
			{
				_roleVo.closedNeedTime = 0;
			}
			else
			{
				_roleVo.closedNeedTime = subTime / 2;
			}
			// Restarting the clock at the current server time keeps closedEndTime equal to start
			// plus need.
			_roleVo.startClosedTime = gameModel.CurrentServerTime;
			_roleVo.closedEndTime = _roleVo.startClosedTime + _roleVo.closedNeedTime;

			GameObject.Destroy(this.gameObject);
		}

		private void OnClose(GameObject go)
		{
			GameObject.Destroy(this.gameObject);
		}


		public override int depth()
		{
			return 50;
		}
		/// <summary>
		/// Splits tupoGL into base, talent, wheel and pill shares, in that order. Each share gets
		/// its full getShowGl value while the running total still fits within tupoGL; otherwise it
		/// gets what is left. When even the base share exceeds tupoGL, the displayed base is
		/// tupo.realGLUp instead. For example, shares 30, 20, 10 with tupoGL 45 give base 30,
		/// talent 15, wheel 0, pill 0.
		/// </summary>
		private void InitGlDetail()
		{

			int[] glUp = _jlzServices.getShowGl(_roleVo,0);
			TupoVO tupo = _configModel.TupoVODic[_roleVo.jj];
			int glJichu = 0;
			int glTianfu = 0;
			int glQiyunzhuangpan = 0;
			int glDanyao = 0;

			if (glUp[0] <= _roleVo.tupoGL)
			{
				glJichu = glUp[0];//---基础满了，等于基础值 
			}
			else
			{
				glJichu = tupo.realGLUp;//----不满等于基础现在多少
			}

			if (glUp[0] + glUp[1] <= _roleVo.tupoGL)//---天赋满了
			{
				glTianfu = glUp[1];
			}
			else
			{
				glTianfu = _roleVo.tupoGL - glJichu;
			}

			if (glUp[0] + glUp[1] + glUp[2] <= _roleVo.tupoGL) //---气运满了
			{
				glQiyunzhuangpan = glUp[2];
			}
			else
			{
				glQiyunzhuangpan = _roleVo.tupoGL - glJichu - glTianfu;
			}

			// Whatever tupoGL exceeds the three shares is shown as the pill bonus; for example,
			// tupoGL 70 with shares 30, 20, 10 leaves 10.
			if (glJichu + glTianfu + glQiyunzhuangpan < _roleVo.tupoGL)  ///----丹药不为0
			{
				glDanyao = _roleVo.tupoGL - glJichu - glTianfu - glQiyunzhuangpan;
			}
			objDic["obj_jichugl"].GetComponent<UILabel>().text = "基础概率：" + glJichu + "%";
			objDic["obj_tianfugl"].GetComponent<UILabel>().text = "天赋加成：" + glTianfu + "%";
			objDic["obj_qiyunzhuanpangl"].GetComponent<UILabel>().text = "气运转盘：" + glQiyunzhuangpan + "%";
			objDic["obj_danyaogl"].GetComponent<UILabel>().text = "丹药加成：" +glDanyao + "%";

		}
		private void InItRoleInfo()
		{
			objDic["obj_label_roleName"].GetComponent<UILabel>().text = _roleVo.name;
			objDic["obj_rolePic"].GetComponent<UISprite>().spriteName = _roleVo.pic;
			objDic["obj_role_zizhi"].GetComponent<UISprite>().spriteName = "zizhi" + _roleVo.zizhi;
			//---境界
			objDic["obj_jj"].GetComponent<UILabel>().text = Utils.GetJingJieName(_roleVo.jj);

			string jjc = "";
			// At jjChong 10 with lvupType 2 the tier shows as complete; otherwise the number is
			// converted to Chinese numerals with a tier suffix.
			if (_roleVo.jjChong == 10 && _roleVo.lvupType == 2)
			{
				jjc = ("圆满");
			}
			else
			{
				jjc = NumToChinese.GetChineseNum(_roleVo.jjChong) + ("阶");
			}
			objDic["obj_chong"].GetComponent<UILabel>().text = jjc;
			//---底部 突破概率修改
			string showGlStr = Utils.GetJingJieName(_roleVo.jj + 1);
			// Names the next realm, jj + 1; the rate itself goes into obj_lab_2.
			objDic["obj_lab_1"].GetComponent<UILabel>().text = "有         的概率突破至[D02B2B]" + showGlStr + "[-]境界";



			// Rates of 50 or above and rates below 50 get different NGUI color tags.
			if (_roleVo.tupoGL >= 50)
			{
				objDic["obj_lab_2"].GetComponent<UILabel>().text = string.Format("[22EC6E]{0}%[-]", _roleVo.tupoGL);
			}
			else
			{
				objDic["obj_lab_2"].GetComponent<UILabel>().text = string.Format("[D02B2B]{0}%[-]", _roleVo.tupoGL);
			}



			ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_danyao_icon"], tpYao);
			objDic["obj_danyao_name"].GetComponent<UILabel>().text = tpYao.name;

			// Shows the count against a need of one, with a different color tag depending on
			// whether any pill is held.
			if (danyaoCount > 0)
			{
				objDic["obj_danyao_num"].GetComponent<UILabel>().text = string.Format("[22EC6E]{0}/1[-]", danyaoCount);
			}
			else
			{
				objDic["obj_danyao_num"].GetComponent<UILabel>().text = string.Format("[D02B2B]{0}/1[-]", danyaoCount);
			}
		}
		/// <summary>
		/// 进入界面时 根据有没有吃丹药显示不同的数据、
		/// </summary>
		private void InitUi()
		{
			if (ateDanyao)
			{
				objDic["obj_lab_danyao_des"].GetComponent<UILabel>().text = "已服用『北斗灵紫丹』";
				// DestroyImmediate removes the button at once, so the following Reposition lays
				// out the grid without it; a plain Destroy would only take effect at the end of
				// the frame.
				GameObject.DestroyImmediate(objDic["obj_btn_jiasu"]);
				objDic["obj_btn_grid"].GetComponent<UIGrid>().Reposition();
			}
			else
			{
				objDic["obj_lab_danyao_des"].GetComponent<UILabel>().text = "服用『北斗灵紫丹』可减少[22ec6e]50%[-]的调息时间";
			}
		}
		/// <summary>
		/// 调息时 时间刷新
		/// </summary>
		public void ShowCountDown()
        {
			if (_roleVo == null)
				return;
			// After the end time passes, the label keeps its last value.
			if (_roleVo.closedEndTime > gameModel.CurrentServerTime)
			{
				var waitTime = (_roleVo.closedEndTime - gameModel.CurrentServerTime);
				objDic["obj_time"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(waitTime);
			}

		}

        protected override void gameUpdate()
        {
			ShowCountDown();
        }
    }

}
