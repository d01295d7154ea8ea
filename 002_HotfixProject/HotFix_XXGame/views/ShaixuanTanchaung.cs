/*
 * A filter popup with a 6 by 5 grid of toggle buttons, whose selections are collected in
 * _conditionDic as row keys 1 to 6 mapped to lists of chosen column numbers. Each button click
 * adds or removes its column under its row and swaps its sprite between the selected and
 * unselected look. The confirm button dispatches BACK_SHAIXUAN_MSG with the dictionary and
 * destroys the popup. The mask closes it without dispatching. init rebuilds the dictionary empty,
 * so each opening starts with nothing selected.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class ShaixuanTanchaung : MVCSView
    {
        public static string NAME = "ShaixuanTanchaung";
        ConfigModel configModel;
        GameModel gameModel;
        List<ItemVO> itemList;
        private Dictionary<int, List<int>> _conditionDic;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<ShaixuanTanchaung>();
        }

        public override void init()
        {
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            gameModel = getModel(GameModel.NAME) as GameModel;
            _conditionDic = new Dictionary<int, List<int>>
            {
                {1, new List<int>()},
                {2, new List<int>()},
                {3, new List<int>()},
                {4, new List<int>()},
                {5, new List<int>()},
                {6, new List<int>()},

            };
            itemList = new List<ItemVO>();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = CloseHandler;
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            for (int i = 1; i <= 6; i++)
            {
                for (int j = 1; j <= 5; j++)
                {
                    // Buttons must be registered in objDic as obj_1_1 through obj_6_5; a missing
                    // name makes the lookup throw during registration.
                    UIEventListener.Get(objDic[string.Format("obj_{0}_{1}", i, j)]).onClick = ConditionBtnClick;
                }
            }
        }


        /// <summary>
        /// 关闭弹窗
        /// </summary>
        private void CloseHandler(GameObject btn)
        {
            // Listeners receive this same dictionary instance, not a copy.
            dispatchEvent(GlobalEvent.BACK_SHAIXUAN_MSG, _conditionDic);
            UnityEngine.Object.Destroy(this.gameObject);
        }


        private void onClose(GameObject btn)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }

        public override int depth()
        {
            return 25;
        }

        /// <summary>
        /// 条件按钮点击事件
        /// </summary>
        private void ConditionBtnClick(GameObject btn)
        {
            // A button named "obj_3_2" splits into "obj", "3" and "2", giving row key 3 and column
            // value 2.
            string[] str = btn.name.Split('_');
            try
            {
                int key = Convert.ToInt32(str[1]);
                int value = Convert.ToInt32(str[2]);
                // Toggling: a column already in the row's list is removed, so a second click
                // undoes the first.
                if (!_conditionDic[key].Contains(value))
                {
                    _conditionDic[key].Add(value);
                    btn.GetComponent<UISprite>().spriteName = "xuanzhong";
                }
                else
                {
                    _conditionDic[key].Remove(value);
                    btn.GetComponent<UISprite>().spriteName = "weixuanzhong";
                }
            }
            catch (Exception e)
            {
                // A name that has too few parts or does not parse, or a row key outside 1 to 6, is
                // logged here instead of being thrown.
                Debug.LogError("点击错误，"+e.Message);
            }
           
           
        }
    }
}
