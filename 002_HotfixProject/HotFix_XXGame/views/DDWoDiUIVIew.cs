/*
 * Shows the panel for one role working undercover in another sect: name, sect, post, standing, the
 * gt, gf and turn-over success rates, and up to three entries each from the sect's resArr, gtArr
 * and gfArr. Each action follows a popup chain. A confirmation popup's callback opens a progress
 * popup, and that popup's sureB calls WodiCaozuo on DDWoDiService with a type code: 1 for gt, 2
 * for gf, 3 for turn over. The service reports back through the IWoDiBackHandlerToUI methods, and
 * the WODI_OPCD_END event refreshes the panel. The steal and turn-over buttons are refused while
 * both cooldown fields of the role are nonzero.
 */
using ILRuntimeMVCS;
using System.Collections.Generic;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using HotFix_XXGame.views.dadian;

namespace HotFix_XXGame.views
{
    // 返回UI接口
    public class DDWoDiUIVIew : MVCSView, IWoDiBackHandlerToUI

    {

        public static string NAME = "DDWoDiUIVIew";

        private DDWoDiService m_wodiService;

        private ConfigModel m_configModel;

        private GameModel m_gameModel;

        private DaDianModel m_ddModel;

        private NewRoleModel _newRoleModel;
        /// <summary>
        /// The role this panel is about. Every cooldown check and service call reads it, and
        /// wodiOpCDEnd matches incoming events against its DBId.
        /// </summary>
        private RoleVO m_roleVO;
        public override void addComponent(GameObject obj)

        {

            obj.AddComponent<DDWoDiUIVIew>();

        }

        public override void init()

        {
            // The creator passes the role as the view data. Nothing else sets m_roleVO, so it must
            // be a RoleVO for the rest of the view to work.
            m_roleVO = data as RoleVO;

            m_wodiService = getService(DDWoDiService.NAME) as DDWoDiService;

            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;

            m_gameModel = getModel(GameModel.NAME) as GameModel;

            m_ddModel = getModel(DaDianModel.NAME) as DaDianModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            // updateUI runs here, before OnRegister. It uses only the service and models fetched
            // just above.
            updateUI();

        }



        /// <summary>
        /// Uses m_wodiService resolved in init. It hands this view to the service as the
        /// IWoDiBackHandlerToUI target, wires the buttons and starts listening for WODI_OPCD_END.
        /// </summary>
        public override void OnRegister()

        {
            //注册服务 返回UI
            m_wodiService.registerUI(this);

            //添加控制器
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;

            UIEventListener.Get(objDic["obj_tip"]).onClick = onTip;

            UIEventListener.Get(objDic["obj_btn_zhaohui"]).onClick = onZhaohui;

            UIEventListener.Get(objDic["obj_btn_res"]).onClick = onStealZiYuan;

            UIEventListener.Get(objDic["obj_btn_gt"]).onClick = onStealGongti;

            UIEventListener.Get(objDic["obj_btn_gf"]).onClick = onStealGongfa;

            UIEventListener.Get(objDic["obj_btn_cf"]).onClick = onCefan;

            // All three "more" buttons share onMore, which tells them apart by GameObject name.
            // Renaming those objects changes which list is built.
            UIEventListener.Get(objDic["obj_btn_more_res"]).onClick = onMore;

            UIEventListener.Get(objDic["obj_btn_more_gt"]).onClick = onMore;

            UIEventListener.Get(objDic["obj_btn_more_gf"]).onClick = onMore;

            //添加监听
            addEventListener(GlobalEvent.WODI_OPCD_END, wodiOpCDEnd);

        }

        /// <summary>
        /// Mirrors OnRegister so that the service registration and the event listener are released
        /// together with the view.
        /// </summary>
        public override void OnRemove()

        {
            //删除服务 返回UI
            m_wodiService.logoutUI(this);

            //移除监听
            removeEventListener(GlobalEvent.WODI_OPCD_END, wodiOpCDEnd);



        }

        public override int depth() => 15;

        /// <summary>
        /// Refreshes the cooldown label each time the framework calls gameUpdate.
        /// </summary>
        protected override void gameUpdate()
        {
            showCountdown();
        }

        #region 接口实现

        // 卧底操作结果
        public void wodiOperateHandler(WoDiEndData woDiEndData)
        {

            // The end-result popup is requested before the branches. It is dispatched whether this
            // panel then refreshes, only resets its buttons, or destroys itself.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/dadian/DDWoDiEndUI", uiCanvas.transform, DDWoDiEndUIView.NAME, woDiEndData));


            if (woDiEndData.isSuccess)
            {
                updateUI();

            }

            else
            {
                // failType 0 keeps the panel and only re-evaluates the cooldown display. Any other
                // failType closes the panel.
                if (woDiEndData.failType == 0)
                {
                    setBtnEnabled();
                }
                else
                {
                    GameObject.Destroy(this.gameObject);
                }
               
            }

        }

        // 召回结果
        public void zhaoHuiHandler()
        {
            GameObject.Destroy(this.gameObject);
        }
        // 开始卧底
        public void startWoDiHandler(bool isSuccess, string msg = "")
        {
            

        }

        #endregion



        #region 监听方法

        /// <summary>
        /// 监听操作倒计时结束刷新UI
        /// </summary>
        /// <param name="gEvent"></param>
        private void wodiOpCDEnd(GEvent gEvent)
        {
            // Events without data are ignored. Other undercover roles raise the same event, so
            // only an event whose role has this panel's DBId triggers a refresh.
            if (gEvent.data == null) return;

            var roleVOData = gEvent.data as RoleVO;

            if (roleVOData.DBId == m_roleVO.DBId)
            {
                updateUI();
            }
        }

        #endregion



        #region 点击事件
        private void onClose(GameObject btn)

        {
            GameObject.Destroy(this.gameObject);
        }

        private void onTip(GameObject btn)

        {
            // The nine help strings are joined with a blank line between each and shown as a
            // single tip.
            string tip1 = getLanguage("WODIXINGDONGHELP1");
            string tip2 = getLanguage("WODIXINGDONGHELP2");
            string tip3 = getLanguage("WODIXINGDONGHELP3");
            string tip4 = getLanguage("WODIXINGDONGHELP4");
            string tip5 = getLanguage("WODIXINGDONGHELP5");
            string tip6 = getLanguage("WODIXINGDONGHELP6");
            string tip7 = getLanguage("WODIXINGDONGHELP7");
            string tip8 = getLanguage("WODIXINGDONGHELP8");
            string tip9 = getLanguage("WODIXINGDONGHELP9");
            string str = tip1 + "\n\n" + tip2 + "\n\n" + tip3 + "\n\n" + tip4 + "\n\n" + tip5 + "\n\n" + tip6 + "\n\n" + tip7 + "\n\n" + tip8 + "\n\n" + tip9;

            dispatchEvent(GlobalEvent.SHOW_TIP_MSG, str);

        }
        /// <summary>
        /// 偷盗资源
        /// </summary>
        /// <param name="btn"></param>
        private void onStealZiYuan(GameObject btn)

        {

            // A role counts as cooling down when both wodiCaoZuoTime and wodiCaoZuoCD are nonzero.
            // The same test guards gt, gf and turn over, and it drives setBtnEnabled and
            // showCountdown.
            if (m_roleVO.wodiCaoZuoTime != 0 && m_roleVO.wodiCaoZuoCD != 0)

            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "冷却中，暂时无法行动.");
                return;

            }
            // Unlike the gt and gf steals, no success rate is shown here. The selection popup gets
            // the sect's full resArr together with the role.
            DDWodiStealSelectResData data = new DDWodiStealSelectResData();

            // MPVODic must contain wodiMenPaiId; a missing key throws KeyNotFoundException.
            // updateUI and onMore do the same lookup.
            MenPaiVO wdMP = m_ddModel.MPVODic[m_roleVO.wodiMenPaiId];

            data.resItemid = wdMP.resArr;

            data.roleVO = m_roleVO;

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/piandian/DDWodiStealSelectResUI", uiCanvas.transform, DDWodiStealSelectResUI.NAME, data));

        }
        //偷功体
        private void onStealGongti(GameObject btn)

        {

            if (m_roleVO.wodiCaoZuoTime != 0 && m_roleVO.wodiCaoZuoCD != 0)

            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "冷却中，暂时无法行动.");
                return;
            }

            // Type 1 is the gt rate. (int)(RandNum + 0.5) rounds half up for display, so 37.5
            // shows as 38 and 37.4 as 37.
            float RandNum = m_wodiService.GetStealZiYuanSuccGL(m_roleVO, 1);

            WodiActionConfirmationData data = new WodiActionConfirmationData();

            data.popupDes = "[ffebc6]偷取功体的概率为[-]" + "[ff0000]" + (int)(RandNum + 0.5) + "%[-]" + "[ffebc6],一旦偷取,卧底身份可能会暴露,是否确定偷取？[-]";

            // Confirming runs StealGtPress, which opens the second popup. No cancel callback is
            // supplied.
            data.sureCB = StealGtPress;

            data.cancelCB = null;

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/piandian/WodiActionConfirmationUI", uiCanvas.transform, WodiActionConfirmationUIView.NAME, data));

        }
        //偷盗功体实例  回调
        public void StealGtPress(object obj)

        {

            // Second step of the gt chain. The process popup shows the four lines, and its sureB
            // finally calls WodiCaozuo with type 1.
            WodiActionProcessData data = new WodiActionProcessData();

            data.sureB = (o) => { m_wodiService.WodiCaozuo(m_roleVO, 1); };

            data.strList.Add("正在绕过守卫……");

            data.strList.Add("正在潜入副殿……");

            data.strList.Add("正在挑选法诀书……");

            data.strList.Add("正在逃离现场……");

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/piandian/WodiActionProcessUI", uiCanvas.transform, WodiActionProcessUIView.NAME, data));
        }
        //偷盗功法
        private void onStealGongfa(GameObject btn)

        {


            if (m_roleVO.wodiCaoZuoTime != 0 && m_roleVO.wodiCaoZuoCD != 0)

            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "冷却中，暂时无法行动.");
                return;
            }

            // Same flow as gt, with type 2 for both the displayed rate and the later WodiCaozuo
            // call.
            float RandNum = m_wodiService.GetStealZiYuanSuccGL(m_roleVO, 2);

            WodiActionConfirmationData data = new WodiActionConfirmationData();

            data.popupDes = "[ffebc6]偷取功法的概率为[-]" + "[ff0000]" + (int)(RandNum + 0.5) + "%[-]" + "[ffebc6],一旦偷取,卧底身份可能会暴露,是否确定偷取？[-]";

            data.sureCB = StealFajuePress;

            data.cancelCB = null;

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/piandian/WodiActionConfirmationUI", uiCanvas.transform, WodiActionConfirmationUIView.NAME, data));
        }
        //偷盗法诀实例  回调
        public void StealFajuePress(object obj)

        {
            WodiActionProcessData data = new WodiActionProcessData();

            // Type 2 is sent here. The progress lines are the same as in the gt chain.
            data.sureB = (o) => { m_wodiService.WodiCaozuo(m_roleVO, 2); };

            data.strList.Add("正在绕过守卫……");

            data.strList.Add("正在潜入副殿……");

            data.strList.Add("正在挑选法诀书……");

            data.strList.Add("正在逃离现场……");

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/piandian/WodiActionProcessUI", uiCanvas.transform, WodiActionProcessUIView.NAME, data));
        }
        //策反
        private void onCefan(GameObject btn)

        {

            if (m_roleVO.wodiCaoZuoTime != 0 && m_roleVO.wodiCaoZuoCD != 0)

            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "冷却中，暂时无法行动.");
                return;
            }

            // A successful turn-over brings a disciple back, so it is refused once DDRoles already
            // holds MaxRoleNum roles, for example 20 of 20.
            if (_newRoleModel.DDRoles.Count >= m_ddModel.MaxRoleNum)
            {
                string text = "弟子已达到上限，无法策反弟子。";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, text);
                return;
            }

            //更新策反成功概率 
            float RandNum = m_wodiService.GetStealZiYuanSuccGL(m_roleVO, 3);

            WodiActionConfirmationData data = new WodiActionConfirmationData();

            data.popupDes = "[ffebc6]策反成功,可带回该门派弟子，并自带本门功体功法,策反成功概率为[-]" + "[ff0000]" + (int)(RandNum + 0.5) + "%[-]" + "[ffebc6],但若策反失败,卧底可能会暴露，是否确定策反？[-]";

            data.sureCB = CefanPress;

            data.cancelCB = null;

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/piandian/WodiActionConfirmationUI", uiCanvas.transform, WodiActionConfirmationUIView.NAME, data));
        }
        //策反实例
        public void CefanPress(object obj)

        {

            WodiActionProcessData data = new WodiActionProcessData();

            // Type 3 is sent only after both the confirmation and the process popups are accepted.
            data.sureB = (o) => { m_wodiService.WodiCaozuo(m_roleVO, 3); };

            data.strList.Add("正在私下约见……");

            data.strList.Add("正在探听对方的态度……");

            data.strList.Add("正在评估策反的风险……");

            data.strList.Add("正在试图说服对方……");

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/piandian/WodiActionProcessUI", uiCanvas.transform, WodiActionProcessUIView.NAME, data));
        }
        //召回
        private void onZhaohui(GameObject btn)

        {

            // Recall is not gated by the cooldown. Confirming calls ZhaoHui, and zhaoHuiHandler
            // destroys this panel.
            ConfirmPopupData data = new ConfirmPopupData();

            data.popupDes = "召回后,该弟子将无法再次卧底该门派,重新派送卧底要从基层做起,是否确定召回该弟子？";

            data.cancleBtnDes = "放弃";

            data.sureBtnDes = "确定";

            data.sureCB = (o) =>   { m_wodiService.ZhaoHui(m_roleVO); };

            data.cancelCB = null;

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, data));

        }

        /*显示更多*/
        private void onMore(GameObject btn)
        {
            // Builds the full list for the tapped button, whereas the grids stop at three. _type
            // is 3 for resources, 1 for gt and 2 for gf. Resources use the id directly, while gt
            // and gf entries take _id from the item's gtId or gfId.
            MenPaiVO wdMP = m_ddModel.MPVODic[m_roleVO.wodiMenPaiId];
            var _list = new List<DDMPResData>(); ;
            // A button name matching none of the three leaves the list empty, and the popup still
            // opens with it.
            if ("obj_btn_more_res" == btn.name)
            {
                foreach (var item in wdMP.resArr)
                {
                    var resItem = new DDMPResData();
                    resItem._type = 3;
                    resItem._id = item;
                    resItem.item = m_configModel.ItemVODic[item];
                    _list.Add(resItem);
                }


            }
            else if ("obj_btn_more_gt" == btn.name)
            {
                foreach (var item in wdMP.gtArr)
                {
                    var resItem = new DDMPResData();
                    resItem._type = 1;
                    resItem._id = m_configModel.ItemVODic[item].gtId;
                    resItem.item = m_configModel.ItemVODic[item];
                    _list.Add(resItem);
                }

            }
            else if ("obj_btn_more_gf" == btn.name)
            {
                foreach (var item in wdMP.gfArr)
                {
                    var resItem = new DDMPResData();
                    resItem._type = 2;
                    resItem._id = m_configModel.ItemVODic[item].gfId;
                    resItem.item = m_configModel.ItemVODic[item];
                    _list.Add(resItem);
                }
            }

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/dadian/DDResMoreUI", uiCanvas.transform, DDResMoreUIView.NAME, _list));
        }

        #endregion
        /// <summary>
        /// Called from init, after a successful operation and when this role's cooldown ends. It
        /// rebuilds labels, rates, button state and all three grids from current model data.
        /// </summary>
        private void updateUI()
        {
            //更新面板
            objDic["obj_label_roleName"].GetComponent<UILabel>().text = m_roleVO.name;

            ChangeAtlasAndSprite.ChangeRoleIconYuan(objDic["obj_sp_roleHead"], m_roleVO);

            objDic["obj_label_menpai"].GetComponent<UILabel>().text = "【" + m_ddModel.MPVODic[m_roleVO.wodiMenPaiId].mpName + "】";

            objDic["obj_label_zhiwei"].GetComponent<UILabel>().text = Utils.GetZhiweiChName(m_roleVO.wodiZhiwei);

            objDic["obj_label_mpGX"].GetComponent<UILabel>().text = m_configModel.GetRSCHName(m_ddModel.MPVODic[m_roleVO.wodiMenPaiId].curRs);

            //计算偷盗功体成功率

            float StealGtGL = m_wodiService.GetStealZiYuanSuccGL(m_roleVO, 1);
            // The three rates use the same half-up rounding as the confirmation texts, so panel
            // and popup show the same number.
            objDic["obj_gl_gt"].GetComponent<UILabel>().text = (int)(StealGtGL + 0.5) + "%";

            //计算偷盗功法成率
            float StealGfGL = m_wodiService.GetStealZiYuanSuccGL(m_roleVO, 2);
            objDic["obj_gl_gf"].GetComponent<UILabel>().text = (int)(StealGfGL + 0.5) + "%";

            //计算偷盗策反成功率成率
            float StealCfGL = m_wodiService.GetStealZiYuanSuccGL(m_roleVO, 3);

            objDic["obj_gl_cf"].GetComponent<UILabel>().text = (int)(StealCfGL + 0.5) + "%";


            //按钮状态
            setBtnEnabled();
            MenPaiVO wdMP = m_ddModel.MPVODic[m_roleVO.wodiMenPaiId];
            // The "more" buttons appear only when a list has more than three entries, matching the
            // grid cap. For example, 5 resources show 3 in the grid plus an active button.
            objDic["obj_btn_more_res"].SetActive(wdMP.resArr.Length > 3);
            objDic["obj_btn_more_gt"].SetActive(wdMP.gtArr.Length > 3);
            objDic["obj_btn_more_gf"].SetActive(wdMP.gfArr.Length > 3);
            //资源

            showMPRES(wdMP);
            showMPGT(wdMP);
            showMPGF(wdMP);

        }
        /// <summary>
        /// 设置按钮状态
        /// </summary>
        private void setBtnEnabled()
        {


            // Both branches assign the same sprites. Only the visibility of obj_opCD and
            // obj_label_cd follows the cooldown state.
            if (m_roleVO.wodiCaoZuoTime != 0 && m_roleVO.wodiCaoZuoCD != 0)
            {
                objDic["obj_opCD"].SetActive(true);
                objDic["obj_label_cd"].SetActive(true);

                objDic["obj_btn_res"].GetComponent<UIButton>().normalSprite = "btn_1_xd";
                objDic["obj_btn_gt"].GetComponent<UIButton>().normalSprite = "btn_1_xd";
                objDic["obj_btn_gf"].GetComponent<UIButton>().normalSprite = "btn_1_xd";
                objDic["obj_btn_cf"].GetComponent<UIButton>().normalSprite = "btn_1_xd";
                objDic["obj_btn_res"].GetComponent<UIButton>().pressedSprite = "btn_1_xd_a";
                objDic["obj_btn_gt"].GetComponent<UIButton>().pressedSprite = "btn_1_xd_a";
                objDic["obj_btn_gf"].GetComponent<UIButton>().pressedSprite = "btn_1_xd_a";
                objDic["obj_btn_cf"].GetComponent<UIButton>().pressedSprite = "btn_1_xd_a";
                objDic["obj_btn_res"].GetComponent<UISprite>().spriteName = "btn_1_xd";
                objDic["obj_btn_gt"].GetComponent<UISprite>().spriteName = "btn_1_xd";
                objDic["obj_btn_gf"].GetComponent<UISprite>().spriteName = "btn_1_xd";
                objDic["obj_btn_cf"].GetComponent<UISprite>().spriteName = "btn_1_xd";
            }

            else
            {
                objDic["obj_opCD"].SetActive(false);
                objDic["obj_label_cd"].SetActive(false);
                objDic["obj_btn_res"].GetComponent<UIButton>().normalSprite = "btn_1_xd";
                objDic["obj_btn_gt"].GetComponent<UIButton>().normalSprite = "btn_1_xd";
                objDic["obj_btn_gf"].GetComponent<UIButton>().normalSprite = "btn_1_xd";
                objDic["obj_btn_cf"].GetComponent<UIButton>().normalSprite = "btn_1_xd";
                objDic["obj_btn_res"].GetComponent<UIButton>().pressedSprite = "btn_1_xd_a";
                objDic["obj_btn_gt"].GetComponent<UIButton>().pressedSprite = "btn_1_xd_a";
                objDic["obj_btn_gf"].GetComponent<UIButton>().pressedSprite = "btn_1_xd_a";
                objDic["obj_btn_cf"].GetComponent<UIButton>().pressedSprite = "btn_1_xd_a";
                objDic["obj_btn_res"].GetComponent<UISprite>().spriteName = "btn_1_xd";
                objDic["obj_btn_gt"].GetComponent<UISprite>().spriteName = "btn_1_xd";
                objDic["obj_btn_gf"].GetComponent<UISprite>().spriteName = "btn_1_xd";
                objDic["obj_btn_cf"].GetComponent<UISprite>().spriteName = "btn_1_xd";
            }
        }
        /// <summary>
        /// 显示门派资源
        /// </summary>
        /// <param name="wdMP"></param>
        private void showMPRES(MenPaiVO wdMP)
        {
            var num = 0;
            var grid = objDic["obj_grid_res"].transform;


            // Old children are cleared first so that repeated updateUI calls do not stack items in
            // the grid.
            NGUITools.DestroyChildren(grid);

            foreach (var id in wdMP.resArr)
            {
                num++;
                var resItem = new DDMPResData();
                resItem._type = 3;
                resItem._id = id;
                resItem.item = m_configModel.ItemVODic[id];
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/piandian/DDMPResItem", grid, DDMPResItem.NAME, resItem));
                // num is incremented before the check, so the break fires right after the third
                // item is requested, capping the grid at three.
                if (num >= 3) { break; }


            }
            grid.GetComponent<UIGrid>().Reposition();
        }
        /// <summary>
        /// 显示门派功体
        /// </summary>
        /// <param name="wdMP"></param>
        private void showMPGT(MenPaiVO wdMP)
        {
            var num = 0;
            var grid = objDic["obj_grid_gt"].transform;
            NGUITools.DestroyChildren(grid);
            foreach (var id in wdMP.gtArr)
            {
                num++;
                var resItem = new DDMPResData();
                resItem._type = 1;
                // gt entries take _id from the item's gtId, while the item itself is still looked
                // up by the raw id from gtArr.
                resItem._id = m_configModel.ItemVODic[id].gtId;
                resItem.item = m_configModel.ItemVODic[id];
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/piandian/DDMPResItem", grid, DDMPResItem.NAME, resItem));
                if (num >= 3) { break; }
            }
            grid.GetComponent<UIGrid>().Reposition();
        }
        /// <summary>
        /// 显示门派功法
        /// </summary>
        /// <param name="wdMP"></param>
        private void showMPGF(MenPaiVO wdMP)
        {
            var num = 0;
            var grid = objDic["obj_grid_gf"].transform;
            NGUITools.DestroyChildren(grid);
            foreach (var id in wdMP.gfArr)
            {
                num++;
                var resItem = new DDMPResData();
                resItem._type = 2;
                // gf entries take _id from the item's gfId, mirroring showMPGT.
                resItem._id = m_configModel.ItemVODic[id].gfId;
                resItem.item = m_configModel.ItemVODic[id];
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/piandian/DDMPResItem", grid, DDMPResItem.NAME, resItem));
                if (num >= 3) { break; }
            }
            grid.GetComponent<UIGrid>().Reposition();
        }

        private void showCountdown()

        {
            // The label is written only while workType is 100 and both cooldown fields are
            // nonzero.
            if (m_roleVO.workType == 100 && m_roleVO.wodiCaoZuoTime != 0 && m_roleVO.wodiCaoZuoCD != 0)
            {
                // wodiCaoZuoCD is scaled by 3600 and added to wodiCaoZuoTime to get the end time.
                // For example, time 10000, CD 2 and server time 15000 give 10000 + 7200 - 15000 =
                // 2200.
                int timeNum = m_roleVO.wodiCaoZuoTime + m_roleVO.wodiCaoZuoCD * 3600 - (int)m_gameModel.serverTime;
                // A negative remainder leaves the previous text in place, so the label never shows
                // a negative time.
                if (timeNum >= 0)
                    objDic["obj_label_cd"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(timeNum);

            }

        }

    }
}
