/*
 * Shows a read-only board of ten quiz cards with a countdown. init takes QuizUIData from data and
 * builds ten QuizItem objects, marking the player's chosen card when cardIdx is set. gameUpdate
 * compares endTime with GameModel.serverTime on each tick, shows the remaining time, and
 * broadcasts CLOSE_QUIZ_READONLY_UI when it runs out. That event or LIVE_STREAM_CLOSE destroys the
 * view.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// 问答-三国乱斗UI界面
    /// </summary>
    public class QuizUI : MVCSView
    {
        public static string NAME = "QuizUI";

        //逻辑数据
        private QuizUIData _quizUiData;

        private GameModel _gameModel;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<QuizUI>();
        }
        
        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;

            _quizUiData = data as QuizUIData;

            initUI();
        }

        public override void OnRegister()
        {
            // 打开直播间关闭UI
            addEventListener(GlobalEvent.LIVE_STREAM_CLOSE, closeUI);
            
            // 关闭Quiz界面
            addEventListener(GlobalEvent.CLOSE_QUIZ_READONLY_UI, closeUI);
        }
        /// <summary>
        /// Removes both subscriptions made in OnRegister, so closeUI is not called on a removed
        /// view.
        /// </summary>
        public override void OnRemove()
        {
            
            
            // 打开直播间关闭UI
            removeEventListener(GlobalEvent.LIVE_STREAM_CLOSE, closeUI);
            
            // 关闭Quiz界面
            removeEventListener(GlobalEvent.CLOSE_QUIZ_READONLY_UI, closeUI);
        }
        
        public override int depth()
        {
            return 55;
        }
        //刷新方法
        protected override void gameUpdate()
        {
            // An endTime of 0 turns the countdown off, so the label is untouched and the view
            // never closes itself.
            if (_quizUiData.endTime != 0)
            {
                // For example, endTime 1000 and serverTime 940 give a delta of 60, which the label
                // shows. At serverTime 1000 the delta is 0, so both branches run: zero is shown
                // and the close event fires.
                var delta = _quizUiData.endTime - (int) _gameModel.serverTime;
                if (delta >= 0)
                {
                    var labelCD = objDic["obj_label_cd"].GetComponent<UILabel>();
                    labelCD.text = TimeNumToStr.getTimeStr (delta, false);   
                }

                if (delta <= 0)
                {
                    // Closing goes through the event rather than a direct closeUI call, so other
                    // listeners of CLOSE_QUIZ_READONLY_UI see it too.
                    dispatchEvent(GlobalEvent.CLOSE_QUIZ_READONLY_UI);
                }
            }
            
        }
        
        // 关闭UI自身
        private void closeUI(GEvent gEvent)
        {
            Destroy(gameObject);
        }
        
        private void initUI()
        {
            var grid = objDic["obj_grid"].transform;
            // Clearing existing children first keeps a repeated initUI from stacking another ten
            // cards.
            NGUITools.DestroyChildren(grid);
            //初始化
            for (int i = 0; i < 10; i++)
            {
                //cardIdx 玩家选中第一个传1 点第二个传2 此消息用于维护当前玩家的盖章
                // 选中状态 0：默认 1: 选中了UI退出了 2:没有选中
                int cardSelectStatus = 0;
                if (_quizUiData.cardIdx != 0)
                {
                    // cardIdx is 1-based. With cardIdx 3, card i=2 gets status 1 and the other
                    // nine get status 2; with cardIdx 0, all cards keep status 0.
                    cardSelectStatus = _quizUiData.cardIdx - 1 == i ? 1 : 2;
                }
                
                QuizItemData quizItemData = new QuizItemData(i, 0, _quizUiData.actId, false, cardSelectStatus);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/live/QuizItem", grid, QuizItem.NAME, quizItemData));
            }
            
            grid.GetComponent<UIGrid>().Reposition();
        }
    }
}
