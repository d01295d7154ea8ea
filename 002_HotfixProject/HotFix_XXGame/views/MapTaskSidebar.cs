/*
 * Shows a map sidebar listing up to three followed tasks or active adventures, with a two-button
 * group to switch between them. init resolves the models, filters both lists, builds the task rows
 * and opens the sidebar. To rebuild, the code hides the bulletin panel and clears obj_grid, then
 * dispatches one CREAT_GAME_OBJ per row with the MapTaskItem prefab and the row's data,
 * repositions the grid and shows the panel again. TaskOrAdv chooses the visible list: refresh
 * events always refilter their list but rebuild rows only for the active tab. Button presses
 * toggle map touch through MAP_TOUCH so dragging the sidebar does not steer the map.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls.map;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using unitls;

namespace HotFix_XXGame.views
{ 
    public class MapTaskSidebar : MVCSView
    {
        public static string NAME = "MapTaskSidebar";

        TaskService taskService;
        AdventureModel adventureModel;
        TaskModel taskModel;
        /// <summary>
        /// Upper bound on rows built per tab.
        /// </summary>
        public static readonly int SHOW_TASK_ITEM_NUM = 3;
        List<TaskVo> allTasks;
        List<AdventureUtil> allAdventures;

        GameObject btnShou, btnTanchu;
        /// <summary>
        /// Kept in step with TaskOrAdv by pressGroupHandler: index 0 pairs with true.
        /// </summary>
        int curBtnIndex;//0:任务，1：奇遇
        bool TaskOrAdv;//true:任务，false:奇遇
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapTaskSidebar>();
        }

        public override void init()
        {
            //初始化
            taskService = getService(TaskService.NAME) as TaskService;
            adventureModel = getModel(AdventureModel.NAME) as AdventureModel;
            taskModel = getModel(TaskModel.NAME) as TaskModel;
            btnShou = objDic["obj_shou_btn"];
            btnTanchu = objDic["obj_tanchu_btn"];
            curBtnIndex = 0;
            // Keeps tasks in state 0 that are followed and whose task config is shown.
            allTasks = taskModel.TaskVoDic.Values.Where(q => q.TaskState== 0&&q.IsFollow&&q.Task.IsShow).ToList();
            // Keeps adventures whose server status is 1 or 2 and whose event is shown; a missing
            // id in either dictionary throws during the query.
            allAdventures = adventureModel.AdventureUtils.Values.Where(q => (adventureModel.AdventureServerDataDic[q.Id].Status == 1 || 
                                                                               adventureModel.AdventureServerDataDic[q.Id].Status == 2)&& 
                                                                               adventureModel.AdventureVoDic[adventureModel.AdventureServerDataDic[q.Id].EventId].IsShow).ToList();
            TaskOrAdv = true;
            // TaskOrAdv was just set true, so the task rows are built, not skipped.
            CreateTaskItems();//更新显示...为了数据能不用收发两个
            ShowSidebar(null);
        }

        public override void OnRegister()
        {
            UIEventListener.Get(btnTanchu).onPress += StopMoving;
            UIEventListener.Get(btnTanchu).onClick += ShowSidebar;//准备弹出当前界面
            UIEventListener.Get(btnShou).onPress += StopMoving;
            // Assigned with '=', so this replaces any earlier click handler on btnShou instead of
            // adding to it.
            UIEventListener.Get(btnShou).onClick = HideSidebar;//准备收回当前界面
            UIEventListener.Get(objDic["obj_bg"]).onPress += StopMoving;
            UIEventListener.Get(objDic["obj_nbtn_mapuiSide_0"]).onPress += StopMoving;
            UIEventListener.Get(objDic["obj_nbtn_mapuiSide_1"]).onPress += StopMoving;
            
            addEventListener(GlobalEvent.REFRESH_TASK_ZZ, RefreshTaskItems);//resettask用
            addEventListener(GlobalEvent.REFRESH_TASK, RefreshTaskItems);
            addEventListener(GlobalEvent.MAP_TASK_SIDEBAR_REFRESH, RefreshTaskItems);//特殊
            addEventListener(GlobalEvent.REFRESH_ADVENTURE, RefreshAdvItems);
            addEventListener(GlobalEvent.MAP_REMOVE_TASK_SIDEBAR, removeMine);
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.REFRESH_TASK_ZZ, RefreshTaskItems);
            removeEventListener(GlobalEvent.REFRESH_TASK, RefreshTaskItems);
            removeEventListener(GlobalEvent.REFRESH_ADVENTURE, RefreshAdvItems);
            removeEventListener(GlobalEvent.MAP_TASK_SIDEBAR_REFRESH, RefreshTaskItems);
            removeEventListener(GlobalEvent.MAP_REMOVE_TASK_SIDEBAR, removeMine);
        }
        public override int depth()
        {
            return 6;
        }
        /// <summary>
        /// Press down (state true) disables map touch and stops the player; release re-enables
        /// touch.
        /// </summary>
        void StopMoving(GameObject g = null, bool state = false)
        {
            if (state)
            {
                dispatchEvent(GlobalEvent.MAP_TOUCH, false);
                dispatchEvent(GlobalEvent.MAP_STOP_PLAYER_MOVE);
            }
            else
                dispatchEvent(GlobalEvent.MAP_TOUCH, true);
        }
        void HideSidebar(GameObject g)
        {
            // Hidden and shown positions differ only in x, -645 versus -336, so the panel slides
            // 309 units off to the left.
            this.transform.localPosition = new Vector3(-645.0f, 425.0f, 0);//播放动画太蠢，直接移动
            objDic["obj_tanchu_btn"].SetActive(true);
            dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            objDic["obj_grid"].SetActive(false);
        }
        void ShowSidebar(GameObject g)
        {
            objDic["obj_grid"].SetActive(true);
            transform.localPosition = new Vector3(-336.0f, 425.0f, 0);//播放动画太蠢，直接移动
            objDic["obj_tanchu_btn"].SetActive(false);
            dispatchEvent(GlobalEvent.MAP_TOUCH, true);
        }
        void removeMine(GEvent g = null)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        /// <summary>
        /// The list is refreshed even while the adventure tab is active, so switching back shows
        /// current data.
        /// </summary>
        void RefreshTaskItems(GEvent g = null)
        {
            allTasks.Clear();
            allTasks = taskModel.TaskVoDic.Values.Where(q => q.TaskState == 0 && q.IsFollow && q.Task.IsShow).ToList();
            CreateTaskItems();
        }
        void RefreshAdvItems(GEvent g = null)
        {
            allAdventures.Clear();
            allAdventures = adventureModel.AdventureUtils.Values.Where(q => (adventureModel.AdventureServerDataDic[q.Id].Status == 1 || 
                                                                               adventureModel.AdventureServerDataDic[q.Id].Status == 2)&& 
                                                                               adventureModel.AdventureVoDic[adventureModel.AdventureServerDataDic[q.Id].EventId].IsShow).ToList();
            CreateAdventureItems();
        }
        void CreateTaskItems()
        {
            if (!TaskOrAdv)
                return;
            // The panel stays invisible while rows are destroyed and recreated, then reappears
            // after Reposition.
            objDic["obj_bulletin"].GetComponent<UIPanel>().alpha = 0;
            NGUITools.DestroyChildren(objDic["obj_grid"].transform);
            // Builds min(3, count) rows: 5 tasks give the first 3, and none leaves the grid empty.
            for (int i = 0; i < SHOW_TASK_ITEM_NUM && i < allTasks.Count; i++)
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapui/MapTaskItem", objDic["obj_grid"].transform, MapTaskItem.NAME, allTasks[i]));
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
            objDic["obj_bulletin"].GetComponent<UIPanel>().alpha = 1;
        }
        void CreateAdventureItems()
        {
            if (TaskOrAdv)
                return;
            objDic["obj_bulletin"].GetComponent<UIPanel>().alpha = 0;
            NGUITools.DestroyChildren(objDic["obj_grid"].transform);
            for (int i = 0; i < SHOW_TASK_ITEM_NUM && i < allAdventures.Count; i++)
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapui/MapTaskItem", objDic["obj_grid"].transform, MapTaskItem.NAME, allAdventures[i]));
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
            objDic["obj_bulletin"].GetComponent<UIPanel>().alpha = 1;
        }
        protected override void pressGroupHandler(string key, int index)
        {
            // Pressing the active tab does nothing; this check runs before the group key is
            // tested.
            if (index == curBtnIndex)
                return;
            if (key == "mapuiSide")
            {
                curBtnIndex = index;
                // Index 0 selects tasks, and any other index selects adventures.
                if (index == 0)
                {
                    TaskOrAdv = true;
                    CreateTaskItems();
                }
                else
                {
                    TaskOrAdv = false;
                    CreateAdventureItems();
                }
            }
        }
    }
}
