/*
 * A popup for choosing a casting blueprint. `posData.castingType` selects item type 600 (when it
 * is 5) or 700 (when it is 6). Each tab press rebuilds a grid with one `CastingGradeItem` per
 * blueprint, requested through `CREAT_GAME_OBJ`. A `CASTING_MAP_PICK` event supplies the chosen
 * `CastingGradeData`, which refills the name and effect labels. Confirming then dispatches
 * `CASTING_MAP_SUREPICK` and destroys the popup. The pick listener is added in `OnRegister` and
 * removed in `OnRemove`, so it lives only as long as the view.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;
namespace HotFix_XXGame.views
{
    /// <summary>
    /// Input payload. Only `castingType` values 5 and 6 map to a blueprint list in
    /// `UpdateMapCasting`.
    /// </summary>
    public class CastingMapListInPosData
    {
        public int castingType;
    }
    class CastingMapListUIView : MVCSView
    {
        public static string NAME = "CastingMapListUIView";
        private CastingModel castingModel;
        private ConfigModel configModel;
        private GameModel gameModel;

        private CastingMapListInPosData posData;
        private ItemVO itemVO;
        /// <summary>
        /// Last picked blueprint. It stays null until a `CASTING_MAP_PICK` event arrives, and
        /// `onSure` uses that null to close without dispatching anything.
        /// </summary>
        private CastingGradeData gradeData;
        private int Maptype;
        private NewItemService _newItemService;
        private int _typeIndex;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<CastingMapListUIView>();
        }

        public override void init()
        {
            // -1 marks that no tab has been chosen yet. `pressGroupHandler` stores `index + 1`, so
            // the first press of tab 0 (which stores 1) is not skipped as a repeat.
            _typeIndex = -1;
            posData = data as CastingMapListInPosData;
            castingModel = getModel(CastingModel.NAME) as CastingModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            gameModel = getModel(GameModel.NAME) as GameModel;
            _newItemService = (NewItemService)getService(NewItemService.NAME);
            // At this point `itemVO` is still null, so this call leaves the labels untouched until
            // a pick arrives.
            updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = onSure;
            addEventListener(GlobalEvent.CASTING_MAP_PICK, XinxiInitHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.CASTING_MAP_PICK, XinxiInitHandler);
        }

        public override int depth()                 
        {
            return 25;
        }

        private void XinxiInitHandler(GEvent gEvent)
        {
            // The explicit cast throws if the event carries anything other than
            // `CastingGradeData`.
            gradeData = (CastingGradeData)gEvent.data;
            itemVO = gradeData.itemVo;
            updateUI();
        }

        private void onClose(GameObject btn)
        {
            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// The ID sent depends on the blueprint kind: type 1 sends `childType`, type 2 sends
        /// `itemId`, and type 3 sends `castingMapId`. Any other type sends nothing, but the popup
        /// still closes.
        /// </summary>
        private void onSure(GameObject btn)
        {
            if (gradeData==null)
            {
                GameObject.Destroy(gameObject);
                return;
            }
            switch (gradeData.type)
            {
                case 1:
                    Debug.Log("点击了法宝蓝图选择");
                    dispatchEvent(GlobalEvent.CASTING_MAP_SUREPICK, gradeData.itemVo.childType);
                    break;
                case 2:
                    Debug.Log("点击了符箓蓝图选择");
                    dispatchEvent(GlobalEvent.CASTING_MAP_SUREPICK, gradeData.itemVo.itemId);
                    break;
                case 3:
                    Debug.Log("点击了装备蓝图选择");
                    dispatchEvent(GlobalEvent.CASTING_MAP_SUREPICK, gradeData.castingMapId);
                    break;
            }
            GameObject.Destroy(gameObject);
        }

        /// <summary>
        /// Pressing the tab that is already active does nothing. Only the "tit" group changes tabs.
        /// For example, pressing index 0 sets `_typeIndex` to 1, and that value is then passed to
        /// `GetFaBaoIdList`.
        /// </summary>
        protected override void pressGroupHandler(string key, int index)
        {
            if (_typeIndex == index + 1)
            {
                return;
            }
            if (key == "tit")
            {
                _typeIndex = index + 1;
                UpdateMapCasting();
            }
        }

        private void updateUI()
        {
            if (itemVO != null)
            {
                // The effect label is first reset to the description, and nonzero int attributes
                // are then appended one per line. Because of the reset, picking again does not
                // pile up old lines. Values that are null or not int are skipped.
                objDic["obj_map_name"].GetComponent<UILabel>().text = itemVO.name;
                objDic["obj_xioaguo_lab"].GetComponent<UILabel>().text = itemVO.des;
                List<string> atrrStr = new List<string>();
                foreach (KeyValuePair<object, object> kvp in itemVO.fightData.getAttrDic())
                {
                    if (kvp.Value != null && kvp.Value.GetType() == typeof(int))
                    {
                        int value = (int)kvp.Value;
                        if (value != 0)
                        {
                            Debug.Log("Key = " + kvp.Key + ", Value = " + kvp.Value);
                            atrrStr.Add(GetAttributesNameZh.getNameZh(kvp.Key.ToString()) + (value >= 0 ? value.ToString() : value.ToString()));
                        }
                    }
                }
                for (int i = 0; i < atrrStr.Count; i++)
                {
                    Debug.Log("atrrStr的长度" + atrrStr.Count);
                    objDic["obj_xioaguo_lab"].GetComponent<UILabel>().text += atrrStr[i] + "\n";
                }

            }

        }

        /// <summary>
        /// Existing grid children are destroyed first so that switching tabs does not stack
        /// entries. A `castingType` other than 5 or 6 leaves `Maptype` at its previous value (0
        /// before any match), and then neither branch adds items.
        /// </summary>
        public void UpdateMapCasting()
        {
            Transform parent = objDic["obj_grid_grade"].transform;
            NGUITools.DestroyChildren(parent);
            switch (posData.castingType)
            {
                case 5:
                    Maptype = 600;
                    break;
                case 6:
                    Maptype = 700;
                    break;
            }
            List<ItemVO> mapList = _newItemService.GetItemByType(Maptype, -1, "-10000");
            if (Maptype == 600)
            {
                List<int> haveFabaoList = _newItemService.GetFaBaoIdList(_typeIndex);
                Debug.Log("共有几个蓝图" + mapList.Count + "共有几个法宝" + haveFabaoList.Count);
                for (int i = 0; i < mapList.Count; i++)
                {
                    ItemVO itemvo = mapList[i];
                    // Fabao config is looked up by the blueprint's `childType`, while fulu config
                    // (below) is keyed by `itemId`.
                    FabaoVO item = configModel.FabaoVODic[itemvo.childType];
                    if (!haveFabaoList.Contains(item.item_id))//蓝图是道具表 法宝是法宝表
                    {
                        CastingGradeData mapdata = new CastingGradeData();
                        mapdata.itemVo = itemvo;
                        mapdata.type = 1;
                        // An entry is flagged with a tip when its required build level is above
                        // the casting level. For example, `build_lv` 5 with `castingModel.lv` 3
                        // gives `isTip` true and passes `build_lv` 5 along.
                        if (item.build_lv>castingModel.lv)
                        {
                            mapdata.isTip = true;
                            mapdata.build_lv = item.build_lv;
                        }
                        else
                        {
                            mapdata.isTip = false;
                        }
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/CastingMapListItem", parent, CastingGradeItem.NAME, mapdata));
                    }
                }
            }
            if (Maptype == 700)
            {
                // Fulu blueprints have no ownership filter: every listed item gets an entry, with
                // type 2.
                for (int i = 0; i < mapList.Count; i++)
                {
                    ItemVO itemvo = mapList[i];
                    FuluVO fuluvo = configModel.FuluVODic[itemvo.itemId];
                    CastingGradeData mapdata = new CastingGradeData();
                    mapdata.itemVo = itemvo;
                    mapdata.type = 2;
                    if (fuluvo.build_lv > castingModel.lv)
                    {
                        mapdata.isTip = true;
                        mapdata.build_lv = fuluvo.build_lv;
                    }
                    else
                    {
                        mapdata.isTip = false;
                    }
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/CastingMapListItem", parent, CastingGradeItem.NAME, mapdata));
                }
            }
            // The grid is laid out again after all create requests have been dispatched.
            parent.GetComponent<UIGrid>().Reposition();
        }
    }
}
