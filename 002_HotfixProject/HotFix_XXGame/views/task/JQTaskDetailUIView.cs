/*
 * Popup that shows one story task in detail: its title, a prompt line, the content with NPC names
 * coloured, the rewards and a follow toggle. It is created with a ShowTaskDetailAction as its
 * data. gameUpdate rebuilds the prompt about once per second. Toggling follow sends the task's new
 * state through TaskService and broadcasts REFRESH_TASK_ZZ, so list rows listening for that event
 * update their follow markers.
 */
using System;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.task
{
    public class JQTaskDetailUIView:MVCSView
    {
        private TaskVo _taskVo;
        
        /// <summary>
        /// True when the popup was opened from the map; Close then re-enables map touch.
        /// </summary>
        private bool isFromMapUI;

        private TaskService _taskService;
        private NpcModel _npcModel;
        private TaskModel _taskModel;
        private GameModel _gameModel;
        private ConfigModel configModel;
        public static string NAME = "JQTaskDetailUIView";
        public override void addComponent(GameObject view)
        {
            view.AddComponent<JQTaskDetailUIView>();
        }
        /// <summary>
        /// Seconds accumulated since the prompt line was last rebuilt; _dest is the one-second
        /// period.
        /// </summary>
        private float _currentTime;
        private float _dest;
        public override void init()
        {
            _currentTime = 0;
            _dest = 1;
            _taskService= (getService(TaskService.NAME) as TaskService);
            _taskModel = getModel(TaskModel.NAME) as TaskModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _npcModel = getModel(NpcModel.NAME) as NpcModel;

            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            // The view data must be a ShowTaskDetailAction, since both the task and the map flag
            // come from it.
            _taskVo = (data as ShowTaskDetailAction).taskVo;
            isFromMapUI = (data as ShowTaskDetailAction).isFromMapUI;
            InitUI();
        }

        private void InitUI()
        {
            objDic["obj_label"].GetComponent<UILabel>().text = _taskService.GetCdTaskBeforeMsg(_taskVo,true);
            objDic["obj_label_msg2"].GetComponent<UILabel>().text = TaskContentHighlighter(_taskService.GetTaskContent(_taskVo,"[FFEBC6]","[8CFFC2]"));
            objDic["obj_title"].GetComponent<UILabel>().text = _taskVo.Task.name;
            RefreshZzUI();
            InitReward();
        }
        
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = Close;
            UIEventListener.Get(objDic["obj_yzzBg"]).onClick = OnZzClick;
        }

        private void Close(GameObject go)
        {
            // Map touch is re-enabled before the popup destroys its own GameObject.
            if(isFromMapUI)
                dispatchEvent(GlobalEvent.MAP_TOUCH,true);
            GameObject.Destroy(gameObject);
        }

        public override int depth()
        {
            return 100;
        }

        protected override void gameUpdate()
        {
            // Frame time is added until it passes one second; then the prompt line is rebuilt and
            // the counter reset. This updates the countdown text about once per second rather than
            // every frame.
            if(_currentTime>_dest)
            {
                objDic["obj_label"].GetComponent<UILabel>().text = _taskService.GetCdTaskBeforeMsg(_taskVo, true);
                _currentTime = 0;
            }else
            {
                _currentTime+=Time.deltaTime;
            }
        }
        private void OnZzClick(GameObject go)
        {
            // The toggled flag is sent along with the task key, its state and the model's JSON of
            // the task, and then the button is redrawn.
            _taskVo.IsFollow = !_taskVo.IsFollow;
            _taskService.sendTaskMsg(_taskVo.Task.Key, _taskVo.TaskState, _taskModel.TaskInfoToJson(_taskVo));
            RefreshZzUI();

        }

        private void RefreshZzUI()
        {
            // Broadcast first so that other views showing follow state, such as the task list
            // rows, redraw from the same flag.
            dispatchEvent(GlobalEvent.REFRESH_TASK_ZZ);
            if (_taskVo.IsFollow)
            {
                objDic["obj_yzzBg"].GetComponent<UISprite>().spriteName = "btn_1_qxzz";
                objDic["obj_yzzBg"].GetComponent<UIButton>().normalSprite = "btn_1_qxzz";
                objDic["obj_yzzBg"].GetComponent<UIButton>().pressedSprite = "btn_1_qxzz_a";
                objDic["obj_sign_yzz"].SetActive(true);
            }
            else
            {
                objDic["obj_sign_yzz"].SetActive(false);
                // With fewer than three followed tasks, the follow button is offered. At three or
                // more it is greyed and its collider disabled, so no further task can be followed
                // from here.
                if (_taskModel.FollowTaskCount<3)
                {
                    objDic["obj_yzzBg"].GetComponent<UISprite>().spriteName = "btn_1_jxzz";
                    objDic["obj_yzzBg"].GetComponent<UIButton>().normalSprite = "btn_1_jxzz";
                    objDic["obj_yzzBg"].GetComponent<UIButton>().pressedSprite = "btn_1_jxzz_a";
                }
                else
                {
                    objDic["obj_yzzBg"].GetComponent<UISprite>().spriteName = "btn_1_b";
                    objDic["obj_yzzBg"].GetComponent<BoxCollider>().enabled = false;
                }
            }
        }

        private void InitReward()
        {
            // Reward entries are added in a fixed order: the getjb amount shown with item 2, the
            // getzs amount with item 1, then each extra item. Zero amounts are skipped.
            if (_taskVo.Task.getjb > 0)
            {
                BaseItemData baseItemData = new BaseItemData
                {
                    inParentTag = 0,
                    backpackItemType = BackpackItemType.None,
                    showNum = _taskVo.Task.getjb,
                    data = configModel.ItemVODic[2]
                };
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/taskNew/jq/TaskRewardItem", objDic["obj_rewardParent"].transform, TaskRewardItem.NAME, baseItemData));
            }

            if (_taskVo.Task.getzs > 0)
            {
                BaseItemData baseItemData = new BaseItemData
                {
                    inParentTag = 0,
                    backpackItemType = BackpackItemType.None,
                    showNum = _taskVo.Task.getzs,
                    data = configModel.ItemVODic[1],

                };
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/taskNew/jq/TaskRewardItem", objDic["obj_rewardParent"].transform, TaskRewardItem.NAME, baseItemData));
            }

            // getitemnum is indexed in step with getitemids, so it must have at least as many
            // entries, and each id must exist in ItemVODic.
            for (int i = 0; i < _taskVo.Task.getitemids.Length; i++)
            {
                int id = _taskVo.Task.getitemids[i];
                ItemVO itemVO1 = configModel.ItemVODic[id];
                BaseItemData baseItemData = new BaseItemData
                {
                    inParentTag = 0,
                    backpackItemType = BackpackItemType.None,
                    showNum = _taskVo.Task.getitemnum[i],
                    data = itemVO1,

                };
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/taskNew/jq/TaskRewardItem", objDic["obj_rewardParent"].transform, TaskRewardItem.NAME, baseItemData));
            }

            // The grid is repositioned once, after all entries have been requested through events.
            objDic["obj_rewardParent"].GetComponent<UIGrid>().Reposition();
        }

        private string TaskContentHighlighter(string des)
        {
            // Each NPC name is wrapped in the highlight colour, then switched back to the base
            // colour, matching the two colours passed to GetTaskContent. For example, "Ask the
            // Elder" with an NPC named "Elder" becomes "Ask the [8CFFC2]Elder[FFEBC6]".
            string res = des;
            foreach (NPC npc in configModel.NPCDic.Values)
            {
                res = res.Replace(npc.name1, "[8CFFC2]" + npc.name1 + "[FFEBC6]");
            }
            return res;
        }
    }

    /// <summary>
    /// Data handed to JQTaskDetailUIView when it opens: the task to show and whether the map opened
    /// it, which is false unless given.
    /// </summary>
    public class ShowTaskDetailAction
    {
        public TaskVo taskVo;
        public bool isFromMapUI;
        public ShowTaskDetailAction(TaskVo task, bool fromMapUI = false)
        {
            taskVo = task;
            isFromMapUI = fromMapUI;
        }
    }
}
