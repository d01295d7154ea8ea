/*
 * Shows one tower floor's detail panel: the floor title, up to four enemies and the floor's reward
 * items, on a background picked by the model's current tower type. init reads the floor from the
 * view's data, looks up the models and services, then draws everything through updateUi.
 * OnRegister wires the back, start and reward-preview buttons and listens for
 * TOWER_SETACTIVE_FLOOR. Starting a fight only hides the panel; when that event arrives, the panel
 * either moves on to the next floor and shows itself again, or returns to the main tower view if
 * there is no next floor.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.Tower
{
    public class TowerFloorDetail : MVCSView
    {
        public static string NAME = "TowerFloorDetail";
        private TowerClimbingModel _towerClimbingModel;
        private TowerVO _towerVo;
        private NewItemModel _newItemModel;
        private NewRoleService _newRoleService;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<TowerFloorDetail>();
        }

        public override void init()
        {
            // The view's data must be a TowerVO, because updateUi reads its Key, enemy and item
            // arrays.
            _towerVo = data as TowerVO;
            
            _towerClimbingModel = getModel(TowerClimbingModel.NAME) as TowerClimbingModel;
            _newItemModel = getModel(NewItemModel.NAME) as NewItemModel;
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            
            // Tower type 1 gets one background, and every other value gets the other.
            if (_towerClimbingModel.CurTowerType == 1)
            {
                objDic["obj_zsy_bl_bg"].GetComponent<UISprite>().spriteName = "baku_bg";

            }
            else
            {
                objDic["obj_zsy_bl_bg"].GetComponent<UISprite>().spriteName = "wuyu_bg";
            }
       
            updateUi();
            
        }
        
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_back"]).onClick = OnClose;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = EnterClick;
            UIEventListener.Get(objDic["obj_btn_yulan"]).onClick = AwardYulan;
            // The same handler is removed in OnRemove, so a removed view stops reacting to the
            // floor event.
            addEventListener(GlobalEvent.TOWER_SETACTIVE_FLOOR,ActivePanel);
        }
        
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.TOWER_SETACTIVE_FLOOR,ActivePanel);
        }

        public override int depth()
        {
            return 20;
        }

        private void ActivePanel(GEvent obj)
        {
            // A null next level means there are no floors left, so the view reopens the main tower
            // UI and destroys itself, just as OnClose does.
            TowerVO nextVo = _towerClimbingModel.GetNextLevel();
            if ( nextVo == null)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/tower/TowerClimbingMainUI", uiCanvas.transform, TowerClimbingMainView.NAME));
                ((DestroyService) getService(DestroyService.NAME)).DestroyObj(gameObject);
                return;
            }

            // The model's current floor and the local copy are both updated before redrawing, so
            // that later fights and this view use the same floor.
            _towerClimbingModel.CurTowerVo = nextVo;
            _towerVo = nextVo;
           updateUi();
            // Setting alpha back to 1 undoes the hiding done in EnterClick.
            gameObject.GetComponent<UIPanel>().alpha = 1;
        }

        private void AwardYulan(GameObject go)
        {
            DebugTest.Print("奖励预览");
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/tower/floorAward/TowerFloorAwardUI", uiCanvas.transform, TowerFloorAwardUI.NAME));    
        }

        public void EnterClick(GameObject btn)
        {
            DebugTest.Print("@@@出发@@@");
            ((TowerClimbingService) getService(TowerClimbingService.NAME)).TowerFight();
            //发起战斗请求
            dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui/fighting/fightingnew/FinghtingScene", uiCanvas.transform, NewFightingUIView.NAME));
            // The panel is hidden rather than destroyed, so that it and its event listener stay
            // alive to handle TOWER_SETACTIVE_FLOOR after the fight.
            gameObject.GetComponent<UIPanel>().alpha = 0;
        }

        private void OnClose(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/tower/TowerClimbingMainUI", uiCanvas.transform, TowerClimbingMainView.NAME));    
            ((DestroyService) getService(DestroyService.NAME)).DestroyObj(gameObject);
        }

        private void updateUi()
        {
            objDic["obj_level"].GetComponent<UILabel>().text = "第" + NumToChinese.GetChineseNum(_towerVo.Key) + "层";
            // Old children are cleared first, so redrawing for a new floor does not stack its
            // entries onto the previous floor's.
            NGUITools.DestroyChildren(objDic["obj_award_grid"].transform);
            NGUITools.DestroyChildren(objDic["obj_enemy_grid"].transform);

            //敌人信息
            for (int i = 0; i < 4; i++)
            {
                // Slots 0 to 3 of TowerEenmyRoleDic are always written. With two enemies, slots 0
                // and 1 hold roles and slots 2 and 3 are set to null, which clears roles left from
                // an earlier floor. Enemies past index 3 are not shown.
                if ( i < _towerVo.enemyArr.Length)
                {
                    RoleVO roleVo = _newRoleService.CreateMon( _towerVo.enemyArr[i]);
                    _towerClimbingModel.TowerEenmyRoleDic[i] = roleVo;
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/tower/TowerEnemyItem", objDic["obj_enemy_grid"].transform, TowerEnemyItem.NAME, roleVo));
                }
                else
                {
                    _towerClimbingModel.TowerEenmyRoleDic[i] = null;
                }
            }
            
            //奖励信息
            for (int i = 0; i < _towerVo.itemArr.Length; i++)
            {
                // itemNum is read at the same index as itemArr, so the two arrays are treated as
                // parallel.
                ItemVO itemVO = _newItemModel.InitItemVo(_towerVo.itemArr[i],_towerVo.itemNum[i],false);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/tower/TowerAwardItem", objDic["obj_award_grid"].transform, TowerAwardItem.NAME, itemVO));
            }
            // The grids are repositioned after the new entries are requested, so they lay out the
            // current floor's entries.
            objDic["obj_award_grid"].GetComponent<UIGrid>().Reposition();
            objDic["obj_enemy_grid"].GetComponent<UIGrid>().Reposition();
        }
    }
}
