/*
 * Shows a selection screen for types 1 to 4, each with an obtained/total count. A button press
 * opens a detail view for that type under obj_contentBg while two gates slide apart and the bottom
 * decorations fade out. The field direction drives this animation from FixedUpdate: -1 opens, 1
 * closes and 0 is idle. Closing starts only when a DD_FUDIAN_SELECT_CHANGE event carries false,
 * which DDFuDianUiView sends from its back button, and the closing animation ends by destroying
 * everything under obj_contentBg. Red point markers per type are rebuilt from the red point model
 * whenever a refresh event with data arrives.
 */
using System;
using System.Collections.Generic;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class DDFuDianSelectUI : MVCSView
    {
        public static string NAME = "DDFuDianSelectUI";
        /// <summary>
        /// Seconds one open or close animation lasts. Every per-step delta in both views is divided
        /// by it, so changing it retimes both views together.
        /// </summary>
        public static readonly float TRANS_ANIMATION_TIME = 1f;
            

        GameModel gameModel;
        DaDianModel _daDianModel;
        public ConfigModel configModel;
        RedPointService _redPointService;
        RedPointModel _redPointModel;
        /// <summary>
        /// Animation state: -1 while opening toward the detail view, 1 while closing back, 0 when
        /// idle. Button presses are ignored unless it is 0.
        /// </summary>
        private int direction;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDFuDianSelectUI>();
        }
        public override void init()
        {
            gameModel = getModel(GameModel.NAME) as GameModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _daDianModel = getModel(DaDianModel.NAME) as DaDianModel;
            _redPointModel = getModel(RedPointModel.NAME) as RedPointModel;
            _redPointService = getService(RedPointService.NAME) as RedPointService;

            // Index i maps to type i + 1 and to label obj_label_<suffix>. Each label shows the two
            // obtained counts summed, a slash, then the two configured totals summed: obtained 3
            // and 2 of configured 10 and 8 gives "5/18".
            string[] suffixs = new string[] { "xian", "mo", "shen", "ming" };
            for (int i = 0; i < 4; i++)
            {
                objDic["obj_label_" + suffixs[i]].GetComponent<UILabel>().text = string.Format("{0}/", DaDianModel.GetGtGfGetNumByType(i + 1, _daDianModel.GfGetDict, "1234") +
                    DaDianModel.GetGtGfGetNumByType(i + 1, _daDianModel.GtGetDict, "1234")) + (DaDianModel.GetGtGfGetNumByType(i + 1, configModel.gtVOClassifiedDict, "1234") +
                    DaDianModel.GetGtGfGetNumByType(i + 1, configModel.gfVOClassifiedDict, "1234"));
            }

            // "P0" formats the buff as a percentage with no decimals, so 0.25 is shown as 25
            // percent; spacing and symbol follow the current culture.
            objDic["obj_label_buff"].GetComponent<UILabel>().text = _daDianModel.FajueBuff.ToString("P0");
        }
        public override void OnRegister()
        {
            addEventListener(GlobalEvent.REFRESH_RED_POINT, (Action<GEvent>)RefreshRedPoint);
            addEventListener(GlobalEvent.DD_FUDIAN_SELECT_CHANGE, (Action<GEvent>)OnReturnSelect);
            UIEventListener.Get(objDic["obj_btn_xian"]).onClick = onXian;
            UIEventListener.Get(objDic["obj_btn_mo"]).onClick = onMo;
            UIEventListener.Get(objDic["obj_btn_shen"]).onClick = onShen;
            UIEventListener.Get(objDic["obj_btn_ming"]).onClick = onMing;
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.REFRESH_RED_POINT, (Action<GEvent>)RefreshRedPoint);
            removeEventListener(GlobalEvent.DD_FUDIAN_SELECT_CHANGE, (Action<GEvent>)OnReturnSelect);
        }
        //窗口层级
        public override int depth()
        {
            return 3;
        }

        protected override void FixedUpdate()
        {
            // Nothing moves until updateUI or OnReturnSelect sets direction.
            if (direction == 0)
            {
                return;
            }
            ShowTransitAnimation();
        }

        private void ShowTransitAnimation()
        {
            var leftGate = objDic["obj_leftGate"];
            var rightGate = objDic["obj_rightGate"];
            // Each fixed step moves a gate by 360 × fixedDeltaTime / TRANS_ANIMATION_TIME. With a
            // 0.02 s step and 1 s time that is 7.2 units, so the full 360-unit travel takes 50
            // steps. The gates move in opposite directions, and both alphas change by the same
            // 0.02 per step.
            leftGate.transform.localPosition += direction * new Vector3(360f, 0f, 0f) * Time.fixedDeltaTime / DDFuDianSelectUI.TRANS_ANIMATION_TIME;
            rightGate.transform.localPosition += direction * new Vector3(-360f, 0f, 0f) * Time.fixedDeltaTime / DDFuDianSelectUI.TRANS_ANIMATION_TIME;
            var bottomPanel = objDic["obj_zsy_bottom_buff"].GetComponent<UIPanel>();
            bottomPanel.alpha += direction * 1f * Time.fixedDeltaTime / DDFuDianSelectUI.TRANS_ANIMATION_TIME;
            var bgIndex = objDic["obj_zsy_bl_bg"].GetComponent<UISprite>();
            bgIndex.alpha += direction * 1f * Time.fixedDeltaTime / DDFuDianSelectUI.TRANS_ANIMATION_TIME;
            // Only the left gate's x is tested. At the end, both gates and both alphas are snapped
            // to exact values, so rounding from repeated additions does not carry into the next
            // animation.
            if (direction == -1 && leftGate.transform.localPosition.x <= -360f)
            {
                leftGate.transform.localPosition = new Vector3(-360, 0f, 0f);
                rightGate.transform.localPosition = new Vector3(360, 0f, 0f);
                objDic["obj_zsy_bottom_buff"].GetComponent<UIPanel>().alpha = 0f;
                objDic["obj_zsy_bl_bg"].GetComponent<UISprite>().alpha = 0f;
                direction = 0;
            }
            else if (direction == 1 && leftGate.transform.localPosition.x >= 0f)
            {
                // Closing ends at the origin. The red point panel hidden by updateUI is shown
                // again, and everything under obj_contentBg, including the detail view, is
                // destroyed.
                leftGate.transform.localPosition = new Vector3();
                rightGate.transform.localPosition = new Vector3();
                objDic["obj_zsy_bottom_buff"].GetComponent<UIPanel>().alpha = 1f;
                objDic["obj_zsy_bl_bg"].GetComponent<UISprite>().alpha = 1f;
				objDic["obj_RedPointParent"].GetComponent<UIPanel>().alpha = 1f;
                NGUITools.DestroyChildren(objDic["obj_contentBg"].transform);

                direction = 0;
            }
        }
        private void OnReturnSelect(GEvent g)
        {
            // updateUI raises this same event with true when opening, so only false (sent by the
            // detail view's back button) starts the closing animation.
            var isBig = (bool)g.data;
            if (isBig)
            {
                return;
            }
            direction = 1;
        }
        private void onXian(GameObject btn)
        {
            updateUI(1);
        }
        private void onMo(GameObject btn)
        {
            updateUI(2);
        }
        private void onShen(GameObject btn)
        {
            updateUI(3);
        }
        private void onMing(GameObject btn)
        {
            updateUI(4);
        }

        /// <summary>
        /// type is 1..4 and becomes the created view's data, which DDFuDianUiView.init reads as
        /// curtype. The early return keeps a second press during an animation from creating another
        /// detail view.
        /// </summary>
        private void updateUI(int type)
        {
            if (direction != 0)
            {
                return;
            }
            direction = -1;
            dispatchEvent(GlobalEvent.DD_FUDIAN_SELECT_CHANGE, true);
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOTWOJOIN);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/fudian/DDFuDianUI",
                objDic["obj_contentBg"].transform, DDFuDianUiView.NAME, type));
			// Red points stay hidden while the detail view is open and are restored when closing
			// finishes.
			objDic["obj_RedPointParent"].GetComponent<UIPanel>().alpha = 0f;
        }
        /// <summary>
        /// Only turns markers on; RefreshRedPoint hides them first. A key split on '_' needs at
        /// least four segments, and its second segment is the type, so a key "x_2_13_y" lights
        /// obj_redPoint_2. Each type is collected once however many keys name it.
        /// </summary>
        protected override void ShowRedPoint()
        {
            var tempRPs = new List<string>();
            foreach (var kv in _redPointModel.CurRedPointDatas)
            {
                if (kv.Value.Path.StartsWith("DD.FD") && kv.Value.IsShow)
                {
                    var handles = kv.Key.Split('_');
                    if (handles.Length >= 4)
                    {
                        var handleType = handles[1];
                        if (!tempRPs.Contains(handleType))
                        {
                            tempRPs.Add(handleType);
                        }
                    }
                }
            }
            //展示红点
            foreach (var path in tempRPs)
            {
                // A type with no marker object is skipped.
                if (objDic.ContainsKey("obj_redPoint_" + path))
                {
                    objDic["obj_redPoint_" + path].SetActive(true);
                }
            }
        }

        private void RefreshRedPoint(GEvent obj)
        {
            // Events without data are ignored and leave the current markers unchanged.
            if (obj == null || obj.data == null)
            {
                return;
            }

            //移除所红点
            for (int i = 1; i < 5; i++)
            {
                // Markers 1 to 4 are hidden first, since ShowRedPoint only activates markers and
                // points no longer shown would otherwise stay on.
                objDic[string.Format("obj_redPoint_{0}", i)].SetActive(false);
            }

            ShowRedPoint();
        }
    }
}
