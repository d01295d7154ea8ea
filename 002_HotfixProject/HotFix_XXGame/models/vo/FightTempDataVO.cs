/*
 * Holds one combatant's temporary state for a fight: HP, counters, buff and debuff lists, the
 * passive list mybdjnList, and links to its own role, other roles and enemies. Most properties
 * scan mybdjnList, count only entries whose isRun is true, and either add up a percentage scaled
 * by bei (value / 100 * bei, starting from 1 for multipliers or 0 for additive bonuses) or return
 * true on the first match. The equipment region instead scans roleVO.getEquipList() for fixed item
 * ids. Several getters change state when read: they clear isft and nowTime, increment an item's
 * number, reset bjyc or rewrite nowHp. Reading one of these twice can consume a trigger twice, and
 * roleVO must be set before any equipment-based getter is read.
 */
using System.Collections.Generic;
using HotFix_XXGame.services.Fighting;
using UnityEngine;

namespace HotFix_XXGame.models.vo
{
    //添加不稳定效果时，需要加入相应的检测（数据清理注意）
    public class FightTempDataVO
    {

        public float allCDTime = 0;
        public float nowCDTime = 0;

        /// <summary>
        /// When true, this combatant is skipped by other combatants' isneedbjpr and iszs scans, and
        /// fbhptxZhen, fbhptxWei and fbhptxCan return 0 or null at once.
        /// </summary>
        public bool isTCZD = false;

        public bool isReayFight = false;

        /// <summary>
        /// The ratio nowHp / allHp, computed in float, drives every HP threshold check below.
        /// Several getters in the equipment region write nowHp directly, so it can change while it
        /// is being read.
        /// </summary>
        public int allHp = 0;
        public int nowHp = 0;

        /// <summary>
        /// Paired with HP amounts in the lists returned by fbhptxWei and fbhptxFang, so a caller
        /// can tell which combatant each amount belongs to.
        /// </summary>
        public int ID;
        /// <summary>
        /// The owning role; equipment getters call its getEquipList(), bj and sb read its
        /// fightTempDataVO.gjcshu, and isneedbjpr compares roles to it by reference to skip itself.
        /// It must be non-null before those members are read.
        /// </summary>
        public RoleVO roleVO;
        public int useSkillIndex = 1;

        public int bzyjNumber = 0;

        public int qcdebufyjNumber = 0;

        /// <summary>
        /// While this is false, iscanrelive can return a nonzero HP amount; once true, iscanrelive
        /// returns 0 whatever the passives hold.
        /// </summary>
        public bool isrelive = false;

        public bool tfisrelive = false;

        public bool lastTime;

        public int tempbjbl;
        public int tempbjhurtadd;
        public float tempSpeed;
        public int tempgj;
        /// <summary>
        /// Added to hf once for each qualifying addHFXG entry, not once in total, so two qualifying
        /// entries add it twice.
        /// </summary>
        public int temphf;
        /// <summary>
        /// Starting value of lj; passive bonuses are added on top of it.
        /// </summary>
        public int templj;
        public int tempxx;
        public float temprx;
        /// <summary>
        /// Counter read by bj and sb (through roleVO.fightTempDataVO) and by addSH (directly),
        /// where it is capped by maxBDadd, tested for divisibility by dncgjbbj or multiplied by
        /// addSH.
        /// </summary>
        public int gjcshu = 0;
        public int hfcishu = 0;
        public int jyItemId;
        public bool isFJ = false;

        public int hpFor3Miao;
        public int hpFor2Miao;
        public int hpFor8Miao;
        public int hpFor5Miao;


        public int nextxxNum = 0;

        public int isLJ = 0;

        /// <summary>
        /// Compared against roleVO by iswsRX; while it is null iswsRX returns false.
        /// </summary>
        public RoleVO currentRole;

        /// <summary>
        /// Static, so this single value is shared by every FightTempDataVO instead of being kept
        /// per combatant.
        /// </summary>
        public static int isUsedjm;

        public int lastHurt;

        public List<buf> bufList = new List<buf>();
        public List<buf> allbuflist = new List<buf>();
        public List<buf> slfaddbuflist = new List<buf>();

        public List<debuf> debufList = new List<debuf>();

        public List<debuf> alldebuflist = new List<debuf>();

        public List<debuf> slfadddebuflist = new List<debuf>();

        /// <summary>
        /// Main input for the derived properties; each entry's isRun gates it and its bei scales
        /// most percentage values.
        /// </summary>
        public List<bdjn> mybdjnList = new List<bdjn>();

        public List<bdjn> lsbdjnList = new List<bdjn>();
        /// <summary>
        /// Roles whose fightTempDataVO is read by isneedbjpr, iszs and the fbhptx getters. The list
        /// can hold roleVO itself, which isneedbjpr skips by reference.
        /// </summary>
        public List<RoleVO> dyroleVOs = new List<RoleVO>();

        /// <summary>
        /// Scanned by fbsetenemy and fbown, which look at these roles' equipment rather than this
        /// combatant's.
        /// </summary>
        public List<RoleVO> enemyVOs = new List<RoleVO>();

        public List<GtbdBase> bdlist = new List<GtbdBase>();
        public gt nowGT = new gt();

        public int[] chzArr = new int[] { 0, 0, 0, 0 };

        public int ssenemyNum = 1;

        /// <summary>
        /// A value of 1 makes the next read of gjcfdypg return true and reset this to -1, so the
        /// forced result fires once per setting.
        /// </summary>
        public int bjyc = -1;//风系英雄生命<50%触发一次风系反击
        public int ssNum = 1;

        private List<ItemVO> itemVOs = new List<ItemVO>();

        #region 特效

        //行动时触发
        public bool iscanfly//伺机而动（行动时触发是否回避）
        {
            get
            {
                // Returns true on the first running entry with canfly above 0; unlike several
                // neighbours it does not require bei above 0.
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].canfly > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        #region

        public int wsjsstate = 0;
        public int wsjswl//水经术（无视攻防）
        {
            get
            {
                // Checks each entry in list order, testing dslh, then qsws, then ssbl, so an
                // earlier entry wins even with a lower code. For a list of [entry with ssbl, entry
                // with dslh], the result is 1, not 3. Every branch needs isRun and bei above 0.
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].dslh > 0 && mybdjnList[i].isRun == true && mybdjnList[i].bei > 0)
                    {
                        return 3;
                    }
                    if (mybdjnList[i].qsws > 0 && mybdjnList[i].isRun == true && mybdjnList[i].bei > 0)
                    {
                        return 2;
                    }
                    if (mybdjnList[i].ssbl > 0 && mybdjnList[i].isRun == true && mybdjnList[i].bei > 0)
                    {
                        return 1;
                    }
                }
                return 0;
            }
        }

        public int wanowhp;
        public int waallhp;

        public int jsnowhp;
        public int jsallhp;

        public int wenowhp;
        public int weallhp;
        #endregion


        public bool ismwlzt//魔王领主（回合开始前，有机率使一个敌人进入冰封状态（无法行动））
        {
            get
            {
                // Needs mwlzt above 0, isRun and bei above 0 on the same entry; an entry with bei
                // 0 is ignored even while running.
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].mwlzt > 0 && mybdjnList[i].isRun == true && mybdjnList[i].bei > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool dyswaddbj//盾与塑敌子弹（每次行动完1%几率翻倍）
        {
            get
            {
                // Tests the mgx field with the same isRun and bei gates as ismwlzt.
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].mgx > 0 && mybdjnList[i].isRun == true && mybdjnList[i].bei > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        public bool isneedbjpr//使用技能时是否需要不惊破绕
        {
            get
            {
                // Scans other roles, skipping roleVO itself, null slots and roles with isTCZD set.
                // It returns true when any of them holds an entry with mxg above 0; isRun is not
                // checked there, so an inactive entry still counts.
                for (int j = 0; j < dyroleVOs.Count; j++)
                {
                    if (dyroleVOs[j] != roleVO && dyroleVOs[j] != null && dyroleVOs[j].fightTempDataVO.isTCZD == false)
                    {
                        RoleVO rolein = dyroleVOs[j];
                        for (int i = 0, max = rolein.fightTempDataVO.mybdjnList.Count; i < max; i++)
                        {
                            if (rolein.fightTempDataVO.mybdjnList[i].mxg > 0)
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
        }

        public bool ispzgf//普攻是否需要穿透
        {
            get
            {
                // Inverted default: an empty list yields true, and any running entry with dyj
                // above 0 turns it false.
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].dyj > 0 && mybdjnList[i].isRun == true)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        #endregion

        public float dudebufromvecs
        {
            get
            {
                // Uses only the first running entry with clearDu above 0 and ignores bei, so
                // clearDu 30 gives 0.3 and later entries are not added.
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].clearDu > 0 && mybdjnList[i].isRun == true)
                    {
                        return ((float)mybdjnList[i].clearDu) / 100;
                    }
                }
                return 0;
            }
        }


        /// <summary>
        /// 是否能再次复活
        /// </summary>
        public int iscanrelive
        {
            get
            {
                // Returns the raw ddzmyjaddHP of the first running entry while isrelive is false;
                // bei does not scale it.
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].ddzmyjaddHP > 0 && this.isrelive == false && mybdjnList[i].isRun == true)
                    {
                        return mybdjnList[i].ddzmyjaddHP;
                    }
                }
                return 0;
            }
        }

        public float syhpBL
        {
            get
            {

                // Multiplying allHp by 1f forces float division; with plain ints any nowHp below
                // allHp would give 0. For nowHp 30 and allHp 120 the result is 0.25. An allHp of 0
                // gives a float infinity or NaN, not an exception.
                return this.nowHp / (this.allHp * 1f);
            }
        }

        public int iszs//是否召尸
        {
            get
            {
                // Scans every non-null role in dyroleVOs that is not isTCZD, roleVO included, and
                // returns the bmmt of the first running entry found; null entries are skipped.
                for (int j = 0; j < dyroleVOs.Count; j++)
                {
                    if (dyroleVOs[j] != null && dyroleVOs[j].fightTempDataVO.isTCZD == false)
                    {
                        for (int i = 0; i < dyroleVOs[j].fightTempDataVO.mybdjnList.Count; i++)
                        {
                            if (dyroleVOs[j].fightTempDataVO.mybdjnList[i] != null && dyroleVOs[j].fightTempDataVO.mybdjnList[i].bmmt > 0 && dyroleVOs[j].fightTempDataVO.mybdjnList[i].isRun)
                            {
                                return dyroleVOs[j].fightTempDataVO.mybdjnList[i].bmmt;
                            }
                        }
                    }
                }

                return 0;
            }
        }


        public bool bjqc//是否有吸血的群体效果
        {
            get
            {
                // True when any entry has lxda above 0, whether or not it is running.
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].lxda > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public int isdr//抵挡
        {
            get
            {
                // Takes rd from the first entry with rd above 0, ignoring isRun and bei, and stops
                // there.
                int ceding = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].rd > 0)
                    {
                        ceding = mybdjnList[i].rd;
                        break;
                    }
                }
                return ceding;
            }
        }

        public float hp
        {
            get
            {
                // Multiplier starting at 1. addMaxHP 20 with bei 1.5 adds 0.3, and subSMSX 10 with
                // bei 1 then takes 0.1, giving 1.2. Nothing clamps the result, so large reductions
                // can push it to 0 or below.
                float number = 1;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].addMaxHP > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].addMaxHP) / 100 * mybdjnList[i].bei;
                    }
                    if (mybdjnList[i].subSMSX > 0 && mybdjnList[i].isRun == true)
                    {
                        number -= ((float)mybdjnList[i].subSMSX) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float mp
        {
            get
            {
                // Fixed at 1, the neutral value for a multiplier, so no passive changes it.
                return 1;
            }
        }

        public float jiyuan
        {
            get
            {
                // Fixed at 1, like mp.
                return 1;
            }
        }

        public float at
        {
            get
            {
                // Same pattern as hp: addGJ 10 at bei 2 and subGJ 5 at bei 1 give 1 + 0.2 - 0.05 =
                // 1.15.
                float number = 1;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].addGJ > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].addGJ) / 100 * mybdjnList[i].bei;
                    }
                    if (mybdjnList[i].subGJ > 0 && mybdjnList[i].isRun == true)
                    {
                        number -= ((float)mybdjnList[i].subGJ) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float bdaddGJ
        {
            get
            {
                // Returns mcmd / 100 from the first running entry only, ignoring bei; mcmd 25
                // gives 0.25.
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].mcmd > 0 && mybdjnList[i].isRun == true)
                    {
                        return ((float)mybdjnList[i].mcmd) / 100;
                    }
                }
                return 0;
            }
        }

        public float acc//命中率
        {
            get
            {
                // Starts at 1 and can only go down; subMZ 15 at bei 1 gives 0.85.
                float number = 1;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].subMZ > 0 && mybdjnList[i].isRun == true)
                    {
                        number -= ((float)mybdjnList[i].subMZ) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float wf
        {
            get
            {
                float number = 1;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Tests addWF != 0 rather than above 0, so a negative addWF lowers the
                    // multiplier: addWF -20 at bei 1 gives 0.8.
                    if (mybdjnList[i].addWF != 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].addWF) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float wfsz
        {
            get
            {
                // Flat amount, not a percentage: addGDWF is not divided by 100, so 50 at bei 2
                // adds 100.
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].addGDWF != 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].addGDWF) * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float mf
        {
            get
            {
                float number = 1;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].addMF != 0 && mybdjnList[i].isRun == true)
                    {
                        // Same as wf: negative addMF values are allowed and reduce the multiplier.
                        number += ((float)mybdjnList[i].addMF) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float mfsz
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Flat counterpart of mf, built like wfsz.
                    if (mybdjnList[i].addGDMF != 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].addGDMF) * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public int bj//暴击
        {
            get
            {
                // Adds crit chance per running addBJL entry. With lqzy above 0 the count of gjcshu
                // is capped at maxBDadd: addBJL 10 with gjcshu 5 and maxBDadd 3 adds 30, with
                // gjcshu 2 adds 20. Otherwise addBJL is multiplied by bei truncated to int, so bei
                // 1.5 counts as 1.
                int infor = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {

                    if (mybdjnList[i].addBJL > 0 && mybdjnList[i].isRun == true)
                    {

                        if (mybdjnList[i].lqzy > 0)
                        {

                            if ((roleVO.fightTempDataVO.gjcshu > mybdjnList[i].maxBDadd))
                            {
                                infor += (int)mybdjnList[i].addBJL * (int)mybdjnList[i].maxBDadd;
                            }
                            else
                            {
                                infor += (int)mybdjnList[i].addBJL * (int)roleVO.fightTempDataVO.gjcshu;
                            }
                        }
                        else
                        {
                            infor += (int)mybdjnList[i].addBJL * (int)mybdjnList[i].bei;
                        }

                    }
                    if (mybdjnList[i].dncgjbbj > 0 && mybdjnList[i].isRun == true)//每释放2次技能后触发1次必定暴击 
                    {
                        // Uses the entry's own roleVO counter; when it is nonzero and a multiple
                        // of dncgjbbj (4 with dncgjbbj 2) the running total is overwritten with
                        // 100. Entries later in the list can still add on top of that 100.
                        if (mybdjnList[i].roleVO.fightTempDataVO.gjcshu != 0 && mybdjnList[i].roleVO.fightTempDataVO.gjcshu % mybdjnList[i].dncgjbbj == 0)
                        {
                            infor = 100;
                        }
                    }
                }
                return infor;
            }
        }

        public float bjHurt//暴击伤害
        {
            get
            {
                // Starts at 1, and unlike at, addBJ is not divided by 100 before being scaled by
                // bei.
                float number = 1;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].addBJ > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].addBJ) * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public int kb//抗暴
        {
            get
            {
                int number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].addKb > 0 && mybdjnList[i].isRun == true)
                    {
                        // bei is truncated to int here, so bei 1.9 counts as 1 and bei 0.5 makes
                        // the entry add nothing.
                        number += mybdjnList[i].addKb * (int)mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float sb//伤爆
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].addSB > 0 && mybdjnList[i].isRun == true)
                    {
                        // With lqzy set, a bonus is added only when gjcshu exceeds maxBDadd, and
                        // then it is addSB / 100 * maxBDadd with bei ignored; at or below the cap
                        // nothing is added.
                        if (mybdjnList[i].lqzy > 0)
                        {
                            if (roleVO.fightTempDataVO.gjcshu > mybdjnList[i].maxBDadd)
                            {
                                number += (((float)mybdjnList[i].addSB) / 100) * mybdjnList[i].maxBDadd;
                            }

                        }
                        else
                        {
                            // Without lqzy the bonus grows with gjcshu: addSB 5, gjcshu 4 and bei
                            // 1 give 0.2.
                            number += (((float)mybdjnList[i].addSB) / 100) * roleVO.fightTempDataVO.gjcshu * mybdjnList[i].bei;
                        }
                    }
                }
                return number;
            }
        }

        public int rx//忍耐
        {
            get
            {
                int number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].addRx > 0 && mybdjnList[i].isRun == true)
                    {
                        if (mybdjnList[i].hpDY > 0)
                        {
                            // hpDY is a percentage threshold: with hpDY 50 the bonus applies only
                            // while HP is strictly below 50 percent.
                            if ((nowHp / (allHp * 1f) * 100 < mybdjnList[i].hpDY))
                            {
                                // Adding 0.5 before the int cast rounds to nearest for positive
                                // values: addRx 3 at bei 1.5 gives 4.5 + 0.5 = 5.
                                number += (int)(mybdjnList[i].addRx * mybdjnList[i].bei + 0.5f);
                            }
                        }
                        else
                        {
                            number += (int)(mybdjnList[i].addRx * mybdjnList[i].bei + 0.5f);
                        }

                    }
                }
                return number;
            }
        }


        public int xx//吸血
        {
            get
            {
                int number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Branches are tried in order jlandhp, hpDY, hpmorethan, otherwise
                    // unconditional, so an entry with both jlandhp and hpDY uses only jlandhp. bei
                    // is ignored in every branch.
                    if (mybdjnList[i].addXX > 0 && mybdjnList[i].isRun == true)
                    {
                        if (mybdjnList[i].jlandhp > 0)
                        {
                            // Lost HP percent divided by jlandhp with integer division: at 40 of
                            // 100 HP, 60 / 20 gives 3, so addXX is added three times. Each read
                            // also writes this multiple to the Unity log.
                            int num = ((int)((1 - nowHp / (allHp * 1f)) * 100) / mybdjnList[i].jlandhp);
                            Debug.Log("吸血倍数" + num);
                            number += (int)mybdjnList[i].addXX * num;
                        }
                        else if (mybdjnList[i].hpDY > 0)
                        {
                            if ((nowHp / (allHp * 1f) < (mybdjnList[i].hpDY / 100f)))
                            {
                                number += mybdjnList[i].addXX;
                            }
                        }
                        else if (mybdjnList[i].hpmorethan > 0)
                        {
                            // Strictly above: at exactly hpmorethan percent the bonus is not
                            // added.
                            if (nowHp / (allHp * 1f) * 100 > mybdjnList[i].hpmorethan)
                            {
                                number += mybdjnList[i].addXX;
                            }
                        }
                        else
                        {
                            number += mybdjnList[i].addXX;
                        }

                    }
                }
                return number;
            }
        }

        public int hf//回复
        {
            get
            {
                int number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].addHFXG > 0 && mybdjnList[i].isRun == true)
                    {
                        if (mybdjnList[i].hpDY > 0)
                        {
                            // Compares fractions, so hpDY 30 means HP below 0.3 of maximum; at
                            // full HP the conditional entries add nothing, temphf included.
                            if (nowHp / (allHp * 1f) < (mybdjnList[i].hpDY / 100f))
                            {
                                number += mybdjnList[i].addHFXG * (int)mybdjnList[i].bei + temphf;
                            }
                        }
                        else
                        {
                            number += mybdjnList[i].addHFXG * (int)mybdjnList[i].bei + temphf;
                        }

                    }
                }
                return number;
            }
        }



        public int js//集束
        {
            get
            {
                int number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].addJS > 0 && mybdjnList[i].isRun == true)
                    {
                        // Both addJS and bei are cast to int before multiplying.
                        number += (int)mybdjnList[i].addJS * (int)mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public int lj//连击
        {
            get
            {
                int number = templj;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].addLJ > 0 && mybdjnList[i].isRun == true)
                    {
                        if (mybdjnList[i].hpDY > 0)
                        {
                            // Same threshold forms as xx: below hpDY percent, or above hpmorethan
                            // percent, with hpDY checked first.
                            if ((this.nowHp / (this.allHp * 1f) * 100 < mybdjnList[i].hpDY))
                            {
                                number += (int)mybdjnList[i].addLJ * (int)mybdjnList[i].bei;
                            }
                        }
                        else if (mybdjnList[i].hpmorethan > 0)
                        {
                            if ((this.nowHp / (this.allHp * 1f) * 100 > mybdjnList[i].hpmorethan))
                            {
                                number += (int)mybdjnList[i].addLJ * (int)mybdjnList[i].bei;
                            }
                        }
                        else
                        {
                            number += (int)mybdjnList[i].addLJ * (int)mybdjnList[i].bei;
                        }

                    }
                    //增加命悬一线
                    if (mybdjnList[i].mwj > 0)
                    {
                        bool ism = false;
                        List<ItemVO> valueVOs = roleVO.getEquipList();
                        for (int j = 0; j < valueVOs.Count; j++)
                        {
                            if (valueVOs[j] != null && valueVOs[j].type == 202)
                            {
                                ism = true;
                                break;
                            }
                        }
                        if (ism)
                        {
                            number += mybdjnList[i].mwj;
                        }
                    }
                }

                return number;
            }
        }

        public int fj//反击
        {
            get
            {
                int number = 0;
                int max = 0;

                max = mybdjnList.Count;
                for (int i = 0; i < max; i++)
                {
                    // Adds raw chaoqi values from running entries, with no bei scaling.
                    if (mybdjnList[i].chaoqi > 0 && mybdjnList[i].isRun == true)
                    {
                        number += mybdjnList[i].chaoqi;
                    }
                }
                return number;
            }
        }

        public int fjNum//反击次数
        {
            get
            {
                int max = 0;

                max = mybdjnList.Count;
                for (int i = 0; i < max; i++)
                {
                    // Only values above 1 are returned; entries with fjNum 0 or 1 fall through to
                    // the default of 1, and the first qualifying entry wins.
                    if (mybdjnList[i].fjNum > 1 && mybdjnList[i].isRun == true)
                    {
                        return mybdjnList[i].fjNum;
                    }
                }
                return 1;
            }
        }

        public int coo//超出的
        {
            get
            {
                int number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].addxtgj > 0 && mybdjnList[i].isRun == true)
                    {
                        // Both addxtgj and bei are cast to int before multiplying, like js.
                        number += (int)mybdjnList[i].addxtgj * (int)mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float addTempSpeed//憎恶
        {
            get
            {
                // Fixed at 0, so it adds nothing wherever it is used.
                return 0;
            }
        }

        public float speed
        {
            get
            {
                float number = 1;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].addSpeed > 0 && mybdjnList[i].isRun == true)
                    {
                        if (mybdjnList[i].hpDY > 0)
                        {
                            // Here the bonus applies while hpDY is greater than the current HP
                            // percent, the same strict-below rule as rx.
                            if (mybdjnList[i].hpDY > this.nowHp / (this.allHp * 1f) * 100)
                            {
                                number += ((float)mybdjnList[i].addSpeed) / 100 * mybdjnList[i].bei;
                            }
                        }
                        else
                        {
                            number += ((float)mybdjnList[i].addSpeed) / 100 * mybdjnList[i].bei;
                        }
                    }
                    if (mybdjnList[i].subSpeed > 0 && mybdjnList[i].isRun == true)
                    {
                        number -= ((float)mybdjnList[i].subSpeed) / 100 * mybdjnList[i].bei;
                    }
                }
                // A result at or below 0 is only logged, not corrected: addSpeed 20 and subSpeed
                // 130 at bei 1 give -0.1 and that value is returned.
                if (number <= 0)
                {
                    UnityEngine.Debug.Log("速度数据异常:" + number);
                }
                return number;
            }
        }

        public int ft//分摊
        {
            get
            {
                int number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].ft > 0 && mybdjnList[i].isRun == true)
                    {
                        // bei is truncated to int before scaling, as in kb.
                        number += mybdjnList[i].ft * (int)mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public int jyzb//精英增幅
        {
            get
            {
                // Fixed at 0.
                return 0;
            }
        }

        public float hurtJm//间接减免
        {
            get
            {
                // hurtJm entries add and addSDHurt entries subtract, so the result can be
                // negative: hurtJm 20 and addSDHurt 30 at bei 1 give -0.1.
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].hurtJm > 0 && mybdjnList[i].isRun == true)
                    {
                        if (mybdjnList[i].hpDY > 0)
                        {
                            if (nowHp / (allHp * 1f) < ((mybdjnList[i].hpDY) / 100f))
                            {
                                number += ((float)mybdjnList[i].hurtJm) / 100 * mybdjnList[i].bei;
                            }
                        }
                        else
                        {
                            number += ((float)mybdjnList[i].hurtJm) / 100 * mybdjnList[i].bei;
                        }

                    }
                    if (mybdjnList[i].addSDHurt > 0 && mybdjnList[i].isRun == true)
                    {
                        number -= ((float)mybdjnList[i].addSDHurt) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float mytg//魔音贯耳
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum starting at 0: mytg 10 from two running entries at bei 1
                    // gives 0.2.
                    if (mybdjnList[i].mytg > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].mytg) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }
        public float mywg//无影腿(让技能命中率小于60%并且武力大于50000	:	初始技能攻击力+5%)
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same percentage pattern as mytg; the HP and hit conditions named in the
                    // field note are not checked here.
                    if (mybdjnList[i].mywg > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].mywg) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }
        public float fzsh//分摊伤害
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum scaled by bei, like mytg.
                    if (mybdjnList[i].fzsh > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].fzsh) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }


        public float duHurt//毒素
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // duHurt 5 at bei 3 gives 0.15.
                    if (mybdjnList[i].duHurt > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].duHurt) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public int lbsx//伤害类饼子(略略)
        {
            get
            {
                int number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].lbsx > 0 && mybdjnList[i].isRun == true)
                    {
                        // Raw sum with neither bei scaling nor division by 100.
                        number += (int)mybdjnList[i].lbsx;
                    }
                }
                return number;
            }
        }

        public float addFBWL//附加某个武力
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum scaled by bei, like mytg.
                    if (mybdjnList[i].addFBWL > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].addFBWL) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float addJian//剑速(血条低于所设置的值时：速度增幅)
        {
            get
            {
                // Multiplier starting at 1, unlike its neighbours: addJian 25 at bei 2 gives 1.5.
                // No HP check is made here, so every running entry counts.
                float number = 1;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].addJian > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].addJian) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float yjAddHurt//以攻攻击->普攻和技能伤害
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum starting at 0, scaled by bei.
                    if (mybdjnList[i].yjAddHurt > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].yjAddHurt) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float gftg//固防贯通
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum starting at 0, scaled by bei.
                    if (mybdjnList[i].gftg > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].gftg) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float xmAdd//腥锰
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum starting at 0, scaled by bei.
                    if (mybdjnList[i].xmAdd > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].xmAdd) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float subGJXX//缚影
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum starting at 0, scaled by bei.
                    if (mybdjnList[i].subGJXX > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].subGJXX) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float cdzb//充电增幅
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum starting at 0, scaled by bei.
                    if (mybdjnList[i].cdzb > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].cdzb) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float mjgf//澧睛
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum starting at 0, scaled by bei.
                    if (mybdjnList[i].mjgf > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].mjgf) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float ewshjs//美唯
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum starting at 0, scaled by bei.
                    if (mybdjnList[i].ewshjs > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].ewshjs) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public int chz//楚鋳
        {
            get
            {
                int number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Non-zero test, so negative addchz values reduce the total; bei is ignored.
                    if (mybdjnList[i].addchz != 0 && mybdjnList[i].isRun == true)
                    {
                        number += mybdjnList[i].addchz;
                    }
                }
                // fbjdchz scans equipment, so reading chz requires roleVO. When item 500012 has
                // isft set, roleVO.at is subtracted: addchz 10 minus an at of 4 gives 6.
                number -= this.fbjdchz;
                return number;
            }
        }

        public int gflj//攻防连接
        {
            get
            {
                // Fixed at 0, as are xtgflj, fs, hfsh and sjgj below.
                return 0;
            }
        }

        public int xtgflj//嗡音
        {
            get
            {
                return 0;
            }
        }

        public float fs
        {
            get
            {
                return 0;
            }
        }

        public float hfsh//悔婚伤害
        {
            get
            {
                return 0;
            }
        }


        public float sjgj//设计攻击
        {
            get
            {
                return 0;
            }
        }

        public float addSH//杀合
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Branches are jlandhp first, then xmpt, then plain; bei is ignored
                    // throughout.
                    if (mybdjnList[i].addSH > 0 && mybdjnList[i].isRun == true)
                    {
                        if (mybdjnList[i].jlandhp > 0)
                        {
                            // The ratio comes from roleVO.CurrentOrBaseSpeedBL(). At 0.5, lost
                            // percent 50 divided by jlandhp 10 gives 5, so addSH counts five
                            // times; at 1 or above nothing is added.
                            float bl = roleVO.CurrentOrBaseSpeedBL();
                            if (bl < 1f)
                            {
                                int nu = ((int)((1f - bl) * 100)) / mybdjnList[i].jlandhp;
                                number += nu * mybdjnList[i].addSH;
                            }
                        }
                        else
                        {
                            if (mybdjnList[i].xmpt > 0)
                            {
                                // Scales by this instance's gjcshu directly, unlike bj and sb,
                                // which go through roleVO.fightTempDataVO.
                                if (gjcshu > 0)
                                {
                                    number += gjcshu * mybdjnList[i].addSH;
                                }
                            }
                            else if (mybdjnList[i].hpDY <= 0)
                            {
                                number += mybdjnList[i].addSH;
                            }
                        }
                    }
                }
                return number;
            }
        }

        public float addGJSX//惦悳
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum starting at 0, scaled by bei.
                    if (mybdjnList[i].addGJSX > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].addGJSX) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float bufTime//buf持续时间
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum starting at 0, scaled by bei.
                    if (mybdjnList[i].bufTime > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].bufTime) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }


        public int addbuftime//buf持续时间
        {
            get
            {
                int number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i].addbufftime > 0 && mybdjnList[i].isRun == true)
                    {
                        // Whole units, not a percentage, rounded by adding 0.5: addbufftime 2 at
                        // bei 1.5 gives 3.5, cast to 3.
                        number += (int)(mybdjnList[i].addbufftime * mybdjnList[i].bei + 0.5f);
                    }
                }
                return number;
            }
        }

        public float flTime//反馈时间
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum starting at 0, scaled by bei.
                    if (mybdjnList[i].flTime > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].flTime) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float sddenemyhurt//伤的敌人
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum starting at 0, scaled by bei.
                    if (mybdjnList[i].sddenemyhurt > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].sddenemyhurt) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float subMaxHp//夺命
        {
            get
            {
                // Fixed at 0, as are subHp and mmhf below.
                return 0;
            }
        }

        public float subHp//减hp
        {
            get
            {
                return 0;
            }
        }

        public float mmhf//魔门恢复
        {
            get
            {
                return 0;
            }
        }

        public float maxHPHurt//Maxhp伤害
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum starting at 0, scaled by bei.
                    if (mybdjnList[i].maxHPHurt > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].maxHPHurt) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public float dqHPHurt//当前hp伤害
        {
            get
            {
                float number = 0;
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Percentage sum starting at 0, scaled by bei.
                    if (mybdjnList[i].dqHPHurt > 0 && mybdjnList[i].isRun == true)
                    {
                        number += ((float)mybdjnList[i].dqHPHurt) / 100 * mybdjnList[i].bei;
                    }
                }
                return number;
            }
        }

        public bool isSHMY//伤害免疫
        {
            get
            {
                // Fixed at false, as are isMYDebuf, isNotDeath, isStop and isStopGf below.
                return false;
            }
        }

        public bool isMYDebuf
        {
            get
            {
                return false;
            }
        }

        public bool isNotDeath//不死
        {
            get
            {
                return false;
            }
        }

        public bool isStop//晕眩
        {
            get
            {
                return false;
            }
        }

        public bool isStopGf//惊雷
        {
            get
            {
                return false;
            }
        }
        public bool isMYZD//不会被眩晕
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // True when any running entry has myzd above 0; bei is not checked.
                    if (mybdjnList[i].myzd > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isMYBD//免疫不动
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same test as isMYZD, on the mybd field.
                    if (mybdjnList[i].mybd > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isMYZM//免疫封
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Either field counts, so an entry with xsx also makes isMYSY true; isRun is
                    // still required.
                    if (mybdjnList[i].xsx > 0 || mybdjnList[i].myzm > 0)
                    {
                        if (mybdjnList[i].isRun == true)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        public bool isMYDH//免疫动画
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same test on the mydh field.
                    if (mybdjnList[i].mydh > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isMYSY//免疫神圣
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Tests xsx alone, the field isMYZM also accepts.
                    if (mybdjnList[i].xsx > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isMYFZ//免疫封制
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same test on the myfz field.
                    if (mybdjnList[i].myfz > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isFYGT//防御贯通
        {
            get
            {
                // Fixed at false, as are isFz, isGjFd and isWFSBBBJ below.
                return false;
            }
        }
        public bool isFz//封制
        {
            get
            {
                return false;
            }
        }

        public bool isGjFd//攻击返电
        {
            get
            {
                return false;
            }
        }

        public bool isWFSBBBJ//无法锁敌被暴击
        {
            get
            {
                return false;
            }
        }

        public bool isMYBUF
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // From here on the flag getters also skip null entries in mybdjnList, which
                    // the earlier getters do not check.
                    if (mybdjnList[i] != null && mybdjnList[i].noBuf > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isMYDEBUF
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i] != null && mybdjnList[i].noDebuf > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isNOBJ//免疫暴击
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the noBj field.
                    if (mybdjnList[i] != null && mybdjnList[i].noBj > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        public bool isNOZL
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the noZL field.
                    if (mybdjnList[i] != null && mybdjnList[i].noZL > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isBFDW//被反打无效
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the bfdw field.
                    if (mybdjnList[i] != null && mybdjnList[i].bfdw > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isZHMB//召唤命杯
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the zhmb field.
                    if (mybdjnList[i] != null && mybdjnList[i].zhmb > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isFYJS//反弹技伤
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the fyjs field.
                    if (mybdjnList[i] != null && mybdjnList[i].fyjs > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isNOGJGF//无效攻击和防御	:对手的普攻、技能无效
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the noGJGF field.
                    if (mybdjnList[i] != null && mybdjnList[i].noGJGF > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isYJ//引箭对没有反击和反打有效
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the yj field.
                    if (mybdjnList[i] != null && mybdjnList[i].yj > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isMYSH//免疫伤害
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the mysh field.
                    if (mybdjnList[i] != null && mybdjnList[i].mysh > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isNOJJ//无法技击
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the noJJ field.
                    if (mybdjnList[i] != null && mybdjnList[i].noJJ > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public buf getHDBuf()
        {
            // Returns null on every call, so any caller must handle a null buf.
            return null;
        }


        public bool isNOHD//无法获得buf
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Tests noHD; isNOBT below carries the same field note but tests noBT, so the
                    // two can differ.
                    if (mybdjnList[i] != null && mybdjnList[i].noHD > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isNOBT//无法获得buf
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i] != null && mybdjnList[i].noBT > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        public bool isNOCF//不可触发被动
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the noCF field.
                    if (mybdjnList[i] != null && mybdjnList[i].noCF > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        public bool isZSSH//种伤
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the zssh field.
                    if (mybdjnList[i] != null && mybdjnList[i].zssh > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        public bool isSJKS//刷技刻誓
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the sjks field.
                    if (mybdjnList[i] != null && mybdjnList[i].sjks > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        public bool isJZHJ//巨震护甲
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Tests the jzgj field.
                    if (mybdjnList[i] != null && mybdjnList[i].jzgj > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isBSCF//不受冲锋
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the bsCF field.
                    if (mybdjnList[i] != null && mybdjnList[i].bsCF > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool iswsRX//微施忍性
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i] != null && mybdjnList[i].mjx > 0 && mybdjnList[i].isRun == true)
                    {
                        // Strict comparison: when roleVO.rx equals currentRole.rx the result is
                        // false even with a running mjx entry.
                        if (currentRole != null && roleVO.rx > currentRole.rx)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        public bool isbMZ//不被免疫
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the bMZ field.
                    if (mybdjnList[i] != null && mybdjnList[i].bMZ > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isBLJ//不能被偷袭
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the blj field.
                    if (mybdjnList[i] != null && mybdjnList[i].blj > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isNOGF//免疫所有主动攻击类效果
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the noGF field.
                    if (mybdjnList[i] != null && mybdjnList[i].noGF > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool isRX0
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the rx0 field.
                    if (mybdjnList[i] != null && mybdjnList[i].rx0 > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool fdgj//对攻击免疫时也可伤害
        {
            get
            {
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    // Same null-safe test on the fdgj field.
                    if (mybdjnList[i] != null && mybdjnList[i].fdgj > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool gjcfdypg//攻击必定暴击
        {
            get
            {
                // Reading this getter has a side effect. When bjyc is 1 it is set to -1 before
                // returning true, so a second read returns true only if a passive also grants it.
                if (bjyc == 1)
                {
                    bjyc = -1;
                    return true;
                }
                for (int i = 0, max = mybdjnList.Count; i < max; i++)
                {
                    if (mybdjnList[i] != null && mybdjnList[i].gjcfdypg > 0 && mybdjnList[i].isRun == true)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        #region 副本
        public int fbft
        {
            get
            {
                // Equipment getters from here on call roleVO.getEquipList() on each read and match
                // items by fixed id.
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    if (valueVOs[j] != null && valueVOs[j].isft == true)
                    {
                        // The exclusive bounds admit ids 500005 to 500007. A matching item with
                        // isft set is consumed by clearing isft and nowTime, so a second read
                        // returns 0 unless another such item is still armed. Id 500006 yields 2
                        // and the others yield 1.
                        if (valueVOs[j].id > 500004 && valueVOs[j].id < 500008)
                        {
                            valueVOs[j].isft = false;
                            valueVOs[j].nowTime = 0;

                            if (valueVOs[j].id == 500006)
                            {
                                return 2;
                            }
                            else
                            {
                                return 1;
                            }


                        }
                    }
                }
                return 0;
            }
        }

        public bool fbmyhurt
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    // One-shot like fbft: the first read that finds item 500008 armed clears it
                    // and returns true.
                    if (valueVOs[j] != null && valueVOs[j].id == 500008 && valueVOs[j].isft == true)
                    {
                        valueVOs[j].isft = false;
                        valueVOs[j].nowTime = 0;
                        return true;
                    }
                }
                return false;
            }
        }

        public int fbsjzl
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    // Not consumed and isft not checked. The first of 500009 or 500011 in
                    // equipment order decides between 40 and 20, so having both gives whichever is
                    // listed first.
                    if (valueVOs[j] != null)
                    {
                        if (valueVOs[j].id == 500009)
                        {
                            return 40;
                        }
                        if (valueVOs[j].id == 500011)
                        {
                            return 20;
                        }
                    }
                }
                return 0;
            }
        }

        public int fbsish
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    // Presence check with no isft gate.
                    if (valueVOs[j] != null && valueVOs[j].id == 500010)
                    {
                        return 40;
                    }
                }
                return 0;
            }
        }

        public int fbjdchz
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    // Returns roleVO.at without clearing isft, so it keeps returning that value on
                    // every read, including each read of chz.
                    if (valueVOs[j] != null && valueVOs[j].id == 500012 && valueVOs[j].isft == true)
                    {
                        return roleVO.at;
                    }
                }
                return 0;
            }
        }

        public bool fballhurt
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    // Presence check on 500013; fballzl, fbsjhurt, fbfq and fbcjfq below follow
                    // the same form with their own ids.
                    if (valueVOs[j] != null && valueVOs[j].id == 500013)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool fballzl
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    if (valueVOs[j] != null && valueVOs[j].id == 500014)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool fbsjhurt
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    if (valueVOs[j] != null && valueVOs[j].id == 500015)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool fballtimehurt
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    // Inverse gate: true only while item 500016 is present and its isft is false.
                    if (valueVOs[j] != null && valueVOs[j].id == 500016 && valueVOs[j].isft == false)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool fbfq
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    if (valueVOs[j] != null && valueVOs[j].id == 500017)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool fbcjfq
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    if (valueVOs[j] != null && valueVOs[j].id == 500019)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public int fbgssyfs
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    // One-shot: consumes the armed item and returns roleVO.shenshi times 20, so
                    // shenshi 3 gives 60. The three getters that follow do the same with their own
                    // ids and a factor of 10.
                    if (valueVOs[j] != null && valueVOs[j].id == 500021 && valueVOs[j].isft == true)
                    {
                        valueVOs[j].isft = false;
                        valueVOs[j].nowTime = 0;
                        return roleVO.shenshi * 20;
                    }
                }
                return 0;
            }
        }

        public int fbgssyshs
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    if (valueVOs[j] != null && valueVOs[j].id == 500022 && valueVOs[j].isft == true)
                    {
                        valueVOs[j].isft = false;
                        valueVOs[j].nowTime = 0;
                        return roleVO.shenshi * 10;
                    }
                }
                return 0;
            }
        }

        public int fbgssyshsc
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    if (valueVOs[j] != null && valueVOs[j].id == 500023 && valueVOs[j].isft == true)
                    {
                        valueVOs[j].isft = false;
                        valueVOs[j].nowTime = 0;
                        return roleVO.shenshi * 10;
                    }
                }
                return 0;
            }
        }

        public int fbgssyshsf
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    if (valueVOs[j] != null && valueVOs[j].id == 500024 && valueVOs[j].isft == true)
                    {
                        valueVOs[j].isft = false;
                        valueVOs[j].nowTime = 0;
                        return roleVO.shenshi * 10;
                    }
                }
                return 0;
            }
        }

        public int fbhptxZhen
        {
            get
            {
                if (isTCZD == true)
                {
                    return 0;
                }
                // Fires only below 15 percent HP, and item 500025 allows three uses through its
                // number counter.
                if (nowHp / (allHp * 1f) < 0.15)
                {
                    List<ItemVO> valueVOs = roleVO.getEquipList();
                    float bl = (nowHp / (allHp * 1f));
                    RoleVO gos = roleVO;
                    for (int j = 0; j < valueVOs.Count; j++)
                    {
                        if (valueVOs[j] != null && valueVOs[j].id == 500025 && valueVOs[j].number < 3)
                        {
                            // Finds the role with the highest HP fraction above this combatant's.
                            // roleVO's own fraction equals bl and is not strictly greater, so it
                            // cannot replace gos.
                            for (int i = 0; i < dyroleVOs.Count; i++)
                            {
                                if (dyroleVOs[i] != null && dyroleVOs[i].fightTempDataVO.nowHp / (dyroleVOs[i].fightTempDataVO.allHp * 1f) > bl)
                                {
                                    bl = dyroleVOs[i].fightTempDataVO.nowHp / (dyroleVOs[i].fightTempDataVO.allHp * 1f);
                                    gos = dyroleVOs[i];
                                }
                            }
                            // The use is counted even when no higher role is found.
                            valueVOs[j].number++;
                            if (gos != roleVO)
                            {
                                // Returns the HP gain needed to match that fraction but leaves
                                // nowHp unchanged. allHp 1000, nowHp 100 and a role at 0.6 give
                                // 600 - 100 = 500.
                                return ((int)(bl * allHp + 0.5f) - nowHp);
                            }
                            else
                            {
                                // When no role is higher, bl still equals this combatant's own
                                // fraction, so nowHp is only re-rounded and 0 is returned.
                                nowHp = (int)(bl * allHp + 0.5f);
                                return 0;
                            }
                        }
                    }

                }
                return 0;
            }
        }

        public List<List<int>> fbhptxWei
        {
            get
            {
                if (isTCZD == true)
                {
                    return null;
                }
                // Each read writes allHp to the Unity log, even when no item matches.
                Debug.Log(allHp);
                if (nowHp / (allHp * 1f) < 0.15)
                {
                    List<ItemVO> valueVOs = roleVO.getEquipList();
                    float bl = (nowHp / (allHp * 1f));
                    float myBl = bl;
                    RoleVO gos = roleVO;
                    int myhurt = 0;
                    int enemyHurt = 0;
                    for (int j = 0; j < valueVOs.Count; j++)
                    {
                        // Needs item 500026 armed through isft; it is consumed even when no role
                        // has a higher fraction, and null is then returned.
                        if (valueVOs[j] != null && valueVOs[j].id == 500026 && valueVOs[j].isft == true)
                        {
                            for (int i = 0; i < dyroleVOs.Count; i++)
                            {
                                if (dyroleVOs[i] != null && dyroleVOs[i].fightTempDataVO.nowHp / (dyroleVOs[i].fightTempDataVO.allHp * 1f) > bl)
                                {
                                    bl = dyroleVOs[i].fightTempDataVO.nowHp / (dyroleVOs[i].fightTempDataVO.allHp * 1f);
                                    gos = dyroleVOs[i];
                                }
                            }
                            valueVOs[j].isft = false;
                            valueVOs[j].nowTime = 0;
                            if (gos != roleVO)
                            {
                                // Swaps HP fractions between the two roles. With this combatant at
                                // 100 of 1000 and the other at 1200 of 2000, myhurt is 600 - 100 =
                                // 500 and enemyHurt is 1200 - 0.1 * 2000 = 1000. Both are
                                // truncated, while the new nowHp values are rounded, so the two
                                // can differ by one.
                                myhurt = (int)(bl * allHp - nowHp);
                                enemyHurt = (int)(gos.fightTempDataVO.nowHp - myBl * gos.fightTempDataVO.allHp);
                                gos.fightTempDataVO.nowHp = (int)((myBl * gos.fightTempDataVO.allHp) + 0.5f);
                                nowHp = (int)(bl * allHp + 0.5f);
                                // Each inner list holds an amount followed by the ID of the
                                // combatant it applies to, this one first.
                                return new List<List<int>>() {
                                    new List<int>(){myhurt,this.ID},
                                    new List<int>(){enemyHurt,gos.fightTempDataVO.ID},
                                };


                            }
                            else
                            {
                                return null;
                            }
                        }
                    }

                }
                return null;

            }

        }

        public int fbhptxCan
        {
            get
            {
                if (isTCZD == true)
                {
                    return 0;
                }
                if (nowHp / (allHp * 1f) < 0.15)
                {
                    List<ItemVO> valueVOs = roleVO.getEquipList();
                    float bl = nowHp / (allHp * 1f);
                    RoleVO gos = roleVO;
                    for (int j = 0; j < valueVOs.Count; j++)
                    {
                        // Item 500027 allows a single use: number must be below 1 and is
                        // incremented before the comparison below, even when no higher role
                        // exists.
                        if (valueVOs[j] != null && valueVOs[j].id == 500027 && valueVOs[j].number < 1)
                        {
                            for (int i = 0; i < dyroleVOs.Count; i++)
                            {
                                if (dyroleVOs[i] != null && dyroleVOs[i].fightTempDataVO.nowHp / (dyroleVOs[i].fightTempDataVO.allHp * 1f) > bl)
                                {
                                    bl = dyroleVOs[i].fightTempDataVO.nowHp / (dyroleVOs[i].fightTempDataVO.allHp * 1f);
                                    gos = dyroleVOs[i];
                                }
                            }
                            valueVOs[j].number++;
                            if (gos != roleVO)
                            {
                                // Unlike fbhptxZhen, this writes the new nowHp itself and also
                                // returns the gain. At 100 of 1000 with a role at 0.4, it returns
                                // 300 and sets nowHp to 400.
                                int num = (int)(bl * allHp + 0.5f) - nowHp;
                                nowHp = (int)(bl * allHp + 0.5f);
                                return num;
                            }
                        }
                    }

                }
                return 0;
            }
        }

        public List<List<int>> fbhptxFang
        {
            get
            {
                // Has no isTCZD check and no isft or number gate, so it can fire on every read
                // while HP stays under 15 percent.
                if (nowHp / (allHp * 1f) < 0.15)
                {
                    List<ItemVO> valueVOs = roleVO.getEquipList();
                    float bl = nowHp / (allHp * 1f);
                    float myBl = bl;
                    RoleVO gos = roleVO;
                    int myhurt = 0;
                    int enemyHurt = 0;
                    for (int j = 0; j < valueVOs.Count; j++)
                    {
                        if (valueVOs[j] != null && valueVOs[j].id == 500028)
                        {
                            for (int i = 0; i < dyroleVOs.Count; i++)
                            {
                                if (dyroleVOs[i] != null && dyroleVOs[i].fightTempDataVO.nowHp / (dyroleVOs[i].fightTempDataVO.allHp * 1f) > bl)
                                {
                                    bl = dyroleVOs[i].fightTempDataVO.nowHp / (dyroleVOs[i].fightTempDataVO.allHp * 1f);
                                    gos = dyroleVOs[i];
                                }
                            }
                            if (gos != roleVO)
                            {
                                myhurt = (int)(bl * allHp - nowHp);
                                enemyHurt = (int)(gos.fightTempDataVO.nowHp - myBl * gos.fightTempDataVO.allHp);
                                // Only this combatant's nowHp is set; the other role's nowHp is
                                // left unchanged, and enemyHurt is only reported in the returned
                                // pair.
                                nowHp = (int)(bl * allHp + 0.5f);
                                return new List<List<int>>() {
                                    new List<int>(){myhurt,this.ID},
                                    new List<int>(){enemyHurt,gos.fightTempDataVO.ID},
                                };
                            }
                            else
                            {
                                return null;
                            }
                        }
                    }

                }
                return null;

            }

        }

        public bool fbqpnxzZhen
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    if (valueVOs[j] != null && valueVOs[j].id == 500029)
                    {
                        // number is incremented on every read before the comparison, so with
                        // number starting at 0 the first three reads return true and later reads
                        // false.
                        valueVOs[j].number++;
                        if (valueVOs[j].number > 3)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }

                    }
                }
                return false;
            }
        }

        public bool fbqpnxzWei
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    // Presence check on 500030; fbqpnxzCan, fbqpnxzFang, fbkljZhen and the later
                    // fbklj getters use the same form with their own ids.
                    if (valueVOs[j] != null && valueVOs[j].id == 500030)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool fbqpnxzCan
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    if (valueVOs[j] != null && valueVOs[j].id == 500031)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool fbqpnxzFang
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    if (valueVOs[j] != null && valueVOs[j].id == 500032)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool fbkljZhen
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    if (valueVOs[j] != null && valueVOs[j].id == 500037)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public void fbkljcs(int id)
        {
            List<ItemVO> valueVOs = roleVO.getEquipList();
            for (int j = 0; j < valueVOs.Count; j++)
            {
                // No break, so every equipped item with this id is incremented, not just the
                // first.
                if (valueVOs[j] != null && valueVOs[j].id == id)
                {
                    valueVOs[j].number++;
                }
            }
        }

        public bool fbsetenemy()
        {
            for (int i = 0; i < enemyVOs.Count; i++)
            {
                // Scans enemies' equipment, not this combatant's. The first enemy item 500038 with
                // number below 3 is incremented and true is returned, giving at most three true
                // results per such item.
                List<ItemVO> valueVOs = enemyVOs[i].getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    if (valueVOs[j] != null && valueVOs[j].id == 500038 && valueVOs[j].number < 3)
                    {
                        valueVOs[j].number++;
                        return true;
                    }
                }
            }
            return false;
        }

        public int fbcfcs(int id)
        {
            List<ItemVO> valueVOs = roleVO.getEquipList();
            for (int j = 0; j < valueVOs.Count; j++)
            {
                if (valueVOs[j] != null && valueVOs[j].id == id)
                {
                    // Returns the counter of the first matching item; -1 marks an item that is not
                    // equipped, distinct from a counter of 0.
                    return valueVOs[j].number;
                }
            }
            return -1;
        }

        public bool fbown(int id)
        {
            for (int i = 0; i < enemyVOs.Count; i++)
            {
                // Null enemy slots are skipped; the result is true when any enemy has an item with
                // this id equipped.
                if (enemyVOs[i] != null)
                {
                    List<ItemVO> valueVOs = enemyVOs[i].getEquipList();
                    for (int j = 0; j < valueVOs.Count; j++)
                    {
                        if (valueVOs[j] != null && valueVOs[j].id == id)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public bool fbkljWei
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    // Same id as fbsetenemy, but this checks this combatant's own equipment, not
                    // the enemies'.
                    if (valueVOs[j] != null && valueVOs[j].id == 500038)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool fbkljCan
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    if (valueVOs[j] != null && valueVOs[j].id == 500039)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool fbkljFang
        {
            get
            {
                List<ItemVO> valueVOs = roleVO.getEquipList();
                for (int j = 0; j < valueVOs.Count; j++)
                {
                    if (valueVOs[j] != null && valueVOs[j].id == 500040)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

    }
}
