/*
 * Shows the current sect affair task: its description, per-target progress, chapter and reward
 * items, plus one button whose sprite decides what a click does. init refreshes the proficiency
 * count through AffairTaskService before InitUI reads the current task data and its config entry.
 * When the service reports the task can be completed, the button becomes a claim button that
 * advances to the next task and redraws the view. Otherwise it is a go-to button that opens the
 * building UI named by the task's ToBuilding code and closes this view. Clicking the mask closes
 * the view and lets the main UI move again.
 */
using System;
using ILRuntimeMVCS;
using System.Text;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.views
{
    public class AffairTaskUIView : MVCSView
    {
        public new static string NAME = "AffairTaskUIView";

        private AffairTaskModel _affairTaskModel;
        private AffairTaskService _affairTaskService;
        private AffairTaskVo _affairTaskVo;
        private AffairTaskData _affairTaskData;
        private NewItemModel _newItemModel;
        private BuildUnlockModel _unlockModel;

        public override void addComponent(UnityEngine.GameObject view)
        {
            view.AddComponent<AffairTaskUIView>();
        }
        public override int depth()
        {
            return 50;
        }
        public override void init()
        {
            _affairTaskModel = (AffairTaskModel)getModel(AffairTaskModel.NAME);
            _newItemModel = (NewItemModel)getModel(NewItemModel.NAME);
            _affairTaskService = (AffairTaskService)getService(AffairTaskService.NAME);

            // Runs before InitUI, so the progress text and button state that InitUI reads include
            // this update.
            _affairTaskService.UpdateCount(TargetType.Proficiency, "", -1, true);
            _unlockModel = getModel(BuildUnlockModel.NAME) as BuildUnlockModel;
            
            InitUI();
        }

        private void InitUI()
        {
            _affairTaskData = _affairTaskModel.CurrentAffairTaskData;
            // The current task's Id must be a key of AffairTaskVoDic, otherwise this lookup
            // throws.
            _affairTaskVo = _affairTaskModel.AffairTaskVoDic[_affairTaskData.Id];
            objDic["obj_Description"].GetComponent<UILabel>().text = _affairTaskVo.Description;
            objDic["obj_TargetDescription"].GetComponent<UILabel>().text = GetTargetDescription();

            // OnBtnClick reads the sprite name set here to choose its action, so these names must
            // match the cases there.
            if (JudgeBtn())
            {
                objDic["obj_btn"].GetComponent<UISprite>().spriteName = "btn_1_lq";
                objDic["obj_btn"].GetComponent<UIButton>().normalSprite = "btn_1_lq";
                objDic["obj_btn"].GetComponent<UIButton>().pressedSprite = "btn_1_lq_a";
            }
            else
            {
                objDic["obj_btn"].GetComponent<UISprite>().spriteName = "btn_1_qwc";
                objDic["obj_btn"].GetComponent<UIButton>().normalSprite = "btn_1_qwc";
                objDic["obj_btn"].GetComponent<UIButton>().pressedSprite = "btn_1_qwc_a";
            }
            // For example, Chapter1 2 and Chapter2 5 show as 2-5.
            objDic["obj_chapter"].GetComponent<UILabel>().text = string.Format("{0}-{1}", _affairTaskVo.Chapter1, _affairTaskVo.Chapter2);
            InitAward();
        }

        /// <summary>
        /// Rebuilds the reward row from scratch each time InitUI runs, so moving to the next task
        /// after a claim leaves none of the old rewards.
        /// </summary>
        private void InitAward()
        {
            UnityEngine.Transform grid = objDic["obj_grid"].transform;
            // Removes the existing reward items first, walking from the last child down.
            for (int c = grid.childCount - 1; c >= 0; c--)
            {
                UnityEngine.GameObject.Destroy(grid.GetChild(c).gameObject);
            }
            if (string.IsNullOrWhiteSpace(_affairTaskVo.Award))
            {
                return;
            }
            // Award is a comma-separated list of id_count pairs: 1001_5,1002_2 yields two items,
            // ids 1001 and 1002 with counts 5 and 2. Each pair needs an underscore and integer
            // parts, otherwise the indexing or int.Parse throws.
            string[] rewardArr = _affairTaskVo.Award.Split(',');
            for (int i = 0; i < rewardArr.Length; i++)
            {
                string[] rewardArr1 = rewardArr[i].Split('_');
                string id = rewardArr1[0];
                string num = rewardArr1[1];


                // The item view is built for the id with a count of 1, while _num carries the real
                // count from the award string.
                DDMPResData aaaa = new DDMPResData()
                {
                    _id = int.Parse(id),
                    _type = 3,
                    _num = int.Parse(num),
                    item = _newItemModel.InitItemVo(int.Parse(id), 1)
                };
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/AffairTask/AwardItem", objDic["obj_grid"].transform, DDMPResItem.NAME, aaaa));
            }
        }

        public override void OnRegister()
        {
            // The clear button is hidden but still wired, so ClearData runs only if something
            // makes it active.
            objDic["obj_btn_clear"].SetActive(false);
            UIEventListener.Get(objDic["obj_btn_clear"]).onClick = ClearData;
            UIEventListener.Get(objDic["obj_btn"]).onClick = OnBtnClick;
            UIEventListener.Get(objDic["obj_mask"]).onClick = OnClose;
        }
        /// <summary>
        /// Unity carries out Destroy after the current frame, so the doNotMove reset below still
        /// runs.
        /// </summary>
        private void OnClose(UnityEngine.GameObject go = null)
        {
            UnityEngine.GameObject.Destroy(gameObject);
            MainUIView.doNotMove = false;
        }
        private void OnBtnClick(UnityEngine.GameObject go)
        {
            // The action comes from the sprite InitUI set: btn_1_qwc goes to the task's building
            // and btn_1_lq claims and advances. Any other name does nothing.
            string sValue = objDic["obj_btn"].GetComponent<UISprite>().spriteName;
            switch (sValue)
            {
                case "btn_1_qwc": GoToBuilding(); break;
                case "btn_1_lq":
                    // When NextAffairTask returns false, a toast says the affair is done and the
                    // view closes; InitUI runs in both cases and redraws from the current task
                    // data.
                    if (!_affairTaskService.NextAffairTask())
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "事务已完成,奖励不重复领取!");
                        OnClose(null);
                    }
                    InitUI();
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Builds one line per target: the target text followed by current/goal in brackets. With
        /// TargetDescription Gather_Train, progress 1_3 and target counts 2 and 5, the result is
        /// Gather(1/2) and then Train(3/5), each ending in a newline. Proficiency targets always
        /// show a goal of 1. The progress string and the Target array need at least as many parts
        /// as the description, otherwise indexing throws.
        /// </summary>
        private string GetTargetDescription()
        {

            string[] strArr = _affairTaskVo.TargetDescription.Split('_');
            string[] strProcess = _affairTaskData.TargetCurrentCountStr.Split('_');
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < strArr.Length; i++)
            {
                sb.Append(strArr[i]);
                // While the current task is unchanged since InitUI, this is the same config entry
                // as _affairTaskVo.
                if (_affairTaskModel.AffairTaskVoDic[_affairTaskModel.CurrentAffairTaskData.Id].Target[i].TargetType == TargetType.Proficiency)
                {
                    sb.Append("(" + strProcess[i] + "/1)");
                }
                else
                {
                    sb.Append("(" + strProcess[i] + "/" + _affairTaskVo.Target[i].TargetCount + ")");
                }
                sb.Append("\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each handled ToBuilding code opens one building UI through createGOCloseOthers and
        /// closes the main UI; codes 2 and 3 load the same prefab but attach different view
        /// classes. Codes 4 and 5 check the building's unlock first and, if it is locked, show a
        /// toast and return early, which leaves this view open. Unhandled codes such as 9 or 11
        /// open nothing, and the view is still destroyed.
        /// </summary>
        private void GoToBuilding()
        {
            switch (_affairTaskVo.ToBuilding)
            {
                case 1:
                    createGOCloseOthers("ui_4/dadian/DDMainUI", uiCanvas.transform, DDMainUIView.NAME);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                case 2:
                    createGOCloseOthers("ui_4/gjg/GjgBuildUI", uiCanvas.transform, GjgUIView.NAME);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                case 3:
                    createGOCloseOthers("ui_4/gjg/GjgBuildUI", uiCanvas.transform, YYUIView.NAME);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                case 4:
                    if (!_unlockModel.IsUnclock(BuildName.DL))
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请解锁丹炉");
                        return;
                    }
                    createGOCloseOthers("ui_4/Refining/RefiningUI", uiCanvas.transform, RefiningUIView.NAME);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                case 5:
                    if (!_unlockModel.IsUnclock(BuildName.YHG))
                    {
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "请解锁渊火搁");
                        return;
                    }
                    createGOCloseOthers("ui_4/cast/CastingBuildUI", uiCanvas.transform, CastingBuildUIView.NAME);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                case 6:
                    createGOCloseOthers("ui_4/zmdz/GetRoleUI_1", uiCanvas.transform, GetRoleMainUIView.NAME);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                case 7:
                    createGOCloseOthers("ui_4/jlz/JuLingZhengUI", uiCanvas.transform, JlzUIView.NAME);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                case 8:
                    createGOCloseOthers("ui/hushan/hushanUI", uiCanvas.transform, HushanUIView.NAME);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                case 10:
                    createGOCloseOthers("ui_4/backpack/BackpackUI", uiCanvas.transform, BackpackUIView.NAME);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                case 12:
                    createGOCloseOthers("ui_4/chufa/SetOutUI", uiCanvas.transform, SetOutUIView.NAME);
                    dispatchEvent(GlobalEvent.CLOSE_MAIN_UI);
                    break;
                default: break;
            }
            UnityEngine.GameObject.Destroy(gameObject);
        }

        private bool JudgeBtn()
        {
            return _affairTaskService.IsCanComplete();
        }

        /// <summary>
        /// Empties the current task's id and progress string, then persists them through SaveData.
        /// </summary>
        private void ClearData(UnityEngine.GameObject go)
        {
            _affairTaskModel.CurrentAffairTaskData.Id = string.Empty;
            _affairTaskModel.CurrentAffairTaskData.TargetCurrentCountStr = string.Empty;
            _affairTaskService.SaveData();
            unitls.DebugTest.Error("门派事务清除成功!");
        }
    }
}
