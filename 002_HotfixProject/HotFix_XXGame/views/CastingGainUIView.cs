/*
 * Shows the item just produced by forging: its name, description, icon, grade frame, attribute
 * rows and enchant holes. Buttons let the player jump straight to recasting or enchanting that
 * item. The item arrives as the view's data, and init removes or greys the action buttons before
 * UpdateUI fills the panel. A jump button sends a CompleteToCastView through
 * RESULT_JUMP_TO_CASTVIEW, where the forging building screen picks the matching tab. Confirming or
 * tapping the mask closes the popup and raises CAST_GAIN_CLOSE.
 */
using UnityEngine;
using ILRuntimeMVCS;

namespace HotFix_XXGame.views
{
    public class CastingGainUIView : MVCSView
    {
        public static string NAME = "CastingGainUIView";

        /// <summary>
        /// The item shown; set once in init from data and read by every display method.
        /// </summary>
        models.vo.ItemVO m_itemVO;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<CastingGainUIView>();
        }


        public override void init()
        {
            models.CastingModel castingModel = getModel(models.CastingModel.NAME) as models.CastingModel;

            // A null or non-ItemVO data would make the lv check below throw.
            m_itemVO = data as models.vo.ItemVO;

            // Items of level 2 or below cannot be recast, so the button is removed entirely rather
            // than greyed.
            if (m_itemVO.lv <= 2)
            {
                // DestroyImmediate, unlike Destroy, removes the button before the grid Reposition
                // below, so the remaining buttons close the gap in the same frame.
                GameObject.DestroyImmediate(objDic["obj_btn_chongzhu"]); //不能重铸
            }
            else
            {
                if (!castingModel.isUnlockChongzhu)
                {
                    // Locked but eligible: the button stays visible, cannot be clicked, and uses
                    // the grey sprite and label colour.
                    objDic["obj_btn_chongzhu"].GetComponent<BoxCollider>().enabled = false;
                    objDic["obj_btn_chongzhu"].GetComponent<UISprite>().spriteName = "btn_1_b";
                    objDic["obj_btn_recastLabel"].GetComponent<UILabel>().color = new Color(0.60784316f, 0.5803922f, 0.54901963f, 1f);
                }
            }

            // Both hole ids at -1 means no enchant holes, so the enchant button is removed.
            if (m_itemVO.Kong == -1 && m_itemVO.TsKong == -1)
            {
                GameObject.DestroyImmediate(objDic["obj_btn_fumo"]);//不能附魔
            }
            else
            {
                if (!castingModel.isUnlockFumo)
                {
                    objDic["obj_btn_fumo"].GetComponent<BoxCollider>().enabled = false;
                    objDic["obj_btn_fumo"].GetComponent<UISprite>().spriteName = "btn_1_b";
                    objDic["obj_btn_fumoLab"].GetComponent<UILabel>().color = new Color(0.60784316f, 0.5803922f, 0.54901963f, 1f);
                }
            }

            objDic["obj_grid_btn"].GetComponent<UIGrid>().Reposition();

            UpdateUI();
        }

        public override void OnRegister()
        {
            // Destroyed Unity objects compare equal to null, so the buttons removed in init are
            // skipped here.
            if (objDic["obj_btn_fumo"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_fumo"]).onClick = onFumo;
            }
            if (objDic["obj_btn_chongzhu"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_chongzhu"]).onClick = onChongzhu;
            }
            if (objDic["obj_btn_sure"] != null)
            {
                UIEventListener.Get(objDic["obj_btn_sure"]).onClick = onSure;
            }
            // Tapping the background mask behaves like confirm.
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onSure;

        }

        public override void OnRemove()
        {

        }

        public override int depth()
        {
            // Draw depth so the popup sits above the forging screen.
            return 50;
        }



        private void onSure(GameObject btn)
        {
            GameObject.Destroy(this.gameObject);
            dispatchEvent(globals.GlobalEvent.CAST_GAIN_CLOSE);

        }


        private void onFumo(GameObject btn)
        {
            CompleteToCastView completeToCast = new CompleteToCastView();
            //viewIndex的下表和界面上无关
            completeToCast.viewIndex = 2;
            completeToCast.itemVO = m_itemVO;
            dispatchEvent(globals.GlobalEvent.RESULT_JUMP_TO_CASTVIEW, completeToCast);
            GameObject.Destroy(this.gameObject);
        }

        private void onChongzhu(GameObject btn)
        {
            CompleteToCastView completeToCast = new CompleteToCastView();
            // 1 makes the receiving screen select the recast tab.
            completeToCast.viewIndex = 1;
            //viewIndex的下表和界面上无关
            completeToCast.itemVO = m_itemVO;
            dispatchEvent(globals.GlobalEvent.RESULT_JUMP_TO_CASTVIEW, completeToCast);
            GameObject.Destroy(this.gameObject);
        }

        /// <summary>
        /// 更新界面
        /// </summary>
        private void UpdateUI()
        {
            objDic["obj_label_gainName"].GetComponent<UILabel>().text = m_itemVO.name;
            objDic["obj_jianjieLab"].GetComponent<UILabel>().text = m_itemVO.des;
            objDic["obj_sp_gainIcon"].SetActive(true);
            unitls.ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sp_gainIcon"], m_itemVO);

            UISprite bgSprite = objDic["obj_lv"].GetComponent<UISprite>();
            // Grade sprites are named from zero, for example lv 3 uses sprite "2".
            bgSprite.spriteName = (m_itemVO.lv - 1).ToString();

            string bg = "";
            // Levels 1 to 5 each have a frame background; any other level leaves the sprite name
            // empty.
            switch (m_itemVO.lv)
            {
                case 1:
                    bg = "wuqidi_fan";
                    break;
                case 2:
                    bg = "wuqidi_huang";
                    break;
                case 3:
                    bg = "wuqidi_xuan";
                    break;
                case 4:
                    bg = "wuqidi_di";
                    break;
                case 5:
                    bg = "wuqidi_tian";
                    break;
            }
            objDic["obj_zhaungbeiBg"].GetComponent<UISprite>().spriteName = bg;

            GetAttr();

            ShowFumoKong();
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        private void GetAttr()
        {
            // Row numbers are 1-based; each counter points at the next free row in its group.
            int jichuIndex = 1;
            int gaojiIndex = 1;
            foreach (var attr in m_itemVO.fightData.getAttrDic())
            {
                // Only non-zero int attributes become rows; other types and zeros are skipped.
                if (attr.Value == null || attr.Value.GetType() != typeof(int))
                {
                    continue;
                }
                int _attrValue = (int)attr.Value;
                if (_attrValue == 0)
                {
                    continue;
                }
                UnityEngine.Debug.Log("Key = " + attr.Key + ", Value = " + attr.Value);
                if (unitls.Utils.IsPercent(attr.Key.ToString()))//属性是百分比
                {
                    // Percent attributes are stored scaled by 100, for example 1250 displays as
                    // "12.5%".
                    float _value = _attrValue / 100f;
                    // IsLevel sends an attribute to the advanced (gaoji) rows; all others go to
                    // the basic (jichu) rows.
                    if (unitls.Utils.IsLevel(attr.Key.ToString(), m_itemVO.type))
                    {
                        objDic[string.Format("obj_gaoji_attrName{0}", gaojiIndex)].GetComponent<UILabel>().text = unitls.GetAttributesNameZh.getNameZh(attr.Key.ToString());
                        objDic[string.Format("obj_gaoji_attrNum{0}", gaojiIndex)].GetComponent<UILabel>().text = _value + "%";
                        gaojiIndex++;
                    }
                    else
                    {
                        objDic[string.Format("obj_jichu_attrName{0}", jichuIndex)].GetComponent<UILabel>().text = unitls.GetAttributesNameZh.getNameZh(attr.Key.ToString());
                        objDic[string.Format("obj_jichu_attrNum{0}", jichuIndex)].GetComponent<UILabel>().text = _value + "%";
                        jichuIndex++;
                    }
                }
                else
                {
                    if (unitls.Utils.IsLevel(attr.Key.ToString(), m_itemVO.type))
                    {
                        objDic[string.Format("obj_gaoji_attrName{0}", gaojiIndex)].GetComponent<UILabel>().text = unitls.GetAttributesNameZh.getNameZh(attr.Key.ToString());
                        objDic[string.Format("obj_gaoji_attrNum{0}", gaojiIndex)].GetComponent<UILabel>().text = _attrValue.ToString();
                        gaojiIndex++;
                    }
                    else
                    {
                        objDic[string.Format("obj_jichu_attrName{0}", jichuIndex)].GetComponent<UILabel>().text = unitls.GetAttributesNameZh.getNameZh(attr.Key.ToString());
                        objDic[string.Format("obj_jichu_attrNum{0}", jichuIndex)].GetComponent<UILabel>().text = _attrValue.ToString();
                        jichuIndex++;
                    }
                }

            }
            //属性行数补齐为3行
            if (jichuIndex >= 1 && jichuIndex < 3)
            {
                for (int i = jichuIndex; i < 3; i++)
                {
                    objDic[string.Format("obj_jichu_attrName{0}", i)].GetComponent<UILabel>().text = "";
                    objDic[string.Format("obj_jichu_attrNum{0}", i)].GetComponent<UILabel>().text = "";
                }
            }
            if (gaojiIndex >= 1 && gaojiIndex < 3)
            {
                for (int i = gaojiIndex; i < 3; i++)
                {
                    objDic[string.Format("obj_gaoji_attrName{0}", i)].GetComponent<UILabel>().text = "";
                    objDic[string.Format("obj_gaoji_attrNum{0}", i)].GetComponent<UILabel>().text = "";
                }
            }
        }


        /// <summary>
        /// 显示附魔孔
        /// </summary>
        private void ShowFumoKong()
        {
            // Both hole slots start hidden and are shown only for holes the item has.
            objDic["obj_kong_1"].SetActive(false);
            objDic["obj_kong_2"].SetActive(false);
            if (m_itemVO.Kong == -1 && m_itemVO.TsKong == -1)
            {
                return;
            }
            if (m_itemVO.Kong != -1)
            {
                UnityEngine.Debug.Log("--------附魔特殊孔id：" + (globals.GlobalFMKey)m_itemVO.Kong);
                objDic[string.Format("obj_kong_{0}", 1)].SetActive(true);
                // Slot 1 shows the normal hole and reads its bonus from addFightDataArr[0]; slot 2
                // shows the special hole and reads addFightDataArr[1].
                SetKongShuXing(m_itemVO.addFightDataArr[0], 1);
            }
            if (m_itemVO.TsKong != -1)
            {
                UnityEngine.Debug.Log("--------附魔特殊孔id：" + (globals.GlobalFMKey)m_itemVO.TsKong);
                objDic[string.Format("obj_kong_{0}", 2)].SetActive(true);
                SetKongShuXing(m_itemVO.addFightDataArr[1], 2);
            }
        }

        /// <summary>
        /// 部分属性
        /// </summary>
        /// <param name="fightDataVo"></param>
        /// <param name="kongIndex">1为普通 2为特殊</param>
        private void SetKongShuXing(models.vo.FightDataVO fightDataVo, int kongIndex)
        {
            string shuxing = "";
            int keyName;
            if (kongIndex == 1)
            {
                keyName = m_itemVO.Kong;
            }
            else
            {
                keyName = m_itemVO.TsKong;
            }
            globals.GlobalFMKey key = (globals.GlobalFMKey)keyName;
            // Ids not listed here leave the name empty.
            switch (key)
            {
                case globals.GlobalFMKey.XX:
                    shuxing = "吸血";
                    break;
                case globals.GlobalFMKey.HF:
                    shuxing = "回复";
                    break;
                case globals.GlobalFMKey.JS:
                    shuxing = "溅射";
                    break;
                case globals.GlobalFMKey.LJ:
                    shuxing = "连击";
                    break;
                case globals.GlobalFMKey.FJ:
                    shuxing = "反击";
                    break;
                case globals.GlobalFMKey.FS:
                    shuxing = "反伤";
                    break;
                case globals.GlobalFMKey.DZ:
                    shuxing = "斗转";
                    break;
                case globals.GlobalFMKey.XT:
                    shuxing = "协同攻击";
                    break;
            }
            // "0" is shown when there is no bonus data or every attribute is zero.
            string num = "0";
            if (fightDataVo != null)
            {
                foreach (var attr in fightDataVo.getAttrDic())
                {
                    if (attr.Value == null || attr.Value.GetType() != typeof(int) || (int)attr.Value == 0)
                    {
                        continue;
                    }
                    // The first non-zero int attribute is the hole's value, with percent
                    // attributes scaled by 100 as in GetAttr.
                    num = unitls.Utils.IsPercent(attr.Key.ToString()) ? ((int)attr.Value / 100f) + "%" : attr.Value.ToString();
                    break;
                }
            }
            objDic[string.Format("obj_kong{0}_num", kongIndex)].GetComponent<UILabel>().text = num;
            objDic[string.Format("obj_kong{0}_name", kongIndex)].GetComponent<UILabel>().text = shuxing;
            Color color = Color.white;
            // A hole below its cap uses the first colour; reaching the cap or a -1 result uses the
            // second. GetFumoCount also toasts when the cap is reached, so opening this popup can
            // show that message.
            if (GetFumoCount(m_itemVO, kongIndex) == 1)
            {
                ColorUtility.TryParseHtmlString("#22ec6e", out color);
            }
            else
            {
                ColorUtility.TryParseHtmlString("#ffaf30", out color);
            }
            objDic[string.Format("obj_kong{0}_num", kongIndex)].GetComponent<UILabel>().color = color;
        }


        /// <summary>
        /// 获取当前孔的附魔数量，是否已达上限
        /// </summary>
        /// <param name="itemVO"></param>
        /// <param name="kongIndex">1为第一个孔,2为第二个孔</param>
        /// <returns>0达到上限,1没有达到上线</returns>
        private int GetFumoCount(models.vo.ItemVO itemVO, int kongIndex)
        {
            int keyId = 0;
            if (kongIndex == 1)
            {
                keyId = itemVO.Kong;
            }
            else
            {
                keyId = itemVO.TsKong;
            }

            // -1 marks "no count found"; it is also returned when the selected count is itself -1.
            int curCount = -1;
            int maxCount = 30;
            // Hole ids above 3 are capped at 20 enchants, the others at 30. For example, id 5 with
            // 20 enchants returns 0.
            if (keyId > 3)
            {
                maxCount = 20;
            }

            if (keyId == itemVO.Kong)
            {
                curCount = itemVO.KongFumoCount;
            }
            // When both holes share an id, this second check wins and the special hole's count is
            // used.
            if (keyId == itemVO.TsKong)
            {
                curCount = itemVO.TsKongFumoCount;
            }
            if (curCount == -1)
            {
                unitls.DebugTest.Error("fumoui附魔孔传递的id不对");
                return -1;
            }
            unitls.DebugTest.Error($"已附魔次数：{curCount}，最高次数：{maxCount}");
            if (curCount >= maxCount)
            {
                dispatchEvent(globals.GlobalEvent.SHOW_TOAST_MSG, "附魔达到上限");

                return 0;
            }
            return 1;
        }



    }
}
