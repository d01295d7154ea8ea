/*
 * Popup that raises one `gt` entry by one `nowChong` step by spending matching owned items. init
 * pulls the shared models and services, reads the `gt` and role from the passed GtUpUiData, fixes
 * the cap maxChong from config and draws the panel. The upgrade button handler checks the cap, the
 * role's `jj` gate and the item count, then deducts items, bumps `nowChong` in place on the shared
 * object and broadcasts events. updateUI redraws the cost, the level labels and either a
 * special-effect text or one stat preview after each successful step, and the mask click destroys
 * the popup.
 */
using System;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class DDGongTiUpUIView : MVCSView
    {
        public static string NAME = "DDGongTiUpUIView";
        private GameModel m_gameModel;
        private ConfigModel m_configModel;
        private AchievementService achievementService;
        private NewItemService _newItemService;
        private NewItemModel _newItemModel;
        private AffairTaskService _affairTaskService;

        /// <summary>
        /// Comes from GtUpUiData; onUpHandler increments its nowChong directly, so the change shows
        /// on every holder of the same object.
        /// </summary>
        private gt m_gt;
        /// <summary>
        /// Cap on nowChong for this `lv`, read once in init from gtLvBattle; onUpHandler and
        /// updateUI compare against it.
        /// </summary>
        private int maxChong;

        private GtUpUiData gtupData;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDGongTiUpUIView>();
        }
        //初始化数据显示及事件加载。
        public override void init()
        {
            _newItemService = getService(NewItemService.NAME) as NewItemService;
            // data must be a GtUpUiData with gt and roleVO set; if the cast yields null, reading
            // gtupData.gt below throws.
            gtupData = data as GtUpUiData;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            _newItemModel = getModel(NewItemModel.NAME) as NewItemModel;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            achievementService = getService(AchievementService.NAME) as AchievementService;
            _affairTaskService = getService(AffairTaskService.NAME) as AffairTaskService;
            m_gt = gtupData.gt;

            int tempLv = m_gt.lv;
            // lv 5 shares the lv 4 config column, so lv 5 reads gtLvBattle[3] just like lv 4;
            // other values index lv - 1 unchanged, e.g. lv 2 reads [1].
            if (tempLv == 5)
            {
                tempLv = 4;
            }

            maxChong = m_configModel.gtLvBattle[tempLv - 1];

            updateUI();
        }
        //初始化事件监听
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_up"]).onClick = onUpHandler;
        }

        public override void OnRemove()
        {

        }

        public override int depth()
        {
            return 90;
        }

        //关闭弹窗
        private void onClose(GameObject btn)
        {
            GameObject.Destroy(gameObject);
        }


        //满重以后直接提示满重，不然
        //扣道具数目，重数+1
        private void onUpHandler(GameObject btn)
        {
            // Already at the cap: toast and close at once, with no cost lookup.
            if (m_gt.nowChong >= maxChong)
            {
                var msg = "已是满级";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                GameObject.Destroy(this.gameObject);
                return;
            }

            
            // Each step past jj + 1 needs a higher `jj`: with jj = 2 and nowChong = 3 the step is
            // refused, and the toast names the rank returned by GetJingJieName(4).
            if (m_gt.nowChong >= gtupData.roleVO.jj+1)
            {
                var name = Utils.GetJingJieName(gtupData.roleVO.jj + 2);
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "弟子达到"+name+"才能进阶");
                return;
            }

            int tempLv = m_gt.lv;
            if(tempLv == 5)
            {
                tempLv = 4;
            }


            // Cost of the next step is row nowChong + 1 of gtLvUpDic, column tempLv - 1; minNum is
            // the owned count from the helper called with its default needNum of 0.
            int needNum = m_configModel.gtLvUpDic[m_gt.nowChong + 1].mijiNum[tempLv - 1];
            int minNum = this.getOrMinusMineGtNum(m_gt);

            // A zero cost is treated as a config error, and the click does nothing.
            if (needNum == 0)
            {
                Debug.Log("!!!!!!!!出错了 正常不进入   只有满级才会为0");
                return;
            }

            // Order matters: nowChong is raised before the deduction and the events, so listeners
            // of DD_GONGTI_UP see the new value.
            if (minNum >= needNum)
            {
                m_gt.nowChong += 1;
                // The second helper call passes needNum, so the matching item entry is reduced by
                // the cost.
                this.getOrMinusMineGtNum(m_gt, needNum);
                dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, (int)TargetType.SomeGtMax);
                dispatchEvent(GlobalEvent.DD_GONGTI_UP, m_gt);
                _affairTaskService.UpdateCount(TargetType.AnyGtGfLvUp, "");  //刷新每日任务
                _affairTaskService.UpdateCount(TargetType.SpecificGtLvUp, "");  //刷新奇遇任务

                var gtName = m_gt.name + "已升至" + NumToChinese.GetChineseNum(m_gt.nowChong) + "重";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, gtName);
                //满级直接提示+关闭
                if (m_gt.nowChong == m_configModel.gtLvBattle[tempLv - 1])
                {
                    GameObject.Destroy(this.gameObject,0.2f);
                    return;
                }

                updateUI();
            }
            else
            {
                // Not enough items: look up the item config for type 1000 and this gt's Key, then
                // open the item-source popup for it.
                var itemVO = m_configModel.GetGtGfItemById(1000, m_gt.Key);
                if (itemVO == null)
                {
                    return;
                }
                var itemFrom = new ItemFromData();
                itemFrom.m_itemVO = itemVO;
                itemFrom.fromID = m_configModel.ItemFromCfgDic[itemFrom.m_itemVO.itemId].fromIDs;
                // A missing source list, or one holding only 0, means no source is configured; the
                // click logs and stops.
                if (itemFrom.fromID == null || itemFrom.fromID.Length == 1 && itemFrom.fromID[0] == 0)
                {
                    DebugTest.Print(string.Format("道具来源表里没有{0}{1}", itemFrom.m_itemVO.name,itemFrom.m_itemVO.itemId));
                    return;
                }

                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/ItemFormPopup", uiCanvas.transform, ItemFromView.NAME, itemFrom));
            }
        }

        /// <summary>
        /// Redraws the icon, name, cost and previews; called from init and after each successful
        /// step.
        /// </summary>
        private void updateUI()
        {
            ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_icon"], m_gt);
            objDic["obj_cailiao_name"].GetComponent<UILabel>().text = m_gt.name;
            // At the cap only the cost label is blanked, and the method returns before any
            // nowChong + 1 lookup, so the other labels keep their earlier text.
            if (m_gt.nowChong == maxChong)
            {
                objDic["obj_need_num"].GetComponent<UILabel>().text = "";
                return;
            }
            else
            {
                int tempLv = m_gt.lv;
                if (tempLv == 5)
                {
                    tempLv = 4;
                }
                int needNum = m_configModel.gtLvUpDic[m_gt.nowChong + 1].mijiNum[tempLv - 1];
                int minNum = this.getOrMinusMineGtNum(m_gt);
                // Cost text reads owned/needed, e.g. 3/5; one NGUI color tag marks a shortfall and
                // another marks enough.
                if (minNum < needNum)
                {
                    objDic["obj_need_num"].GetComponent<UILabel>().text = string.Format("[b33127]{0}{1}{2}[-]", IntNumToStringNum.GetStringNum(minNum),"/", needNum);
                }
                else
                {
                    objDic["obj_need_num"].GetComponent<UILabel>().text = string.Format("[ffebc6]{0}{1}{2}[-]", IntNumToStringNum.GetStringNum(minNum),"/", needNum); 
                }
            }
            objDic["obj_dj_before"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(m_gt.nowChong) + "重";
            objDic["obj_dj_after"].GetComponent<UILabel>().text = NumToChinese.GetChineseNum(m_gt.nowChong + 1) + "重";

            int upChong = m_gt.nowChong + 1;
            // Step that carries the second special effect: 8 when lv is 3, otherwise 10.
            int tempStar = (m_gt.lv == 3) ? 8 : 10;

            //特效显示
            string specialEff = "";
            string specialStr = "";
            // The preview targets the step being bought. upChong 5 shows bd5's effect and upChong
            // equal to tempStar shows bd10's, e.g. lv 3 with nowChong 7 gives upChong 8 and bd10.
            // A zero id, or any other step, leaves specialEff empty.
            if (upChong == 5)
            {
                specialEff = (m_gt.bd5 != 0) ? "[" + m_configModel.bdjnDic[m_gt.bd5].name + "]" : "";
                specialStr = (m_gt.bd5 != 0) ? m_configModel.bdjnDic[m_gt.bd5].msg : "";
            }
            else if (upChong == tempStar)
            {
                specialEff = (m_gt.bd10 != 0) ? "[" + m_configModel.bdjnDic[m_gt.bd10].name + "]" : "";
                specialStr = (m_gt.bd10 != 0) ? m_configModel.bdjnDic[m_gt.bd10].msg : "";
            }
            // Without an effect the stat comparison is shown instead; with one, underscores are
            // stripped from the effect text before display.
            if (specialEff == "")
            {
                objDic["obj_xiaoguo"].SetActive(false);
                objDic["obj_shuxing"].SetActive(true);
                GetGtShuXing();
            }
            else
            {
                objDic["obj_shuxing"].SetActive(false);
                objDic["obj_xiaoguo"].SetActive(true);
                specialStr = specialStr.Replace("_", "");
                objDic["obj_xiaoguo"].GetComponent<UILabel>().text = specialEff + "："+specialStr;
            }
        }

        /// <summary>
        /// Shows one stat's current and next-step values from gtFightDataDic[lv] rows nowChong and
        /// nowChong + 1; only reached when nowChong is below maxChong.
        /// </summary>
        private void GetGtShuXing()
        {
            string gtShuXingName = "";
            string gtText = "";
            string gtText2 = "";

            FightDataGTVO nowFight = m_configModel.gtFightDataDic[m_gt.lv][m_gt.nowChong];
            FightDataGTVO nextFight = m_configModel.gtFightDataDic[m_gt.lv][m_gt.nowChong + 1];

            //HP，GJ，Speed，JY，MZ，WF，MF，BJ，SB，RX，XX

            if (m_gt.isaddHP > 0)
            {
                gtShuXingName = "生命：";
                gtText = nowFight.hp.ToString();
                gtText2 = nextFight.hp.ToString();
            }
            else if (m_gt.isaddGJ > 0)
            {
                gtShuXingName = "攻击：";
                gtText = nowFight.at.ToString();
                gtText2 = nextFight.at.ToString();
            }
            else if (m_gt.isaddSpeed > 0)
            {
                gtShuXingName = "速度：";
                gtText = nowFight.speed.ToString();
                gtText2 = nextFight.speed.ToString();
            }
            else if (m_gt.isaddJY > 0)
            {
                gtShuXingName = "机缘：";
                gtText = nowFight.jiyuan.ToString();
                gtText2 = nextFight.jiyuan.ToString();
            }
            else if (m_gt.isaddMZ > 0)
            {
                gtShuXingName = "命中：";
                gtText = nowFight.acc.ToString();
                gtText2 = nextFight.acc.ToString();
            }
            else if (m_gt.isaddWF > 0)
            {
                gtShuXingName = "物防：";
                gtText = nowFight.wf.ToString();
                gtText2 = nextFight.wf.ToString();
            }
            else if (m_gt.isaddMF > 0)
            {
                gtShuXingName = "法防：";
                gtText = nowFight.mf.ToString();
                gtText2 = nextFight.mf.ToString();
            }
            else if (m_gt.isaddBJ > 0)
            {
                gtShuXingName = "暴击：";
                // The stored value is divided by 10 and shown with %, e.g. 155 becomes 15.5%.
                gtText = (nowFight.bj / 10f) + "%";
                gtText2 = (nextFight.bj / 10f) + "%";
            }
            else if (m_gt.isaddSB > 0)
            {
                gtShuXingName = "闪避：";
                gtText = nowFight.sb.ToString();
                gtText2 = nextFight.sb.ToString();
            }
            else if (m_gt.isaddRX > 0)
            {
                gtShuXingName = "韧性：";
                gtText = nowFight.rx.ToString();
                gtText2 = nextFight.rx.ToString();
            }
            else if (m_gt.isaddXX > 0)
            {
                gtShuXingName = "吸血：";
                gtText = nowFight.xx.ToString();
                gtText2 = nextFight.xx.ToString();
            }
            else if (m_gt.isaddHF > 0)
            {
                gtShuXingName = "回复：";
                gtText = (nowFight.hf / 10f) + "%";
                gtText2 = (nextFight.hf / 10f) + "%";
            }
            else if (m_gt.isaddJS > 0)
            {
                gtShuXingName = "溅射：";
                gtText = nowFight.js.ToString();
                gtText2 = nextFight.js.ToString();
            }
            else if (m_gt.isaddLJ > 0)
            {
                gtShuXingName = "连击：";
                gtText = (nowFight.lj / 10f) + "%";
                gtText2 = (nextFight.lj / 10f) + "%";
            }
            else if (m_gt.isaddFJ > 0)
            {
                gtShuXingName = "反击：";
                gtText = (nowFight.fj / 10f) + "%";
                gtText2 = (nextFight.fj / 10f) + "%";
            }
            else if (m_gt.isaddFS > 0)
            {
                gtShuXingName = "反伤：";
                gtText = nowFight.fs.ToString();
                gtText2 = nextFight.fs.ToString();
            }
            else if (m_gt.isaddDZ > 0)
            {
                gtShuXingName = "斗转：";
                gtText = nowFight.dz.ToString();
                gtText2 = nextFight.dz.ToString();
            }
            else if (m_gt.isaddXTgj > 0)
            {
                gtShuXingName = "协同攻击：";
                gtText = nowFight.coo.ToString();
                gtText2 = nextFight.coo.ToString();
            }
            else if (m_gt.isaddBJhurt > 0)
            {
                gtShuXingName = "暴击伤害加成：";
                gtText = (nowFight.bjHurt / 10f) + "%";
                gtText2 = (nextFight.bjHurt / 10f) + "%";
            }
            else if (m_gt.isaddKB > 0)
            {
                gtShuXingName = "抗暴：";
                gtText = nowFight.kb.ToString();
                gtText2 = nextFight.kb.ToString();
            }
            else if (m_gt.isaddZS > 0)
            {
                gtShuXingName = "增伤：";
                gtText = nowFight.addHurt.ToString();
                gtText2 = nextFight.addHurt.ToString();
            }
            else if (m_gt.issubHurt > 0)
            {
                gtShuXingName = "减伤：";
                gtText = nowFight.subHurt.ToString();
                gtText2 = nextFight.subHurt.ToString();
            }

            objDic["obj_addName"].GetComponent<UILabel>().text = gtShuXingName;
            objDic["obj_nowNum"].GetComponent<UILabel>().text = gtText;
            objDic["obj_nextNum"].GetComponent<UILabel>().text = gtText2;

        }


        //获取单个道具数目 从高品质开始查找
        private int getOrMinusMineGtNum(gt gt, int needNum = 0)
        {
            foreach (var kv in _newItemModel.GtItemVos)
            {
                var one = kv.Value;
                //只有该门人的拥有现在道具才会
                if (one.num > 0 && one.Owner == "-10000" && one.type == 1000 && one.gtId == gt.Key)
                {
                    // Also runs with needNum 0 when the helper is used as a plain count lookup.
                    _newItemService.ReduceItemByItemId(one.itemId, needNum);
                    return one.num;
                }
            }
            return 0;
        }
    }
}
