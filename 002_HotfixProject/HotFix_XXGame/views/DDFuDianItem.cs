/*
 * Two MVCS views display gong ti and skill entries built from DDGtGfData. DDFuDianTianItem fills
 * up to seven numbered slots from a List<DDGtGfData>, while DDFuDianItem shows a single entry. In
 * init, each view fetches its models and services, casts its data and draws icons, names and the
 * not-got look. A click opens the matching detail UI through a CREAT_GAME_OBJ event. If
 * RedPointService reports a red point removed, it also adds currency scaled by the entry's level.
 * ShowRedPoint scans red-point records under the "DD.FD" path and lights the dot of each entry
 * whose key id matches.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Multi-slot view: screen slot n (objects suffixed n) shows list entry n-1.
    /// </summary>
    public class DDFuDianTianItem:MVCSView
    {
        public static string NAME = "DDFuDianTianItem";

        /// <summary>
        /// Set once in init from the view's data; its order fixes which slot each entry occupies.
        /// </summary>
        private List<DDGtGfData> m_dataList;
        private RedPointModel _redPointModel;
        private RedPointService _redPointService;
        private ConfigModel _configModel;
        private GameModel gameModel;
        
        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDFuDianTianItem>();
        }

        public override void init()
        {
            _redPointModel = (RedPointModel) getModel(RedPointModel.NAME);
            _configModel = (ConfigModel)getModel(ConfigModel.NAME);
            _redPointService = (RedPointService) getService(RedPointService.NAME);
            gameModel = (GameModel) getModel(GameModel.NAME);
            // The data passed in must be a List<DDGtGfData>, because the as-cast gives null
            // otherwise and updateUI reads Count right away.
            m_dataList = data as List<DDGtGfData>;
            updateUI();
        }

        public override void OnRegister()
        {
            // All seven buttons share one handler, which recovers the slot number from the clicked
            // button's name.
            UIEventListener.Get(objDic["obj_btn_1"]).onClick = DetailHandler;
            UIEventListener.Get(objDic["obj_btn_2"]).onClick = DetailHandler;
            UIEventListener.Get(objDic["obj_btn_3"]).onClick = DetailHandler;
            UIEventListener.Get(objDic["obj_btn_4"]).onClick = DetailHandler;
            UIEventListener.Get(objDic["obj_btn_5"]).onClick = DetailHandler;
            UIEventListener.Get(objDic["obj_btn_6"]).onClick = DetailHandler;
            UIEventListener.Get(objDic["obj_btn_7"]).onClick = DetailHandler;
        }

        public override void OnRemove()
        {
        }

        public override int depth()
        {
            return 15;
        }

        private void DetailHandler(GameObject btn)
        {
            // Only the last character of the name is taken, e.g. "obj_btn_3" gives "3", index 3
            // and list entry 2, so slot numbers must stay single digits.
            string btnIndex = btn.name.Substring(btn.name.Length-1, 1);
            int index = int.Parse(btnIndex);
            // Slots past the list's end do nothing; updateUI also disables their colliders.
            if (index <= m_dataList.Count)
            {
                // _gt is checked before _skill, so an entry carrying both is treated as a gt.
                if (m_dataList[index - 1]._gt != null)
                {
                    // Opened in See mode; gt entries look up their item with 1000 and skill
                    // entries with 1100, each keyed by the entry's Key.
                    GongTiShuDetailData data = new GongTiShuDetailData()
                    {
                        comeType = BackpackItemType.See,
                        itemVO = _configModel.GetGtGfItemById(1000, m_dataList[index - 1]._gt.Key),
                        gt = m_dataList[index-1]._gt
                    };
                    dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOTWORETURN);
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui_4/dadian/gtgfShu/GongTiShuDetailUI",
                            uiCanvas.transform, GongTiShuDetailUI.NAME, data));
                    // The reward runs only when the removal call returns true. Type 1 here matches
                    // the '1' type digit that ShowRedPoint reads from red-point keys.
                    if (_redPointService.RemoveRedPointFd(1, m_dataList[index - 1]._gt.Key))
                    {
                        // Reward by level: lv 1 gives 5, lv 2 gives 10, lv 3 gives 30, lv 4 gives
                        // 50. Any other lv is outside the array and throws.
                        int[] rmbs = {5, 10, 30, 50};
                        // This gt branch adds straight to gameModel.rmb, while the skill branch
                        // below goes through addMoney.
                        gameModel.rmb += rmbs[m_dataList[index - 1]._gt.lv-1];
                        dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOGETYU);
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("仙玉 +{0}",rmbs[m_dataList[index - 1]._gt.lv-1]));
                    }

                    // The slot's dot is hidden whether or not the removal returned true.
                    objDic["obj_redPoint_"+btnIndex].SetActive(false);
                }else if (m_dataList[index - 1]._skill != null)
                {
                    FajueShuDetailData data = new FajueShuDetailData()
                    {
                        comeType = BackpackItemType.See,
                        itemVO = _configModel.GetGtGfItemById(1100, m_dataList[index - 1]._skill.Key),
                        skill = m_dataList[index -1]._skill
                    };
                    dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOTWORETURN);
                    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui_4/dadian/gtgfShu/FajueShuDetailUI",
                            uiCanvas.transform, FajueShuDetailUI.NAME, data));
                    if (_redPointService.RemoveRedPointFd(2, m_dataList[index - 1]._skill.Key))
                    {
                        int[] rmbs = {5, 10, 30, 50};
                        gameModel.addMoney(rmbs[m_dataList[index - 1]._skill.lv-1]);
                        dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOGETYU);
                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("仙玉 +{0}",rmbs[m_dataList[index - 1]._skill.lv-1]));
                    }

                    objDic["obj_redPoint_"+btnIndex].SetActive(false);
                }
            }
        }

        /// <summary>
        /// For each entry it sets the icon and the stripped name on slot i+1, then shows the
        /// not-got state. Afterwards it shuts off clicks on the unused slots.
        /// </summary>
        private void updateUI()
        {
            Debug.Log(m_dataList.Count);
            int gtLen = m_dataList.Count;
            for (int i = 0; i < m_dataList.Count; i++)
            {
                if (m_dataList[i]._gt != null)
                {
                    ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_sp_icon"+(i+1)], m_dataList[i]._gt,m_dataList[i].isLearned);
                    objDic["obj_name"+(i+1)].GetComponent<UILabel>().text = getShowName(m_dataList[i]._gt.name);
                }else if (m_dataList[i]._skill != null)
                {
                    ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_sp_icon"+(i+1)],m_dataList[i]._skill,m_dataList[i].isLearned);
                    objDic["obj_name"+(i+1)].GetComponent<UILabel>().text = getShowName(m_dataList[i]._skill.name);
                }

                // Got entries hide the obj_dontShow cover. Others keep it and have their icon
                // sprite switched to a new material using the Custom/MaskGray2 shader.
                if (m_dataList[i].isGot)
                {
                    objDic["obj_dontShow"+(i+1)].SetActive(false);
                }
                else
                {
                    // A fresh Material is created for each not-got slot on every call.
                    Material mh = new Material(Shader.Find("Custom/MaskGray2"));
                    objDic["obj_sp_icon"+(i+1)].GetComponent<UISprite>().material = mh;
                }
            }

            // If GTGF_LIST_LEN were 7 and the list held 5 entries, the loop would disable the
            // colliders of obj_btn_6 and obj_btn_7.
            if (gtLen < DDFuDianUiView.GTGF_LIST_LEN)
            {
                for (int i = 1; i <= DDFuDianUiView.GTGF_LIST_LEN - gtLen; i++)
                {
                    objDic["obj_btn_" + (gtLen + i)].GetComponent<BoxCollider>().enabled = false;
                }
            }
        }

        /// <summary>
        /// Removes every occurrence of each listed character in turn, e.g. "真•X" becomes "X"; a
        /// name without them comes back unchanged.
        /// </summary>
        private string getShowName(string name)
        {
            string[] delStr = new string[]{"•", "残", "仿", "伪","真"};
            for (int i = 0; i < delStr.Length; i++)
            {
                name = name.Replace(delStr[i], "");
            }
            Debug.Log(name);
            return name;
        }
        
        /// <summary>
        /// Each matching key is split on '_'. For "a_b_1_42", strs[2][0] is '1' (gt) and strs[3] is
        /// "42", so every gt entry with Key 42 has its slot number queued. This method only turns
        /// dots on.
        /// </summary>
        protected override void ShowRedPoint()
        {
            List<string> keyIds = new List<string>();
            foreach (var pair in _redPointModel.CurRedPointDatas)
            {
                if (pair.Value.Path.StartsWith("DD.FD") && pair.Value.IsShow)
                {
                    string[] strs = pair.Key.Split('_');
                    // Keys with fewer than four parts are skipped, so the indexes below stay in
                    // range.
                    if (strs.Length >= 4)
                    {
                        // Only the first character of the third part is compared, and only '1' and
                        // '2' are handled.
                        char type = strs[2][0];
                        string id = strs[3];

                        for (int i = 0; i < m_dataList.Count; i++)
                        {
                            DDGtGfData data = m_dataList[i];
                            if (data != null)
                            {
                                if (type == '1')
                                {
                                    if (data._gt != null && id == data._gt.Key.ToString())
                                    {
                                        keyIds.Add((i+1) + "");
                                    }
                                } else if (type == '2')
                                {
                                    if (data._skill != null && id == data._skill.Key.ToString())
                                    {
                                        keyIds.Add((i+1) + "");
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Dots are switched on after the scan, and a slot matched by several records is simply
            // set active again.
            foreach (var s in keyIds)
            {
                objDic["obj_redPoint_" + s].SetActive(true);
            }
            
        }

        private void RefreshRedPoint(GEvent obj)
        {
            if (obj != null){
                var path = obj.data;
            }
        }
    }

    /// <summary>
    /// One display entry. The views read _gt first and fall back to _skill. isGot drives the
    /// not-got look and isLearned is passed to the icon helpers.
    /// </summary>
    public class DDGtGfData
    {
        public gt _gt;
        public skill _skill;
        public bool isGot;
        public bool isLearned;
    }
    
    /// <summary>
    /// Single-entry version of the slot view. Its objects have no numeric suffix, and its data is
    /// one DDGtGfData.
    /// </summary>
    public class DDFuDianItem:MVCSView
    {
        public static string NAME = "DDFuDianItem";
        private DDGtGfData m_gtgf;
    
        private RedPointModel _redPointModel;
        private ConfigModel _configModel;
        private GameModel gameModel;
        
        private RedPointService _redPointService;
    
    
    
        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDFuDianItem>();
        }
    
    
        public override void init()
        {
            _redPointModel = (RedPointModel) getModel(RedPointModel.NAME);
            _configModel = (ConfigModel)getModel(ConfigModel.NAME);
            _redPointService = (RedPointService) getService(RedPointService.NAME);
            gameModel = (GameModel) getModel(GameModel.NAME);
            // The data must be a DDGtGfData, because updateUI dereferences m_gtgf without a null
            // check.
            m_gtgf = data as DDGtGfData;
            updateUI();
        }
    
        public override void OnRegister()
        {
            // Only the icon button opens the detail.
            UIEventListener.Get(objDic["obj_btn_icon"]).onClick = gtDetailHandler;
        }
    
        public override void OnRemove()
        {
        }
        
        public override int depth()
        {
            return 15;
        }
    
        /// <summary>
        /// Follows the same path as the multi-slot handler: detail UI first, then the reward if the
        /// red point removal returns true, then the dot is hidden.
        /// </summary>
        private void gtDetailHandler(GameObject go)
        {
            if (m_gtgf._gt != null)
            {
                GongTiShuDetailData data = new GongTiShuDetailData()
                {
                    comeType = BackpackItemType.See,
                    itemVO = _configModel.GetGtGfItemById(1000, m_gtgf._gt.Key),
                    gt = m_gtgf._gt
                };
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOTWORETURN);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/dadian/gtgfShu/GongTiShuDetailUI",
                        uiCanvas.transform, GongTiShuDetailUI.NAME, data));
                if (_redPointService.RemoveRedPointFd(1, m_gtgf._gt.Key))
                {
                    int[] rmbs = {5, 10, 30, 50};
                    // The reward table and lv-1 indexing are the same as in the multi-slot view,
                    // so lv must be 1 to 4.
                    gameModel.rmb += rmbs[m_gtgf._gt.lv-1];
                    dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOGETYU);
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("仙玉 +{0}",rmbs[m_gtgf._gt.lv-1]));
                }

                objDic["obj_redPoint"].SetActive(false);
            }else if (m_gtgf._skill != null)
            {
                FajueShuDetailData data = new FajueShuDetailData()
                {
                    comeType = BackpackItemType.See,
                    itemVO = _configModel.GetGtGfItemById(1100, m_gtgf._skill.Key),
                    skill = m_gtgf._skill
                };
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOTWORETURN);
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/dadian/gtgfShu/FajueShuDetailUI",
                        uiCanvas.transform, FajueShuDetailUI.NAME, data));
                if (_redPointService.RemoveRedPointFd(2, m_gtgf._skill.Key))
                {
                    int[] rmbs = {5, 10, 30, 50};
                    // Unlike the multi-slot skill branch, this adds to rmb directly rather than
                    // calling addMoney.
                    gameModel.rmb += rmbs[m_gtgf._skill.lv-1];
                    dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOGETYU);
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("仙玉 +{0}",rmbs[m_gtgf._skill.lv-1]));
                }

                objDic["obj_redPoint"].SetActive(false);
            }
        }
    
        /// <summary>
        /// A not-got entry gets more changes than a multi-slot one. The icon color is set to black,
        /// the button sprite is swapped, and the MaskGray2 material goes on the name label instead
        /// of the icon.
        /// </summary>
        private void updateUI()
        {
            if (m_gtgf._gt != null)
            {
                // The full name is shown here, without getShowName's stripping.
                objDic["obj_name_label"].GetComponent<UILabel>().text = m_gtgf._gt.name;
                ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_sp_icon"], m_gtgf._gt,m_gtgf.isLearned);
            }else if (m_gtgf._skill != null)
            {
                objDic["obj_name_label"].GetComponent<UILabel>().text = m_gtgf._skill.name;
                ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_sp_icon"],m_gtgf._skill,m_gtgf.isLearned);
            }

            if (m_gtgf.isGot)
            {
                objDic["obj_dontShow"].SetActive(false);
            }
            else
            {
                objDic["obj_sp_icon"].GetComponent<UISprite>().color = Color.black;
                objDic["obj_btn_icon"].GetComponent<UISprite>().spriteName = "dixuanhuang_di_1";
                Material mh = new Material(Shader.Find("Custom/MaskGray2"));
                objDic["obj_name_label"].GetComponent<UILabel>().material = mh;
            }
        }
        
        /// <summary>
        /// Builds a sprite name from the level, e.g. lv 3 gives "yinzhang_di". Any lv outside 1 to
        /// 4 leaves just "yinzhang_".
        /// </summary>
        private string yinZhangName(int lv)
        {
            string yinzhang = "yinzhang_";
            switch (lv)
            {
                case 1:
                    yinzhang += "huang";
                    break;
                case 2:
                    yinzhang += "xuan";
                    break;
                case 3:
                    yinzhang += "di";
                    break;
                case 4:
                    yinzhang += "tian";
                    break;
            }

            return yinzhang;
        }

        private string getShowName(string name)
        {
            string[] delStr = new string[]{"•", "残", "仿", "伪","真"};
            for (int i = 0; i < delStr.Length; i++)
            {
                name = name.Replace(delStr[i], "");
            }
            Debug.Log(name);
            return name;
        }

        /// <summary>
        /// Same key parsing as the multi-slot view, but compared against this one entry. The gt and
        /// skill checks are independent, and only a matching id turns the dot on.
        /// </summary>
        protected override void ShowRedPoint()
        {
            foreach (var pair in _redPointModel.CurRedPointDatas)
            {
                if (pair.Value.Path.StartsWith("DD.FD") && pair.Value.IsShow)
                {
                    string[] strs = pair.Key.Split('_');
                    if (strs.Length >= 4)
                    {
                        char type = strs[2][0];
                        string id = strs[3];
                        if (m_gtgf._gt != null && type == '1')
                        {
                            if (id == m_gtgf._gt.Key.ToString())
                            {
                                objDic["obj_redPoint"].SetActive(true);
                            }
                        }

                        if (m_gtgf._skill != null && type == '2')
                        {
                            if (id == m_gtgf._skill.Key.ToString())
                            {
                                objDic["obj_redPoint"].SetActive(true);
                            }
                        }
                    }
                }
            }
        }

        private void RefreshRedPoint(GEvent obj)
        {
            if (obj != null){
                var path = obj.data;
            }
        }
    }
}
