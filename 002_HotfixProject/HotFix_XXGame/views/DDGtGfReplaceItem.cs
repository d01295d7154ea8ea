/*
 * Shows one entry in a replacement list, built from DDGtGfReplaceData that holds either a gongti
 * (Gt, checked first) or a skill. A release before m_longClickDuration dispatches
 * DD_GTGF_ITEM_SELECT with the data. Holding that long makes gameUpdate open the matching detail
 * popup instead, and the later release sends nothing. The entry also listens for
 * DD_GTGF_SELECT_OR_NOT and shows obj_sp_select when its key is the selected gongti id or is in
 * the selected skill list.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views {
    /// <summary>
    /// 弟子详情界面 功体功法 置换 物品条目
    /// </summary>
    public class DDGtGfReplaceItem : MVCSView {

        public static string NAME = "DDGtGfReplaceItem";

        public override void addComponent(GameObject obj)
        {

            obj.AddComponent<DDGtGfReplaceItem>();
        }


        private GameModel m_gameModel;
        private ConfigModel m_configModel;

        private DDGtGfReplaceData m_gtgfData;
        //长按事件持续多少秒以后触发
        float m_longClickDuration;
        //上一次按钮被按下的时间
        float m_lastPress;
        //记录是否按钮处于按着的状态
        bool m_btnPressed;
        bool m_canClicked;

        public override void init()
        {
            m_longClickDuration = 1;
            m_lastPress = -1f;
            m_btnPressed = false;
            m_canClicked = true;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            // data must be a DDGtGfReplaceData; every other method reads Gt or Skill from it.
            m_gtgfData = data as DDGtGfReplaceData;

            initUI();
        }
        public override void OnRegister()
        { 
            //按住
            UIEventListener.Get(objDic["obj_itemBg"]).onPress = onItemPress;
            addEventListener(GlobalEvent.DD_GTGF_SELECT_OR_NOT, gtSelectHandler);
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.DD_GTGF_SELECT_OR_NOT, gtSelectHandler);
        }
        public override int depth()
        {
            return 60;
        }

        protected override void gameUpdate()
        {
            // Clearing m_btnPressed first makes the long press fire once per hold, e.g. pressed at
            // 10.0, it fires on the first update at or after 11.0.
            if (m_btnPressed &&
                Time.realtimeSinceStartup - m_lastPress >= m_longClickDuration)
            {
                m_btnPressed = false;
                longPressed();
            }
        }

        #region 事件处理

        private void gtSelectHandler(GEvent gEvent)
        {
            if (gEvent.data == null)
                return;

            // Events whose data is not a DDGtGfSelectOrNotData are ignored.
            DDGtGfSelectOrNotData mdyHeroData = gEvent.data as DDGtGfSelectOrNotData;
            if (mdyHeroData == null)
            {
                return;
            }

            if (m_gtgfData.Gt != null)
            {
                // Passing false when the ids match turns the selection marker on for this entry.
                setItemEnabled(mdyHeroData._gtId != m_gtgfData.Gt.Key);
            }
            else if(m_gtgfData.Skill != null)
            {
                // The skill case checks membership in _gfList, so several skill entries can be
                // marked at once.
                setItemEnabled(!mdyHeroData._gfList.Contains(m_gtgfData.Skill.Key));
            }
        }

        private void onItemPress(GameObject btn, bool isPressed)//按下弹起事件
        {
            if (isPressed)
            {
                //按下
                m_btnPressed = true;
                m_lastPress = Time.realtimeSinceStartup;
                return;
            }

            // A hold that already fired longPressed also fails this time test, so one press never
            // triggers both paths.
            m_btnPressed = false;
            //弹起
            if (Time.realtimeSinceStartup - m_lastPress < m_longClickDuration)
            {
                shortPressed();
            }
        }

        #endregion


        #region function

        private void initUI()
        {
            //display
            if (m_gtgfData.Gt != null)
            {
                // 图标
                ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_sp_icon"], m_gtgfData.Gt);
                // 名
                objDic["obj_label_itemName"].GetComponent<UILabel>().text = m_gtgfData.Gt.name;
                // 品级
                objDic["obj_sp_pjBg"].GetComponent<UISprite>().spriteName = string.Format("pj_{0}", m_gtgfData.Gt.lv + 1);
                // 层数
                objDic["obj_lab_lv"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(m_gtgfData.Gt.nowChong) + "重";
            }
            else if (m_gtgfData.Skill != null)
            {
                // 图标
                ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_sp_icon"], m_gtgfData.Skill, true);
                // 名
                objDic["obj_label_itemName"].GetComponent<UILabel>().text = m_gtgfData.Skill.name;
                // 品级
                objDic["obj_sp_pjBg"].GetComponent<UISprite>().spriteName = string.Format("pj_{0}", m_gtgfData.Skill.lv + 1);
                // 层数
                objDic["obj_lab_lv"].GetComponent<UILabel>().text = m_gtgfData.Skill.skillLv + "层";
            }
        }

        //长按
        private void longPressed()
        {
            Debug.Log("-------------长按");
            if (m_gtgfData.Gt != null)
            {
                // The gongti detail gets no item, only the role and this entry's gongti.
                DDGongTiDetailData ddGongTiDetailData = new DDGongTiDetailData();
                ddGongTiDetailData.itemVo = null;
                ddGongTiDetailData.roleVo = m_gtgfData.RoleVo;
                ddGongTiDetailData.gongti = m_gtgfData.Gt;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/dadian/gtgf/DDGongTiDetailUI", uiCanvas.transform, DDGongTiDetailUIView.NAME, ddGongTiDetailData));
            }
            else if (m_gtgfData.Skill != null)
            {
                DDGongFaDetailData ddGongFaDetailData = new DDGongFaDetailData();
                ddGongFaDetailData.isFuDian = false;
                // The skill detail opens with isReplace true and isFuDian false.
                ddGongFaDetailData.isReplace = true;
                ddGongFaDetailData.itemVo = null;
                ddGongFaDetailData.roleVo = m_gtgfData.RoleVo;
                ddGongFaDetailData.skill = m_gtgfData.Skill;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/dadian/gtgf/newgf/FajueDetailUI", uiCanvas.transform, DDGongFaDetailUIView.NAME, ddGongFaDetailData));
            }
        }

        //短按
        private void shortPressed()
        {
            Debug.Log("-------------短按");
            // Sends the whole replace data, gongti or skill, as the selection.
            dispatchEvent(GlobalEvent.DD_GTGF_ITEM_SELECT, m_gtgfData);
        }

        /// <summary>
        /// False shows the marker and stores false in m_canClicked.
        /// </summary>
        private void setItemEnabled(bool isEnabled = true)
        {
            m_canClicked = isEnabled;
            objDic["obj_sp_select"].SetActive(!isEnabled);
        }

        #endregion
    }
}
