/*
 * A gacha-style draw screen that lets the player draw once or ten times, paying with a draw item
 * or one of two currencies (cost types 0 and 1) selected with left/right arrows. init reads the
 * models and services and builds the UI. OnRegister wires the buttons and registers the view with
 * DrawCardService; DrawHandler later receives each draw result. Every frame, gameUpdate refreshes
 * the free-draw countdown and drives a fade that hides the cost-type switch. m_canTap is shared by
 * the draw buttons, the result callback and the fade, so only one draw or switch can run at a
 * time.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using System.Collections.Generic;
using UnityEngine;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;
using System.Collections;
using Spine.Unity;
using System;
using System.Linq;

namespace HotFix_XXGame.views
{
    public class DrawCardUIView : MVCSView, IDrawBackHandlerToUI
    {
        /// <summary>
        /// Key used to identify this view when it is created and looked up by name.
        /// </summary>
        public static string NAME = "DrawCardUIView";

        private DrawCardService m_drawCardService;
        private GameModel gameModel;
        private ConfigModel configModel;
        private DrawCardModel drawCardModel;
        private NewItemService _newItemService;

        private SkeletonAnimation drawAnima;
        
        /// <summary>
        /// Set once in init from the view's creation data. A value of 1 selects the Gt cost arrays
        /// and any other value the Gf arrays; it is also passed unchanged to every service and
        /// model query.
        /// </summary>
        private int m_gtOrGf;
        /// <summary>
        /// Selected cost type, kept within 0..2 by goLeft/goRight. 0 pays with gameModel.money, 1
        /// with gameModel.rmb, and 2 has no cost logic beyond zeroed labels.
        /// </summary>
        private int m_costType;

        // 按钮退让判断
        private bool m_canTap;

        // 过渡动画判断
        private static readonly float TRANSITION_ANIMATION_LENGTH = 0.5f;
        /// <summary>
        /// True while showTransitionAnimation is fading the scroll panel. TransitionTimer counts
        /// seconds since the fade started and is reset to 0 at both start and end.
        /// </summary>
        private bool isTranistion;
        private float TransitionTimer;

        bool isOneEnough, isTenEnough;
        /// <summary>
        /// Preview list cached on the first onPreview click. It stays valid because m_gtOrGf never
        /// changes after init.
        /// </summary>
        private List<ItemVO> itemVos;

        public override void addComponent(GameObject view)
        {
            // Attaches a fresh DrawCardUIView component to the given GameObject.
            view.AddComponent<DrawCardUIView>();
        }

        public override void init()
        {
            // Switches the background music on open; OnRemove switches it back when the view goes
            // away.
            dispatchEvent(GlobalEvent.PLAY_BGM, "bgm_chouka");

            // The services and models must be fetched before updateDownTip and initUI run, because
            // updateBtnUI and judgeIsFree read them straight away.
            m_drawCardService = getService(DrawCardService.NAME) as DrawCardService;
            gameModel = getModel(GameModel.NAME) as GameModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            drawCardModel = getModel(DrawCardModel.NAME) as DrawCardModel;
            _newItemService = getService(NewItemService.NAME) as NewItemService;

            // The creation data must be a boxed int, otherwise this cast throws.
            m_gtOrGf = (int)data;

            isOneEnough = true;
            isTenEnough = true;

            // The view always opens on cost type 0, and the tab highlight is synced before the
            // buttons are built.
            m_costType = 0;
            updateDownTip();
            m_canTap = true;

            drawAnima = objDic["obj_zsy_scalebl_drawSpine"].GetComponent<SkeletonAnimation>();

            isTranistion = false;
            TransitionTimer = 0;

            initUI();
        }

        public override void OnRegister()
        {
            // Hands this view to the draw service; as an IDrawBackHandlerToUI it receives draw
            // results through DrawHandler. OnRemove undoes this with logoutUI.
            m_drawCardService.registerUI(this);

            UIEventListener.Get(objDic["obj_btn_back"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_once"]).onClick = onOnce;
            UIEventListener.Get(objDic["obj_btn_ten"]).onClick = onTen;
            UIEventListener.Get(objDic["obj_btn_preview"]).onClick = onPreview;
            UIEventListener.Get(objDic["obj_btn_tip"]).onClick = onTip;

            UIEventListener.Get(objDic["obj_btn_left"]).onClick = goLeft;
            UIEventListener.Get(objDic["obj_btn_right"]).onClick = goRight;
            // When the global UPDATE_DRAWCARDUI event fires, only the once-button free/cost
            // widgets are refreshed (judgeIsFree), not the whole button bar.
            addEventListener(GlobalEvent.UPDATE_DRAWCARDUI,freeCDEnd);
        }

        public override void OnRemove()
        {
            m_drawCardService.logoutUI(this);
            dispatchEvent(GlobalEvent.PLAY_BGM, "bgm_bigmap");
            removeEventListener(GlobalEvent.UPDATE_DRAWCARDUI, freeCDEnd);
        }

        public override int depth()
        {
            // Places this view on the layer given by the layer-depth config constant.
            return (int)LAYERSDEEPCONFIG.LAYERS_NUMBER_DESTROY_MAXINUM;
        }

        protected override void gameUpdate()
        {
            // Runs every frame: the countdown label is rewritten each tick, and the fade advances
            // only while isTranistion is set.
            showCountdown();
            showTransitionAnimation();
        }

        // 抽卡返回
        public void DrawHandler(bool isSuccess, List<services.ItemGt> items, string msg = "")
        {
            // Saves service info first, so it runs on both failure and success.
            m_drawCardService.SaveInfo();
            if (!isSuccess)
            {
                // On failure the error message is toasted and input is unlocked at once, so the
                // player can retry without waiting.
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                m_canTap = true;
                return;
            }
            // Rebuilds the cost labels, because the draw may have used up items or currency.
            updateBtnUI();

            PublicGetUIData goodPublicUIData = new PublicGetUIData();
            goodPublicUIData.GetItems = items;
            // Opens the result popup 20 above this panel in both depth and sorting order, so it
            // draws on top. For example, a panel depth of 100 gives the popup 120.
            goodPublicUIData.deth = gameObject.GetComponent<UIPanel>().depth + 20;
            goodPublicUIData.SortOrder = gameObject.GetComponent<UIPanel>().sortingOrder + 20;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/toolui/PublicGetUI", uiCanvas.transform, PublicGetUIView.NAME, goodPublicUIData));

            // On success the buttons stay locked for one more second (canTapAgain) before another
            // draw can be started.
            StartCoroutine(canTapAgain());
        }

        // 云霄抽卡返回
        public void CloudDrawHandler(List<ItemVO> items)
        {

        }

        IEnumerator canTapAgain()
        {
            yield return new WaitForSeconds(1f);
            m_canTap = true;
        }

        /// <summary>
        /// Handler for UPDATE_DRAWCARDUI; the event payload is ignored.
        /// </summary>
        private void freeCDEnd(GEvent gEvent)
        {
            judgeIsFree();
        }

        private void goLeft(GameObject g)
        {
            // Type 0 is the leftmost tab, so a further left press does nothing and plays no sound.
            if (m_costType == 0)
            {
                return;
            }
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOCHANGEBTN);
            m_costType--;
            updateDownTip();
            TransitionAnimation();
            RefreshRedPoint();
        }

        private void goRight(GameObject g)
        {
            // Moving right stops before type 2. From type 1 the press only shows a "not yet open"
            // toast and the cost type stays at 1, so the arrows switch only between 0 and 1.
            if (m_costType == 2)
            {
                return;
            }
            if(m_costType+1==2)
            {
                onYouQingDian(null);
                return;
            }
            // The new cost type must be set before TransitionAnimation, because that calls
            // updateBtnUI, and before RefreshRedPoint, which switches on m_costType.
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOCHANGEBTN);
            m_costType++;
            TransitionAnimation();
            updateDownTip();
            RefreshRedPoint();
        }

        private void onClose(GameObject btn)
        {
            // Clears the main UI's doNotMove flag and asks it to refresh its activity red points
            // before this view is destroyed.
            MainUIView.doNotMove = false;
            dispatchEvent(GlobalEvent.MAIN_UI_RED_POINT_ACTIVITY);
            Destroy(gameObject);
        }

        private void onPreview(GameObject btn)
        {
            // Fetched lazily once per view instance; later clicks reuse the same list.
            if (itemVos == null)
            {
                itemVos = m_drawCardService.GetPreviewData(m_gtOrGf);
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/draw/DrawPreviewUI", uiCanvas.transform, DrawPreviewUIView.NAME, itemVos));
        }

        private void onTip(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/PromptMessage/PromptPopup", uiCanvas.transform, PromptPopup.NAME, TipStrConfig.ChouKaTip));
        }

        private void onYouQingDian(GameObject btn)
        {
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "功能暂未开放。");
        }

        private void onOnce(GameObject btn)
        {
            // m_canTap blocks repeat presses until DrawHandler or the fade unlocks it. Old results
            // are cleared before the request goes out.
            if (m_canTap)
            {
                
                m_canTap = false;
                hideAwardUI();
                m_drawCardService.OnecDrawCard(m_gtOrGf, m_costType);
                RefreshRedPoint();
                
            }
        }

        private void onTen(GameObject btn)
        {
            // Same gate and sequence as onOnce, but requests a ten-draw with the current source
            // and cost type.
            if (m_canTap)
            {
                m_canTap = false;
                hideAwardUI();
                m_drawCardService.TenDrawCard(m_gtOrGf, m_costType);
                RefreshRedPoint();
            }
        }

        // 更新UI
        private void initUI()
        {
            // Clears any leftover results and builds the cost labels for the starting cost type.
            hideAwardUI();
            updateBtnUI();
        }

        // 隐藏结果框
        private void hideAwardUI()
        {
            // 隐藏
            objDic["obj_gainPanel"].SetActive(false);

            // 移除结果
            NGUITools.DestroyChildren(objDic["obj_grid"].transform);
        }

        // 更新按钮显示
        private void updateDownTip()
        {
            // 改按钮
            for (int i = 0; i < 3; i++)
            {
                // Each tab's index comes from the last character of its GameObject's name, not
                // from the dictionary key, so the scene names must end in a digit 0–2. A non-digit
                // makes Convert.ToInt32 throw. The matching tab shows its first child and the
                // others hide theirs.
                if (m_costType == Convert.ToInt32(objDic[string.Format("obj_btn_{0}", i)].name.Last().ToString()))
                {
                    objDic[string.Format("obj_btn_{0}", i)].transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    objDic[string.Format("obj_btn_{0}", i)].transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }

        // 展示抽到的结果
        private void showAwardUI(List<ItemVO> items)
        {
            // The gain panel is shown even when the list is null or empty; only the grid refill is
            // skipped.
            objDic["obj_gainPanel"].SetActive(true);

            if (items == null || items.Count == 0)
                return;

            Transform grid = objDic["obj_grid"].transform;
            // The grid is emptied first so results from a previous draw do not pile up.
            NGUITools.DestroyChildren(grid);

            foreach (ItemVO item in items)
            {
                DDMPResData dATA2 = new DDMPResData();
                // Gt and TemporaryGt items map to _type 1 with gtId, and Gf and TemporaryGf items
                // to _type 2 with gfId. An item of any other type still gets a DrawGainItem, but
                // with default data.
                if (item.type == (int)ItemGtGfType.Gt)
                {
                    dATA2._type = 1;
                    dATA2._id = item.gtId;
                    dATA2.item = item;
                }
                else if (item.type == (int)ItemGtGfType.TemporaryGt)
                {
                    dATA2._type = 1;
                    dATA2._id = item.gtId;
                    dATA2.item = item;
                }
                else if (item.type == (int)ItemGtGfType.Gf)
                {
                    dATA2._type = 2;
                    dATA2._id = item.gfId;
                    dATA2.item = item;
                }
                else if (item.type == (int)ItemGtGfType.TemporaryGf)
                {
                    dATA2._type = 2;
                    dATA2._id = item.gfId;
                    dATA2.item = item;
                }

                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/draw/DrawGainItem", grid, DDMPResItem.NAME, dATA2));
            }
            
            // Lays out the grid after all items are added.
            grid.GetComponent<UIGrid>().Reposition();
        }

        // 更新底下按钮ui
        private void updateBtnUI()
        {
            // Looks up the draw item that can pay for this source and cost type, and how many of
            // it the player owns. Owned items take priority over currency on both buttons.
            int YunShiId = drawCardModel.GetYunShiId(m_gtOrGf, m_costType);            
            int YunShiCount = _newItemService.GetCountByItemId(YunShiId);
            if (m_costType == 0)//灵石
            {
                objDic["obj_tipBg"].SetActive(false);
                // With at least one item, the once button shows that item's icon at 0.7 scale and
                // a cost of "1". Otherwise it shows the currency price from
                // drawGtNeed1/drawGfNeed1[0].
                if (YunShiCount >= 1)
                {
                    objDic["obj_onceCostIcon"].GetComponent<UISprite>().spriteName = "icon_" + YunShiId;
                    objDic["obj_onceCostIcon"].GetComponent<UISprite>().MakePixelPerfect();
                    objDic["obj_onceCostIcon"].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    objDic["obj_onceCost"].GetComponent<UILabel>().text = "1";
                    setOnceBtnEnabled(true);
                }
                else
                {
                    objDic["obj_onceCostIcon"].GetComponent<UISprite>().spriteName = "lingshi_icon";
                    objDic["obj_onceCostIcon"].GetComponent<UISprite>().MakePixelPerfect();
                    objDic["obj_onceCostIcon"].transform.localScale = new Vector3(1f, 1f, 1f);
                    int penny = (m_gtOrGf == 1 ? configModel.drawGtNeed1[0] : configModel.drawGfNeed1[0]);
                    objDic["obj_onceCost"].GetComponent<UILabel>().text = "" + penny;
                    bool isfree = m_drawCardService.IsFree(m_gtOrGf, m_costType);
                    // The once button can also be used when the player cannot afford it, as long
                    // as a free draw is available.
                    setOnceBtnEnabled(gameModel.money >=penny||isfree);
                }
                // The ten-draw uses items only with 10 or more of them and when LSTenFreeCount has
                // reached tenFreeCount. Below that count, the free marker is shown instead.
                if (YunShiCount >= 10 && drawCardModel.LSTenFreeCount >= configModel.tenFreeCount)
                {
                    objDic["obj_tenFree"].SetActive(false);
                    objDic["obj_tenCostIcon"].SetActive(true);
                    objDic["obj_tenCost"].SetActive(true);
                    objDic["obj_tenCostIcon"].GetComponent<UISprite>().spriteName = "icon_" + YunShiId;
                    objDic["obj_tenCostIcon"].GetComponent<UISprite>().MakePixelPerfect();
                    objDic["obj_tenCostIcon"].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    objDic["obj_tenCost"].GetComponent<UILabel>().text = "10";
                    setTenBtnEnabled(true);
                }
                else
                {
                    objDic["obj_tenCostIcon"].GetComponent<UISprite>().spriteName = "lingshi_icon";
                    objDic["obj_tenCostIcon"].GetComponent<UISprite>().MakePixelPerfect();
                    objDic["obj_tenCostIcon"].transform.localScale = new Vector3(1f, 1f, 1f);

                    // penny stays 0 when the free marker is shown, so the affordability check
                    // money >= 0 passes. For example, with tenFreeCount 1 and LSTenFreeCount 0,
                    // the ten button shows "free" and a cost of 0.
                    int  penny = 0;
                    if(drawCardModel.LSTenFreeCount>=configModel.tenFreeCount)
                    {
                        penny = (m_gtOrGf == 1 ? configModel.drawGtNeed1[1] : configModel.drawGfNeed1[1]);
                       objDic["obj_tenFree"].SetActive(false);
                        objDic["obj_tenCostIcon"].SetActive(true);
                        objDic["obj_tenCost"].SetActive(true);
                    }
                    else
                    {
                          objDic["obj_tenFree"].SetActive(true);
                        objDic["obj_tenCostIcon"].SetActive(false);
                        objDic["obj_tenCost"].SetActive(false);
                    }

                    objDic["obj_tenCost"].GetComponent<UILabel>().text = "" + penny;
                    setTenBtnEnabled(gameModel.money >= penny);
                }
            }
            else if (m_costType == 1)//仙玉
            {
                objDic["obj_tipBg"].SetActive(true);
                // Shows the draw counter for this cost type as drawCountXY over drawGiveCount, for
                // example "3/10".
                objDic["obj_drawCount"].GetComponent<UILabel>().text = string.Format("{0}/{1}", drawCardModel.drawCountXY, configModel.drawGiveCount);
                if(YunShiCount >= 1)
                {
                    objDic["obj_onceCostIcon"].GetComponent<UISprite>().spriteName = "icon_" + YunShiId;
                    objDic["obj_onceCostIcon"].GetComponent<UISprite>().MakePixelPerfect();
                    objDic["obj_onceCostIcon"].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    objDic["obj_onceCost"].GetComponent<UILabel>().text = "1";
                    setOnceBtnEnabled(true);
                }
                else
                {
                    objDic["obj_onceCostIcon"].GetComponent<UISprite>().spriteName = "xianyu_icon";
                    objDic["obj_onceCostIcon"].GetComponent<UISprite>().MakePixelPerfect();
                    objDic["obj_onceCostIcon"].transform.localScale = new Vector3(1, 1, 1);
                    int gold = (m_gtOrGf == 1 ? configModel.drawGtNeed2[0] : configModel.drawGfNeed2[0]);
                    objDic["obj_onceCost"].GetComponent<UILabel>().text = "" + gold;
                    bool isfree = m_drawCardService.IsFree(m_gtOrGf, m_costType);
                    setOnceBtnEnabled(gameModel.rmb >= gold || isfree);
                }
                // Same rules as cost type 0, but with XYTenFreeCount, the drawGtNeed2/drawGfNeed2
                // arrays, the xianyu_icon sprite and gameModel.rmb.
                if(YunShiCount >= 10 && drawCardModel.XYTenFreeCount >= configModel.tenFreeCount)
                {
                    objDic["obj_tenFree"].SetActive(false);
                    objDic["obj_tenCostIcon"].SetActive(true);
                    objDic["obj_tenCost"].SetActive(true);
                    objDic["obj_tenCostIcon"].GetComponent<UISprite>().spriteName ="icon_"+ YunShiId;
                    objDic["obj_tenCostIcon"].GetComponent<UISprite>().MakePixelPerfect();
                    objDic["obj_tenCostIcon"].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    objDic["obj_tenCost"].GetComponent<UILabel>().text = "10";
                    setTenBtnEnabled(true);
                }
                else
                {
                    objDic["obj_tenCostIcon"].GetComponent<UISprite>().spriteName = "xianyu_icon";
                    objDic["obj_tenCostIcon"].GetComponent<UISprite>().MakePixelPerfect();
                    objDic["obj_tenCostIcon"].transform.localScale = new Vector3(1, 1, 1);

                    var gold = 0;
                    if (drawCardModel.XYTenFreeCount >= configModel.tenFreeCount)
                    {
                        gold = (m_gtOrGf == 1 ? configModel.drawGtNeed2[1] : configModel.drawGfNeed2[1]);
                        objDic["obj_tenFree"].SetActive(false);
                        objDic["obj_tenCostIcon"].SetActive(true);
                        objDic["obj_tenCost"].SetActive(true);
                    }
                    else
                    {
                        objDic["obj_tenFree"].SetActive(true);
                        objDic["obj_tenCostIcon"].SetActive(false);
                        objDic["obj_tenCost"].SetActive(false);
                    }
                    objDic["obj_tenCost"].GetComponent<UILabel>().text = "" + gold;
                    setTenBtnEnabled(gameModel.rmb >= gold);
                }
            }
            else if (m_costType == 2)//友情点
            {
                // Type 2 only blanks the icons and zeroes both labels; it sets no enable state and
                // no free marker.
                objDic["obj_onceCostIcon"].GetComponent<UISprite>().spriteName = "";
                objDic["obj_tenCostIcon"].GetComponent<UISprite>().spriteName = "";
                objDic["obj_onceCost"].GetComponent<UILabel>().text = "" + 0;
                objDic["obj_tenCost"].GetComponent<UILabel>().text = "" + 0;
            }
            // Runs last so the free-draw flag overrides the once-cost widgets that the branches
            // above just made visible.
            judgeIsFree();
        }

        private void setOnceBtnEnabled(bool isEnabled)
        {
        }

        private void setTenBtnEnabled(bool isEnabled)
        {
        }

        private void judgeIsFree()
        {
            // When a free single draw is available, the "free" marker replaces the cost icon, cost
            // label and countdown background; otherwise the reverse.
            bool isFree = m_drawCardService.IsFree(m_gtOrGf, m_costType);
            objDic["obj_onceFree"].SetActive(isFree);
            objDic["obj_onceCostIcon"].SetActive(!isFree);
            objDic["obj_onceCost"].SetActive(!isFree);
            objDic["obj_cdBg"].SetActive(!isFree);
        }
        private void showBgRole()
        {
            // Loads a fixed role clip under obj_bgRole and sets it up in creatRoleHandler once it
            // has been created.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("roleClip/obj/" + 13,
                   objDic["obj_bgRole"].transform, CommonView.NAME
                   , new CommonBackFun(creatRoleHandler)));
        }

        private void creatRoleHandler(GameObject obj)
        {
            // Puts the created role at the origin of its parent, with a fixed scale and a fixed
            // mesh sorting order.
            obj.transform.localPosition = new Vector3(0, 0, 0);
            obj.transform.localScale = new Vector3(230f, 230f, 225f);
            var meshrender = obj.GetComponent<MeshRenderer>();
            meshrender.sortingOrder = 43;
        }

        // 倒计时
        private void showCountdown()
        {
            // A time of 0 means there is no recorded free draw, so the label is left as it is.
            // Seconds left = last free time + drawNextFreeCD − serverTime. For example, 1000 + 300
            // − 1200 = 100 seconds until the next free draw.
            int time = drawCardModel.GetCurFreeDrawTime(m_gtOrGf, m_costType);
            if (time != 0)
            {
                int t = time + configModel.drawNextFreeCD - (int)gameModel.serverTime;
                // Once the cooldown has passed (t < 0), the label is no longer updated and keeps
                // its last text.
                if (t >= 0)
                {
                    objDic["obj_cd"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(t,false) + "后免费";
                }
            }
        }

        // 进度条
        private void RefreshScrollBar()
        {
            // Maps cost type to the bar position: 0 → 0, 1 → 0.5, 2 → 1. ForceUpdate applies it
            // right away instead of waiting for the bar's next update.
            objDic["obj_middlepanel_scrollbar"].GetComponent<UIScrollBar>().value = m_costType*0.5f;
            objDic["obj_middlepanel_scrollbar"].GetComponent<UIScrollBar>().ForceUpdate();
        }

        // 过渡动画
        private void TransitionAnimation()
        {
            // Starts the fade and locks the buttons; showTransitionAnimation unlocks them when the
            // fade ends. The cost labels are rebuilt at once, while the panel is still fully
            // visible.
            isTranistion = true;
            m_canTap = false;

            TransitionTimer = 0f;

            updateBtnUI();
        }

        private void showTransitionAnimation()
        {
            if (!isTranistion)
            {
                return;
            }
            // With L = 0.5, alpha = (t − 0.25)² × 16. At t = 0 it is 1, at 0.25 it is 0, and at
            // 0.5 it is 1 again, so the panel fades out and back in. Alpha is computed before the
            // timer advances, so it reflects the previous frame's time.
            objDic["obj_zsy_scrollbl"].GetComponent<UIPanel>().alpha = Mathf.Pow(TransitionTimer - TRANSITION_ANIMATION_LENGTH / 2, 2) * Mathf.Pow(2 / TRANSITION_ANIMATION_LENGTH, 2);
            
            TransitionTimer += Time.deltaTime;
            // Finishes only when the time is up and the alpha just set has reached 1. That
            // normally happens the frame after the timer passes 0.5, because the alpha was
            // computed from the older time.
            if (TransitionTimer >= TRANSITION_ANIMATION_LENGTH && objDic["obj_zsy_scrollbl"].GetComponent<UIPanel>().alpha >=1)
            {
                isTranistion = false;
                m_canTap = true;
                TransitionTimer = 0f;
                return;
            }
            else if(TransitionTimer > TRANSITION_ANIMATION_LENGTH/2)
            {
                // Moves the scroll bar on every frame after the midpoint, while the panel is
                // fading back in from its faintest point.
                RefreshScrollBar();
            }
        }

        #region 红点相关
        // 隐藏红点
        private void HideRedPoint()
        {
            // Hides all four red points, so ShowRedPoint only has to turn on the ones that apply.
            objDic["obj_redPoint_one"].SetActive(false);
            objDic["obj_redPoint_ten"].SetActive(false);
            objDic["obj_redPoint_left"].SetActive(false);
            objDic["obj_redPoint_right"].SetActive(false);
        }

        // 红点显示逻辑
        protected override void ShowRedPoint()
        {
            // On type 0, the right arrow lights up if any type-1 free draw exists, and the one/ten
            // dots follow the type-0 free draws. Type 1 mirrors this with the left arrow. Type 2
            // leaves every dot hidden.
            switch(m_costType)
            {
                case 0:
                    objDic["obj_redPoint_right"].SetActive(m_drawCardService.IsOneXyFree() || m_drawCardService.IsTenXyFree());
                    objDic["obj_redPoint_one"].SetActive(m_drawCardService.IsOneLsFree());
                    objDic["obj_redPoint_ten"].SetActive(m_drawCardService.IsTenLsFree());
                    break;
                case 1:
                    objDic["obj_redPoint_left"].SetActive(m_drawCardService.IsOneLsFree() || m_drawCardService.IsTenLsFree());
                    objDic["obj_redPoint_one"].SetActive(m_drawCardService.IsOneXyFree());
                    objDic["obj_redPoint_ten"].SetActive(m_drawCardService.IsTenXyFree());
                    break;
                default:
                    break;
            }
        }

        public void RefreshRedPoint()
        {
            // Hiding first clears dots left over from the previous cost type, because ShowRedPoint
            // only sets some of them.
            HideRedPoint();
            ShowRedPoint();
        }
        #endregion
    }
}
