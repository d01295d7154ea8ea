/*
 * Shows the result of a realm change for one disciple. JlzEndData carries the role after the
 * change, the old base stats, the sign of the change and a forced-out flag. init casts the open
 * data to JlzEndData, and initUI fills the names, stats, colours and background from it, then asks
 * for the role model to be created under obj_roleBg. Clicking the background reports a role-level
 * task update and destroys the view through DestroyService.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Payload for the view. The sign of jjChange picks success (0 or more) or failure (below 0),
    /// and isForcedOut overrides that for the background.
    /// </summary>
    public class JlzEndData
    {
        public RoleVO roleVo;
        public int jjChange;
        /// <summary>
        /// Stats before the change; the new values are read from roleVo.baseRoleDataVO.
        /// </summary>
        public BaseRoleDataVO oldRoleDataVO;
        public bool isForcedOut;

        public JlzEndData()
        {
        }
    }
    public class JlzEndUIView : MVCSView
    {
        public static string NAME = "JlzEndUIView";

        private JlzEndData m_jlzEndData;
        private GameModel m_gameModel;
        private AffairTaskService _affairTaskService;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<JlzEndUIView>();
        }

        public override void init()
        {
            // as yields null for any other data type, and initUI would then fail on its first
            // field access.
            m_jlzEndData = data as JlzEndData;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            _affairTaskService = (AffairTaskService)getService(AffairTaskService.NAME);
            initUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_jlzEndBg"]).onClick = onClose;
        }

        public override void OnRemove()
        {
        }

        public override int depth()
        {
            return (int)UIType.DEPTH._30_MIDDLE;
        }

        private void onClose(GameObject btn)
        {
            // Sends a role-level task update with -1 before the view is destroyed.
            _affairTaskService.UpdateCount(TargetType.RoleLv, "", -1);
            DestroyService destroyService = (DestroyService)getService(DestroyService.NAME);
            destroyService.DestroyObj(gameObject);
        }

        private void initUI()
        {
            objDic["obj_label_roleName"].GetComponent<UILabel>().text = m_jlzEndData.roleVo.name;
            objDic["obj_sp_roleNameBg"].GetComponent<UISprite>().spriteName = "p_roleZizhi_" + m_jlzEndData.roleVo.zizhi;
            setAttributeChange();
            setAttributeColor();
            setBg();
            setJJ();
            // The role model's prefab path is built from roleId; creatRoleHandler places the
            // object once it has been created.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("roleClip/obj/" + m_jlzEndData.roleVo.roleId, objDic["obj_roleBg"].transform, CommonView.NAME, new CommonBackFun(creatRoleHandler)));
        }

        private void creatRoleHandler(GameObject obj)
        {
            // Moves and scales the model into the frame and draws it at tip depth, one level above
            // the view's middle depth.
            obj.transform.localPosition = new Vector3(0, -650, 0);
            obj.transform.localScale = new Vector3(140, 140, 1);
            obj.GetComponent<MeshRenderer>().sortingOrder = (int)UIType.DEPTH._31_TIP;
        }

        private void setBg()
        {
            // The forced-out case takes priority over jjChange. Each branch shows one background
            // pair and hides the other two, and the new-realm label turns orange for stop or
            // failure and green for success.
            if(m_jlzEndData.isForcedOut)
            {
                objDic["obj_tpStopbg"].SetActive(true);
                objDic["obj_tpStop"].SetActive(true);
                objDic["obj_tpSuccbg"].SetActive(false);
                objDic["obj_tpSucc"].SetActive(false);
                objDic["obj_tpFailbg"].SetActive(false);
                objDic["obj_tpFail"].SetActive(false);
                objDic["obj_label_newJJ"].GetComponent<UILabel>().color = new Color(0xE6 / 255f, 0x5E / 255f, 0x06 / 255f);
            }
            else if(m_jlzEndData.jjChange >= 0)
            {
                objDic["obj_tpSuccbg"].SetActive(true);
                objDic["obj_tpSucc"].SetActive(true);
                objDic["obj_tpFailbg"].SetActive(false);
                objDic["obj_tpFail"].SetActive(false);
                objDic["obj_tpStopbg"].SetActive(false);
                objDic["obj_tpStop"].SetActive(false);
                objDic["obj_label_newJJ"].GetComponent<UILabel>().color = new Color(0x4A / 255f, 0xC4 / 255f, 0x94 / 255f);
            }
            else if(m_jlzEndData.jjChange < 0)
            {
                objDic["obj_tpFailbg"].SetActive(true);
                objDic["obj_tpFail"].SetActive(true);
                objDic["obj_tpStopbg"].SetActive(false);
                objDic["obj_tpStop"].SetActive(false);
                objDic["obj_tpSuccbg"].SetActive(false);
                objDic["obj_tpSucc"].SetActive(false);
                objDic["obj_label_newJJ"].GetComponent<UILabel>().color = new Color(0xE6 / 255f, 0x5E / 255f, 0x06 / 255f);
            }
        }

        private void setJJ()
        {
            if(m_jlzEndData.jjChange >= 0)
            {
                // On success, the old realm is jj - 1 shown as 圆满 and the new realm is jj at 一阶;
                // e.g. jj 4 shows realm 3 as 圆满 and realm 4 as 一阶.
                string oldRoleJjName = unitls.Utils.GetJingJieName(m_jlzEndData.roleVo.jj - 1);
                string newRoleJjName = unitls.Utils.GetJingJieName(m_jlzEndData.roleVo.jj);
                objDic["obj_label_oldJJ"].GetComponent<UILabel>().text = oldRoleJjName + "圆满";
                objDic["obj_label_newJJ"].GetComponent<UILabel>().text = newRoleJjName + "一阶";
            }
            else if(m_jlzEndData.jjChange < 0)
            {
                string roleJjName = unitls.Utils.GetJingJieName(m_jlzEndData.roleVo.jj);
                objDic["obj_label_oldJJ"].GetComponent<UILabel>().text = roleJjName + "圆满";
                // On failure, both labels use the current jj, and the new one takes lv % 10 as its
                // stage; e.g. lv 37 gives stage 7, and lv 30 gives 0.
                objDic["obj_label_newJJ"].GetComponent<UILabel>().text = roleJjName + unitls.NumToChinese.GetChineseNum(m_jlzEndData.roleVo.lv % 10) + "阶";
            }
        }

        private void setAttributeChange()
        {
            objDic["obj_label_oldTP"].GetComponent<UILabel>().text = m_jlzEndData.oldRoleDataVO.tipo.ToString();
            objDic["obj_label_oldJY"].GetComponent<UILabel>().text = m_jlzEndData.oldRoleDataVO.jiyuan.ToString();
            objDic["obj_label_oldGG"].GetComponent<UILabel>().text = m_jlzEndData.oldRoleDataVO.gengu.ToString();
            objDic["obj_label_oldSS"].GetComponent<UILabel>().text = m_jlzEndData.oldRoleDataVO.shenshi.ToString();
            objDic["obj_label_oldSD"].GetComponent<UILabel>().text = m_jlzEndData.oldRoleDataVO.speed.ToString();
            objDic["obj_label_newTP"].GetComponent<UILabel>().text = m_jlzEndData.roleVo.baseRoleDataVO.tipo.ToString();
            objDic["obj_label_newJY"].GetComponent<UILabel>().text = m_jlzEndData.roleVo.baseRoleDataVO.jiyuan.ToString();
            objDic["obj_label_newGG"].GetComponent<UILabel>().text = m_jlzEndData.roleVo.baseRoleDataVO.gengu.ToString();
            objDic["obj_label_newSS"].GetComponent<UILabel>().text = m_jlzEndData.roleVo.baseRoleDataVO.shenshi.ToString();
            objDic["obj_label_newSD"].GetComponent<UILabel>().text = m_jlzEndData.roleVo.baseRoleDataVO.speed.ToString();
        }

        private void setAttributeColor()
        {
            Color greenColor = Color.green;
            Color redColor = Color.red;
            // Stats turn green only for a positive change and red for a negative one; at 0 they
            // keep the prefab colour, unlike setBg, which treats 0 as success.
            if(m_jlzEndData.jjChange > 0)
            {
                objDic["obj_label_newTP"].GetComponent<UILabel>().color = greenColor;
                objDic["obj_label_newJY"].GetComponent<UILabel>().color = greenColor;
                objDic["obj_label_newGG"].GetComponent<UILabel>().color = greenColor;
                objDic["obj_label_newSS"].GetComponent<UILabel>().color = greenColor;
                objDic["obj_label_newSD"].GetComponent<UILabel>().color = greenColor;
            }
            else if(m_jlzEndData.jjChange < 0)
            {
                objDic["obj_label_newTP"].GetComponent<UILabel>().color = redColor;
                objDic["obj_label_newJY"].GetComponent<UILabel>().color = redColor;
                objDic["obj_label_newGG"].GetComponent<UILabel>().color = redColor;
                objDic["obj_label_newSS"].GetComponent<UILabel>().color = redColor;
                objDic["obj_label_newSD"].GetComponent<UILabel>().color = redColor;
            }
        }
    }
}
