/*
 * Shows one production line of the Yaoyuan building: its icon and name, output per minute, stored
 * amount against capacity, assigned power on a slider, a lock mask and an expand button. init
 * takes the line from data as ProductionLineShowData and caches labels, models and services.
 * OnRegister registers with YaoyuanService and subscribes to global events, and OnRemove undoes
 * the same set. Most service callbacks and events redraw through setData, which reads everything
 * from yyModel keyed by showData.id. Slider drags go to yyService.setProPow, and its callback
 * setProPowHandler then does a lighter refresh.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using HotFix_XXGame.services;

/// <summary>
/// 制作界面
/// </summary>
/// 
namespace HotFix_XXGame.views
{
    /// <summary>
    /// Implements IYaoyuanBackHandlerToUI so YaoyuanService can call the handler methods below;
    /// each instance is bound to the single line id held in showData.
    /// </summary>
    public class YYshengchanUIView : MVCSView, IYaoyuanBackHandlerToUI
    {
        private UILabel itemNme;
        private UILabel M_ChucangUILabel;
        private UILabel M_maximumcapacity;
        private UILabel M_production;


        private YaoyuanModel yyModel;
        private RedPointModel _redPointModel;
        private ConfigModel configModel;
        private YaoyuanService yyService;
        private RedPointService _redPointService;

        /// <summary>
        /// Declared with new, so it hides the base NAME and identifies this view type.
        /// </summary>
        public static new string NAME = "YYshengchanUIView";

        private LvupNeedVO lvupNeedVO;

        private int lv;
        private float bl;
        /// <summary>
        /// Every model and config lookup in this view is keyed by showData.id, so each dictionary
        /// must hold an entry for that id; buildLvupUpdateHandler can replace this object.
        /// </summary>
        private ProductionLineShowData showData;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<YYshengchanUIView>();
        }

        public override void init()
        {
            // data must be a ProductionLineShowData; with the as cast, any other type leaves
            // showData null and the id lookups below fail.
            showData = data as ProductionLineShowData;
            itemNme = UIEventListener.Get(objDic["obj_Cailao_text"]).GetComponent<UILabel>();
            M_production = UIEventListener.Get(objDic["obj_minutes_num"]).GetComponent<UILabel>();
            M_ChucangUILabel = UIEventListener.Get(objDic["obj_currentchucun_text"]).GetComponent<UILabel>();
            M_maximumcapacity = UIEventListener.Get(objDic["obj_ronglang_text"]).GetComponent<UILabel>();
            yyModel = getModel(YaoyuanModel.NAME) as YaoyuanModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            yyService = getService(YaoyuanService.NAME) as YaoyuanService;

            // The background sprite comes from the config product table and the icon from the
            // model's proDic, so both sources need the id.
            objDic["obj_itemBg_big"].GetComponent<UISprite>().spriteName = configModel.YaoyuanProductsVODic[showData.id].pic;
            objDic["obj_icon"].GetComponent<UISprite>().spriteName = yyModel.proDic()[showData.id].pic;
            objDic["obj_shegnchanli_yifenpei"].GetComponent<UILabel>().text = yyModel.proPowDic[showData.id] + "";

            _redPointModel = (RedPointModel)getModel(RedPointModel.NAME);
            _redPointService = (RedPointService)getService(RedPointService.NAME);
            // The slider shows this line's share of total power; for example, 3 assigned out of a
            // proPow of 10 gives 0.3.
            float bl = yyModel.proPowDic[showData.id] / (float)yyModel.proPow;
            objDic["obj_shengchanliSlider"].GetComponent<UISlider>().value = bl;

            // Called directly with a null event, the same way the REFRESH_RED_POINT subscription
            // would call it.
            eventfindobj(null);
        }

        public override void OnRegister()
        {
            // Registration lets the service invoke the handler methods of this view; OnRemove must
            // call logout to match it.
            yyService.register(this);
            UIEventListener.Get(objDic["obj_brn_kuorong"]).onClick = OnKRBtn;
            EventDelegate.Add(objDic["obj_shengchanliSlider"].GetComponent<UISlider>().onChange, SliderChang);
            UIEventListener.Get(objDic["obj_thumb"]).onPress = obj_thumbBtn;
            UIEventListener.Get(objDic["obj_thumb"]).onDragEnd = PlayAudio;

            addEventListener(GlobalEvent.BUILD_LVUP_UPDATEVIEW, buildLvupUpdateHandler);
            addEventListener(GlobalEvent.CHANXIAN_KUORONG, LineUpHandler);
            addEventListener(GlobalEvent.GJG_JINGLIAN_UPDATE_NUM, UpdateNum);

            // Both handlers run on the same event; only RefreshRedPoint reads the event data.
            addEventListener(GlobalEvent.REFRESH_RED_POINT, eventfindobj);
            addEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }

        public override void OnRemove()
        {
            // Unsubscribes exactly what OnRegister added, so a removed view gets no more
            // callbacks.
            yyService.logout(this);
            removeEventListener(GlobalEvent.BUILD_LVUP_UPDATEVIEW, buildLvupUpdateHandler);
            removeEventListener(GlobalEvent.CHANXIAN_KUORONG, LineUpHandler);
            removeEventListener(GlobalEvent.GJG_JINGLIAN_UPDATE_NUM, UpdateNum);

            removeEventListener(GlobalEvent.REFRESH_RED_POINT, eventfindobj);
            removeEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }
        private void obj_thumbBtn(GameObject go, bool isDown)
        {
            // Acts only on release of the thumb: it removes the guide UI with id 28 and dispatches
            // guide step 29.
            if (isDown == false)
            {
                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 28);
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29));
            }
        }
        private void UpdateNum(GEvent obj)
        {
            setData();
        }
        public void buildLvupUpdateHandler(GEvent evt)
        {
            var tData = evt.data as ProductionLineShowData;
            // The event reaches every line view; only the view whose id matches takes the new
            // data, redraws and moves to its childIndex among its siblings.
            if (tData.id == showData.id)
            {
                showData = tData;
                setData();
                transform.SetSiblingIndex(showData.childIndex);
            }
        }
        //手指产线扩容
        public void LineUpHandler(GEvent evt)
        {
            SendLineUpData tData = (SendLineUpData)evt.data;
            // Expansion events are shared by several buildings, so this handler ignores other
            // buildings and other line ids.
            if (tData.lineBuild != LineBuild.Yaoyuan)
            {
                return;
            }
            if (tData.chanxianId != showData.id)
            {
                return;
            }
            // fangshi values 0 and 1 pass through to whLvup unchanged; any other value is sent as
            // 2.
            var state = tData.fangshi;
            if (state == 0)
            {
                yyService.whLvup(tData.chanxianId, 0);
            }
            else if (state == 1)
            {
                yyService.whLvup(tData.chanxianId, 1);
            }
            else
            {
                yyService.whLvup(tData.chanxianId, 2);
            }
            // Shows the upgrade effect and plays Spine animation "1" once on track 0; ClearTrack
            // first restarts it from the beginning, and spineComplete hides the object when it
            // ends.
            objDic["obj_UpAni"].SetActive(true);
            var item = objDic["obj_UpAni"].GetComponent<Spine.Unity.SkeletonAnimation>();
            item.state.ClearTrack(0);
            item.state.SetAnimation(0, "1", false).Complete += spineComplete;
        }

        //制作力slider进度条值改变
        public void SliderChang()
        {
            // The upper limit is this line's current power plus the unassigned power proPowLess.
            // Example: proPow 10, line has 3, proPowLess 2 gives tMaxBL 0.5, so a drag to 0.8 is
            // clamped to 0.5.
            var bl = UIProgressBar.current.value;
            float tMaxBL = (yyModel.proPowDic[showData.id] + yyModel.proPowLess) / (float)yyModel.proPow;
            if (bl > tMaxBL)
            {
                bl = tMaxBL;

            }
            // Rounds the ratio to a whole power number (0.5 × 10 gives 5), sends that absolute
            // value to the service, then snaps the slider to num/proPow so it sits on whole steps.
            var num = (int)Mathf.Round(bl * (float)yyModel.proPow);
            yyService.setProPow(showData.id, num);
            objDic["obj_shengchanliSlider"].GetComponent<UISlider>().value = num / (float)yyModel.proPow;
        }
        //滑动块滑动按钮
        private void PlayAudio(GameObject go)
        {
            // Bound to onDragEnd of the thumb, so the sound plays once when a drag finishes.
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSLIDERDRAG);
        }
        /// <summary>
        /// 扩容
        /// </summary>
        /// <param name="go"></param>
        private void OnKRBtn(GameObject go)
        {
            // needWhLvup returning null is taken to mean there is no next level, so a toast is
            // shown instead of the dialog.
            if (!IsCanKuorong())
            {

                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "已是最高等级 ");
                return;
            }
            // Tags the shared data with this building before passing it to the expansion dialog
            // prefab.
            showData.lineType = LineBuild.Yaoyuan;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/gjg/ProductLineDilatationUI", uiCanvas.transform, ProductLineDilatationUI.NAME, showData));
        }
        /// <summary>
        /// 判断是否能扩容
        /// </summary>
        private bool IsCanKuorong()
        {
            // Also stores the requirement in the lvupNeedVO field.
            lvupNeedVO = yyModel.needWhLvup(showData.id);
            if (lvupNeedVO == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// capacity每分钟产量,每分钟数量
        /// </summary>
        private void SetDataTest()
        {
            // A lighter refresh used after power changes. A masked line shows its stored amount
            // over 0, in red once num reaches proFullDic. An open line updates only its per-minute
            // rate, using getProNum with false only when firstRole is null and isHasRole is false.
            if (showData.isShow)
            {
                if (yyModel.proDic()[showData.id].num >= yyModel.proFullDic[showData.id])
                {
                    M_ChucangUILabel.text = yyModel.proDic()[showData.id].num + "/[ff0000]" + 0 + "[-]";
                }
                else
                {
                    M_ChucangUILabel.text = yyModel.proDic()[showData.id].num + "/" + 0;
                }
                maxNum = yyModel.proPow;
            }
            else
            {
                if (yyModel.firstRole == null && yyModel.isHasRole() == false)
                {
                    M_production.text = yyModel.getProNum(showData.id, false) + "/分钟";
                }
                else
                {
                    M_production.text = yyModel.getProNum(showData.id, true) + "/分钟";
                }
            }
        }

        /// <summary>
        /// Starts at 10 and is overwritten with yyModel.proPow on each setData pass.
        /// </summary>
        private float maxNum = 10;
        private void setData()
        {
            // Puts the expand button back into its enabled sprite set on every redraw.
            objDic["obj_shengchanliSlider"].GetComponent<UISlider>().value = (float)yyModel.proPowDic[showData.id] / (float)yyModel.proPow;
            objDic["obj_brn_kuorong"].GetComponent<BoxCollider>().enabled = true;
            objDic["obj_brn_kuorong"].GetComponent<UISprite>().spriteName = "btn_1_kr";
            objDic["obj_brn_kuorong"].GetComponent<UIButton>().normalSprite = "btn_1_kr";
            objDic["obj_brn_kuorong"].GetComponent<UIButton>().pressedSprite = "btn_1_kr_a";
            // When isShow is true the mask covers the line, its label gives the required build_lv
            // in Chinese numerals, the rate reads 0 and capacity reads 0.
            objDic["obj_mask"].SetActive(showData.isShow);
            if (showData.isShow)
            {
                objDic["obj_mask_lable"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(configModel.YaoyuanProductsVODic[showData.id].build_lv) + "级解锁";

                itemNme.text = configModel.YaoyuanProductsVODic[showData.id].name;
                lv = yyModel.whLvDic[showData.id];
                M_production.text = 0 + "/分钟";
                M_ChucangUILabel.text = (yyModel.proDic()[showData.id].num) + "/" + 0;
                if (yyModel.proDic()[showData.id].num >= yyModel.proFullDic[showData.id])
                {
                    M_ChucangUILabel.text = yyModel.proDic()[showData.id].num + "/[ff0000]" + 0 + "[-]";
                }
                else
                {
                    M_ChucangUILabel.text = yyModel.proDic()[showData.id].num + "/" + 0;
                }
                maxNum = yyModel.proPow;
            }
            else
            {
                itemNme.text = configModel.YaoyuanProductsVODic[showData.id].name;
                lv = yyModel.whLvDic[showData.id];
                // The per-minute rate uses the same rule as SetDataTest.
                if (yyModel.firstRole == null && yyModel.isHasRole() == false)
                {
                    M_production.text = yyModel.getProNum(showData.id, false) + "/分钟";
                }
                else
                {
                    M_production.text = yyModel.getProNum(showData.id, true) + "/分钟";
                }
                // Full means num is at or above proFullDic. The capacity turns red, and a red
                // point is added when capacity is positive. If the pro_lv for the current whLv
                // level is 30 or more, the red point is removed again and the text returns to
                // plain.
                if (yyModel.proDic()[showData.id].num >= yyModel.proFullDic[showData.id])
                {
                    M_ChucangUILabel.text = yyModel.proDic()[showData.id].num + "/[ff0000]" + yyModel.proFullDic[showData.id] + "[-]";

                    if (yyModel.proFullDic[showData.id] > 0)
                    {
                        DebugTest.Print(string.Format("药园增加红点,{0}", showData.id));
                        _redPointService.AddRedPoint(RedPointType.YY, showData.id.ToString());
                    }
                    // The config is indexed first by line id and then by the line's current whLv
                    // from whLvDic.
                    if (configModel.YaoyuanWhLvupVODicDic[showData.id][yyModel.whLvDic[showData.id]].pro_lv >= 30)
                    {
                        DebugTest.Print(string.Format("药园删除红点,{0}", showData.id));
                        _redPointService.RemoveRedPoint(RedPointType.YY, showData.id);
                        M_ChucangUILabel.text = yyModel.proDic()[showData.id].num + "/" + yyModel.proFullDic[showData.id];
                    }
                }
                else
                {
                    // Not full: plain text, and any red point for this line is removed when
                    // capacity is positive.
                    M_ChucangUILabel.text = (yyModel.proDic()[showData.id].num) + "/" + yyModel.proFullDic[showData.id];
                    if (yyModel.proFullDic[showData.id] > 0)
                    {
                        DebugTest.Print(string.Format("药园删除红点,{0}", showData.id));
                        _redPointService.RemoveRedPoint(RedPointType.YY, showData.id);
                    }
                }
                maxNum = yyModel.proPow;

            }
        }

        /// <summary>
        /// These service callbacks ignore their arguments and redraw from yyModel, which holds the
        /// same data.
        /// </summary>
        public void buildLvupHandler(int lv, int proPow, int proPowless, Dictionary<int, bool> openLineDic)
        {
            setData();
        }

        public void firstRoleHandler(RoleVO firstRole, float add)
        {
            setData();
        }

        public void inRoleHandler(Dictionary<int, RoleVO> inRoleDic, float add)
        {
            setData();
        }

        public void proCompHandler(Dictionary<int, int> proDic, Dictionary<int, int> proFullDic)
        {
            setData();
        }

        /// <summary>
        /// Only the assigned-power label and SetDataTest are refreshed, so the button and mask keep
        /// their state.
        /// </summary>
        public void setProPowHandler(int proPow, int proPowLess, Dictionary<int, int> proPowDic)
        {
            objDic["obj_shegnchanli_yifenpei"].GetComponent<UILabel>().text = yyModel.proPowDic[showData.id] + "";
            SetDataTest();
        }

        public void whLvupHandler(Dictionary<int, int> whLvDic, Dictionary<int, int> proDic, Dictionary<int, int> proFullDic)
        {
            setData();
        }

        public override int depth()
        {
            return 2;
        }

        /// <summary>
        /// 红点特效
        /// </summary>
        /// <param name="evt"></param>
        private void eventfindobj(GEvent evt)
        {
            // Builds a Fundchld from the line id and the expand button.
            GameObject kuorongBtn = objDic["obj_brn_kuorong"];
            Fundchld fundchld = new Fundchld();
            fundchld.id = showData.id;
            fundchld.go = kuorongBtn;
        }

        protected override void ShowRedPoint()
        {
            // Keys are matched by the YY prefix, and the part after the first '_' must equal the
            // line id. This method only switches the dot on; hiding it is done in RefreshRedPoint.
            var items = _redPointModel.CurRedPointDatas;
            foreach (var item in items)
            {
                if (item.Key.StartsWith(RedPointType.YY.ToString()))
                {
                    var strs = item.Key.Split('_');
                    if (strs.Length >= 2 && strs[1] == showData.id.ToString())
                    {
                        objDic["obj_redPoint"].SetActive(true);
                    }
                }
            }
        }

        private void RefreshRedPoint(GEvent obj)
        {
            // Events without data are ignored; otherwise data must be a RedPointUtil.
            if (obj == null || obj.data == null)
            {
                return;
            }
            var item = (RedPointUtil)obj.data;
            var id = item.RedPointData.Id;
            if (!item.RedPointData.Id.StartsWith(RedPointType.YY.ToString()))
            {
                return;
            }

            var strs = id.Split('_');

            // The dot follows IsShow, so the same event can show or hide it for the matching line.
            if (strs[1] == showData.id.ToString())
            {
                objDic["obj_redPoint"].SetActive(item.IsShow);
            }
        }

        private void spineComplete(Spine.TrackEntry trackEntry)
        {
            // Hides the upgrade effect again once its single play has finished.
            objDic["obj_UpAni"].SetActive(false);
        }
        public void nextProTimeHandler(int time)
        {

        }
    }
}
