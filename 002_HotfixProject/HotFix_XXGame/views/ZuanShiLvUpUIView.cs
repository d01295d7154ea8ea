/*
 * Shows a confirmation popup for spending the rmb currency held in GameModel to finish an upgrade,
 * either of a building or of a line. init reads the ZuanshiBtnData passed in as data, and updateUI
 * shows one of two layouts: type 1 quotes lvupNeedVO.bq_rmb, while any other type quotes
 * lvupNeedVO.rmb. On confirm, the same type picks which price is checked. If the player can afford
 * it, the handler sets lvupNeedVO.obj, dispatches the events for the chosen upType and destroys
 * the popup; otherwise it raises a toast and stays open. The shown code never changes
 * gameModel.rmb itself and only reports the upgrade through events and the task service.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Input for the popup: type (1 or 2) selects the price and layout, and upType selects a
    /// building upgrade (1) or a line expansion (2). LineBuild and lineId are read only for upType
    /// 2, and lvupNeedVO holds both prices.
    /// </summary>
    public class ZuanshiBtnData
    {
        public int type;
        public LvupNeedVO lvupNeedVO;
        public int upType; //升级类型
        public LineBuild LineBuild;
        public int lineId;
    }

    class ZuanShiLvUpUIView : MVCSView
    {
        public static string NAME = "ZuanShiLvUpUIView";
        private AffairTaskService _affairTaskService;

        private LvupNeedVO lvupNeedVO;
        private ConfigModel configModel;
        private GameModel gameModel;
        private ZuanshiBtnData btnData;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<ZuanShiLvUpUIView>();
        }

        public override void init()
        {
            _affairTaskService = (AffairTaskService)getService(AffairTaskService.NAME);
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            gameModel = getModel(GameModel.NAME) as GameModel;
            // data must be a ZuanshiBtnData, because the as-cast leaves btnData null for any other
            // value and the next line then throws.
            btnData = data as ZuanshiBtnData;
            lvupNeedVO = (LvupNeedVO)btnData.lvupNeedVO;
            // Runs last because updateUI reads both btnData and lvupNeedVO.
            updateUI();
        }

        public override int depth()
        {
            return 31;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_cancle"]).onClick = CloseHandler;
            UIEventListener.Get(objDic["obj_sure"]).onClick = OnSureHandler;
            // Tapping the backdrop closes the popup just like cancel and dispatches nothing.
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = OnCloseClick;
        }


        private bool IsUpgrade()
        {
            for (int i = 0; i < lvupNeedVO.proIdArr.Length; i++)
            {
                if (lvupNeedVO.hasProNumArr[i] < lvupNeedVO.proNumArr[i])
                {
                    return false;
                }
            }
            return true;
        }

        private void OnCloseClick(GameObject go)
        {
            GameObject.Destroy(this.gameObject);
        }

        private void CloseHandler(GameObject go)
        {
            GameObject.Destroy(this.gameObject);
        }

        private void OnSureHandler(GameObject go)
        {
            // For a type other than 1 or 2 the confirm button does nothing, while updateUI still
            // shows the type-2 layout.
            switch (btnData.type)
            {
                case 1:
                    OnZsUplVbtn();
                    break;
                case 2:
                    OnUplVbtn();
                    break;
            }
        }

        private void OnZsUplVbtn()
        {
            // Type 1 is checked against bq_rmb; for example, rmb 50 against bq_rmb 60 goes to the
            // toast branch and the popup stays open.
            if (gameModel.rmb >= lvupNeedVO.bq_rmb)
            {
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIONEEDMORE);
                // obj records which payment path was taken: 2 here and 1 in OnUplVbtn. It is set
                // before the switch so the object dispatched with BUILD_ENOUGH_LVUP already
                // carries it.
                lvupNeedVO.obj = 2;

                switch (btnData.upType)
                {
                    case 1:
                        dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOBUILDLEVELUP);
                        dispatchEvent(GlobalEvent.BUILD_ENOUGH_LVUP, lvupNeedVO);
                        dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40001);
                        // Advances the building-level task count; the empty string, -1 and true
                        // are passed as they stand.
                        _affairTaskService.UpdateCount(TargetType.BuildingLv, "", -1, true);
                        break;
                    case 2:
                        // fangshi mirrors obj, with 2 on this path and 1 in OnUplVbtn.
                        SendLineUpData sendLineUpData = new SendLineUpData
                        {
                            chanxianId = btnData.lineId,
                            fangshi = 2,
                            lineBuild = btnData.LineBuild
                        };
                        dispatchEvent(GlobalEvent.CHANXIAN_KUORONG, sendLineUpData);
                        dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40002);
                        dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSCALEADD);
                        break;
                }
                // Reached for any upType, so an upType other than 1 or 2 closes the popup with
                // only obj changed and the first sound played.
                GameObject.Destroy(this.gameObject);
            }
            else
            {
                string tip = "仙玉不足";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, tip);
            }
        }
        private void OnUplVbtn()
        {
            // Same flow as OnZsUplVbtn, but it checks against rmb and does not play AUDIONEEDMORE.
            if (gameModel.rmb >= lvupNeedVO.rmb)
            {
                lvupNeedVO.obj = 1;
                switch (btnData.upType)
                {
                    case 1:
                        dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOBUILDLEVELUP);
                        dispatchEvent(GlobalEvent.BUILD_ENOUGH_LVUP, lvupNeedVO);
                        dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40001);
                        _affairTaskService.UpdateCount(TargetType.BuildingLv, "", -1, true);
                        break;
                    case 2:
                        SendLineUpData sendLineUpData = new SendLineUpData
                        {
                            chanxianId = btnData.lineId,
                            fangshi = 1,
                            lineBuild = btnData.LineBuild
                        };
                        dispatchEvent(GlobalEvent.CHANXIAN_KUORONG, sendLineUpData);
                        dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSCALEADD);
                        dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40002);
                        break;
                }
                GameObject.Destroy(this.gameObject);
            }
            else
            {
                string tip = "仙玉不足";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, tip);
            }
        }
        private void updateUI()
        {
            // Each layout hides the other panel's object and writes its own price into its label;
            // for example, bq_rmb 60 gives "X60 补齐提升?".
            if (btnData.type == 1)
            {
                objDic["obj_type2"].SetActive(false);
                objDic["obj_needNum1"].GetComponent<UILabel>().text = "X" + lvupNeedVO.bq_rmb + " 补齐提升?";
            }
            else
            {
                objDic["obj_type1"].SetActive(false);
                objDic["obj_needNum2"].GetComponent<UILabel>().text = "X" + lvupNeedVO.rmb + " 直接提升?";
            }
        }
    }
}
