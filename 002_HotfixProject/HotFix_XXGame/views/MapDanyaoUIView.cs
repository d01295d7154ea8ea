/*
 * Popup that lists the elixir cells, remembers which one is selected and shows its description. On
 * confirm it dispatches the owned item entry and destroys itself. It listens to the same
 * MAP_DANYAO_SELECT event the cells send, so the cells and this popup stay in step without holding
 * references to each other. A default selection is made for the first owned item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class MapDanyaoUIView : MVCSView
    {
        public static string NAME = "MapDanyaoUIView";
        private FightReadyModel fightReadyModel;
        private GameModel gameModel;
        private ConfigModel configModel;
        private int dyId;
        private NewItemService _newItemService;
        
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapDanyaoUIView>();
        }

        public override void init()
        {
            // Zero means nothing is selected yet. OnSure ignores clicks while it stays zero.
            dyId = 0;
            _newItemService = getService(NewItemService.NAME) as NewItemService;
            gameModel = getModel(GameModel.NAME) as GameModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            fightReadyModel = getModel(FightReadyModel.NAME) as FightReadyModel;
            
            InitDanyao();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = OnClose;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick =OnSure;
            addEventListener(GlobalEvent.MAP_DANYAO_SELECT,SelectHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.MAP_DANYAO_SELECT,SelectHandler);
        }

        public override int depth()
        {
            return 20;
        }

        private void SelectHandler(GEvent evt)
        {
            dyId = (int) evt.data;
            RefreshUI();
        }

        private void OnSure(GameObject btn)
        {
            if (dyId != 0)
            {
                // The count is checked again at confirm time. If it is zero, a toast is shown and
                // the popup stays open.
                if (_newItemService.GetCountByItemId(dyId) > 0)
                {
                    // The payload is fetched with the same "-10000" argument the cells use.
                    dispatchEvent(GlobalEvent.MAP_SEND_DANYAO_PICK, _newItemService.GetFirstItemVoByItemId(dyId, "-10000"));
                    UnityEngine.Object.Destroy(this.gameObject);
                }
                else
                {
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "选择数量为0");
                }
            }
        }

        private void OnClose(GameObject obj)
        { 
            GameObject.Destroy(this.gameObject);
        }

        private void InitDanyao()
        {
            // Ids 301001 to 301010 inclusive give ten cells, created in id order. The dyId==0
            // guard lets only the first owned id become the default. For example, with counts 0,
            // 3, 5 for the first three ids, 301002 is chosen and 301003 does not replace it.
            for (int i = 301001; i <= 301010; i++)
            {
                if (_newItemService.GetCountByItemId(i)>0&&dyId==0)
                { 
                    dyId = i;
                     DoStartCoroutine(SelectedByDefault(dyId));
                }
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/mapui/MapDanyaoItem",objDic["obj_grid"].transform,MapDanyaoItem.NAME,i));
            }
            // The grid is repositioned once, after all ten create requests.
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
        }

        private IEnumerator SelectedByDefault(int dyid)
        {
            // Yields a frame before dispatching, so the selection is not sent in the same frame
            // the cells are requested.
            yield return 0;
            dispatchEvent(GlobalEvent.MAP_DANYAO_SELECT,dyid);
        }
        
        private void RefreshUI()
        {
            // Uses the config entry, not the owned one, because only name and des are needed. The
            // indexer throws for an unknown id.
            var vo = configModel.ItemVODic[dyId];
            objDic["obj_danfang_name"].GetComponent<UILabel>().text = "[f3d49b][" + vo.name + "][-]  " + vo.des;
            objDic["obj_gongxiao_des"].GetComponent<UILabel>().text = vo.des;
        }
    }
}
