/*
 * Shows one selectable elixir cell in a picker grid, keyed by the item id passed in as its data.
 * On init it works out whether the item is unlocked by finding an alchemy recipe that makes it. It
 * takes the owned item entry if one exists and falls back to the config entry otherwise. Then it
 * draws the icon, name and count, or a grayed look. Clicking the icon broadcasts MAP_DANYAO_SELECT
 * with this id, and every cell listening to that event shows its selection sprite only when the id
 * matches its own.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class MapDanyaoItem : MVCSView
    {
        /// <summary>
        /// Key that the popup passes in CreatObjVO to create this view.
        /// </summary>
        public static string NAME = "MapDanyaoItem";
        
        int _dyid;
        ItemVO itemVO;
        private EatElixirService eatElixirService;
        private FightReadyModel fightReadyModel;
        private GameModel gameModel;
        private ConfigModel configModel;
        private bool _isUnlock;
        private NewItemService _newItemService;
        
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapDanyaoItem>();
        }

        public override void init()
        {
            eatElixirService = getService(EatElixirService.NAME) as EatElixirService;
            _newItemService = getService(NewItemService.NAME) as NewItemService;
            gameModel = getModel(GameModel.NAME) as GameModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            fightReadyModel = getModel(FightReadyModel.NAME) as FightReadyModel;

            // The data must be a boxed int item id, or the cast throws.
            _dyid = (int) data;
            // Computed before updateUI, which reads it to decide between count display and gray.
            _isUnlock = GetOpenDanfang(_dyid);
            // An owned entry is preferred so that num shows the inventory count. The config
            // fallback uses the ItemVODic indexer, which throws if the id is absent.
            var tmpVO = _newItemService.GetFirstItemVoByItemId(_dyid, "-10000");
            if (tmpVO != null)
                itemVO = tmpVO;
            else 
                itemVO = configModel.ItemVODic[_dyid];
            updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_danyao_Icon"]).onClick = OnPick;
            addEventListener(GlobalEvent.MAP_DANYAO_SELECT,SelectHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.MAP_DANYAO_SELECT,SelectHandler);
        }

        public override int depth()
        {
            return 25;
        }

        /// <summary>
        /// Every cell receives every selection event. For example, when 301003 is selected, only
        /// the cell whose _dyid is 301003 turns its highlight on, and all others turn it off.
        /// </summary>
        private void SelectHandler(GEvent evt)
        {
            objDic["obj_sprite_selected"].SetActive((int) evt.data == _dyid);
        }

        private void OnPick(GameObject btn)
        {
            dispatchEvent(GlobalEvent.MAP_DANYAO_SELECT,_dyid);
        }

        private void updateUI()
        {
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_danyao_Icon"],itemVO);
            objDic["obj_label_name"].GetComponent<UILabel>().text = itemVO.name;
            
            // A locked item or a zero count hides the count background and grays the cell. The
            // early return skips writing the count label.
            if (!_isUnlock || itemVO.num==0)
            {
                objDic["obj_count_bg"].SetActive(false);
                SetGray(true);
                return;
            }
            objDic["obj_count_bg"].SetActive(true);
            objDic["obj_label_count"].GetComponent<UILabel>().text = string.Format("{0}", itemVO.num);
        }

        private void SetGray(bool isGray)
        {
            if (isGray)
            {
                // One new material is shared by the icon and the small background for this call.
                var material=new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_danyao_Icon"].GetComponent<UISprite>().material = material;
                objDic["obj_itemBg_little"].GetComponent<UISprite>().material = material;
                Color tmpColor=Color.gray;
                ColorUtility.TryParseHtmlString("#d7d7d7", out tmpColor);
                objDic["obj_label_name"].GetComponent<UILabel>().color = tmpColor;
                return;
            }
            objDic["obj_danyao_Icon"].GetComponent<UISprite>().material = null;
            objDic["obj_itemBg_little"].GetComponent<UISprite>().material = null;
            objDic["obj_label_name"].GetComponent<UILabel>().material = null;
        }

        /// <summary>
        /// Scans the alchemy configs for one whose item_id matches and whose key has an entry in
        /// openAlchemyDic, and returns that entry's open flag. A matching recipe with no open entry
        /// is skipped, and no match returns false.
        /// </summary>
        private bool GetOpenDanfang(int itemId)
        {
            AlchemyModel tmpModel = getModel(AlchemyModel.NAME) as AlchemyModel;
            foreach (var key in configModel.AlchemysVODic.Keys)
            {
                var curVo = configModel.AlchemysVODic[key];
                var curItem = curVo.item_id;
                if (curItem == itemId && tmpModel.openAlchemyDic.ContainsKey(key))
                {
                    return tmpModel.openAlchemyDic[key];
                }
            }

            return false;
        }
    }
}
