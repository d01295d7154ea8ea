/*
 * Shows one row of the map's task list, built from data that is either an AdventureUtil or a
 * TaskVo. Adventure rows show a title plus an address and countdown that gameUpdate rewrites on
 * every call. Task rows show category, name and a description in which known map, item and monster
 * names are highlighted, and they are rebuilt roughly once a second by a timer. Pressing the row
 * background stops map movement and opens the adventure or task detail UI, chosen by which of adv
 * or task init filled.
 */
using System;
using System.Collections.Generic;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views.task;

namespace HotFix_XXGame.views
{
    public class MapTaskItem : MVCSView
    {
        public static string NAME = "MapTaskItem";
        public static readonly Color ADV_DES_COLOR = new Color(0, 1, 223f/255);
        /// <summary>
        /// NGUI color tags, each closed later by "[-]".
        /// </summary>
        public static readonly string HIGHLIGHT_DES_COLOR = "[8CFFC2]";
        public static readonly string NORMAL_DES_COLOR = "[EAC88A]";
        public static readonly string NUMBER_DES_COLOR = "[fcf1dc]";

        AdventureUtil adv;
        AdventureModel adventureModel;
        TaskVo task;
        TaskService _taskService;
        ConfigModel configModel;
        /// <summary>
        /// Filled only for task rows, from map, item and monster names. Parser wraps each of these
        /// names in HIGHLIGHT_DES_COLOR.
        /// </summary>
        private HashSet<string> hightlightNames;
        /// <summary>
        /// Accumulates frame time until it passes _dest, which is one second, then the task text is
        /// rebuilt.
        /// </summary>
        private float _currentTime;
        private float _dest;
        
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapTaskItem>();
        }

        public override void init()
        {
            _currentTime = 0;
            _dest = 1f;
            adventureModel = getModel(AdventureModel.NAME) as AdventureModel;
            _taskService = getService(TaskService.NAME) as TaskService;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            hightlightNames = new HashSet<string>();
            // Both are reset so that only the branch matching the data type sets one of them.
            adv = null;
            task = null;
            
            if (data is AdventureUtil)
            {
                initAdventureItem();
            }
            else
            {
                if (data is TaskVo)
                {
                    initTaskItem();
                }
            }
        }

        public override void OnRegister()
        {
            // onPress fires on both press and release with a bool. OpenDetailInfo acts only when
            // the bool is true, so each touch opens the UI once.
            UIEventListener.Get(objDic["obj_item_bg"]).onPress = OpenDetailInfo;
        }

        public override int depth()
        {
            return 7;
        }

        private void OpenDetailInfo(GameObject btn, bool state = false)
        {
            if (state)
            {
                // Touch on the map is disabled and the player is stopped before the detail UI is
                // created.
                dispatchEvent(GlobalEvent.MAP_TOUCH, false);
                dispatchEvent(GlobalEvent.MAP_STOP_PLAYER_MOVE);
                if (adv != null)
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui_4/Adventure/AdventureMainUI", uiCanvas.transform,
                            AdventureMainUIView.NAME));
                }
                else
                {
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui_4/taskNew/jq/JQTaskDetail", uiCanvas.transform,
                            JQTaskDetailUIView.NAME, new ShowTaskDetailAction(task)));
                }
            }
        }

        private void initAdventureItem()
        {
            objDic["obj_catelogue_logo"].GetComponent<UISprite>().spriteName = "biao_qi";
            objDic["obj_catelogue_name"].GetComponent<UILabel>().text = "[eac88a][奇遇][-]";
            adv = (AdventureUtil) data;
            // Two lookups: the server data by adv.Id gives EventId, which indexes AdventureVoDic
            // for the title. Either missing key throws.
            objDic["obj_item_name"].GetComponent<UILabel>().text =
                "[fcf1dc]" + adventureModel.AdventureVoDic[adventureModel.AdventureServerDataDic[adv.Id].EventId].Title +
                "[-]";
            RefreshTime();
            // The color is set after RefreshTime has written the text, and RefreshTime never
            // changes it afterwards.
            objDic["obj_item_description"].GetComponent<UILabel>().color = ADV_DES_COLOR;
        }

        private void initTaskItem()
        {
            task = (TaskVo) data;
            //初始化高亮
            //从地图配置中拉去名称
            foreach (var config in configModel.MapConfigDic.Values)
            {
                hightlightNames.Add(config.mapName);
            }

            //从物品id中拿表名称
            foreach (var item in task.Task.itemids)
            {
                if (configModel.ItemVODic.ContainsKey(item))
                {
                    hightlightNames.Add(configModel.ItemVODic[item].name);
                }
            }

            //从怪物id中拿名称
            foreach (var mon in task.Task.monids)
            {
                if (configModel.MapMonsterDic.ContainsKey(mon))
                {
                    hightlightNames.Add(configModel.MapMonsterDic[mon].name);
                }
            }

            string taskName = "";
            // Type 1 gets the main-line logo and colors, and any other type gets the side-line
            // styling.
            if (task.Task.type == 1)
            {
                objDic["obj_catelogue_logo"].GetComponent<UISprite>().spriteName = "biao_zhu";
                objDic["obj_catelogue_name"].GetComponent<UILabel>().text = "[eac88a][主线][-]";
                taskName = "[fcf1dc]" + task.Task.name + "[-]";
            }
            else
            {
                objDic["obj_catelogue_logo"].GetComponent<UISprite>().spriteName = "biao_zhi";
                objDic["obj_catelogue_name"].GetComponent<UILabel>().text = "[54d9ff][支线][-]";
                taskName = "[9debff]" + task.Task.name + "[-]";
            }

            objDic["obj_item_name"].GetComponent<UILabel>().text = taskName;
            // The result is the highlighted pre-message, two spaces, then the task content in the
            // number color. Newlines are stripped so the label shows a single line.
            var des = NORMAL_DES_COLOR
                      + Parser(_taskService.GetCdTaskBeforeMsgDot(task))
                      + "[-]  "
                      + NUMBER_DES_COLOR
                      + _taskService.GetTaskContent(task) + "[-]"
                ;
            des = des.Replace("\n", "");
            objDic["obj_item_description"].GetComponent<UILabel>().text = des;
        }

        private void RefreshTime()
        {
            // The address is cut with MyString.subString(..., 0, 8) before the remaining time is
            // appended. Once LeftTime reaches 0, the timeout text is written and REFRESH_ADVENTURE
            // is dispatched on every later gameUpdate call.
            if (adv.LeftTime > 0)
            {
                objDic["obj_item_description"].GetComponent<UILabel>().text =
                    MyString.subString(AdventureModel.TranslateAddress(adv.Address), 0, 8) +
                    " " + TimeNumToStr.getTimeStr(adv.LeftTime, false);
            }
            else
            {
                objDic["obj_item_description"].GetComponent<UILabel>().text = "已超时";
                dispatchEvent(GlobalEvent.REFRESH_ADVENTURE);
            }
        }

        /// <summary>
        /// Example: with "X" in the set, "kill X" becomes "kill [8CFFC2]X[-]". Names are replaced
        /// in the set's iteration order.
        /// </summary>
        private string Parser(string des)
        {
            foreach (var highlight in hightlightNames)
            {
                des = des.Replace(highlight, HIGHLIGHT_DES_COLOR + highlight + "[-]");
            }

            return des;
        }

        private void RefreshTaskMsg()
        {
            // With _dest = 1 and frames of 0.016 s, it takes about 63 frames to pass 1. The text
            // is then rebuilt and the timer reset to 0, which drops any overshoot.
            if (_currentTime > _dest)
            {
                var des = NORMAL_DES_COLOR + Parser(_taskService.GetCdTaskBeforeMsgDot(task)) + "[-]  "
                          + NUMBER_DES_COLOR + _taskService.GetTaskContent(task) + "[-]";
                des = des.Replace("\n", "");
                objDic["obj_item_description"].GetComponent<UILabel>().text = des;
                _currentTime = 0;
                return;
            }
            else
            {
                _currentTime += Time.deltaTime;
            }
        }
        
        protected override void gameUpdate()
        {
            // adv is non-null only for adventure rows, so every other row takes the task refresh
            // path.
            if (adv != null)
            {
                RefreshTime();
            }
            else
            {
                    RefreshTaskMsg();
            }
        }
    }
}
