/*
 * Runs a refining popup where the player picks how many times to refine a material and sees what
 * that costs. The caller passes a JingLianTanChuangComeType. Type 1 refines one record. Type 2
 * shows grade toggles over the list sorted by Key, and a toggle press switches the record. The
 * count Num, from 0 to maxNum, changes through the plus and minus buttons (tap or hold) and the
 * slider. Each change runs updateNum, which rebuilds the material rows as JLcailiaoItem views and
 * sets isEnough. Confirm sends the refine to the GJG or Yaoyuan service by type, then refreshes
 * the UI.
 */
using ILRuntimeMVCS;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using UnityEngine;
using System;

namespace HotFix_XXGame.views
{
    public class JingLianTanChuangComeType
    {
        public int type;//1工匠馆精炼来的 2妖元精力来的
        public List<jinglian> listJL;
    }
    class JingLianTanchuangUIView : MVCSView
    {
        public static string NAME = "JingLianTanchuangUIView";

        private ConfigModel configModel;
        private GameModel gameModel;
        private YaoyuanModel yaoyuanModel;

        private YaoyuanService yaoyuanService;
        private NewItemService _newItemService;
        private GJGModel gjgModel;
        private GJGService gjgService;

        private TaskService _taskService;
        private AffairTaskService _affairTaskService;
        JingLianTanChuangComeType comeType;
        //List小索引（多出来的那组）对应大索引
        List<jinglian> jinglianList;
        jinglian jinglian;
        public int curSelectIndex;//选择的精炼组
        /// <summary>
        /// Upper bound for Num and the slider's scale: slider value = Num / maxNum, so a count of
        /// 25 shows as 0.25.
        /// </summary>
        float maxNum = 100;
        public bool isFivePin;//是否是五品

        public float btnTime;
        bool m_btnPressed = false;
        string btnName = "";
        private float m_longClickDuration = 0.5f;
        private float m_lastPress = -0.5f;
        private float bl;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<JingLianTanchuangUIView>();
        }

        public override void init()
        {
            m_longClickDuration = 0.5f;
            m_lastPress = -0.5f;
            m_btnPressed = false;
            btnName = "";
            // -1 matches no toggle index, so the first toggle press at or above minIndex is
            // handled rather than skipped as a repeat.
            curSelectIndex = -1;
            maxNum = 100;

            isEnough = true;

            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            gameModel = getModel(GameModel.NAME) as GameModel;

            yaoyuanModel = getModel(YaoyuanModel.NAME) as YaoyuanModel;
            yaoyuanService = getService(YaoyuanService.NAME) as YaoyuanService;

            gjgModel = getModel(GJGModel.NAME) as GJGModel;
            gjgService = getService(GJGService.NAME) as GJGService;

            _taskService = getService(TaskService.NAME) as TaskService;
            _affairTaskService = getService(AffairTaskService.NAME) as AffairTaskService;

            _newItemService = getService(NewItemService.NAME) as NewItemService;

            comeType = data as JingLianTanChuangComeType;
            jinglianList = comeType.listJL;
            // Sorts the caller's list in place, so list positions line up with the grade toggles
            // used by showPinjie and pressGroupHandler.
            jinglianList.Sort((x, y) => x.Key.CompareTo(y.Key));

            lastNum = 0;
            // Num starts at 1 and lastNum at 0, so the first updateNum sees a rise and plays the
            // rising slider sound.
            Num = 1;
           
            // Only type 1 picks its record here. Type 2 gets one when pressGroupHandler handles a
            // toggle index.
            if (comeType.type == 1)
            {
                jinglian = jinglianList[0];
                updateUI();
            }

            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPOPEN);
        }

        public override void OnRegister()
        {
            // Lays out the panel by type before wiring. Plus and minus use onPress rather than
            // onClick, so the press duration can separate taps from holds.
            showPinjie();
            UIEventListener.Get(objDic["obj_zsy_bl_bg"]).onClick = OnQXbtn;//取消
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = OnSure;
            UIEventListener.Get(objDic["obj_btn_jian"]).onPress = onBtnPress;
            UIEventListener.Get(objDic["obj_btn_jia"]).onPress = onBtnPress;
            EventDelegate.Add(objDic["obj_slider"].GetComponent<UISlider>().onChange, SliderChang);

        }

        private void OnQXbtn(GameObject go)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPCLOSE);
            GameObject.Destroy(gameObject);
        }
        /// <summary>
        /// On press, records the time. On release, a press shorter than m_longClickDuration counts
        /// as one step. Longer holds were already stepping in gameUpdate, so release adds nothing,
        /// and clearing btnName makes any further Pressed call return early.
        /// </summary>
        private void onBtnPress(GameObject btn, bool isPressed)
        {
            btnName = btn.name;
            if (isPressed)
            {
                m_btnPressed = true;
                m_lastPress = Time.realtimeSinceStartup;
            }
            //按键抬起
            else
            {
                m_btnPressed = false;
                //判断节点和按压时间
                if ((Time.realtimeSinceStartup - m_lastPress) < m_longClickDuration)
                {
                    Pressed();
                }
                btnName = "";
            }

        }
        /// <summary>
        /// Applies one step based on the held button: plus stops at maxNum, minus at 0. updateNum
        /// still runs when a bound blocks the change, so the rows and sounds refresh anyway.
        /// </summary>
        private void Pressed()
        {
            if (btnName == "")
            {
                return;
            }
            else if (btnName == "obj_btn_jia")
            {
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIONUMADD);
                if (Num < maxNum)
                {
                    Num++;
                }
            }
            else if (btnName == "obj_btn_jian")
            {
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIONUMREDUCE);
                if (Num > 0)
                {
                    Num--;
                }
            }
            updateNum();
        }
        private void OnSure(GameObject go)
        {
            // isEnough comes from the last updateNum, so it matches the current Num. On success
            // the refine goes to the service picked by type. updateUI then re-reads stock and
            // rebuilds the cost rows. Events then pass the item id to list entries through
            // GJG_JINGLIAN_UPDATE_NUM, and the affair-task service is told the refined amount.
            if (Num == 0)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "未选数量");
                return;
            }
            if (isEnough)
            {
                switch (comeType.type)
                {
                    case 1:
                        gjgService.startJinglian(jinglian.Key, Num);
                        break;
                    case 2:
                        yaoyuanService.startJinglian(jinglian.Key, Num);
                        break;
                    default:
                        break;
                }
                updateUI();
                string msg =configModel.ItemVODic[jinglian.item_id].name + " +" + Num;
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                Debug.Log("点击了确定");

                dispatchEvent(GlobalEvent.GJG_JINGLIAN_UPDATE_NUM, jinglian.item_id);

                dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20010);
                dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40003);
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOREFINESUC2);
                _affairTaskService.UpdateCount(TargetType.MaterialRefine, jinglian.item_id.ToString(), Num);
            }
            else
            {
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOPOPSUREBTN);
                string temp = "材料不足";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, temp);
            }
        }
        public override int depth()
        {
            return 15;
        }
        protected override void gameUpdate()
        {
            // Once a hold passes m_longClickDuration, a step fires each time btnTime gathers 0.05
            // s, about 20 per second. Holding plus for 2 s past the threshold adds roughly 40.
            if (m_btnPressed && (Time.realtimeSinceStartup - m_lastPress) >= m_longClickDuration)
            {
                btnTime += Time.deltaTime;
                if (btnTime >= 0.05f)
                {
                    Pressed();
                    btnTime = 0;
                }
            }

        }
        protected override void pressGroupHandler(string key, int index)
        {
            // Ignored for type 1, for the index already selected and for indices below minIndex.
            if (comeType.type == 1)
            {
                return;
            }//单个精炼就不切换精炼描述了
            if (curSelectIndex == index)
            {
                return;
            }
            if (index < minIndex)
            {
                return;
            }
            curSelectIndex = index;
            switch (key)
            {
                case "pj"://刷新品阶显示
                    // With minIndex 1, toggles start at 1 and index - 1 gives the list position.
                    // With four records, toggle 3 picks jinglianList[2]. With minIndex 0, toggle
                    // and list indices match.
                    if (minIndex != 0)
                    {
                        jinglian = jinglianList[index - 1];
                    }
                    else
                    {
                        jinglian = jinglianList[index];
                    }
                    updateUI();
                    break;
                default:
                    break;
            }
        }

        public int minIndex;
        public void showPinjie()//显示什么品的精炼
        {//传过来的都是按品阶排序的
            // For type 2, the record count decides which grade toggles survive and sets minIndex.
            // Up to two records keeps groups 1 and 2. Three keeps groups 0 to 2. Four keeps groups
            // 1 to 4. DestroyImmediate removes the unused groups at once, so Reposition in the
            // same call lays out only the remaining toggles, and then setGroupIndex is called with
            // minIndex.
            if (comeType.type == 2)
            {
                isFivePin = true;
                //整个UI往下移
                objDic["obj_bottomUI"].transform.localPosition = new Vector2(0, -192);
                objDic["obj_icon_bg"].transform.localPosition = new Vector2(0, 192-8);
                if (jinglianList.Count <= 2)
                {
                    minIndex = 1;
                    //5品，最小的那组销毁
                    UnityEngine.Object.DestroyImmediate(objDic["obj_group_pj_0"]);
                    //大于0的都销毁
                    UnityEngine.Object.DestroyImmediate(objDic["obj_group_pj_3"]);
                    UnityEngine.Object.DestroyImmediate(objDic["obj_group_pj_4"]);
                    objDic["obj_toggle"].GetComponent<UIGrid>().Reposition();
                    //那么此时当前选择的精炼索引用1
                    setGroupIndex("pj", minIndex);
                }
                if (jinglianList.Count == 3)
                {
                    minIndex = 0;
                    //6品
                    UnityEngine.Object.DestroyImmediate(objDic["obj_group_pj_3"]);
                    UnityEngine.Object.DestroyImmediate(objDic["obj_group_pj_4"]);

                    objDic["obj_toggle"].GetComponent<UIGrid>().Reposition();
                    setGroupIndex("pj", minIndex);
                }
                if(jinglianList.Count == 4)
                {
                    minIndex = 1;
                    //7品
                    UnityEngine.Object.DestroyImmediate(objDic["obj_group_pj_0"]);

                    objDic["obj_toggle"].GetComponent<UIGrid>().Reposition();
                    setGroupIndex("pj", minIndex);
                }
            }
            else//1工匠馆精炼
            {
                objDic["obj_toggle"].SetActive(false);
                objDic["obj_icon_bg"].transform.localPosition = new Vector2(0, 245);
                //整个UI往上移
                objDic["obj_bottomUI"].transform.localPosition = new Vector2(0, -133);

            }

        }

        public void updateUI()
        {
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon"], configModel.ItemVODic[jinglian.item_id]);
            objDic["obj_lab_iconName"].GetComponent<UILabel>().text = configModel.ItemVODic[jinglian.item_id].name;
            objDic["obj_haveNum_lab"].GetComponent<UILabel>().text = "" + _newItemService.GetCountByItemId(jinglian.item_id);
            updateNum();
        }
        /// <summary>
        /// Recomputes the cost for the current record and Num. Old rows are destroyed, each
        /// required material gets a new JLcailiaoItem row with its need multiplied by Num, and
        /// isEnough turns false if any stock falls short. Example: needNum 3, haveNum 10 and Num 4
        /// need 12, so that row is short and confirm is refused.
        /// </summary>
        public void updateNum()
        {
            //检查材料够不够
            NGUITools.DestroyChildren(objDic["obj_grid"].transform);
            isEnough = true;
            JingLianNeedVO jingLianNeedVO;
            if (comeType.type == 2)
            {
                jingLianNeedVO = yaoyuanModel.needJingLian(jinglian.Key, 0);
            }
            else
            {
                jingLianNeedVO = gjgModel.needJingLian(jinglian.Key, 0);
            }
            // The id, haveNum and needNum arrays are read with the same index, so haveNum and
            // needNum must be at least as long as id.
            for (int i = 0; i < jingLianNeedVO.id.Length; i++)
            {
                if (jingLianNeedVO.haveNum[i] < jingLianNeedVO.needNum[i] * Num)
                {
                    isEnough = false;
                }
                //一样的dispatch创建UI
                JingLianNeedData jingLianNeedData = new JingLianNeedData();
                jingLianNeedData.id = jingLianNeedVO.id[i];
                jingLianNeedData.haveNum = jingLianNeedVO.haveNum[i];
                jingLianNeedData.needNum = jingLianNeedVO.needNum[i] * Num;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/gjg/JLcailiaoItem", objDic["obj_grid"].transform, JLcailiaoItem.NAME, jingLianNeedData));
            }
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();

            objDic["obj_label_btnNum"].GetComponent<UILabel>().text = Num + "/" + maxNum;
            // maxNum is a float, so this is float division: 25 / 100 gives 0.25.
            objDic["obj_slider"].GetComponent<UISlider>().value = Num / maxNum;
            // The previous Num picks a rising or falling slider sound. An unchanged Num plays the
            // falling one.
            if (Num > lastNum)
            {
                //变化
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSLIDEROPEN);
            }
            else
            {
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSLIDERCLOSE);
            }
            lastNum = Num;
        }

        /// <summary>
        /// Turns the slider's 0 to 1 value into a count by rounding maxNum × value, so 0.237 gives
        /// 24. It then writes the value back and lets updateNum refresh the rows and the label.
        /// </summary>
        public void SliderChang()
        {
            float value = UIProgressBar.current.value;
            float sliderMaxValue = maxNum;
            if (value > sliderMaxValue)
            {
                value = sliderMaxValue;
            }
            Num = (int)Mathf.Round(maxNum * value);

            objDic["obj_slider"].GetComponent<UISlider>().value = value;
            updateNum();
        }
        int lastNum = 0;

        public bool isEnough;
        public int Num;
    }
    /// <summary>
    /// Cost row for one material: id is an item id, and needNum is already scaled by the chosen
    /// count.
    /// </summary>
    public class JingLianNeedData
    {
        public int id;
        public int haveNum;
        public int needNum;
    }
    /// <summary>
    /// Shows one material's icon and its have/need counts, coloured by whether stock covers the
    /// need. Tapping it opens the item source popup.
    /// </summary>
    class JLcailiaoItem : MVCSView
    {
        public static string NAME = "JLcailiaoItem";

        private ConfigModel configModel;
        private GameModel gameModel;
        JingLianNeedData needData;
        int item_ID;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<JLcailiaoItem>();
        }

        public override void init()
        {
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            gameModel = getModel(GameModel.NAME) as GameModel;

            needData = data as JingLianNeedData;

            updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_itemBg_big"]).onClick = PopItemFrom;
        }
        private void PopItemFrom(GameObject go)
        {
            // Looks up where the item can be obtained. A null source list, or a single 0 entry,
            // means no source, so no popup is created.
            ItemFromData itemFromData = new ItemFromData();
            itemFromData.m_itemVO = configModel.ItemVODic[needData.id];
            itemFromData.fromID = configModel.ItemFromCfgDic[itemFromData.m_itemVO.itemId].fromIDs;
            if (itemFromData.fromID == null
                || itemFromData.fromID.Length == 1 && itemFromData.fromID[0] == 0)
            {
                return;
            }
            else
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, itemFromData));
            }
        }
        public override int depth()
        {
            return 20;
        }
        public void updateUI()
        {
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sprite_icon"], configModel.ItemVODic[needData.id]);
            if (needData.haveNum < needData.needNum)//少于创建材料
            {//红的
                objDic["obj_cailiao_numLab"].GetComponent<UILabel>().text = "[ff5a39]" +
                    IntNumToStringNum.GetStringNum(needData.haveNum) + "/" + IntNumToStringNum.GetStringNum(needData.needNum);
            }
            else
            {//黄的
                objDic["obj_cailiao_numLab"].GetComponent<UILabel>().text = "[ffebc6]" +
                    IntNumToStringNum.GetStringNum(needData.haveNum) + "/" + IntNumToStringNum.GetStringNum(needData.needNum);
            }
        }

    }
}
