/*
 * Result popup shown after a tower fight. init reads the win flag passed as view data, looks up
 * the tower model and item service, and fills the panel. Only a win shows the tower type, floor
 * key and reward cells. Clicking the mask tells listeners to reactivate the floor and closes the
 * popup, while three other areas open build views through createGOCloseOthers.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class TowerFightEndUI : MVCSView
    {
        public static string NAME = "TowerFightEndUI";
        bool isWin;
        TowerClimbingModel _towerClimbingModel;
        NewItemService _newItemService;


        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<TowerFightEndUI>();
        }
        public override void init()
        {
            _towerClimbingModel = getModel(TowerClimbingModel.NAME) as TowerClimbingModel;
            _newItemService = getService(NewItemService.NAME) as NewItemService;
            // data must be a boxed bool; the unboxing cast throws for null or any other type.
            isWin = (bool)data;
            // The panel's sortingOrder comes from depth(), which is 500 for this popup.
            gameObject.GetComponent<UIPanel>().sortingOrder = depth();
            initUI(isWin);
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_gjg_di"]).onClick = onGjg;
            UIEventListener.Get(objDic["obj_yhg_di"]).onClick = onYhg;
            UIEventListener.Get(objDic["obj_yy_di"]).onClick = onYaoYuan;
        }
        public override void OnRemove()
        {
        }
        public override int depth()
        {
            return 500;
        }
        void onClose(GameObject btn)
        {
            dispatchEvent(GlobalEvent.TOWER_SETACTIVE_FLOOR);
            GameObject.Destroy(gameObject);
        }
        void onYaoYuan(GameObject go)
        {
            DebugTest.Print("前往药园");
            createGOCloseOthers("ui_4/gjg/GjgBuildUI", uiCanvas.transform, YYUIView.NAME, null);
        }
        void onYhg(GameObject go)
        {
            DebugTest.Print("前往渊火阁");
            createGOCloseOthers("ui_4/cast/CastingBuildUI", uiCanvas.transform, CastingBuildUIView.NAME, null);
        }
        void onGjg(GameObject go)
        {
            DebugTest.Print("前往庚金谷");
            createGOCloseOthers("ui_4/gjg/GjgBuildUI", uiCanvas.transform, GjgUIView.NAME, null);
        }
        void initUI(bool isSucc)
        {
            objDic["obj_succ"].SetActive(isSucc);
            objDic["obj_fail"].SetActive(!isSucc);
            // A loss only shows the fail block and returns before any reward is processed.
            if (!isSucc) return;
            TowerVO towerVo = _towerClimbingModel.CurTowerVo;
            // Tower type 1 selects the first label text; every other value selects the second.
            objDic["obj_tower_type"].GetComponent<UILabel>().text = _towerClimbingModel.CurTowerType == 1 ? "八苦阴狱" : "五欲天塔";
            objDic["obj_level_lab"].GetComponent<UILabel>().text = towerVo.Key.ToString();
            //奖品
            for (int i = 0; i < towerVo.itemArr.Length; i++)
            {
                // itemArr and itemNum are parallel arrays read with the same index i, so itemNum
                // must be at least as long as itemArr. The sequence AddItem returns for each id
                // and count pair gives one grid cell per element.
                foreach (var item in _newItemService.AddItem(towerVo.itemArr[i], towerVo.itemNum[i], false, "-10000"))
                {
                    // Each cell is requested by event, with a prefab path built from the folder
                    // plus TowerFightAwardItem.NAME, parented to obj_gridPick and given the item
                    // as its data.
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/tower/towerFightEnd/" + TowerFightAwardItem.NAME, objDic["obj_gridPick"].transform, TowerFightAwardItem.NAME, item));
                }
            }
            // Reposition runs after every cell request has been dispatched, so the grid lays out
            // its children in one pass.
            objDic["obj_gridPick"].GetComponent<UIGrid>().Reposition();
        }
    }
}
