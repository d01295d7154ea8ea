/*
 * Renders one resource entry as a clickable slot and opens a matching detail popup when it is
 * tapped. init fetches ConfigModel, GameModel and the DDMPResData payload, then fills the slot
 * through initUI, while OnRegister wires the click. The slot is filled from an ItemVO already on
 * the data or, when item is null, by looking up _id in the config table chosen by _type. A click
 * opens its popup by dispatching GlobalEvent.CREAT_GAME_OBJ with a prefab path and a detail
 * payload.
 */
using ILRuntimeMVCS;
using UnityEngine;
using CoolFramework;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using HotFix_XXGame.globals;
using HotFix_XXGame.views.setout;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Payload handed to DDMPResItem through data. When item is set it drives both the display and
    /// the click; _type and _id are read only when item is null.
    /// </summary>
    public class DDMPResData
    {
        public int _type; // 1 功体 2 功法 3 等类型
        public int _id; // id
        /// <summary>
        /// Defaults to 1, which keeps the count label hidden; it must be above 1 for the count to
        /// show.
        /// </summary>
        public int _num = 1; // 数量
        public ItemVO item;
        public RoleVO _roleVo;
    }
    
    public class DDMPResItem : MVCSView
    {
        public static string NAME = "DDMPResItem";
        
        
        private ConfigModel m_configModel;
        private GameModel m_gameModel;
        
        private DDMPResData m_data;
        
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDMPResItem>();
        }
        
        public override void init()
        {
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            
            // init needs data to be a DDMPResData; otherwise m_data is null and the first read of
            // it in initUI throws.
            m_data = data as DDMPResData;
            
            // The models are fetched before initUI because the type 1 to 3 branches read
            // ConfigModel tables and the item branch uses GameModel for the icon.
            initUI();
        }
        
        /// <summary>
        /// Binds the click to the first background found, checked in the order small, big, plain,
        /// little, so only one gets the handler; with none of the four the slot does not respond to
        /// clicks.
        /// </summary>
        public override void OnRegister()
        {
            if (objDic.ContainsKey("obj_itemBg_small"))
            {
                UIEventListener.Get(objDic["obj_itemBg_small"]).onClick = onItemClicked;
            }
            else if (objDic.ContainsKey("obj_itemBg_big"))
            {
                UIEventListener.Get(objDic["obj_itemBg_big"]).onClick = onItemClicked;
            }
            else if (objDic.ContainsKey("obj_itemBg"))
            {
                UIEventListener.Get(objDic["obj_itemBg"]).onClick = onItemClicked;
            }
            else if (objDic.ContainsKey("obj_itemBg_little"))
            {
                UIEventListener.Get(objDic["obj_itemBg_little"]).onClick = onItemClicked;
            }
        }
        
        public override void OnRemove()
        {
        }
        
        public override int depth()
        {
            return -1;
        }
            
        /// <summary>
        /// Picks the popup from item.type: 1000 looks up gtDic by the item's gtId, 1100 looks up
        /// skillDic by its gfId, and any other type gets ItemDescribePop, each opened in See mode
        /// under uiCanvas. Slots built only from _type and _id have no item, so a click on them
        /// just logs an error.
        /// </summary>
        private void onItemClicked(GameObject go)
        {
            if (m_data.item != null)
            {
                switch (m_data.item.type)
                {
                        // 功体
                        case 1000:
                        {
                            GongTiShuDetailData tiShuDetailData = new GongTiShuDetailData
                            {
                                comeType = BackpackItemType.See,
                                itemVO = m_data.item,
                                gt = m_configModel.gtDic[m_data.item.gtId]
                            };
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                                new CreatObjVO("ui_4/dadian/gtgfShu/GongTiShuDetailUI", uiCanvas.transform, GongTiShuDetailUI.NAME, tiShuDetailData));
                        }
                            break;
                        // 功法
                        case 1100:
                        {
                            FajueShuDetailData tiShuDetailData = new FajueShuDetailData
                            {
                                comeType = BackpackItemType.See,
                                itemVO = m_data.item,
                                skill = m_configModel.skillDic[m_data.item.gfId]
                            };
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/gtgfShu/FajueShuDetailUI", 
                                uiCanvas.transform, FajueShuDetailUI.NAME, tiShuDetailData, false));
                        }
                            break;
                        default:
                        {
                            BackpackDetailComeType tiShuDetailData = new BackpackDetailComeType
                            {
                                itemVO = m_data.item,
                                backpackItemType = BackpackItemType.See
                            };
                            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/backpack/ItemDescribePop", 
                                uiCanvas.transform, ItemDescribePop.NAME, tiShuDetailData));
                        }
                            break;
                }
            }
            else
            {
                Debug.LogError("资源item出错，item不应为null");
            }

        }
        
        /// <summary>
        /// The count text is always written but shown only above 1, for example _num 3 shows "3"
        /// and _num 1 hides it; the optional background follows the same rule.
        /// </summary>
        private void initUI()
        {
            objDic["obj_label_num"].GetComponent<UILabel>().text = m_data._num + "";
            
            objDic["obj_label_num"].SetActive(m_data._num > 1);
            
            if (objDic.ContainsKey("obj_label_num_bg"))
            {
                objDic["obj_label_num_bg"].SetActive(m_data._num > 1);
            }
            
            
            // With an item, the icon comes from GameModel.SetIcon keyed by itemId and the name
            // from the item itself.
            if (m_data.item != null)
            {
                m_gameModel.SetIcon(objDic["obj_sp_icon"], m_data.item.itemId);
                
                objDic["obj_label_name"].GetComponent<UILabel>().text = 
                    MyString.subString(m_data.item.name, 0, 4, "...");
                
            }
            else
            {
                // Without an item, _id is a key straight into the table for _type: 1 gtDic, 2
                // skillDic, 3 ItemVODic. Any other _type leaves icon and name as the prefab had
                // them.
                switch (m_data._type)
                {
                        
                        case 1:
                        {
                            gt curGt = m_configModel.gtDic[m_data._id];
                
                            ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_sp_icon"], curGt, false);
                            
                            objDic["obj_label_name"].GetComponent<UILabel>().text = MyString.subString(curGt.name, 0, 4, 
                                "...");
                        }
                        break;
                        
                        case 2:
                        {
                            skill curSkill = m_configModel.skillDic[m_data._id];
                
                            ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_sp_icon"], curSkill, false);
                            
                            objDic["obj_label_name"].GetComponent<UILabel>().text = MyString.subString(curSkill.name, 0, 4, 
                                "...");
                        }
                        break;
                    
                        case 3:
                        {
                            ItemVO curItemVo = m_configModel.ItemVODic[m_data._id];
                
                            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sp_icon"], curItemVo);
                            
                            objDic["obj_label_name"].GetComponent<UILabel>().text = MyString.subString(curItemVo.name, 0, 4, 
                                "...");
                        }
                        break;
                }
            }
        }
    }
}
