/*
 * Lets the player choose the single-player or multi-player tower, or go back. OnRegister wires the
 * three buttons from objDic. SingleTower and MultiTower write 1 or 2 to
 * TowerClimbingModel.CurTowerType and request TowerClimbingMainUI, while OnColse requests
 * SetOutUI. Each handler then destroys this view. The mode handlers rely on init having fetched
 * the model.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views.Tower;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class TowerSelectUI : MVCSView
    {
        public static string NAME = "TowerSelectUI";
        TowerClimbingModel _towerClimbingModel;
       
        public override void addComponent(GameObject view)
        {
            view.AddComponent<TowerSelectUI>();
        }
        public override void init()
        {
            _towerClimbingModel = getModel(TowerClimbingModel.NAME) as TowerClimbingModel;
        }
        public override void OnRegister()
        {
            // Assigning onClick replaces any earlier handler rather than adding one.
            UIEventListener.Get(objDic["obj_btn_back"]).onClick = OnColse;
            UIEventListener.Get(objDic["obj_btn_danren"]).onClick = SingleTower;
            UIEventListener.Get(objDic["obj_btn_duoren"]).onClick = MultiTower;
        }
        public override void OnRemove()
        {
        }

        public override int depth()
        {
            return 30;
        }
        public void OnColse(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/chufa/SetOutUI", uiCanvas.transform, SetOutUIView.NAME, null));
            GameObject.Destroy(gameObject);
        }
        public void SingleTower(GameObject btn)
        {
            // Set before the main view is requested, so the chosen mode is already in the model
            // when that view is created.
            _towerClimbingModel.CurTowerType = 1;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/tower/TowerClimbingMainUI", uiCanvas.transform, TowerClimbingMainView.NAME, null));
            GameObject.Destroy(gameObject);
        }
        public void MultiTower(GameObject btn)
        {
            _towerClimbingModel.CurTowerType = 2;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/tower/TowerClimbingMainUI", uiCanvas.transform, TowerClimbingMainView.NAME, null));
            GameObject.Destroy(gameObject);
        }

        void updateUI()
        {
        }
    }
}
