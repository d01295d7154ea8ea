/*
 * Lets the player pick a disciple to send into retreat. init builds a TiaoxiSelectRoleItem for
 * each RoleVO in the data list and, 0.2 seconds later, dispatches JLZ_TIAOXI_SELECT_ROLE for the
 * first one. roleEndHandler handles that event by setting m_roleVo, and RefreshUi then recomputes
 * the pill, the rate tpGL and the retreat time shown. Both start buttons go through startBiGuan,
 * with or without one pill. The help, item-source and start buttons all read m_roleVo, so they
 * assume a selection has already happened.
 */
using UnityEngine;

using System.Collections.Generic;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.views
{
	public class TiaoxiSelectRoleUI : MVCSView
	{
        public static string NAME = "TiaoxiSelectRoleUI";
        /// <summary>
        /// Set from the view's data in init; each entry gets one row in the grid.
        /// </summary>
        public List<RoleVO> roleList;

        private ConfigModel configModel;
        private NewItemService _newItemService;
        private JLZServices JServices;

        /// <summary>
        /// Currently selected role; only the JLZ_TIAOXI_SELECT_ROLE handler sets it.
        /// </summary>
        private RoleVO m_roleVo;
        /// <summary>
        /// Player's stock of the selected role's pill, refreshed on each selection; it controls the
        /// pill button and the pill share in the rate breakdown.
        /// </summary>
        private int danYaoTotalNum;
        /// <summary>
        /// Breakthrough rate from getTupoFinalGL for the selected role; it is passed to
        /// Discipleretreat and split up by InitGlDetail.
        /// </summary>
        private int tpGL;

        public override void addComponent( GameObject view )
		{
		view.AddComponent<TiaoxiSelectRoleUI>();
		}

        public override void init()
        {           
            _newItemService = (NewItemService)getService(NewItemService.NAME);
            JServices = (JLZServices)getService(JLZServices.NAME);
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            
            roleList = data as List<RoleVO>;
            InitRoleList();
            // Selects the first role through the selection event, so RefreshUi runs exactly as it
            // does for any later selection.
            DoInvoke(MoRenPick, 0.2f);
        }


        private void MoRenPick(object obj)
        {
            // An empty list selects nothing, which leaves m_roleVo null.
            if (roleList.Count > 0)
            {
                this.dispatchEvent(GlobalEvent.JLZ_TIAOXI_SELECT_ROLE, roleList[0]);
            }
        }

		public override void OnRegister()
		{
            UIEventListener.Get(objDic["obj_btn_glHelp"]).onClick = onglHelp;
            UIEventListener.Get(objDic["obj_glShuomingBg"]).onClick = closeGlShuoming;
            UIEventListener.Get(objDic["obj_itemBg_big"]).onClick = OpenItemFrom;

            UIEventListener.Get(objDic["obj_btn_fuyong"]).onClick = EatDanyaoBiguan;          
            UIEventListener.Get(objDic["obj_btn_quxiao"]).onClick = OnClose;
            UIEventListener.Get(objDic["obj_btn_tiaoxi"]).onClick = NoDanyaoBiguan;
            UIEventListener.Get(objDic["obj_zennerix_bl_mask"]).onClick = OnClose;


            // Paired with the removal in OnRemove, so the handler does not outlive the view.
            addEventListener(GlobalEvent.JLZ_TIAOXI_SELECT_ROLE, roleEndHandler);
		}


        public override void OnRemove()
		{         
            removeEventListener(GlobalEvent.JLZ_TIAOXI_SELECT_ROLE, roleEndHandler);
		}

        public override int depth()
        {
            return 50;
        }

        /// <summary>
        /// 切换选中弟子
        /// </summary>
        /// <param name="evt"></param>
        private void roleEndHandler( GEvent evt )
        {
            RoleVO roleVo = evt.data as RoleVO;
            this.m_roleVo = roleVo;
            RefreshUi();
        }

        /// <summary>
        /// 服用丹药闭关
        /// </summary>
        /// <param name="obj"></param>
        private void EatDanyaoBiguan( GameObject obj )
        {
            // Passing 1 spends one pill and marks the retreat as pill-assisted.
            startBiGuan(1);
        }


        /// <summary>
        /// 不服用丹药闭关
        /// </summary>
        /// <param name="obj"></param>
        private void NoDanyaoBiguan( GameObject obj )
        {
            // Passing 0 spends nothing, and the pill flag passed on is false.
            startBiGuan(0);
        }


        /// <summary>
        /// 关闭UI
        /// </summary>
        /// <param name="obj"></param>
        private void OnClose( GameObject obj )
        {
            GameObject.Destroy(this.gameObject);
        }


        /// <summary>
        /// 打开概率详细信息
        /// </summary>
        /// <param name="go"></param>
        private void onglHelp( GameObject go )
        {
            InitGlDetail();
            objDic["obj_glShuomingPanel"].GetComponent<UIPanel>().alpha = 1;
        }


        /// <summary>
        /// 关闭概率详细信息
        /// </summary>
        /// <param name="btn"></param>
        private void closeGlShuoming( GameObject btn )
        {
            objDic["obj_glShuomingPanel"].GetComponent<UIPanel>().alpha = 0;
        }


        /// <summary>
        /// 打开获取丹药界面
        /// </summary>
        /// <param name="btn"></param>
        private void OpenItemFrom(GameObject btn)
        {
            ItemFromData fromData = new ItemFromData();
            //---获取调息丹
            fromData.m_itemVO = JServices.getTiaoxiYao(m_roleVo);
            // If the role has no pill item, no source popup opens.
            if(fromData.m_itemVO == null)
            {
                return;
            }
            // A fromIDs value of null, or a single 0, means no listed source, so the popup stays
            // closed.
            fromData.fromID = configModel.ItemFromCfgDic[fromData.m_itemVO.itemId].fromIDs;
            ///--功法暂无获取途径，固点击弹出tip为null时，不打开获取途径界面
            if (fromData.fromID == null || (fromData.fromID.Length == 1 && fromData.fromID[0] == 0))
            {
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, fromData));
        }


        /// <summary>
        /// 发起闭关
        /// </summary>
        /// <param name="danYaoNum"></param>
        private void startBiGuan( int danYaoNum )
        {
            // Looks up the pill for the selected role, removes danYaoNum of it, credits the
            // achievement with the same count, then starts the retreat with 1 as the first
            // argument and the tpGL from the last RefreshUi.
            ItemVO danyao = JServices.getTiaoxiYao(m_roleVo);
            _newItemService.ReduceItemByItemId(danyao.itemId, danYaoNum);
            //---消耗了丹药    
            AchievementService achievementService = ILRuntimeMVCS.MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
            achievementService.EatDanyaoAchievement(danyao.itemId,danYaoNum);
            JServices.Discipleretreat(1, m_roleVo, tpGL, danYaoNum != 0);
            string ms = "弟子闭关调息中";
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, ms);
            GameObject.Destroy(this.gameObject);
        }


        /// <summary>
        /// 初始化顶部弟子列表
        /// </summary>
        private void InitRoleList()
        {
            foreach (var item in roleList)
            {
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/jlz/TiaoxiSelectRoleItem"  , objDic["obj_grid"].transform, TiaoxiSelectRoleItem.NAME, item));
            }
            // Lays out the grid once, after every row has been requested.
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
        }


        /// <summary>
        /// 刷新概率 丹药Ui
        /// </summary>
        private void RefreshUi()
        {

            // Everything below depends on m_roleVo, so this runs only after a selection event.
            ItemVO danyao = JServices.getTiaoxiYao(m_roleVo);
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_danyao_icon"], danyao);
            objDic["obj_danyao_name"].GetComponent<UILabel>().text = danyao.name;
            danYaoTotalNum = _newItemService.GetCountByItemId( danyao.itemId);

            ///--计算出丹药加成后的概率
            tpGL = JServices.getTupoFinalGL(m_roleVo,0);


            string showGlStr = Utils.GetJingJieName(m_roleVo.jj+1);

            objDic["obj_lab_1"].GetComponent<UILabel>().text = "有         的概率突破至" + showGlStr + "境界";
            // Uses the same 50% threshold for the color tag as the in-retreat panel.
            if(tpGL >= 50)
            {
                objDic["obj_lab_2"].GetComponent<UILabel>().text = string.Format("[22EC6E]{0}%[-]", tpGL);
            }
            else
            {
                objDic["obj_lab_2"].GetComponent<UILabel>().text = string.Format("[D02B2B]{0}%[-]", tpGL);
            }
            
            if (danYaoTotalNum > 0)
            {
                objDic["obj_danyao_num"].GetComponent<UILabel>().text = string.Format("[22EC6E]{0}/1[-]", danYaoTotalNum);
            }
            else
            {
                objDic["obj_danyao_num"].GetComponent<UILabel>().text =string.Format("[D02B2B]{0}/1[-]", danYaoTotalNum);
            }
            // The pill button is shown only when at least one pill is held.
            objDic["obj_btn_fuyong"].SetActive(danYaoTotalNum>0?true: false);
            // The config time is scaled by 60 and cast to int for the label; for example, 30 gives
            // 1800.
            float tiaoxiTime = configModel.TupoVODic[m_roleVo.jj].time * 60;
            objDic["obj_time"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr((int)tiaoxiTime);

        }

        /// <summary>
        /// Splits tpGL into base, talent, wheel and pill shares with the same rules as
        /// TiaoXizhongUI; for example, shares 30, 20, 10 with tpGL 70 give 30, 20, 10 and a pill
        /// share of 10.
        /// </summary>
        private void InitGlDetail()
        {
            
            int[] glUp = JServices.getShowGl(m_roleVo,0);
            TupoVO tupo = configModel.TupoVODic[m_roleVo.jj];
            int glJichu = 0;
            int glTianfu = 0;
            int glQiyunzhuangpan = 0;
            int glDanyao = 0;

            if (glUp[0] <= tpGL)
            {
                glJichu = glUp[0];//---基础满了，等于基础值 
            }
            else
            {
                glJichu = tupo.realGLUp;//----不满等于基础现在多少
            }

            if (glUp[0] + glUp[1] <= tpGL)//---天赋满了
            {
                glTianfu = glUp[1];
            }
            else
            {
                glTianfu = tpGL - glJichu;
            }

            if (glUp[0] + glUp[1] + glUp[2] <= tpGL) //---气运满了
            {
                glQiyunzhuangpan = glUp[2];
            }
            else
            {
                glQiyunzhuangpan = tpGL - glJichu - glTianfu;
            }

            // Here the pill share is the leftover only when the player holds a pill; with none it
            // shows 0 even if tpGL exceeds the three shares.
            if (danYaoTotalNum != 0)  ///----丹药不为0
            {
                glDanyao = tpGL - glJichu - glTianfu -glQiyunzhuangpan;

            }
            objDic["obj_jichugl"].GetComponent<UILabel>().text = "基础概率：" + glJichu + "%";
            objDic["obj_tianfugl"].GetComponent<UILabel>().text = "天赋加成：" + glTianfu + "%";           
            objDic["obj_qiyunzhuanpangl"].GetComponent<UILabel>().text = "气运转盘：" + glQiyunzhuangpan + "%";           
            objDic["obj_danyaogl"].GetComponent<UILabel>().text = "丹药加成：" + glDanyao + "%";

        }
    }

}
