/*
 * Fills three more of ConfigModel's lookup tables: DailyTaskDic, danyaoDataDic and
 * DayActivityAwardDic. Each method adds fixed rows under integer keys that equal the row's Key,
 * then logs through DebugTest.Print. InitData_DailyTask and InitData_DayActivityAward both read
 * the djNum member, so djNum must hold its intended value before either runs. The value is read
 * once while the rows are built, and these rows are not refreshed if djNum changes later. Several
 * DayActivityAward rows name pill ids (cxd and xsd) that InitData_danyaoData also adds as keys, so
 * both tables should be loaded before code looks one up in the other.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        #region Data_Load
        /// <summary>加载配置数据</summary>
        public void InitData_DailyTask()
        {
            // Keys are not continuous: 40007, 40020 and 50009 are never added, so lookups for them
            // find no entry. The 400xx descriptions hold an underscore where the 500xx
            // descriptions spell out a count.
            DailyTaskDic.Add(40001, new DailyTask { Key = 40001, m_targetBuild = 1, m_finashTaskNum = 2,m_des = "升级_次建筑", m_livenessNum = 5, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40002, new DailyTask { Key = 40002, m_targetBuild = 2, m_finashTaskNum = 2,m_des = "扩容_次生产线", m_livenessNum = 5, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40003, new DailyTask { Key = 40003, m_targetBuild = 2, m_finashTaskNum = 2,m_des = "精炼_次原材料", m_livenessNum = 5, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40004, new DailyTask { Key = 40004, m_targetBuild = 4, m_finashTaskNum = 2,m_des = "炼制_颗丹药", m_livenessNum = 5, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40005, new DailyTask { Key = 40005, m_targetBuild = 5, m_finashTaskNum = 2,m_des = "打造_个装备", m_livenessNum = 5, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40006, new DailyTask { Key = 40006, m_targetBuild = 5, m_finashTaskNum = 1,m_des = "重铸_次装备", m_livenessNum = 5, m_awardType = "", m_awardCount = ""});
            // The only 400xx row with award fields set: m_awardType "800001" and m_awardCount "1".
            // Every other row leaves both as empty strings except 50012.
            DailyTaskDic.Add(40008, new DailyTask { Key = 40008, m_targetBuild = 6, m_finashTaskNum = 2,m_des = "招募_次弟子", m_livenessNum = 5, m_awardType = "800001", m_awardCount = "1"});
            DailyTaskDic.Add(40009, new DailyTask { Key = 40009, m_targetBuild = 6, m_finashTaskNum = 1,m_des = "刷新_次弟子招募", m_livenessNum = 5, m_awardType = "", m_awardCount = ""});
            // From here several rows take m_livenessNum from djNum instead of a literal. Each row
            // stores the value djNum has at this moment.
            DailyTaskDic.Add(40010, new DailyTask { Key = 40010, m_targetBuild = 1, m_finashTaskNum = 3,m_des = "完成_次突破", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40011, new DailyTask { Key = 40011, m_targetBuild = 1, m_finashTaskNum = 1,m_des = "进行_次境界提升", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40012, new DailyTask { Key = 40012, m_targetBuild = 1, m_finashTaskNum = 1,m_des = "修习_次功体", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40013, new DailyTask { Key = 40013, m_targetBuild = 1, m_finashTaskNum = 1,m_des = "修习_次法诀", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40014, new DailyTask { Key = 40014, m_targetBuild = 1, m_finashTaskNum = 1,m_des = "提升_次功体", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40015, new DailyTask { Key = 40015, m_targetBuild = 1, m_finashTaskNum = 1,m_des = "提升_次法决", m_livenessNum = 5, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40016, new DailyTask { Key = 40016, m_targetBuild = 1, m_finashTaskNum = 1,m_des = "进行_次云游", m_livenessNum = 5, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40017, new DailyTask { Key = 40017, m_targetBuild = 1, m_finashTaskNum = 1,m_des = "服食过_颗丹药", m_livenessNum = 5, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40018, new DailyTask { Key = 40018, m_targetBuild = 12, m_finashTaskNum = 1,m_des = "进行_次世界探索", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40019, new DailyTask { Key = 40019, m_targetBuild = 12, m_finashTaskNum = 2,m_des = "进行_次战斗", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40021, new DailyTask { Key = 40021, m_targetBuild = 13, m_finashTaskNum = 1,m_des = "进行_次功法抽取", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            // This row and 40023, 50005, 50013 and 50014 set no m_targetBuild, so it keeps
            // whatever default DailyTask gives it.
            DailyTaskDic.Add(40022, new DailyTask { Key = 40022, m_finashTaskNum = 1,m_des = "进行_次历练", m_livenessNum = 5, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(40023, new DailyTask { Key = 40023, m_finashTaskNum = 1,m_des = "完成_次爬塔", m_livenessNum = 5, m_awardType = "", m_awardCount = ""});
            // The 500xx rows use the same fields as the 400xx rows. Their m_finashTaskNum matches
            // the number written in m_des, except in 50011, where it comes from djNum.
            DailyTaskDic.Add(50001, new DailyTask { Key = 50001, m_targetBuild = 13, m_finashTaskNum = 5, m_des = "收集5本功法", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(50002, new DailyTask { Key = 50002, m_targetBuild = 5, m_finashTaskNum = 5, m_des = "打造5个装备", m_livenessNum = 5, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(50003, new DailyTask { Key = 50003, m_targetBuild = 5, m_finashTaskNum = 2, m_des = "进行2次装备附魔", m_livenessNum = 5, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(50004, new DailyTask { Key = 50004, m_targetBuild = 4, m_finashTaskNum = 3, m_des = "炼制3种不同的丹药", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            // One of the rows with no m_targetBuild. Its m_livenessNum still comes from djNum.
            DailyTaskDic.Add(50005, new DailyTask { Key = 50005, m_finashTaskNum = 1, m_des = "押注1场PVP比赛", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(50006, new DailyTask { Key = 50006, m_targetBuild = 12, m_finashTaskNum = 2, m_des = "通关2次副本", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(50007, new DailyTask { Key = 50007, m_targetBuild = 12, m_finashTaskNum = 1, m_des = "进行1次护送任务", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(50008, new DailyTask { Key = 50008, m_targetBuild = 10, m_finashTaskNum = 2, m_des = "打开2个宝箱", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            // The largest completion target in the table is 30, and this is the only row with
            // m_livenessNum 15.
            DailyTaskDic.Add(50010, new DailyTask { Key = 50010, m_targetBuild = 12, m_finashTaskNum = 30, m_des = "进行30场战斗", m_livenessNum = 15, m_awardType = "", m_awardCount = ""});
            // Both the completion target and m_livenessNum are read from djNum, so this row
            // changes with djNum's value at load time even though its description names 10.
            DailyTaskDic.Add(50011, new DailyTask { Key = 50011, m_targetBuild = 13, m_finashTaskNum = djNum, m_des = "抽取10次功法", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            // m_awardType is "1", and m_awardCount holds the text xyCount rather than digits. Code
            // reading this row sees exactly that string.
            DailyTaskDic.Add(50012, new DailyTask { Key = 50012, m_targetBuild = 14, m_finashTaskNum = 3, m_des = "进行3次购买", m_livenessNum = djNum, m_awardType = "1", m_awardCount = "xyCount"});
            DailyTaskDic.Add(50013, new DailyTask { Key = 50013, m_finashTaskNum = 2, m_des = "完成2次主线任务", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(50014, new DailyTask { Key = 50014, m_finashTaskNum = 3, m_des = "完成3次支线任务", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            DailyTaskDic.Add(50015, new DailyTask { Key = 50015, m_targetBuild = 12, m_finashTaskNum = 4, m_des = "经历4次奇遇", m_livenessNum = djNum, m_awardType = "", m_awardCount = ""});
            // Logged only after all 35 Adds have returned.
            DebugTest.Print("加载配置DailyTask");
        }

        /// <summary>加载配置数据</summary>
        public void InitData_danyaoData()
        {
            // In the 301 block, fyjj is always "-1", and addNum rises from 200 to 100000 over ten
            // ids. The steps roughly double: 200, 400, 800, 1600, 3000.
            danyaoDataDic.Add(301001, new danyaoData { Key = 301001, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 200 });
            danyaoDataDic.Add(301002, new danyaoData { Key = 301002, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 400 });
            danyaoDataDic.Add(301003, new danyaoData { Key = 301003, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 800 });
            danyaoDataDic.Add(301004, new danyaoData { Key = 301004, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 1600 });
            danyaoDataDic.Add(301005, new danyaoData { Key = 301005, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 3000 });
            danyaoDataDic.Add(301006, new danyaoData { Key = 301006, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 6000 });
            danyaoDataDic.Add(301007, new danyaoData { Key = 301007, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 10000 });
            danyaoDataDic.Add(301008, new danyaoData { Key = 301008, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 20000 });
            danyaoDataDic.Add(301009, new danyaoData { Key = 301009, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 50000 });
            danyaoDataDic.Add(301010, new danyaoData { Key = 301010, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 100000 });
            // The 302 block uses fyjj "-1" with small addNum values: 20, 25, 30, 35, 50.
            danyaoDataDic.Add(302001, new danyaoData { Key = 302001, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 20 });
            danyaoDataDic.Add(302002, new danyaoData { Key = 302002, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 25 });
            danyaoDataDic.Add(302003, new danyaoData { Key = 302003, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 30 });
            danyaoDataDic.Add(302004, new danyaoData { Key = 302004, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 35 });
            danyaoDataDic.Add(302005, new danyaoData { Key = 302005, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 50 });
            // The 303001 to 303008 ids pair fyjj values 2 through 9 with a fixed addNum of 40. For
            // example, 303004 has fyjj 5.
            danyaoDataDic.Add(303001, new danyaoData { Key = 303001, fyjj = XmlHelp.XmlToIntArr1("2", '_'), addNum = 40 });
            danyaoDataDic.Add(303002, new danyaoData { Key = 303002, fyjj = XmlHelp.XmlToIntArr1("3", '_'), addNum = 40 });
            danyaoDataDic.Add(303003, new danyaoData { Key = 303003, fyjj = XmlHelp.XmlToIntArr1("4", '_'), addNum = 40 });
            danyaoDataDic.Add(303004, new danyaoData { Key = 303004, fyjj = XmlHelp.XmlToIntArr1("5", '_'), addNum = 40 });
            danyaoDataDic.Add(303005, new danyaoData { Key = 303005, fyjj = XmlHelp.XmlToIntArr1("6", '_'), addNum = 40 });
            danyaoDataDic.Add(303006, new danyaoData { Key = 303006, fyjj = XmlHelp.XmlToIntArr1("7", '_'), addNum = 40 });
            danyaoDataDic.Add(303007, new danyaoData { Key = 303007, fyjj = XmlHelp.XmlToIntArr1("8", '_'), addNum = 40 });
            danyaoDataDic.Add(303008, new danyaoData { Key = 303008, fyjj = XmlHelp.XmlToIntArr1("9", '_'), addNum = 40 });
            // The 303011 to 303018 ids repeat fyjj 2 through 9 with addNum 100. Ids 303009 and
            // 303010 are never added.
            danyaoDataDic.Add(303011, new danyaoData { Key = 303011, fyjj = XmlHelp.XmlToIntArr1("2", '_'), addNum = 100 });
            danyaoDataDic.Add(303012, new danyaoData { Key = 303012, fyjj = XmlHelp.XmlToIntArr1("3", '_'), addNum = 100 });
            danyaoDataDic.Add(303013, new danyaoData { Key = 303013, fyjj = XmlHelp.XmlToIntArr1("4", '_'), addNum = 100 });
            danyaoDataDic.Add(303014, new danyaoData { Key = 303014, fyjj = XmlHelp.XmlToIntArr1("5", '_'), addNum = 100 });
            danyaoDataDic.Add(303015, new danyaoData { Key = 303015, fyjj = XmlHelp.XmlToIntArr1("6", '_'), addNum = 100 });
            danyaoDataDic.Add(303016, new danyaoData { Key = 303016, fyjj = XmlHelp.XmlToIntArr1("7", '_'), addNum = 100 });
            danyaoDataDic.Add(303017, new danyaoData { Key = 303017, fyjj = XmlHelp.XmlToIntArr1("8", '_'), addNum = 100 });
            danyaoDataDic.Add(303018, new danyaoData { Key = 303018, fyjj = XmlHelp.XmlToIntArr1("9", '_'), addNum = 100 });
            // The 306 block copies the 302 block's addNum values, 20 to 50, also with fyjj "-1".
            danyaoDataDic.Add(306001, new danyaoData { Key = 306001, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 20 });
            danyaoDataDic.Add(306002, new danyaoData { Key = 306002, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 25 });
            danyaoDataDic.Add(306003, new danyaoData { Key = 306003, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 30 });
            danyaoDataDic.Add(306004, new danyaoData { Key = 306004, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 35 });
            danyaoDataDic.Add(306005, new danyaoData { Key = 306005, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 50 });
            // The 309 block uses fyjj "-1" and large addNum values, from 10000 to 250000.
            danyaoDataDic.Add(309001, new danyaoData { Key = 309001, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 10000 });
            danyaoDataDic.Add(309002, new danyaoData { Key = 309002, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 20000 });
            danyaoDataDic.Add(309003, new danyaoData { Key = 309003, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 50000 });
            danyaoDataDic.Add(309004, new danyaoData { Key = 309004, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 100000 });
            danyaoDataDic.Add(309005, new danyaoData { Key = 309005, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 250000 });
            // The 310 block is the only one whose fyjj starts at 0. It pairs fyjj 0 through 9 with
            // a rising addNum, for example 310005 gives fyjj 4 and addNum 21000.
            danyaoDataDic.Add(310001, new danyaoData { Key = 310001, fyjj = XmlHelp.XmlToIntArr1("0", '_'), addNum = 21 });
            danyaoDataDic.Add(310002, new danyaoData { Key = 310002, fyjj = XmlHelp.XmlToIntArr1("1", '_'), addNum = 700 });
            danyaoDataDic.Add(310003, new danyaoData { Key = 310003, fyjj = XmlHelp.XmlToIntArr1("2", '_'), addNum = 1900 });
            danyaoDataDic.Add(310004, new danyaoData { Key = 310004, fyjj = XmlHelp.XmlToIntArr1("3", '_'), addNum = 9000 });
            danyaoDataDic.Add(310005, new danyaoData { Key = 310005, fyjj = XmlHelp.XmlToIntArr1("4", '_'), addNum = 21000 });
            danyaoDataDic.Add(310006, new danyaoData { Key = 310006, fyjj = XmlHelp.XmlToIntArr1("5", '_'), addNum = 40000 });
            danyaoDataDic.Add(310007, new danyaoData { Key = 310007, fyjj = XmlHelp.XmlToIntArr1("6", '_'), addNum = 60000 });
            danyaoDataDic.Add(310008, new danyaoData { Key = 310008, fyjj = XmlHelp.XmlToIntArr1("7", '_'), addNum = 115000 });
            danyaoDataDic.Add(310009, new danyaoData { Key = 310009, fyjj = XmlHelp.XmlToIntArr1("8", '_'), addNum = 145000 });
            danyaoDataDic.Add(310010, new danyaoData { Key = 310010, fyjj = XmlHelp.XmlToIntArr1("9", '_'), addNum = 225000 });
            // 复活、破境、闭关、传功的丹药不在弟子服丹界面服用，但服丹界面遍历背包里的丹药(300)时查此表
            danyaoDataDic.Add(304001, new danyaoData { Key = 304001, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 0 });
            // Like 304001 above, these rows give addNum 0 and fyjj "-1", so a lookup finds an
            // entry but reads zero.
            danyaoDataDic.Add(305001, new danyaoData { Key = 305001, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 0 });
            danyaoDataDic.Add(308001, new danyaoData { Key = 308001, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 0 });
            danyaoDataDic.Add(300036, new danyaoData { Key = 300036, fyjj = XmlHelp.XmlToIntArr1("-1", '_'), addNum = 0 });
            // Logged only after every pill row is added.
            DebugTest.Print("加载配置danyaoData");
        }

        /// <summary>加载配置数据</summary>
        public void InitData_DayActivityAward()
        {
            // Keys 1 to 10 take xyCount from djNum and use xsd 301001. cxd 302001 lasts through
            // key 15. hyp 800007 and dyp 800012 last through key 25.
            DayActivityAwardDic.Add(1, new DayActivityAward { Key = 1, lsCount = 20000, xyCount = djNum, cxd = 302001, xsd = 301001 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(2, new DayActivityAward { Key = 2, lsCount = 40000, xyCount = djNum, cxd = 302001, xsd = 301001 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(3, new DayActivityAward { Key = 3, lsCount = 60000, xyCount = djNum, cxd = 302001, xsd = 301001 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(4, new DayActivityAward { Key = 4, lsCount = 80000, xyCount = djNum, cxd = 302001, xsd = 301001 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(5, new DayActivityAward { Key = 5, lsCount = 100000, xyCount = djNum, cxd = 302001, xsd = 301001 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(6, new DayActivityAward { Key = 6, lsCount = 120000, xyCount = djNum, cxd = 302001, xsd = 301001 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(7, new DayActivityAward { Key = 7, lsCount = 140000, xyCount = djNum, cxd = 302001, xsd = 301001 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(8, new DayActivityAward { Key = 8, lsCount = 160000, xyCount = djNum, cxd = 302001, xsd = 301001 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(9, new DayActivityAward { Key = 9, lsCount = 180000, xyCount = djNum, cxd = 302001, xsd = 301001 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(10, new DayActivityAward { Key = 10, lsCount = 200000, xyCount = djNum, cxd = 302001, xsd = 301001 , hyp = 800007 , dyp = 800012 });
            // Keys 11 to 20 fix xyCount at 20 and switch xsd to 301002. cxd stays at 302001 until
            // key 16.
            DayActivityAwardDic.Add(11, new DayActivityAward { Key = 11, lsCount = 220000, xyCount = 20, cxd = 302001, xsd = 301002 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(12, new DayActivityAward { Key = 12, lsCount = 240000, xyCount = 20, cxd = 302001, xsd = 301002 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(13, new DayActivityAward { Key = 13, lsCount = 260000, xyCount = 20, cxd = 302001, xsd = 301002 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(14, new DayActivityAward { Key = 14, lsCount = 280000, xyCount = 20, cxd = 302001, xsd = 301002 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(15, new DayActivityAward { Key = 15, lsCount = 300000, xyCount = 20, cxd = 302001, xsd = 301002 , hyp = 800007 , dyp = 800012 });
            // cxd moves to 302002 here, five keys out of step with the xsd change at key 11.
            DayActivityAwardDic.Add(16, new DayActivityAward { Key = 16, lsCount = 320000, xyCount = 20, cxd = 302002, xsd = 301002 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(17, new DayActivityAward { Key = 17, lsCount = 340000, xyCount = 20, cxd = 302002, xsd = 301002 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(18, new DayActivityAward { Key = 18, lsCount = 360000, xyCount = 20, cxd = 302002, xsd = 301002 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(19, new DayActivityAward { Key = 19, lsCount = 380000, xyCount = 20, cxd = 302002, xsd = 301002 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(20, new DayActivityAward { Key = 20, lsCount = 400000, xyCount = 20, cxd = 302002, xsd = 301002 , hyp = 800007 , dyp = 800012 });
            // Keys 21 to 30 use xyCount 35 and xsd 301003.
            DayActivityAwardDic.Add(21, new DayActivityAward { Key = 21, lsCount = 420000, xyCount = 35, cxd = 302002, xsd = 301003 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(22, new DayActivityAward { Key = 22, lsCount = 440000, xyCount = 35, cxd = 302002, xsd = 301003 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(23, new DayActivityAward { Key = 23, lsCount = 460000, xyCount = 35, cxd = 302002, xsd = 301003 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(24, new DayActivityAward { Key = 24, lsCount = 480000, xyCount = 35, cxd = 302002, xsd = 301003 , hyp = 800007 , dyp = 800012 });
            DayActivityAwardDic.Add(25, new DayActivityAward { Key = 25, lsCount = 500000, xyCount = 35, cxd = 302002, xsd = 301003 , hyp = 800007 , dyp = 800012 });
            // From key 26 to the end, hyp is 800008 and dyp is 800013, and cxd becomes 302003
            // through key 35.
            DayActivityAwardDic.Add(26, new DayActivityAward { Key = 26, lsCount = 520000, xyCount = 35, cxd = 302003, xsd = 301003 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(27, new DayActivityAward { Key = 27, lsCount = 540000, xyCount = 35, cxd = 302003, xsd = 301003 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(28, new DayActivityAward { Key = 28, lsCount = 560000, xyCount = 35, cxd = 302003, xsd = 301003 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(29, new DayActivityAward { Key = 29, lsCount = 580000, xyCount = 35, cxd = 302003, xsd = 301003 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(30, new DayActivityAward { Key = 30, lsCount = 600000, xyCount = 35, cxd = 302003, xsd = 301003 , hyp = 800008 , dyp = 800013 });
            // Keys 31 to 40 use xyCount 50 and xsd 301004.
            DayActivityAwardDic.Add(31, new DayActivityAward { Key = 31, lsCount = 620000, xyCount = 50, cxd = 302003, xsd = 301004 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(32, new DayActivityAward { Key = 32, lsCount = 640000, xyCount = 50, cxd = 302003, xsd = 301004 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(33, new DayActivityAward { Key = 33, lsCount = 660000, xyCount = 50, cxd = 302003, xsd = 301004 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(34, new DayActivityAward { Key = 34, lsCount = 680000, xyCount = 50, cxd = 302003, xsd = 301004 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(35, new DayActivityAward { Key = 35, lsCount = 700000, xyCount = 50, cxd = 302003, xsd = 301004 , hyp = 800008 , dyp = 800013 });
            // cxd becomes 302004 for keys 36 to 45.
            DayActivityAwardDic.Add(36, new DayActivityAward { Key = 36, lsCount = 720000, xyCount = 50, cxd = 302004, xsd = 301004 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(37, new DayActivityAward { Key = 37, lsCount = 740000, xyCount = 50, cxd = 302004, xsd = 301004 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(38, new DayActivityAward { Key = 38, lsCount = 760000, xyCount = 50, cxd = 302004, xsd = 301004 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(39, new DayActivityAward { Key = 39, lsCount = 780000, xyCount = 50, cxd = 302004, xsd = 301004 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(40, new DayActivityAward { Key = 40, lsCount = 800000, xyCount = 50, cxd = 302004, xsd = 301004 , hyp = 800008 , dyp = 800013 });
            // xsd becomes 301005 for keys 41 to 50. xyCount is 70 here, but only for five keys, 41
            // to 45, unlike the earlier ten-key xyCount bands.
            DayActivityAwardDic.Add(41, new DayActivityAward { Key = 41, lsCount = 820000, xyCount = 70, cxd = 302004, xsd = 301005 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(42, new DayActivityAward { Key = 42, lsCount = 840000, xyCount = 70, cxd = 302004, xsd = 301005 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(43, new DayActivityAward { Key = 43, lsCount = 860000, xyCount = 70, cxd = 302004, xsd = 301005 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(44, new DayActivityAward { Key = 44, lsCount = 880000, xyCount = 70, cxd = 302004, xsd = 301005 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(45, new DayActivityAward { Key = 45, lsCount = 900000, xyCount = 70, cxd = 302004, xsd = 301005 , hyp = 800008 , dyp = 800013 });
            // The last band, keys 46 to 50, has xyCount 100 and cxd 302005, and key 50 gives
            // lsCount 1000000.
            DayActivityAwardDic.Add(46, new DayActivityAward { Key = 46, lsCount = 920000, xyCount = 100, cxd = 302005, xsd = 301005 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(47, new DayActivityAward { Key = 47, lsCount = 940000, xyCount = 100, cxd = 302005, xsd = 301005 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(48, new DayActivityAward { Key = 48, lsCount = 960000, xyCount = 100, cxd = 302005, xsd = 301005 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(49, new DayActivityAward { Key = 49, lsCount = 980000, xyCount = 100, cxd = 302005, xsd = 301005 , hyp = 800008 , dyp = 800013 });
            DayActivityAwardDic.Add(50, new DayActivityAward { Key = 50, lsCount = 1000000, xyCount = 100, cxd = 302005, xsd = 301005 , hyp = 800008 , dyp = 800013 });
            // Printed only after all 50 rows are added.
            DebugTest.Print("加载配置DayActivityAward");
        }

        #endregion
    }
}
