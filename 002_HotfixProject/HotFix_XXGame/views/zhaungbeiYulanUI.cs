/*
 * Shows an equipment preview panel for the list passed in as view data. InitUi asks for one
 * ZhuangbeiYulanItem per entry under the grid, picks the first unlocked entry, fills its name,
 * description and attribute labels, and one frame later broadcasts YULAN_ITEM_PICK with it. Later
 * YULAN_ITEM_PICK events carrying a different itemId replace the current item and refresh the
 * labels. Attribute lines are split into two numbered label groups, and the counts from the
 * previous fill are kept so leftover labels can be cleared.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class zhaungbeiYulanUI : MVCSView
    {
        public static string NAME = "zhaungbeiYulanUI";

        public List<ZhuangbeiYulanData> yulanList;

        GameModel gameModel;

        NewItemModel _newItemModel;

        ItemVO itemVO;

        int lastGaoJiCount;

        int lastChuJiCount;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<zhaungbeiYulanUI>();

        }

        public override void init()
        {
            gameModel = getModel(GameModel.NAME) as GameModel;
            _newItemModel = getModel(NewItemModel.NAME) as NewItemModel;
            // The view data is expected to be a List of ZhuangbeiYulanData; InitUi reads its Count
            // straight away.
            yulanList = data as List<ZhuangbeiYulanData>;
            InitUi();
        }

        public override void OnRegister()
        {
            // Both the button and the background mask close the panel by destroying its
            // GameObject.
            UIEventListener.Get(objDic["obj_btn"]).onClick = CloseHandler;
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = CloseHandler;
            // Registered here and removed in OnRemove, so picks are only handled while the view is
            // registered.
            addEventListener(GlobalEvent.YULAN_ITEM_PICK, updateUiHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.YULAN_ITEM_PICK, updateUiHandler);
        }

        public override int depth() { return 50; }
        /// 关闭
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="go">go</param>
        private void CloseHandler(GameObject go)
        {
            Destroy(gameObject);
        }

        /// 更新ui
        /// <summary>
        /// 更新ui
        /// </summary>
        private void updateUiHandler(GEvent  obj)
        {
            if (obj == null) { return; }
            var item = obj.data as ItemVO;
            // The deferred pick sent by CurItem also arrives here; its itemId matches the current
            // item, so the labels are not rebuilt a second time.
            if (itemVO.itemId == item.itemId)
            {
                return;
            }
            itemVO = item;
            updateUi();
        }
        /// Ui界面初始化
        /// <summary>
        /// Ui界面初始化
        /// </summary>
        private void InitUi()
        {
            for (int i = 0; i < yulanList.Count; i++)
            {
                // Each entry is handed to a creation request targeting the grid's transform rather
                // than being instantiated here.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/ZhuangbeiYulanItem", objDic["obj_grid"].transform, ZhuangbeiYulanItem.NAME, yulanList[i]));
            }
            
            // Reposition lays out the grid's children after the creation requests.
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();

            if (yulanList.Count > 0)
            {
                // Only an unlocked entry becomes the initial selection; if none is unlocked, the
                // labels keep their prefab text and no pick is dispatched.
                var tempItem = yulanList.FirstOrDefault(q => q.isUnclock);
                if (tempItem != null)
                {
                    itemVO = tempItem.itemVO;
                    objDic["obj_name"].GetComponent<UILabel>().text = itemVO.name;
                    objDic["obj_des"].GetComponent<UILabel>().text = itemVO.des;
                    GetShuxingList(itemVO);
                    DoStartCoroutine(CurItem());
                }
            }
        }

        IEnumerator CurItem()
        {
            // Yielding 0 delays the dispatch until a later frame, after InitUi has returned.
            yield return 0;
            if (itemVO != null)
            {
                dispatchEvent(GlobalEvent.YULAN_ITEM_PICK, itemVO);
            }
        }

        /// 刷新Ui
        /// <summary>
        /// 刷新Ui
        /// </summary>
        private void updateUi()
        {
            objDic["obj_name"].GetComponent<UILabel>().text = itemVO.name;
            objDic["obj_des"].GetComponent<UILabel>().text = itemVO.des;
            GetShuxingList(itemVO);
        }

        /// 装备属性值
        /// <summary>
        /// 装备属性值
        /// </summary>
        /// <param name="item">道具</param>
        public void GetShuxingList(ItemVO item)
        {
            List<string> ChuJiList = new List<string>();
            List<string> GaoJiList = new List<string>();

            // The attribute lines come from the current itemVO field, through the fight data
            // returned by RandomItemFightData.
            FightDataVO fightDataVO = _newItemModel.RandomItemFightData(itemVO, false, true);
            Dictionary<object, object> attrDic = fightDataVO.getAttrDic();
            foreach (KeyValuePair<object, object> kvp in attrDic)
            {
                if (kvp.Value == null) continue;
                // Only int values greater than zero become lines; nulls, other types, zero and
                // negative values are skipped.
                if (kvp.Value.GetType() != typeof(int)) continue;

                int value = (int)kvp.Value;
                if (value <= 0) continue;

                UnityEngine.Debug.Log("Key = " + kvp.Key + ", Value = " + kvp.Value);

                // A percent value is divided by 100: a stored 15 is shown as "name   0.15%".
                if (Utils.IsPercent(kvp.Key.ToString()))
                {
                    //百分数: 0.1就是0.1%  1就是1% 
                    float tempF = value / 100f;
                    // IsLevel, given the key and the item type, decides whether a line goes to the
                    // advanced group or the basic group.
                    if (Utils.IsLevel(kvp.Key.ToString(), itemVO.type))
                    {
                        GaoJiList.Add(GetAttributesNameZh.getNameZh(kvp.Key.ToString()) +"   "+ tempF + "%");
                    }
                    else
                    {
                        ChuJiList.Add(GetAttributesNameZh.getNameZh(kvp.Key.ToString()) +"   "+ tempF + "%");
                    }
                }
                else
                {
                    //出现负数正常显示，正数加一个+再显示
                    int tempV = value;
                    if (Utils.IsLevel(kvp.Key.ToString(), itemVO.type))
                    {
                        // Since value is already positive here, the line is the name, three
                        // spaces, then the number, for example "name   30".
                        GaoJiList.Add(GetAttributesNameZh.getNameZh(kvp.Key.ToString()) + (tempV >= 0 ? "   " + tempV : tempV.ToString()));
                    }
                    else
                    {
                        ChuJiList.Add(GetAttributesNameZh.getNameZh(kvp.Key.ToString()) + (tempV >= 0 ? "   " + value : value.ToString()));
                    }
                }
            }

            //高级属性
            for (int i = 0; i < GaoJiList.Count; i++)
            {
                // Label keys are one-based, so the first line goes to obj_gaoji_lab1.
                objDic[string.Format("obj_gaoji_lab{0}",(i+1))].GetComponent<UILabel>().text = GaoJiList[i];
            }
            // If the last fill used 5 advanced labels and this one uses 3, labels 4 and 5 are set
            // to empty.
            for (int i = GaoJiList.Count; i < lastGaoJiCount; i++)
            {
                objDic[string.Format("obj_gaoji_lab{0}",(i+1))].GetComponent<UILabel>().text = string.Empty;
            }
            lastGaoJiCount = GaoJiList.Count;
            //初级属性
            for (int i = 0; i < ChuJiList.Count; i++)
            {
                // Basic lines use the obj_jjichu_lab prefix, also one-based.
                objDic[string.Format("obj_jjichu_lab{0}",(i+1))].GetComponent<UILabel>().text = ChuJiList[i];
            }
            for (int i = ChuJiList.Count; i < lastChuJiCount; i++)
            {
                objDic[string.Format("obj_jjichu_lab{0}",(i+1))].GetComponent<UILabel>().text = string.Empty;
            }
            // Stored so the next call can clear any basic labels this fill leaves unused.
            lastChuJiCount = ChuJiList.Count;
        }
    }
}
