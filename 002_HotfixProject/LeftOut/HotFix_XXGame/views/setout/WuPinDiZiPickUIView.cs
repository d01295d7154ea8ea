/*
 * Popup for choosing a team member to receive an item from the backpack. Init reads the team from
 * SetOutModel and the item details from data, then spawns one selectable entry per member. When
 * the BACKPACK_SEND_ITEMTO_ROLE event picks a member, sxChang compares that member's current
 * same-type gear with the item. Confirming swaps ownership between the two items, raises refresh
 * events and destroys the popup; clicking the mask closes it without changes.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views.ActivityUI;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.setout
{
    public class WuPinDiZiPickUIView : MVCSView
    {
        public static string NAME = "WuPinDiZiPickUIView";
        /// <summary>
        /// 队伍弟子
        /// </summary>
        public List<RoleVO> roleVOs;
        //选择弟子
        public RoleVO roleVO;
        SetOutModel setOutModel;
        public BackpackDetaicLComeType iData;   //传入的物品信息
        GameModel gameModel;
        /// <summary>
        /// Owner id of the incoming item when the popup opened; the replaced item is given this
        /// owner, so the two items swap holders.
        /// </summary>
        private int _owner;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<WuPinDiZiPickUIView>();
        }

        public override void init()
        {
            setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
            gameModel = getModel(GameModel.NAME) as GameModel;
            roleVOs = setOutModel.GetRoleVOs();
            // The "as" cast yields null for any other payload type, and the next line would then
            // throw.
            iData = data as BackpackDetaicLComeType;
            _owner = iData.itemVO.owner;
            // sxChang does nothing until roleVO has been set.
            updateUI();
            sxChang();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = closeHandler;
            UIEventListener.Get(objDic["obj_btn_END"]).onClick = OnEndHandler;
            // Added here and removed in OnRemove; these two calls must stay paired.
            addEventListener(GlobalEvent.BACKPACK_SEND_ITEMTO_ROLE, roleHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.BACKPACK_SEND_ITEMTO_ROLE, roleHandler);
        }

        public override int depth()
        {
            return 25;
        }

        void roleHandler(GEvent gEvent)
        {
            // The event payload is cast directly, so anything other than a RoleVO throws.
            roleVO = (RoleVO)gEvent.data;
            sxChang();
        }

        void closeHandler(GameObject btn)
        {
            UnityEngine.Object.Destroy(gameObject);
        }

        void OnEndHandler(GameObject btn)
        {
            // Confirming before a member is chosen does nothing.
            if (roleVO == null)
            {
                return;
            }
            if (!gameModel.judgeRoleCanDoOthers(roleVO))
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "弟子状态无法穿戴装备");
                return;
            }
            // Only type 2 is handled; any other type returns early, leaving the popup open and
            // ownership unchanged.
            switch (iData.type)
            {
                case 2:
                    // Only the first matching item is handed back, because of the break. Example:
                    // the item is owned by 7 and the chosen member 12 holds a same-type item; that
                    // item becomes owner 7 and the incoming item becomes owner 12.
                    foreach (KeyValuePair<int, ItemVO> pair in gameModel.itemVODic)
                    {
                        if (pair.Value != null && roleVO != null && pair.Value.owner == roleVO.dbId && gameModel.getEquipType(pair.Value) == gameModel.getEquipType(iData.itemVO))
                        {
                            pair.Value.owner = _owner;
                            dispatchEvent(GlobalEvent.BACKPACK_ADD_ITEM, pair.Value);
                            break;
                        }
                    }
                    iData.itemVO.owner = roleVO.dbId;
                    break;
                default:
                    return;
            }
            // Refresh events are raised before the popup is destroyed.
            dispatchEvent(GlobalEvent.BACKPACK_UPDATE_MESSAGE, iData.itemVO);
            dispatchEvent(GlobalEvent.REFRESH_MAPBAG1);
            Debug.Log("确认装备上");
            UnityEngine.Object.Destroy(gameObject);
        }


        void updateUI()
        {
            Transform grid = objDic[ "obj_grid_role" ].transform;
            for (int i = 0; i < roleVOs.Count; i++)
            {
                CangkuRolesData crd = new CangkuRolesData();
                crd.role = roleVOs[i];
                // Each entry receives its member as data; Reposition then lays out the grid.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/BackpackRoleSelectItem", grid, BackpackRoleSelectItem.NAME, roleVOs[i], false, 1f, new Vector3()));
            }
            grid.GetComponent<UIGrid>().Reposition();
        }




        void sxChang()
        {
            if (roleVO ==null)
            {
                return;
            }

            // Clearing matters for the left label, which is set again only when the member has
            // matching gear.
            objDic[ "obj_shuxing_arr" ].GetComponent<UILabel>().text = "";
            objDic[ "obj_shuxing_arr1" ].GetComponent<UILabel>().text = "";
            List<string> ss = new List<string>();
            List<string> ss1 = new List<string>();
            string s = "";
            string s1 = "";
            string s2 = "";
            // Collects attributes from every item the member owns with the same equip type.
            // Nonzero int values are listed, with "+" added for positives; negatives already carry
            // "-", so 5 gives "name+5" and -3 gives "name-3".
            foreach ( KeyValuePair<int,ItemVO> pair in gameModel.itemVODic )
            {
                if ( pair.Value != null && roleVO != null &&  pair.Value.owner == roleVO.dbId && gameModel.getEquipType(pair.Value)  == gameModel.getEquipType(iData.itemVO))
                {
                    foreach ( KeyValuePair<object,object> pair1 in pair.Value.fightData.getAttrDic() )
                    {
                        if (pair1.Value.GetType() == typeof(int))
                        {
                            int docont = (int)pair1.Value;
                            if (docont != 0)
                            {
                                if (docont > 0)
                                {
                                    ss.Add(GetAttributesNameZh.getNameZh(pair1.Key.ToString()) + "+" + docont);
                                }
                                else
                                {
                                    ss.Add(GetAttributesNameZh.getNameZh(pair1.Key.ToString()) + docont);
                                } 
                            }
                        }
                    }
                    
                }
            }
            // Builds the same list for the incoming item.
            foreach ( KeyValuePair<object,object> pair1 in iData.itemVO.fightData.getAttrDic() )
            {
                if (pair1.Value.GetType() == typeof(int))
                {
                    int docont = (int)pair1.Value;
                    if (docont != 0)
                    {
                        if (docont > 0)
                        {
                            ss1.Add(GetAttributesNameZh.getNameZh(pair1.Key.ToString()) + "+" + docont);
                        }
                        else
                        {
                            ss1.Add(GetAttributesNameZh.getNameZh(pair1.Key.ToString()) + docont);
                        }
                    }
                }                
            }
            // Both columns are padded to the longer list with blank lines so their rows line up;
            // for example, with counts 2 and 3, the left text gets a third, empty line.
            int maxs;
            if (ss.Count >= ss1.Count)
            {
                maxs = ss.Count;
            }
            else
            {
                maxs = ss1.Count;
            }
            for (int i = 0; i < maxs; i++)
            {
                s += (i < ss.Count ? ss[i] : "") + "\n";
                s1 += (i < ss1.Count ? ss1[i] : "") + "\n";
                s2 += s + "    " + s1 + "\n";
            }
            // With no matching gear, the left label stays empty and the right label moves to x 0;
            // otherwise it sits at x 118 beside the left label.
            if (ss.Count == 0)
            {
                objDic["obj_shuxing_arr1"].transform.localPosition = new Vector3(0, 58);
            }
            else
            {
                objDic[ "obj_shuxing_arr" ].GetComponent<UILabel>().text = s;
                objDic[ "obj_shuxing_arr1" ].transform.localPosition = new Vector3(118f, 58);
            }
            objDic[ "obj_shuxing_arr1" ].GetComponent<UILabel>().text = s1;
            objDic[ "obj_shuxing_arr1" ].GetComponent<UILabel>().color = new Color(255f,0f,0f);
        }
    }
}
