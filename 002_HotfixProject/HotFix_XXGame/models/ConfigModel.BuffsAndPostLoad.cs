/*
 * Builds fight-time buff and debuff objects, either from the bufDic and debufDic templates or by
 * copying existing ones, and gives each a number from the FightModel.BUFORDEBUFINDEX counter that
 * all four create and copy methods share. GetRSCHName turns a relation score into a named band
 * using the mpGxArr bounds. OnInitData calls InitDataEvent, raises InitData, and then builds
 * lookup tables: upgrade rows by line and level, tasks by the NPC that gives or takes them, escort
 * tasks by NPC and level, and guide nodes with a parent and a step count. These steps add to
 * shared collections, some on _taskModel and _escortTaskModel, and never clear them, so a second
 * run would throw on repeated level keys or list tasks twice.
 */
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using System.Collections.Generic;

namespace HotFix_XXGame.models
{
    public partial class ConfigModel : MVCSModel
    {
        /// <summary>
        /// 创建一个新buf
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public buf creatNewBuf(int id, int bjHurt = 0)
        {
            // The new buf is a separate object that copies each template field one by one, so
            // later changes to this instance leave the bufDic entry unchanged.
            buf _buf = new buf();
            _buf.Key = bufDic[id].Key;
            _buf.name = bufDic[id].name;
            _buf.showName = bufDic[id].showName;
            _buf.lv = bufDic[id].lv;
            _buf.isAdd = bufDic[id].isAdd;
            _buf.addMax = bufDic[id].addMax;
            _buf.remove = bufDic[id].remove;
            _buf.time = bufDic[id].time;
            _buf.addgj = bufDic[id].addgj;
            _buf.addwf = bufDic[id].addwf;
            _buf.addmf = bufDic[id].addmf;
            _buf.zl = bufDic[id].zl;
            _buf.hf = bufDic[id].hf;
            _buf.chz = bufDic[id].chz;
            _buf.addspeed = bufDic[id].addspeed;
            _buf.addsb = bufDic[id].addsb;
            _buf.addmz = bufDic[id].addmz;
            _buf.xx = bufDic[id].xx;
            _buf.addbj = bufDic[id].addbj;
            _buf.ft = bufDic[id].ft;
            _buf.addlj = bufDic[id].addlj;
            _buf.addgflj = bufDic[id].addgflj;
            _buf.gffj = bufDic[id].gffj;
            _buf.addhd = bufDic[id].addhd;
            _buf.shmy = bufDic[id].shmy;
            _buf.addrx = bufDic[id].addrx;
            _buf.mydebuf = bufDic[id].mydebuf;
            _buf.notdeath = bufDic[id].notdeath;
            _buf.ggsf = bufDic[id].ggsf;
            _buf.sjDebuf = bufDic[id].sjDebuf;
            _buf.res = bufDic[id].res;
            _buf.pic = bufDic[id].pic;
            // The counter is shared with debufs and copies, so every created instance draws the
            // next number from one sequence: with the counter at 5, this buf gets 5 and the next
            // debuf gets 6.
            _buf.index = FightModel.BUFORDEBUFINDEX;
            FightModel.BUFORDEBUFINDEX++;
            return _buf;
        }

        /// <summary>
        /// 创建新的debuf
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public debuf creatNewDebuf(int id)
        {
            // Same pattern as creatNewBuf, over the debufDic template; duTurnNum is not copied
            // here, so a fresh debuf keeps whatever the debuf constructor gives it.
            debuf _debuf = new debuf();
            _debuf.Key = debufDic[id].Key;
            _debuf.name = debufDic[id].name;
            _debuf.showName = debufDic[id].showName;
            _debuf.remove = debufDic[id].remove;
            _debuf.isAdd = debufDic[id].isAdd;
            _debuf.lv = debufDic[id].lv;
            _debuf.time = debufDic[id].time;
            _debuf.time_all = debufDic[id].time_all;
            _debuf.subMaxHp = debufDic[id].subMaxHp;
            _debuf.subHp = debufDic[id].subHp;
            _debuf.subSpeed = debufDic[id].subSpeed;
            _debuf.subWf = debufDic[id].subWf;
            _debuf.subMf = debufDic[id].subMf;
            _debuf.subMz = debufDic[id].subMz;
            _debuf.subGj = debufDic[id].subGj;
            _debuf.fs = debufDic[id].fs;
            _debuf.isStop = debufDic[id].isStop;
            _debuf.isStopGf = debufDic[id].isStopGf;
            _debuf.subZl = debufDic[id].subZl;
            _debuf.subSb = debufDic[id].subSb;
            _debuf.subBj = debufDic[id].subBj;
            _debuf.myzd = debufDic[id].myzd;
            _debuf.cr = debufDic[id].cr;
            _debuf.hfsh = debufDic[id].hfsh;
            _debuf.fygt = debufDic[id].fygt;
            _debuf.isFz = debufDic[id].isFz;
            _debuf.isGjFd = debufDic[id].isGjFd;
            _debuf.subRx = debufDic[id].subRx;
            _debuf.sjgj = debufDic[id].sjgj;
            _debuf.jyzb = debufDic[id].jyzb;
            _debuf.wfsb = debufDic[id].wfsb;
            _debuf.jdjy = debufDic[id].jdjy;
            _debuf.res = debufDic[id].res;
            _debuf.pic = debufDic[id].pic;
            // Draws from the same counter as buffs, so a buff and a debuf never share an index
            // produced here.
            _debuf.index = FightModel.BUFORDEBUFINDEX;
            FightModel.BUFORDEBUFINDEX++;
            return _debuf;
        }

        /// <summary>
        /// 复制一个buf
        /// </summary>
        /// <param name="_buf"></param>
        /// <returns></returns>
        public buf copyBuf(buf _buf)
        {
            // Copies the field values of an existing buf rather than its template, so any values
            // changed on _buf since creation carry over.
            buf _buf2 = new buf();
            _buf2.Key = _buf.Key;
            _buf2.name = _buf.name;
            _buf2.showName = _buf.showName;
            _buf2.lv = _buf.lv;
            _buf2.isAdd = _buf.isAdd;
            _buf2.addMax = _buf.addMax;
            _buf2.remove = _buf.remove;
            _buf2.time = _buf.time;
            _buf2.addgj = _buf.addgj;
            _buf2.addwf = _buf.addwf;
            _buf2.addmf = _buf.addmf;
            _buf2.zl = _buf.zl;
            _buf2.hf = _buf.hf;
            _buf2.chz = _buf.chz;
            _buf2.addspeed = _buf.addspeed;
            _buf2.addsb = _buf.addsb;
            _buf2.addmz = _buf.addmz;
            _buf2.xx = _buf.xx;
            _buf2.addbj = _buf.addbj;
            _buf2.ft = _buf.ft;
            _buf2.addlj = _buf.addlj;
            _buf2.addgflj = _buf.addgflj;
            _buf2.gffj = _buf.gffj;
            _buf2.addhd = _buf.addhd;
            _buf2.shmy = _buf.shmy;
            _buf2.addrx = _buf.addrx;
            _buf2.mydebuf = _buf.mydebuf;
            _buf2.notdeath = _buf.notdeath;
            _buf2.ggsf = _buf.ggsf;
            _buf2.sjDebuf = _buf.sjDebuf;
            _buf2.res = _buf.res;
            _buf2.pic = _buf.pic;
            // A copy does not keep the source's index; it takes a new one, so the original and its
            // copy can be told apart.
            _buf2.index = FightModel.BUFORDEBUFINDEX;
            FightModel.BUFORDEBUFINDEX++;
            return _buf2;
        }

        /// <summary>
        /// 复制一个debuf
        /// </summary>
        /// <param name="_debuf"></param>
        /// <returns></returns>
        public debuf copyDebuf(debuf _debuf)
        {
            // Unlike creatNewDebuf, this also copies duTurnNum, so a copied debuf keeps the
            // source's current turn count.
            debuf _debuf2 = new debuf();
            _debuf2.Key = _debuf.Key;
            _debuf2.name = _debuf.name;
            _debuf2.showName = _debuf.showName;
            _debuf2.remove = _debuf.remove;
            _debuf2.isAdd = _debuf.isAdd;
            _debuf2.lv = _debuf.lv;
            _debuf2.time = _debuf.time;
            _debuf2.time_all = _debuf.time_all;
            _debuf2.subMaxHp = _debuf.subMaxHp;
            _debuf2.subHp = _debuf.subHp;
            _debuf2.subSpeed = _debuf.subSpeed;
            _debuf2.subWf = _debuf.subWf;
            _debuf2.subMf = _debuf.subMf;
            _debuf2.subMz = _debuf.subMz;
            _debuf2.subGj = _debuf.subGj;
            _debuf2.fs = _debuf.fs;
            _debuf2.isStop = _debuf.isStop;
            _debuf2.isStopGf = _debuf.isStopGf;
            _debuf2.subZl = _debuf.subZl;
            _debuf2.subSb = _debuf.subSb;
            _debuf2.subBj = _debuf.subBj;
            _debuf2.myzd = _debuf.myzd;
            _debuf2.cr = _debuf.cr;
            _debuf2.hfsh = _debuf.hfsh;
            _debuf2.fygt = _debuf.fygt;
            _debuf2.isFz = _debuf.isFz;
            _debuf2.isGjFd = _debuf.isGjFd;
            _debuf2.subRx = _debuf.subRx;
            _debuf2.sjgj = _debuf.sjgj;
            _debuf2.jyzb = _debuf.jyzb;
            _debuf2.wfsb = _debuf.wfsb;
            _debuf2.jdjy = _debuf.jdjy;
            _debuf2.duTurnNum = _debuf.duTurnNum;
            _debuf2.res = _debuf.res;
            _debuf2.pic = _debuf.pic;
            _debuf2.index = FightModel.BUFORDEBUFINDEX;
            FightModel.BUFORDEBUFINDEX++;
            return _debuf2;
        }

        /// <summary>
        /// Assumes mpGxArr has at least six bounds in rising order.
        /// </summary>
        public string GetRSCHName(int rs)
        {
            string name = "";
            // The first bound that rs does not exceed picks the band, and a value equal to a bound
            // goes to the lower band: with bounds 10 and 20, a score of 10 gets the first name and
            // 15 gets the second.
            if (rs <= mpGxArr[0])
            {
                name = "不共戴天";
            }
            else if (rs <= mpGxArr[1])
            {
                name = "视同水火";
            }
            else if (rs <= mpGxArr[2])
            {
                name = "不相往来";
            }
            else if (rs <= mpGxArr[3])
            {
                name = "泛泛之交";
            }
            else if (rs <= mpGxArr[4])
            {
                name = "和睦亲善";
            }
            else if (rs <= mpGxArr[5])
            {
                name = "唇齿相依";
            }
            else
            {
                // Any score above mpGxArr[5] falls here, so this band has no upper limit.
                name = "休戚与共";
            }

            return name;
        }

        public virtual void OnInitData()
        {
            // Both notifications run before the analysis steps below, and those steps read
            // GJGWhLvupVODic, YaoyuanWhLvupVODic, TaskDic, EscortTaskVoDic and XsydNodeVODic.
            InitDataEvent();
            InitData?.Invoke();
            AnalysisGjgWhLvUpVo();
            AnalysisYyWhLvUpVo();
            AnalysisTask();
            AnalysisEscortTaskVo();
            AnalysisXsydNodeVO();
        }

        private void AnalysisGjgWhLvUpVo()
        {
            // Regroups the flat table into lineId, then pro_lv, so a row can be looked up by line
            // and level.
            foreach (var item in GJGWhLvupVODic)
            {
                var gjgWhLvupVO = item.Value;
                Dictionary<int, GJGWhLvupVO> dictionary;
                if (!GJGWhLvupVODicDic.TryGetValue(gjgWhLvupVO.lineId, out dictionary))
                {
                    dictionary = new Dictionary<int, GJGWhLvupVO>();
                    GJGWhLvupVODicDic.Add(gjgWhLvupVO.lineId, dictionary);
                }

                // The inner Dictionary.Add throws ArgumentException if two rows share a lineId and
                // pro_lv, or if this step runs twice.
                dictionary.Add(gjgWhLvupVO.pro_lv, gjgWhLvupVO);
            }
        }

        private void AnalysisYyWhLvUpVo()
        {
            // Same grouping as AnalysisGjgWhLvUpVo, applied to the YaoyuanWhLvupVO rows.
            foreach (var item in YaoyuanWhLvupVODic)
            {
                var yaoyuanWhLvupVO = item.Value;
                Dictionary<int, YaoyuanWhLvupVO> dictionary;
                if (!YaoyuanWhLvupVODicDic.TryGetValue(yaoyuanWhLvupVO.lineId, out dictionary))
                {
                    dictionary = new Dictionary<int, YaoyuanWhLvupVO>();
                    YaoyuanWhLvupVODicDic.Add(yaoyuanWhLvupVO.lineId, dictionary);
                }

                dictionary.Add(yaoyuanWhLvupVO.pro_lv, yaoyuanWhLvupVO);
            }
        }

        private void AnalysisTask()
        {
            // Two passes are needed because a child task can be enumerated before the parent that
            // lists it; the first pass gathers every childid and the second marks tasks against
            // the full list.
            List<int> childIdList = new List<int>();
            //找出子任务
            foreach (var item in TaskDic)
            {
                var t = item.Value;
                childIdList.AddRange(t.childid);
            }

            //标记子任务
            foreach (var item in TaskDic)
            {
                var t = item.Value;
                // List.Contains is a linear scan, so this loop grows with the number of tasks
                // times the number of child ids; IsChild is only ever set to true here, never
                // cleared.
                if (childIdList.Contains(item.Key))
                {
                    t.IsChild = true;
                }

                List<Task> listTask;
                // Blank NPC ids and the value "1_0" are skipped; every other recnpc gets a list,
                // created on first use, of tasks received from that NPC.
                if (!string.IsNullOrWhiteSpace(t.recnpc) && t.recnpc != "1_0")
                {
                    if (!_taskModel.ReceiveTaskVoArr.TryGetValue(t.recnpc, out listTask))
                    {
                        _taskModel.ReceiveTaskVoArr.Add(t.recnpc, new List<Task>());
                    }
                    _taskModel.ReceiveTaskVoArr[t.recnpc].Add(t);
                }
                // Same rule for tonpc, building the list of tasks handed in at each NPC; a task
                // can be in both tables.
                if (!string.IsNullOrWhiteSpace(t.tonpc) && t.tonpc != "1_0")
                {
                    if (!_taskModel.CompleteTaskVoArr.TryGetValue(t.tonpc, out listTask))
                    {
                        _taskModel.CompleteTaskVoArr.Add(t.tonpc, new List<Task>());
                    }
                    _taskModel.CompleteTaskVoArr[t.tonpc].Add(t);
                }
            }
        }

        private void AnalysisEscortTaskVo()
        {
            foreach (var kv in EscortTaskVoDic)
            {
                EscortTaskVo vo = kv.Value;
                string desc;

                // Only the first escort task seen for an NPC sets its description; later tasks for
                // the same NPC leave it as it is.
                if (!_escortTaskModel.ReceiveNpc.TryGetValue(vo.ReceiveNpc, out desc))
                {
                    _escortTaskModel.ReceiveNpc.Add(vo.ReceiveNpc,vo.ReceiveDescription);
                }

                foreach (var i in vo.Lvs)
                {
                    // Each entry in Lvs is cast to Lv, and EscortTaskVoDicByLv must already hold a
                    // list for that level, since this adds to it without creating one.
                    Lv lv = (Lv)i;
                    _escortTaskModel.EscortTaskVoDicByLv[lv].Add(vo);
                }
            }
        }

        private void AnalysisXsydNodeVO()
        {
            // Works on a snapshot so the loop below can add nodes to XsydNodeVODic without
            // enumerating it at the same time; nodes added during the loop are not themselves
            // walked.
            Dictionary<int, XsydNodeVO> dic = new Dictionary<int, XsydNodeVO>();
            foreach (var kv in XsydNodeVODic)
            {
                dic.Add(kv.Key,kv.Value);
            }

            foreach (var kv in dic)
            {
                XsydNodeVO xsydNodeVo = kv.Value;
                foreach (var i in kv.Value.nextId)
                {
                    // A nextId with no row yet gets an empty placeholder node, one step further
                    // than the node that points to it, with that node as parent.
                    if (!XsydNodeVODic.ContainsKey(i))
                    {
                        XsydNodeVODic.Add(i,new XsydNodeVO());
                        XsydNodeVODic[i].stepFromMain = xsydNodeVo.stepFromMain + 1;
                        XsydNodeVODic[i].parent = kv.Key;
                        continue;
                    }

                    // An existing node is only updated when this path is strictly shorter: with
                    // this node at step 2 and the target at 5, the target becomes 3 with this node
                    // as parent, but at 3 it keeps its first parent.
                    if (xsydNodeVo.stepFromMain + 1 < XsydNodeVODic[i].stepFromMain)
                    {
                        XsydNodeVODic[i].stepFromMain = xsydNodeVo.stepFromMain + 1;
                        XsydNodeVODic[i].parent = kv.Key;
                        continue;
                    }
                }
            }
        }

    }
}
