/*
 * Holds per-role fight records and turns numeric ids into new effect objects. Three id-to-Type
 * tables feed getIGTFight, getITFFight and getIFBFight. Each of these builds a fresh instance with
 * Activator.CreateInstance and returns it cast to IGTFight, or logs and returns null for an
 * unknown id. RoleFightDataVo records sit in a private dictionary keyed by id. The first
 * roleFightDataVoDicAdd for an id stores the given object itself, and later calls copy only the
 * field group named by a type code into that stored object. removesx does the same copy without
 * ever inserting, and removeid drops the whole record.
 */
using System;
using System.Collections.Generic;

using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;


namespace HotFix_XXGame.models
{
    /// <summary>
    /// Unlike FightReadyModel it overrides no init, so nothing here depends on another model and
    /// every table is usable right after construction.
    /// </summary>
    public class FightModel:ILRuntimeMVCS.MVCSModel
    {
        /// <summary>
        /// Lookup name for this model, the same role ConfigModel.NAME plays when
        /// FightReadyModel.init passes it to getModel.
        /// </summary>
        public static string NAME = "FightModel";
        
        /// <summary>
        /// Values are held by reference, so the object handed to the first roleFightDataVoDicAdd
        /// for an id is the same object that later merges change and that
        /// getroleFightDataVoDicvalue returns.
        /// </summary>
        private Dictionary<int, RoleFightDataVo> roleFightDataVoDic = new Dictionary<int, RoleFightDataVo>();
        
        public int fuluid = 0;
        public static int BUFORDEBUFINDEX = 0;

        /// <summary>
        /// These four are static, so one set of values is shared by every FightModel instance and
        /// carries over between fights unless a caller resets it; the positions start at -1 while
        /// the counts start at 0.
        /// </summary>
        public static int mySrzj = 0;
        public static int enemySrzj = 0;
        public static int mySrzjPos = -1;
        public static int enemySrzjPos = -1;

        public float time = 300;

        /// <summary>
        /// Keys are not one-to-one with types: 31 reuses GT30, 77 reuses GT65 and 79 reuses GT78.
        /// Keys 125 to 129 have no entry, so getIGTFight logs and returns null for them. Listing 52
        /// and 58 after 60 does not affect lookup. A repeated key here would make the collection
        /// initializer throw ArgumentException when the model is constructed.
        /// </summary>
        public Dictionary<int, Type> iGTFightDic = new Dictionary<int, Type> {
              { 0, typeof(GT0) },
            { 1, typeof(GT1) },
            { 2, typeof(GT2) },
            { 3, typeof(GT3) },
            { 4, typeof(GT4) },
            { 5, typeof(GT5) },
            { 6, typeof(GT6) },
            { 7, typeof(GT7) },
            { 8, typeof(GT8) },
            { 9, typeof(GT9) },
            { 10, typeof(GT10) },
            { 11, typeof(GT11) },
            { 12, typeof(GT12) },
            { 13, typeof(GT13) },
            { 14, typeof(GT14) },
            { 15, typeof(GT15) },
            { 16, typeof(GT16) },
            { 17, typeof(GT17) },
            { 18, typeof(GT18) },
            { 19, typeof(GT19) },
            { 20, typeof(GT20) },
            { 21, typeof(GT21) },
            { 22, typeof(GT22) },
            { 23, typeof(GT23) },
            { 24, typeof(GT24) },
            { 25, typeof(GT25) },
            { 26, typeof(GT26) },
            { 27, typeof(GT27) },
            { 28, typeof(GT28) },
            { 29, typeof(GT29) },
            { 30, typeof(GT30) },
            { 31, typeof(GT30) },
            { 32, typeof(GT32) },
            { 33, typeof(GT33) },
            { 34, typeof(GT34) },
            { 35, typeof(GT35) },
            { 36, typeof(GT36) },
            { 37, typeof(GT37) },
            { 38, typeof(GT38) },
            { 39, typeof(GT39) },
            { 40, typeof(GT40) },
            { 41, typeof(GT41) },
            { 42, typeof(GT42) },
            { 43, typeof(GT43) },
            { 44, typeof(GT44) },
            { 45, typeof(GT45) },
            { 46, typeof(GT46) },
            { 47, typeof(GT47) },
            { 48, typeof(GT48) },
            { 49, typeof(GT49) },
            { 50, typeof(GT50) },
            { 51, typeof(GT51) },
            { 53, typeof(GT53) },
            { 54, typeof(GT54) },
            { 55, typeof(GT55) },
            { 56, typeof(GT56) },
            { 57, typeof(GT57) },
            { 59, typeof(GT59) },
            { 60, typeof(GT60) },
            { 52, typeof(GT52) },
            { 58, typeof(GT58) },
            { 61, typeof(GT61) },
            { 62, typeof(GT62) },
            { 63, typeof(GT63) },
            { 64, typeof(GT64) },
            { 65, typeof(GT65) },
            { 66, typeof(GT66) },
            { 67, typeof(GT67) },
            { 68, typeof(GT68) },
            { 69, typeof(GT69) },
            { 70, typeof(GT70) },
            { 71, typeof(GT71) },
            { 72, typeof(GT72) },
            { 73, typeof(GT73) },
            { 74, typeof(GT74) },
            { 75, typeof(GT75) },
            { 76, typeof(GT76) },
            { 77, typeof(GT65) },
            { 78, typeof(GT78) },
            { 79, typeof(GT78) },
            { 80, typeof(GT80) },
            { 81, typeof(GT81) },
            { 82, typeof(GT82) },
            { 83, typeof(GT83) },
            { 84, typeof(GT84) },
            { 85, typeof(GT85) },
            { 86, typeof(GT86) },
            { 87, typeof(GT87) },
            { 88, typeof(GT88) },
            { 89, typeof(GT89) },
            { 90, typeof(GT90) },
            { 91, typeof(GT91) },
            { 92, typeof(GT92) },
            { 93, typeof(GT93) },
            { 94, typeof(GT94) },
            { 95, typeof(GT95) },
            { 96, typeof(GT96) },
            { 97, typeof(GT97) },
            { 98, typeof(GT98) },
            { 99, typeof(GT99) },
            { 100, typeof(GT100) },
            { 101, typeof(GT101) },
            { 102, typeof(GT102) },
            { 103, typeof(GT103) },
            { 104, typeof(GT104) },
            { 105, typeof(GT105) },
            { 106, typeof(GT106) },
            { 107, typeof(GT107) },
            { 108, typeof(GT108) },
            { 109, typeof(GT109) },
            { 110, typeof(GT110) },
            { 111, typeof(GT111) },
            { 112, typeof(GT112) },
            { 113, typeof(GT113) },
            { 114, typeof(GT114) },
            { 115, typeof(GT115) },
            { 116, typeof(GT116) },
            { 117, typeof(GT117) },
            { 118, typeof(GT118) },
            { 119, typeof(GT119) },
            { 120, typeof(GT120) },
            { 121, typeof(GT121) },
            { 122, typeof(GT122) },
            { 123, typeof(GT123) },
            { 124, typeof(GT124) },
            { 130, typeof(GT130) },
            { 131, typeof(GT131) },
            { 132, typeof(GT132) },
            { 133, typeof(GT133) },
            { 134, typeof(GT134) },
            { 135, typeof(GT135) },
            { 136, typeof(GT136) },
            { 137, typeof(GT137) },
            { 138, typeof(GT138) },
            { 139, typeof(GT139) },
            { 140, typeof(GT140) },
            { 141, typeof(GT141) },
            { 142, typeof(GT142) },
            { 143, typeof(GT143) },
        };

        /// <summary>
        /// Covers ids 0 to 27; ids 0, 2, 3, 4, 5, 13, 14, 16 and 18 map to GT0 rather than a TF
        /// type, so getITFFight still returns an object for them instead of null.
        /// </summary>
        public Dictionary<int, Type> iTFFightDic = new Dictionary<int, Type> {
            { 0, typeof(GT0) },
            { 1, typeof(TF1) },
            { 2, typeof(GT0) },
            { 3, typeof(GT0) },
            { 4, typeof(GT0) },
            { 5, typeof(GT0) },
            { 6, typeof(TF6) },
            { 7, typeof(TF7) },
            { 8, typeof(TF8) },
            { 9, typeof(TF9) },
            { 10, typeof(TF10) },
            { 11, typeof(TF11) },
            { 12, typeof(TF12) },
            { 13, typeof(GT0) },
            { 14, typeof(GT0) },
            { 15, typeof(TF15) },
            { 16, typeof(GT0) },
            { 17, typeof(TF17) },
            { 18, typeof(GT0) },
            { 19, typeof(TF19) },
            { 20, typeof(TF20) },
            { 21, typeof(TF21) },
            { 22, typeof(TF22) },
            { 23, typeof(TF23) },
            { 24, typeof(TF24) },
            { 25, typeof(TF25) }, 
            { 26, typeof(TF26) },
            { 27, typeof(TF27) },
        };
        /// <summary>
        /// Covers ids 0 to 40, the same key range as the fabaoDic name table; 0 maps to GT0, and 19
        /// and 20 reuse FB17 and FB18.
        /// </summary>
        public Dictionary<int, Type> iFBFightDic= new Dictionary<int, Type> { 
            { 0, typeof(GT0) },
            { 1, typeof(FB1) },
            { 2, typeof(FB2) },
            { 3, typeof(FB3) },
            { 4, typeof(FB4) },
            { 5, typeof(FB5) },
            { 6, typeof(FB6) },
            { 7, typeof(FB7) },
            { 8, typeof(FB8) },
            { 9, typeof(FB9) },
            { 10, typeof(FB10) },
            { 11, typeof(FB11) },
            { 12, typeof(FB12) },
            { 13, typeof(FB13) },
            { 14, typeof(FB14) },
            { 15, typeof(FB15) },
            { 16, typeof(FB16) },
            { 17, typeof(FB17) },
            { 18, typeof(FB18) },
            { 19, typeof(FB17) },
            { 20, typeof(FB18) },
            { 21, typeof(FB21) },
            { 22, typeof(FB22) },
            { 23, typeof(FB23) },
            { 24, typeof(FB24) },
            { 25, typeof(FB25) },
            { 26, typeof(FB26) },
            { 27, typeof(FB27) },
            { 28, typeof(FB28) },
            { 29, typeof(FB29)},
            { 30, typeof(FB30)},
            { 31, typeof(FB31)},
            { 32, typeof(FB32)},
            { 33, typeof(FB33)},
            { 34, typeof(FB34)},
            { 35, typeof(FB35)},
            { 36, typeof(FB36)},
            { 37, typeof(FB37)},
			{ 38, typeof(FB38)},
			{ 39, typeof(FB39)},
			{ 40, typeof(FB40)},
        };
           
        public string detailsMsgStr = "";
        /// <summary>
        /// 法宝
        /// </summary>
        public Dictionary<int, string> fabaoDic = new Dictionary<int, string>
        {
            { 0, "无" },
            { 1, "虚空尺" },
            { 2, "虚空尺.伪" },
            { 3, "虚空尺.残" },
            { 4, "虚空尺.仿" },
            { 5, "悬空镜" },
            { 6, "悬空镜.伪" },
            { 7, "悬空镜.残" },
            { 8, "悬空镜.仿" },
            { 9, "净琉瓶" },
            { 10, "净琉瓶.伪" },
            { 11, "净琉瓶.残" },
            { 12, "净琉瓶.仿" },
            { 13, "死魂锁" },
            { 14, "死魂锁.伪" },
            { 15, "死魂锁.残" },
            { 16, "死魂锁.仿" },
            { 17, "5" },
            { 18, "5.伪" },
            { 19, "5.残" },
            { 20, "5.仿" },
            { 21, "七杀碑" },
            { 22, "七杀碑.伪" },
            { 23, "七杀碑.残" },
            { 24, "七杀碑.仿" },
            { 25, "颠元转阳轮" },
            { 26, "颠元转阳轮.伪" },
            { 27, "颠元转阳轮.残" },
            { 28, "颠元转阳轮.仿" },
            { 29, "七魄凝血珠" },
            { 30, "七魄凝血珠.伪" },
            { 31, "七魄凝血珠.残" },
            { 32, "七魄凝血珠.仿" },
            { 33, "六欲魔铃" },
            { 34, "六欲魔铃.伪" },
            { 35, "六欲魔铃.残" },
            { 36, "六欲魔铃.仿" },
            { 37, "昆仑镜" },
            { 38, "昆仑镜.伪" },
            { 39, "昆仑镜.残" },
            { 40, "昆仑镜.仿" },

        };
        /// <summary>
        /// Keys run 1 to 5 with no 0, so a caller must check the key before indexing or the indexer
        /// throws KeyNotFoundException.
        /// </summary>
        public Dictionary<int, string> zzhiDic = new Dictionary<int, string>
        {
            { 1,"【1凡】"},
            { 2,"【2卓】"},
            { 3,"【3天】"},
            { 4,"【4神】"},
            { 5,"【5绝】"},
        };
        /// <summary>
        /// The ContainsKey check turns an unknown id into a log line and a null result instead of
        /// KeyNotFoundException, so callers must handle null. Each call runs the mapped type's
        /// parameterless constructor, so two calls never share an instance. The cast throws
        /// InvalidCastException if the mapped type does not implement IGTFight.
        /// </summary>
        public IGTFight getIGTFight(int id)
        {
            if (iGTFightDic.ContainsKey(id))
            {
                return (IGTFight)Activator.CreateInstance(iGTFightDic[id]);
            }
            else
            {
                UnityEngine.Debug.Log("无此功体!!!!!!!!!!!!!" + id);
                return null;
            }

        }
        /// <summary>
        /// Same pattern over iTFFightDic: id 6 builds a TF6, id 2 builds a GT0, and id 28 logs and
        /// returns null.
        /// </summary>
        public IGTFight getITFFight(int id)
        {
            if (iTFFightDic.ContainsKey(id))
            {
                return (IGTFight)Activator.CreateInstance(iTFFightDic[id]);
            }
            else
            {
                UnityEngine.Debug.Log("无此天赋!!!!!!!!!!!!!" + id);
                return null;
            }

        }
        /// <summary>
        /// Same pattern over iFBFightDic: id 19 builds an FB17, while 41 or any negative id logs
        /// and returns null.
        /// </summary>
        public IGTFight getIFBFight(int id)
        {
            if (iFBFightDic.ContainsKey(id))
            {
                return (IGTFight)Activator.CreateInstance(iFBFightDic[id]);
            }
            else
            {
                UnityEngine.Debug.Log("无此法宝!!!!!!!!!!!!!" + id);
                return null;
            }

        }
        /// <summary>
        /// 添加数据 -1姓名 -2专属 -3气血 1类型 2境界 3武器 4衣服 5鞋子 6饰品 7法宝 8天赋 9功法第几个 10当前功法 11Copy
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="roleFightDataVo">Vo</param>
        /// <param name="type">类型</param>
        /// <param name="gtinder">功法下标</param>
        public void roleFightDataVoDicAdd(int id, RoleFightDataVo roleFightDataVo,int type, int gtinder = 0)
        {
            // For an existing id the passed object is only a source of values, is not kept, and
            // has one field group copied from it into the stored object. Only a new id makes the
            // passed object itself the entry, whatever type says, so the first call for an id
            // should carry a filled vo. Example: Add(5, a, 7) on an empty model stores a; Add(5,
            // b, 7) then sets a.fb to b.fb and leaves every other field of a as it was.
            if (roleFightDataVoDic.ContainsKey(id))
            {
                switch (type)
                {
                    case -1://姓名
                        roleFightDataVoDic[id].pcname = roleFightDataVo.pcname;
                        roleFightDataVoDic[id].roleID = roleFightDataVo.roleID;
                        roleFightDataVoDic[id].roletype = roleFightDataVo.roletype;
                        break;
                    case -2://专属
                        roleFightDataVoDic[id].zzhiname = roleFightDataVo.zzhiname;
                        roleFightDataVoDic[id].zzhi = roleFightDataVo.zzhi;
                        break;
                    case -3://气血
                        roleFightDataVoDic[id].hp = roleFightDataVo.hp;
                        break;
                    case 1://类型
                        roleFightDataVoDic[id].cunrrentroletype = roleFightDataVo.cunrrentroletype;
                        break;
                    case 2://境界
                        roleFightDataVoDic[id].lv = roleFightDataVo.lv;
                        break;
                    case 3://武器
                        roleFightDataVoDic[id].wuqi = roleFightDataVo.wuqi;
                        break;
                    case 4://衣服
                        roleFightDataVoDic[id].yf = roleFightDataVo.yf;
                        break;
                    case 5://鞋子
                        roleFightDataVoDic[id].xzi = roleFightDataVo.xzi;
                        break;
                    case 6://饰品
                        roleFightDataVoDic[id].ps = roleFightDataVo.ps;
                        break;
                    case 7://法宝
                        roleFightDataVoDic[id].fb = roleFightDataVo.fb;
                        break;
                    case 8://天赋
                        roleFightDataVoDic[id].tf = roleFightDataVo.tf;
                        break;
                    case 9://功法
                        // gtinder must be a valid index into gfs and gflvs of both objects or the
                        // indexing throws; only that one slot changes.
                        roleFightDataVoDic[id].gfs[gtinder] = roleFightDataVo.gfs[gtinder];
                        roleFightDataVoDic[id].gflvs[gtinder] = roleFightDataVo.gflvs[gtinder];
                        break;
                    case 10://当前功法
                        roleFightDataVoDic[id].gt = roleFightDataVo.gt;
                        roleFightDataVoDic[id].gtlv = roleFightDataVo.gtlv;
                        break;
                    // Replaces gfs, gt, tf, lv and hp together but leaves gflvs, gtlv, names,
                    // equipment and fb as stored.
                    case 11:
                        roleFightDataVoDic[id].gfs = roleFightDataVo.gfs;
                        roleFightDataVoDic[id].gt = roleFightDataVo.gt;
                        roleFightDataVoDic[id].tf = roleFightDataVo.tf;
                        roleFightDataVoDic[id].lv = roleFightDataVo.lv;
                        roleFightDataVoDic[id].hp = roleFightDataVo.hp;
                        break;
                    // An unknown type code on an existing id changes nothing and still returns
                    // without error.
                    default:
                        break;
                }
                return;
            }
            // Reached only for a new id, where type and gtinder are ignored.
            roleFightDataVoDic.Add(id, roleFightDataVo);
        }
        /// <summary>
        /// Returns the stored object itself, so edits to it show up in the record the other methods
        /// merge into; an unknown id gives null.
        /// </summary>
        public RoleFightDataVo getroleFightDataVoDicvalue(int id)
        {
            if (roleFightDataVoDic.ContainsKey(id))
            {
                return roleFightDataVoDic[id];
            }
            return null;
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="id">id</param>
        public void removeid(int id)
        {
            // Removing an unknown id does nothing; after a removal, the next roleFightDataVoDicAdd
            // for that id stores a new object instead of merging.
            if (roleFightDataVoDic.ContainsKey(id))
            {
                roleFightDataVoDic.Remove(id);
            }
        }
        /// <summary>
        /// Copies the same field groups as roleFightDataVoDicAdd but never inserts, so an unknown
        /// id is ignored. It has no -3 or 11 case, so those codes fall to default and change
        /// nothing.
        /// </summary>
        public void removesx(int id, RoleFightDataVo roleFightDataVo, int type, int gtinder = 0)
        {
            if (roleFightDataVoDic.ContainsKey(id))
            {
                switch (type)
                {
                    case -1://姓名
                        roleFightDataVoDic[id].pcname = roleFightDataVo.pcname;
                        roleFightDataVoDic[id].roleID = roleFightDataVo.roleID;
                        roleFightDataVoDic[id].roletype = roleFightDataVo.roletype;
                        break;
                    case -2://专属
                        roleFightDataVoDic[id].zzhiname = roleFightDataVo.zzhiname;
                        roleFightDataVoDic[id].zzhi = roleFightDataVo.zzhi;
                        break;
                    case 1://类型
                        roleFightDataVoDic[id].cunrrentroletype = roleFightDataVo.cunrrentroletype;
                        break;
                    case 2://境界
                        roleFightDataVoDic[id].lv = roleFightDataVo.lv;
                        break;
                    case 3://武器
                        roleFightDataVoDic[id].wuqi = roleFightDataVo.wuqi;
                        break;
                    case 4://衣服
                        roleFightDataVoDic[id].yf = roleFightDataVo.yf;
                        break;
                    case 5://鞋子
                        roleFightDataVoDic[id].xzi = roleFightDataVo.xzi;
                        break;
                    case 6://饰品
                        roleFightDataVoDic[id].ps = roleFightDataVo.ps;
                        break;
                    case 7://法宝
                        roleFightDataVoDic[id].fb = roleFightDataVo.fb;
                        break;
                    case 8://天赋
                        roleFightDataVoDic[id].tf = roleFightDataVo.tf;
                        break;
                    case 9://功法
                        roleFightDataVoDic[id].gfs[gtinder] = roleFightDataVo.gfs[gtinder];
                        roleFightDataVoDic[id].gflvs[gtinder] = roleFightDataVo.gflvs[gtinder];
                        break;
                    case 10://当前功法
                        roleFightDataVoDic[id].gt = roleFightDataVo.gt;
                        roleFightDataVoDic[id].gtlv = roleFightDataVo.gtlv;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 获取有多少条数据
        /// </summary>
        /// <returns>数量</returns>
        public int getgetroleFightDataVoDicCopunt()
        {
            return roleFightDataVoDic.Count;
        }
        /// <summary>
        /// 判断指定角色是否存在
        /// </summary>
        /// <param name="key">角色id</param>
        /// <returns>判断是否存在 true false</returns>
        public bool getgetroleFightDataVoDicKey(int key)
        {
           // Uses the same ContainsKey test that roleFightDataVoDicAdd uses to choose between
           // storing a new object and merging fields.
           return  roleFightDataVoDic.ContainsKey(key);
        }
    }
}
