/*
 * A detail popup for one item held by a role, driven by a ZhuangBeiData payload that init copies
 * into fields before the first updateUI. updateUI redraws the icon, description, type and name
 * labels, the enchant slots and the attribute text from m_itemVO, and the two event handlers call
 * it again after a recast or a new selection. The remove button sets the item's owner, dispatches
 * REMOVE_ROLE_PROP and closes the view. The change button first checks judgeRoleCanDoOthers; it
 * then opens the selection UI and destroys this view, or it shows a toast when the check fails.
 */
namespace HotFix_XXGame.views
{
    using HotFix_XXGame.globals;
    using HotFix_XXGame.models;
    using HotFix_XXGame.models.vo;
    using HotFix_XXGame.unitls;
    using ILRuntimeMVCS;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Payload handed to this view through its data property. m_fromTo picks between the two owner
    /// values, -10000 for 0 and -20000 for 1, used by onChange and onRemove; any other value
    /// matches neither case in either switch.
    /// </summary>
    public class ZhuangBeiData
    {
        public RoleVO m_roleVO;
        public ItemVO m_itemVO;
        public int m_type;
        public int m_fromTo;
    }

    public class DDZhuangBeiDetailUIView : MVCSView
    {
        public static string NAME = "DDZhuangBeiDetailUIView";
        private GameModel m_gameModel;
        private RoleVO m_roleVO;
        private ItemVO m_itemVO;
        private int m_type;
        private ZhuangBeiData _zhuangBeiData;
        /// <summary>
        /// Nullable so that the first updateUI can tell that the type label's starting X has not
        /// been captured yet.
        /// </summary>
        private float? m_typeBaseX;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDZhuangBeiDetailUIView>();
        }

        public override int depth()
        {
            return 50;
        }

        /// <summary>
        /// The data is cast with as, so a payload that is not a ZhuangBeiData becomes null and the
        /// next field read throws. The fields must be filled before updateUI, which reads m_itemVO
        /// and m_gameModel.
        /// </summary>
        public override void init()
        {
            this._zhuangBeiData = this.data as ZhuangBeiData;
            this.m_gameModel = base.getModel(GameModel.NAME) as GameModel;
            this.m_roleVO = this._zhuangBeiData.m_roleVO;
            this.m_type = this._zhuangBeiData.m_type;
            this.m_itemVO = this._zhuangBeiData.m_itemVO;
            this.updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(this.objDic["obj_zsy_bl_mask"]).onClick = new UIEventListener.VoidDelegate(this.onClose);
            UIEventListener.Get(this.objDic["obj_btn_remove"]).onClick = new UIEventListener.VoidDelegate(this.onRemove);
            UIEventListener.Get(this.objDic["obj_btn_change"]).onClick = new UIEventListener.VoidDelegate(this.onChange);
            // Both handlers only refresh the display; propChangeHandler also swaps in the newly
            // chosen item first.
            base.addEventListener(GlobalEvent.RECASTING_ONE_PROP_END, new Action<GEvent>(this.reCastingEndHandler));
            base.addEventListener(GlobalEvent.DD_PROP_SELECT_END, new Action<GEvent>(this.propChangeHandler));
        }

        public override void OnRemove()
        {
            base.removeEventListener(GlobalEvent.RECASTING_ONE_PROP_END, new Action<GEvent>(this.reCastingEndHandler));
            base.removeEventListener(GlobalEvent.DD_PROP_SELECT_END, new Action<GEvent>(this.propChangeHandler));
        }

        private void onChange(GameObject btn)
        {
            // When the role fails the check, nothing opens and only the toast built from
            // getRoleStatus is shown.
            if (this.m_gameModel.judgeRoleCanDoOthers(this.m_roleVO))
            {
                List<ItemVO> items = new List<ItemVO>();
                // The list starts empty, so an m_fromTo other than 0 or 1 opens the selection UI
                // with no items.
                switch (this._zhuangBeiData.m_fromTo)
                {
                    case 0:
                        items = this.m_gameModel.getZhuangBeiListByType(this.m_type, -10000);
                        break;

                    case 1:
                        items = this.m_gameModel.getZhuangBeiListByType(this.m_type, -20000);
                        break;
                }
                SelectZhuangBeiData data = new SelectZhuangBeiData {
                    data = items,
                    type = this.m_type
                };
                // The selection UI receives the candidate list and m_type. This view destroys
                // itself right after, so any result from that UI must reach a view that is still
                // open.
                base.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/dadian/DDZhuangBeiSelectUI", base.uiCanvas.transform, DDZhuangBeiSelectUIView.NAME, data, false, 1f, new Vector3()));
                UnityEngine.Object.Destroy(base.gameObject);
            }
            else
            {
                object[] objArray1 = new object[] { "弟子", this.m_gameModel.getRoleStatus(this.m_roleVO), ",无法更换" };
                base.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Concat(objArray1));
            }
        }

        private void onClose(GameObject btn)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }

        /// <summary>
        /// ItemVO is a reference type, since propChangeHandler casts to it with as. The owner
        /// change therefore writes to the same object that any other holder of it sees, and it
        /// happens before REMOVE_ROLE_PROP is sent with the slot type.
        /// </summary>
        private void onRemove(GameObject btn)
        {
            switch (this._zhuangBeiData.m_fromTo)
            {
                case 0:
                    this.m_itemVO.owner = -10000;
                    break;
                case 1:
                    this.m_itemVO.owner = -20000;
                    break;
            }
            base.dispatchEvent(GlobalEvent.REMOVE_ROLE_PROP, this.m_type);
            UnityEngine.Object.Destroy(base.gameObject);
        }

        /// <summary>
        /// The event's data must be a SelectZhuangBeiData whose data field holds a single ItemVO,
        /// unlike onChange, which puts a list in that field. Only the item is replaced, while
        /// m_roleVO and m_type stay as init set them.
        /// </summary>
        private void propChangeHandler(GEvent gEvent)
        {
            if (gEvent.data != null)
            {
                SelectZhuangBeiData data = gEvent.data as SelectZhuangBeiData;
                ItemVO vo = data.data as ItemVO;
                this.m_itemVO = vo;
                this.updateUI();
            }
        }

        private void reCastingEndHandler(GEvent gEvent)
        {
            this.updateUI();
        }

        /// <summary>
        /// Each step draws from m_itemVO, so a refresh after the item changes redraws the whole
        /// panel.
        /// </summary>
        private void updateUI()
        {
            Transform transform = this.objDic["obj_grid_btn"].transform;
            ChangeAtlasAndSprite.ChangeItemVOIcon(this.objDic["obj_icon"], this.m_itemVO);
            this.objDic["obj_jianjieLab"].GetComponent<UILabel>().text = this.m_itemVO.des;
            this.InitUIAccordIngToLv();
            this.ShowFumoKong();
            this.GetShuxingList(this.m_itemVO);
        }

        /// <summary>
        /// A type code outside the six listed leaves the type label's previous text in place.
        /// </summary>
        private void InitUIAccordIngToLv()
        {
            UILabel component = this.objDic["obj_type"].GetComponent<UILabel>();
            int type = this.m_itemVO.type;
            if (type == 201)
            {
                component.text = "[剑]";
            }
            else if (type == 202)
            {
                component.text = "[刀]";
            }
            else if (type == 204)
            {
                component.text = "[扇]";
            }
            else if (type == 231)
            {
                component.text = "[衣服]";
            }
            else if (type == 241)
            {
                component.text = "[鞋靴]";
            }
            else if (type == 261)
            {
                component.text = "[配饰]";
            }
            UILabel label2 = this.objDic["obj_name"].GetComponent<UILabel>();
            string str = "";
            int lv = this.m_itemVO.lv;
            // lv 1 to 5 each pick a sprite prefix for obj_pinjie and a colour tag for the name.
            // Any other level leaves the name label unchanged and sets the sprite name to an empty
            // string.
            switch (lv)
            {
                case 1:
                    str = "fan-";
                    label2.text = "[ffebc6]" + this.m_itemVO.name + "[-]";
                    break;

                case 2:
                    str = "huang-";
                    label2.text = "[aaeed7]" + this.m_itemVO.name + "[-]";
                    break;

                case 3:
                    str = "xuan-";
                    label2.text = "[72a5bc]" + this.m_itemVO.name + "[-]";
                    break;

                case 4:
                    str = "di-";
                    label2.text = "[b47394]" + this.m_itemVO.name + "[-]";
                    break;

                case 5:
                    str = "tian-";
                    label2.text = "[efc281]" + this.m_itemVO.name + "[-]";
                    break;
            }
            this.objDic["obj_pinjie"].GetComponent<UISprite>().spriteName = str;
            // The base X is read only once, so each refresh places the label from the same origin.
            // For example, with base 10 and a name 120 wide, X is 130; if a later refresh measures
            // a name 80 wide, X becomes 90 rather than 210.
            if (!this.m_typeBaseX.HasValue)
            {
                this.m_typeBaseX = this.objDic["obj_type"].transform.localPosition.x;
            }
            this.objDic["obj_type"].transform.localPosition = new Vector3(label2.localSize.x + this.m_typeBaseX.Value, this.objDic["obj_type"].transform.localPosition.y, this.objDic["obj_type"].transform.localPosition.z);
        }

        /// <summary>
        /// Ordinary slots use objects numbered from 1, and every special slot uses object 3. One
        /// running index walks addFightDataArr and addFumoPropIdArr across both loops. For example,
        /// with kong = 2 and tsKong = 1, slots 1 and 2 read index 0 and 1, and slot 3 reads index
        /// 2.
        /// </summary>
        private void ShowFumoKong()
        {
            // All three slots are hidden first, so a refresh for an item with fewer slots leaves
            // no stale ones showing.
            this.objDic["obj_kong_1"].SetActive(false);
            this.objDic["obj_kong_2"].SetActive(false);
            this.objDic["obj_kong_3"].SetActive(false);
            if ((this.m_itemVO.kong != 0) || (this.m_itemVO.tsKong != 0))
            {
                Debug.Log("--------附魔普通孔数量：" + this.m_itemVO.kong);
                Debug.Log("--------附魔特殊孔数量：" + this.m_itemVO.tsKong);
                int index = 0;
                for (int i = 0; i < this.m_itemVO.kong; i++)
                {
                    this.objDic[$"obj_kong_{i + 1}"].SetActive(true);
                    // A null entry marks an empty slot, which gets the plain frame and hides its
                    // icon and cover. A filled slot gets the alternate frame, the icon of the item
                    // looked up from the matching addFumoPropIdArr id, and its attribute text.
                    if (this.m_itemVO.addFightDataArr[index] == null)
                    {
                        this.objDic[$"obj_kong_icon{i + 1}"].SetActive(false);
                        this.objDic[$"obj_gai_{i + 1}"].SetActive(false);
                        this.objDic[$"obj_kong_{i + 1}"].GetComponent<UISprite>().spriteName = "dakong-1";
                    }
                    else
                    {
                        this.objDic[$"obj_kong_{i + 1}"].GetComponent<UISprite>().spriteName = "dakong-1--";
                        this.objDic[$"obj_kong_icon{i + 1}"].SetActive(true);
                        this.objDic[$"obj_gai_{i + 1}"].SetActive(true);
                        ChangeAtlasAndSprite.ChangeItemVOIcon(this.objDic[$"obj_kong_icon{i + 1}"], this.m_gameModel.getItemVOByItemId(this.m_itemVO.addFumoPropIdArr[index]));
                        this.SetKongShuXing(this.m_itemVO.addFightDataArr[index], i + 1);
                    }
                    index++;
                }
                // Every pass writes the same slot 3 objects, so when tsKong is more than 1, the
                // last entry's state is the one that stays.
                for (int j = 0; j < this.m_itemVO.tsKong; j++)
                {
                    this.objDic["obj_kong_3"].SetActive(true);
                    if (this.m_itemVO.addFightDataArr[index] == null)
                    {
                        this.objDic["obj_kong_icon3"].SetActive(false);
                        this.objDic["obj_gai_3"].SetActive(false);
                        this.objDic["obj_kong_3"].GetComponent<UISprite>().spriteName = "dakong-2";
                    }
                    else
                    {
                        this.objDic["obj_kong_3"].GetComponent<UISprite>().spriteName = "dakong-2--";
                        this.objDic["obj_kong_icon3"].SetActive(true);
                        this.objDic["obj_gai_3"].SetActive(true);
                        ChangeAtlasAndSprite.ChangeItemVOIcon(this.objDic["obj_kong_icon3"], this.m_gameModel.getItemVOByItemId(this.m_itemVO.addFumoPropIdArr[index]));
                        this.SetKongShuXing(this.m_itemVO.addFightDataArr[index], 3);
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Builds two space-separated strings in the same order, names in one and values in the
        /// other, so the two labels line up entry by entry. Only non-zero int values count, and
        /// positive ones get a plus sign. For example, attributes a = 5 and b = -3 give names "A B
        /// " and values "+5 -3 ", with A and B being the names returned by getNameZh.
        /// </summary>
        private void SetKongShuXing(FightDataVO fightDataVo, int kongIndex)
        {
            string str = "";
            string str2 = "";
            // A value that is not a boxed int is skipped; non-int types are not converted.
            foreach (KeyValuePair<object, object> pair in fightDataVo.getAttrDic())
            {
                if (pair.Value.GetType() == typeof(int))
                {
                    int num = (int) pair.Value;
                    if (num != 0)
                    {
                        Debug.Log("Key = " + pair.Key + ", Value = " + pair.Value);
                        str = str + GetAttributesNameZh.getNameZh(pair.Key.ToString());
                        str2 = str2 + ((num >= 0) ? ("+" + num.ToString()) : num.ToString());
                        str = str + " ";
                        str2 = str2 + " ";
                    }
                }
            }
            this.objDic[$"obj_kong{kongIndex}_num"].GetComponent<UILabel>().text = str2;
            this.objDic[$"obj_kong{kongIndex}_name"].GetComponent<UILabel>().text = str;
        }

        /// <summary>
        /// Splits the item's positive int attributes between two labels. Keys listed in isLevel go
        /// to str2 and obj_tsxg_lable, and all others go to str and obj_shuxing_lab. Each line
        /// shows a base value, found by dividing the total by attrAdd, followed by the difference
        /// between total and base, in green if it is positive or red if it is negative. When the
        /// difference is zero, only the total is shown.
        /// </summary>
        public void GetShuxingList(ItemVO item)
        {
            List<string> list = new List<string>();
            string str = "";
            string str2 = "";
            IDictionary<object, object> attrDic = item.fightData.getAttrDic();
            using (IEnumerator<object> enumerator = attrDic.Keys.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    // The null check comes before GetType, so null values are skipped without
                    // throwing.
                    if ((attrDic[enumerator.Current] != null) && (attrDic[enumerator.Current].GetType() == typeof(int)))
                    {
                        int num = (int) attrDic[enumerator.Current];
                        if (num > 0)
                        {
                            Debug.Log("Key = " + enumerator.Current + ", Value = " + attrDic[enumerator.Current]);
                            // Percent keys are stored scaled by 100. For example, num = 300 with
                            // attrAdd = 2 gives num2 = 3, num3 = 1.5 and num4 = 1.5, shown as the
                            // name, then "1.5%", then a green "+1.5%".
                            if (this.isJiabaifenhao(enumerator.Current.ToString()))
                            {
                                float num2 = ((float) num) / 100f;
                                float num3 = (((float) num) / ((float) item.attrAdd)) / 100f;
                                float num4 = num2 - num3;
                                if (this.isLevel(enumerator.Current.ToString()))
                                {
                                    // A newline goes in only between entries, so the label never
                                    // starts with a blank line.
                                    if (str2 != "")
                                    {
                                        str2 = str2 + "\n";
                                    }
                                    if (num4 > 0f)
                                    {
                                        str2 = str2 + GetAttributesNameZh.getNameZh(enumerator.Current.ToString()) + "   " + num3 + "%" + $"[22ec6e]  +{num4}%[-]";
                                    }
                                    else if (num4 < 0f)
                                    {
                                        str2 = str2 + GetAttributesNameZh.getNameZh(enumerator.Current.ToString()) + "   " + num3 + "%" + $"[ff5a39]  -{-num4}%[-]";
                                    }
                                    else
                                    {
                                        str2 = str2 + GetAttributesNameZh.getNameZh(enumerator.Current.ToString()) + "   " + num2 + "%";
                                    }
                                }
                                else
                                {
                                    if (str != "")
                                    {
                                        str = str + "\n";
                                    }
                                    if (num4 > 0f)
                                    {
                                        str = str + GetAttributesNameZh.getNameZh(enumerator.Current.ToString()) + "   " + num3 + "%" + $"[22ec6e]  +{num4}%[-]";
                                    }
                                    else if (num4 < 0f)
                                    {
                                        str = str + GetAttributesNameZh.getNameZh(enumerator.Current.ToString()) + "   " + num3 + "%" + $"[ff5a39]  -{-num4}%[-]";
                                    }
                                    else
                                    {
                                        str = str + GetAttributesNameZh.getNameZh(enumerator.Current.ToString()) + "   " + num2 + "%";
                                    }
                                }
                            }
                            else
                            {
                                // Integer keys truncate the base. For example, num = 7 with
                                // attrAdd = 2 gives num6 = 3 and num7 = 4, shown as the name, then
                                // "3", then a green "+4". With attrAdd = 1 the difference is 0 and
                                // only the total 7 appears.
                                int num5 = num;
                                int num6 = (int) (((float) num) / ((float) item.attrAdd));
                                int num7 = num5 - num6;
                                if (this.isLevel(enumerator.Current.ToString()))
                                {
                                    if (str2 != "")
                                    {
                                        str2 = str2 + "\n";
                                    }
                                    if (num7 > 0)
                                    {
                                        str2 = str2 + GetAttributesNameZh.getNameZh(enumerator.Current.ToString()) + "   " + num6 + $"[22ec6e]  +{num7}[-]";
                                    }
                                    else if (num7 < 0)
                                    {
                                        str2 = str2 + GetAttributesNameZh.getNameZh(enumerator.Current.ToString()) + "   " + num6 + $"[ff5a39]  -{-num7}[-]";
                                    }
                                    else
                                    {
                                        str2 = str2 + GetAttributesNameZh.getNameZh(enumerator.Current.ToString()) + ((num5 >= 0) ? ("   " + num5) : num5.ToString());
                                    }
                                }
                                else
                                {
                                    if (str != "")
                                    {
                                        str = str + "\n";
                                    }
                                    if (num7 > 0)
                                    {
                                        str = str + GetAttributesNameZh.getNameZh(enumerator.Current.ToString()) + "   " + num6 + $"[22ec6e]  +{num7}[-]";
                                    }
                                    else if (num7 < 0)
                                    {
                                        str = str + GetAttributesNameZh.getNameZh(enumerator.Current.ToString()) + "   " + num6 + $"[ff5a39]  -{-num7}[-]";
                                    }
                                    else
                                    {
                                        str = str + GetAttributesNameZh.getNameZh(enumerator.Current.ToString()) + ((num5 >= 0) ? ("   " + num5) : num5.ToString());
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Both labels are set on every call, so an item with no qualifying attributes clears
            // any text left from the previous item.
            list.Add(str);
            list.Add(str2);
            this.objDic["obj_shuxing_lab"].GetComponent<UILabel>().text = str;
            this.objDic["obj_tsxg_lable"].GetComponent<UILabel>().text = str2;
        }

        /// <summary>
        /// Keys whose stored value is shown as a percent after dividing by 100. This list has
        /// subHurt but not bjHurt, so subHurt is shown as a percent in the first label, while
        /// bjHurt is shown as a whole number in the second.
        /// </summary>
        public bool isJiabaifenhao(string str)
        {
            List<string> list = new List<string> { 
                "subHurt", "bj", "rx", "xx", "hf", "js", "lj", "fj", "fs", "dz", "coo", "addHurt", "kb"
             };
            return list.Contains(str);
        }

        /// <summary>
        /// Keys whose lines go to the second label (obj_tsxg_lable) instead of the first. A new
        /// attribute key must be added here and/or to isJiabaifenhao to get the right label and
        /// number format.
        /// </summary>
        public bool isLevel(string str)
        {
            List<string> list = new List<string> { 
                "bj", "rx", "xx", "hf", "js", "lj", "fj", "fs", "dz", "coo", "addHurt", "kb", "bjHurt"
             };
            return list.Contains(str);
        }
    }
}
