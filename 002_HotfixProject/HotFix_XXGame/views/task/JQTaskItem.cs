/*
 * One story-task row in the task list, showing the task's title, a prompt line refreshed about
 * once per second and a follow marker. Clicking its detail button opens JQTaskDetailUIView for the
 * same task. The row keeps its marker in sync by listening for REFRESH_TASK_ZZ between OnRegister
 * and OnRemove.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views.task
{
    public class JQTaskItem:MVCSView
    {
        public static string NAME = "TaskItem";
        private JQTaskItemUtil _jqTaskItemUtil;

        TaskService _taskService;
        float _currentTime;
        float _dest;

        public override void init()
        {
            _currentTime = 0;
            _dest = 1;
            _taskService = (getService(TaskService.NAME) as TaskService);
            UIEventListener.Get(objDic["obj_detail"]).onClick=OnViewDetail;
            // The view data must be a JQTaskItemUtil holding the task and its tab type.
            _jqTaskItemUtil=data as JQTaskItemUtil;
            InitUI();
            // Announced only after the row has been filled in.
            dispatchEvent(GlobalEvent.REFRESH_TASK_STYLE);
        }
        public override void addComponent(GameObject view)
        {
            view.AddComponent<JQTaskItem>();
        }

        public override int depth()
        {
            return 70;
        }

        private void InitUI()
        {
            // Types 1 and 2 each select their own tab sprite; 0 and any other value keep the
            // prefab's sprite.
            switch (_jqTaskItemUtil.Type)
            {
               case 1:
                    objDic["obj_bg"].GetComponent<UISprite>().spriteName = "zhuxian-tab 1";
                    break;
               case 2:
                    objDic["obj_bg"].GetComponent<UISprite>().spriteName = "zhixian-tab 1";
                    break;
               case 0:
                default:
                    break;
            }
            objDic["obj_title"].GetComponent<UILabel>().text = _jqTaskItemUtil.TaskVo.Task.name;
            objDic["obj_content"].GetComponent<UILabel>().text = _taskService.GetCdTaskBeforeMsg(_jqTaskItemUtil.TaskVo,false);
            // Called directly with a null event, which is fine because the handler does not read
            // it.
            RefreshZzUI(null);
        }

        public override void OnRegister()
        {
            addEventListener(GlobalEvent.REFRESH_TASK_ZZ,RefreshZzUI);
        }

        public override void OnRemove()
        {
            // Removed here so that a removed row is no longer called when a follow change is
            // broadcast.
            removeEventListener(GlobalEvent.REFRESH_TASK_ZZ,RefreshZzUI);
        }

        protected override void gameUpdate()
        {
            // Same one-second cadence as the detail popup: the prompt is rebuilt once the
            // accumulated frame time passes _dest.
            if (_currentTime > _dest)
            {
                objDic["obj_content"].GetComponent<UILabel>().text = _taskService.GetCdTaskBeforeMsg(_jqTaskItemUtil.TaskVo,false);
                _currentTime = 0;
            }
            else
            {
                _currentTime += Time.deltaTime;
            }
        }

        private void OnViewDetail(GameObject go)
        {
            // Opened without the map flag, so closing the popup does not re-enable map touch.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/taskNew/jq/JQTaskDetail", uiCanvas.transform,                JQTaskDetailUIView.NAME, new ShowTaskDetailAction(_jqTaskItemUtil.TaskVo), false, 1, new Vector3(0, -53, 0)));
        }

        private void RefreshZzUI(GEvent gEvent)
        {
            if(_jqTaskItemUtil.TaskVo.IsFollow)
            {
                objDic["obj_yzz"].SetActive(true);
            }else
            {
                objDic["obj_yzz"].SetActive(false);
            }
        }
    }
}
