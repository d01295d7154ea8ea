/*
 * Shows one material that an alchemy recipe needs: its icon, a background chosen by item level,
 * and a held/required count that scales with the craft multiplier. init reads a DanfangNeedData
 * from the view's data and draws the row with the multiplier at 0. Each LIANZHINUM_CHANGE event
 * with a nonzero value sets the multiplier and redraws the count. Clicking the background opens
 * the item-source popup when the item has sources configured.
 */
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class liandanNeedItem : MVCSView
    {
        public static string NAME = "liandanNeedItem";

        DanfangNeedData danfangData;

        ConfigModel configModel;
        public int needNum;
        int bei;//炼制倍比
        public override void addComponent(GameObject view)
        {
            view.AddComponent<liandanNeedItem>();
        }

        public override void init()
        {
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            gameObject.transform.localPosition = Vector3.zero;
            danfangData = data as DanfangNeedData;
            // With bei at 0, the first draw shows a required amount of 0 until the first
            // multiplier event arrives.
            bei = 0;
            needNum = danfangData.needNum;
            updateUI();
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_Bg"]).onClick = ItemFromOnClick;
            addEventListener(GlobalEvent.LIANZHINUM_CHANGE, numChangeHandler);
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.LIANZHINUM_CHANGE, numChangeHandler);
        }




        public override int depth()
        {
            return 4;
        }
        void ItemFromOnClick(GameObject btn)
        {
            ItemFromData _fromData = new ItemFromData();
            _fromData.m_itemVO = danfangData.itemVO;
            // Items with no entry in the source table open nothing.
            if (!configModel.ItemFromCfgDic.ContainsKey(_fromData.m_itemVO.itemId))
            {
                return;
            }

            _fromData.fromID = configModel.ItemFromCfgDic[_fromData.m_itemVO.itemId].fromIDs;
            // A null list or a lone 0 means the item has no sources; it is logged and no popup
            // opens.
            if (_fromData.fromID == null || (_fromData.fromID.Length == 1 && _fromData.fromID[0] == 0))
            {
                DebugTest.Print(string.Format("道具来源表里没有{0}{1}", _fromData.m_itemVO.name, _fromData.m_itemVO.itemId));
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, _fromData, false));
        }

        void numChangeHandler(GEvent evt)
        {
            // Zero is ignored, so the count keeps the last nonzero multiplier.
            if ((int)evt.data != 0)
            {
                bei = (int)evt.data;
                // The required total is needNum times bei. For example, needNum 3 with bei 2 needs
                // 6: holding 6 or more uses the 556f54 tag, and holding 5 shows 5/6 in the ff5a39
                // tag.
                if (danfangData.hasNum >= (needNum * bei))
                {
                    objDic["obj_cailiao1"].GetComponent<UILabel>().text = string.Format("[556f54]{0}/{1}[-]", this.danfangData.hasNum, needNum * bei);
                }
                else
                {
                    objDic["obj_cailiao1"].GetComponent<UILabel>().text = string.Format("[ff5a39]{0}/{1}[-]", this.danfangData.hasNum, needNum * bei);
                }
            }


        }


        /// <summary>
        /// 1凡品 2黄品 3玄品 4地品 5天品
        /// </summary>
        void updateUI()
        {
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon"], danfangData.itemVO);
            string bgSpName = "";
            // Item levels 1 to 5 pick the background sprite; any other level falls back to the
            // level-1 sprite.
            switch (danfangData.itemVO.lv)
            {
                case 1:
                    bgSpName = "cailiaodi_fan";
                    break;
                case 2:
                    bgSpName = "cailiaodi_huang";
                    break;
                case 3:
                    bgSpName = "cailiaodi_xuan";
                    break;
                case 4:
                    bgSpName = "cailiaodi_di";
                    break;
                case 5:
                    bgSpName = "cailiaodi_tian";
                    break;
                default:
                    bgSpName = "cailiaodi_fan";
                    break;
            }
            objDic["obj_Bg"].GetComponent<UISprite>().spriteName = bgSpName;
            // This repeats numChangeHandler's check with the current bei, so the count shown at
            // init follows the same color rule.
            if (danfangData.hasNum >= (needNum * bei))
            {
                objDic["obj_cailiao1"].GetComponent<UILabel>().text = string.Format("[556f54]{0}/{1}[-]", this.danfangData.hasNum, needNum * bei);
            }
            else
            {
                objDic["obj_cailiao1"].GetComponent<UILabel>().text = string.Format("[ff5a39]{0}/{1}[-]", this.danfangData.hasNum, needNum * bei);
            }
        }
    }

}
