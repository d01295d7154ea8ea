/*
 * Shows one fighter's result card on the victory screen. init takes the role from the view data
 * and the per-realm exp cap from ConfigModel, works out whether the role was already at the cap,
 * and draws the static parts. While the role is not yet full, gameUpdate counts the gained exp up
 * from zero, moving the label and progress bar together. When the count ends and the role has
 * reached the cap, ExpIsFull swaps the card to its full state.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class FERoleItem : MVCSView
    {
        public static string NAME = "FERoleItem";
        public RoleVO m_roleVo;
        private int speed = 1;
        private GameModel m_gameModel;
        private ConfigModel m_configModel;


        /// <summary>
        /// Attaches this view type to a freshly created object; each view class adds its own type
        /// here.
        /// </summary>
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<FERoleItem>();
        }

        /// <summary>
        /// The models must be fetched and m_roleVo set before curJJMaxGfExp and isExpFull are read,
        /// since both index gfMaxExp by the role's jj.
        /// </summary>
        public override void init()
        {
            this.m_configModel = this.getModel(ConfigModel.NAME) as ConfigModel;
            this.m_gameModel = this.getModel(GameModel.NAME) as GameModel;

            this.m_roleVo = this.data as RoleVO;

            // Resets the animation state so each run of init starts counting the gain from zero at
            // the normal speed.
            _showAni = false;
            addGfExp = 0;
            speed = 1;

            curJJMaxGfExp = m_configModel.gfMaxExp[m_roleVo.jj].ToFloat();

            // Full only if the role was already at the cap with no exp gained this time; a role
            // that reaches the cap through this gain still animates first.
            isExpFull = m_roleVo.gfexp >= m_configModel.gfMaxExp[m_roleVo.jj] && m_roleVo.GfTempExp == 0;

            // Sorting order 501 sits one above the 500 used by FightEndUIVIew, so this card draws
            // on top of the panel that creates it.
            this.gameObject.GetComponent<UIPanel>().sortingOrder = this.depth();
            this.initUI();
        }
        public override void OnRegister()
        {
        }

        public override void OnRemove()
        {
        }
        #region 动态进度
        private bool _showAni;//播放进度条动画
        private float curJJMaxGfExp;//当前阶境界经验值
        private float addGfExp;//显示功法经验
        private bool isExpFull;

        /// <summary>
        /// Returns 501, the same value init uses as the panel's sorting order.
        /// </summary>
        public override int depth()
        {
            return 501;
        }

        protected override void gameUpdate()
        {
            if (!_showAni) return;

            // Each frame adds deltaTime × GfTempExp × speed, so with speed 1 the count takes about
            // one second whatever the gain; e.g. a gain of 200 at 0.016 s per frame adds 3.2 a
            // frame and, after clamping, ends at exactly 200.
            if (_showAni && addGfExp < m_roleVo.GfTempExp)
            {
                addGfExp += Time.deltaTime * this.m_roleVo.GfTempExp * speed;
                addGfExp = addGfExp > m_roleVo.GfTempExp ? m_roleVo.GfTempExp : addGfExp;
                // Once ExpIsFull has run, the gain label is hidden, so it is not updated.
                if (!isExpFull)
                    this.objDic["obj_label_addExp"].GetComponent<UILabel>().text = "+" + addGfExp.ToInt32();

                ((UIBasicSprite)this.objDic["obj_pb"].GetComponent<UISprite>()).fillAmount = (float)(m_roleVo.gfexp - m_roleVo.GfTempExp + addGfExp) / curJJMaxGfExp;

                if (this.objDic["obj_pb_label"] != null && this.objDic["obj_pb_label"].GetComponent<UILabel>() != null)
                {
                    // The bar starts from the pre-gain value gfexp − GfTempExp; e.g. gfexp 500,
                    // gain 200 and cap 1000 move the fill from 0.3 to 0.5 and the label from
                    // 300/1000 to 500/1000.
                    objDic["obj_pb_label"].GetComponent<UILabel>().text = string.Format("{0}/{1}", ((m_roleVo.gfexp - m_roleVo.GfTempExp + addGfExp)).ToInt32(), curJJMaxGfExp);
                }

            }
            else
            {
                // This branch is reached after the count ends or at once when GfTempExp is 0, and
                // it stops the animation either way.
                if (m_roleVo.gfexp >= m_configModel.gfMaxExp[m_roleVo.jj])
                    ExpIsFull();
                _showAni = false;
            }
        }
        #endregion

        #region UI

        private void initUI()
        {
            ChangeAtlasAndSprite.ChangeHeadIcon(this.objDic["obj_roleIcon"], m_roleVo);

            if (this.objDic["obj_role_jj_level"] != null && this.objDic["obj_role_jj_level"].GetComponent<UILabel>() != null)
            {
                string chongjs = "";

                // A jjChong of 10 with lvupType 2 gets a fixed suffix; every other case gets the
                // Chinese numeral of jjChong plus a rank suffix. The realm name from jj goes
                // before it.
                if (m_roleVo.jjChong == 10 && m_roleVo.lvupType == 2)
                {
                    chongjs = "圆满";
                }
                else
                {
                    chongjs = NumToChinese.GetChineseNum(m_roleVo.jjChong) + "阶";
                }

                this.objDic["obj_role_jj_level"].GetComponent<UILabel>().text = Utils.GetJingJieName(m_roleVo.jj) + chongjs;

            }

            UISprite jj_bg = this.objDic["obj_role_jj_bg"].GetComponent<UISprite>();
            jj_bg.atlas = resLoader.Load<GameObject>("atlas_4/public/public").GetComponent<UIAtlas>();
            // The label background comes from zizhi minus one, e.g. zizhi 3 picks "p_biaoqian_2".
            jj_bg.spriteName = string.Format("p_biaoqian_{0}", m_roleVo.zizhi - 1);
            ((UIRect)jj_bg).alpha = 0.7f;

            this.objDic["obj_label_name"].GetComponent<UILabel>().text = m_roleVo.name;

            UILabel addExp = this.objDic["obj_label_addExp"].GetComponent<UILabel>();

            // A role already full skips the starting values and the count-up and goes straight to
            // the full layout.
            if (isExpFull)
            {
                ExpIsFull();
            }
            else
            {
                ((UIWidget)addExp).color = new Color(0.19215687f, 0.81960785f, 0.29411766f);

                addExp.text = "+0";

                ((UIBasicSprite)this.objDic["obj_pb"].GetComponent<UISprite>()).fillAmount = (float)(m_roleVo.gfexp - m_roleVo.GfTempExp) / curJJMaxGfExp;

                if (this.objDic["obj_pb_label"] != null && this.objDic["obj_pb_label"].GetComponent<UILabel>() != null)
                {
                    objDic["obj_pb_label"].GetComponent<UILabel>().text = string.Format("{0}/{1}", m_roleVo.gfexp - m_roleVo.GfTempExp, curJJMaxGfExp);
                }
            }


            // Starts the count-up only for a role that was not full at init.
            this._showAni = isExpFull ? false : true;

        }

        /// <summary>
        /// Hides both gain labels, shows the full marker, sets the text to the pre-gain value over
        /// the cap and swaps the bar sprite. It also sets isExpFull so gameUpdate stops writing the
        /// gain label.
        /// </summary>
        private void ExpIsFull()
        {
            isExpFull = true;
            objDic["obj_label_addExpTip"].SetActive(false);
            objDic["obj_label_addExp"].SetActive(false);
            objDic["obj_expFull"].SetActive(true);
            if (objDic["obj_pb_label"] != null && objDic["obj_pb_label"].GetComponent<UILabel>() != null)
            {
                objDic["obj_pb_label"].GetComponent<UILabel>().text = string.Format("{0}/{1}", m_roleVo.gfexp - m_roleVo.GfTempExp, curJJMaxGfExp);
            }
            this.objDic["obj_pb"].GetComponent<UISprite>().spriteName = "jyi_jindutiao2";
        }
        #endregion
    }
}
