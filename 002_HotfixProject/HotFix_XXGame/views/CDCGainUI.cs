/*
 * Shows the results of a ten-card draw. init takes LiveStreamModel, and initUI clears the grid,
 * requests one CDCGainItem per entry in TenDrawCards and lays the grid out. Half a second later it
 * toasts the positions of any cards whose lv is 4 or higher. Clicking the mask background
 * dispatches CDC_CLOSE, which CloudDrawCard listens for, and then destroys this panel.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// CDCGainUI
    /// </summary>
    public class CDCGainUI : MVCSView
    {
        public static string NAME = "CDCGainUI";

        private LiveStreamModel _liveStreamModel;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<CDCGainUI>();
        }

        public override void init()
        {
            _liveStreamModel = this.getModel(LiveStreamModel.NAME) as LiveStreamModel;

            initUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zennerix_bl_maskBg"]).onClick = onClose;
        }

        public override void OnRemove()
        {
            
        }

        /// <summary>
        /// Returns 60, which is below the 65 returned by its CDCGainItem rows.
        /// </summary>
        public override int depth()
        {
            return 60;
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="btn"></param>
        private void onClose(GameObject btn)
        {
            // Dispatched before destroying so the draw screen still hears about the close;
            // CloudDrawCard destroys itself on this event.
            this.dispatchEvent(GlobalEvent.CDC_CLOSE);

            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// 初始化UI
        /// </summary>
        private void initUI()
        {
            List<ItemVO> tenDrawCards = _liveStreamModel.TenDrawCards;

            // A missing or empty result list leaves the grid untouched and schedules no toast.
            if(tenDrawCards == null || tenDrawCards.Count == 0)
            {
                return;
            }

            Transform transGrid = objDic["obj_grid"].transform;

            // Clears rows left over from an earlier draw before the new ones are requested.
            NGUITools.DestroyChildren(transGrid);

            // Collects 1-based positions of high-level cards, each followed by a comma; for
            // example, cards at indexes 2 and 7 with lv >= 4 give "3,8,".
            string sp = "";
            for (int i = 0; i < tenDrawCards.Count; i++)
            {
                CDCGainItemData cdcGainItemData = new CDCGainItemData(i, tenDrawCards[i]);

                // Each row gets its own data object carrying its index, which CDCGainItem.init
                // reads back.
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/live/" + CDCGainItem.NAME, transGrid, CDCGainItem.NAME, cdcGainItemData));
                if (tenDrawCards[i].lv >= 4)
                {
                    sp = sp + (i+1) + ",";
                }
            }

            // Lays out the grid once, after the loop has requested every row.
            transGrid.GetComponent<UIGrid>().Reposition();

            DoInvoke((o) =>
            {
                // No card reached lv 4, so no toast is shown.
                if (sp.Length == 0)
                {
                    return;
                }
                // Substring drops the trailing comma, so "3,8," becomes "3,8" in the message.
                this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "第" + sp.Substring(0,sp.Length -1) + "张卡为天阶功法");
            },0.5f);
        }
    }
}
