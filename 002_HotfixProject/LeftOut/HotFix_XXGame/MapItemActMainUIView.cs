/*
 * Drives the panel for a map item interaction, reacting to global events while MapItemActService
 * steps through the sequence. An ING event opens the dialogue box with a speaker name. BTN events
 * fill up to four choice buttons, and each one queues its entry and advances the service. A
 * PROGRESS event shows a bar that gameUpdate fills before advancing on its own. init and the END
 * event both return the panel to idle, with the box, buttons and bar hidden.
 */
using System.Collections.Generic;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame
{
    public class MapItemActMainUIView : MVCSView
    {
        #region 变量

        public static string NAME = "MapItemActMainUIView";

        DZJService _dzjService;
        MapItemActService _mapItemActService;

        List<GameObject> _btns
        {
            get;
            set;
        }

        string _showText;// 展示出来的台词
        /// <summary>
        /// CloseBtn resets this to -1, so the first BTN event's pre-increment lands on element 0.
        /// </summary>
        int _index;// 选择标志的索引
        bool _isProgress;// 进度条出来时，暂停所有动作

        #endregion

        #region 生命周期函数
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapItemActMainUIView>();
        }

        public override void init()
        {
            _dzjService = getService(DZJService.NAME) as DZJService;
            _mapItemActService = getService(MapItemActService.NAME) as MapItemActService;
            // The list must exist before ToNoActInit runs, because CloseBtn iterates it.
            _btns = new List<GameObject>()
            {
                objDic["obj_btn1"],
                objDic["obj_btn2"],
                objDic["obj_btn3"],
                objDic["obj_btn4"]
            };

            ToNoActInit();
        }

        public override int depth()
        {
            return 300;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_click"]).onClick = OnNextClick;
            addEventListener(GlobalEvent.MAP_ITEM_ACT_END, MapItemActEnd);
            addEventListener(GlobalEvent.MAP_ITEM_ACT_ING, MapItemActIng);
            addEventListener(GlobalEvent.MAP_ITEM_ACT_BTN, MapItemActBtn);
            addEventListener(GlobalEvent.MAP_ITEM_ACT_PROGRESS, MapItemActProgress);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.MAP_ITEM_ACT_END, MapItemActEnd);
            removeEventListener(GlobalEvent.MAP_ITEM_ACT_ING, MapItemActIng);
            removeEventListener(GlobalEvent.MAP_ITEM_ACT_BTN, MapItemActBtn);
            removeEventListener(GlobalEvent.MAP_ITEM_ACT_PROGRESS, MapItemActProgress);
        }
        #endregion

        #region 事件相应函数
        private void MapItemActEnd(GEvent gEvent)
        {
            ToNoActInit();
        }

        private void MapItemActIng(GEvent obj)
        {
            // Any payload that is not a MapItemActVo is logged and leaves the panel unchanged.
            if (!(obj.data is MapItemActVo data))
            {
                Debug.LogError($"地图物品互动模块，显示文字错误，数据:{obj.data}");
                return;
            }

            objDic["obj_name"].GetComponent<UILabel>().text = data.name;
            // Type 10 hides the name backing, but the name text is still set.
            if (data.type == 10)
            {
                objDic["obj_nameBg"].SetActive(false);
            }
            else
            {
                objDic["obj_nameBg"].SetActive(true);
            }
            // Marks the service as acting and clears the typed text, so a new line starts from
            // empty.
            _mapItemActService.IsActing = true;
            objDic["obj_act"].SetActive(true);
            _showText = "";
            objDic["obj_text"].GetComponent<UILabel>().text = "";
        }

        private void MapItemActBtn(GEvent gEvent)
        {
            if (gEvent.data is MapItemActVo actVo)
            {
                objDic["obj_btn"].SetActive(true);
                // After CloseBtn the first choice fills _btns[0], the second _btns[1], and so on.
                _btns[++_index].GetComponentInChildren<UILabel>().text = actVo.word;
                _btns[_index].SetActive(true);
                // The handler captures this actVo, so each button requeues its own entry. CloseBtn
                // runs first, hiding every button and dropping its handler, so only one choice can
                // be made.
                UIEventListener.Get(_btns[_index]).onClick = delegate (GameObject go)
                {
                    CloseBtn();
                    _mapItemActService.CurrentMapItemActVos.Enqueue(actVo);
                    _mapItemActService.IsActing = true;
                    _mapItemActService.ToNext();
                };
            }
        }

        private void MapItemActProgress(GEvent gEvent)
        {
            if (gEvent.data is MapItemActVo actVo)
            {
                objDic["obj_progressLabel"].GetComponent<UILabel>().text = actVo.word;
                objDic["obj_progress"].SetActive(true);
                // Starts the fill in gameUpdate, from the 0 set by the last InitProgressBar.
                _isProgress = true;
            }
        }
        #endregion

        #region 逻辑函数
        private void OnNextClick(GameObject go)
        {
            _mapItemActService.ToNext();
        }

        private void ToNoActInit()
        {
            objDic["obj_act"].SetActive(false);
            objDic["obj_btn"].SetActive(false);
            // 选择标志的初始化
            InitBtn();
            // 进度条的初始化
            InitProgressBar();
        }

        /// <summary>
        /// Appends one piece to the running line and redraws the whole line through ToBB.
        /// </summary>
        private void TyperShow(string c)
        {
            _showText += c;
            objDic["obj_text"].GetComponent<UILabel>().text = _showText.ToBB();
        }

        /// <summary>
        /// Replaces the running line with the full words at once.
        /// </summary>
        private void OverTyper(string words)
        {
            _showText = words;
            objDic["obj_text"].GetComponent<UILabel>().text = _showText.ToBB();
        }

        private void InitBtn()
        {
            CloseBtn();
        }

        public void CloseBtn()
        {
            objDic["obj_btn"].SetActive(false);
            _index = -1;
            // Each button is hidden and its onClick cleared, so handlers from an earlier step
            // cannot fire.
            _btns.ForEach(
                (q) =>
                {
                    q.SetActive(false);
                    UIEventListener.Get(q).onClick = null;
                });
        }

        /// <summary>
        /// The flag is cleared first, so gameUpdate stops on the next frame. The bar is then
        /// hidden, zeroed and its label emptied.
        /// </summary>
        private void InitProgressBar()
        {
            _isProgress = false;
            objDic["obj_progress"].SetActive(false);
            (objDic["obj_progressBar"].GetComponent<UISlider>() as UIProgressBar).value = 0f;
            objDic["obj_progressLabel"].GetComponent<UILabel>().text = "";
        }

        private void ProgressOver()
        {
            _mapItemActService.IsActing = true;
            _mapItemActService.ToNext();
        }
        #endregion

        protected override void gameUpdate()
        {
            if (!_isProgress) return;

            // The value grows by Time.deltaTime each frame, so filling from 0 to 1 takes about one
            // second, roughly 60 frames at 60 fps.
            if ((objDic["obj_progressBar"].GetComponent<UISlider>() as UIProgressBar).value < 1f)
            {
                (objDic["obj_progressBar"].GetComponent<UISlider>() as UIProgressBar).value += Time.deltaTime;
            }
            else
            {
                // The bar is reset before ProgressOver, so if ToNext raises another PROGRESS
                // event, that event starts on a cleared bar and is not wiped afterward.
                InitProgressBar();
                ProgressOver();
            }
        }
    }
}
