/*
 * Renders one row of a ten-draw result. CDCGainUI builds a CDCGainItemData for each drawn item and
 * passes it through CREAT_GAME_OBJ. init reads that object back from data, fetches ConfigModel,
 * and then initUI fills in the row's position, name and skill icon. initUI dereferences the data
 * object and its item without checks, so both must be present when init runs.
 */
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// 十连抽获得道具数据类
    /// </summary>
    public class CDCGainItemData
    {
        /// <summary>
        /// Zero-based position in the draw list; initUI shows it plus one.
        /// </summary>
        public int index;
        /// <summary>
        /// 道具数据类
        /// </summary>
        public ItemVO item;

        /// <summary>
        /// Stores the position and item exactly as passed in; CDCGainUI creates one instance per
        /// drawn card.
        /// </summary>
        public CDCGainItemData(int index, ItemVO item)
        {
            this.index = index;
            this.item = item;
        }
    }

    /// <summary>
    /// Item
    /// </summary>
    public class CDCGainItem : MVCSView
    {
        public static string NAME = "CDCGainItem";

        private ConfigModel _configModel;

        private CDCGainItemData _cdcGainItemData;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<CDCGainItem>();
        }

        public override void init()
        {
            _configModel = this.getModel(ConfigModel.NAME) as ConfigModel;

            _cdcGainItemData = this.data as CDCGainItemData;

            initUI();
        }

        public override void OnRegister()
        {
            
        }

        public override void OnRemove()
        {
            
        }

        public override int depth()
        {
            return 65;
        }

        /// <summary>
        /// 初始化UI
        /// </summary>
        private void initUI()
        {
            // The int addition runs before the string concatenation, so index 0 displays "1" and
            // index 9 displays "10".
            objDic["obj_label_num"].GetComponent<UILabel>().text = _cdcGainItemData.index + 1 + "";

            objDic["obj_label_name"].GetComponent<UILabel>().text = _cdcGainItemData.item.name;

            // The item's gfId selects the skill config entry whose icon is drawn into obj_sp_icon.
            skill skl = _configModel.skillDic[_cdcGainItemData.item.gfId];
            ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_sp_icon"], skl, false);
        }
    }
}
