/*
 * Popup for one fumo step on an item. It shows the item, the current and next count, the attribute
 * value before and after, and the two materials with owned versus needed amounts. init reads the
 * FuMoInfoData passed in, fetches the config model and two services, and looks up the FuMoDataVO
 * for the current count and slot; updateUI and both click handlers depend on that lookup. updateUI
 * runs once, from init, and sets IsCanFumo. OnFumo calls CastingService.startFumo only when that
 * flag is true, and then closes. Tapping a material icon opens its item-source popup when the
 * source table lists one.
 */
using System;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using System.Collections.Generic;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Passed as view data. It holds the item, the slot id (cast to GlobalFMKey), the current and
    /// maximum fumo count, and the FightDataVO whose attributes give the current value.
    /// </summary>
    public class FuMoInfoData
    {
        public ItemVO ItemVo;
        public int KongId;
        public int FumoCount;
        public int MAXFumoCount;
        public FightDataVO FightDataVo;
    }

    public class FuMoInfoUI : MVCSView
    {
        public static string NAME = "FuMoInfoUI";

        FuMoInfoData _infoData;//传入对象


        ConfigModel _configModel;
        NewItemService _newItemService;
        CastingService _castingService;


        /// <summary>
        /// Set in updateUI. It is true only when both owned material counts reach their required
        /// amounts.
        /// </summary>
        public bool IsCanFumo = false;
        /// <summary>
        /// 是否满级
        /// </summary>
        public bool IsFullLevel = false;

        FuMoDataVO nowFmDataVo;//当前对象
        public override void addComponent(GameObject view)
        {
            view.AddComponent<FuMoInfoUI>();
        }

        public override void init()
        {
            _infoData = this.data as FuMoInfoData;

            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _newItemService = getService(NewItemService.NAME) as NewItemService;
            _castingService = getService(CastingService.NAME) as CastingService;


            // Looked up by the current count and the slot. Its item ids, required amounts and
            // addBL feed the labels in updateUI and the item chosen in OnItemFromClick.
            nowFmDataVo = _configModel.getFuMoDataVO(_infoData.FumoCount, (GlobalFMKey)_infoData.KongId);


            updateUI();
        }

        public override int depth()
        {
            return 30;
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_fumo"]).onClick = OnFumo;
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = OnClose;

            UIEventListener.Get(objDic["obj_itemBg_little1"]).onClick = OnItemFromClick;
            UIEventListener.Get(objDic["obj_itemBg_little2"]).onClick = OnItemFromClick;
        }

        private void OnItemFromClick(GameObject go)
        {
            // The material is picked by the last character of the button's name.
            // obj_itemBg_little1 gives 1 and uses itemId1, and any other digit, such as the 2 from
            // little2, uses itemId2.
            int index = Convert.ToInt32(go.name.Substring(go.name.Length - 1, 1));
            int id = 0;
            if (index == 1)
            {
                id = nowFmDataVo.itemId1;
            }
            else
            {
                id = nowFmDataVo.itemId2;
            }
            ItemFromData itemFromData = new ItemFromData();
            itemFromData.m_itemVO = _configModel.ItemVODic[id];
            if (!_configModel.ItemFromCfgDic.ContainsKey(itemFromData.m_itemVO.itemId))
            {
                unitls.DebugTest.Print(string.Format("道具来源表里没有{0}{1}", itemFromData.m_itemVO.name, itemFromData.m_itemVO.itemId));
                return;
            }
            itemFromData.fromID = _configModel.ItemFromCfgDic[itemFromData.m_itemVO.itemId].fromIDs;
            // A null source list, or one holding only 0, means the item has no source, so nothing
            // opens.
            if (itemFromData.fromID == null || (itemFromData.fromID.Length == 1 && itemFromData.fromID[0] == 0))
            {
                unitls.DebugTest.Print(string.Format("道具来源表里没有{0}{1}", itemFromData.m_itemVO.name, itemFromData.m_itemVO.itemId));
                return;
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, itemFromData));

        }

        public override void OnRemove()
        {

        }

        void OnClose(GameObject obj)
        {
            Destroy(gameObject);
        }

        void OnFumo(GameObject obj)
        {
            // IsCanFumo is computed once in updateUI, so material counts are not read again here.
            if (!IsCanFumo)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "材料不足");
                return;
            }

            _castingService.startFumo(_infoData.ItemVo, _infoData.KongId);
            Destroy(gameObject);
        }

        void updateUI()
        {
            // Starts as true, and either material check at the end can clear it.
            IsCanFumo = true;

            IsFullLevel = _infoData.FumoCount < _infoData.MAXFumoCount;


            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_zhuangbei_icon"], _infoData.ItemVo);
            objDic["obj_zhuangbei_name"].GetComponent<UILabel>().text = _infoData.ItemVo.name;
            objDic["obj_item_lv"].GetComponent<UISprite>().spriteName = "biao" + _infoData.ItemVo.lv;
            objDic["obj_nowLv"].GetComponent<UILabel>().text = _infoData.FumoCount + "/" + _infoData.MAXFumoCount; ;
            // Clamped to the maximum. A count of 2 out of 5 shows 3/5, and a count of 5 out of 5
            // shows 5/5.
            int nextFumoCount = _infoData.FumoCount + 1 > _infoData.MAXFumoCount ? _infoData.MAXFumoCount : _infoData.FumoCount + 1;
            objDic["obj_nextLv"].GetComponent<UILabel>().text = nextFumoCount + "/" + _infoData.MAXFumoCount;

            Dictionary<object, object> attrDic = _infoData.FightDataVo.getAttrDic();
            string key = "";
            int value = 0;
            string unit = "";
            // Only boxed int values count, and zero values are skipped. Each nonzero entry appends
            // its display name and a colon to key, adds its number to value, and appends '%' to
            // unit when Utils.IsPercent accepts the key. For example, a single percent entry of
            // 150 leaves value at 150 and unit at "%".
            foreach (KeyValuePair<object, object> kvp in attrDic)
            {
                if (kvp.Value.GetType() == typeof(int))
                {
                    var tValue = (int)kvp.Value;
                    if (tValue == 0)
                    {
                        continue;
                    }
                    UnityEngine.Debug.Log("Key = " + kvp.Key + ", Value = " + kvp.Value);
                    key += GetAttributesNameZh.getNameZh(kvp.Key.ToString()) + "：";
                    value += tValue;
                    if (Utils.IsPercent(kvp.Key.ToString()))
                    {
                        unit += "%";
                    }
                }
            }


            //避免出现配表时数值为0导致没有读到 符魔属性
            if (key == "")
            {
                // Used only when no nonzero int attribute was found. The slot id picks a fixed
                // label and a short key for the percent check, with XT checking "coo". A slot that
                // is not listed leaves key empty.
                switch ((GlobalFMKey)_infoData.KongId)
                {
                    case GlobalFMKey.XX:
                        key = "吸血";
                        if (Utils.IsPercent("xx"))
                        {
                            unit = "%";
                        }
                        break;
                    case GlobalFMKey.HF:
                        key = "回复";
                        if (Utils.IsPercent("hf"))
                        {
                            unit = "%";
                        }
                        break;
                    case GlobalFMKey.JS:
                        key = "溅射";
                        if (Utils.IsPercent("js"))
                        {
                            unit = "%";
                        }
                        break;
                    case GlobalFMKey.LJ:
                        key = "连击";
                        if (Utils.IsPercent("lj"))
                        {
                            unit = "%";
                        }
                        break;
                    case GlobalFMKey.FJ:
                        key = "反击";
                        if (Utils.IsPercent("fj"))
                        {
                            unit = "%";
                        }
                        break;
                    case GlobalFMKey.FS:
                        key = "反伤";
                        if (Utils.IsPercent("fs"))
                        {
                            unit = "%";
                        }
                        break;
                    case GlobalFMKey.DZ:
                        key = "斗转";
                        if (Utils.IsPercent("dz"))
                        {
                            unit = "%";
                        }
                        break;
                    case GlobalFMKey.XT:
                        key = "协同攻击";
                        if (Utils.IsPercent("coo"))
                        {
                            unit = "%";
                        }
                        break;

                }
            }

            objDic["obj_attr_name"].GetComponent<UILabel>().text = key + "：";

            // With a percent unit, the stored numbers are divided by 100, so value 150 with addBL
            // 50 shows "1.5%" now and "2%" next. Without a unit, the raw sums are shown, which
            // would be 150 and 200.
            if (unit != "")
            {
                objDic["obj_now_attrNum"].GetComponent<UILabel>().text = value / 100f + unit;
                objDic["obj_next_attrNum"].GetComponent<UILabel>().text = (value + nowFmDataVo.addBL) / 100f + unit;
            }
            else
            {
                objDic["obj_now_attrNum"].GetComponent<UILabel>().text = value + unit;
                objDic["obj_next_attrNum"].GetComponent<UILabel>().text = (value + nowFmDataVo.addBL) + unit;
            }

            //材料1	
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon1"], _configModel.ItemVODic[nowFmDataVo.itemId1]);
            // Shown as owned/needed. For example, 3 owned and 5 required shows "3/5".
            objDic["obj_cailiao_num1"].GetComponent<UILabel>().text = _newItemService.GetCountByItemId(nowFmDataVo.itemId1) + "/" + nowFmDataVo.itemId1Num;

            //材料2
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon2"], _configModel.ItemVODic[nowFmDataVo.itemId2]);
            objDic["obj_cailiao_num2"].GetComponent<UILabel>().text = _newItemService.GetCountByItemId(nowFmDataVo.itemId2) + "/" + nowFmDataVo.itemId2Num;



            //材料不足-变红
            Color color1;
            // Only having fewer than required blocks the step. With 5 owned and 5 required the
            // check fails, so IsCanFumo stays unchanged.
            if (_newItemService.GetCountByItemId(nowFmDataVo.itemId1) < nowFmDataVo.itemId1Num)
            {
                ColorUtility.TryParseHtmlString("#ff5a39", out color1);
                IsCanFumo = false;
            }
            else
            {
                ColorUtility.TryParseHtmlString("#fcf1dc", out color1);
            }
            objDic["obj_cailiao_num1"].GetComponent<UILabel>().color = color1;


            Color color2;
            if (_newItemService.GetCountByItemId(nowFmDataVo.itemId2) < nowFmDataVo.itemId2Num)
            {
                ColorUtility.TryParseHtmlString("#ff5a39", out color2);
                IsCanFumo = false;
            }
            else
            {
                ColorUtility.TryParseHtmlString("#fcf1dc", out color2);
            }
            objDic["obj_cailiao_num2"].GetComponent<UILabel>().color = color2;
        }


    }
}
