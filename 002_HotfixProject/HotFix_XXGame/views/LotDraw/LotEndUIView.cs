/*
 * Shows the result of a lot draw from LotDrawModel.CurrentLotDrawVo: its description, a level
 * sprite, a type text, a Spine animation chosen by level, and a countdown of the effect's
 * remaining time. init fetches the models and TimerSystemService and fills the UI. OnRegister uses
 * _timerSystemService to start a one-second repeating task under LotDrawLeftTimeRefresh, so it
 * relies on init having run first. That task calls RefreshTimeLeft and is deleted when the time
 * reaches zero or in OnRemove. Every update, gameUpdate moves obj_qian and obj_lv to the world
 * positions of two skeleton bones, so they follow the animation. Closing reopens the main UI and
 * destroys this view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using HotFix_XXGame.unitls.TimerTask;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views.LotDraw
{
    public class LotEndUIView : ILRuntimeMVCS.MVCSView
    {
        public static string NAME = "LotEndUIView";

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<LotEndUIView>();
        }
        models.LotDrawModel _lotDrawModel;
        models.GameModel _gameModel;
        TimerSystemService _timerSystemService;
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn"]).onClick = Close;
            // Registers RefreshTimeLeft under the LotDrawLeftTimeRefresh key with no argument, an
            // interval of 1 in PeTimerUnit.Second and a count of -1. The task is removed by that
            // key in RefreshTimeLeft or OnRemove.
            _timerSystemService.AddTimeTask(TimerTaskKey.LotDrawLeftTimeRefresh, RefreshTimeLeft, null, 1, -1, PeTimerUnit.Second);
        }
        public override void OnRemove()
        {
            // Deleting the task by key stops timer callbacks into this view once it is removed.
            _timerSystemService.DeleteTimeTask(TimerTaskKey.LotDrawLeftTimeRefresh);
        }

        public override void init()
        {
            _lotDrawModel = getModel(models.LotDrawModel.NAME) as models.LotDrawModel;
            _gameModel = getModel(models.GameModel.NAME) as models.GameModel;
            _timerSystemService = getService(TimerSystemService.NAME) as TimerSystemService;
            InitUI();
        }

        private void InitUI()
        {
            var lotVo = _lotDrawModel.CurrentLotDrawVo;
            if (lotVo == null)
            {
                // With no current draw, nothing is filled in, no spine starts and no sound plays.
                // gameUpdate makes the same null check.
                return;
            }
            objDic["obj_msg"].GetComponent<UILabel>().text = lotVo.description;
            // obj_qian is hidden here. ShowQian makes it visible again two frames later and sets
            // its sprite at that point.
            objDic["obj_qian"].SetActive(false);
            DoStartCoroutine(ShowQian());
            // The level sprite name is built from lv, so lv 4 gives "lv_4".
            objDic["obj_lv"].GetComponent<UISprite>().spriteName = string.Format("lv_{0}", lotVo.lv);
            objDic["obj_type"].GetComponent<UILabel>().text = ConvertType(lotVo.type);
            // Called once directly so the label shows the remaining time at once instead of after
            // the first timer tick.
            RefreshTimeLeft(null);
            StartSpine();
            // Only levels above 3 play the extra UI sound: lv 4 plays it, lv 3 does not.
            if(lotVo.lv > 3)
            {
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOBUGUAXIAQIAN);
            }
            
        }

        IEnumerator ShowQian()
        {
            // Each yield return 0 waits one frame, so the next lines run two frames after the
            // coroutine starts.
            yield return 0;
            yield return 0;
            objDic["obj_qian"].SetActive(true);
            // The sprite is named after the string form of the draw's Key.
            objDic["obj_qian"].GetComponent<UISprite>().spriteName = _lotDrawModel.CurrentLotDrawVo.Key.ToString();
        }

        private void StartSpine()
        {
            int animation;
            // Maps level to animation name: lv 1 or below gives "1", lv 2 to 3 gives "3", and
            // anything above 3 gives "2". For example, lv 5 plays "2", looped because the last
            // argument to SetAnimation is true.
            if (_lotDrawModel.CurrentLotDrawVo.lv <= 1)
            {
                animation = 1;
            }
            else if (_lotDrawModel.CurrentLotDrawVo.lv <= 3 && _lotDrawModel.CurrentLotDrawVo.lv >= 2)
            {
                animation = 3;
            }
            else
            {
                animation = 2;
            }
            objDic["obj_zsy_scalebl_spine_2"].SetActive(true);
            objDic["obj_zsy_scalebl_spine_2"].GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, string.Format("{0}", animation), true);
        }

        void Close(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new models.vo.CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME, null, true));
            GameObject.Destroy(gameObject);
        }

        private void RefreshTimeLeft(object arg)
        {
            objDic["obj_time"].GetComponent<UILabel>().text = unitls.TimeNumToStr.getTimeStr(_lotDrawModel.EffectLeftTime, false);
            // Stops the repeating task once EffectLeftTime is zero or below, after the label has
            // shown that final value.
            if(_lotDrawModel.EffectLeftTime <= 0)
            {
                _timerSystemService.DeleteTimeTask(TimerTaskKey.LotDrawLeftTimeRefresh);
            }
        }

        protected override void gameUpdate()
        {
            if (_lotDrawModel.CurrentLotDrawVo == null)
            {
                return ;
            }
            // Bone positions are read from the live skeleton every update, so both widgets track
            // the animated bones instead of a fixed layout.
            var tmpSkeleton = objDic["obj_zsy_scalebl_spine_2"].GetComponent<Spine.Unity.SkeletonAnimation>().skeleton;
            var lv_item_pos = Spine.Unity.SkeletonExtensions.GetWorldPosition(tmpSkeleton.FindBone("qian"), objDic["obj_zsy_scalebl_spine_2"].transform);
            var type_item_pos = Spine.Unity.SkeletonExtensions.GetWorldPosition(tmpSkeleton.FindBone("wenzi"), objDic["obj_zsy_scalebl_spine_2"].transform);
            objDic["obj_qian"].transform.position = type_item_pos;
            objDic["obj_lv"].transform.position = lv_item_pos;
        }

        private string ConvertType(int type)
        {
            // Maps the type index to one of ten labels: type 0 gives the first and type 9 the
            // last. The index must be within 0 to 9 for the array lookup.
            string[] strType = new string[]{
                "姻缘","纳财","开市","生产","出行","兵刀","祭祀","祷亡","开光","纳贤"
            };
            return strType[type];
        }
    }
}
