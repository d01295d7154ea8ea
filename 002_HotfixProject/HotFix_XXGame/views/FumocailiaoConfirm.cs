/*
 * Shows a confirmation popup for applying an item's attributes, filling its labels from the
 * FumoConfirmPopupData passed in as view data. init caches that payload and the models, then
 * updateUI picks one of two layouts: a single label listing the current item's nonzero attributes
 * when there is no earlier item, or a left/right pair with a sprite between them comparing the
 * earlier item with the current one. Attribute values come from NewItemModel.RandomItemFightData
 * and are formatted by GetCailiaoFumoAttr. The confirm button runs the payload's sureCB before
 * destroying the popup; close and the mask only destroy it.
 */
using System;
using ILRuntimeMVCS;

using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using System.Collections.Generic;
using System.Linq;

namespace HotFix_XXGame.views
{
    public class FumocailiaoConfirm : MVCSView
    {
        public static string NAME = "FumocailiaoConfirm";
     
        /// <summary>
        /// Payload cast from the view's data in init; updateUI reads beforeItemVo and curItemVo
        /// from it, and onSure reads sureCB.
        /// </summary>
        FumoConfirmPopupData fumoData;
        GameModel gameModel;
        private NewItemModel _newItemModel;
 
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<FumocailiaoConfirm>();
        }
        public override void init()
        {
            fumoData = data as FumoConfirmPopupData;
            gameModel = getModel(GameModel.NAME) as GameModel;
            _newItemModel = (NewItemModel)getModel(NewItemModel.NAME);
            // updateUI runs only after the fields above are set, since it reads fumoData and
            // _newItemModel.
            updateUI();

        }
        public override void OnRegister()
        {

            // The close button and the background mask share onClose, so tapping outside dismisses
            // the popup without running the callback.
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = onSure;
        }
        public override void OnRemove()
        {
        }
        public override int depth()
        {
            return 35;
        }
      

        private void onSure(GameObject go)
        {
            // The null-conditional calls skip the callback when there is no payload or no sureCB,
            // so the popup still closes; the callback is always given null as its argument.
            fumoData?.sureCB?.Invoke(null);
            UnityEngine.Object.Destroy(this.gameObject);
        }
        private void onClose(GameObject go)
        {
           UnityEngine.Object.Destroy(this.gameObject);
        }

        private void updateUI()
        {

            // With no earlier item there is nothing to compare, so only the single label is shown,
            // filled with the text GetCailiaoFumoAttr returns in list mode.
            if (fumoData.beforeItemVo == null)
            {
                objDic["obj_lab_noJiantou"].SetActive(true);
                objDic["obj_jiantou"].SetActive(false);
                objDic["obj_left_hasJiantou"].SetActive(false);
                objDic["obj_right_hasJiantou"].SetActive(false);
                objDic["obj_lab_noJiantou"].GetComponent<UILabel>().text = "[ffebc6]" + GetCailiaoFumoAttr(_newItemModel.RandomItemFightData(fumoData.curItemVo, false, true), null, false) + "[-]";
            }
            else
            {
                objDic["obj_lab_noJiantou"].SetActive(false);
                objDic["obj_jiantou"].SetActive(true);
                objDic["obj_left_hasJiantou"].SetActive(true);
                objDic["obj_right_hasJiantou"].SetActive(true);

                // In compare mode GetCailiaoFumoAttr writes the three widgets itself and returns
                // an empty string, so its result is dropped here.
                FightDataVO curfightDataVO = _newItemModel.RandomItemFightData(fumoData.curItemVo, false, true);
                FightDataVO beforefightDataVO = _newItemModel.RandomItemFightData(fumoData.beforeItemVo, false, true);
                GetCailiaoFumoAttr(curfightDataVO, beforefightDataVO,  true);
            }
        }

        /// <summary>
        /// Reads attributes as object-to-object dictionaries from getAttrDic. In list mode it
        /// returns text; in compare mode it fills the labels and the sprite and returns "".
        /// BeforefightDataVO is only read when isCompare is true.
        /// </summary>
        private string GetCailiaoFumoAttr(FightDataVO CurfightDataVO, FightDataVO BeforefightDataVO = null , bool isCompare = false)
        {
            string attrStr = "";
            Dictionary<object, object> AttrDic = CurfightDataVO.getAttrDic();

            if (isCompare)//是否对比
            {
                //获取第一个含有属性之并且属性不为0
                KeyValuePair<object, object> leftFirstKeyVal = BeforefightDataVO.getAttrDic().FirstOrDefault(q =>
                {
                    if (q.Value != null)
                    {
                        if (q.Value.GetType() == typeof(int))
                        {
                            if (((int)q.Value) != 0)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                });

                KeyValuePair<object, object> RightFirstKeyVal = AttrDic.FirstOrDefault(q =>
                {
                    if (q.Value != null)
                    {
                        if (q.Value.GetType() == typeof(int))
                        {
                            if (((int)q.Value) != 0)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                });

                Debug.Log(string.Format("{0}------------{1}", RightFirstKeyVal.Key, RightFirstKeyVal.Value));
                // Keys that Utils.IsPercent accepts store the value times 100, so 1250 shows as
                // 12.5 with a percent sign; other keys show the raw int.
                if (Utils.IsPercent(leftFirstKeyVal.Key.ToString()))
                {

                    float _cur = (int)leftFirstKeyVal.Value / 100f;
                    objDic["obj_left_hasJiantou"].GetComponent<UILabel>().text = string.Format("[ffebc6]{0}{1}{2} + {3}[-]", GetAttributesNameZh.getNameZh(leftFirstKeyVal.Key.ToString()), "   +",_cur, "%");
                }
                else
                {
                    objDic["obj_left_hasJiantou"].GetComponent<UILabel>().text = string.Format("[ffebc6]{0}{1}{2}[-]", GetAttributesNameZh.getNameZh(leftFirstKeyVal.Key.ToString()), "   +", (int)leftFirstKeyVal.Value);
                }
                // The right side's colour tag and sprite name follow three cases: same key with
                // the current value not below the earlier one gives zhuanhua-zeng with [24E069];
                // same key but lower gives zhuanhua-jiang with [D24E35]; a different key gives
                // zhuanhua-gai with [D3B378]. For example earlier 100 and current 120 on the same
                // key picks the first case, and equal values do too.
                if (Utils.IsPercent(RightFirstKeyVal.Key.ToString()))
                {
                    if (RightFirstKeyVal.Key.ToString() == leftFirstKeyVal.Key.ToString())
                    {
                        if ((int)RightFirstKeyVal.Value >= (int)leftFirstKeyVal.Value)
                        {
                            objDic["obj_jiantou"].GetComponent<UISprite>().spriteName = "zhuanhua-zeng";
                            float _cur = (int)RightFirstKeyVal.Value / 100f;
                            objDic["obj_right_hasJiantou"].GetComponent<UILabel>().text = string.Format("[24E069]{0}{1}{2} + {3}[-]", GetAttributesNameZh.getNameZh(RightFirstKeyVal.Key.ToString()), "   +",_cur, "%");
                        }
                        else
                        {
                            objDic["obj_jiantou"].GetComponent<UISprite>().spriteName = "zhuanhua-jiang";
                            float _cur = (int)RightFirstKeyVal.Value / 100f;
                            objDic["obj_right_hasJiantou"].GetComponent<UILabel>().text = string.Format("[D24E35]{0}{1}{2} + {3}[-]", GetAttributesNameZh.getNameZh(RightFirstKeyVal.Key.ToString()), "   +", _cur, "%");
                        }
                    }
                    else
                    {
                        float _cur = (int)RightFirstKeyVal.Value / 100f;
                        objDic["obj_jiantou"].GetComponent<UISprite>().spriteName = "zhuanhua-gai";
                        objDic["obj_right_hasJiantou"].GetComponent<UILabel>().text = string.Format("[D3B378]{0}{1}{2} + {3}[-]", GetAttributesNameZh.getNameZh(RightFirstKeyVal.Key.ToString()), "   +", _cur, "%");
                    }
                }
                else
                {
                    // Same three cases as the percent branch, but the value is written as a whole
                    // int with no division.
                    if (RightFirstKeyVal.Key.ToString() == leftFirstKeyVal.Key.ToString())
                    {
                        if ((int)RightFirstKeyVal.Value >= (int)leftFirstKeyVal.Value)
                        {
                            objDic["obj_jiantou"].GetComponent<UISprite>().spriteName = "zhuanhua-zeng";
                            objDic["obj_right_hasJiantou"].GetComponent<UILabel>().text = string.Format("[24E069]{0}{1}{2}[-]", GetAttributesNameZh.getNameZh(RightFirstKeyVal.Key.ToString()), "   +", (int)RightFirstKeyVal.Value);
                        }
                        else
                        {
                            objDic["obj_jiantou"].GetComponent<UISprite>().spriteName = "zhuanhua-jiang";
                            objDic["obj_right_hasJiantou"].GetComponent<UILabel>().text = string.Format("[D24E35]{0}{1}{2}[-]", GetAttributesNameZh.getNameZh(RightFirstKeyVal.Key.ToString()), "   +", (int)RightFirstKeyVal.Value);
                        }
                    }
                    else
                    {
                        objDic["obj_jiantou"].GetComponent<UISprite>().spriteName = "zhuanhua-gai";
                        objDic["obj_right_hasJiantou"].GetComponent<UILabel>().text = string.Format("[D3B378]{0}{1}{2}[-]", GetAttributesNameZh.getNameZh(RightFirstKeyVal.Key.ToString()), "   +", (int)RightFirstKeyVal.Value);
                    }
                }
                return "";
            }
            else
            {
                // Each nonzero int attribute is appended as its display name, four spaces and its
                // value, then two spaces, so a plain 300 and a percent 1250 read "name    300
                // name    12.5%  "; the text ends with two spaces and stays empty when no
                // attribute qualifies.
                foreach (KeyValuePair<object, object> kvp in AttrDic)
                {
                    if (kvp.Value != null &&
                       kvp.Value.GetType() == typeof(int))
                    {
                        int val = (int)kvp.Value;
                        if (val != 0)
                        {
                            Debug.Log("Key = " + kvp.Key + ", Value = " + kvp.Value);
                            if (Utils.IsPercent(kvp.Key.ToString()))
                            {
                                float _cur = (float)val / 100f;
                                attrStr += GetAttributesNameZh.getNameZh(kvp.Key.ToString()) + "    " + _cur + "%";
                            }
                            else
                            {
                                attrStr += GetAttributesNameZh.getNameZh(kvp.Key.ToString()) + "    " + val;
                            }
                            attrStr += "  ";
                        }
                    }
                }
                return attrStr;
            }

        }

        /// <summary>
        /// Returns the property dictionary that ForeachClass.ForeachClassProperties builds for t.
        /// </summary>
        public Dictionary<object, object> getAttrDicBase<T>(T t)
        {
            return ForeachClass.ForeachClassProperties<T>(t);
        }
    }
}
