/*
 * Lets the player choose how many units of one item to sell, then sells them through
 * SetOutService. The chosen count m_sellNum is changed by the minus and plus buttons or by the
 * slider, and updateNum keeps the slider and the "n/max" label in step with it. getMaxNum
 * recomputes the cap on each call from the item's stackable flag, count and maxAdd. After a sale
 * the dialog dispatches events the detail popup listens to, and then either closes or resets the
 * count to zero.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.setout
{
    /// <summary>
    /// 出售物品UI
    /// </summary>
    public class SellItemUI : MVCSView
    {
        public static string NAME = "SellItemUI";

        private ItemVO itemVO;
        private GameModel gameModel;
        private MDService mdService;

        /// <summary>
        /// Chosen amount, kept between 0 and getMaxNum() by every handler.
        /// </summary>
        private int m_sellNum = 0;
        /// <summary>
        /// Cache that each getMaxNum call overwrites; read the method, not this field.
        /// </summary>
        private int maxSellNum;
        /// <summary>
        /// AddComponent
        /// </summary>
        /// <param name="view"></param>
        public override void addComponent(GameObject view)
        {
            view.AddComponent<SellItemUI>();
        }


        /// <summary>
        /// OnStartMVCS
        /// </summary>
        public override void init()
        {
            gameModel = getModel(GameModel.NAME) as GameModel;
            mdService = getService(MDService.NAME) as MDService;

            // ItemVO handed over by the detail popup; the same object both views read.
            itemVO = data as ItemVO;

            // Opens at the maximum amount, with the slider full to match.
            m_sellNum = getMaxNum();

            objDic["obj_slider"].GetComponent<UISlider>().value = 1;
            objDic["obj_itemNum"].GetComponent<UILabel>().text = getMaxNum() + "/" + getMaxNum();

        }



        /// <summary>
        /// 注册
        /// </summary>
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = closeHandler;//点击关闭
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = closeHandler;//点击关闭
            UIEventListener.Get(objDic["obj_btn_sell"]).onClick = OnSellClick;
            UIEventListener.Get(objDic["obj_btn_jian"]).onClick = NumJianHandler;
            UIEventListener.Get(objDic["obj_btn_jia"]).onClick = NumJiaHandler;

            EventDelegate.Add(objDic["obj_slider"].GetComponent<UISlider>().onChange, SliderChang);

            UIEventListener.Get(objDic["obj_thumb"]).onDragEnd = PlayAudio;


        }
        /// <summary>
        /// 移除
        /// </summary>
        public override void OnRemove()
        {

        }
        private void closeHandler(GameObject btn)
        {
            GameObject.Destroy(gameObject);
        }

        public override int depth()
        {
            return 100;
        }

        /// <summary>
        /// 点击出售按钮
        /// </summary>
        /// <param name="btn"></param>
        private void OnSellClick(GameObject btn)
        {
            if (m_sellNum == 0)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "未选择数量");
                return;
            }
            if (itemVO.num < m_sellNum)
            {
                GameObject.Destroy(gameObject);
            }
            (getService(SetOutService.NAME) as SetOutService).SellItem(itemVO, m_sellNum);

            dispatchEvent(GlobalEvent.BACKPACK_CHANGE_UPDATE_SCROLLVIEW);


            dispatchEvent(GlobalEvent.SELL_CLOSE_DETAIL);
            if (itemVO.num == 0)
            {
                GameObject.Destroy(gameObject);
            }
            else
            {
                // Selling exactly maxAdd also closes the detail popup. With maxAdd 99 and num 150,
                // selling 99 closes both views, while selling 40 keeps this one open at count 0.
                if (m_sellNum == itemVO.maxAdd)
                {
                    dispatchEvent(GlobalEvent.SELL_MAXADD_CLOSE_DETAIL);
                    GameObject.Destroy(gameObject);

                }
                else
                {
                    m_sellNum = 0;
                    updateNum();
                }
            }

        }
        /// <summary>
        /// Minus plays its sound even when the count is already 0 and nothing changes.
        /// </summary>
        private void NumJianHandler(GameObject go)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIONUMREDUCE);
            if (m_sellNum > 0)
            {
                m_sellNum--;
                updateNum();
            }
        }
        private void NumJiaHandler(GameObject go)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIONUMADD);
            // Plus is capped at the current maximum, so with a max of 5 a count of 5 stays at 5.
            if (m_sellNum < getMaxNum())
            {
                m_sellNum++;
                updateNum();
            }
        }




        private void updateNum()
        {
            // Float division maps count to slider fill; 3 of a max of 10 gives 0.3.
            objDic["obj_slider"].GetComponent<UISlider>().value = (float)m_sellNum / (float)getMaxNum();
            objDic["obj_itemNum"].GetComponent<UILabel>().text = m_sellNum + "/" + getMaxNum();
        }

        /// <summary>
        /// 获取出售数量
        /// </summary>
        /// <returns></returns>
        public int getMaxNum()
        {
            // Stackable items cap at min(num, maxAdd): num 7 with maxAdd 5 gives 5, num 3 gives 3.
            // Non-stackable items sell one at a time.
            if (itemVO.is_add == 1)
            {
                if (itemVO.num >= itemVO.maxAdd)
                {
                    maxSellNum = itemVO.maxAdd;
                }
                else
                {
                    maxSellNum = itemVO.num;
                }
            }
            else
            {
                maxSellNum = 1;///每次卖1个
            }


            return maxSellNum;
        }



        /// <summary>
        /// SliderOnChang
        /// </summary>
        public void SliderChang()
        {

            // UIProgressBar.current is the slider raising this callback. Its 0..1 value is scaled
            // and rounded, so a max of 5 with v 0.34 gives 1.7, which rounds to 2.
            float v = UIProgressBar.current.value;
            if ((int)Mathf.Round(getMaxNum() * v) > 0)
            {
                m_sellNum = (int)Mathf.Round(getMaxNum() * v);
            }
            else
            {
                m_sellNum = 0;
            }


            updateNum();

        }

        /// <summary>
        /// Plays the drag sound once when the slider thumb is released.
        /// </summary>
        private void PlayAudio(GameObject go)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSLIDERDRAG);
        }
    }
}
