/*
 * Fills two lookup tables of ConfigModel with hard-coded records. InitData_MapRes puts resource
 * entries into MapResDic, and InitData_MapTransfer puts links between map ids into MapTransferDic.
 * Both dictionaries are declared elsewhere in the partial class. Every record goes in through Add
 * with a fixed key, so if these are standard Dictionary instances, calling either method again
 * without clearing first throws on the first key that is already there. The two methods read
 * nothing from each other and can run in either order. Each one ends by printing a load message
 * through DebugTest.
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
        /// Adds 45 entries in ascending key order, each built inline with an object initializer.
        /// Every entry has mapId 0, and every numArr comes from the same call,
        /// XmlHelp.XmlToIntArr1("1_1", '_'). So entries differ only in Key, propId and name, and
        /// changing a quantity for one resource means changing its own string.
        /// </summary>
        public void InitData_MapRes()
        {
            // Keys 1 to 36 come in groups of three for one material each: small pile, pile, large
            // pile. Their propIds run in step with the key: key n gets 111000 + n, so key 1 gets
            // 111001 and key 36 gets 111036.
            MapResDic.Add(1, new MapRes{Key=1,propId=111001,name="一小堆木材",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(2, new MapRes{Key=2,propId=111002,name="一堆木材",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(3, new MapRes{Key=3,propId=111003,name="一大堆木材",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(4, new MapRes{Key=4,propId=111004,name="一小堆铁矿",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(5, new MapRes{Key=5,propId=111005,name="一堆铁矿",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(6, new MapRes{Key=6,propId=111006,name="一大堆铁矿",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(7, new MapRes{Key=7,propId=111007,name="一小堆青钢",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(8, new MapRes{Key=8,propId=111008,name="一堆青钢",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(9, new MapRes{Key=9,propId=111009,name="一大堆青钢",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            // Unlike every other entry, this one's dictionary key comes from djNum, not a literal.
            // Its Key field is 10 and its propId 111010 follow the pattern. A lookup of
            // MapResDic[10] finds this record only when djNum holds 10.
            MapResDic.Add(djNum, new MapRes{Key=10,propId=111010,name="一小堆玄铁",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(11, new MapRes{Key=11,propId=111011,name="一堆玄铁",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(12, new MapRes{Key=12,propId=111012,name="一大堆玄铁",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(13, new MapRes{Key=13,propId=111013,name="一小堆紫铜",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(14, new MapRes{Key=14,propId=111014,name="一堆紫铜",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(15, new MapRes{Key=15,propId=111015,name="一大堆紫铜",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(16, new MapRes{Key=16,propId=111016,name="一小堆天庚石",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(17, new MapRes{Key=17,propId=111017,name="一堆天庚石",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(18, new MapRes{Key=18,propId=111018,name="一大堆天庚石",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(19, new MapRes{Key=19,propId=111019,name="一小堆谷精草",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(20, new MapRes{Key=20,propId=111020,name="一堆谷精草",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(21, new MapRes{Key=21,propId=111021,name="一大堆谷精草",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(22, new MapRes{Key=22,propId=111022,name="一小堆凝血草",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(23, new MapRes{Key=23,propId=111023,name="一堆凝血草",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(24, new MapRes{Key=24,propId=111024,name="一大堆凝血草",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(25, new MapRes{Key=25,propId=111025,name="一小堆麒麟果",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(26, new MapRes{Key=26,propId=111026,name="一堆麒麟果",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(27, new MapRes{Key=27,propId=111027,name="一大堆麒麟果",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(28, new MapRes{Key=28,propId=111028,name="一小堆离天果",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(29, new MapRes{Key=29,propId=111029,name="一堆离天果",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(30, new MapRes{Key=30,propId=111030,name="一大堆离天果",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(31, new MapRes{Key=31,propId=111031,name="一小堆紫苏叶",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(32, new MapRes{Key=32,propId=111032,name="一堆紫苏叶",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(33, new MapRes{Key=33,propId=111033,name="一大堆紫苏叶",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(34, new MapRes{Key=34,propId=111034,name="一小堆碧落草",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(35, new MapRes{Key=35,propId=111035,name="一堆碧落草",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(36, new MapRes{Key=36,propId=111036,name="一大堆碧落草",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            // Keys 37 to 41 break the pile pattern. Their names carry no size prefix, and their
            // propIds come from other ranges (106016, 106045, 106017, 106046, 103001). They are
            // not 111000 plus the key.
            MapResDic.Add(37, new MapRes{Key=37,propId=106016,name="情花蕊",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(38, new MapRes{Key=38,propId=106045,name="离妖窝",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(39, new MapRes{Key=39,propId=106017,name="凶兽骨",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(40, new MapRes{Key=40,propId=106046,name="天槐根",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(41, new MapRes{Key=41,propId=103001,name="神晶石",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            // Key 42 reuses propId 111016, the same item id as key 16's small pile. So two MapRes
            // entries point at one prop, and a reverse lookup from propId to MapRes finds both.
            MapResDic.Add(42, new MapRes{Key=42,propId=111016,name="天庚石",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            // Keys 43 to 45 go back to the three-size pattern. They pick up the 1110xx sequence at
            // 111037, where key 36 left off, so from here propId equals 110994 + key. For example,
            // 110994 + 43 = 111037.
            MapResDic.Add(43, new MapRes{Key=43,propId=111037,name="一小堆道心莲",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(44, new MapRes{Key=44,propId=111038,name="一堆道心莲",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            MapResDic.Add(45, new MapRes{Key=45,propId=111039,name="一大堆道心莲",mapId=0,numArr=XmlHelp.XmlToIntArr1("1_1",'_')});
            // Runs only after every Add has succeeded, since a throwing Add would skip it. The
            // message appears only when the whole table is loaded.
            DebugTest.Print("加载配置MapRes");
        }
        /// <summary>
        /// Adds 62 transfer records with keys 1 to 62. Records are mostly grouped by curId (100,
        /// 200, 300, 400, then the 208 to 211 chain). Most links have a matching reverse record,
        /// for example key 2 (100 to 101) and key 6 (101 to 100). Direction values in this data lie
        /// between 0 and 7.
        /// </summary>
        public void InitData_MapTransfer()
        {
            // Records with toId 0 (keys 1, 10, 31, 44 and 62) set no posX or posY. Those fields
            // keep whatever defaults MapTransfer gives them, so any code reading positions must
            // handle these records separately.
            MapTransferDic.Add(1, new MapTransfer {Key = 1,curId = 100,toId = 0,direction = 6,tipId = ""});
            MapTransferDic.Add(2, new MapTransfer {Key = 2,curId = 100,toId = 101,posX = 44,posY = 9,direction = 5,tipId = ""});
            MapTransferDic.Add(3, new MapTransfer {Key = 3,curId = 100,toId = 102,posX = 23,posY = -17,direction = 7,tipId = ""});
            MapTransferDic.Add(4, new MapTransfer {Key = 4,curId = 100,toId = 10001,posX = 7,posY = -2,direction = 7,tipId = ""});
            // Key 5 is the only record with a non-empty tipId. It is also one of four records with
            // a condition string, all of the form "CompleteTask_" plus a number: keys 5, 32, 46
            // and 61.
            MapTransferDic.Add(5, new MapTransfer {Key = 5,curId = 100,toId = 200,posX = 62,posY = -34,condition = "CompleteTask_100005",direction = 4,tipId = "90000201"});
            MapTransferDic.Add(6, new MapTransfer {Key = 6,curId = 101,toId = 100,posX = 59,posY = 15,direction = 5,tipId = ""});
            MapTransferDic.Add(7, new MapTransfer {Key = 7,curId = 102,toId = 100,posX = 59,posY = 37,direction = 7,tipId = ""});
            // Keys 8 and 9 are identical apart from Key: same curId, toId, position and direction.
            // The same doubling occurs for each side map's way back, in pairs 23/24, 25/26, 27/28,
            // 29/30, 38/39, 40/41, 42/43, 51/52, 53/54 and 55/56. Code that collects links by
            // curId and toId will see two matches there.
            MapTransferDic.Add(8, new MapTransfer {Key = 8,curId = 10001,toId = 100,posX = 59,posY = 49,direction = 7,tipId = ""});
            MapTransferDic.Add(9, new MapTransfer {Key = 9,curId = 10001,toId = 100,posX = 59,posY = 49,direction = 7,tipId = ""});
            MapTransferDic.Add(10, new MapTransfer {Key = 10,curId = 200,toId = 0,direction = 4,tipId = ""});
            MapTransferDic.Add(11, new MapTransfer {Key = 11,curId = 200,toId = 201,posX = 28,posY = 10,direction = 5,tipId = ""});
            MapTransferDic.Add(12, new MapTransfer {Key = 12,curId = 200,toId = 203,posX = 26,posY = -20,direction = 5,tipId = ""});
            MapTransferDic.Add(13, new MapTransfer {Key = 13,curId = 200,toId = 207,posX = 9,posY = 4,direction = 5,tipId = ""});
            // Keys 13 and 14 lead from map 200 to different targets (207 and 300) at nearly the
            // same position: (9, 4) and (10, 2).
            MapTransferDic.Add(14, new MapTransfer {Key = 14,curId = 200,toId = 300,posX = 10,posY = 2,direction = 5,tipId = ""});
            MapTransferDic.Add(15, new MapTransfer {Key = 15,curId = 200,toId = 400,posX = 132,posY = 36,direction = 0,tipId = ""});
            // Keys 16, 18 and 19 share position (22, -18) within map 200 but lead to 10002, 10007
            // and 20001. So position alone does not identify a link; curId and toId together do.
            MapTransferDic.Add(16, new MapTransfer {Key = 16,curId = 200,toId = 10002,posX = 22,posY = -18,direction = 3,tipId = ""});
            MapTransferDic.Add(17, new MapTransfer {Key = 17,curId = 200,toId = 10005,posX = 7,posY = -2,direction = 4,tipId = ""});
            MapTransferDic.Add(18, new MapTransfer {Key = 18,curId = 200,toId = 10007,posX = 22,posY = -18,direction = 5,tipId = ""});
            MapTransferDic.Add(19, new MapTransfer {Key = 19,curId = 200,toId = 20001,posX = 22,posY = -18,direction = 3,tipId = ""});
            MapTransferDic.Add(20, new MapTransfer {Key = 20,curId = 201,toId = 200,posX = 89,posY = 21,direction = 1,tipId = ""});
            MapTransferDic.Add(21, new MapTransfer {Key = 21,curId = 203,toId = 200,posX = 134,posY = 53,direction = 1,tipId = ""});
            MapTransferDic.Add(22, new MapTransfer {Key = 22,curId = 207,toId = 200,posX = 17,posY = 1,direction = 1,tipId = ""});
            MapTransferDic.Add(23, new MapTransfer {Key = 23,curId = 10002,toId = 200,posX = 39,posY = -24,direction = 3,tipId = ""});
            MapTransferDic.Add(24, new MapTransfer {Key = 24,curId = 10002,toId = 200,posX = 39,posY = -24,direction = 3,tipId = ""});
            MapTransferDic.Add(25, new MapTransfer {Key = 25,curId = 10005,toId = 200,posX = 110,posY = 48,direction = 0,tipId = ""});
            MapTransferDic.Add(26, new MapTransfer {Key = 26,curId = 10005,toId = 200,posX = 110,posY = 48,direction = 0,tipId = ""});
            MapTransferDic.Add(27, new MapTransfer {Key = 27,curId = 10007,toId = 200,posX = 50,posY = 36,direction = 3,tipId = ""});
            MapTransferDic.Add(28, new MapTransfer {Key = 28,curId = 10007,toId = 200,posX = 50,posY = 36,direction = 3,tipId = ""});
            MapTransferDic.Add(29, new MapTransfer {Key = 29,curId = 20001,toId = 200,posX = 53,posY = -4,direction = 3,tipId = ""});
            MapTransferDic.Add(30, new MapTransfer {Key = 30,curId = 20001,toId = 200,posX = 53,posY = -4,direction = 3,tipId = ""});
            MapTransferDic.Add(31, new MapTransfer {Key = 31,curId = 300,toId = 0,direction = 6,tipId = ""});
            // The link from 300 to 301 carries the condition "CompleteTask_100027", but the way
            // back (key 37) has none. The same holds for 400 to 208 (key 46) against key 50, and
            // for 210 to 211 (key 61). Conditions are stored one way only.
            MapTransferDic.Add(32, new MapTransfer {Key = 32,curId = 300,toId = 301,posX = 14,posY = 3,condition = "CompleteTask_100027",direction = 5,tipId = ""});
            MapTransferDic.Add(33, new MapTransfer {Key = 33,curId = 300,toId = 200,posX = 140,posY = 47,direction = 2,tipId = ""});
            MapTransferDic.Add(34, new MapTransfer {Key = 34,curId = 300,toId = 10003,posX = 22,posY = -18,direction = 7,tipId = ""});
            MapTransferDic.Add(35, new MapTransfer {Key = 35,curId = 300,toId = 10006,posX = 7,posY = -2,direction = 5,tipId = ""});
            MapTransferDic.Add(36, new MapTransfer {Key = 36,curId = 300,toId = 20003,posX = 22,posY = -18,direction = 6,tipId = ""});
            MapTransferDic.Add(37, new MapTransfer {Key = 37,curId = 301,toId = 300,posX = 20,posY = -3,direction = 1,tipId = ""});
            MapTransferDic.Add(38, new MapTransfer {Key = 38,curId = 10003,toId = 300,posX = 41,posY = 21,direction = 3,tipId = ""});
            MapTransferDic.Add(39, new MapTransfer {Key = 39,curId = 10003,toId = 300,posX = 41,posY = 21,direction = 3,tipId = ""});
            MapTransferDic.Add(40, new MapTransfer {Key = 40,curId = 10006,toId = 300,posX = 38,posY = 9,direction = 0,tipId = ""});
            MapTransferDic.Add(41, new MapTransfer {Key = 41,curId = 10006,toId = 300,posX = 38,posY = 9,direction = 0,tipId = ""});
            MapTransferDic.Add(42, new MapTransfer {Key = 42,curId = 20003,toId = 300,posX = 24,posY = 21,direction = 3,tipId = ""});
            MapTransferDic.Add(43, new MapTransfer {Key = 43,curId = 20003,toId = 300,posX = 24,posY = 21,direction = 3,tipId = ""});
            MapTransferDic.Add(44, new MapTransfer {Key = 44,curId = 400,toId = 0,direction = 6,tipId = ""});
            MapTransferDic.Add(45, new MapTransfer {Key = 45,curId = 400,toId = 200,posX = 85,posY = 81,direction = 5,tipId = ""});
            MapTransferDic.Add(46, new MapTransfer {Key = 46,curId = 400,toId = 208,posX = 12,posY = 3,condition = "CompleteTask_100035",direction = 7,tipId = ""});
            MapTransferDic.Add(47, new MapTransfer {Key = 47,curId = 400,toId = 10004,posX = 23,posY = -17,direction = 5,tipId = ""});
            MapTransferDic.Add(48, new MapTransfer {Key = 48,curId = 400,toId = 20002,posX = 23,posY = -17,direction = 5,tipId = ""});
            MapTransferDic.Add(49, new MapTransfer {Key = 49,curId = 400,toId = 20004,posX = 7,posY = -2,direction = 7,tipId = ""});
            // Key 50 has curId 208 yet sits after the 400 block, as the return of key 46. The rest
            // of the 208 links come later, at keys 57 and 58.
            MapTransferDic.Add(50, new MapTransfer {Key = 50,curId = 208,toId = 400,posX = 80,posY = 61,direction = 1,tipId = ""});
            MapTransferDic.Add(51, new MapTransfer {Key = 51,curId = 10004,toId = 400,posX = 74,posY = 30,direction = 3,tipId = ""});
            MapTransferDic.Add(52, new MapTransfer {Key = 52,curId = 10004,toId = 400,posX = 74,posY = 30,direction = 3,tipId = ""});
            MapTransferDic.Add(53, new MapTransfer {Key = 53,curId = 20002,toId = 400,posX = 19,posY = 6,direction = 3,tipId = ""});
            MapTransferDic.Add(54, new MapTransfer {Key = 54,curId = 20002,toId = 400,posX = 19,posY = 6,direction = 3,tipId = ""});
            MapTransferDic.Add(55, new MapTransfer {Key = 55,curId = 20004,toId = 400,posX = 98,posY = 71,direction = 0,tipId = ""});
            MapTransferDic.Add(56, new MapTransfer {Key = 56,curId = 20004,toId = 400,posX = 98,posY = 71,direction = 0,tipId = ""});
            // Keys 57 to 61 chain maps 208, 209, 210 and 211 in a line. Each step has a reverse
            // record except the last: map 211's only record (key 62) has toId 0.
            MapTransferDic.Add(57, new MapTransfer {Key = 57,curId = 208,toId = 209,posX = 30,posY = 5,direction = 7,tipId = ""});
            MapTransferDic.Add(58, new MapTransfer {Key = 58,curId = 209,toId = 208,posX = 54,posY = 42,direction = 3,tipId = ""});
            MapTransferDic.Add(59, new MapTransfer {Key = 59,curId = 209,toId = 210,posX = 19,posY = 10,direction = 7,tipId = ""});
            MapTransferDic.Add(60, new MapTransfer {Key = 60,curId = 210,toId = 209,posX = 19,posY = 13,direction = 1,tipId = ""});
            MapTransferDic.Add(61, new MapTransfer {Key = 61,curId = 210,toId = 211,posX = 20,posY = 18,condition = "CompleteTask_100039",direction = 0,tipId = ""});
            // The last record sets only Key, curId, toId and tipId. Position and direction keep
            // MapTransfer's defaults, unlike the other toId-0 records, which still set a
            // direction.
            MapTransferDic.Add(62, new MapTransfer {Key = 62,curId = 211,toId = 0,tipId = ""});
            // Printed only after all 62 records have been added.
            DebugTest.Print("加载配置MapTransfer");
        }
    }
}
