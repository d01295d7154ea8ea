/*
 * Lists owned items a role can still learn, of the type given in DDxiuxiUIData, as DDxiuxiItem
 * entries under obj_grid with the highest lv first; type 1000 reads GtItemVos and any other type
 * reads GfItemVos. updateUI rebuilds the grid in init and on each DD_LEARDED_GTGF_NOTICE, and
 * stores the first entry's button in tempTran for guide events keyed by numeric ids. Closing
 * destroys the view, clears the role's red points by type and broadcasts refresh events. OnRemove
 * removes the listeners added in OnRegister, with the same handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class DDxiuxiUIData
    {
        public RoleVO roleVO;
        public int type;
    }

    public class DDxiuxiUI : MVCSView
    {
        public static string NAME = "DDxiuxiUI";
        private GameModel m_gameModel;
        private ConfigModel m_configModel;
        private NewItemModel _newItemModel;
        private DDxiuxiUIData gtGfSelectUIData;
        private NewRoleService _newRoleService;
        private Transform parent;
        private RedPointService _redPointService;
        /// <summary>
        /// Target for guide 29012; stays null until updateUI finds at least one entry, and keeps
        /// its last value after a rebuild that finds none.
        /// </summary>
        private Transform tempTran;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDxiuxiUI>();
        }
        //初始化数据显示及事件加载。
        public override void init()
        {
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _newItemModel = getModel(NewItemModel.NAME) as NewItemModel;
            gtGfSelectUIData = data as DDxiuxiUIData;
            _redPointService = getService(RedPointService.NAME) as RedPointService;
            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            parent = objDic["obj_grid"].transform;
            updateUI();
            // Sent after updateUI so that tempTran can already point at the first entry; it is
            // null if the list is empty.
            dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29012, tempTran));
        }
        //初始化事件监听
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            addEventListener(GlobalEvent.DD_LEARDED_GTGF_NOTICE, learnedHandler);
            addEventListener(GlobalEvent.FaJueShu_Close_XSYD, FaJueShuCloseHandler);
            addEventListener(GlobalEvent.ConfirmCloseXSYD, FaJueShuCloseHandler);
        }

        private void FaJueShuCloseHandler(GEvent obj)
        {
            // Resends guide 29012 after either close event, but only once a target exists.
            if(tempTran != null)
            {
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29012, tempTran));
            }
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.DD_LEARDED_GTGF_NOTICE, learnedHandler);
            removeEventListener(GlobalEvent.FaJueShu_Close_XSYD, FaJueShuCloseHandler);
            removeEventListener(GlobalEvent.ConfirmCloseXSYD, FaJueShuCloseHandler);
        }

        public override int depth()
        {
            return UIDepth.INDEX_50;
        }

        private void onClose(GameObject btn)
        {
            GameObject.Destroy(gameObject);
            dispatchEvent(GlobalEvent.DDxiuxiClose);

            // Type 1000 passes true and 1100 passes false; other types skip the red-point removal.
            if (gtGfSelectUIData.type == 1000)
            {
                this._redPointService.RemoveRedPointGtFalse(gtGfSelectUIData.roleVO, true);
            }
            else if (gtGfSelectUIData.type == 1100)
            {
                this._redPointService.RemoveRedPointGtFalse(gtGfSelectUIData.roleVO, false);
            }

            dispatchEvent(GlobalEvent.DD_ROLEDETAIL_CHANGE_STATUS );

            dispatchEvent(GlobalEvent.REFRESH_RED_POINT_ROLE_DETAIL);
            dispatchEvent(GlobalEvent.REFRESH_RED_POINT);
        }

        private void learnedHandler(GEvent gEvent)
        {
            updateUI();
        }

        private void updateUI()
        {
            // Clears the old entries before refilling, so each call reflects the current item
            // state.
            NGUITools.DestroyChildren(parent);
            List<ItemVO> arr = new List<ItemVO>();
            if (gtGfSelectUIData.type == 1000)//gt
            {
                foreach (var kv in _newItemModel.GtItemVos)
                {
                    var itemVo = kv.Value;
                    // An item is kept when num is above zero, Owner is "-10000", type matches the
                    // requested type and gtId is not in the role's learnGtList.
                    if (itemVo.num > 0 && itemVo.Owner == "-10000" && itemVo.type == gtGfSelectUIData.type && hasLearnedGt(gtGfSelectUIData.roleVO,itemVo.gtId) == false)
                    {
                        //加可学习的
                        //道具数量大于0,归属者为-10000，类型，与选中的一样,并且弟子未修炼，则可被弟子学习
                        arr.Add(itemVo);
                    }
                }
            }
            else//gf
            {
                foreach (var kv in _newItemModel.GfItemVos)
                {
                    var itemVo = kv.Value;
                    if (itemVo.num > 0 && itemVo.Owner == "-10000" && itemVo.type == gtGfSelectUIData.type && _newRoleService.HasLearnedGf(gtGfSelectUIData.roleVO, itemVo.gfId) == false)
                    {
                        arr.Add(itemVo);
                    }
                }
            }
            // Descending lv, so a lv 3 item lists before a lv 1 item; List.Sort does not keep the
            // order of items with equal lv.
            arr.Sort((ItemVO x, ItemVO y) =>
            {
                return -x.lv.CompareTo(y.lv);
            });

            for (int i = 0; i < arr.Count; i++)
            {
                DDxiuxiItemData itemData = new DDxiuxiItemData();
                itemData.itemVo = arr[i];
                itemData.roleVo = gtGfSelectUIData.roleVO;

                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/roleDetail/DDxiuxiItem", parent, DDxiuxiItem.NAME, itemData));
            }
            parent.GetComponent<UIGrid>().Reposition();
            // With entries present, guides 29004 and 29009 are removed, and 29005 and 29010 are
            // pointed at the first child's obj_itemBg_little.
            if (parent.childCount > 0)
            {
                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29004);
                dispatchEvent(GlobalEvent.REMOVE_XSYD_UI, 29009);
                tempTran = parent.GetChild(0).transform.Find("obj_itemBg_little");
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29005, tempTran));
                dispatchEvent(GlobalEvent.XSYD, new XSYDDataVO(29010, tempTran));
            }
        }

    
        /// <summary>
        /// Linear scan of learnGtList, matching Key against gtId; the other branch uses
        /// NewRoleService.HasLearnedGf instead.
        /// </summary>
        private bool hasLearnedGt(RoleVO roleVo, int gtId)
        {
            foreach (var gt in roleVo.learnGtList)
            {
                if (gt.Key == gtId)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
