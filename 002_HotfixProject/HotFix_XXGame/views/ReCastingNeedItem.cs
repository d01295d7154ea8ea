/*
 * Shows one material slot in a re-casting cost list. init reads the ReCastingNeedData handed in as
 * data, draws the item icon from ConfigModel.ItemVODic, and fills a label with the needed and held
 * amounts. OnRegister wires the icon so that a click can open the item-source popup.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class ReCastingNeedItem : MVCSView
    {
        public static string NAME = "ReCastingNeedItem";
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<ReCastingNeedItem>();
        }
        private ConfigModel configModel;
        private ReCastingNeedData itemData;
        public override void init()
        {
            // In this document the recast panel's updateNeedProps builds one ReCastingNeedData per
            // material and passes it in through CreatObjVO.
            itemData = data as ReCastingNeedData;
            Debug.Log("重铸材料ID：" + itemData.itemId);
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sprite_icon"], configModel.ItemVODic[itemData.itemId]);
            // The label puts the required amount first and the held amount after the slash, each
            // formatted by IntNumToStringNum.GetStringNum.
            objDic["obj_cailiao_numLab"].GetComponent<UILabel>().text = IntNumToStringNum.GetStringNum(itemData.itemNum) + "/" + IntNumToStringNum.GetStringNum(itemData.hasItemNum);
            // The test is strictly greater than, so holding exactly the needed amount gets the
            // same colour as holding more.
            if(itemData.itemNum > itemData.hasItemNum)
            {
                objDic["obj_cailiao_numLab"].GetComponent<UILabel>().color = new Color(1, 0.3529412f, 0.22352941f);
            }
            else
            {
                objDic["obj_cailiao_numLab"].GetComponent<UILabel>().color = new Color(1, 0.52941176f, 0.77647059f);
            }
           
            
        }
        public override void OnRegister()
        {         
            UIEventListener.Get(objDic["obj_sprite_icon"]).onClick = itemFromTo;
        }
        public override void OnRemove()
        {          
        }

        public override int depth()
        {
            return 17;
        }

        private void itemFromTo(GameObject btn)
        {
            // Item id 2 never opens the source popup; only a debug log is written.
            if(itemData.itemId == 2)
            {
                Debug.Log("灵石不谈获取弹窗");
                return;
            }
            ItemFromData dataa = new ItemFromData();
            dataa.m_itemVO = configModel.ItemVODic[itemData.itemId];
            // The source lookup is keyed by the item VO's own itemId, so a missing ItemFromCfgDic
            // entry throws here before the null check below runs.
            dataa.fromID = configModel.ItemFromCfgDic[dataa.m_itemVO.itemId].fromIDs;
            // An absent array and an array holding only 0 are both treated as having no source, so
            // no popup is created and only a debug line is printed.
            if (dataa.fromID == null || (dataa.fromID.Length == 1 && dataa.fromID[0] == 0))
            {
                DebugTest.Print(string.Format("道具来源表里没有{0}{1}", dataa.m_itemVO.name, dataa.m_itemVO.itemId));
            }
            else
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, dataa));
            }
        }
    }
}
