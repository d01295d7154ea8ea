/*
 * Displays and drives one production line of the GJG building: its name, output per minute, stored
 * amount against capacity, share of production power, an expand button and a red point. init reads
 * the line's ProductionLineShowData and looks up labels, models and services, and OnRegister
 * relies on that, since it registers this view with gjgService as an IGJGBackHandlerToUI and
 * subscribes to global events. OnRemove undoes both. Most service callbacks and events redraw
 * through setData, which reads the current values from gjgModel and configModel. Slider moves are
 * pushed to gjgService.setProPow, and the service answers through setProPowHandler.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using Spine.Unity;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class GjgshengchanUIView : MVCSView, IGJGBackHandlerToUI
    {
        public static string NAME = "GjgshengchanUIView";

        /// <summary>
        /// 产线名称
        /// </summary>
        private UILabel itemNme;

        /// <summary>
        /// 物品产量
        /// </summary>
        private UILabel M_ChucangUILabel;

        /// <summary>
        /// 库容
        /// </summary>
        private UILabel M_maximumcapacity;
        /// <summary>
        /// 每分钟
        /// </summary>
        private UILabel M_production;

        private GJGModel gjgModel;
        private ConfigModel configModel;
        private GJGService gjgService;

        private int lv;

        /// <summary>
        /// Filled by isCanKuorong from gjgModel.needWhLvup; null means the line cannot be expanded
        /// further.
        /// </summary>
        private LvupNeedVO lvupNeedVO;
        /// <summary>
        /// 一个产品多实际能占的最高额
        /// </summary>
        private float maxNum = 10;
        private float bl;

        /// <summary>
        /// Identifies which line this row shows; its id is the key used in every gjgModel and
        /// configModel dictionary lookup below.
        /// </summary>
        private ProductionLineShowData showData;
        private RedPointService _redPointService;
        private RedPointModel _redPointModel;
        private RedObj redObj;
        public override void addComponent(GameObject view)
        {
             view.AddComponent<GjgshengchanUIView>();
        }

        public override void init()
        {
            // Must run before OnRegister, because gjgService and the cached labels are set here
            // and used there.
            showData = data as ProductionLineShowData;
            itemNme = UIEventListener.Get(objDic["obj_Cailao_text"]).GetComponent<UILabel>();
            M_production = UIEventListener.Get(objDic["obj_minutes_num"]).GetComponent<UILabel>();
            M_ChucangUILabel = UIEventListener.Get(objDic["obj_currentchucun_text"]).GetComponent<UILabel>();
            M_maximumcapacity = UIEventListener.Get(objDic["obj_ronglang_text"]).GetComponent<UILabel>();
            gjgModel = getModel(GJGModel.NAME) as GJGModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _redPointModel = (RedPointModel) getModel(RedPointModel.NAME);
            gjgService = getService(GJGService.NAME) as GJGService;
            _redPointService = (RedPointService) getService(RedPointService.NAME);
            objDic["obj_itemBg_big"].GetComponent<UISprite>().spriteName = configModel.GJGProductsVODic[showData.id].pic;
            objDic["obj_icon"].GetComponent<UISprite>().spriteName = gjgModel.proDic()[showData.id].pic;
            // string.Concat on the int gives the plain number text of this line's allocated power.
            objDic["obj_shegnchanli_yifenpei"].GetComponent<UILabel>().text = string.Concat(gjgModel.proPowDic[showData.id]);


            // The numerator is cast to float so the division is not integer division: 3 of 10
            // total power gives 0.3, not 0. A proPow of zero would give infinity or NaN.
            float blTemp = (float)gjgModel.proPowDic[showData.id] / gjgModel.proPow;
            objDic["obj_shengchanliSlider"].GetComponent<UISlider>().value = blTemp;
        }
        public override void OnRegister()
        {
            gjgService.register(this);

            UIEventListener.Get(objDic["obj_brn_kuorong"]).onClick = OnKRBtn;

            // The slider's onChange runs SliderChang, which caps the value and writes it back to
            // the model through the service.
            EventDelegate.Add(objDic["obj_shengchanliSlider"].GetComponent<UISlider>().onChange, SliderChang);
            UIEventListener.Get(objDic["obj_thumb"]).onPress = obj_thumbBtn;
            // onDragEnd plays the slider drag sound once, when the drag ends.
            UIEventListener.Get(objDic["obj_thumb"]).onDragEnd = PlayAudio;

            addEventListener(GlobalEvent.BUILD_LVUP_UPDATEVIEW, buildLvupUpdateHandler);
            addEventListener(GlobalEvent.CHANXIAN_KUORONG, LineUpHandler);
            addEventListener(GlobalEvent.GJG_JINGLIAN_UPDATE_NUM, UpdateNum);
            addEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }
        public override void OnRemove()
        {
            gjgService.logout(this);

            removeEventListener(GlobalEvent.BUILD_LVUP_UPDATEVIEW, buildLvupUpdateHandler);
            removeEventListener(GlobalEvent.CHANXIAN_KUORONG, LineUpHandler);
            removeEventListener(GlobalEvent.GJG_JINGLIAN_UPDATE_NUM, UpdateNum);
            removeEventListener(GlobalEvent.REFRESH_RED_POINT, RefreshRedPoint);
        }

        private void obj_thumbBtn(GameObject go, bool isDown)
        {
            // Only the release of the thumb counts. It closes XSYD step 18 and opens step 19,
            // anchored to the transform found by this path. Transform.Find returns null when no
            // child matches the path.
            if (isDown == false)
            {
                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 18);
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(19, uiCanvas.transform.Find("GjgBuildUI(Clone)/obj_zsy_bottom_xxxbtnPanel/obj_QTButton")));
            }
        }

        private void PlayAudio(GameObject obj)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSLIDERDRAG);
        }
        private void UpdateNum(GEvent obj)
        {
            setData();
        }

        public void buildLvupUpdateHandler(GEvent evt)
        {
            ProductionLineShowData tempShowdata = evt.data as ProductionLineShowData;
            // The event is broadcast for every line, so only data whose id matches this row is
            // taken.
            if (tempShowdata.id == showData.id)
            {
                showData = tempShowdata;
                setData();

                // Moves this row to the new childIndex so sibling order follows the updated data.
                transform.SetSiblingIndex(showData.childIndex);
            }
        }

        public void SliderChang()
        {
            float blTemp = UIProgressBar.current.value;
            // The cap is this line's current power plus the unassigned power proPowLess, as a
            // fraction of the total. For example, with 3 assigned, 2 unassigned and 10 total, the
            // cap is 0.5.
            float maxBl = (float)(gjgModel.proPowDic[showData.id] + gjgModel.proPowLess) / gjgModel.proPow;
            if (blTemp > maxBl)
            {
                blTemp = maxBl;
            }
            // Rounds to whole power units. Dragging to 0.73 under a 0.5 cap gives 5, and the
            // slider is then set back to 5/10 so the thumb snaps to the accepted amount.
            int proPowTemp = (int)Mathf.Round(blTemp * gjgModel.proPow);
            gjgService.setProPow(showData.id, proPowTemp);
            objDic["obj_shengchanliSlider"].GetComponent<UISlider>().value = (float)proPowTemp / gjgModel.proPow;
        }

        /// <summary>
        /// 产线扩容回调
        /// </summary>
        /// <param name="evt"></param>
        public void LineUpHandler(GEvent evt)
        {
            SendLineUpData sendLineUpData = (SendLineUpData)evt.data;
            // Expansion results from other buildings, or for other lines of this building, are
            // ignored.
            if (sendLineUpData.lineBuild != LineBuild.Gjg)
            {
                return;
            }
            if (sendLineUpData.chanxianId != showData.id)
            {
                return;
            }
            int ox = sendLineUpData.fangshi;
            // fangshi 0 and 1 are passed through as they are. Any other value, such as 5, becomes
            // 2.
            if (ox == 0)
            {
                gjgService.whLvup(sendLineUpData.chanxianId, 0);
            }
            else if (ox == 1)
            {
                gjgService.whLvup(sendLineUpData.chanxianId, 1);
            }
            else
            {
                gjgService.whLvup(sendLineUpData.chanxianId, 2);
            }
            objDic["obj_UpAni"].SetActive(true);
            SkeletonAnimation skeletonAnimation = objDic["obj_UpAni"].GetComponent<SkeletonAnimation>();
            // Clearing track 0 first lets the upgrade animation restart from its beginning if it
            // is triggered again while still playing.
            skeletonAnimation.state.ClearTrack(0);
            // Animation "1" plays once, without looping. Its Complete handler hides obj_UpAni
            // again.
            skeletonAnimation.state.SetAnimation(0, "1", false).Complete += spineComplete;
        }

        private void OnKRBtn(GameObject go)
        {
            // No upgrade requirement for the next level means the line is at its top level, so a
            // toast is shown instead of the dialog.
            if (isCanKuorong() == false)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "已是最高等级 ");
                return;
            }
            showData.lineType = LineBuild.Gjg;
            // The expansion dialog receives this same showData object, with lineType set to Gjg.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/gjg/ProductLineDilatationUI" , uiCanvas.transform, ProductLineDilatationUI.NAME, showData));
        }

        private bool isCanKuorong()
        {
            lvupNeedVO = gjgModel.needWhLvup(showData.id);
            if (lvupNeedVO == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Partial redraw used after a power change. For a line with isShow set it redraws the
        /// stored amount against 0 and red when full. Otherwise it refreshes only the rate, with
        /// the same role test as setData.
        /// </summary>
        private void SetDataTest ()
        {
            if (showData.isShow == true)
            {
                if (gjgModel.proDic()[showData.id].num >= gjgModel.proFullDic[showData.id])
                {
                    M_ChucangUILabel.text = gjgModel.proDic()[showData.id].num + "/[ff0000]" + 0 +
                        "[-]";
                }
                else
                {
                    M_ChucangUILabel.text = gjgModel.proDic()[showData.id].num + "/" + 0;
                }

                maxNum = gjgModel.proPow;
            }
            else
            {
                if (gjgModel.firstRole == null && gjgModel.isHasRole () == false)
                {
                    M_production.text = gjgModel.getProNum (showData.id, false) + "/分钟";
                }
                else
                {
                    M_production.text = gjgModel.getProNum (showData.id, true) + "/分钟";
                }
            }
        }
        // 设置数据
        private void setData()
        {
            // Every redraw resets the slider and puts the expand button back to enabled with its
            // normal and pressed sprites.
            objDic["obj_shengchanliSlider"].GetComponent<UISlider>().value = (float) gjgModel.proPowDic[showData.id] / gjgModel.proPow;
            objDic["obj_brn_kuorong"].GetComponent<BoxCollider>().enabled = true;
            objDic["obj_brn_kuorong"].GetComponent<UISprite>().spriteName = "btn_1_kr";
            objDic["obj_brn_kuorong"].GetComponent<UIButton>().normalSprite = "btn_1_kr";
            objDic["obj_brn_kuorong"].GetComponent<UIButton>().pressedSprite = "btn_1_kr_a";
            // When isShow is true the mask covers the row and its label shows the unlock level of
            // build_lv written as a Chinese numeral. Such a row shows 0 per minute and a capacity
            // of 0.
            objDic["obj_mask"].SetActive(showData.isShow);
            if (showData.isShow)
            {
                objDic["obj_mask_lable"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(configModel.GJGProductsVODic[showData.id].build_lv) + "级解锁";

                itemNme.text = configModel.GJGProductsVODic[showData.id].name;

                lv = gjgModel.whLvDic[showData.id];
                M_production.text = 0 + "/分钟";

                // [ff0000]...[-] is NGUI colour markup, so when stored reaches capacity the number
                // after the slash turns red.
                if (gjgModel.proDic()[showData.id].num >= gjgModel.proFullDic[showData.id])
                {
                    M_ChucangUILabel.text = gjgModel.proDic()[showData.id].num + "/[ff0000]" + 0 +
                        "[-]";
                }
                else
                {
                    M_ChucangUILabel.text = gjgModel.proDic()[showData.id].num + "/" + 0;
                }

                maxNum = gjgModel.proPow;
            }
            else
            {
                itemNme.text = configModel.GJGProductsVODic[showData.id].name;

                lv = gjgModel.whLvDic[showData.id];
                // getProNum is asked with false only when there is no firstRole and isHasRole
                // reports no role. In every other case it is asked with true.
                if (gjgModel.firstRole == null && gjgModel.isHasRole() == false)
                {
                    M_production.text = gjgModel.getProNum(showData.id, false) + "/分钟";
                }
                else
                {
                    M_production.text = gjgModel.getProNum(showData.id, true) + "/分钟";
                }
                

                // The line is full when num is at least proFullDic. For example, 50 of 50 shows
                // the capacity in red and adds a GJG red point for this id.
                if (gjgModel.proDic()[showData.id].num >= gjgModel.proFullDic[showData.id])
                {
                    M_ChucangUILabel.text = gjgModel.proDic()[showData.id].num + "/[ff0000]" + gjgModel.proFullDic[showData.id] +
                                            "[-]"; 
                    // The red point is added only when capacity is positive, so a line with 0
                    // capacity, which counts as full at 0/0, does not mark itself.
                    if(gjgModel.proFullDic[showData.id] > 0)
                    {
                        DebugTest.Print(string.Format("庚金谷增加红点,{0}", showData.id));
                        _redPointService.AddRedPoint(RedPointType.GJG, showData.id.ToString());
                    }


                    // When the config entry for the current level has pro_lv 30, the red point
                    // just added is removed and the label loses its red markup.
                    if (configModel.GJGWhLvupVODicDic[showData.id][gjgModel.whLvDic[showData.id]].pro_lv == 30)
                    {
                        DebugTest.Print(string.Format("庚金谷删除红点,{0}", showData.id));
                        _redPointService.RemoveRedPoint(RedPointType.GJG, showData.id);

                        M_ChucangUILabel.text = gjgModel.proDic()[showData.id].num + "/" +  gjgModel.proFullDic[showData.id];
                    }


                }
                else
                {
                    // Below capacity the label stays plain, and any red point for this line is
                    // cleared when capacity is positive.
                    M_ChucangUILabel.text = gjgModel.proDic()[showData.id].num + "/" + gjgModel.proFullDic[showData.id];
                    if (gjgModel.proFullDic[showData.id] > 0)
                    {
                        DebugTest.Print(string.Format("庚金谷删除红点,{0}", showData.id));
                        _redPointService.RemoveRedPoint(RedPointType.GJG, showData.id);
                    }
                      
                    
                }
                maxNum = gjgModel.proPow;
                
            }
            
        }
        /// <summary>
        /// 升级处理
        /// </summary>
        public void buildLvupHandler(int lv, int proPow, int proPowless, Dictionary<int, bool> openLineDic)
        {
            setData();
        }
        /// <summary>
        /// 第一员工处理
        /// </summary>
        /// <param name="firstRole"></param>
        /// <param name="add"></param>
        public void firstRoleHandler(RoleVO firstRole, float add)
        {
            setData();
        }
        /// <summary>
        /// 在岗员工处理
        /// </summary>
        /// <param name="inRoleDic"></param>
        /// <param name="add"></param>
        public void inRoleHandler(Dictionary<int, RoleVO> inRoleDic, float add)
        {
            setData();
        }
        public void proCompHandler(Dictionary<int, int> proDic, Dictionary<int, int> proFullDic)
        {
            setData();
        }
        public void setProPowHandler(int proPow, int proPowLess, Dictionary<int, int> proPowDic)
        {
            // Only this line's allocated amount is re-read from gjgModel. The callback's own
            // parameters are not used.
            objDic["obj_shegnchanli_yifenpei"].GetComponent<UILabel>().text = string.Concat(gjgModel.proPowDic[showData.id]);
            SetDataTest();
        }
        /// <summary>
        /// 产线扩容处理
        /// </summary>
        /// <param name="whLvDic"></param>
        /// <param name="proDic"></param>
        /// <param name="proFullDic"></param>
        public void whLvupHandler(Dictionary<int, int> whLvDic, Dictionary<int, int> proDic, Dictionary<int, int> proFullDic)
        {
            setData();
        }

        private void spineComplete(Spine.TrackEntry trackEntry)
        {
            objDic["obj_UpAni"].SetActive(false);
        }
        public override int depth()
        {
            return 2;
        }

        public void nextProTimeHandler (int time)
        {
            
        }

        protected override void ShowRedPoint()
        {
            // Keys take the form type_id, so a key is matched by its GJG prefix and then by the
            // part after the first underscore. This pass only turns the red point on and never
            // hides it.
            foreach (var kvp in _redPointModel.CurRedPointDatas)
            {
                if (kvp.Key.StartsWith(RedPointType.GJG.ToString()))
                {
                    var ids = kvp.Key.Split(new[] { '_' });
                    if (ids.Length >= 2 && ids[1] == showData.id.ToString())
                    {
                        objDic["obj_redPoint"].SetActive(true);
                    }
                }
            }
        }

        private void RefreshRedPoint(GEvent obj)
        {
            // Events without data are ignored, as are red point changes for other types.
            if(obj == null || obj.data == null)
            {
                return;
            }
            RedPointUtil redPointUtil = (RedPointUtil)obj.data;
            if (!redPointUtil.RedPointData.Id.StartsWith(RedPointType.GJG.ToString()))
            {
                return;
            }
            // The matching id sets the red point to the shown state carried by the event, either
            // on or off.
            if (redPointUtil.RedPointData.Id.Split(new[] { '_' })[1] == showData.id.ToString())
            {
                objDic["obj_redPoint"].SetActive(redPointUtil.IsShow);
            }
        }
    }
}
