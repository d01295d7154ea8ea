/*
 * Shows one required material (its icon, the owned count, its description, and its name tinted by
 * item level) and reacts to a tap by either opening the item-source popup or confirming the
 * choice. init must run before any click: it reads the CastXpItemData passed in as view data and
 * fetches ConfigModel and NewItemService, which both InitUI and OnSelected read. CastXpItemPopUI
 * creates this view with that data. A confirm is broadcast as CASTING_XPITEM_SURE and not handled
 * here.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.views
{
    public class CastXpItem : MVCSView
    {
        public static string NAME = "CastXpItem";

        CastXpItemData _xpItemData;

        ConfigModel _configModel;

        NewItemService _newItemService;


        public override void addComponent(GameObject view)
        {
            view.AddComponent<CastXpItem>();
        }

        public override void init()
        {
            _xpItemData = this.data as CastXpItemData;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _newItemService = getService(NewItemService.NAME) as NewItemService;

            InitUI();
        }

        public override int depth()
        {
            return 31;
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_itemBg_little"]).onClick = OnSelected;
        }
        public override void OnRemove()
        {

        }

        /// <summary>
        /// The branch is chosen by comparing the needed count with the owned count. Needing 3 while
        /// owning 1 gives 3 &gt; 1, so the source popup is tried. Owning 3 gives 3 &gt; 3, which is
        /// false, so the confirm event goes out instead.
        /// </summary>
        void OnSelected(GameObject btn)
        {
            //是否能跳到道具来源界面
            if (_xpItemData.needItemCount > _newItemService.GetCountByItemId(_xpItemData.needItemId))
            {
                //到达体力不做处理
                if (_xpItemData.needItemId == 2) { return; }

                // The item must also have an entry in ItemFromCfgDic. Without one, only a debug
                // line is printed and nothing opens.
                var tItemVO = _configModel.ItemVODic[_xpItemData.needItemId];
                //也不是备注构成列表的道具，就是策划不想显示所有东西
                if (!_configModel.ItemFromCfgDic.ContainsKey(tItemVO.itemId))
                {
                    unitls.DebugTest.Print(string.Format("道具来源表里没有{0}{1}", tItemVO.name, tItemVO.itemId));
                    return;
                }

                ItemFromData itemFromData = new ItemFromData();
                itemFromData.m_itemVO = tItemVO;
                itemFromData.fromID = _configModel.ItemFromCfgDic[tItemVO.itemId].fromIDs;
                //fromID为空或者fromID里只有一个值，并且值为0，都是外部道具
                if (itemFromData.fromID == null || (itemFromData.fromID.Length == 1 && itemFromData.fromID[0] == 0))
                {
                    unitls.DebugTest.Print(string.Format("道具来源表里没有{0}{1}", tItemVO.name, tItemVO.itemId));
                    return;
                }

                // Reaching this line means the item has at least one usable source id. The popup
                // is parented to the UI canvas, not to this item.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, itemFromData));
            }
            else
            {
                Debug.Log("发送选配材料");

                dispatchEvent(GlobalEvent.CASTING_XPITEM_SURE);
            }
        }


        public void InitUI()
        {
            var itemVO = _configModel.ItemVODic[_xpItemData.needItemId];
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon"], itemVO);

            var lab_num = objDic["obj_num"].GetComponent<UILabel>();
            // The label shows only the owned count. The needed count is used only in OnSelected.
            int haveCount = _newItemService.GetCountByItemId(_xpItemData.needItemId);
            lab_num.text = haveCount.ToString();

            objDic["obj_des"].GetComponent<UILabel>().text = itemVO.des;
            objDic["obj_name"].GetComponent<UILabel>().text = itemVO.name;

            Color color = Color.white;
            // Levels 1 to 5 each get their own tint, and any other level keeps white.
            switch (itemVO.lv)
            {
                case 1:
                    ColorUtility.TryParseHtmlString("#f3d49b", out color);
                    break;
                case 2:
                    ColorUtility.TryParseHtmlString("#ff9cf5", out color);
                    break;
                case 3:
                    ColorUtility.TryParseHtmlString("#81ffc8", out color);
                    break;
                case 4:
                    ColorUtility.TryParseHtmlString("#ffd87b", out color);
                    break;
                case 5:
                    ColorUtility.TryParseHtmlString("#81d7ff", out color);
                    break;
            }
            objDic["obj_name"].GetComponent<UILabel>().color = color;
        }
    }
    /// <summary>
    /// Passed as view data into CastXpItem. The id keys ConfigModel.ItemVODic and NewItemService
    /// lookups, and the count is compared with the owned count on tap.
    /// </summary>
    public class CastXpItemData
    {
        /// <summary>
        /// 道具Id
        /// </summary>
        public int needItemId;
        /// <summary>
        /// 道具数量
        /// </summary>
        public int needItemCount;
    }
}
