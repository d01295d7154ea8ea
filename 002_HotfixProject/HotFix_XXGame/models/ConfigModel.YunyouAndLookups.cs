/*
 * Builds and queries game configuration tables held on the shared ConfigModel partial class. Two
 * init methods fill the Yunyou dictionaries from inline underscore-separated values. The lookup
 * helpers read other tables of the class (role pictures by zizhi, fumo data, gt fight data, roles,
 * items, blocked words) and either return a found entry, return an empty result, or log and return
 * null. The classify helpers group gt and skill keys into nested dictionaries keyed by type and
 * lv. The creat* factories return fresh objects copied field by field from template entries, so
 * callers get their own instance rather than the stored template.
 */
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using Random = UnityEngine.Random;
namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// Fills YunyouJLVODic with keys 0 to 9. Each entry holds four parallel arrays, and
        /// position i in glArr, IdArr, minCountArr and maxCountArr describes the same item. Every
        /// row keeps the four arrays the same length, and the glArr weights in each row add up to
        /// 100, which matches the 1..100 roll that getListNum uses by default. Dictionary.Add
        /// throws on a key that is already present, so this must run only once on a given
        /// dictionary.
        /// </summary>
        public void InitData_YunyouJLVO()
        {
            // Rows 0 to 3 have a single item at weight 100, so only the count range differs
            // between them; the upper bound rises from 8 to 11.
            YunyouJLVODic.Add(0,new YunyouJLVO()
            {
                Key = 0,
                glArr= XmlHelp.XmlToIntArr1("100",'_'),
                IdArr =XmlHelp.XmlToIntArr1("112001",'_'),
                minCountArr =XmlHelp.XmlToIntArr1("3",'_'),
                maxCountArr =XmlHelp.XmlToIntArr1("8",'_'),
            });
            YunyouJLVODic.Add(1,new YunyouJLVO()
            {
                Key = 1,
                glArr= XmlHelp.XmlToIntArr1("100",'_'),
                IdArr =XmlHelp.XmlToIntArr1("112001",'_'),
                minCountArr =XmlHelp.XmlToIntArr1("3",'_'),
                maxCountArr =XmlHelp.XmlToIntArr1("9",'_'),
            });
            YunyouJLVODic.Add(2,new YunyouJLVO()
            {
                Key = 2,
                glArr= XmlHelp.XmlToIntArr1("100",'_'),
                IdArr =XmlHelp.XmlToIntArr1("112001",'_'),
                minCountArr =XmlHelp.XmlToIntArr1("4",'_'),
                maxCountArr =XmlHelp.XmlToIntArr1("10",'_'),
            });
            YunyouJLVODic.Add(3,new YunyouJLVO()
            {
                Key = 3,
                glArr= XmlHelp.XmlToIntArr1("100",'_'),
                IdArr =XmlHelp.XmlToIntArr1("112001",'_'),
                minCountArr =XmlHelp.XmlToIntArr1("4",'_'),
                maxCountArr =XmlHelp.XmlToIntArr1("11",'_'),
            });
            // From row 4 on, a second item joins; for example, row 4 gives the first item weight
            // 80 with a count of 4 to 12, and the second item weight 20 with a count of 3 to 8.
            YunyouJLVODic.Add(4,new YunyouJLVO()
            {
                Key = 4,
                glArr= XmlHelp.XmlToIntArr1("80_20",'_'),
                IdArr =XmlHelp.XmlToIntArr1("112001_112002",'_'),
                minCountArr =XmlHelp.XmlToIntArr1("4_3",'_'),
                maxCountArr =XmlHelp.XmlToIntArr1("12_8",'_'),
            });
            YunyouJLVODic.Add(5,new YunyouJLVO()
            {
                Key = 5,
                glArr= XmlHelp.XmlToIntArr1("60_40",'_'),
                IdArr =XmlHelp.XmlToIntArr1("112001_112002",'_'),
                minCountArr =XmlHelp.XmlToIntArr1("5_3",'_'),
                maxCountArr =XmlHelp.XmlToIntArr1("13_15",'_'),
            });
            // Rows 6 to 9 add a third item and move weight away from the first item: 50, 40, 30,
            // 20 across these four rows.
            YunyouJLVODic.Add(6,new YunyouJLVO()
            {
                Key = 6,
                glArr= XmlHelp.XmlToIntArr1("50_40_10",'_'),
                IdArr =XmlHelp.XmlToIntArr1("112001_112002_112003",'_'),
                minCountArr =XmlHelp.XmlToIntArr1("5_4_3",'_'),
                maxCountArr =XmlHelp.XmlToIntArr1("14_15_8",'_'),
            });
            YunyouJLVODic.Add(7,new YunyouJLVO()
            {
                Key = 7,
                glArr= XmlHelp.XmlToIntArr1("40_50_10",'_'),
                IdArr =XmlHelp.XmlToIntArr1("112001_112002_112003",'_'),
                minCountArr =XmlHelp.XmlToIntArr1("6_4_3",'_'),
                maxCountArr =XmlHelp.XmlToIntArr1("16_15_9",'_'),
            });
            YunyouJLVODic.Add(8,new YunyouJLVO()
            {
                Key = 8,
                glArr= XmlHelp.XmlToIntArr1("30_50_20",'_'),
                IdArr =XmlHelp.XmlToIntArr1("112001_112002_112003",'_'),
                minCountArr =XmlHelp.XmlToIntArr1("6_4_4",'_'),
                maxCountArr =XmlHelp.XmlToIntArr1("17_15_10",'_'),
            });
            YunyouJLVODic.Add(9,new YunyouJLVO()
            {
                Key = 9,
                glArr= XmlHelp.XmlToIntArr1("20_40_40",'_'),
                IdArr =XmlHelp.XmlToIntArr1("112001_112002_112003",'_'),
                minCountArr =XmlHelp.XmlToIntArr1("7_5_4",'_'),
                maxCountArr =XmlHelp.XmlToIntArr1("19_15_11",'_'),
            });
            DebugTest.Print("加载配置YunyouJLVO");
        }
        /// <summary>
        /// Fills YunyouVODic with keys 1 to 4. The key equals time, baseAward rises with time (300,
        /// 360, 450, 540), and every row uses the same two-value float range of 0.8 and 1.2. Like
        /// the other init method, it relies on Dictionary.Add and cannot be repeated on a filled
        /// dictionary.
        /// </summary>
        public void InitData_YunyouVO()
        {
            YunyouVODic.Add(1, new YunyouVO()
            {
                Key = 1,
                time = 1,
                timeGL = 40,
                baseAward = 300,
                range = XmlHelp.XmlToFloatArr1("0.8_1.2",'_'),
            } );
            YunyouVODic.Add(2, new YunyouVO()
            {
                Key = 2,
                time = 2,
                timeGL = 30,
                baseAward = 360,
                range = XmlHelp.XmlToFloatArr1("0.8_1.2",'_'),
            } );
            YunyouVODic.Add(3, new YunyouVO()
            {
                Key = 3,
                time = 3,
                timeGL = 20,
                baseAward = 450,
                range = XmlHelp.XmlToFloatArr1("0.8_1.2",'_'),
            } );
            // Unlike rows 1 to 3, which use fixed timeGL weights of 40, 30 and 20, this row takes
            // timeGL from the class field djNum as it is at the time of this call. A later change
            // to djNum does not reach the stored entry.
            YunyouVODic.Add(4, new YunyouVO()
            {
                Key = 4,
                time = 6,
                timeGL = djNum,
                baseAward = 540,
                range = XmlHelp.XmlToFloatArr1("0.8_1.2",'_'),
            } );
            DebugTest.Print("加载配置YunyouVO");
        }
        /// <summary>
        /// Resolved through getModel on each access instead of being cached. The explicit cast
        /// throws if the registered model is of another type.
        /// </summary>
        private TaskModel _taskModel => (TaskModel)getModel(TaskModel.NAME);
        /// <summary>
        /// Looked up by a string literal rather than a NAME constant, so the string has to match
        /// the name under which that model is registered.
        /// </summary>
        private EscortTaskModel _escortTaskModel => (EscortTaskModel)getModel("EscortTaskModel");
        private event InitData InitData;
        /// <summary>
        /// Picks a uniformly random picture id from the list stored for this zizhi. Random.Range
        /// with int bounds excludes the upper bound, so index runs from 0 to count - 1. The zizhi
        /// key must exist and its list must be non-empty for the indexing to succeed.
        /// </summary>
        public int getRolePicForZizhi(int zizhi)
        {
            var count = rolePicForZizhi[zizhi].Count;
            var index = Random.Range(0, count);
            return rolePicForZizhi[zizhi][index];
        }

        /// <summary>
        /// Weighted pick that returns an index into list. It rolls an int from 1 to maxNum - 1
        /// (1..100 by default), then walks the running total of the weights and stops at the first
        /// index whose total reaches the roll. Example with weights [80, 20]: a roll of 50 gives 0,
        /// and a roll of 85 passes 80 and stops at 100, giving 1.
        /// </summary>
        public int getListNum(List<int> list, int maxNum = 101)
        {
            var index = 1;
            // Random.Range excludes maxNum, so the default of 101 yields values 1 through 100.
            var rand = Random.Range(1, maxNum);
            var count = list.Count;
            var all = 0;
            for(var i = 0; i < count; i++)
            {
                all += list[i];
                // The comparison is <=, so a roll equal to a running total still falls in that
                // slot: with [80, 20], a roll of 80 returns 0.
                if(rand <= all)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }
        /// <summary>
        /// Looks up fumo data in two levels, first by fumoCount and then by globalFMKey. If either
        /// key is missing, it logs an error naming both values and returns null, so callers must
        /// handle null.
        /// </summary>
        public FuMoDataVO getFuMoDataVO(int fumoCount, GlobalFMKey globalFMKey)
        {
            // Checking both levels with ContainsKey before indexing keeps a missing key from
            // throwing and sends it to the logged-null path instead.
            if(fuMoDataDic.ContainsKey(fumoCount) && fuMoDataDic[fumoCount].ContainsKey(globalFMKey))
            {
                return fuMoDataDic[fumoCount][globalFMKey];
            }
            else
            {
                Debug.LogError("附魔传递值错误：lv="+fumoCount+" GlobalFMKey="+globalFMKey);
            }

            return null;
        }

        /// <summary>
        /// Builds a FightDataGTVO holding only the stats that this gt enables. The stat values come
        /// from gtFightDataDic, indexed by the gt's lv and a chong value. A curChong of -1 means
        /// the gt's own nowChong is used; any other value overrides it. If lv is outside 1 to 4, or
        /// the table entry is null, the method returns a new, empty FightDataGTVO instead of null.
        /// </summary>
        public FightDataGTVO GetFightDataGtvo(gt _gt, int curChong = -1)
        {
            FightDataGTVO _FightDataGTVO = new FightDataGTVO();
            int lv = _gt.lv;
            int curLevelChong = _gt.nowChong;
            if (curChong == -1)
                curLevelChong = _gt.nowChong;
            else
                curLevelChong = curChong;

            // Only lv 1 through 4 are looked up in gtFightDataDic. Any other level skips the table
            // entirely, and the result carries no stats.
            if (lv> 0 && lv<= 4)
            {
                FightDataGTVO vo = gtFightDataDic[lv][curLevelChong];
                if (vo != null)
                {
                    // Each flag greater than 0 copies one stat and also records its field name in
                    // hasShuxingNameList. Consumers can then see which fields were set rather than
                    // treating a zero as meaningful. The names go into the list in the order these
                    // checks run, and the code relies on the new FightDataGTVO already having a
                    // list.
                    if (_gt.isaddHP> 0)
                    {
                        _FightDataGTVO.hp = vo.hp;
                        _FightDataGTVO.hasShuxingNameList.Add("hp");
                    }

                    if (_gt.isaddGJ> 0)
                    {
                        _FightDataGTVO.at = vo.at;
                        _FightDataGTVO.hasShuxingNameList.Add("at");
                    }

                    if (_gt.isaddSpeed> 0)
                    {
                        _FightDataGTVO.speed = vo.speed;
                        _FightDataGTVO.hasShuxingNameList.Add("speed");
                    }

                    if (_gt.isaddJY> 0)
                    {
                        _FightDataGTVO.jiyuan = vo.jiyuan;
                        _FightDataGTVO.hasShuxingNameList.Add("jiyuan");
                    }

                    // A flag's name does not always match the field it fills: isaddMZ fills acc,
                    // and further down isaddXTgj fills coo and isaddZS fills addHurt. The recorded
                    // string is always the field name.
                    if (_gt.isaddMZ> 0)
                    {
                        _FightDataGTVO.acc = vo.acc;
                        _FightDataGTVO.hasShuxingNameList.Add("acc");
                    }

                    if (_gt.isaddWF> 0)
                    {
                        _FightDataGTVO.wf = vo.wf;
                        _FightDataGTVO.hasShuxingNameList.Add("wf");
                    }

                    if (_gt.isaddMF> 0)
                    {
                        _FightDataGTVO.mf = vo.mf;
                        _FightDataGTVO.hasShuxingNameList.Add("mf");
                    }

                    if (_gt.isaddBJ> 0)
                    {
                        _FightDataGTVO.bj = vo.bj;
                        _FightDataGTVO.hasShuxingNameList.Add("bj");
                    }

                    if (_gt.isaddSB> 0)
                    {
                        _FightDataGTVO.sb = vo.sb;
                        _FightDataGTVO.hasShuxingNameList.Add("sb");
                    }

                    if (_gt.isaddRX> 0)
                    {
                        _FightDataGTVO.rx = vo.rx;
                        _FightDataGTVO.hasShuxingNameList.Add("rx");
                    }

                    if (_gt.isaddXX> 0)
                    {
                        _FightDataGTVO.xx = vo.xx;
                        _FightDataGTVO.hasShuxingNameList.Add("xx");
                    }

                    if (_gt.isaddHF> 0)
                    {
                        _FightDataGTVO.hf = vo.hf;
                        _FightDataGTVO.hasShuxingNameList.Add("hf");
                    }

                    if (_gt.isaddJS> 0)
                    {
                        _FightDataGTVO.js = vo.js;
                        _FightDataGTVO.hasShuxingNameList.Add("js");
                    }

                    if (_gt.isaddLJ> 0)
                    {
                        _FightDataGTVO.lj = vo.lj;
                        _FightDataGTVO.hasShuxingNameList.Add("lj");
                    }

                    if (_gt.isaddFJ> 0)
                    {
                        _FightDataGTVO.fj = vo.fj;
                        _FightDataGTVO.hasShuxingNameList.Add("fj");
                    }

                    if (_gt.isaddFS> 0)
                    {
                        _FightDataGTVO.fs = vo.fs;
                        _FightDataGTVO.hasShuxingNameList.Add("fs");
                    }

                    if (_gt.isaddDZ> 0)
                    {
                        _FightDataGTVO.dz = vo.dz;
                        _FightDataGTVO.hasShuxingNameList.Add("dz");
                    }

                    if (_gt.isaddXTgj > 0)
                    {
                        _FightDataGTVO.coo = vo.coo;
                        _FightDataGTVO.hasShuxingNameList.Add("coo");
                    }
                    
                    if (_gt.isaddBJhurt > 0)
                    {
                        _FightDataGTVO.bjHurt = vo.bjHurt;
                        _FightDataGTVO.hasShuxingNameList.Add("bjHurt");
                    }
                    
                    if (_gt.isaddKB > 0)
                    {
                        _FightDataGTVO.kb = vo.kb;
                        _FightDataGTVO.hasShuxingNameList.Add("kb");
                    }
                    
                    if (_gt.isaddZS > 0)
                    {
                        _FightDataGTVO.addHurt = vo.addHurt;
                        _FightDataGTVO.hasShuxingNameList.Add("addHurt");
                    }
                    
                    // This flag follows the is-sub naming instead of is-add, but it is handled the
                    // same way: when it is greater than 0, subHurt is copied and recorded.
                    if (_gt.issubHurt > 0)
                    {
                        _FightDataGTVO.subHurt = vo.subHurt;
                        _FightDataGTVO.hasShuxingNameList.Add("subHurt");
                    }
                    
                    if (_gt.isaddZX > 0)
                    {
                        _FightDataGTVO.zx = vo.zx;
                        _FightDataGTVO.hasShuxingNameList.Add("zx");
                    }
                }

			}

            // The return is never null. A gt with no flags set, or one whose level was not looked
            // up, returns a VO whose name list has no entries.
            return _FightDataGTVO;
        }

        /// <summary>
        /// Collects the RoleVOs whose zizhi equals the argument by probing ids 1 through
        /// maxBaseRoleNum. The result is in ascending id order. Ids that are missing or map to null
        /// are skipped, and ids outside that range are never considered. If nothing matches, it
        /// returns an empty list, not null.
        /// </summary>
        public List<RoleVO> getRoleVOListByZizhi(int zizhi)
        {
            List<RoleVO> _list = new List<RoleVO>();
            // The loop is inclusive at both ends, so id 0 and ids above maxBaseRoleNum are never
            // read even if RoleVoDic holds them.
            for(int i = 1; i <= maxBaseRoleNum; i++)
            {
                if (RoleVoDic.ContainsKey(i) && RoleVoDic[i]!=null)
                {
                    if (RoleVoDic[i].zizhi == zizhi)
                    {
                        _list.Add(RoleVoDic[i]);
                    }
                }
            }

            return _list;
        }
        
        /// <summary>
        /// Linear scan of ItemVODic.Values for the first item of the given type whose id matches
        /// gfId. For type 1000 the comparison uses the item's gtId field; for any other type it
        /// uses gfId. On a miss it logs and returns null. When more than one item matches, the one
        /// returned depends on the dictionary's enumeration order.
        /// </summary>
        public ItemVO GetGtGfItemById(int type, int gfId)
        {
            foreach(ItemVO vo in ItemVODic.Values)
            {
                if(vo.type == type)
                {
                    // For example, with type 1000 and gfId 5, an item of type 1000 whose gtId is 5
                    // is returned, whatever its gfId holds.
                    if(type == 1000)
                    {
                        if(vo.gtId == gfId)
                        {
                            return vo;
                        }
                    }
                    else
                    {
                        if(vo.gfId == gfId)
                        {
                            return vo;
                        }
                    }
                }
            }

            Debug.Log(" ERROR！ 根据功体id【 "+gfId+" 】,未找到对应的道具 item id");

            return null;
        }
        /// <summary>
        /// Reports whether str contains any entry of CloseArr as a substring. It stops and logs at
        /// the first hit, so only one matching word is named, and the loop order decides which one.
        /// It only detects; replacing the word is left to the caller.
        /// </summary>
        public bool IsHasCloseWord(string str)
        {
            foreach (string v in CloseArr)
            {
                // An empty entry is ignored, because Contains("") is true for every string and
                // would otherwise flag every input.
                if (str.Contains(v) && !v.Equals(""))
                {
                    Debug.Log("包含敏感词汇:"+v+",需要进行替换");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Files a gt's Key under gtVOClassifiedDict[type][lv], creating the inner dictionary and
        /// list on first use. Nothing checks for duplicates, so adding the same gt twice lists its
        /// Key twice, and within a bucket keys keep the order in which they were added.
        /// </summary>
        public void AddGtToDict(gt _temp)
        {
            if (!gtVOClassifiedDict.ContainsKey(_temp.type))
            {
                gtVOClassifiedDict.Add(_temp.type, new Dictionary<int, List<int>>());
            }

            if (!gtVOClassifiedDict[_temp.type].ContainsKey(_temp.lv))
            {
                gtVOClassifiedDict[_temp.type].Add(_temp.lv, new List<int>());
            }
            gtVOClassifiedDict[_temp.type][_temp.lv].Add(_temp.Key);
        }
        
        /// <summary>
        /// Same grouping as AddGtToDict, but for skills: the outer key is gfType instead of type,
        /// and the Key is appended to gfVOClassifiedDict[gfType][lv] with the same lazy creation
        /// and no duplicate check.
        /// </summary>
        public void AddGfToDict(skill _temp)
        {
            if (!gfVOClassifiedDict.ContainsKey(_temp.gfType))
            {
                gfVOClassifiedDict.Add(_temp.gfType, new Dictionary<int, List<int>>());
            }

            if (!gfVOClassifiedDict[_temp.gfType].ContainsKey(_temp.lv))
            {
                gfVOClassifiedDict[_temp.gfType].Add(_temp.lv, new List<int>());
            }
            gfVOClassifiedDict[_temp.gfType][_temp.lv].Add(_temp.Key);
        }
        

        /// <summary>
        /// Returns a new skill whose fields are assigned one by one from the template stored in
        /// skillDic under id. Callers can then change the returned object's fields without altering
        /// the template entry. The id must be present in skillDic. Any skill field left out of this
        /// initializer keeps its default value on the new object, so a new field on skill also has
        /// to be added here.
        /// </summary>
        public skill creatNewSkill(int id)
        {
            skill _skill = skillDic[id];
            return new skill()
            {
                Key = _skill.Key,
                name = _skill.name,
                lv = _skill.lv,
                gfType = _skill.gfType,
                hurtType = _skill.hurtType,
                useType = _skill.useType,
                isYD = _skill.isYD,
                radixNum = _skill.radixNum,
                num = _skill.num,
                zlMax = _skill.zlMax,
                mbsssmz = _skill.mbsssmz,
                zsdqsmz = _skill.zsdqsmz,
                jumpNum = _skill.jumpNum,
                jumpSub = _skill.jumpSub,
                skillTo = _skill.skillTo,
                cd = _skill.cd,
                mz = _skill.mz,
                bj = _skill.bj,
                clipType = _skill.clipType,
                clipNum = _skill.clipNum,
                mbgj = _skill.mbgj,
                mbfy = _skill.mbfy,
                zsgj = _skill.zsgj,
                zsfy = _skill.zsfy,
                mbgg = _skill.mbgg,
                fmsl = _skill.fmsl,
                xhsm = _skill.xhsm,
                qsNum = _skill.qsNum,
                addjl = _skill.addjl,
                jdjl = _skill.jdjl,
                lj = _skill.lj,
                xxgl = _skill.xxgl,
                xx = _skill.xx,
                ljNum = _skill.ljNum,
                subAt = _skill.subAt,
                hpAndHurt = _skill.hpAndHurt,
                jlzh = _skill.jlzh,
                timeBack = _skill.timeBack,
                bjBuf = _skill.bjBuf,
                ewsh = _skill.ewsh,
                cfdj = _skill.cfdj,
                msg = _skill.msg,
                gl1 = _skill.gl1,
                buf1 = _skill.buf1,
                debuf1 = _skill.debuf1,
                gl2 = _skill.gl2,
                buf2 = _skill.buf2,
                debuf2 = _skill.debuf2,
                gl3 = _skill.gl3,
                buf3 = _skill.buf3,
                debuf3 = _skill.debuf3,
                gl4 = _skill.gl4,
                buf4 = _skill.buf4,
                debuf4 = _skill.debuf4,
                gl5 = _skill.gl5,
                buf5 = _skill.buf5,
                debuf5 = _skill.debuf5,
                issftx = _skill.issftx,
                
            };
        }
        /// <summary>
        /// Returns a new gt copied from the gtDic template for id. The copy includes the
        /// isadd/issub flags that GetFightDataGtvo reads, so a gt made here enables the same stats
        /// as its template. nowChong is not in the list and keeps its default on the new object. A
        /// field added to gt, or a new flag checked in GetFightDataGtvo, needs a matching line
        /// here.
        /// </summary>
        public gt creatNewGT(int id)
        {
            gt _gt = gtDic[id];
            return new gt()
            {
                Key = _gt.Key,
                name = _gt.name,
                showName = _gt.showName,
                lv = _gt.lv,
                type = _gt.type,
                bd1 = _gt.bd1,
                bd5 = _gt.bd5,
                bd10 = _gt.bd10,
                isaddHP = _gt.isaddHP,
                isaddGJ = _gt.isaddGJ,
                isaddSpeed = _gt.isaddSpeed,
                isaddJY = _gt.isaddJY,
                isaddMZ = _gt.isaddMZ,
                isaddWF = _gt.isaddWF,
                isaddMF = _gt.isaddMF,
                isaddBJ = _gt.isaddBJ,
                isaddSB = _gt.isaddSB,
                isaddRX = _gt.isaddRX,
                isaddXX = _gt.isaddXX,
                isaddHF = _gt.isaddHF,
                isaddJS = _gt.isaddJS,
                isaddLJ = _gt.isaddLJ,
                isaddFJ = _gt.isaddFJ,
                isaddFS = _gt.isaddFS,
                isaddDZ = _gt.isaddDZ,
                isaddXTgj = _gt.isaddXTgj,
                isaddBJhurt = _gt.isaddBJhurt,
                isaddKB = _gt.isaddKB,
                isaddZS = _gt.isaddZS,
                issubHurt = _gt.issubHurt,
                isaddZX = _gt.isaddZX,
                tdwq = _gt.tdwq,
                msg = _gt.msg
            };
        }

        /// <summary>
        /// Builds a new bdjn and copies the template from bdjnDic field by field with plain
        /// assignments. Changes to the returned object therefore do not touch the stored template.
        /// The id must exist in bdjnDic. Any field without an assignment line keeps its default on
        /// the copy.
        /// </summary>
        public bdjn creatNewBDJN(int id)
        {
            // The new object is created before the template is read, so a missing id still fails
            // on the bdjnDic index before anything is returned.
            bdjn BDJNvo = new bdjn();
            bdjn _BDJNvo = bdjnDic[id];
            BDJNvo.Key = _BDJNvo.Key;
            BDJNvo.name = _BDJNvo.name;
            BDJNvo.showName = _BDJNvo.showName;
            BDJNvo.type = _BDJNvo.type;
            BDJNvo.showType = _BDJNvo.showType;
            BDJNvo.runType = _BDJNvo.runType;
            BDJNvo.randomGF = _BDJNvo.randomGF;
            BDJNvo.mzcs = _BDJNvo.mzcs;
            BDJNvo.runRandom = _BDJNvo.runRandom;
            BDJNvo.time = _BDJNvo.time;
            BDJNvo.hpDY = _BDJNvo.hpDY;
            BDJNvo.jlsj = _BDJNvo.jlsj;
            BDJNvo.bdadd = _BDJNvo.bdadd;
            BDJNvo.maxBDadd = _BDJNvo.maxBDadd;
            BDJNvo.buf = _BDJNvo.buf;
            BDJNvo.debuf = _BDJNvo.debuf;
            BDJNvo.toDW = _BDJNvo.toDW;
            BDJNvo.onePlayer = _BDJNvo.onePlayer;
            BDJNvo.ceng = _BDJNvo.ceng;
            BDJNvo.useJY = _BDJNvo.useJY;
            BDJNvo.useDWJY = _BDJNvo.useDWJY;
            BDJNvo.flTime = _BDJNvo.flTime;
            BDJNvo.pptgj = _BDJNvo.pptgj;
            BDJNvo.hurtToZL = _BDJNvo.hurtToZL;
            BDJNvo.shToZL = _BDJNvo.shToZL;
            BDJNvo.hurtMove = _BDJNvo.hurtMove;
            BDJNvo.qsDebuf = _BDJNvo.qsDebuf;
            BDJNvo.fj = _BDJNvo.fj;
            BDJNvo.fjNum = _BDJNvo.fjNum;
            BDJNvo.addSH = _BDJNvo.addSH;
            BDJNvo.addMaxSH = _BDJNvo.addMaxSH;
            BDJNvo.jqgj = _BDJNvo.jqgj;
            BDJNvo.smjd_xx = _BDJNvo.smjd_xx;
            BDJNvo.jlsj_shz = _BDJNvo.jlsj_shz;
            BDJNvo.getBuf = _BDJNvo.getBuf;
            BDJNvo.addHP = _BDJNvo.addHP;
            BDJNvo.addAllHP = _BDJNvo.addAllHP;
            BDJNvo.drzxl = _BDJNvo.drzxl;
            BDJNvo.drzxl_addSpeed = _BDJNvo.drzxl_addSpeed;
            BDJNvo.noDeath = _BDJNvo.noDeath;
            BDJNvo.mbjNum = _BDJNvo.mbjNum;
            BDJNvo.fdgj = _BDJNvo.fdgj;
            BDJNvo.dypg = _BDJNvo.dypg;
            BDJNvo.clearDu = _BDJNvo.clearDu;
            BDJNvo.ftDebuf = _BDJNvo.ftDebuf;
            BDJNvo.zdzy = _BDJNvo.zdzy;
            BDJNvo.zdzy_num = _BDJNvo.zdzy_num;
            BDJNvo.touGJ = _BDJNvo.touGJ;
            BDJNvo.touSpeed = _BDJNvo.touSpeed;
            BDJNvo.touBuf = _BDJNvo.touBuf;
            BDJNvo.touGF = _BDJNvo.touGF;
            BDJNvo.randomZL = _BDJNvo.randomZL;
            BDJNvo.toDebuf = _BDJNvo.toDebuf;
            BDJNvo.debufTime = _BDJNvo.debufTime;
            BDJNvo.coypGF = _BDJNvo.coypGF;
            BDJNvo.randomGF = _BDJNvo.randomGF;
            BDJNvo.addDYjlz = _BDJNvo.addDYjlz;
            BDJNvo.addjlz = _BDJNvo.addjlz;
            BDJNvo.subDRjlz = _BDJNvo.subDRjlz;
            BDJNvo.yj = _BDJNvo.yj;
            BDJNvo.yjHurt = _BDJNvo.yjHurt;
            BDJNvo.sddenemyhurt = _BDJNvo.sddenemyhurt;
            BDJNvo.yjMax = _BDJNvo.yjMax;
            BDJNvo.yjDebuf = _BDJNvo.yjDebuf;
            BDJNvo.yjAddHurt = _BDJNvo.yjAddHurt;
            BDJNvo.qsfmxg = _BDJNvo.qsfmxg;
            BDJNvo.noBuf = _BDJNvo.noBuf;
            BDJNvo.noDebuf = _BDJNvo.noDebuf;
            BDJNvo.noBj = _BDJNvo.noBj;
            BDJNvo.addRx = _BDJNvo.addRx;
            BDJNvo.addKb = _BDJNvo.addKb;
            BDJNvo.hurtJm = _BDJNvo.hurtJm;
            BDJNvo.noZL = _BDJNvo.noZL;
            BDJNvo.bfdw = _BDJNvo.bfdw;
            BDJNvo.zhmb = _BDJNvo.zhmb;
            BDJNvo.fyjs = _BDJNvo.fyjs;
            BDJNvo.noGJGF = _BDJNvo.noGJGF;
            BDJNvo.mysh = _BDJNvo.mysh;
            BDJNvo.noJJ = _BDJNvo.noJJ;
            BDJNvo.noHD = _BDJNvo.noHD;
            BDJNvo.myzd = _BDJNvo.myzd;
            BDJNvo.noBT = _BDJNvo.noBT;
            BDJNvo.noCF = _BDJNvo.noCF;
            BDJNvo.zssh = _BDJNvo.zssh;
            BDJNvo.addLJ = _BDJNvo.addLJ;
            BDJNvo.gftg = _BDJNvo.gftg;
            BDJNvo.xmAdd = _BDJNvo.xmAdd;
            BDJNvo.addBJ = _BDJNvo.addBJ;
            BDJNvo.addSpeed = _BDJNvo.addSpeed;
            BDJNvo.addBJL = _BDJNvo.addBJL;
            BDJNvo.addGJSX = _BDJNvo.addGJSX;
            BDJNvo.addGJ = _BDJNvo.addGJ;
            BDJNvo.bufTime = _BDJNvo.bufTime;
            BDJNvo.addMaxHP = _BDJNvo.addMaxHP;
            BDJNvo.addWF = _BDJNvo.addWF;
            BDJNvo.addMF = _BDJNvo.addMF;
            BDJNvo.addHFXG = _BDJNvo.addHFXG;
            BDJNvo.addXX = _BDJNvo.addXX;
            BDJNvo.addSB = _BDJNvo.addSB;
            BDJNvo.addJS = _BDJNvo.addJS;
            BDJNvo.addxtgj = _BDJNvo.addxtgj;
            BDJNvo.addchz = _BDJNvo.addchz;
            BDJNvo.subGJXX = _BDJNvo.subGJXX;
            BDJNvo.subSMSX = _BDJNvo.subSMSX;
            BDJNvo.subSpeed = _BDJNvo.subSpeed;
            BDJNvo.sjks = _BDJNvo.sjks;
            BDJNvo.jzgj = _BDJNvo.jzgj;
            BDJNvo.ewshjs = _BDJNvo.ewshjs;
            BDJNvo.subMZ = _BDJNvo.subMZ;
            BDJNvo.mytg = _BDJNvo.mytg;
            BDJNvo.mywg = _BDJNvo.mywg;
            BDJNvo.fzsh = _BDJNvo.fzsh;
            BDJNvo.duHurt = _BDJNvo.duHurt;
            BDJNvo.lbsx = _BDJNvo.lbsx;
            BDJNvo.maxHPHurt = _BDJNvo.maxHPHurt;
            BDJNvo.addFBWL = _BDJNvo.addFBWL;
            BDJNvo.subGJ = _BDJNvo.subGJ;
            BDJNvo.bsCF = _BDJNvo.bsCF;
            BDJNvo.addJian = _BDJNvo.addJian;
            BDJNvo.bMZ = _BDJNvo.bMZ;
            BDJNvo.blj = _BDJNvo.blj;
            BDJNvo.noGF = _BDJNvo.noGF;
            BDJNvo.ft = _BDJNvo.ft;
            BDJNvo.cdzb = _BDJNvo.cdzb;
            BDJNvo.addSDHurt = _BDJNvo.addSDHurt;
            BDJNvo.dqHPHurt = _BDJNvo.dqHPHurt;
            BDJNvo.rx0 = _BDJNvo.rx0;
            BDJNvo.mjgf = _BDJNvo.mjgf;
            BDJNvo.ssbl = _BDJNvo.ssbl;            
            BDJNvo.qsws = _BDJNvo.qsws;
            BDJNvo.dslh = _BDJNvo.dslh;
            BDJNvo.dm = _BDJNvo.dm;
            BDJNvo.qsha = _BDJNvo.qsha;
            BDJNvo.jlandhp = _BDJNvo.jlandhp;
            BDJNvo.yyzb = _BDJNvo.yyzb;
            BDJNvo.bufaddSpeed = _BDJNvo.bufaddSpeed;
            BDJNvo.buffAddGJ = _BDJNvo.buffAddGJ;
            BDJNvo.addbufftime = _BDJNvo.addbufftime;
            BDJNvo.addbuff = _BDJNvo.addbuff;


            // The assignments carry on in the same way below; the order of these lines has no
            // effect, because each one copies a single field independently.
            BDJNvo.chaoqi = _BDJNvo.chaoqi;
            BDJNvo.chaosheng = _BDJNvo.chaosheng;
            BDJNvo.gsxm1 = _BDJNvo.gsxm1;
            BDJNvo.gsxm2 = _BDJNvo.gsxm2;
            BDJNvo.aoechangedt = _BDJNvo.aoechangedt;
            BDJNvo.ddzmyjaddHP = _BDJNvo.ddzmyjaddHP;
            BDJNvo.khj = _BDJNvo.khj;
            BDJNvo.xmpt = _BDJNvo.xmpt;
            BDJNvo.txrh = _BDJNvo.txrh;
            BDJNvo.lqzy = _BDJNvo.lqzy;
            BDJNvo.eachaTtack = _BDJNvo.eachaTtack;
            BDJNvo.hpmorethan = _BDJNvo.hpmorethan;
            BDJNvo.zyj = _BDJNvo.zyj;
            BDJNvo.dncgjbbj = _BDJNvo.dncgjbbj;
            BDJNvo.dkfngj = _BDJNvo.dkfngj;
            BDJNvo.jsz = _BDJNvo.jsz;
            BDJNvo.gjcfdypg = _BDJNvo.gjcfdypg;
            BDJNvo.lzys = _BDJNvo.lzys;
            BDJNvo.seyd = _BDJNvo.seyd;
            BDJNvo.cd = _BDJNvo.cd;
            BDJNvo.rd = _BDJNvo.rd;
            BDJNvo.canfly = _BDJNvo.canfly;
            BDJNvo.syyj = _BDJNvo.syyj;
            BDJNvo.lxda = _BDJNvo.lxda;
            BDJNvo.dxmx = _BDJNvo.dxmx;
            BDJNvo.jlws = _BDJNvo.jlws;
            BDJNvo.hsbr = _BDJNvo.hsbr;
            BDJNvo.lyrs = _BDJNvo.lyrs;
            BDJNvo.bmmt = _BDJNvo.bmmt;
            BDJNvo.adddebuftime = _BDJNvo.adddebuftime;
            BDJNvo.slth = _BDJNvo.slth;
            BDJNvo.fsxq = _BDJNvo.fsxq;
            BDJNvo.wkss = _BDJNvo.wkss;
            BDJNvo.wjly = _BDJNvo.wjly;
            BDJNvo.dyj = _BDJNvo.dyj;
            BDJNvo.dej = _BDJNvo.dej;
            BDJNvo.dsj = _BDJNvo.dsj;
            BDJNvo.jazh = _BDJNvo.jazh;
            BDJNvo.rl = _BDJNvo.rl;
            BDJNvo.jjl = _BDJNvo.jjl;
            BDJNvo.dcm = _BDJNvo.dcm;
            BDJNvo.qzzh = _BDJNvo.qzzh;
            BDJNvo.jm = _BDJNvo.jm;
            BDJNvo.lyb = _BDJNvo.lyb;
            BDJNvo.xsx = _BDJNvo.xsx;
            BDJNvo.addGDWF = _BDJNvo.addGDWF;
            BDJNvo.addGDMF = _BDJNvo.addGDMF;
            BDJNvo.mybd = _BDJNvo.mybd;
            BDJNvo.ybzt = _BDJNvo.ybzt;
            BDJNvo.cdzt = _BDJNvo.cdzt;
            BDJNvo.aoerunRandom = _BDJNvo.aoerunRandom;
            BDJNvo.dl = _BDJNvo.dl;
            BDJNvo.sblkcs = _BDJNvo.sblkcs;
            BDJNvo.qsyzdebuf = _BDJNvo.qsyzdebuf;
            BDJNvo.qxjl = _BDJNvo.qxjl;
            BDJNvo.sjsubSpeed = _BDJNvo.sjsubSpeed;
            BDJNvo.sjsubhf = _BDJNvo.sjsubhf;
            BDJNvo.ydzb = _BDJNvo.ydzb;
            BDJNvo.hzl = _BDJNvo.hzl;
            BDJNvo.tzl = _BDJNvo.tzl;
            BDJNvo.ty = _BDJNvo.ty;
            BDJNvo.zsbmz = _BDJNvo.zsbmz;
            BDJNvo.msl = _BDJNvo.msl;
            BDJNvo.mmz = _BDJNvo.mmz;
            BDJNvo.myfz = _BDJNvo.myfz;
            BDJNvo.mwlzt = _BDJNvo.mwlzt;
            BDJNvo.mjh = _BDJNvo.mjh;
            BDJNvo.mxg = _BDJNvo.mxg;
            BDJNvo.mgx = _BDJNvo.mgx;
            BDJNvo.dyhfhp = _BDJNvo.dyhfhp;
            BDJNvo.fcdz = _BDJNvo.fcdz;
            BDJNvo.tjaddBJL = _BDJNvo.tjaddBJL;
            BDJNvo.tjaddBJ = _BDJNvo.tjaddBJ;
            BDJNvo.mcmd = _BDJNvo.mcmd;
            BDJNvo.msy = _BDJNvo.msy;
            BDJNvo.mjx = _BDJNvo.mjx;
            BDJNvo.myjrd = _BDJNvo.myjrd;
            BDJNvo.myzm = _BDJNvo.myzm;
            BDJNvo.mydh = _BDJNvo.mydh;
            BDJNvo.mxszg = _BDJNvo.mxszg;
            BDJNvo.mwj = _BDJNvo.mwj;
            // The DYlast and XYlast values and the show* fields are copied alongside the combat
            // fields, so display data on the copy matches the template.
            BDJNvo.DYlast = _BDJNvo.DYlast;
            BDJNvo.XYlast = _BDJNvo.XYlast;
            BDJNvo.showone = _BDJNvo.showone;
            BDJNvo.showtow = _BDJNvo.showtow;
            BDJNvo.showthree = _BDJNvo.showthree;
            BDJNvo.showfour = _BDJNvo.showfour;
            BDJNvo.showfive = _BDJNvo.showfive;
            BDJNvo.showsix = _BDJNvo.showsix;
            BDJNvo.showseven = _BDJNvo.showseven;
            BDJNvo.showNum = _BDJNvo.showNum;
            BDJNvo.msg = _BDJNvo.msg;
            // The caller receives the only reference to this new object; the template stays in
            // bdjnDic unchanged.
            return BDJNvo;
        }
    }
}
