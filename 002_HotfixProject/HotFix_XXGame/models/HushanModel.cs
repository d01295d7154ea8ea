/*
 * Tracks a building's level, its config-derived defence stats and an open window of openTime plus
 * openTimeLong hours, and simulates offline raids on load. initFirstData reads the level row from
 * HuShanLvupVODic, parses the window from ExInfo and derives the seconds remaining. If a
 * last-login time exists and the DaDianModel level is at least 13, it measures offline seconds and
 * calls computeTime, which sets a raid count range. FailureLoss then rolls the count, decides each
 * raid and hands losses to LossOfResources. LossOfResources either cuts material counts in
 * GJGModel or YaoyuanModel, or subtracts money and reports it through MDService, appending a line
 * to strlist for each loss.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using pb = global::Google.Protobuf;
using PT = global::Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.models
{
    public class HushanModel : MVCSModel
    {
        public static string NAME = "HushanModel";

        /// <summary>
        /// 等级
        /// </summary>
        public int lv = 1;

        /// <summary>
        /// pro_pow, succProb and expend are copied from the HuShanLvupVODic row for lv in
        /// initFirstData. succProb is the percent threshold each covered raid rolls against in
        /// FailureLoss.
        /// </summary>
        public int pro_pow;
        public int[] expend;
        public int succProb;
        public int openTime;
        public int openTimeLong;
        /// <summary>
        /// Cached by initFirstData; FailureLoss's short-offline log reads this cached instance, so
        /// initFirstData must run first.
        /// </summary>
        GameModel gameModel;
        DaDianModel daDianModel;
        /// <summary>
        /// Seconds left in the open window; IsOpen is true only while this is above 0.
        /// </summary>
        private float lessAllTime;      //打开护山大阵后计时
        public int minRuqinCiShu;       //随机产生的次数
        public int maxRuqinCiShu;
        public int loseNum;           //最终产生的被打次数
        public int succNum;           //最终产生的被打成功次数
        public int lixianTime;      //离线时间
        public int lixianOpenTiem;  //当时护山大阵开启的时间
        public int finallyCishu;//最终产生的次数
        /// <summary>
        /// This class only appends to strlist, so lines accumulate across calls.
        /// </summary>
        public List<string> strlist = new List<string>();
        public string lessStr1;             //损失资源字符串
        public string lessStr2;
        public int type;

        public bool IsOpen
        {
            get
            {
                if (this.GetLessTime > 0)
                {
                    return true;
                }
                return false;
            }
        }

        //得到开启护山大阵的剩余时间
        public float GetLessTime
        {
            get
            {
                return this.lessAllTime;
            }
        }
        public void SetLessTime(float value)
        {
            this.lessAllTime = value;
        }

        /// <summary>
        /// Resets the countdown and offline values on every call before recomputing them.
        /// </summary>
        public void initFirstData(PT.BuildingCommonInfo toClient_HushanHallInfo)
        {
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            gameModel = ((GameModel)getModel(GameModel.NAME));
            daDianModel = (DaDianModel)getModel(DaDianModel.NAME);
            this.lv = toClient_HushanHallInfo.Lv;
            this.succProb = cm.HuShanLvupVODic[lv].prob;
            this.pro_pow = cm.HuShanLvupVODic[lv].pro_pow;
            this.expend = cm.HuShanLvupVODic[lv].expendNumArr;

            lessAllTime = 0;
            lixianTime = 0;
            lixianOpenTiem = 0;
            // With no ExInfo data, openTime and openTimeLong keep whatever values they already
            // had.
            if (toClient_HushanHallInfo.ExInfo == "{}" || toClient_HushanHallInfo.ExInfo == "")
            {
                UnityEngine.Debug.Log("没有护山大阵数据");
            }
            else
            {
                JsonData data = JsonMapper.ToObject(toClient_HushanHallInfo.ExInfo);
                this.openTime = (int)(data["ot"]);
                this.openTimeLong = (int)(data["otl"]);
                GameModel gameModel = (GameModel)getModel(GameModel.NAME);
                // The window ends at openTime + openTimeLong × 3600. With openTime 1000, otl 2 and
                // serverTime 5000, that leaves 8200 − 5000 = 3200 seconds.
                lessAllTime = (openTime + openTimeLong * 3600) - (int)gameModel.serverTime;
                if (lessAllTime <= 0)
                {
                    openTime = 0;
                    openTimeLong = 0;
                    lessAllTime = 0;
                }
            }
            // A lastTime of 0 means there is no previous logout, so no raids are simulated.
            if (gameModel.lastTime != 0 && daDianModel.lv >= 13)
            {
                lixianTime = (int)gameModel.serverTime - gameModel.lastTime;
                if (openTime != 0)
                {
                    // Logout time minus window end. It is computed only if openTime survived the
                    // expiry reset above, and it is negative when the window was still open at
                    // logout.
                    lixianOpenTiem = gameModel.lastTime - (openTime + openTimeLong * 3600);
                }
                computeTime();
            }
        }

        public void computeTime()
        {
            // Integer hours, so "hour > 0.5" means at least 1 hour. 1–5 hours allow 0–1 raids,
            // exactly 6 allows 0–2, more than 6 allows 1–3, and under an hour allows none.
            int hour = (int)(lixianTime / 60 / 60);
            minRuqinCiShu = 0;
            maxRuqinCiShu = 0;
            if (hour > 0.5f && hour < 6)
            {
                minRuqinCiShu = 0;
                maxRuqinCiShu = 1;

            }
            else if (hour == 6)
            {
                minRuqinCiShu = 0;
                maxRuqinCiShu = 2;
            }
            else if (hour > 6)
            {
                minRuqinCiShu = 1;
                maxRuqinCiShu = 3;
            }
            FailureLoss();
        }

        //计算所有的次数，是否成功 ，并进行损失
        public void FailureLoss()
        {
            //计算离线时间内产生的总次数
            finallyCishu = 0;
            succNum = 0;
            loseNum = 0;
            // The int overload of Random.Range excludes its maximum, hence the + 1.
            finallyCishu = UnityEngine.Random.Range(minRuqinCiShu, maxRuqinCiShu + 1);

            if (finallyCishu != 0)
            {
                List<bool> lists = new List<bool>();
                for (int i = 0; i < finallyCishu; i++)
                {
                    lists.Add(false);
                }
                int[] array = new int[] { 1, 6, 7 };
                for (int i = 0; i < lists.Count; i++)
                {
                    // Integer minutes of lixianOpenTiem must exceed 1, 6 and 7 for raids 0, 1 and
                    // 2, and 7 for later raids. With 420 seconds (7 minutes), raids 0 and 1 are
                    // covered and raid 2 is not.
                    if (lixianOpenTiem / 60 > (i < 3 ? array[i] : array[array.Length - 1]))
                    {
                        lists[i] = true;
                    }
                }

                for (int i = 0; i < lists.Count; i++)
                {
                    if (lists[i])
                    {

                        // The roll is 0–99, so succProb 50 wins on 51 of 100 values and succProb
                        // 100 or more always wins.
                        if (this.succProb >= UnityEngine.Random.Range(0, 100))
                        {
                            UnityEngine.Debug.Log("抵御成功");
                            succNum += 1;
                        }
                        else
                        {
                            UnityEngine.Debug.Log("抵御失败");
                            loseNum += 1;
                        }

                    }
                    else
                    {
                        // A raid that is not covered counts as lost without any roll.
                        loseNum += 1;
                    }
                }
                if (loseNum > 0)
                {
                    LossOfResources(loseNum);
                }
            }
            else
            {
                Debug.Log("离线时间短，没有受到攻击没有" + ((int)gameModel.serverTime - gameModel.lastTime));
            }
        }

        public void LossOfResources(int defeated)
        {
            if (defeated == 0)
            {

                return;
            }
            lessStr1 = "";
            lessStr2 = "";
            type = 0;
            // A coin flip chooses between losing materials (type 1) and losing money (type 2).
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                type = 1;
                Debug.Log("222222222222222222+损失类型" + type);
                int prec = 0;
                // Range(10, prec) excludes prec, so three defeats take 10–13 percent per hit and
                // other counts take 10–20 percent.
                if (defeated == 3)
                {
                    prec = 14;
                }
                else
                {
                    prec = 21;
                }
                for (int i = 0; i < defeated; i++)
                {
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        GJGModel gjgModel = (GJGModel)getModel(GJGModel.NAME);
                        // Picks a key from 1 to Count, so the dictionary keys must run
                        // contiguously from 1.
                        int xuhao = UnityEngine.Random.Range(1, gjgModel.proDic().Count + 1);
                        int sunshiPrec = UnityEngine.Random.Range(10, prec);
                        // The loss is truncated to int and applied only when positive. lessStr1
                        // and lessStr2 keep just the latest hit, while strlist keeps every hit.
                        int lessNum = (int)(gjgModel.proDic()[xuhao].num * sunshiPrec * 0.01f);
                        if (lessNum > 0)
                        {
                            gjgModel.proDic()[xuhao].num -= lessNum;
                            lessStr1 = gjgModel.proDic()[xuhao].name + lessNum;
                            strlist.Add(lessStr1);
                        }
                    }
                    else
                    {
                        YaoyuanModel yaoyuanModel = (YaoyuanModel)getModel(YaoyuanModel.NAME);
                        int xuhao = UnityEngine.Random.Range(1, yaoyuanModel.proDic().Count + 1);
                        int sunshiPrec = UnityEngine.Random.Range(10, prec);
                        int lessNum = (int)(yaoyuanModel.proDic()[xuhao].num * sunshiPrec * 0.01f);
                        if (lessNum > 0)
                        {
                            yaoyuanModel.proDic()[xuhao].num -= lessNum;
                            lessStr2 = yaoyuanModel.proDic()[xuhao].name + lessNum;
                            strlist.Add(lessStr2);
                        }
                    }
                }
            }
            else
            {
                type = 2;
                //大典中有多少灵石
                GameModel gameModel = (GameModel)getModel(GameModel.NAME);
                int moneyPrec = 0;
                int moneyLoss = 0;
                // Three defeats take a flat 15 percent. Otherwise each defeat takes 5–7 percent of
                // the unchanged balance; with money 10000 and rolls 5 and 7, the loss is 500 + 700
                // = 1200.
                if (defeated == 3)
                {
                    moneyPrec = 15;
                    moneyLoss += (int)(gameModel.money * moneyPrec * 0.01f);
                }
                else
                {
                    for (int i = 0; i < defeated; i++)
                    {
                        moneyPrec = UnityEngine.Random.Range(5, 8);
                        moneyLoss += (int)(gameModel.money * moneyPrec * 0.01f);
                    }
                }
                Debug.Log("333333333333333333333333+损失+" + moneyLoss + "原有：" + gameModel.money);
                if (moneyLoss > 0)
                {
                    // The same amount is reported to MDService as a negative wealth change.
                    gameModel.subtractMoney(moneyLoss);
                    (MVCSBaseData.serviceDic[services.MDService.NAME] as services.MDService).sendMDWealth(PT.WealthType.WealthGold, 0 - moneyLoss, PT.ReasonId.ReasonUnknown, 10);
                    lessStr1 = "灵石 " + moneyLoss;
                    strlist.Add(lessStr1);
                }
            }
        }

        /// <summary>
        /// 需要的建筑材料
        /// </summary>
        public LvupNeedVO needBuildLvup()
        {
            GameModel gameModel = (GameModel)getModel(GameModel.NAME);
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            GJGModel gjgModel = (GJGModel)getModel(GJGModel.NAME);
            int playerLv = this.lv;

            if (playerLv >= cm.hushanMaxLv)
            {
                Debug.Log("超出等级上限");
                return null;
            }
            LvupNeedVO lvupNeedVO = new LvupNeedVO();
            lvupNeedVO.proIdArr = gjgModel.getProIdArr(cm.HuShanLvupVODic[playerLv + 1].proIdArr);
            lvupNeedVO.proNumArr = cm.HuShanLvupVODic[playerLv + 1].proNumArr;
            lvupNeedVO.rmb = cm.HuShanLvupVODic[playerLv + 1].rmb;

            int num = lvupNeedVO.proIdArr.Length;
            lvupNeedVO.hasProNumArr = new int[num];
            int hasNum = 0;
            int needNum = 0;
            for (int i = 0; i < num; i++)
            {
                needNum += lvupNeedVO.proNumArr[i];
                lvupNeedVO.hasProNumArr[i] = gjgModel.proDic()[lvupNeedVO.proIdArr[i]].num;
                if (lvupNeedVO.hasProNumArr[i] < lvupNeedVO.proNumArr[i])
                {
                    hasNum += lvupNeedVO.hasProNumArr[i];
                }
                else
                {
                    hasNum += lvupNeedVO.proNumArr[i];
                }
            }
            lvupNeedVO.bq_rmb = (int)((1.0 - (float)hasNum / (float)needNum) * lvupNeedVO.rmb + 0.5);

            lvupNeedVO.has_rmb = gameModel.rmb;
            return lvupNeedVO;
        }

        /// <summary>
        /// 强化护山阵所需材料
        /// </summary>
        /// <returns></returns>
        public HuShanExpendVO HuShanExpend()
        {
            HuShanExpendVO huShanExpendVO = new HuShanExpendVO();
            ConfigModel cm = (ConfigModel)getModel(ConfigModel.NAME);
            huShanExpendVO.expendIdArr = cm.HuShanLvupVODic[lv].expendIdArr;
            huShanExpendVO.expendNumArr = cm.HuShanLvupVODic[lv].expendNumArr;
            huShanExpendVO.lv = lv;
            return huShanExpendVO;
        }

    }
}
