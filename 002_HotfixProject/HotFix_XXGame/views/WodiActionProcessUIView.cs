/*
 * Runs a fixed five-second progress bar that steps through the caller's messages, then invokes
 * sureB and destroys itself. init shows the first message and empties the bar. gameUpdate counts
 * sliderValue down from 5 to drive the bar, and counts t up to time each message change.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class WodiActionProcessData
    {
        public Action<object> sureB;

        /// <summary>
        /// Must hold at least one entry, because init shows index 0.
        /// </summary>
        public List<string> strList = new List<string>();
    }

    public class WodiActionProcessUIView : MVCSView
    {
        public static string NAME = "WodiActionProcessUIView";

        private WodiActionProcessData pressData = new WodiActionProcessData(); // 进度条数据

        private int curindex;


        private float sliderValue;
        /// <summary>
        /// Seconds since the last message change. The interval is 5 divided by the message count,
        /// so four messages give 1.25 s each.
        /// </summary>
        public float t;

        /// <summary>
        /// 往那个对象添加这个脚本 --- 就是绑定到那个对象
        /// </summary>
        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<WodiActionProcessUIView>();
        }

        public override void init()
        {
            pressData = data as WodiActionProcessData;
            curindex = 0;
            sliderValue = 5;
            objDic["obj_lab"].GetComponent<UILabel>().text = pressData.strList[curindex];
            objDic["obj_slider"].GetComponent<UISlider>().value = 0;
        }

        public override void OnRegister()
        {

        }

        public override void OnRemove()
        {

        }


        public override int depth()
        {
            return 50;
        }

        protected override void gameUpdate()
        {
            if (pressData == null) return;

            t += Time.deltaTime;
            sliderValue -= Time.deltaTime;
            if (sliderValue > 0)
            {
                // The fill is the elapsed share of 5 seconds. With 2 s left, it is 1 - 2 / 5 =
                // 0.6.
                objDic["obj_slider"].GetComponent<UISlider>().value = 1 - (sliderValue / 5);
                if (curindex < pressData.strList.Count
                    && t > 5f / pressData.strList.Count)
                {
                    t = 0;
                    curindex++;
                    Debug.Log(pressData.strList[curindex]);
                    if (curindex < pressData.strList.Count)
                    {
                        objDic["obj_lab"].GetComponent<UILabel>().text = pressData.strList[curindex];
                    }
                }
            }
            else
            {
                // Reached on the first frame where sliderValue is at or below zero. sureB runs
                // before the view is destroyed.
                pressData?.sureB?.Invoke(null);
                GameObject.Destroy(base.gameObject);
            }
        }
    }
}
