/*
 * Shows a modal confirm dialog configured by a ConfirmPopupData passed in as the view's data, and
 * routes button presses back to the caller's callbacks. init reads the data, lays out the title,
 * one or two buttons and the description, then dispatches two REMOVE_XSYD_UI events. OnRegister
 * wires the buttons so that pressing down runs the "F" callback and releasing runs the normal
 * callback, notifies ConfirmCloseXSYD and destroys the popup. Callback exceptions are caught and
 * logged, so a failing release callback still lets the popup close.
 */
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using System;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Settings filled in by the caller for one popup; every callback is invoked with null, and any
    /// callback left null is skipped.
    /// </summary>
    public class ConfirmPopupData
    {
        public Action<object> sureCB;
        public Action<object> cancelCB;
        public Action<object> sureFCB;
        public Action<object> cancelFCB;
        public string popupDes = "";
        /// <summary>
        /// When true, only obj_btn_singleSure is shown, so only sureCB and sureFCB can fire and the
        /// cancel callbacks are unreachable.
        /// </summary>
        public bool isSingle = false;
        public bool isRichText = false;
        /// <summary>
        /// Caption matched in SetBtnSprite to pick the cancel sprite; an empty or unmatched caption
        /// keeps the default sprite.
        /// </summary>
        public string cancleBtnDes = "";
        public string sureBtnDes = "";
        public bool isShowTittle = true;

    }

    public class ConfirmPopupView : MVCSView
    {
        public static string NAME = "ConfirmPopupView";

        /// <summary>
        /// Replaced in init by the view's data; if that data is not a ConfirmPopupData, this
        /// becomes null, initUI returns early and every callback is skipped.
        /// </summary>
        private ConfirmPopupData m_data = new ConfirmPopupData();

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<ConfirmPopupView>();
        }

        public override void init()
        {
            m_data = data as ConfirmPopupData;
            initUI();
            // Sent after the UI is built, removing the XSYD UI entries identified by 29006 and
            // 29011.
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29006);
            dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29011);

        }

        public override void OnRegister()
        {
            // NGUI calls onPress twice per tap, with state true on press down and false on
            // release; the two sure buttons share onSure, so both modes run the same callbacks.
            UIEventListener.Get(objDic["obj_btn_sure"]).onPress = onSure;
            UIEventListener.Get(objDic["obj_btn_cancel"]).onPress = onCancel;
            UIEventListener.Get(objDic["obj_btn_singleSure"]).onPress = onSure;

        }

        public override void OnRemove()
        {
           
        }

        /// <summary>
        /// Fixed layer value, higher than the 2000 returned by ToastMessageUIView.
        /// </summary>
        public override int depth()
        {
            return 9999;
        }

        private void onSure(GameObject btn, bool state = false)
        {
            // Press down only runs sureFCB and leaves the popup open; the release branch below is
            // what closes it.
            if (state)
            {
                try //捕获异常
                {
                    m_data?.sureFCB?.Invoke(null);
                }
                catch (Exception e)
                {
                    Debug.LogError($"!!!!***************出错**************!!!!!\n 错误类型:{e.GetType()}\n {e}");
                }

            }
            else
            {
                try //捕获异常
                {
                    m_data?.sureCB?.Invoke(null);

                }
                catch (Exception e)
                {
                    Debug.LogError($"!!!!***************出错**************!!!!!\n 错误类型:{e.GetType()}\n {e}");
                }
                // Runs even if sureCB threw, so the guide is told to close before the popup object
                // is destroyed.
                dispatchEvent(GlobalEvent.ConfirmCloseXSYD); //通知小手引导关闭
                Destroy(this.gameObject);
            }
        }

        private void onCancel(GameObject btn, bool state = false)
        {
            // Mirrors onSure: cancelFCB on press down, cancelCB plus close on release; errors here
            // go to Debug.Log rather than Debug.LogError.
            if (state)
            {
                try //捕获异常
                {
                    m_data?.cancelFCB?.Invoke(null);

                }
                catch (Exception e)
                {
                    Debug.Log($"!!!!***************出错**************!!!!!\n 错误类型:{e.GetType()}\n {e}");
                }
            }
            else
            {
                try //捕获异常
                {
                    m_data?.cancelCB?.Invoke(null);
                }
                catch (Exception e)
                {
                    Debug.Log($"!!!!***************出错**************!!!!!\n 错误类型:{e.GetType()}\n {e}");
                }
                dispatchEvent(GlobalEvent.ConfirmCloseXSYD); //通知小手引导关闭
                Destroy(this.gameObject);
            }
        }

        private void initUI()
        {
            if (m_data == null)
            {
                return;
            }
            //如何显示富文本，就不使用默认颜色
            if(m_data.isRichText)
            {
                objDic["obj_label_des"].GetComponent<UILabel>().color = UnityEngine.Color.white;
            }
            //显示标题
            objDic["obj_title"].SetActive(m_data.isShowTittle);
            //按钮模式
            objDic["obj_btn_singleSure"].SetActive(m_data.isSingle);
            objDic["obj_btn_sure"].SetActive(!m_data.isSingle);
            objDic["obj_btn_cancel"].SetActive(!m_data.isSingle);
            // Sprites are swapped only in two-button mode; the single sure button keeps its prefab
            // sprite.
            if (!m_data.isSingle)
            {
                SetBtnSprite(m_data?.cancleBtnDes, m_data?.sureBtnDes);
            }
            //描述
            objDic["obj_label_des"].GetComponent<UILabel>().text = m_data?.popupDes;

        }


        /// <summary>
        /// Maps the two captions to sprite names and applies them to the sure and cancel buttons,
        /// falling back to "btn_3_qx" and "btn_1_qd" when a caption is null or unmatched. Example:
        /// Sure "确认" gives normal sprite "btn_1_qd" and pressed sprite "btn_1_qd_a".
        /// </summary>
        public void SetBtnSprite(string Cancle, string Sure)
        {
            string CancleSprite = "btn_3_qx";
            string SureSprite = "btn_1_qd";
            switch (Cancle)
            {
                case "取消":
                    CancleSprite = "btn_3_qx";
                    break;
                case "放弃":
                    CancleSprite = "btn_3_fq";
                    break;
                case "否":
                    CancleSprite = "btn_3_fou";
                    break;
                case "我再想想":
                    CancleSprite = "btn_3_wzxx";
                    break;
                case "关闭":
                    CancleSprite = "btn_3_gb";
                    break;
                case "装备":
                    CancleSprite = "btn_1_zb";
                    break;

            }
            switch (Sure)
            {
                case "确认":
                case "确定":
                    SureSprite = "btn_1_qd";
                    break;
                case "确定逐出":
                    SureSprite = "btn_1_qdzc";
                    break;
                case "召回":
                    SureSprite = "btn_1_zh";
                    break;
                case "是":
                    SureSprite = "btn_1_shi";
                    break;
                case "我知道了":
                    SureSprite = "btn_1_wzdl";
                    break;
                case "确定废除":
                    SureSprite = "btn_1_fcxw";
                    break;

            }
            //确定按钮
            objDic["obj_btn_sure"].GetComponent<UISprite>().spriteName = SureSprite;
            objDic["obj_btn_sure"].GetComponent<UIButton>().normalSprite = SureSprite;
            // The pressed state expects an "_a" counterpart of every sprite name chosen above.
            objDic["obj_btn_sure"].GetComponent<UIButton>().pressedSprite = SureSprite+"_a";
            //取消按钮
            objDic["obj_btn_cancel"].GetComponent<UISprite>().spriteName = CancleSprite;
            objDic["obj_btn_cancel"].GetComponent<UIButton>().normalSprite = CancleSprite;
            objDic["obj_btn_cancel"].GetComponent<UIButton>().pressedSprite = CancleSprite + "_a";
        }
    }
}
