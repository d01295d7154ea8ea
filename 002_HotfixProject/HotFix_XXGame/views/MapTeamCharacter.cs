/*
 * Defines a map team member view that shows a role's name and HP and opens a role detail panel
 * when its icon is clicked, plus two plain data holders for map events and task tips.
 * MapTeamCharacter reads its RoleVO from data in init, fills its label and slider, and on click
 * dispatches a creation request for the detail UI.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class MapTeamCharacter : MVCSView
    {
        public static string NAME = "MapTeamCharacter";
        public RoleVO MRoleVo;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapTeamCharacter>();
        }

        public override void init()
        {
            // The cast gives null when data is not a RoleVO, and UpdateUI then throws on its first
            // member access, so the view must be created with a RoleVO.
            MRoleVo = data as RoleVO;
            UpdateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_roleIcon"]).onClick = CharacterDetail;
        }

        private void UpdateUI()
        {
            objDic["obj_label_name"].GetComponent<UILabel>().text = MRoleVo.name;
            var nowHp = MRoleVo.nowHp.ToFloat();
            var hp = MRoleVo.hp.ToFloat();
            // The slider fill is the HP ratio: nowHp 30 of hp 120 gives 0.25. The text label shows
            // only the current value.
            objDic["obj_pb_bg"].GetComponent<UISlider>().value = nowHp / hp;
            objDic["obj_pb_text"].GetComponent<UILabel>().text = MRoleVo.nowHp.ToString();
        }

        private void CharacterDetail(GameObject go)
        {
            // The role and the value 1 (marked inline as the map source) go into the util, which
            // becomes the data payload of the CreatObjVO naming DDRoleDetailUIView.
            MapToRoleDetailUtil mapToRoleDetailUtil = new MapToRoleDetailUtil(MRoleVo, 1);      //地图
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/dadian/roleDetail/DDRoleDetailUI", uiCanvas.transform, DDRoleDetailUIView.NAME,
                    mapToRoleDetailUtil));
        }
    }

    public class MapItemData
    {
        /// <summary>
        /// 事件名
        /// </summary>
        public string itemName = string.Empty;

        /// <summary>
        /// 事件类型 -1 空 0 表示传送门 1 表示剧情 2 表示战斗 
        /// </summary>
        public int type = -1;

        /// <summary>
        /// 事件Id
        /// </summary>
        public int id = 10000;

        /// <summary>
        /// 位置
        /// </summary>
        public Vector2 localPosition;

        /// <summary>
        /// 是否显示
        /// </summary>
        public bool isShow = true;

        /// <summary>
        /// 额外信息
        /// </summary>
        public string extraInfo = "";

        /// <summary>
        /// 是否在第二次地图id 为2-1做标识
        /// </summary>
        public bool isShowTip;

        public int mapId;
        public int status;

        public bool isCreateLater;
    }

    public class TaskTipEventData
    {
        public int ActType { get; set; }
        public int ActId { get; set; }
        public int TaskType { get; set; }
        public int TaskStatus { get; set; }
        public bool IsShowTip { get; set; }

        /// <summary>
        /// Only tasks whose TaskState is 0 get their target parsed; for any other state ActType,
        /// ActId and IsShowTip stay 0, 0 and false. tonpc must start with two underscore-separated
        /// integers, so "3_12" gives ActType 3 and ActId 12, while a missing part or a non-number
        /// throws.
        /// </summary>
        public TaskTipEventData(TaskVo taskVo, bool isShowTip)
        {
            TaskType = taskVo.Task.type;
            TaskStatus = taskVo.TaskState;
            if (TaskStatus != 0)
                return;
            string[] tonpc = taskVo.Task.tonpc.Split('_');
            ActType = int.Parse(tonpc[0]);
            ActId = int.Parse(tonpc[1]);
            IsShowTip = isShowTip;
        }
    }
}
