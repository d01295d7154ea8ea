/*
 * Runs the refining (alchemy) building screen: choosing a recipe, setting a batch count, starting
 * or cancelling a run, showing its progress, seating a disciple and leveling the building. init
 * looks up the services and models, resets the panel to the no-recipe layout and draws the
 * disciple and level-up indicators. It must run before OnRegister, which calls register(this) on
 * the AlchemyService that init fetched. OnRegister also wires the buttons, the slider and the
 * global events. Two fields form the shared state: id (the selected recipe, 0 for none) and
 * m_CurNum (the batch count). Every count change goes through updateNum, and the public handler
 * methods redraw the panel from their arguments and AlchemyModel.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using Spine.Unity;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Works through the objDic lookup of named child objects; every key read here must exist, or
    /// the lookup fails.
    /// </summary>
    class RefiningUIView : MVCSView, IAlchemyBackHandlerToUI, IRedPointdanluUI
    {
        public static string NAME = "RefiningUIView";
        AlchemyService m_AlchemyService;
        NewItemService _newItemService;
        AlchemyModel _AlchemyModel;
        ConfigModel _configModel;
        GameModel _gameModel;
        bool _isPeiFangClicked = false;
        /// <summary>
        /// Key into ConfigModel.AlchemysVODic for the chosen recipe; 0 means nothing is chosen, and
        /// updateNum and startAlchemyHandler treat it as empty.
        /// </summary>
        int id = 0;
        /// <summary>
        /// Batch count shown on the panel; the minus button stops at 0, and the plus button and the
        /// slider stop at getMaxNum(id).
        /// </summary>
        int m_CurNum = 0;
        /// <summary>
        /// Estimated total time for the current batch, recomputed by updateNum.
        /// </summary>
        public float lianzhiallTime = 0;
        /// <summary>
        /// Progress bar whose fillAmount (0 to 1) also sets the thumb's x position on a track from
        /// -240 to 240.
        /// </summary>
        public UISprite m_Scheduling;
        RedPointService mredPointService;
        RedPointModel mredPointModel;
        private RedObj redObj;
        /// <summary>
        /// While true, LvupHandler ignores clicks; the level-up animation's Complete callback sets
        /// it back to false.
        /// </summary>
        public bool isMove;
        private float allTime;
        /// <summary>
        /// Reset to 0 when the disciple picker opens; Indisiple forwards a picked role only while
        /// it is 0.
        /// </summary>
        private int CurrentInd;
        private RedObj DanLuBtn;

        /// <summary>
        /// Adds this view type as a component on the given GameObject.
        /// </summary>
        public override void addComponent(GameObject view)
        {
            view.AddComponent<RefiningUIView>();
        }

        public override void init()
        {
            //播放UI界面背景音乐
            dispatchEvent(GlobalEvent.PLAY_BGM_OBO, new string[] { "", "bgm_danlu" });
            // Services and models are fetched first because ResetStat, updateNum, InitRoleUI and
            // InitLvStatusUI all read them.
            m_AlchemyService = getService(AlchemyService.NAME) as AlchemyService;
            _AlchemyModel = getModel(AlchemyModel.NAME) as AlchemyModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            mredPointModel = getModel(RedPointModel.NAME) as RedPointModel;
            mredPointService = getService(RedPointService.NAME) as RedPointService;

            _newItemService = (NewItemService)getService(NewItemService.NAME);
            // Shows the building level in Chinese numerals followed by the level suffix.
            objDic["obj_text_lv2"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(_AlchemyModel.lv) + "级";

            m_Scheduling = objDic["obj_Slider_Scheduling"].GetComponent<UISprite>();
            lianzhiallTime = 0;
            m_Scheduling.fillAmount = 1;
            // With fillAmount 1 the thumb sits at 1 * 480 - 240 = 240, the right end of the track.
            objDic["obj_thumb"].transform.localPosition = new Vector3((m_Scheduling.fillAmount * 480.0f) - 240.0f, 0, 0);
            ResetStat();
            InitRoleUI();
            //新手引导
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(31, objDic["obj_sprite_role"].transform));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(34, objDic["obj_btn_pick"].transform));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(39, objDic["obj_btn_Close"].transform));
            InitLvStatusUI();
        }


        /// <summary>
        /// Puts the panel back in the no-recipe layout; it is also the result of a cancel and of
        /// finishing every item in a run.
        /// </summary>
        public void ResetStat()
        {
            objDic["obj_danyao"].SetActive(false);
            objDic["obj_luzi_kai"].SetActive(false);
            objDic["obj_luzi_guan"].SetActive(true);
            objDic["obj_noDanyao"].SetActive(true);
            objDic["obj_danyao_pinjie"].SetActive(false);
            objDic["obj_des_bg"].SetActive(false);
            objDic["obj_daoyaoName"].GetComponent<UILabel>().text = "选择丹方";
            objDic["obj_xuanzheBg"].SetActive(false);
            objDic["obj_jindutiao"].SetActive(false);
            objDic["obj_btn_refineCancle"].SetActive(false);
            objDic["obj_btn_immediate"].SetActive(false);
            // Empties the three material slots obj_cailiao_pos0 to obj_cailiao_pos2.
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = objDic[string.Format("obj_cailiao_pos{0}", i)];
                NGUITools.DestroyChildren(obj.transform);
            }
            // The count label written below shows 1 only briefly: updateNum then blanks it,
            // because id is now 0.
            m_CurNum = 1;
            id = 0;
            objDic["obj_successRate_Lable"].GetComponent<UILabel>().text = _AlchemyModel.succ + "%";
            objDic["obj_num_lab"].GetComponent<UILabel>().text = m_CurNum + "";
            objDic["obj_lianzhiNum"].GetComponent<UILabel>().text = _AlchemyModel.lessNum + "/" + m_CurNum;
            updateNum();
        }

        /// <summary>
        /// Shows the recipe stored in id; id must be a key of AlchemysVODic, and its item_id must
        /// be a key of ItemVODic.
        /// </summary>
        private void HaveDanFang()
        {
            AlchemysVO alchemysVO = _configModel.AlchemysVODic[id];
            objDic["obj_luzi_kai"].SetActive(true);
            objDic["obj_luzi_guan"].SetActive(false);
            objDic["obj_danyao"].SetActive(true);
            objDic["obj_select_tip"].SetActive(true);
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_danyao"], _configModel.ItemVODic[alchemysVO.item_id]);
            objDic["obj_noDanyao"].SetActive(false);
            objDic["obj_danyao_pinjie"].SetActive(true);
            // The grade frame sprite is named "pinji_" followed by the output item's level.
            objDic["obj_danyao_pinjie"].GetComponent<UISprite>().spriteName = string.Format("pinji_{0}", _configModel.ItemVODic[alchemysVO.item_id].lv);
            objDic["obj_des_bg"].SetActive(true);
            string name = _configModel.ItemVODic[alchemysVO.item_id].name;
            // When the item name ends with that character, the last two characters are dropped, so
            // a 5-character name shows as 3 characters.
            if (name.EndsWith("品"))
            {
                name = name.Substring(0, name.Length - 2);
            }
            objDic["obj_daoyaoName"].GetComponent<UILabel>().text = name;
            objDic["obj_des_lab"].GetComponent<UILabel>().text = _configModel.ItemVODic[alchemysVO.item_id].des;
            objDic["obj_xuanzheBg"].SetActive(true);
            objDic["obj_btn_immediate"].SetActive(true);
            objDic["obj_btn_refineCancle"].SetActive(false);

            objDic["obj_num_lab"].GetComponent<UILabel>().text = m_CurNum + "";
            objDic["obj_successRate_Lable"].GetComponent<UILabel>().text = string.Format("{0}%", _AlchemyModel.succ);

        }


        /// <summary>
        /// Switches from the selection layout to the in-progress layout: the progress bar and
        /// cancel button appear, and the start button and material slots are cleared.
        /// </summary>
        private void StartHide()
        {
            objDic["obj_xuanzheBg"].SetActive(false);
            objDic["obj_select_tip"].SetActive(false);
            objDic["obj_jindutiao"].SetActive(true);
            objDic["obj_nowNum"].SetActive(true);
            objDic["obj_nowNum"].SetActive(true);
            objDic["obj_btn_immediate"].SetActive(false);
            objDic["obj_btn_refineCancle"].SetActive(true);
            objDic["obj_Slider_Scheduling"].GetComponent<UISprite>().alpha = 1;
            objDic["obj_successRate_Lable"].GetComponent<UILabel>().text = _AlchemyModel.succ + "%";
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = objDic[string.Format("obj_cailiao_pos{0}", i)];
                NGUITools.DestroyChildren(obj.transform);
            }
        }

        /// <summary>
        /// Uses m_AlchemyService, so init must already have run; OnRemove undoes the service
        /// registration and the three global listeners.
        /// </summary>
        public override void OnRegister()
        {
            m_AlchemyService.register(this);
            UIEventListener.Get(objDic["obj_help"]).onClick = helpHandler;
            UIEventListener.Get(objDic["obj_lvup"]).onClick = LvupHandler;
            UIEventListener.Get(objDic["obj_btn_Close"]).onClick = CloseHandler;
            UIEventListener.Get(objDic["obj_btn_immediate"]).onClick = ImmediateHandler;
            UIEventListener.Get(objDic["obj_btn_refineCancle"]).onClick = RefineCancleHandler;
            UIEventListener.Get(objDic["obj_role_di"]).onClick = OnSetInRoleClick;
            UIEventListener.Get(objDic["obj_btn_jian"]).onClick = NumJianHandler;
            UIEventListener.Get(objDic["obj_btn_jia"]).onClick = NumJiaHandler;
            UIEventListener.Get(objDic["obj_danyaothumb"]).onDragEnd = PlayAudio;
            UIEventListener.Get(objDic["obj_btn_pick"]).onClick = pickDanfangHandler;
            // Slider moves reach SliderChang, which turns the slider position into a batch count.
            EventDelegate.Add(objDic["obj_slider"].GetComponent<UISlider>().onChange, SliderChang);

            addEventListener(GlobalEvent.BUILD_ENOUGH_LVUP, buildEnoughLvupHandler);
            addEventListener(GlobalEvent.SEND_DANFANG_ID_TO_LIANDAN, ConfirmCheckmarkHandler);
            addEventListener(GlobalEvent.IN_DISCIPLE, Indisiple);//设置入驻弟子
        }

        public override void OnRemove()
        {
            m_AlchemyService.logout(this);
            removeEventListener(GlobalEvent.BUILD_ENOUGH_LVUP, buildEnoughLvupHandler);
            removeEventListener(GlobalEvent.SEND_DANFANG_ID_TO_LIANDAN, ConfirmCheckmarkHandler);
            removeEventListener(GlobalEvent.IN_DISCIPLE, Indisiple);//设置入驻弟子
        }

        /// <summary>
        /// The event carries a recipe id. The model's success rate and speed bonus are recalculated
        /// first, because HaveDanFang and updateNum display them.
        /// </summary>
        private void ConfirmCheckmarkHandler(GEvent evt)
        {
            id = (int)evt.data;
            _AlchemyModel.calsucc(id);
            _AlchemyModel.calAdd(id);
            Debug.Log(string.Format("成功率：{0} 速度加成 {1}", _AlchemyModel.succ, _AlchemyModel.addSpeed));

            // Clamps the count to what the materials allow. For example, a count of 5 with a
            // maximum of 3 becomes 3, while a count of 0 stays 0.
            if (m_CurNum != 0 && m_CurNum > _AlchemyModel.getMaxNum(id))
            {
                m_CurNum = _AlchemyModel.getMaxNum(id);
            }
            _isPeiFangClicked = true;
            AlchemysVO alchemysVO = _configModel.AlchemysVODic[id];
            // Recipes with two materials fill slots 1 and 2; other recipes start at slot 0. The
            // material count must therefore fit the three slots.
            int index = 0;
            if (alchemysVO.itemIdArr.Length == 2)
            {
                index = 1;
            }
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = objDic[string.Format("obj_cailiao_pos{0}", i)];
                NGUITools.DestroyChildren(obj.transform);
            }
            for (int i = 0; i < alchemysVO.itemIdArr.Length; i++)
            {
                // Each slot item gets the material definition, the amount held and the amount the
                // recipe needs.
                DanfangNeedData vo = new DanfangNeedData();
                vo.itemVO = _configModel.ItemVODic[alchemysVO.itemIdArr[i]];
                vo.hasNum = _newItemService.GetCountByItemId(alchemysVO.itemIdArr[i]);
                vo.needNum = alchemysVO.itemNumArr[i];
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Refining/liandanNeedItem", objDic[string.Format("obj_cailiao_pos{0}", i + index)].transform, liandanNeedItem.NAME, vo));
            }
            // Draws the recipe first, then updateNum refreshes the slider, count and time for the
            // new id.
            HaveDanFang();
            updateNum();
        }

        /// <summary>
        /// Checks run in this order: enough materials for at least one item, a seated disciple,
        /// then a count of 1 or more. Only if all pass does the service start the run; the panel
        /// itself is not changed here.
        /// </summary>
        private void ImmediateHandler(GameObject go)
        {
            // Moves the new-player guide from step 38 to step 39, the close button.
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 38);
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(39, objDic["obj_btn_Close"].transform));
            if (_AlchemyModel.getMaxNum(id) <= 0)
            {
                MarkedWords(getLanguage("INSUFFICIENTRAWMATERIALS"));
                return;
            }
            if (_AlchemyModel.firstRole == null)//判断是否已入驻弟子，如果为空提示未选人
            {
                MarkedWords(getLanguage("NULLROLE"));
                return;
            }

            if (m_CurNum >= 1)
            {
                m_AlchemyService.startAlchemy(id, m_CurNum);
            }
            else
            {
                MarkedWords(getLanguage("LIANZHINUM"));
            }


        }

        /// <summary>
        /// Shows the message as a toast.
        /// </summary>
        private void MarkedWords(string message)
        {
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, message);
        }

        /// <summary>
        /// Opens the main UI first, then destroys this screen's GameObject through DestroyService.
        /// </summary>
        private void CloseHandler(GameObject go)
        {
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 39);
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
            DestroyService destroyService = (DestroyService)getService(DestroyService.NAME);
            destroyService.DestroyObj(gameObject);
        }

        /// <summary>
        /// Joins three help lines with blank lines between them into one tip message.
        /// </summary>
        public void helpHandler(GameObject btn)
        {
            string firsLinetStr = "丹炉为门派内炼丹的建筑，主要材料为药园生产";
            string secLinetStr = "升级建筑等级，可以解锁更多的丹药配方";
            string thirdStr = "炼丹需要时间，入驻弟子可以加快生产速度，加成主要取决于弟子的炼药值";
            string tip = firsLinetStr + "\n\n" + secLinetStr + "\n\n" + thirdStr;
            dispatchEvent(GlobalEvent.SHOW_TIP_MSG, tip);
        }

        /// <summary>
        /// Lowers the count by one, down to 0 and no lower.
        /// </summary>
        private void NumJianHandler(GameObject go)
        {
            //播放音效
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIONUMREDUCE);
            if (m_CurNum > 0)
            {
                m_CurNum--;
                updateNum();
            }
        }

        /// <summary>
        /// Raises the count by one, up to getMaxNum(id) and no higher; the guide also moves from
        /// step 37 to step 38.
        /// </summary>
        private void NumJiaHandler(GameObject go)
        {
            //播放音效
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIONUMADD);
            //新手引导
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 37);
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(38, objDic["obj_btn_immediate"].transform));
            if (m_CurNum < _AlchemyModel.getMaxNum(id))
            {
                m_CurNum++;
                updateNum();
            }
        }

        /// <summary>
        /// Plays the drag sound when a drag on the thumb object ends.
        /// </summary>
        private void PlayAudio(GameObject go)
        {
            Debug.Log("播放音效*****************");
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSLIDERDRAG);
        }

        /// <summary>
        /// Ignored while the model's nextAllTimeLess is positive. Otherwise it opens the recipe
        /// picker with the recipes GetDanfangList returns.
        /// </summary>
        private void pickDanfangHandler(GameObject go)
        {
            if (_AlchemyModel.nextAllTimeLess > 0)
            {
                return;
            }
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 34);
            danfangList = new List<AlchemysVO>();
            danfangList = GetDanfangList();
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Refining/SelectDanfangUI", uiCanvas.transform, SelectDanfangUIView.NAME, danfangList));
        }

        /// <summary>
        /// Only opens the cancel confirmation panel, passing the current recipe and the model's
        /// success and remaining counts; the panel reset comes later, through cancelAlchemyHandler.
        /// </summary>
        private void RefineCancleHandler(GameObject go)
        {
            RefiningCancleTipData dataVo = new RefiningCancleTipData();

            Debug.Log("aaaaaaa" + id);
            AlchemysVO vo1 = _configModel.AlchemysVODic[id];
            dataVo.AlchemysVo = vo1;
            dataVo.SuccNum = _AlchemyModel.successNum;
            dataVo.LessNumm = _AlchemyModel.lessNum;

            Debug.Log("succNum" + dataVo.SuccNum);
            Debug.Log("lessNumm" + dataVo.LessNumm);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Refining/ElixirDescribePanelUI", uiCanvas.transform, RefiningCancelUIView.NAME, dataVo));
        }

        /// <summary>
        /// There are three outcomes. A null requirement means the building is at its top level. A
        /// level equal to the main hall's level blocks the upgrade. Otherwise the upgrade dialog
        /// data is filled in.
        /// </summary>
        private void LvupHandler(GameObject go)
        {
            if (isMove)
            {
                return;
            }

            LvupNeedVO vo = _AlchemyModel.needBuildLvup();
            if (vo == null)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "已达到最高等级");
            }
            else
            {
                DaDianModel daDianModel = (DaDianModel)getModel(DaDianModel.NAME);
                if (_AlchemyModel.lv == daDianModel.lv)
                {
                    string str = "建筑等级已达上限，请先提升大殿等级";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                }
                else
                {
                    vo.buildIndex = GlobalBuildIndex.ALCHEMY;
                    string succStr = "炼制成功概率提升:";
                    string jslqxf = "解锁新配方:";
                    string formula = string.Empty;
                    // Scans recipe ids 1 to Count for the first recipe that unlocks at the next
                    // level. For example, at level 3 it looks for build_lv 4. The keys must run
                    // without gaps from 1.
                    for (int i = 1; i <= _configModel.AlchemysVODic.Count; i++)
                    {
                        if (_AlchemyModel.lv + 1 == _configModel.AlchemysVODic[i].build_lv)
                        {
                            formula += _configModel.ItemVODic[_configModel.AlchemysVODic[i].item_id].itemId;
                            break;
                        }
                    }
                    // The success rate shown is the one configured for the next level.
                    string succStrNum = _configModel.AlchemyLvupVODic[_AlchemyModel.lv + 1].succ.ToString();
                    List<string> obj = new List<string>();
                    string curSuccStr = succStr + succStrNum + "%";
                    string nextjslqxf = jslqxf;
                    obj.Add(curSuccStr);
                    vo.obj = obj;


                    // The list is already attached to vo.obj, so the unlock heading added here
                    // still reaches the dialog.
                    if (string.Empty != formula)
                    {
                        obj.Add(nextjslqxf);
                        vo.obj2 = formula;
                    }
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/BuildLvUp/BuildLvUpUI", uiCanvas.transform, UPupgradeUIView.NAME, vo));
                }
            }
        }

        /// <summary>
        /// An id of 0 is ignored. HaveDanFang runs before StartHide so that the in-progress layout
        /// hides the start button and picker background that HaveDanFang shows.
        /// </summary>
        public void startAlchemyHandler(int nowAlchemyId, int nowAlchemyNum, AlchemyNeedVO alchemyNeedVO, Dictionary<int, int> proDic, float allTime)
        {
            if (nowAlchemyId == 0)
            {
                return;
            }
            id = nowAlchemyId;
            HaveDanFang();

            StartHide();
            this.allTime = allTime;
            m_CurNum = nowAlchemyNum;
            // Shows the model's remaining count against the batch size.
            objDic["obj_lianzhiNum"].GetComponent<UILabel>().text = _AlchemyModel.lessNum + "/" + m_CurNum;
        }

        public void cancelAlchemyHandler(AlchemyNeedVO alchemyNeedVO, Dictionary<int, int> proDic)
        {
            ResetStat();
        }

        /// <summary>
        /// A remaining time of 0 is ignored. The fill is the elapsed share: with an end minus start
        /// of 600 and 150 remaining, (600 - 150) / 600 = 0.75, and the thumb moves to 0.75 * 480 -
        /// 240 = 120.
        /// </summary>
        public void lessTimeHandler(float lessTime, float lessAllTime)
        {

            if (lessAllTime == 0)
            {
                return;
            }
            int oldAllTime = _AlchemyModel.allEndTime - _AlchemyModel.startTime;
            objDic["obj_lab_Scheduling"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr((int)lessAllTime);
            float percent = (oldAllTime - lessAllTime) / oldAllTime;
            m_Scheduling.fillAmount = percent;
            objDic["obj_thumb"].transform.localPosition = new Vector3((m_Scheduling.fillAmount * 480.0f) - 240f, 0, 0);

        }

        /// <summary>
        /// Runs once per finished item. A failure shows the failure text. A success shows the item
        /// name with "+1", sends achievement code 20011, daily task codes 40004 and 50004 (with the
        /// item name), and plays the finish sound.
        /// </summary>
        public void alchemyCompleteHandler(bool isSucc, int lessNum, int nowAlchemyId)
        {
            string tipStr = string.Empty;
            if (!isSucc)
            {
                tipStr = getLanguage("FAILED");
            }
            else
            {
                string itemName = _configModel.ItemVODic[_configModel.AlchemysVODic[nowAlchemyId].item_id].name;
                tipStr = itemName + "+1";

                dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20011);

                //日常任务完成丹药数目
                dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40004);

                dispatchEvent(GlobalEvent.DAILY_SPETASK_INFO_SEND, new ValueTuple<int, string>(50004, itemName));

                //播放音效
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIODANLUFINISH);
            }
            // The counter uses the model's lessNum, not the lessNum argument.
            objDic["obj_lianzhiNum"].GetComponent<UILabel>().text = _AlchemyModel.lessNum + "/" + m_CurNum;
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, tipStr);
        }

        /// <summary>
        /// The whole run is finished, so the panel returns to the no-recipe layout.
        /// </summary>
        public void alchemyAllCompleteHandler(int nowAlchemyId)
        {
            ResetStat();
        }

        /// <summary>
        /// Plays animation "1" once on track 0. Its "color" event updates the level text and its
        /// completion clears isMove, so the level label changes during the animation rather than at
        /// once.
        /// </summary>
        public void buildLvupHandler(int lv, float succ, Dictionary<int, bool> openAlchemyDic)
        {
            objDic["obj_lvSpine"].SetActive(true);
            var trackEntry = objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state.SetAnimation(0, "1", false);
            trackEntry.Complete += lvupSineComplete;
            trackEntry.Event += lvupSpineEvent;
            InitLvStatusUI();
            objDic["obj_successRate_Lable"].GetComponent<UILabel>().text = succ + "%";

            // Reports achievement code 20007 together with the new level.
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, new ValueTuple<int, int>(20007, lv));

        }

        /// <summary>
        /// Lights the level-up fire effect when the upgrade can be afforded and shows the plain
        /// sprite otherwise; at the top level both are hidden.
        /// </summary>
        private void InitLvStatusUI()
        {
            LvupNeedVO needVo = _AlchemyModel.needBuildLvup();
            bool isFull = true;
            if (needVo != null)
            {
                int[] proIdArr = _configModel.AlchemyLvupVODic[_AlchemyModel.lv + 1].proIdArr;
                // Any material whose required amount exceeds the amount held clears isFull. The
                // loop length comes from the config, so needVo's arrays must be at least that
                // long.
                for (int i = 0; i < proIdArr.Length; i++)
                {
                    if (needVo.proNumArr[i] > needVo.hasProNumArr[i])
                    {
                        isFull = false;
                        break;
                    }
                }
                // If the model's rmb covers bq_rmb, isFull is set back to true even when materials
                // fall short.
                if (_gameModel.rmb >= needVo.bq_rmb)
                {
                    isFull = true;
                }
                objDic["obj_lvSpine_huo"].SetActive(isFull);
                objDic["obj_lv_sprite"].GetComponent<UISprite>().enabled = !isFull;
            }
            else
            {
                objDic["obj_lvSpine_huo"].SetActive(false);
                objDic["obj_lv_sprite"].GetComponent<UISprite>().enabled = false;
            }
        }

        /// <summary>
        /// Returns the recipes whose ids are keys of openAlchemyDic, in ascending id order from 1
        /// to Count.
        /// </summary>
        List<AlchemysVO> GetDanfangList()
        {
            List<AlchemysVO> danfangList = new List<AlchemysVO>();
            for (int i = 1; i <= _configModel.AlchemysVODic.Count; i++)
            {
                if (_AlchemyModel.openAlchemyDic.ContainsKey(i))
                {
                    danfangList.Add(_configModel.AlchemysVODic[i]);
                }
            }
            return danfangList;
        }
        /// <summary>
        /// Completion of the level-up animation re-enables the level-up button.
        /// </summary>
        private void lvupSineComplete(Spine.TrackEntry trackEntry)
        {
            isMove = false;
        }

        /// <summary>
        /// The animation's "color" event is the point where the level label is redrawn from the
        /// model.
        /// </summary>
        public void lvupSpineEvent(Spine.TrackEntry trackIndex, Spine.Event e)
        {
            if (e.Data.Name == "color")
            {
                objDic["obj_text_lv2"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(_AlchemyModel.lv) + "级";
            }
        }

        /// <summary>
        /// Only acts on requests for the alchemy building. The int in vo.obj picks the upgrade
        /// mode: 0 and 1 pass through unchanged, and any other value (for example 5) becomes 2.
        /// </summary>
        private void buildEnoughLvupHandler(GEvent evt)
        {
            LvupNeedVO vo = (LvupNeedVO)evt.data;
            if (vo.buildIndex != GlobalBuildIndex.ALCHEMY)
            {
                return;
            }
            int buildDj = ((int)vo.obj);
            switch (buildDj)
            {
                case 0:
                    {
                        m_AlchemyService.buildLvup(0);
                        break;
                    }
                case 1:
                    {
                        m_AlchemyService.buildLvup(1);
                        break;
                    }
                default:
                    {
                        m_AlchemyService.buildLvup(2);
                        break;
                    }
            }
        }

        /// <summary>
        /// Scales the slider value by the maximum count and rounds it. For example, with a maximum
        /// of 7 and a value of 0.6, 4.2 rounds to 4.
        /// </summary>
        public void SliderChang()
        {
            float value = UIProgressBar.current.value;
            m_CurNum = (int)Mathf.Round(_AlchemyModel.getMaxNum(id) * value);
            updateNum();
        }

        /// <summary>
        /// Broadcasts the count first, even when no recipe is chosen. With id 0 it blanks the
        /// slider, the count and the time.
        /// </summary>
        private void updateNum()
        {
            dispatchEvent(GlobalEvent.LIANZHINUM_CHANGE, m_CurNum);

            if (id == 0)
            {
                objDic["obj_slider"].GetComponent<UISlider>().value = 0;
                objDic["obj_num_lab"].GetComponent<UILabel>().text = "";
                objDic["obj_allTime"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(0);
                return;
            }

            // A maximum of 0 sets the slider to 0 instead of dividing by zero.
            if (_AlchemyModel.getMaxNum(id) > 0)
            {

                objDic["obj_slider"].GetComponent<UISlider>().value = m_CurNum * 1.0f / (_AlchemyModel.getMaxNum(id) * 1.0f);
            }
            else
            {
                objDic["obj_slider"].GetComponent<UISlider>().value = 0f;
            }
            objDic["obj_num_lab"].GetComponent<UILabel>().text = m_CurNum + "";
            // The time is the recipe time × (1 - speed bonus) × count. For example, 60 × 0.75 × 4
            // = 180, which is truncated to int and formatted by getTimeStr.
            lianzhiallTime = _configModel.AlchemysVODic[id].time * (1 - _AlchemyModel.addSpeed) * m_CurNum;
            objDic["obj_allTime"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr((int)lianzhiallTime);
        }

        /// <summary>
        /// Ignored while nextAllTimeLess is positive. Otherwise it opens the disciple picker for
        /// the alchemy building with work type 3 and sub type 0.
        /// </summary>
        private void OnSetInRoleClick(GameObject go)
        {
            if (_AlchemyModel.nextAllTimeLess > 0)
            {
                return;
            }
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 31);
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPOPEN);
            SelectInfo info = new SelectInfo();
            info.buildIndex = GlobalBuildIndex.ALCHEMY;
            info.workType = 3;
            info.workChildType = 0;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Selectdisciple/SelectdiscipleUI", uiCanvas.transform, SetInSelectRoleUIView.NAME, info));
            CurrentInd = 0;
        }

        /// <summary>
        /// The IN_DISCIPLE payload is a RoleVO; it goes to the service only while CurrentInd is 0.
        /// </summary>
        private void Indisiple(GEvent evt)
        {
            RoleVO rolevo = (RoleVO)evt.data;
            if (CurrentInd == 0)
            {
                m_AlchemyService.setFirstRole(rolevo);
            }
        }

        /// <summary>
        /// Ignores its arguments and redraws from AlchemyModel.firstRole.
        /// </summary>
        public void firstRoleHandler(RoleVO firstRole, float succ)
        {
            InitRoleUI();
        }

        /// <summary>
        /// With a disciple seated, it shows the portrait, the name and the speed bonus; otherwise
        /// it shows the empty seat prompt.
        /// </summary>
        private void InitRoleUI()
        {
            if (_AlchemyModel.firstRole != null)
            {
                objDic["obj_sprite_role"].SetActive(true);
                // Loads the round head atlas on every call before setting the role's sprite name.
                objDic["obj_sprite_role"].GetComponent<UISprite>().atlas = (resLoader.Load<GameObject>("atlas/head Atlas/headYuanAtlas")).GetComponent<UIAtlas>();
                objDic["obj_sprite_role"].GetComponent<UISprite>().spriteName = _AlchemyModel.firstRole.pic;
                objDic["obj_roleName"].GetComponent<UILabel>().text = _AlchemyModel.firstRole.name;
                // The bonus is rounded to three decimals and scaled by 100, so 0.125 shows as
                // 12.5%.
                objDic["obj_add_lab"].GetComponent<UILabel>().text = string.Format("{0}%", Math.Round(_AlchemyModel.addSpeed, 3) * 100);
                objDic["obj_role_di"].GetComponent<UISprite>().spriteName = "touxiang1";
                objDic["obj_addBg"].SetActive(true);
            }
            else
            {
                objDic["obj_sprite_role"].SetActive(false);
                objDic["obj_addBg"].SetActive(false);

                objDic["obj_roleName"].GetComponent<UILabel>().text = "入驻弟子";
                objDic["obj_role_di"].GetComponent<UISprite>().spriteName = "touxiang2";
            }
        }

        private void creatRedpoint()
        {
        }

        /// <summary>
        /// Returns DanLuBtn as currently stored.
        /// </summary>
        public RedObj getDanLuBtn()
        {
            return DanLuBtn;
        }

        /// <summary>
        /// Holds the recipe list most recently built by pickDanfangHandler and passed to the
        /// picker.
        /// </summary>
        public List<AlchemysVO> danfangList = new List<AlchemysVO>();
    }
}
