/*
 * Shows a popup for putting one disciple, passed in as the view's data, into retreat in a
 * formation slot, and carries out that retreat. init fetches the models and services, then initUI
 * fills the labels: realm, pill icon and count, final breakthrough chance and duration. The two
 * buttons set whether a pill is used and both go through judgeBiGuan. It picks the first free slot
 * and checks the disciple's current work. Slot 1 starts at once, while later slots first ask for
 * payment. A disciple still assigned to a building is removed through a confirm popup, and then
 * the same payment or start path resumes.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class DDBiGuanUIView : MVCSView
    {
        public static string NAME = "DDBiGuanUIView";
        /// <summary>
        /// Role being placed, cast from the view's data in init; every later step reads or updates
        /// it.
        /// </summary>
        private RoleVO m_roleVO;

        private GameModel m_gameModel;
        private ConfigModel m_configModel;
        private NewRoleModel _newRoleModel;

        private JLZServices m_jlzServices;
        private JLZModel _jlzModel;
        /// <summary>
        /// Also passed as the quantity to ReduceItemByItemId and the achievement call, so choosing
        /// no pill consumes nothing.
        /// </summary>
        private int danYaoNum;//使用丹药为1    不适用丹药为0
        /// <summary>
        /// Inventory count of this role's pill item, read once in initUI; InitGlDetail shows a pill
        /// bonus only when it is nonzero.
        /// </summary>
        private int danYaoTotalNum;//丹药总数
        /// <summary>
        /// Final breakthrough chance in percent from getTupoFinalGL; shown green at 50 or more and
        /// red below, and handed to Discipleretreat as is.
        /// </summary>
        private int tpGL;
        /// <summary>
        /// Slot chosen by judgeBiGuan, with 0 meaning none found. It is a field because MoneyBiguan
        /// and OutBuilding run later, from confirm popups, and must see the same slot.
        /// </summary>
        public int kengwei;
        private NewItemService _newItemService;
        private NewRoleService _newRoleService;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDBiGuanUIView>();
        }
        /// <summary>
        /// Models and services are fetched before initUI because initUI reads the config, item and
        /// formation services; data must be a RoleVO or m_roleVO is null.
        /// </summary>
        public override void init()
        {
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            _jlzModel = getModel(JLZModel.NAME) as JLZModel;
            m_jlzServices = getService(JLZServices.NAME) as JLZServices;
            _newItemService = (NewItemService)getService(NewItemService.NAME);
            _newRoleService = (NewRoleService)getService(NewRoleService.NAME);
           
            m_roleVO = data as RoleVO;
            danYaoNum = 0;
            kengwei = 0;
            initUI();
        }
        /// <summary>
        /// Both the cancel button and the background mask close the view; the use-pill button may
        /// already be hidden by initUI when no pill is owned.
        /// </summary>
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_glHelp"]).onClick = onglHelp;
            UIEventListener.Get(objDic["obj_glShuomingBg"]).onClick = closeGlShuoming;
            UIEventListener.Get(objDic["obj_itemBg_big"]).onClick = OpenItemFrom;
            UIEventListener.Get(objDic["obj_btn_fuyong"]).onClick = EatDanyaoBiguan;
            UIEventListener.Get(objDic["obj_btn_quxiao"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_tiaoxi"]).onClick = NoDanyaoBiguan;
        }

        public override void OnRemove()
        {
            
        }

        public override int depth()
        {
            return 30;
        }

        void onClose(GameObject btn)
        {
            UnityEngine.GameObject.Destroy(this.gameObject);
        }

        void onglHelp(GameObject go)
        {
            InitGlDetail();
            objDic["obj_glShuomingPanel"].GetComponent<UIPanel>().alpha =1;
        }
        void closeGlShuoming(GameObject btn)
        {
            objDic["obj_glShuomingPanel"].GetComponent<UIPanel>().alpha = 0;
        }

        /// <summary>
        /// Opens the source list for this role's pill item. It returns quietly when there is no
        /// pill item or when the config lists no sources, where a single entry of 0 also counts as
        /// none.
        /// </summary>
        private void OpenItemFrom(GameObject btn)
        {
            ItemFromData formData = new ItemFromData();
            formData.m_itemVO = m_jlzServices.getTiaoxiYao(m_roleVO);

            if (formData.m_itemVO == null)
            {
                return;
            }

            // Indexed directly, so an item with no ItemFromCfgDic entry throws here rather than
            // returning.
            ItemFromCfg ifCfg = m_configModel.ItemFromCfgDic[formData.m_itemVO.itemId];

            formData.fromID = ifCfg.fromIDs;
            if (formData.fromID == null || (formData.fromID.Length == 1 && formData.fromID[0] == 0))
            {
                return;
            }

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, formData));
        }

        void EatDanyaoBiguan(GameObject obj)
        {
            danYaoNum = 1;
            judgeBiGuan();
        }
        void NoDanyaoBiguan(GameObject obj)
        {
            danYaoNum = 0;
            judgeBiGuan();
        }

        /// <summary>
        /// Splits tpGL into four displayed parts so that together they never exceed it. Example:
        /// tpGL 60 and gls [40,15,10] give gl1 40, then 55 &lt;= 60 gives gl2 15, then 65 &gt; 60
        /// gives gl3 60-40-15 = 5, and gl4 gets the remaining 0, but only if a pill is owned.
        /// </summary>
        private void InitGlDetail()
        {
            int[] gls = m_jlzServices.getShowGl(m_roleVO, 0);
            TupoVO tupoVo = m_configModel.TupoVODic[m_roleVO.jj];
            int gl1 = 0;
            int gl2 = 0;
            int gl3 = 0;
            int gl4 = 0;
            if (gls[0] <= tpGL)
            {
                gl1 = gls[0];
                
            }
            else
            {
                // When the base part alone exceeds the final chance, the realm's realGLUp from the
                // breakthrough config is shown instead.
                gl1 = tupoVo.realGLUp;
                
            }
            if (gls[0] + gls[1] <= tpGL)
            {
                gl2 = gls[1];
              
            }
            else
            {
                gl2 = tpGL-gl1;
            }
            if (gls[0] + gls[1] + gls[2] <= tpGL)
            {
                gl3 = gls[2];
                
            }
            else
            {
                gl3 = tpGL - gl1 - gl2;
            }
            if (danYaoTotalNum != 0)
            {
                // The pill part is whatever the first three parts leave, so any remainder is shown
                // only when pills exist; otherwise the four parts can sum to less than tpGL.
                gl4 = tpGL - gl1 - gl2 - gl3;
            }

            objDic["obj_jichugl"].GetComponent<UILabel>().text = "基础概率：" + gl1 + "%";
            objDic["obj_tianfugl"].GetComponent<UILabel>().text = "天赋加成：" + gl2 + "%";
            objDic["obj_qiyunzhuanpangl"].GetComponent<UILabel>().text = "气运转盘：" + gl3 + "%";
            objDic["obj_danyaogl"].GetComponent<UILabel>().text = "丹药加成：" + gl4 + "%";
        }

        /// <summary>
        /// Fills the static labels once per open; danYaoTotalNum and tpGL are computed here and
        /// later reused by InitGlDetail and StartBiguan.
        /// </summary>
        void initUI()
        {
            objDic["obj_label_roleName"].GetComponent<UILabel>().text = m_roleVO.name;
            objDic["obj_rolePic"].GetComponent<UISprite>().spriteName = m_roleVO.pic;
            objDic["obj_role_zizhi"].GetComponent<UISprite>().spriteName = "zizhi_" + m_roleVO.zizhi;
            objDic["obj_jj"].GetComponent<UILabel>().text = Utils.GetJingJieName(m_roleVO.jj);
            string chong = "";
            // Stage 10 on the to_miracle upgrade path shows the completion word; every other case
            // shows the Chinese numeral plus the stage word.
            if (m_roleVO.jjChong == 10 && m_roleVO.lvupType == (int)LevelupType.to_miracle)
            {
                chong = "圆满";
            }
            else
            {
                chong = NumToChinese.GetChineseNum(m_roleVO.jjChong) + "阶";
            }
            objDic["obj_chong"].GetComponent<UILabel>().text = chong;

            ItemVO itemVO = m_jlzServices.getTiaoxiYao(m_roleVO);
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_danyao_icon"], itemVO);
            objDic["obj_danyao_name"].GetComponent<UILabel>().text = itemVO.name;
            danYaoTotalNum = _newItemService.GetCountByItemId(itemVO.itemId);
            tpGL = m_jlzServices.getTupoFinalGL(m_roleVO, 0);

            // The target realm is the next one, jj + 1.
            string namestr = Utils.GetJingJieName(m_roleVO.jj + 1);
            objDic["obj_lab_1"].GetComponent<UILabel>().text = "有         的概率突破至[D02B2B]"+ namestr + "[-]境界";
            if (tpGL >= 50)
            {
                objDic["obj_lab_2"].GetComponent<UILabel>().text = string.Format("[22EC6E]{0}%[-]", tpGL);

            }
            else
            {
                objDic["obj_lab_2"].GetComponent<UILabel>().text = string.Format("[D02B2B]{0}%[-]", tpGL);

            }

            if (danYaoTotalNum > 0)
            {
                // Shown as count/1 because a retreat uses at most one pill; green when at least
                // one is owned, red otherwise.
                objDic["obj_danyao_num"].GetComponent<UILabel>().text = string.Format("[22EC6E]{0}/1[-]",danYaoTotalNum);

            }
            else
            {
                objDic["obj_danyao_num"].GetComponent<UILabel>().text = string.Format("[D02B2B]{0}/1[-]", danYaoTotalNum);

            }

            // Hiding this button keeps EatDanyaoBiguan from being reached with no pill in stock.
            objDic["obj_btn_fuyong"].SetActive(danYaoTotalNum>0);

            // The configured time is multiplied by 60 and truncated to int before formatting, e.g.
            // 2.5 becomes 150.
            float time = m_configModel.TupoVODic[m_roleVO.jj].time*60;
            objDic["obj_time"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr((int)time);
        }

        /// <summary>
        /// Scans slots 1 to maxIndex for the first key whose value is null. Missing keys are
        /// skipped, so only slots present with a null role count as free.
        /// </summary>
        void judgeBiGuan()
        {
            
            for (int i = 1; i <= _jlzModel.maxIndex; i++)
            {
                RoleVO roleVO;
                if (_jlzModel.ClosedRoleDic.TryGetValue(i,out roleVO) && roleVO == null)
                {
                    kengwei = i;
                    break;
                }
            }
            // No free slot found: shows a single-button notice that a disciple is already in
            // retreat, then stops.
            if (kengwei == 0)
            {
                ConfirmPopupData cpd1 = new ConfirmPopupData();
                cpd1.popupDes = "已有弟子正在闭关中";
                cpd1.sureBtnDes = "确认";
                cpd1.isSingle = true;

                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, cpd1));
                return;
            }
            if (judgeWorkStatus() == false)
            {
                return;
            }
            // Slot 2 costs money per realm from jlzKengfweiMoney and any higher slot costs rmb
            // from jlzKengfweiRMB; MoneyBiguan runs only if the player confirms.
            if (kengwei!=1)
            {
                ConfirmPopupData cpd3 = new ConfirmPopupData();
                if (kengwei == 2)
                {
                    cpd3.popupDes = string.Format("聚灵阵当前空间已满，是否花费{0}灵石开辟第{1}空间", m_configModel.jlzKengfweiMoney[m_roleVO.jj],NumToChinese.GetChineseNum(kengwei));
                }
                else
                {
                    cpd3.popupDes = string.Format("聚灵阵当前空间已满，是否花费{0}仙玉开辟第{1}空间", m_configModel.jlzKengfweiRMB[m_roleVO.jj], NumToChinese.GetChineseNum(kengwei)); ;
                }
                cpd3.sureBtnDes = "确认";
                cpd3.cancleBtnDes = "取消";
                cpd3.isSingle = false;
                cpd3.sureCB=MoneyBiguan;
                cpd3.cancelCB = null;
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, cpd3));

                return;
            }
            startBiGuanJuge(kengwei);
        }

        /// <summary>
        /// Runs as the confirm callback with its argument ignored, and again from OutBuilding with
        /// null. A disciple still in one of the four buildings is diverted to OutRole first, so the
        /// charge happens only after removal. Only slots 2 and 3 are handled: slot 2 goes through
        /// subtractMoney, while slot 3 lowers rmb directly.
        /// </summary>
        public void MoneyBiguan(object obj)
        {
            if (m_roleVO.workType == (int)RoleWork.kuangchang || m_roleVO.workType == (int)RoleWork.yaoyuan || m_roleVO.workType == (int)RoleWork.duanlu || m_roleVO.workType == (int)RoleWork.lianqi)
            {
                OutRole(m_roleVO.workType);
                return;
            }
            if (kengwei == 2)
            {
                if (m_gameModel.money >= m_configModel.jlzKengfweiMoney[m_roleVO.jj])
                {
                    m_gameModel.subtractMoney(m_configModel.jlzKengfweiMoney[m_roleVO.jj]);
                    startBiGuanJuge(kengwei);
                }
                else
                {
                    this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "灵石不足");
                }
            }
            else if (kengwei == 3)
            {
                if (m_gameModel.rmb >= m_configModel.jlzKengfweiRMB[m_roleVO.jj])
                {
                    m_gameModel.rmb -= m_configModel.jlzKengfweiRMB[m_roleVO.jj];
                    startBiGuanJuge(kengwei);
                }
                else
                {
                    this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "仙玉不足");
                }
            }
        }
        /// <summary>
        /// Builds the removal prompt from the work type; the alchemy furnace case has an empty
        /// place name. Confirming calls OutBuilding.
        /// </summary>
        private void OutRole(int workType)
        {
            string msgStr = "";
            string workStr = "";
            string place = "";
            if (workType == (int)RoleWork.kuangchang)
            {
                workStr = "采矿中";
                place = "庚金谷";
            }
            else if(workType==(int)RoleWork.yaoyuan)
            {
                workStr = "采药中";
                place = "药园";
            }
            else if (workType == (int)RoleWork.duanlu)
            {
                workStr = "值守丹炉中";
                place = "";
            }
            else if (workType == (int)RoleWork.lianqi)
            {
                workStr = "炼器中";
                place = "渊火阁";
            } 
            msgStr = "弟子" + workStr + "，要将弟子调离" + place + "吗？";
            ConfirmPopupData cpd = new ConfirmPopupData();
            cpd.popupDes = msgStr;
            cpd.sureBtnDes = "确认";
            cpd.cancleBtnDes = "取消";
            cpd.isSingle = false;
            cpd.sureCB = OutBuilding;
            cpd.cancelCB = null;
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, cpd));
        }
        /// <summary>
        /// Removes the disciple from the building, then resumes where the flow was diverted: slots
        /// other than 1 go back to payment and slot 1 starts directly.
        /// </summary>
        private void OutBuilding(object obj)
        {
            _newRoleService.roleOutBiliding(m_roleVO);
            if (kengwei != 1)
            {
                MoneyBiguan(null);
                return;
            }
            StartBiguan(kengwei);
        }
        /// <summary>
        /// Entry for a chosen slot. Index 0 only logs an error. It repeats MoneyBiguan's building
        /// check so a disciple placed in slot 1 is also removed from a building first.
        /// </summary>
        private void startBiGuanJuge(int index)
        {
            if (index == 0)
            {
                DebugTest.Error("坑位错误");
                return;
            }
            if (m_roleVO.workType == (int)RoleWork.kuangchang || m_roleVO.workType == (int)RoleWork.yaoyuan || m_roleVO.workType == (int)RoleWork.duanlu || m_roleVO.workType == (int)RoleWork.lianqi)
            {
                OutRole(m_roleVO.workType);
                return;
            }
            StartBiguan(index);
        }
        /// <summary>
        /// The pill item is looked up again; danYaoNum, 0 or 1, decides both how many are removed
        /// and the bool passed to Discipleretreat. Afterwards it posts a toast, a role state change
        /// carrying the disciple so listeners can refresh, and a sound, then destroys the view.
        /// </summary>
        public void StartBiguan(int index)
        {
            ItemVO targetTiaoxi = m_jlzServices.getTiaoxiYao(m_roleVO);
            _newItemService.ReduceItemByItemId(targetTiaoxi.itemId, danYaoNum);
            (MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService).EatDanyaoAchievement(targetTiaoxi.itemId,danYaoNum);
            m_jlzServices.Discipleretreat(index, m_roleVO, tpGL, danYaoNum != 0);

            string msg = "弟子已进入聚灵阵闭关调息中";
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
            dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, m_roleVO);
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOBEGINBIGUAN);
            
            UnityEngine.GameObject.Destroy(this.gameObject);
        }

        /// <summary>
        /// Returns whether the current work allows retreat. Furnace and crafting work block only
        /// while the shared alchemy or casting timer is above 0; undercover, travel, arrest and
        /// like always block. Every other work type passes, and the mine and herb garden are
        /// handled later by OutRole. When blocked, it shows a single-button popup naming the
        /// activity.
        /// </summary>
        private bool judgeWorkStatus()
        {
            AlchemyModel alchemyModel = getModel(AlchemyModel.NAME) as AlchemyModel;
            CastingModel castingModel = getModel(CastingModel.NAME) as CastingModel;
            bool canIn = true;
            string workName = "弟子 ";
            switch (m_roleVO.workType)
            {
                case (int)RoleWork.duanlu:
                    if (alchemyModel.nextAllTimeLess > 0)
                    {
                        canIn = false;
                        workName += "炼丹";
                    }
                    break;
                case (int)RoleWork.lianqi:
                    if (castingModel.CastLessTime > 0)
                    {
                        canIn = false;
                        workName += "炼器";
                    }
                    break;
                case (int)RoleWork.undercover:
                    canIn = false;
                    workName += "卧底";
                    break;
                case (int)RoleWork.travel:
                    canIn = false;
                    workName += "云游";
                    break;
                case (int)RoleWork.arrest:
                    canIn = false;
                    workName += "被扣押";
                    break;
                case (int)RoleWork.like:
                    canIn = false;
                    workName += "历练";
                    break;
            }
            if (canIn == false)
            {
                workName += " 中,无法闭关。";

                ConfirmPopupData cpd2 = new ConfirmPopupData();
                cpd2.popupDes = workName;
                cpd2.sureBtnDes = "确认";
                cpd2.isSingle = true;
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, cpd2));
            }
            return canIn;
        }
    }
}
