/*
 * Fills the config model's NPC table, NPCDic, with a fixed set of NPC records, each keyed by an
 * int that is also copied into the record's Key. Every record carries name1, sometimes name2, a
 * picType, a fightType and, for most keys, an fhids value built by XmlHelp.XmlToStringArr1 from an
 * underscore-joined id string. InitData_NPC reads no outside data and makes no checks. It adds the
 * entries in key order and then prints a log line, so NPCDic must already exist and hold none of
 * these keys when it runs. Keys run from 1 to 111, with djNum placed between 9 and 11, and then
 * from 204 to 233.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

using UnityEngine;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {

        /// <summary>
        /// 加载NPC配置
        /// </summary>
        public void InitData_NPC()
        {


            // Key 1 sets neither pic nor fhids, so both keep whatever default the NPC type gives
            // them. The same holds for fhids on keys 110, 111 and all of 204 to 233, so code
            // reading fhids must cope with it being unset. Because picType is 2 here, no picture
            // name is expected.
            NPCDic.Add(1, new NPC() { Key = 1, name1 = "神秘女孩", picType = 2, fightType = 0, });
            // This is the first entry with a picture name. pic is set on every picType 1 entry in
            // this table and on no entry of type 2 or 3, and editors should keep that pairing. The
            // id string holds three ids joined by '_', with '_' passed as the separator. For most
            // keys each id equals 10000000 + key × 100 + index, so key 2 gives 10000201, 10000202
            // and 10000203.
            NPCDic.Add(2, new NPC() { Key = 2, name1 = "牛嫂", picType = 1, pic = "ty_1", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10000201_10000202_10000203", '_') });
            // Each Add passes the same number as the dictionary key and as Key, so a record
            // fetched by key reports that key. Both numbers must change together when an entry is
            // renumbered.
            NPCDic.Add(3, new NPC() { Key = 3, name1 = "牛三", picType = 1, pic = "ty_3", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10000301", '_') });
            // This is a picType 2 record, so it names no picture. The id string has no '_' in it
            // and is passed whole with the separator, giving a single id: 10000000 + 4 × 100 + 1 =
            // 10000401.
            NPCDic.Add(4, new NPC() { Key = 4, name1 = "小黑", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10000401", '_') });
            NPCDic.Add(5, new NPC() { Key = 5, name1 = "牛廿三", picType = 1, pic = "ty_6", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10000501", '_') });
            NPCDic.Add(6, new NPC() { Key = 6, name1 = "牛希希", picType = 1, pic = "ty_4", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10000601", '_') });
            // The picture names follow the pattern "ty_" plus a number, and the same name can back
            // several NPCs. "ty_7" is used here and again on keys 34, 43 and 82.
            NPCDic.Add(7, new NPC() { Key = 7, name1 = "傻娇", picType = 1, pic = "ty_7", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10000701", '_') });
            // Key 8 is the only entry with fightType 1, and every other record here uses 0. It is
            // also one of five entries that set name2, along with the djNum entry and keys 11, 44
            // and 45. All others leave name2 at the NPC default.
            NPCDic.Add(8, new NPC() { Key = 8, name1 = "大聪明", name2 = "强盗头子", picType = 2, fightType = 1, fhids = XmlHelp.XmlToStringArr1("10000801", '_') });
            NPCDic.Add(9, new NPC() { Key = 9, name1 = "普通强盗", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10000901", '_') });
            // The key here is djNum, a member whose value is not set in this method, instead of a
            // literal. It is placed between keys 9 and 11, and Key is given the same djNum, so the
            // two stay equal. If djNum ever equals another key added below, two Add calls here
            // would use that key. Its id string is "0", not the usual 8-digit form.
            NPCDic.Add(djNum, new NPC() { Key = djNum, name1 = "狼", name2 = "怪", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("0", '_') });
            // Key 11 matches the djNum entry in name2 and in its "0" id string. Those are the only
            // two entries whose fhids does not follow the 10000000 + key × 100 + index pattern.
            NPCDic.Add(11, new NPC() { Key = 11, name1 = "蛇", name2 = "怪", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("0", '_') });
            // "ty_3" also serves keys 3, 20, 31, 48 and 81. Changing the image behind one picture
            // name changes every NPC that uses it.
            NPCDic.Add(12, new NPC() { Key = 12, name1 = "后裔宗门人", picType = 1, pic = "ty_3", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10001201", '_') });
            NPCDic.Add(13, new NPC() { Key = 13, name1 = "妙机道人", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10001301", '_') });
            NPCDic.Add(14, new NPC() { Key = 14, name1 = "江临朝", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10001401", '_') });
            NPCDic.Add(15, new NPC() { Key = 15, name1 = "南宗明", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10001501", '_') });
            NPCDic.Add(16, new NPC() { Key = 16, name1 = "王思铭", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10001601", '_') });
            NPCDic.Add(17, new NPC() { Key = 17, name1 = "夏楚青", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10001701", '_') });
            NPCDic.Add(18, new NPC() { Key = 18, name1 = "苏天宁", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10001801", '_') });
            // Key 19 lists two ids, 10000000 + 19 × 100 + 1 = 10001901 and the same plus 2 =
            // 10001902. Passing '_' as the separator splits them.
            NPCDic.Add(19, new NPC() { Key = 19, name1 = "祁掌柜", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10001901_10001902", '_') });
            // Keys 20 and 21 share name1 and differ only in pic and fhids. Repeated names also
            // appear at keys 25 to 27, 30 to 35, 42 to 43, 48 to 49 and 110 to 111. Code must
            // therefore tell NPCs apart by key and not by name1.
            NPCDic.Add(20, new NPC() { Key = 20, name1 = "伙计", picType = 1, pic = "ty_3", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10002001", '_') });
            NPCDic.Add(21, new NPC() { Key = 21, name1 = "伙计", picType = 1, pic = "ty_4", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10002101", '_') });
            NPCDic.Add(22, new NPC() { Key = 22, name1 = "慧至师太", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10002201", '_') });
            NPCDic.Add(23, new NPC() { Key = 23, name1 = "明玑", picType = 1, pic = "ty_10", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10002301", '_') });
            NPCDic.Add(24, new NPC() { Key = 24, name1 = "明缘", picType = 1, pic = "ty_10", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10002401", '_') });
            // Keys 25 to 27 share a name1 and get distinct pictures ("ty_1", "ty_2", "ty_8") and
            // distinct single ids, each derived from its own key.
            NPCDic.Add(25, new NPC() { Key = 25, name1 = "香客", picType = 1, pic = "ty_1", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10002501", '_') });
            NPCDic.Add(26, new NPC() { Key = 26, name1 = "香客", picType = 1, pic = "ty_2", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10002601", '_') });
            NPCDic.Add(27, new NPC() { Key = 27, name1 = "香客", picType = 1, pic = "ty_8", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10002701", '_') });
            NPCDic.Add(28, new NPC() { Key = 28, name1 = "风无暇", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10002801", '_') });
            NPCDic.Add(29, new NPC() { Key = 29, name1 = "（剑）酒狂", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10002901", '_') });
            // Keys 30 to 35 are six records with one shared name1. They are kept apart by key, by
            // their six different pic values and by ids 10003001 to 10003501.
            NPCDic.Add(30, new NPC() { Key = 30, name1 = "居民", picType = 1, pic = "ty_1", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10003001", '_') });
            NPCDic.Add(31, new NPC() { Key = 31, name1 = "居民", picType = 1, pic = "ty_3", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10003101", '_') });
            NPCDic.Add(32, new NPC() { Key = 32, name1 = "居民", picType = 1, pic = "ty_2", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10003201", '_') });
            NPCDic.Add(33, new NPC() { Key = 33, name1 = "居民", picType = 1, pic = "ty_4", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10003301", '_') });
            NPCDic.Add(34, new NPC() { Key = 34, name1 = "居民", picType = 1, pic = "ty_7", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10003401", '_') });
            NPCDic.Add(35, new NPC() { Key = 35, name1 = "居民", picType = 1, pic = "ty_8", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10003501", '_') });
            NPCDic.Add(36, new NPC() { Key = 36, name1 = "唐武料", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10003601", '_') });
            NPCDic.Add(37, new NPC() { Key = 37, name1 = "吴争", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10003701", '_') });
            // Key 38 uses "ty_9", a picture name shared only with key 98 in this table.
            NPCDic.Add(38, new NPC() { Key = 38, name1 = "副总监", picType = 1, pic = "ty_9", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10003801", '_') });
            NPCDic.Add(39, new NPC() { Key = 39, name1 = "黄伯（牙）", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10003901", '_') });
            NPCDic.Add(40, new NPC() { Key = 40, name1 = "李仲（文）", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10004001", '_') });
            NPCDic.Add(41, new NPC() { Key = 41, name1 = "钱叔（桦）", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10004101", '_') });
            NPCDic.Add(42, new NPC() { Key = 42, name1 = "员工", picType = 1, pic = "ty_6", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10004201", '_') });
            NPCDic.Add(43, new NPC() { Key = 43, name1 = "员工", picType = 1, pic = "ty_7", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10004301", '_') });
            // Keys 44 and 45 add a name2 beside name1. Every other entry from 12 to 233 leaves
            // name2 unset, so readers of name2 need to handle the default.
            NPCDic.Add(44, new NPC() { Key = 44, name1 = "观灯道人", name2 = "太初门掌门", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10004401", '_') });
            NPCDic.Add(45, new NPC() { Key = 45, name1 = "道衍", name2 = "太初门长老", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10004501", '_') });
            // Key 46 lists two ids, 10004601 and 10004602, joined by '_' in the same way as keys
            // 2, 19 and 83.
            NPCDic.Add(46, new NPC() { Key = 46, name1 = "顾念安", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10004601_10004602", '_') });
            NPCDic.Add(47, new NPC() { Key = 47, name1 = "李大福", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10004701", '_') });
            NPCDic.Add(48, new NPC() { Key = 48, name1 = "弟子", picType = 1, pic = "ty_3", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10004801", '_') });
            NPCDic.Add(49, new NPC() { Key = 49, name1 = "弟子", picType = 1, pic = "ty_4", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10004901", '_') });
            NPCDic.Add(50, new NPC() { Key = 50, name1 = "梦清河", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10005001", '_') });
            NPCDic.Add(51, new NPC() { Key = 51, name1 = "巨狼", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10005101", '_') });
            NPCDic.Add(52, new NPC() { Key = 52, name1 = "散修盗匪", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10005201", '_') });
            NPCDic.Add(53, new NPC() { Key = 53, name1 = "胡大爷", picType = 1, pic = "ty_5", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10005301", '_') });
            NPCDic.Add(54, new NPC() { Key = 54, name1 = "魔修女", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10005501", '_') });
            NPCDic.Add(55, new NPC() { Key = 55, name1 = "魔修男", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10005501", '_') });
            NPCDic.Add(56, new NPC() { Key = 56, name1 = "尸傀男", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10005601", '_') });
            NPCDic.Add(57, new NPC() { Key = 57, name1 = "尸傀女", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10005701", '_') });
            NPCDic.Add(58, new NPC() { Key = 58, name1 = "被魔染的修士1", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10005801", '_') });
            NPCDic.Add(59, new NPC() { Key = 59, name1 = "被控制的长工", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10005901", '_') });
            NPCDic.Add(60, new NPC() { Key = 60, name1 = "蟒蛇", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10006001", '_') });
            NPCDic.Add(61, new NPC() { Key = 61, name1 = "鸟身女妖", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10006101", '_') });
            // From here to key 101 every entry uses picType 2 and fightType 0. Each has a single
            // id string and no pic.
            NPCDic.Add(62, new NPC() { Key = 62, name1 = "妖王1", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10006201", '_') });
            NPCDic.Add(63, new NPC() { Key = 63, name1 = "妖怪1", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10006301", '_') });
            NPCDic.Add(64, new NPC() { Key = 64, name1 = "妖怪2", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10006401", '_') });
            NPCDic.Add(65, new NPC() { Key = 65, name1 = "妖怪3", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10006501", '_') });
            NPCDic.Add(66, new NPC() { Key = 66, name1 = "妖王2", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10006601", '_') });
            NPCDic.Add(67, new NPC() { Key = 67, name1 = "妖怪4", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10006701", '_') });
            NPCDic.Add(68, new NPC() { Key = 68, name1 = "妖怪5", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10006801", '_') });
            NPCDic.Add(69, new NPC() { Key = 69, name1 = "妖怪6", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10006901", '_') });
            NPCDic.Add(70, new NPC() { Key = 70, name1 = "被魔染的修士2", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10007001", '_') });
            NPCDic.Add(71, new NPC() { Key = 71, name1 = "剧毒沙蝎", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10007101", '_') });
            NPCDic.Add(72, new NPC() { Key = 72, name1 = "亡命沙盗", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10007201", '_') });
            NPCDic.Add(73, new NPC() { Key = 73, name1 = "剑修影子", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10007301", '_') });
            NPCDic.Add(74, new NPC() { Key = 74, name1 = "三首魔狼", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10007401", '_') });
            NPCDic.Add(75, new NPC() { Key = 75, name1 = "血色魔影", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10007501", '_') });
            NPCDic.Add(76, new NPC() { Key = 76, name1 = "不知名魔门男弟子甲", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10007601", '_') });
            NPCDic.Add(77, new NPC() { Key = 77, name1 = "不知名魔门女弟子乙", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10007701", '_') });
            NPCDic.Add(78, new NPC() { Key = 78, name1 = "血魔（剪影）", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10007801", '_') });
            NPCDic.Add(79, new NPC() { Key = 79, name1 = "被摄入的修士", picType = 1, pic = "ty_6", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10007901", '_') });
            NPCDic.Add(80, new NPC() { Key = 80, name1 = "钱婆婆", picType = 1, pic = "ty_1", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10008001", '_') });
            NPCDic.Add(81, new NPC() { Key = 81, name1 = "华子", picType = 1, pic = "ty_3", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10008101", '_') });
            NPCDic.Add(82, new NPC() { Key = 82, name1 = "廖作佳", picType = 1, pic = "ty_7", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10008201", '_') });
            // Key 83 lists two ids, 10000000 + 83 × 100 + 1 = 10008301 and 10008302.
            NPCDic.Add(83, new NPC() { Key = 83, name1 = "牛二", picType = 1, pic = "ty_6", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10008301_10008302", '_') });
            NPCDic.Add(84, new NPC() { Key = 84, name1 = "天执事", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10008401", '_') });
            NPCDic.Add(85, new NPC() { Key = 85, name1 = "墨听澜", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10008501", '_') });
            NPCDic.Add(86, new NPC() { Key = 86, name1 = "凶恶强盗", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10008601", '_') });
            NPCDic.Add(87, new NPC() { Key = 87, name1 = "叛宗修士", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10008701", '_') });
            NPCDic.Add(88, new NPC() { Key = 88, name1 = "剧毒沙蝎首领", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10008801", '_') });
            NPCDic.Add(89, new NPC() { Key = 89, name1 = "养毒人", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10008901", '_') });
            NPCDic.Add(90, new NPC() { Key = 90, name1 = "叛道者1", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10009001", '_') });
            NPCDic.Add(91, new NPC() { Key = 91, name1 = "叛道者2", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10009101", '_') });
            NPCDic.Add(92, new NPC() { Key = 92, name1 = "叛道者3", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10009201", '_') });
            NPCDic.Add(93, new NPC() { Key = 93, name1 = "姹阴尸傀", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10009301", '_') });
            NPCDic.Add(94, new NPC() { Key = 94, name1 = "驭傀者", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10009401", '_') });
            NPCDic.Add(95, new NPC() { Key = 95, name1 = "剑修魔影", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10009501", '_') });
            NPCDic.Add(96, new NPC() { Key = 96, name1 = "六欲魔师", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10009601", '_') });
            NPCDic.Add(97, new NPC() { Key = 97, name1 = "鹰身女妖", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10009701", '_') });
            NPCDic.Add(98, new NPC() { Key = 98, name1 = "裴玄礼", picType = 1, pic = "ty_9", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10009801", '_') });
            NPCDic.Add(99, new NPC() { Key = 99, name1 = "曹锋", picType = 1, pic = "ty_6", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10009901", '_') });
            // Key 100 shows the pattern past two digits: 10000000 + 100 × 100 + 1 = 10010001. The
            // key spreads into the upper digits without any padding step.
            NPCDic.Add(100, new NPC() { Key = 100, name1 = "正道人士", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10010001", '_') });
            NPCDic.Add(101, new NPC() { Key = 101, name1 = "疯剑魂", picType = 2, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10010101", '_') });
            // picType 3 first appears at key 102 and covers keys 102 to 108 only. Like type 2,
            // these entries carry no pic. Any code that switches on picType has to handle 1, 2 and
            // 3.
            NPCDic.Add(102, new NPC() { Key = 102, name1 = "怜月菩萨", picType = 3, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10010201", '_') });
            NPCDic.Add(103, new NPC() { Key = 103, name1 = "邪眼狼蛛", picType = 3, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10010301", '_') });
            NPCDic.Add(104, new NPC() { Key = 104, name1 = "瘴水鲇妖", picType = 3, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10010401", '_') });
            NPCDic.Add(105, new NPC() { Key = 105, name1 = "铜将军", picType = 3, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10010501", '_') });
            NPCDic.Add(106, new NPC() { Key = 106, name1 = "菇岩怪蛙", picType = 3, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10010601", '_') });
            NPCDic.Add(107, new NPC() { Key = 107, name1 = "花语魅灵", picType = 3, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10010701", '_') });
            NPCDic.Add(108, new NPC() { Key = 108, name1 = "千年树妖", picType = 3, fightType = 0, fhids = XmlHelp.XmlToStringArr1("10010801", '_') });
            // Key 109 is the last entry that sets fhids. Every record added after it leaves fhids
            // at the default.
            NPCDic.Add(109, new NPC() { Key = 109, name1 = "猎户", picType = 1, pic = "ty_1", fightType = 0, fhids = XmlHelp.XmlToStringArr1("10010901", '_') });
            // Keys 110 and 111 share name1 and differ only in pic ("ty_4" versus "ty_7"). The
            // trailing comma after the last member is allowed in a C# object initializer.
            NPCDic.Add(110, new NPC() { Key = 110, name1 = "小姐姐", picType = 1, pic = "ty_4", fightType = 0, });
            NPCDic.Add(111, new NPC() { Key = 111, name1 = "小姐姐", picType = 1, pic = "ty_7", fightType = 0, });


            // Keys jump from 111 to 204, so this method adds nothing for keys 112 to 203. A lookup
            // for any of those keys finds no record from this table. From here on every entry is
            // picType 2 and fightType 0 and sets only Key and name1.
            NPCDic.Add(204, new NPC() { Key = 204, name1 = "五色毒虬", picType = 2, fightType = 0, });
            NPCDic.Add(205, new NPC() { Key = 205, name1 = "邪教布引", picType = 2, fightType = 0, });
            NPCDic.Add(206, new NPC() { Key = 206, name1 = "三首恶蛟", picType = 2, fightType = 0, });
            NPCDic.Add(207, new NPC() { Key = 207, name1 = "弃誓探幽人", picType = 2, fightType = 0, });
            NPCDic.Add(208, new NPC() { Key = 208, name1 = "邪教道师", picType = 2, fightType = 0, });
            NPCDic.Add(209, new NPC() { Key = 209, name1 = "碧苍方丈", picType = 2, fightType = 0, });
            NPCDic.Add(210, new NPC() { Key = 210, name1 = "九衰仙魃", picType = 2, fightType = 0, });
            NPCDic.Add(211, new NPC() { Key = 211, name1 = "神荒冰凤", picType = 2, fightType = 0, });
            NPCDic.Add(212, new NPC() { Key = 212, name1 = "邪教助祭", picType = 2, fightType = 0, });
            NPCDic.Add(213, new NPC() { Key = 213, name1 = "海道人", picType = 2, fightType = 0, });
            NPCDic.Add(214, new NPC() { Key = 214, name1 = "恶业之主", picType = 2, fightType = 0, });
            NPCDic.Add(215, new NPC() { Key = 215, name1 = "天道残魂", picType = 2, fightType = 0, });
            NPCDic.Add(216, new NPC() { Key = 216, name1 = "水猴僧", picType = 2, fightType = 0, });
            NPCDic.Add(217, new NPC() { Key = 217, name1 = "凶傀", picType = 2, fightType = 0, });
            // Entries 204 to 233 differ from one another only in name1. Each one still passes its
            // key twice, once to Add and once as Key, and the two must match.
            NPCDic.Add(218, new NPC() { Key = 218, name1 = "冰妖", picType = 2, fightType = 0, });
            NPCDic.Add(219, new NPC() { Key = 219, name1 = "绝贪", picType = 2, fightType = 0, });
            NPCDic.Add(220, new NPC() { Key = 220, name1 = "六翅霜蜈", picType = 2, fightType = 0, });
            NPCDic.Add(221, new NPC() { Key = 221, name1 = "落霞子", picType = 2, fightType = 0, });
            NPCDic.Add(222, new NPC() { Key = 222, name1 = "赵忧尘", picType = 2, fightType = 0, });
            NPCDic.Add(223, new NPC() { Key = 223, name1 = "戒嗔", picType = 2, fightType = 0, });
            NPCDic.Add(224, new NPC() { Key = 224, name1 = "石面邪狐", picType = 2, fightType = 0, });
            NPCDic.Add(225, new NPC() { Key = 225, name1 = "迷道者", picType = 2, fightType = 0, });
            NPCDic.Add(226, new NPC() { Key = 226, name1 = "离痴", picType = 2, fightType = 0, });
            NPCDic.Add(227, new NPC() { Key = 227, name1 = "海龙疯魂", picType = 2, fightType = 0, });
            NPCDic.Add(228, new NPC() { Key = 228, name1 = "无相天魔王", picType = 2, fightType = 0, });
            NPCDic.Add(229, new NPC() { Key = 229, name1 = "不知名散修", picType = 2, fightType = 0, });
            NPCDic.Add(230, new NPC() { Key = 230, name1 = "静思知客", picType = 2, fightType = 0, });
            NPCDic.Add(231, new NPC() { Key = 231, name1 = "位面守卫", picType = 2, fightType = 0, });
            NPCDic.Add(232, new NPC() { Key = 232, name1 = "黄阶道卫", picType = 2, fightType = 0, });
            // Key 233 is the highest key added. Nothing here records a count or a maximum, so
            // callers wanting the range have to inspect NPCDic itself.
            NPCDic.Add(233, new NPC() { Key = 233, name1 = "魔修", picType = 2, fightType = 0, });

            // The log line runs only after every Add above has returned. An exception from any Add
            // ends the method before this point, so the message shows that the whole table was
            // filled. Calling InitData_NPC a second time would pass every key to Add again.
            DebugTest.Print("加载配置NPC");
        }

    }
}
