/*
 * Revive popup for one dead role passed as a RoleVO in data. init caches models and services,
 * reads the stock of five pill grades into Yaonumber and lays out the panel by m_roleVO.isDeath;
 * OnRegister registers the view with FuHuoService and wires the buttons, and OnRemove logs it out.
 * A pill slot click sets YaoPJ and TimeLesss and, when stocked, onclickNum, which gameUpdate
 * highlights each frame while refreshing the countdown into counttime. The revive and speed-up
 * buttons pass the chosen pill id to FuHuoService and destroy the popup; a successful revive
 * reported to fuhuoHandler dispatches DD_ROLE_START_REBORN.
 */
namespace HotFix_XXGame.views
{
    using HotFix_XXGame.globals;
    using HotFix_XXGame.models;
    using HotFix_XXGame.models.vo;
    using HotFix_XXGame.services;
    using HotFix_XXGame.unitls;
    using ILRuntimeMVCS;
    using UnityEngine;

    public class DDFuHuoZhongUI : MVCSView, IFuHuoBackHandlerToUI
    {
        public static string NAME = "DDFuHuoZhongUI";
        private RoleVO m_roleVO;
        private GameModel m_gameModel;
        private FuHuoService m_fuhuoService;
        private NewItemService m_newItemService;
        private ConfigModel m_configModel;

        /// <summary>
        /// TimeLesss holds the percentage set by the last pill slot clicked and is passed to JiaSu;
        /// counttime is the remaining seconds computed in gameUpdate.
        /// </summary>
        private int TimeLesss;
        private int counttime;
        /// <summary>
        /// Stock per grade at index grade - 1, read once in initUI and not refreshed afterwards.
        /// </summary>
        public int[] Yaonumber;
        /// <summary>
        /// Grade whose highlight gameUpdate shows; it stays 0 until a stocked slot is clicked, so
        /// no slot is highlighted at first.
        /// </summary>
        private int onclickNum;

        // 丹药品质选择
        private int YaoPJ = -1;
        private bool canFuHuo = true;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDFuHuoZhongUI>();
        }

        public override void init()
        {
            this.m_roleVO = this.data as RoleVO;
            this.m_gameModel = this.getModel(GameModel.NAME) as GameModel;
            this.m_configModel = this.getModel(ConfigModel.NAME) as ConfigModel;
            this.m_fuhuoService = this.getService(FuHuoService.NAME) as FuHuoService;
            this.m_newItemService = (NewItemService)this.getService(NewItemService.NAME);
            this.Yaonumber = new int[5];
            this.initUI();
        }

        public override void OnRegister()
        {
            // Registering makes this view the receiver of fuhuoHandler; OnRemove undoes it with
            // logoutUI, so the two calls must stay paired.
            m_fuhuoService.registerUI(this);

            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_fuhuonow"]).onClick = onFuHuoNow;
            UIEventListener.Get(objDic["obj_btn_jiasufuhuo"]).onClick = onJiaSu;
            UIEventListener.Get(objDic["obj_btn_fuhuo"]).onClick = onFuHuo;
            UIEventListener.Get(objDic["obj_btn_quxiao"]).onClick = onClose;

            UIEventListener.Get(objDic["obj_itemBg_little1"]).onClick = OnUseYao1;
            UIEventListener.Get(objDic["obj_itemBg_little2"]).onClick = OnUseYao2;
            UIEventListener.Get(objDic["obj_itemBg_little3"]).onClick = OnUseYao3;
            UIEventListener.Get(objDic["obj_itemBg_little4"]).onClick = OnUseYao4;
            UIEventListener.Get(objDic["obj_itemBg_little5"]).onClick = OnUseYao5;
        }
        public override void OnRemove()
        {
            m_fuhuoService.logoutUI(this);
        }

        public override int depth()
        {
            return 50;
        }

        /// <summary>
        /// Callback of IFuHuoBackHandlerToUI; a failed result does nothing.
        /// </summary>
        public void fuhuoHandler(bool isSuccess)
        {
            if (isSuccess)
            {
                dispatchEvent(GlobalEvent.DD_ROLE_START_REBORN, this.m_roleVO);
            }
        }

        #region 按钮点击事件函数
        //获取丹药等级对应的ID
        public int getYaoId(int pj)
        {
            // Grades 1 to 5 map to ids 304001 to 304005; any other grade, including the initial
            // YaoPJ of -1, returns 0.
            int item = 0;
            switch (pj)
            {
                case 1:
                    item = 304001;
                    break;
                case 2:
                    item = 304002;
                    break;
                case 3:
                    item = 304003;
                    break;
                case 4:
                    item = 304004;
                    break;
                case 5:
                    item = 304005;
                    break;

            }
            return item;

        }
        // 直接重生界面点击
        private void onFuHuoNow(GameObject btn)
        {
            objDic["obj_fuhuoingtime"].SetActive(true);
            objDic["obj_fuhuotime"].SetActive(false);
            // Passes 0 as the pill id, the same value onFuHuo uses when no stocked pill is chosen.
            this.m_fuhuoService.fuhuo(this.m_roleVO, 0);

            objDic["obj_fuhuotime"].SetActive(false);
            objDic["obj_fuhuoingtime"].SetActive(true);
            objDic["obj_btn_fuhuonow"].SetActive(false);
            objDic["obj_btn_fuhuo"].SetActive(false);
            objDic["obj_btn_quxiao"].SetActive(true);
            objDic["obj_btn_jiasufuhuo"].SetActive(true);
            GameObject.Destroy(this.gameObject);
        }
        //重生
        private void onFuHuo(GameObject btn)
        {
            objDic["obj_fuhuoingtime"].SetActive(true);
            objDic["obj_fuhuotime"].SetActive(false);
            objDic["obj_fuhuotime"].SetActive(false);
            objDic["obj_fuhuoingtime"].SetActive(true);
            objDic["obj_btn_fuhuonow"].SetActive(false);
            objDic["obj_btn_fuhuo"].SetActive(false);
            objDic["obj_btn_quxiao"].SetActive(true);
            objDic["obj_btn_jiasufuhuo"].SetActive(true);
            // YaoPJ + 304000 below equals getYaoId(YaoPJ) for grades 1 to 5. With YaoPJ still -1,
            // getYaoId returns 0 and the stock of id 0 decides the branch; without stock, fuhuo
            // gets 0.
            if (YaoPJ != 0 && m_newItemService.GetCountByItemId(getYaoId(YaoPJ)) > 0)
            {
                m_fuhuoService.fuhuo(this.m_roleVO, YaoPJ + 304000);
                // Stock is read again after fuhuo, so the slot label shows the count held then as
                // count/1, or 0/0 when none is left.
                if (m_newItemService.GetCountByItemId(YaoPJ + 304000) != 0)
                    objDic["obj_yaonum" + YaoPJ.ToString()].GetComponent<UILabel>().text = m_newItemService.GetCountByItemId(getYaoId(YaoPJ)).ToString() + "/1";
                else
                    objDic["obj_yaonum" + YaoPJ.ToString()].GetComponent<UILabel>().text = "0/0";
            }
            else
                m_fuhuoService.fuhuo(this.m_roleVO, 0);

            GameObject.Destroy(this.gameObject);
        }
        //加速复活
        private void onJiaSu(GameObject btn)
        {
            //加速按钮使用条件，当玩家重生为0且重生剩余时间<1
            if (m_roleVO.isDeath == -1 && m_roleVO.reLifeNeedTime < 1)
            {
                GameObject.Destroy(this.gameObject);
                return;
            }

            // counttime is only set by gameUpdate while isDeath is 0 and reLifeTime is nonzero; it
            // starts at 0, so before that no speed-up request is sent and the popup just closes.
            if (counttime >= 1)
            {
                if (YaoPJ != 0 && m_newItemService.GetCountByItemId(getYaoId(YaoPJ)) > 0)
                {
                    // Sends the chosen pill id together with the TimeLesss percentage of the last
                    // slot clicked.
                    this.m_fuhuoService.JiaSu(this.m_roleVO, getYaoId(YaoPJ), TimeLesss);
                    if (m_newItemService.GetCountByItemId(getYaoId(YaoPJ)) != 0)
                        objDic["obj_yaonum" + YaoPJ.ToString()].GetComponent<UILabel>().text = m_newItemService.GetCountByItemId(getYaoId(YaoPJ)).ToString() + "/1";
                    else
                        objDic["obj_yaonum" + YaoPJ.ToString()].GetComponent<UILabel>().text = "0/0";
                }
            }


            GameObject.Destroy(this.gameObject);
        }
        //加速关闭按钮
        private void onClose(GameObject btn)
        {
            GameObject.Destroy(this.gameObject);
        }
        /// <summary>
        /// Each slot sets its grade and percentage before the stock check, so these fields change
        /// even when IsHaveYao rejects the grade: 30, 40, 50, 70 and 90 for grades 1 to 5.
        /// </summary>
        private void OnUseYao1(GameObject btn)
        {
            YaoPJ = 1;

            TimeLesss = 30;
            IsHaveYao();

        }
        private void OnUseYao2(GameObject btn)
        {
            YaoPJ = 2;
            TimeLesss = 40;
            IsHaveYao();
        }
        private void OnUseYao3(GameObject btn)
        {
            YaoPJ = 3;
            TimeLesss = 50;
            IsHaveYao();
        }
        private void OnUseYao4(GameObject btn)
        {
            YaoPJ = 4;
            TimeLesss = 70;
            IsHaveYao();
        }
        private void OnUseYao5(GameObject btn)
        {
            YaoPJ = 5;
            TimeLesss = 90;
            IsHaveYao();
        }
        #endregion

        /// <summary>
        /// 判断点击部位背包是否有丹药
        /// </summary>
        private void IsHaveYao()
        {
            // Checks the Yaonumber snapshot from initUI, not the live count; YaoPJ is 1 to 5 here,
            // so the index is 0 to 4.
            if (Yaonumber[YaoPJ - 1] == 0)
            {

                string str = "所需的丹药不足";
                this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);


                //获取物品信息
                ItemFromData info = new ItemFromData();
                // Item and source data come from ConfigModel, keyed by the selected grade's item
                // id.
                info.m_itemVO = m_configModel.ItemVODic[getYaoId(YaoPJ)];
                info.fromID = m_configModel.ItemFromCfgDic[info.m_itemVO.itemId].fromIDs;

                // 从可以获得该物品的获得途径
                if (info.fromID == null 
                    || (info.fromID.Length == 1 && info.fromID[0] == 0))
                    return;
                    // Runs when fromID is non-null and is not the single entry 0, opening
                    // ItemFormPopup with info.
                    this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                        new CreatObjVO("ui/other/ItemFormPopup", this.uiCanvas.transform, ItemFromView.NAME, info));
                return;
            }
            // With stock, shows TimeLesss as a percent and records the grade in onclickNum for
            // gameUpdate to highlight.
            objDic["obj_TimeLess"].GetComponent<UILabel>().text = TimeLesss.ToString() + "%";

            objDic["obj_timelesslab"].SetActive(true);
            objDic["obj_TimeLess"].SetActive(true);

            onclickNum = YaoPJ;

        }

        protected override void gameUpdate()
        {
            // Each frame turns on obj_click1 to obj_click5 only for the grade in onclickNum; with
            // onclickNum 0 all five are off.
            for (int i = 1; i < 6; i++)
            {
                if (i == onclickNum)
                {
                    objDic["obj_click" + i.ToString()].SetActive(true);
                }
                else
                {
                    objDic["obj_click" + i.ToString()].SetActive(false);
                }
            }


            if (m_roleVO.isDeath == 0 && m_roleVO.reLifeTime != 0)
            {
                // Remaining seconds = reLifeTime + reLifeNeedTime - server time, e.g. 1000 + 600 -
                // 1300 = 300; a negative result leaves the label unchanged.
                counttime = m_roleVO.reLifeTime + m_roleVO.reLifeNeedTime - m_gameModel.CurrentServerTime;
                if (counttime >= 0)
                    objDic["obj_fuhuoingtime"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(counttime, false);
            }

            if (m_roleVO.isDeath == -1)
            {
                // Once isDeath becomes -1 the popup closes itself.
                GameObject.Destroy(this.gameObject);
            }
        }

        /// <summary>
        /// 界面初始化的函数
        /// </summary>
        private void initUI()
        {
            //获取数据信息
            FuHuoData condition = m_fuhuoService.getFuHuoCondition(m_roleVO);

            //判断加速复活界面条件
            objDic["obj_timelesslab"].SetActive(false);
            objDic["obj_TimeLess"].SetActive(false);
            // One gray material is shared by every empty slot's background and icon and is always
            // applied to the role portrait.
            Material effect = new Material(Shader.Find("Custom/MaskGray2"));

            for (int i = 0; i < 5; i++)
            {
                //加载丹药信息
                Yaonumber[i] = m_newItemService.GetCountByItemId(getYaoId(i + 1));

                if (Yaonumber[i] != 0)
                    objDic["obj_yaonum" + (i + 1).ToString()].GetComponent<UILabel>().text = Yaonumber[i].ToString() + "/1";
                else
                {
                objDic["obj_yaonum" + (i + 1).ToString()].GetComponent<UILabel>().text = "0/0";
                objDic["obj_itemBg" + (i + 1).ToString()].GetComponent<UISprite>().material = effect;
                objDic["obj_sp_icon" + (i + 1).ToString()].GetComponent<UISprite>().material = effect;
                }



            }


            //根据玩家死亡时间进入界面显示
            if (m_roleVO.isDeath == 1)
            {
                objDic["obj_fuhuotime"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(condition.fuhuoVo.time * 60, false);
                // Needed time is fuhuoVo.time times 60, e.g. 5 gives 300; it is written into
                // m_roleVO.reLifeNeedTime, which gameUpdate and onJiaSu read later.
                m_roleVO.reLifeNeedTime = condition.fuhuoVo.time * 60;
            }

            if (m_roleVO.isDeath == 0)
            {

                // For isDeath 0 the panel opens in the in-progress layout: countdown label with
                // speed-up and cancel buttons, and no revive buttons.
                objDic["obj_fuhuotime"].SetActive(false);
                objDic["obj_fuhuoingtime"].SetActive(true);
                objDic["obj_btn_fuhuonow"].SetActive(false);
                objDic["obj_btn_fuhuo"].SetActive(false);
                objDic["obj_btn_jiasufuhuo"].SetActive(true);
                objDic["obj_btn_quxiao"].SetActive(true);

            }

            //加载弹窗对应的人物信息
            objDic["obj_rolevo"].GetComponent<UISprite>().spriteName = this.m_roleVO.pic;
            // The sprite name is built from zizhi, so a sprite named zizhi_ plus that value must
            // exist for it to show.
            objDic["obj_tianfu"].GetComponent<UISprite>().spriteName = "zizhi_" + this.m_roleVO.zizhi;

            objDic["obj_TimeLess"].GetComponent<UILabel>().text = "0 %";
            objDic["obj_name"].GetComponent<UILabel>().text = this.m_roleVO.name;
            objDic["obj_rolevo"].GetComponent<UISprite>().material = effect;
            objDic["obj_jj"].GetComponent<UILabel>().text = Utils.GetJingJieName(this.m_roleVO.jj);

            string jc = "";
            // jc reads 圆满 only when jjChong is 10 and lvupType is 2; otherwise it is
            // NumToChinese's text for jjChong followed by 阶.
            if (this.m_roleVO.jjChong == 10 && m_roleVO.lvupType == 2)
                jc = "圆满";
            else
                jc = NumToChinese.GetChineseNum(this.m_roleVO.jjChong) + "阶";
            objDic["obj_jjchong"].GetComponent<UILabel>().text = jc;
        }
    }

}
