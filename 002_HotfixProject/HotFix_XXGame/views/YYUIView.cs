/*
 * Drives the medicine yard screen. init reads the yard, config, game and role models, builds one
 * production panel per line and the refining items, and fills the level, slot and productivity
 * displays. OnRegister wires the buttons and global events and registers the view with the yard
 * service; OnRemove undoes both. The public handlers (level-up, disciple bonus, next-production
 * timer, productivity) update labels and panels. Placing a disciple takes two events: a slot
 * button opens the selection UI, PICK_SURE_INDEX_SEND stores the chosen slot in CurrentInd, and
 * IN_DISCIPLE sends the role to that slot.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using Spine;
using Spine.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.views
{
    class YYUIView : MVCSView, IYaoyuanBackHandlerToUI, IRedPointYaoyuanUI
    {
        /// <summary>
        /// Declared with new, so it hides the base NAME and lookups through YYUIView.NAME get this
        /// view's own key.
        /// </summary>
        public static new string NAME = "YYUIView";

        private YaoyuanService yyService;
        private ConfigModel configModel;
        private YaoyuanModel yyModel;
        private GameModel gameModel;
        /// <summary>
        /// Cost snapshot for the next level, read once in init. ULVhandler treats a null result as
        /// maximum level, and InitLvStatusUI hides both level indicators in that case.
        /// </summary>
        LvupNeedVO lvupNeedVO;
        UISlider m_Scheduling;
        Dictionary<int, bool> nowOpenLineDic;


        GameObject InSpriteO;
        GameObject InSpriteT;
        GameObject InSpriteth;
        GameObject InSpriteF;

        /// <summary>
        /// The four ordinary slot icons in slot order; updateUI maps yard slot i to entry i-1, so
        /// this order must match the slot numbering.
        /// </summary>
        List<GameObject> AllInSprite;

        GameObject InSpriteChief;

        UILabel Addlabel;

        /// <summary>
        /// Slot chosen in the selection UI: 0 is the chief slot and 1 to 4 are the ordinary slots.
        /// roleIndexHandler sets it and Indisiple reads it, so the index event must arrive before
        /// the role event or the previous slot is used.
        /// </summary>
        private int CurrentInd;
        /// <summary>
        /// Tab currently shown. It starts at 0, so pressing tab 0 before any other tab does
        /// nothing.
        /// </summary>
        public int curSelectIndex;

        private List<RoleVO> roleVOs;
        public GameObject lv0, lv1, lv2, lv3, lv4;

        /// <summary>
        /// 判断入驻弟子按钮上面动画是否播放完
        /// </summary>
        public bool isMove;
        /// <summary>
        /// Attaches a new YYUIView component to the given object.
        /// </summary>
        public override void addComponent(GameObject view)
        {
            view.AddComponent<YYUIView>();

        }

         /// <summary>
         /// 初始化
         /// </summary>
        public override void init()
        {
            dispatchEvent(GlobalEvent.PLAY_BGM_OBO,new string[] { "", "bgm_yaoyuan" });
            _newItemService = (NewItemService)getService(NewItemService.NAME);

            yyService = getService(YaoyuanService.NAME) as YaoyuanService;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            yyModel = getModel(YaoyuanModel.NAME) as YaoyuanModel;
            gameModel = getModel(GameModel.NAME) as GameModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            mredPointModel = getModel(RedPointModel.NAME) as RedPointModel;
            mredPointService = getService(RedPointService.NAME) as RedPointService;

            RedObjDic = new Dictionary<int, RedObj>();

            // Read only here. InitLvStatusUI keeps using this snapshot, even when buildLvupHandler
            // calls it after a level-up, while ULVhandler queries the model again on each press.
            lvupNeedVO = yyModel.needBuildLvup();
            roleVOs = _newRoleModel.GetAllRoleList();

            isMove = false;

            objDic["obj_text_lv2"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(yyModel.lv) + "级";
            
            objDic["obj_name_Sprite"].GetComponent<UISprite>().spriteName = "yaoyuan";
            objDic["obj_name_Sprite"].GetComponent<UISprite>().MakePixelPerfect();
            objDic["obj_zsy_bl_Bg"].GetComponent<UISprite>().spriteName = "yaoyuan-";
            objDic["obj_tipName"].GetComponent<UISprite>().spriteName = "yaoyuan-ding";
            objDic["obj_yun"].GetComponent<UISprite>().spriteName = "yaoyuan--";
            Addlabel = objDic["obj_Currentadd_text"].GetComponent<UILabel>();
            InSpriteO = objDic["obj_role1"];
            InSpriteT = objDic["obj_role2"];
            InSpriteth = objDic["obj_role3"];
            InSpriteF = objDic["obj_role4"];
            InSpriteChief = objDic["obj_firstRole"];

            // Slot i in yyModel.inRoleDic is drawn with entry i-1 of this list.
            AllInSprite = new List<GameObject>() { InSpriteO,InSpriteT,InSpriteth,InSpriteF};

            m_Scheduling = objDic["obj_Slider_Scheduling"].GetComponent<UISlider>();

            nowOpenLineDic = new Dictionary<int, bool>();
            // Every line from 1 to yaoyuanMaxLine starts marked closed.
            for (int i = 1; i <= configModel.yaoyuanMaxLine; i++)
            {
                nowOpenLineDic[i] = false;
            }

            // These three calls must run after the lookups above, because they read the models,
            // the grids and the slot icons assigned there.
            showProLine();
            JingLianInit();
            updateUI();

            // Guide entries 28 and 25 point at the first production panel's slider and at the
            // chief slot button. InChiefINdisciple clears entry 25 again.
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(28, uiCanvas.transform.Find("GjgBuildUI(Clone)/obj_sp_contentBg/obj_shengchanUI/obj_zsy_scroll_shengchan_panel/obj_gjg_grid/gjgshengchanpanel(Clone)/gjgshengchanpBG/obj_shengchanliSlider")));
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(25, objDic["obj_btn_ChiefINdisciple1"].transform));
            InitLvStatusUI();

        }

        public override void OnRegister()
        {
            // Hands this view to the yard service as the receiver of its callbacks. OnRemove logs
            // it out and removes the three listeners, so a removed view gets no further calls.
            yyService.register(this);

            UIEventListener.Get(objDic["obj_QTButton"]).onClick = OnQTButton;
            UIEventListener.Get(objDic["obj_lvup"]).onClick = ULVhandler;
            UIEventListener.Get(objDic["obj_btn_help"]).onClick = OnHelp;
            UIEventListener.Get(objDic["obj_btn_ChiefINdisciple1"]).onClick = InChiefINdisciple;
            UIEventListener.Get(objDic["obj_btn_INdisciple1"]).onClick = Indisciple;
            UIEventListener.Get(objDic["obj_btn_INdisciple2"]).onClick = Indisciple2;
            UIEventListener.Get(objDic["obj_btn_INdisciple3"]).onClick = Indisciple3;
            UIEventListener.Get(objDic["obj_btn_INdisciple4"]).onClick = Indisciple4;
            addEventListener(GlobalEvent.BUILD_ENOUGH_LVUP, buildEnoughLvupHandler);
            addEventListener(GlobalEvent.IN_DISCIPLE, Indisiple);
            addEventListener(GlobalEvent.PICK_SURE_INDEX_SEND, roleIndexHandler);

        }

        public override void OnRemove()
        {
            yyService.logout(this);
            removeEventListener(GlobalEvent.BUILD_ENOUGH_LVUP, buildEnoughLvupHandler);
            removeEventListener(GlobalEvent.IN_DISCIPLE, Indisiple);
            removeEventListener(GlobalEvent.PICK_SURE_INDEX_SEND, roleIndexHandler);
        }

        /// <summary>
        /// The index is stored before the key check, so a press from a group other than "tit" still
        /// changes curSelectIndex. For "tit", index 0 shows production with the help button and
        /// index 1 shows refining. Any other index only plays the button sound.
        /// </summary>
        protected override void pressGroupHandler(string key, int index)
        {
            if (curSelectIndex == index)
            {
                return;
            }
            else
            {
                curSelectIndex = index;
                if (key == "tit")
                {
                    dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOCHANGEBTN);
                    switch (index)
                    {
                        case 0:
                            objDic["obj_shengchanUI"].SetActive(true);
                            objDic["obj_btn_help"].SetActive(true);
                            objDic["obj_jinglianUI"].SetActive(false);
                            break;
                        case 1:
                            objDic["obj_shengchanUI"].SetActive(false);
                            objDic["obj_btn_help"].SetActive(false);
                            objDic["obj_jinglianUI"].SetActive(true);
                            break;
                    }
                }
                else
                {
                    return;
                }
            }
        }
        /// <summary>
        /// 最高级开始升级
        /// </summary>
        /// <param name="evt"></param>
        private void buildEnoughLvupHandler(GEvent evt)
        {
            // Other buildings raise the same global event, so only data tagged
            // GlobalBuildIndex.YAOYUAN starts a yard level-up.
            LvupNeedVO lnVO = (LvupNeedVO)evt.data;
            if (lnVO.buildIndex == GlobalBuildIndex.YAOYUAN)
            {
                // obj is unboxed as the target level; the cast throws if obj holds anything other
                // than a boxed int.
                int nextLv = (int)lnVO.obj;
                yyService.buildLvup(nextLv);
            }
        }
        /// <summary>
        /// 初始化升级工具状态
        /// </summary>
        private void InitLvStatusUI()
        {
            // The flame effect and the plain level icon are shown one at a time: a true flag shows
            // the flame and hides the sprite. Here flag becomes true only through the gold check
            // against bq_rmb.
            bool flag = false;
            if (lvupNeedVO != null)
            {
                // The config entry for lv+1 is looked up only when lvupNeedVO is non-null.
                int[] proIds = configModel.YaoyuanLvupVODic[yyModel.lv + 1].proIdArr;
                for (int i = 0; i < proIds.Length; i++)
                {
                    if (lvupNeedVO.proNumArr[i] > lvupNeedVO.hasProNumArr[i])
                    {
                        flag = false;
                        break;
                    }
                }
                if (gameModel.rmb >= lvupNeedVO.bq_rmb)
                {
                    flag = true;
                }
                objDic["obj_lvSpine_huo"].SetActive(flag);
                objDic["obj_lv_sprite"].GetComponent<UISprite>().enabled = !flag;
            }
            else
            {
                // At maximum level both the flame and the level icon are hidden.
                objDic["obj_lvSpine_huo"].SetActive(false);
                objDic["obj_lv_sprite"].GetComponent<UISprite>().enabled = false;
            }
        }

        public void lvupSpineEvent(TrackEntry trackIndex, Spine.Event e)
        {
            // The label is refreshed on the animation's "color" event, so the new level appears at
            // that frame of the effect rather than when the level-up arrives.
            if (e.Data.Name == "color")//事件
            {
                //刷新等级显示
                objDic["obj_text_lv2"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(yyModel.lv) + "级";
            }
        }

        private void lvupSineComplete(TrackEntry trackEntry)
        {
            // Clears the flag that ULVhandler checks before it opens the level-up preview.
            isMove = false;
        }

        private void roleIndexHandler(GEvent gEvent)
        {
            CurrentInd = (int)gEvent.data;           
        }

        private void Indisiple(GEvent evt)
        {
            RoleVO roleVO = (RoleVO)evt.data;
            // CurrentInd 0 makes the role the chief disciple. Any other value places it in that
            // numbered ordinary slot.
            if (CurrentInd == 0)
            {
                yyService.setFirstRole(roleVO);
            }
            else
            {
                yyService.setRoleIn(CurrentInd, roleVO);
            }

        }
        private void InChiefINdisciple(GameObject go)
        {
            // Removes guide entry 25, which init attached to this button.
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 25);

            SelectInfo selectInfo =new SelectInfo() ;
            selectInfo.buildIndex = GlobalBuildIndex.YAOYUAN;
            selectInfo.workType = 2;//0为医谷内门派成员，2 为药圆门派成员
            // workChildType carries the slot number to the selection UI: 0 for the chief slot
            // here, 1 to 4 for the ordinary slot buttons below.
            selectInfo.workChildType = 0;


            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Selectdisciple/SelectdiscipleUI", uiCanvas.transform, SetInSelectRoleUIView.NAME, selectInfo));
        }
        /// <summary>
        /// Same request as InChiefINdisciple, for ordinary slot 1 and without clearing a guide
        /// entry. The four ordinary slot handlers differ only in workChildType.
        /// </summary>
        private void Indisciple(GameObject go)
        {
            SelectInfo selectInfo = new SelectInfo();
            selectInfo.buildIndex = GlobalBuildIndex.YAOYUAN;
            selectInfo.workType = 2;//0为医谷内门派成员，2 为药圆门派成员
            selectInfo.workChildType = 1;


            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Selectdisciple/SelectdiscipleUI", uiCanvas.transform, SetInSelectRoleUIView.NAME, selectInfo));
        }
        private void Indisciple2(GameObject go)
        {
            SelectInfo selectInfo = new SelectInfo();
            selectInfo.buildIndex = GlobalBuildIndex.YAOYUAN;
            selectInfo.workType = 2;//0为医谷内门派成员，2 为药圆门派成员
            selectInfo.workChildType = 2;


            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Selectdisciple/SelectdiscipleUI", uiCanvas.transform, SetInSelectRoleUIView.NAME, selectInfo));
        }
        private void Indisciple3(GameObject go)
        {
            SelectInfo selectInfo = new SelectInfo();
            selectInfo.buildIndex = GlobalBuildIndex.YAOYUAN;
            selectInfo.workType = 2;//0为医谷内门派成员，2 为药圆门派成员
            selectInfo.workChildType = 3;


            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Selectdisciple/SelectdiscipleUI", uiCanvas.transform, SetInSelectRoleUIView.NAME, selectInfo));
        }
        private void Indisciple4(GameObject go)
        {
            SelectInfo selectInfo = new SelectInfo();
            selectInfo.buildIndex = GlobalBuildIndex.YAOYUAN;
            selectInfo.workType = 2;//0为医谷内门派成员，2 为药圆门派成员
            selectInfo.workChildType = 4;


            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/Selectdisciple/SelectdiscipleUI", uiCanvas.transform, SetInSelectRoleUIView.NAME, selectInfo));
        }

        int waitFrame = 1;
        /// <summary>
        /// Leaves the yard. It clears guide entry 29, opens the main UI on the canvas, then has
        /// DestroyService destroy this view's object, which triggers the OnRemove cleanup.
        /// </summary>
        private void OnQTButton(GameObject btn)
        {
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29);
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
            DestroyService destroyService = (DestroyService)getService(DestroyService.NAME);
            destroyService.DestroyObj(base.gameObject);
        }

        private void ULVhandler(GameObject btn)
        {
            // Ignores presses while isMove is true; lvupSineComplete sets it back to false when
            // the level-up animation ends.
            if(isMove == true)
            {
                return;
            }
            LvupNeedVO lnVO = yyModel.needBuildLvup();
            // A null need means no next level, which leads to the "max level" toast in the else
            // branch.
            if (lnVO != null)
            {
                DaDianModel dadianModel = (DaDianModel)getModel(DaDianModel.NAME);
                //判断大殿等级不高于此建筑
                if (yyModel.lv == dadianModel.lv)
                {
                    string msg = "建筑等级已达上限，请先提升大殿等级";
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                    return;
                }
                lnVO.buildIndex = GlobalBuildIndex.YAOYUAN;
                //预览升级后信息
                string pro = "生产力提升至:";
                string newLine = "解锁新产线:";
                string itemId = string.Empty;
                // Finds the first line whose build_lv equals the next level. break keeps only that
                // first match, so itemId holds one item id or stays empty.
                for (int i = 1; i <= configModel.yaoyuanMaxLine; i++)
                {
                    //开启新产线条件描述
                    if (configModel.YaoyuanProductsVODic[i].build_lv == yyModel.lv + 1)
                    {
                        itemId += configModel.YaoyuanProductsVODic[i].item_id;
                        break;
                    }
                }
                // Productivity of the next level, taken from the level table entry for lv+1.
                string upPro = configModel.YaoyuanLvupVODic[yyModel.lv + 1].pro_pow.ToString();
                List<string> ls = new List<string>();
                string tempo = pro + upPro;
                string tempt = newLine;
                ls.Add(tempo);
                // obj gets the preview lines; for example ["生产力提升至:120"], plus the new-line label
                // when a line unlocks.
                lnVO.obj = ls;
                // The second label and obj2 are added only when a line unlocks at the next level.
                if(string.Empty!=itemId)
                {
                    ls.Add(tempt);
                    lnVO.obj2 = itemId;
                }
                
                // The preview is parented under this view rather than under the canvas.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/BuildLvUp/BuildLvUpUI", this.transform, UPupgradeUIView.NAME, lnVO));
            }
            else
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "已达到最高等级");
            }
        }

        private void OnHelp(GameObject btn)
        {
            string m1 = " 药园为门派内生产药材的建筑";
            string m2 = "分配生产力，可以改变生产的效率";
            string m3 = "通过升级建筑等级，可以提高生产力总量，并解锁新的材料生产线";
            string m4 = "当材料储量已满后，将不再增加产量，此时可以通过扩容来增加储量。";
            string m5 = "入驻弟子可以提高产量，弟子的采药值不同带来的产量加成也不同";
            
            // Joins the five help paragraphs with blank lines between them and shows them in one
            // tip.
            string msg =  m1 + "\n\n" + m2 + "\n\n" + m3 + "\n\n" + m4 + "\n\n" + m5;
            dispatchEvent(GlobalEvent.SHOW_TIP_MSG, msg);
        }

        /// <summary>
        /// 升级成功
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="proPow"></param>
        /// <param name="proPowless"></param>
        /// <param name="openLineDic"></param>
        public void buildLvupHandler(int lv, int proPow, int proPowless, Dictionary<int, bool> openLineDic)
        {
            objDic["obj_lvSpine"].SetActive(true);
            // Plays animation "1" on track 0 without looping, at normal speed. The event handler
            // updates the level text mid-animation, and the completion handler clears isMove.
            TrackEntry entry  = objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state.SetAnimation(0, "1", false);
            objDic["obj_lvSpine"].GetComponent<SkeletonAnimation>().state.TimeScale = 1;
            entry.Complete += lvupSineComplete;
            entry.Event += lvupSpineEvent;

            // Recomputes the flame state from the stored lvupNeedVO snapshot.
            InitLvStatusUI();
            
            waitFrame = 1;
            // Writes the remaining and total productivity, with the slash in front of the total.
            objDic["obj_lessPro"].GetComponent<UILabel>().text = proPowless.ToString();

            objDic["obj_maxPro"].GetComponent<UILabel>().text = "/" + proPow.ToString();
            // Turns panels for lines that this level opened from locked into unlocked.
            UpdateProLine();
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, (20006, lv));
        }
        /// <summary>
        /// jiesuo and nojiesuo hold the line ids whose panels are unlocked or locked. Each id is in
        /// exactly one of them, and jiesuo.Count gives the grid position of the next panel to
        /// unlock.
        /// </summary>
        List<int> jiesuo =new List<int>();
        List<int> nojiesuo = new List<int>();
        public void showProLine()
        {
            // Both lists are recreated, so calling this again starts them from scratch.
            jiesuo = new List<int>();
            nojiesuo = new List<int>();

            // Open lines are created in a first pass and locked lines in a second, so every
            // unlocked panel comes before every locked one in the grid.
            for (int i = 1; i <= configModel.yaoyuanMaxLine; i++)
            {
                if (yyModel.openLineDic[i])
                {
                    ProductionLineShowData data = new ProductionLineShowData();
                    data.id = i;
                    // isShow is false for an open line and true for a locked one in the second
                    // loop.
                    data.isShow = false;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/gjg/gjgshengchanpanel", objDic["obj_gjg_grid"].transform, YYshengchanUIView.NAME, data));
                    jiesuo.Add(i);
                }
            }

            for (int i = 1; i <= configModel.yaoyuanMaxLine; i++)
            {
                if (yyModel.openLineDic[i] == false)
                {
                    nojiesuo.Add(i);

                    ProductionLineShowData data = new ProductionLineShowData();
                    data.id = i;
                    data.isShow = true;

                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/gjg/gjgshengchanpanel", objDic["obj_gjg_grid"].transform, YYshengchanUIView.NAME, data));
                }
            }
            // Repositions the grid once, after all panels have been requested.
            objDic["obj_gjg_grid"].GetComponent<UIGrid>().Reposition();
        }

        public void UpdateProLine()
        {
            for (int i = 1; i <= configModel.yaoyuanMaxLine; i++)
            {
                //遍历所有在开条线
                if (yyModel.openLineDic[i] == true && nojiesuo.Contains(i))
                {

                    int index = jiesuo.Count;
                    ProductionLineShowData data = new ProductionLineShowData();
                    data.id = i;
                    data.isShow = false;
                    data.childIndex = index;
               
                    dispatchEvent(GlobalEvent.BUILD_LVUP_UPDATEVIEW, data);

                    // Moving the id from nojiesuo to jiesuo keeps the lists disjoint and makes the
                    // next opened line get the next index.
                    nojiesuo.Remove(i);

                    jiesuo.Add(i);
                }
            }
            objDic["obj_gjg_grid"].GetComponent<UIGrid>().Reposition();
        }

        /// <summary>
        /// 首位弟子加成回调
        /// </summary>
        /// <param name="firstRole"></param>
        /// <param name="add"></param>
        public void firstRoleHandler(RoleVO firstRole, float add)
        {
            Debug.Log("当前产亮加成"+ add);
            // The bonus arrives as a multiplier and is shown as a percentage. For example, add
            // 1.25 gives Math.Round(0.25, 2) * 100 = 25, and add 0 shows "0".
            if (add == 0)
            {
                Addlabel.text = "0";
            }
            else
            {
                Addlabel.text = (Math.Round((add - 1), 2) * 100).ToString();
            }
            Debug.LogError(objDic["obj_Currentadd_text"].transform.localPosition);

            Vector3 temp = objDic["obj_Currentadd_text"].transform.localPosition;

            // Places the percent sign after the number. Addlabel.width / 4 is integer division, so
            // a width of 40 puts it 10 + 18 = 28 units to the right of the label and 2 units
            // lower.
            objDic["obj_Currentadd_baiFenHao"].transform.localPosition = new Vector3(temp.x + Addlabel.width / 4+18, temp.y-2, 0);
            // Redraws the slot icons, because the chief disciple may have changed.
            updateUI();
        }
        /// <summary>
        /// 入驻弟子加成回调
        /// </summary>
        /// <param name="inRoleDic"></param>
        /// <param name="add"></param>
        public void inRoleHandler(Dictionary<int, RoleVO> inRoleDic, float add)
        {
            Debug.Log("当前产亮加成" + add);
            if (add == 0)
            {
                Addlabel.text = "0";
            }
            else
            {
                // Same multiplier-to-percent conversion as firstRoleHandler. The percent sign is
                // not moved here.
                Addlabel.text = (Math.Round((add - 1),2)*100).ToString();
            }
            updateUI();
        }

        /// <summary>
        /// 下次产量时间回调
        /// </summary>
        /// <param name="time"></param>
        public void nextProTimeHandler(int time)
        {

            // time is the number of seconds left. The bar fills over a 30-second cycle in normal
            // mode and over 60 seconds otherwise. For example, 15 seconds left gives 0.5 in normal
            // mode and 0.75 otherwise.
            if (yyModel.isNormal)
            {              
                m_Scheduling.value = 1 - (float)time / 30;
            }
            else
            {
                
                m_Scheduling.value = 1 - (float)time / 60;
            }
            objDic["obj_lab_Scheduling"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(time, false);

            
        }

        /// <summary>
        /// 生产完成回调
        /// </summary>
        /// <param name="proDic"></param>
        /// <param name="proFullDic"></param>
        public void proCompHandler(Dictionary<int, int> proDic, Dictionary<int, int> proFullDic)
        {
        }
        /// <summary>
        /// 生产力设置回调
        /// </summary>
        /// <param name="proPow"></param>
        /// <param name="proPowLess"></param>
        /// <param name="proPowDic"></param>
        public void setProPowHandler(int proPow, int proPowLess, Dictionary<int, int> proPowDic)
        {
          // NGUI color markup: the remaining productivity is drawn in one color, followed by a
          // slash in another. The slash sits in this label here, not in maxPro.
          objDic["obj_lessPro"].GetComponent<UILabel>().text = "[ff5a39]" + proPowLess.ToString() + "[-][ffecb6]/[-]";
            objDic["obj_maxPro"].GetComponent<UILabel>().text = proPow.ToString();

        }
        /// <summary>
        /// 维护度升级回调
        /// </summary>
        /// <param name="whLvDic"></param>
        /// <param name="proDic"></param>
        /// <param name="proFullDic"></param>
        public void whLvupHandler(Dictionary<int, int> whLvDic, Dictionary<int, int> proDic, Dictionary<int, int> proFullDic)
        {
        }
        /// <summary>
        /// 更新建筑数据
        /// </summary>
        private void updateUI()
        {
            // The chief icon is shown only when a first role exists and its inBUILDPos is 0.
            // Otherwise the empty-slot background is shown.
            if (yyModel.firstRole != null&&yyModel.firstRole.inBUILDPos==0)
            {
                InSpriteChief.SetActive(true);
                InSpriteChief.GetComponent<UISprite>().spriteName = yyModel.firstRole.pic;
                objDic["obj_iconBg0"].GetComponent<UISprite>().spriteName = "dizitouxiang";

            }
            else
            {
                InSpriteChief.SetActive(false);
                objDic["obj_iconBg0"].GetComponent<UISprite>().spriteName = "dizitouxiang+";
            }

            // Slot i uses AllInSprite[i-1], so yaoyuanMaxRoleIn may not exceed the four entries of
            // that list.
            for (int i = 1; i <= configModel.yaoyuanMaxRoleIn; i++)
            {
                // A slot counts as filled only if its role also reports that same position. A
                // missing key, a null value or a mismatched position all show the slot as empty.
                if (yyModel.inRoleDic.ContainsKey(i) && yyModel.inRoleDic[i] != null&& yyModel.inRoleDic[i].inBUILDPos == i)
                {
                    AllInSprite[i-1].SetActive(true);
                    AllInSprite[i-1].GetComponent<UISprite>().spriteName = yyModel.inRoleDic[i].pic;
                    objDic[string.Format("obj_iconBg{0}", i)].GetComponent<UISprite>().spriteName = "dizitouxiang";
                }
                else
                {
                    AllInSprite[i-1].SetActive(false);
                    objDic[string.Format("obj_iconBg{0}", i)].GetComponent<UISprite>().spriteName = "dizitouxiang+";
                }
            }
        }

        private void JingLianInit()
        {
            // Keeps one entry per classify, the last one in the list. For example, classifies [A,
            // B, A] become [B, A]: the first A is removed and i-- makes the loop check index 0
            // again.
            List<jinglian> items = gameModel.GetJinglianDetailByType(0);
            for (int i = 0; i < items.Count; i++)
            {
                for (int j = items.Count - 1; j > i; j--)
                {
                    if (items[i].classify == items[j].classify)
                    {
                        items.RemoveAt(i);
                        i--;
                        break;
                    }
                }
            }
            Debug.Log("长度" + items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                // One refining item is created in the refining grid for each remaining entry.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/gjg/GjgJingLianItem", objDic["obj_kjg_grid"].transform, YaoYuanJingLianItem.NAME, items[i]));
            }
        }


        private RedPointModel mredPointModel;

        private NewRoleModel _newRoleModel;
        private RedPointService mredPointService;

        private NewItemService _newItemService;


        /// <summary>
        /// Created empty in init; getKuorongBtnDic returns this same instance, so callers see any
        /// later changes to it.
        /// </summary>
        Dictionary<int, RedObj> RedObjDic;

        private void creatRedpoint(GEvent obj)
        {
            
        }
        public Dictionary<int, RedObj> getKuorongBtnDic()
        {
            return RedObjDic;
        }

       
    }
}
