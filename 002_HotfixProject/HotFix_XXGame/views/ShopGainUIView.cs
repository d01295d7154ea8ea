/*
 * Shows a popup for an item gained from the shop. ShopGainData carries the item ID and count in as
 * the view's data. init looks the item up in ConfigModel.ItemVODic and fills the icon through
 * GameModel.SetIcon, along with the name and count labels. Tapping the mask destroys the popup.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// 获得道具界面传参结构
    /// </summary>
    public class ShopGainData
    {
        public int itemID;
        public int count;
    }

    /// <summary>
    /// 获得道具界面
    /// </summary>
    public class ShopGainUIView : MVCSView
    {
        public static string NAME = "ShopGainUIView";

        ConfigModel m_configModel;
        GameModel m_gameModel;
        ShopGainData m_data;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<ShopGainUIView>();
        }

        public override void init()
        {
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            m_data = data as ShopGainData;

            initUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
        }

        public override void OnRemove()
        {
        }

        public override int depth()
        {
            return 60;
        }


        private void onClose(GameObject btn)
        {
            GameObject.Destroy(this.gameObject);
        }


        private void initUI()
        {
            // The dictionary indexer throws if itemID has no configured entry, so the caller must
            // pass a known ID.
            var itemVo = m_configModel.ItemVODic[m_data.itemID];
            
            m_gameModel.SetIcon(objDic["obj_sp_icon"], itemVo.itemId);
            objDic["obj_label_name"].GetComponent<UILabel>().text = itemVo.name;
            objDic["obj_label_num"].GetComponent<UILabel>().text = m_data.count+"";
        }
    }
}
