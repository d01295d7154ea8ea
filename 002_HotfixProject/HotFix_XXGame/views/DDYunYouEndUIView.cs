/*
 * Shows the YunYou end result for one role. OnRegister hands this view to DDYunYouService and
 * calls yunYouEnd with the role and the IsShrinkTime flag from the YunYouEndJudge passed as data.
 * The service answers through yunYouEndHandler with a YunYouEndData, which updateUI renders either
 * as the death layout or as one or two award slots.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{

    /// <summary>
    /// Result payload. isDeath picks the layout, a null baseAward means the default reward is
    /// shown, and a null exAward removes the second slot.
    /// </summary>
    public class YunYouEndData
    {
        public bool isDeath;

        public ItemVO baseAward;
        /// <summary>
        /// Starts at 1, so a payload that never sets the count displays x1.
        /// </summary>
        public int baseAwardNum = 1;
        public ItemVO exAward;
    }
    /// <summary>
    /// View data for this panel, naming the role and the flag forwarded to yunYouEnd.
    /// </summary>
    public  class YunYouEndJudge
    {

      public  RoleVO roleVo;

      public bool IsShrinkTime;
    }
    /// <summary>
    /// 云游结算
    /// </summary>
    public class DDYunYouEndUIView : MVCSView, IYunYouBackHandlerToUI
    {
        public static string NAME = "DDYunYouEndUIView";
        private DDYunYouService m_yunYouService;
        private YunYouEndJudge _yunYouEndJudge;
        private RoleVO m_roleVO;


        private GameModel _gameModel;

        public override void addComponent(GameObject obj)
        {

            obj.AddComponent<DDYunYouEndUIView>();

        }

        public override void init()
        {
            _yunYouEndJudge = data as YunYouEndJudge;
            // init requires the data to be a YunYouEndJudge, because roleVo is read from it
            // straight away.
            m_roleVO = _yunYouEndJudge.roleVo;
            m_yunYouService = getService(DDYunYouService.NAME) as DDYunYouService;


            _gameModel = getModel(GameModel.NAME)as GameModel;


        }

        public override void OnRegister()
        {
            m_yunYouService.registerUI(this);
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_fuhuo"]).onClick = onFuhuo;
            // yunYouEnd is called only after registerUI, so this view is already registered when
            // the result is reported.
            m_yunYouService.yunYouEnd(_yunYouEndJudge.roleVo, _yunYouEndJudge.IsShrinkTime);
        }

        public override void OnRemove()
        {
            m_yunYouService.logoutUI(this);
        }

        public override int depth() => 100;

        public void startYunYouHandler(int needTime)
        {

        }

        public void yunYouEndHandler(YunYouEndData yunYouEndData)
        {
            updateUI(yunYouEndData);       
        }


        private void onClose(GameObject btn)
        {
            GameObject.Destroy(this.gameObject);
            // Unity defers Destroy to the end of the frame, so this check still runs. If
            // DDRoleDetailUI is open and isDeath is not -1, DDMainUI is recreated and the other
            // UIs are closed.
            if (UIIsExist("DDRoleDetailUI")&&m_roleVO.isDeath!=-1)
            {
                createGOCloseOthers("ui_4/dadian/DDMainUI", uiCanvas.transform, DDMainUIView.NAME, null, false);
            }
        }

        private void onFuhuo(GameObject btn)
        {
            GameObject.Destroy(this.gameObject);
        }


        private void updateUI(YunYouEndData yyEndData)
        {
            objDic["obj_die"].SetActive(yyEndData.isDeath);
            objDic["obj_noDie"].SetActive(!yyEndData.isDeath);

            if (yyEndData.isDeath)
            {
                objDic["obj_mainBg"].GetComponent<UISprite>().spriteName = "yy_endBg_die";
                objDic["obj_roleName"].GetComponent<UILabel>().text = m_roleVO.name;
                objDic["obj_roleHeadIcon"].GetComponent<UISprite>().spriteName = m_roleVO.pic;
            }
            else
            {
                objDic["obj_mainBg"].GetComponent<UISprite>().spriteName = "yy_endBg";
                if (yyEndData.baseAward == null)//默认奖励
                {
                    objDic["obj_label_gain1"].GetComponent<UILabel>().text = "灵石";
                    objDic["obj_label_gainNum1"].GetComponent<UILabel>().text = "x" + yyEndData.baseAwardNum;
                    // Default reward: a fixed label, baseAwardNum as the count, and icon 2 set
                    // through GameModel.
                    _gameModel.SetIcon(objDic["obj_sp_gainIcon1"], 2);
                }
                else
                {
                    // Counts of 1 or less, including 0, display "x1".
                    if (yyEndData.baseAwardNum > 1)
                    {
                    objDic["obj_label_gainNum1"].GetComponent<UILabel>().text = "x" + yyEndData.baseAwardNum;
                    }
                    else
                    {
                    objDic["obj_label_gainNum1"].GetComponent<UILabel>().text = "x1";
                    }
                    objDic["obj_label_gain1"].GetComponent<UILabel>().text = yyEndData.baseAward.name;
                    ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sp_gainIcon1"], yyEndData.baseAward);

                }
                if (yyEndData.exAward == null)
                {
                    // Without an extra award, the second slot is destroyed and the first slot is
                    // centred at the origin.
                    GameObject.Destroy(objDic["obj_sp_gainBg2"].gameObject);
                    objDic["obj_sp_gainBg1"].transform.localPosition = new Vector3(0, 0, 0);
                }
                else
                {
                    objDic["obj_label_gain2"].GetComponent<UILabel>().text = yyEndData.exAward.name;
                    // The extra award always displays a count of 1.
                    objDic["obj_label_gainNum2"].GetComponent<UILabel>().text = "x1";
                    ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sp_gainIcon2"], yyEndData.exAward);
                }
            }
        }
    }
}
