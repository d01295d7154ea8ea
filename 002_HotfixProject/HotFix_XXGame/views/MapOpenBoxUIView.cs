/*
 * Shows a prompt for a map box on the touched grid. The box name comes from DungeonBoxDic keyed by
 * the grid's TouchId, and the open button passes the same grid to DungeonService.OpenBox. Both
 * buttons dispatch MAP_TOUCH with true and then destroy the panel.
 */
using HotFix_XXGame.unitls.map;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using Map;

namespace HotFix_XXGame.views
{
    public class MapOpenBoxUIView : MVCSView
    {
        public static string NAME = "MapOpenBoxUIView";
        
        private ConfigModel _configModel;

        private DungeonService _dungeonService;
        private GridData _gridData;
        
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapOpenBoxUIView>();
        }

        public override void init()
        {
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _dungeonService = getService(DungeonService.NAME) as DungeonService;
            // The view data must be the touched GridData, because both initUI and OpenBox read it.
            _gridData = data as GridData;
            
            initUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_run"]).onClick = OnBtnCloseClick;
            UIEventListener.Get(objDic["obj_btn_open"]).onClick = OnBtnOpenClick;
        }

        public override void OnRemove()
        {
           
        }

        public override int depth()
        {
            // Higher than the dungeon entry panel's value of 5.
            return 15;
        }

        private void OnBtnCloseClick(GameObject btn)
        {
            dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            GameObject.Destroy(this.gameObject);
        }

        private void OnBtnOpenClick(GameObject btn)
        {
            // The service acts on the grid before map touch is restored and the panel is closed.
            _dungeonService.OpenBox(_gridData);
            dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            GameObject.Destroy(this.gameObject);
        }

        private void initUI()
        {
            var boxVo = _configModel.DungeonBoxDic[_gridData.TouchId];
            objDic["obj_label_name"].GetComponent<UILabel>().text = boxVo.name;
        }
    }
}
