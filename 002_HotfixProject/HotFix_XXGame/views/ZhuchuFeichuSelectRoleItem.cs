/*
 * A role entry in the select list that displays the RoleVO passed as view data. initUI fills the
 * quality frame, picture, name, realm and stage label, and work icon, and grays out roles with
 * isDeath above 0 or KouYa work. A click checks that isDeath is -1 and that the work type allows
 * the action. If so, it dispatches DD_ZHUCHU_FEICHU_PICK with the role and toggles the obj_zhezhao
 * overlay; otherwise it shows a toast.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class ZhuchuFeichuSelectRoleItem : MVCSView
    {
        public static new string NAME = "ZhuchuFeichuSelectRoleItem";
        /// <summary>
        /// Set from the view data in init; initUI, setWorkIcon and the click handler all read it.
        /// </summary>
        HotFix_XXGame.models.vo.RoleVO m_roleVO;
        GameModel m_gameModel;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<ZhuchuFeichuSelectRoleItem>();
        }

        public override void init()
        {
            m_roleVO = this.data as RoleVO;
            m_gameModel = base.getModel(GameModel.NAME) as GameModel;
            initUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_roleBg"]).onClick = bgEnterHandler;
        }

        public override void OnRemove()
        {
        }

        public override int depth()
        {
            return 34;
        }

        /// <summary>
        /// With isDeath -1, work types None, Caikuang and Caiyao always pass. Liandan passes only
        /// if AlchemyModel exists and nextAllTimeLess is 0 or less, and Lianqi passes only if
        /// CastingModel exists and CastLessTime is 0 or less. Every other case, including a missing
        /// model, falls through to the toast.
        /// </summary>
        private void bgEnterHandler(GameObject btn)
        {
            AlchemyModel alchemyModel = getModel(AlchemyModel.NAME) as AlchemyModel;
            CastingModel _castingModel = getModel(CastingModel.NAME) as CastingModel;
            if (m_roleVO.isDeath == -1)
            {
                if (m_roleVO.workType == WorkType.None ||
                    m_roleVO.workType == WorkType.Caikuang ||
                    m_roleVO.workType == WorkType.Caiyao ||
                    (m_roleVO.workType == WorkType.Liandan && alchemyModel != null && alchemyModel.nextAllTimeLess <= 0) ||
                    (m_roleVO.workType == WorkType.Lianqi && _castingModel != null && _castingModel.CastLessTime <= 0))
                {
                    // The pick event is sent on each accepted click, whatever state the overlay is
                    // in.
                    dispatchEvent(GlobalEvent.DD_ZHUCHU_FEICHU_PICK, m_roleVO);
                    // The overlay flips on every accepted click, so a second click on the same
                    // entry hides it again.
                    if (objDic["obj_zhezhao"].activeSelf)
                    {
                        objDic["obj_zhezhao"].SetActive(false);
                    }
                    else
                    {
                        objDic["obj_zhezhao"].SetActive(true);
                    }
                    return;
                }
            }
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "弟子状态不允许操作");
        }

        private void initUI()
        {
            // The background sprite name is built from zizhi; for example, zizhi 3 gives
            // "p_roleBg_3".
            objDic["obj_roleBg"].GetComponent<UISprite>().spriteName = "p_roleBg_" + m_roleVO.zizhi;
            string display = "";
            // Only zizhi 1 to 5 have a frame sprite; any other value leaves the frame sprite name
            // empty.
            switch (m_roleVO.zizhi)
            {
                case 1:
                    display = "fan-di";
                    break;
                case 2:
                    display = "zhuo-di";
                    break;
                case 3:
                    display = "tian-di";
                    break;
                case 4:
                    display = "shen-di";
                    break;
                case 5:
                    display = "jue-di";
                    break;
            }
            objDic["obj_zizhi_di"].GetComponent<UISprite>().spriteName = display;
            objDic["obj_rolePic"].GetComponent<UISprite>().spriteName = m_roleVO.pic;
            objDic["obj_role_name"].GetComponent<UILabel>().text = m_roleVO.name;
            objDic["obj_jj"].GetComponent<UILabel>().text = Utils.GetJingJieName(m_roleVO.jj);
            string chongStr = "";
            // Stage 10 with lvupType 2 gets a fixed label. Other stages are converted by
            // NumToChinese and given a suffix, so jjChong 3 shows GetChineseNum(3) followed by the
            // suffix.
            if (m_roleVO.jjChong == 10 && m_roleVO.lvupType == 2)
            {
                chongStr = "圆满";
            }
            else
            {
                chongStr = NumToChinese.GetChineseNum ( m_roleVO.jjChong ) + "阶";
            }
            objDic["obj_chong"].GetComponent<UILabel>().text = chongStr;
            setWorkIcon();
            // Graying is only switched on here; nothing in this view calls setRoleGray(false).
            if (m_roleVO.isDeath > 0 || m_roleVO.workType == WorkType.KouYa)
            {
                setRoleGray(true);
            }
        }

        void setRoleGray(bool isGray)
        {
            if (isGray)
            {
                // One new material is created per call and shared by all four sprites.
                Material mat = new Material(Shader.Find("Custom/MaskGray2"));               
                objDic["obj_roleBg"].GetComponent<UISprite>().material = mat;
                objDic["obj_rolePic"].GetComponent<UISprite>().material = mat;
                objDic["obj_zizhi_di"].GetComponent<UISprite>().material = mat;
                objDic["obj_workType"].GetComponent<UISprite>().material = mat;
            }
            else
            {
                objDic["obj_roleBg"].GetComponent<UISprite>().material = null;
                objDic["obj_rolePic"].GetComponent<UISprite>().material = null;
                objDic["obj_zizhi_di"].GetComponent<UISprite>().material = null;
                objDic["obj_workType"].GetComponent<UISprite>().material = null;
            }
        }

        //describe:维护职务对应职务图标
        void setWorkIcon()
        {
            // None, and any work type not listed, leaves the icon empty.
            string icon = "";
            switch (m_roleVO.workType)
            {
                case WorkType.None:
                    icon = "";
                    break;
                case WorkType.Caikuang:
                    icon = "caikuang-icon";
                    break;
                case WorkType.Caiyao:
                    icon = "caiyao-icon";
                    break;
                case WorkType.Liandan:
                    icon = "liandan-icon";
                    break;
                case WorkType.Lianqi:
                    icon = "lianqi-icon";
                    break;
                case WorkType.BiGuan:
                    icon = "biguan-icon";
                    break;
                case WorkType.WoDi:
                    icon = "wodi-icon";
                    break;
                case WorkType.YunYou:
                    icon = "yunyou-icon";
                    break;
                case WorkType.KouYa:
                    icon = "kouya-icon";
                    break;
            }
            // Checked after the switch so that isDeath 1 or 2 replaces any work icon.
            if (m_roleVO.isDeath == 1)
            {
                icon = "siwang-icon";
            }
            else if (m_roleVO.isDeath == 2)
            {
                icon = "yongjiusiwang-icon";
            }
            objDic["obj_workType"].GetComponent<UISprite>().spriteName = icon;
        }
    }
}
