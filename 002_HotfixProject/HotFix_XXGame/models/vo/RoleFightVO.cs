/*
 * Holds one role's combat state for a battle and works out its effective stats each time they are
 * read. The constructor copies base values from a RoleVO into underscore fields through the
 * property setters. Each getter then combines that base with the six AddOrSubData modifier sets,
 * the jyItemFightData offsets and, for at and speed, the TouData lists. bufData, debufData and
 * many status flags are derived from bufList and debufList by changeBufAndDebufData, so that
 * method must run after those lists change before the getters see the change. When fygt is set,
 * the getters leave out gtData.
 */
using System.Collections.Generic;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.models.vo
{
    public class RoleFightVO
    {
        public int POS;
        public GameObject obj;

        /// <summary>
        /// Effective speed is the base _speed scaled by the percent points from gtData, tfData,
        /// fbData and addOrSubData and truncated to int. The touSpeedList sum is then added and the
        /// beiTouSpeedList sum subtracted. Unlike most stats it ignores bufData and debufData,
        /// which feed changeSpeed instead. Example: _speed 100, gt 20, tf 10, addOrSub 5, fygt
        /// false: 100 * 135 / 100 = 135, and tou sums of 8 and 3 make it 140. With fygt the gt 20
        /// drops out, giving 115 + 8 - 3 = 120.
        /// </summary>
        public int speed
        {
            get
            {
                if (fygt)
                {
                    return (int)(_speed * ((100 + tfData.speed + fbData.speed + addOrSubData.speed) / 100f)) + touData(touSpeedList) - touData(beiTouSpeedList);
                }
                else
                {
                    return (int)(_speed * ((100 + gtData.speed + tfData.speed + fbData.speed + addOrSubData.speed) / 100f)) + touData(touSpeedList) - touData(beiTouSpeedList);
                }
            }
            set
            {
                _speed = value;
            }
        }
        /// <summary>
        /// The multiplier is built only from bufData.speed and debufData.speed, so buf 20 and debuf
        /// 30 give (100 + 20 - 30) / 100 = 0.9. It reaches zero when the debuf total exceeds the
        /// buf total by 100, and goes negative beyond that.
        /// </summary>
        public float changeSpeed
        {
            get
            {
                return (100 + bufData.speed - debufData.speed) / 100f;
            }
        }
        /// <summary>
        /// Percentage-scaled with bufData and debufData included, but with no jyItemFightData
        /// offset and no TouData terms. Example: _jiyuan 50, buf 10, debuf 30, rest 0: 50 * 80 /
        /// 100 = 40.
        /// </summary>
        public int jiyuan
        {
            get
            {
                if (fygt)
                {
                    return (int)(_jiyuan * ((100 + bufData.jiyuan - debufData.jiyuan + tfData.jiyuan + fbData.jiyuan + addOrSubData.jiyuan) / 100f));
                }
                else
                {
                    return (int)(_jiyuan * ((100 + bufData.jiyuan - debufData.jiyuan + gtData.jiyuan + tfData.jiyuan + fbData.jiyuan + addOrSubData.jiyuan) / 100f));
                }
            }
            set
            {
                _jiyuan = value;
            }
        }
        /// <summary>
        /// jyItemFightData.at is subtracted from the base before scaling. gtAddAt is added in both
        /// branches, so it still applies when fygt drops gtData.at. Example: _at 200, jy at 20, buf
        /// 10, gt 15, gtAddAt 5, rest 0: 180 * 130 / 100 = 234. The tou sums are applied after that
        /// truncation.
        /// </summary>
        public int at
        {
            get
            {
                if (fygt)
                {
                    return (int)((_at - jyItemFightData.at) * ((100 + bufData.at - debufData.at + gtAddAt + tfData.at + fbData.at + addOrSubData.at) / 100f)) + touData(touAtList) - touData(beiTouAtList);
                }
                else
                {
                    return (int)((_at - jyItemFightData.at) * ((100 + bufData.at - debufData.at + gtData.at + gtAddAt + tfData.at + fbData.at + addOrSubData.at) / 100f)) + touData(touAtList) - touData(beiTouAtList);
                }
            }
            set
            {
                _at = value;
            }
        }

        /// <summary>
        /// Sums num over the non-null entries, so an empty list gives 0. time is not read here, so
        /// each entry counts in full while it is in the list.
        /// </summary>
        private int touData(List<TouData> list)
        {
            int num = 0;
            for (int i = 0, len = list.Count; i < len; i++)
            {
                if (list[i] != null)
                {
                    num += list[i].num;
                }
            }
            return num;
        }

        /// <summary>
        /// Shares the shape of most scaled stats: (base minus the jyItemFightData value) times (100
        /// + buf - debuf + the other modifiers) / 100. The int cast truncates toward zero, so 7.9
        /// becomes 7 and -2.7 becomes -2.
        /// </summary>
        public int acc
        {
            get
            {
                if (fygt)
                {
                    return (int)((_acc - jyItemFightData.acc) * ((100 + bufData.acc - debufData.acc + tfData.acc + fbData.acc + addOrSubData.acc) / 100f));
                }
                else
                {
                    return (int)((_acc - jyItemFightData.acc) * ((100 + bufData.acc - debufData.acc + gtData.acc + tfData.acc + fbData.acc + addOrSubData.acc) / 100f));
                }
            }
            set
            {
                _acc = value;
            }
        }
        /// <summary>
        /// Outside fygt, gtData.gdwf is added to the base as a flat amount before the percentage is
        /// applied, so it is scaled too. Under fygt both gdwf and gtData.wf are dropped. Example:
        /// _wf 100, gdwf 20, gt wf 10, rest 0: 120 * 110 / 100 = 132.
        /// </summary>
        public int wf
        {
            get
            {
                if (fygt)
                {
                    return (int)((_wf - jyItemFightData.wf) * ((100 + bufData.wf - debufData.wf + tfData.wf + fbData.wf + addOrSubData.wf) / 100f));
                }
                else
                {
                    return (int)((_wf - jyItemFightData.wf + gtData.gdwf) * ((100 + bufData.wf - debufData.wf + gtData.wf + tfData.wf + fbData.wf + addOrSubData.wf) / 100f));
                }
            }
            set
            {
                _wf = value;
            }
        }
        /// <summary>
        /// Mirrors wf, with gtData.gdmf as the flat addition to the base.
        /// </summary>
        public int mf
        {
            get
            {
                if (fygt)
                {
                    return (int)((_mf - jyItemFightData.mf) * ((100 + bufData.mf - debufData.mf + tfData.mf + fbData.mf + addOrSubData.mf) / 100f));
                }
                else
                {
                    return (int)((_mf - jyItemFightData.mf + gtData.gdmf) * ((100 + bufData.mf - debufData.mf + gtData.mf + tfData.mf + fbData.mf + addOrSubData.mf) / 100f));
                }
            }
            set
            {
                _mf = value;
            }
        }
        /// <summary>
        /// Declared float, but the value is cast to int before it is returned, so fractions are
        /// lost: _bj 5.5 at a 100-point total returns 5. bjHurt, kb, rx, zx, hurtJm and addSH
        /// truncate the same way. The rebuild methods never fill bufData.bj or debufData.bj;
        /// positive addbj and subBj values go to bufAddBjgl and debufAddBjgl instead.
        /// </summary>
        public float bj
        {
            get
            {
                if (fygt)
                {
                    return (int)((_bj - jyItemFightData.bj) * ((100 + bufData.bj - debufData.bj + tfData.bj + fbData.bj + addOrSubData.bj) / 100f));
                }
                else
                {
                    return (int)((_bj - jyItemFightData.bj) * ((100 + bufData.bj - debufData.bj + gtData.bj + tfData.bj + fbData.bj + addOrSubData.bj) / 100f));
                }
            }
            set
            {
                _bj = value;
            }
        }
        public float bjHurt
        {
            get
            {
                if (fygt)
                {
                    return (int)((_bjHurt - jyItemFightData.bjHurt) * ((100 + bufData.bjHurt - debufData.bjHurt + tfData.bjHurt + fbData.bjHurt + addOrSubData.bjHurt) / 100f));
                }
                else
                {
                    return (int)((_bjHurt - jyItemFightData.bjHurt) * ((100 + bufData.bjHurt - debufData.bjHurt + gtData.bjHurt + tfData.bjHurt + fbData.bjHurt + addOrSubData.bjHurt) / 100f));
                }
            }
            set
            {
                _bjHurt = value;
            }
        }
        public float kb
        {
            get
            {
                if (fygt)
                {
                    return (int)((_kb - jyItemFightData.kb) * ((100 + bufData.kb - debufData.kb + tfData.kb + fbData.kb + addOrSubData.kb) / 100f));
                }
                else
                {
                    return (int)((_kb - jyItemFightData.kb) * ((100 + bufData.kb - debufData.kb + gtData.kb + tfData.kb + fbData.kb + addOrSubData.kb) / 100f));
                }
            }
            set
            {
                _kb = value;
            }
        }
        public int sb
        {
            get
            {
                if (fygt)
                {
                    return (int)((_sb - jyItemFightData.sb) * ((100 + bufData.sb - debufData.sb + tfData.sb + fbData.sb + addOrSubData.sb) / 100f));
                }
                else
                {
                    return (int)((_sb - jyItemFightData.sb) * ((100 + bufData.sb - debufData.sb + gtData.sb + tfData.sb + fbData.sb + addOrSubData.sb) / 100f));
                }
            }
            set
            {
                _sb = value;
            }
        }
        /// <summary>
        /// gt132rx is subtracted from the percent total in both branches. isNotRX forces 0 only
        /// when fygt is false; under fygt it has no effect.
        /// </summary>
        public float rx
        {
            get
            {
                if (fygt)
                {
                    return (int)((_rx - jyItemFightData.rx) * ((100 + bufData.rx - debufData.rx + tfData.rx + fbData.rx + addOrSubData.rx - gt132rx) / 100f));
                }
                else
                {
                    if (isNotRX)//不回复 直接返回0，面板属性显示不变
                    {
                        return 0;
                    }
                    else
                    {
                        return (int)((_rx - jyItemFightData.rx) * ((100 + bufData.rx - debufData.rx + gtData.rx + tfData.rx + fbData.rx + addOrSubData.rx - gt132rx) / 100f));
                    }
                }
            }
            set
            {
                _rx = value;
            }
        }
        public float zx
        {
            get
            {
                if (fygt)
                {
                    return (int)((_zx - jyItemFightData.zx) * ((100 + bufData.zx - debufData.zx + tfData.zx + fbData.zx + addOrSubData.zx) / 100f));
                }
                else
                {
                    return (int)((_zx - jyItemFightData.zx) * ((100 + bufData.zx - debufData.zx + gtData.zx + tfData.zx + fbData.zx + addOrSubData.zx) / 100f));
                }
            }
            set
            {
                _zx = value;
            }
        }
        /// <summary>
        /// Additive rather than scaled: the base minus the jyItemFightData value, plus the signed
        /// modifier sums, kept as float. hf, js, lj, fj and coo have the same shape. Example: _xx
        /// 5, jy 1, buf 3, debuf 2, gt 4, rest 0 gives 9, or 5 under fygt.
        /// </summary>
        public float xx
        {
            get
            {
                if (fygt)
                {
                    return _xx - jyItemFightData.xx + bufData.xx - debufData.xx + tfData.xx + fbData.xx + addOrSubData.xx;
                }
                else
                {
                    return _xx - jyItemFightData.xx + bufData.xx - debufData.xx + gtData.xx + tfData.xx + fbData.xx + addOrSubData.xx;
                }
            }
            set
            {
                _xx = value;
            }
        }
        public float hf
        {
            get
            {
                if (fygt)
                {
                    return _hf - jyItemFightData.hf + bufData.hf - debufData.hf + tfData.hf + fbData.hf + addOrSubData.hf;
                }
                else
                {
                    return _hf - jyItemFightData.hf + bufData.hf - debufData.hf + gtData.hf + tfData.hf + fbData.hf + addOrSubData.hf;
                }
            }
            set
            {
                _hf = value;
            }
        }
        public float js
        {
            get
            {
                if (fygt)
                {
                    return _js - jyItemFightData.js + bufData.js - debufData.js + tfData.js + fbData.js + addOrSubData.js;
                }
                else
                {
                    return _js - jyItemFightData.js + bufData.js - debufData.js + gtData.js + tfData.js + fbData.js + addOrSubData.js;
                }
            }
            set
            {
                _js = value;
            }
        }
        public float lj
        {
            get
            {
                if (fygt)
                {
                    return _lj - jyItemFightData.lj + bufData.lj - debufData.lj + tfData.lj + fbData.lj + addOrSubData.lj;
                }
                else
                {
                    return _lj - jyItemFightData.lj + bufData.lj - debufData.lj + gtData.lj + tfData.lj + fbData.lj + addOrSubData.lj;
                }
            }
            set
            {
                _lj = value;
            }
        }
        public float fj
        {
            get
            {
                if (fygt)
                {
                    return _fj - jyItemFightData.fj + bufData.fj - debufData.fj + tfData.fj + fbData.fj + addOrSubData.fj;
                }
                else
                {
                    return _fj - jyItemFightData.fj + bufData.fj - debufData.fj + gtData.fj + tfData.fj + fbData.fj + addOrSubData.fj;
                }
            }
            set
            {
                _fj = value;
            }
        }
        public float coo
        {
            get
            {
                if (fygt)
                {
                    return _coo - jyItemFightData.coo + bufData.coo - debufData.coo + tfData.coo + fbData.coo + addOrSubData.coo;
                }
                else
                {
                    return _coo - jyItemFightData.coo + bufData.coo - debufData.coo + gtData.coo + tfData.coo + fbData.coo + addOrSubData.coo;
                }
            }
            set
            {
                _coo = value;
            }
        }
        /// <summary>
        /// Additive like xx, but with no jyItemFightData term; xtgflj has the same shape.
        /// </summary>
        public float ft
        {
            get
            {
                if (fygt)
                {
                    return _ft + bufData.ft - debufData.ft + tfData.ft + fbData.ft + addOrSubData.ft;
                }
                else
                {
                    return _ft + bufData.ft - debufData.ft + gtData.ft + tfData.ft + fbData.ft + addOrSubData.ft;
                }
            }
            set
            {
                _ft = value;
            }
        }
        /// <summary>
        /// The base is reduced by jyItemFightData.subHurt, which has a different name from this
        /// stat. addSH likewise uses jyItemFightData.addHurt.
        /// </summary>
        public float hurtJm
        {
            get
            {
                if (fygt)
                {
                    return (int)((_hurtJm - jyItemFightData.subHurt) * ((100 + bufData.hurtJm - debufData.hurtJm + tfData.hurtJm + fbData.hurtJm + addOrSubData.hurtJm) / 100f));
                }
                else
                {
                    return (int)((_hurtJm - jyItemFightData.subHurt) * ((100 + bufData.hurtJm - debufData.hurtJm + gtData.hurtJm + tfData.hurtJm + fbData.hurtJm + addOrSubData.hurtJm) / 100f));
                }
            }
            set
            {
                _hurtJm = value;
            }
        }
        public float addSH
        {
            get
            {
                if (fygt)
                {
                    return (int)((_addSH - jyItemFightData.addHurt) * ((100 + bufData.addSH - debufData.addSH + tfData.addSH + fbData.addSH + addOrSubData.addSH) / 100f));
                }
                else
                {
                    return (int)((_addSH - jyItemFightData.addHurt) * ((100 + bufData.addSH - debufData.addSH + gtData.addSH + tfData.addSH + fbData.addSH + addOrSubData.addSH) / 100f));
                }
            }
            set
            {
                _addSH = value;
            }
        }
        public float xtgflj
        {
            get
            {
                if (fygt)
                {
                    return _xtgflj + bufData.xtgflj - debufData.xtgflj + tfData.xtgflj + fbData.xtgflj + addOrSubData.xtgflj;
                }
                else
                {
                    return _xtgflj + bufData.xtgflj - debufData.xtgflj + gtData.xtgflj + tfData.xtgflj + fbData.xtgflj + addOrSubData.xtgflj;
                }
            }
            set
            {
                _xtgflj = value;
            }
        }

        public int tipo;
        public int gengu;
        /// <summary>
        /// These are the raw base values the property setters write. Getters read them, so
        /// assigning a getter's result back through its setter would fold the current modifiers
        /// into the base.
        /// </summary>
        public int _speed;
        public int shenshi;
        public int _jiyuan;
        /// <summary>
        /// showHp and nowHp both start from roleVO.nowHp, and hp from roleVO.hp; nothing in this
        /// class changes them after construction.
        /// </summary>
        public int showHp;
        public int nowHp;
        public int hp;
        public int _at;
        public int _acc;
        public int _wf;
        public int _mf;
        public float _bj;
        public float _bjHurt;//爆伤
        public float _kb;
        public int _sb;
        public float _rx;
        public float _zx;
        public float _xx;
        public float _hf;
        public float _js;
        public float _lj;
        public float _fj;
        public float _coo;
        public float _ft;
        public float _hurtJm;//伤害减免
        public float _addSH;
        public float _xtgflj;
        public IGTFight iGTFight;

        public IGTFight iTFFight;

        public IGTFight iFBFight;

        /// <summary>
        /// Six modifier sets: percent points for the scaled stats and flat amounts for the additive
        /// ones. bufData and debufData are replaced with new objects on each rebuild, so references
        /// held to the old ones go stale. gtData, tfData and fbData are never reassigned in this
        /// class.
        /// </summary>
        public AddOrSubData bufData = new AddOrSubData();
        public AddOrSubData debufData = new AddOrSubData();
        public AddOrSubData gtData = new AddOrSubData();
        public AddOrSubData tfData = new AddOrSubData();
        public AddOrSubData fbData = new AddOrSubData();
        public AddOrSubData addOrSubData = new AddOrSubData();
        /// <summary>
        /// Reset to 0 on each buf rebuild, then raised by 5000 for every buf whose chz is above 0,
        /// so two such bufs give 10000.
        /// </summary>
        public int CFZ;

        public List<buf> bufList = new List<buf>();

        public List<debuf> debufList = new List<debuf>();
        /// <summary>
        /// isStop and isBT are recomputed on each rebuild, so values set directly last only until
        /// the next changeBufAndDebufData.
        /// </summary>
        public bool isStop;
        public bool isBT;
        public int[] CHZ = new int[4];
        public int hpFor3Miao;
        public int hpFor8Miao;
        public int hpFor5Miao;
        public int hpFor2Miao;
        public bool notdeath;
        public bool shmy;
        public int useSkillIndex;
        public float allCDTime = 1f;
        public float nowCDTime = 0.5f;
        public float showCDTime = 0.5f;
        public int addgflj;
        public int sjDebuf;

        //减速类debuf
        public float fs;

        public bool isStopGf;

        //自毁
        public bool myzd;

        public float cr;

        public int hfsh;

        /// <summary>
        /// Set by changeDebufData when any debuf has fygt above 0. While it is true, each stat
        /// getter leaves out its gtData terms, including gdwf and gdmf.
        /// </summary>
        public bool fygt;

        public bool isFz;

        public bool isGjFd;
        public int sjgj;

        public bool jyzb;
        public bool wfsb;
        public int useJY;

        public RoleVO mhsfRoleVO;

        /// <summary>
        /// Holds the offsets the getters subtract from base stats. Each debuf rebuild replaces it
        /// with a fresh FightDataVO, then takes it from the last debuf with jyzb above 0, so only
        /// one debuf's values apply at a time.
        /// </summary>
        private FightDataVO jyItemFightData = new FightDataVO();
        public bool isFB;

        public int mhHurtAddHp;
        public int debufAddBjgl;

        public bool isZH;

        public int zhTurnNum = 3;

        public RoleVO roleVO;

        public int gtAddBjgl;
        public int bufAddBjgl;
        public bool isNotDefbufAndBj;
        public bool isNotDefOnce;

        public int GTCFZ;
        public bool isNotSYAndZM;

        public bool isNotSubSpeedAndZD;

        public SubHpDataVO subHpDataVO;

        public bool isZSBMZ;
        public bool isNotSubSpeedAndFZ;

        public GodSeed godSeeds = new GodSeed();
        public bool isFirendBJCoo;
        public bool isRXJS;
        public bool isNotZMAndDH;
        /// <summary>
        /// Added to the at percent total in both branches, unlike gtData.at, which fygt removes.
        /// </summary>
        public int gtAddAt;
        public int gtAddRx;
        public int atNum;
        public int addAtNum;

        public int godSeedsNum;
        public bool gtsjgj;
        public int yjNum;
        public int gt53YJNum;
        /// <summary>
        /// 生命低于50%   50%-1%
        /// </summary>
        public float atDown;
        /// <summary>
        /// 生命高于50%  50%-1%
        /// </summary>
        public float atUp;
        public bool isDownDef;
        public int gtfjNum;
        public int addBufTime;
        public bool isDTToQT;
        public bool isQTToDT;
        public bool isNotAtSkill;
        public bool isNotDeathAddHP;
        public int deathAddHp;
        public bool isXYYS;
        public bool isMYZD;
        public int addZDHurt;
        /// <summary>
        /// 1 是物防低的，0是物防高的
        /// </summary>
        public bool yjlx;
        public bool isMustBJ;
        public bool isNotCF;
        public bool isMustMZ;
        public bool isNotSkill;
        /// <summary>
        /// Read only by the rx getter, and only when fygt is false.
        /// </summary>
        public bool isNotRX;
        public int elAddHD;
        /// <summary>
        /// Subtracted from the rx percent total whatever the value of fygt.
        /// </summary>
        public int gt132rx;
        public bool gt132dgtoqg;

        public skill touSkill;
        public int addDuTurn;

        public float fsSubNum = 1;
        public float duClear = 0.5f;

        /// <summary>
        /// Flat amounts added after truncation: touAtList and touSpeedList add their num sums to at
        /// and speed, and the beiTou lists subtract theirs. Null entries are skipped.
        /// </summary>
        public List<TouData> touAtList = new List<TouData>();
        public List<TouData> touSpeedList = new List<TouData>();
        public List<TouData> beiTouAtList = new List<TouData>();
        public List<TouData> beiTouSpeedList = new List<TouData>();

        public int touSkillIndex = -1;
        public int touSkillIn = -1;
        public int xtgfljNum = 1;

        public bool fjAll;
        public bool isNotMHAndFM;
        public bool isTFMZZD;
        public bool isTFMustBJ;

        public bool isMustFJ;

        public bool isRelife;
        public bool isRelifeShow;

        public bool isGXHurt;
        public bool isGXAddHp;

        /// <summary>
        /// Copies base stats from roleVO through the setters, so no modifier is baked in; a null
        /// roleVO throws as soon as its fields are read. Flags, lists, bufData and debufData keep
        /// their field initializers until changeBufAndDebufData runs.
        /// </summary>
        public RoleFightVO(RoleVO roleVO, AddOrSubData addOrSubData = null)
        {
            this.roleVO = roleVO;

            // A null argument, the default, gets its own empty instance. A non-null one is kept by
            // reference, so later changes its owner makes to that object change this role's stats
            // too.
            if (addOrSubData != null)
            {
                this.addOrSubData = addOrSubData;
            }
            else
            {
                this.addOrSubData = new AddOrSubData();
            }
            tipo = roleVO.tipo;
            gengu = roleVO.gengu;
            // This goes through the setter, so only _speed is stored. Reading speed right after
            // construction already applies gtData, tfData, fbData and addOrSubData.
            speed = roleVO.speed;
            shenshi = roleVO.shenshi;
            jiyuan = roleVO.jiyuan;
            hp = roleVO.hp;
            nowHp = roleVO.nowHp;
            showHp = roleVO.nowHp;
            at = roleVO.at;
            acc = roleVO.acc;
            wf = roleVO.wf;
            mf = roleVO.mf;
            bj = roleVO.bj;
            bjHurt = roleVO.bjHurt;
            kb = roleVO.kb;
            sb = roleVO.sb;
            rx = roleVO.rx;
            zx = roleVO.zx;
            xx = roleVO.xx;
            hf = roleVO.hf;
            js = roleVO.js;
            lj = roleVO.lj;
            fj = roleVO.fj;
            coo = roleVO.coo;
            ft = roleVO.ft;
            hurtJm = roleVO.hurtJm;
            addSH = roleVO.addSH;
            xtgflj = roleVO.xtgflj;
            atNum = 0;
        }

        /// <summary>
        /// Call this after editing bufList or debufList. The two halves write separate fields and
        /// neither reads what the other writes, so their order does not change the result.
        /// </summary>
        public void changeBufAndDebufData()
        {
            changeBufData();
            changeDebufData();
        }

        /// <summary>
        /// Resets the buf-derived fields, then walks bufList once and adds each entry into a fresh
        /// bufData. Only speed, at, acc, wf, mf, sb, rx, xx, hf, lj, ft and xtgflj of bufData are
        /// filled; the rest stay 0.
        /// </summary>
        void changeBufData()
        {
            // Every derived field is cleared first, so an empty bufList leaves them all at zero or
            // false.
            CFZ = 0;
            isBT = false;
            notdeath = false;
            shmy = false;
            addgflj = 0;
            sjDebuf = 0;
            bufAddBjgl = 0;
            //暴击类buf 独立计算
            bufData = new AddOrSubData();
            // Null entries are skipped. Each if/else pair below runs the same addition in both
            // branches, so bufs stack as a plain sum: two bufs with addgj 20 give bufData.at 40.
            for (int i = 0, len = bufList.Count; i < len; i++)
            {
                if (bufList[i] != null)
                {
                    if (bufList[i].chz > 0)
                    {
                        CFZ += 5000;//自动暴击   无提示可让叠加
                    }
                    if (bufList[i].mydebuf > 0)
                    {
                        isBT = true;//不死 暂时不叠加
                    }
                    //速度
                    if (bufData.speed == 0) { bufData.speed += bufList[i].addspeed; } else { bufData.speed += bufList[i].addspeed; }
                    //攻击力
                    if (bufData.at == 0) { bufData.at += bufList[i].addgj; } else { bufData.at += bufList[i].addgj; }
                    //命中
                    if (bufData.acc == 0) { bufData.acc += bufList[i].addmz; } else { bufData.acc += bufList[i].addmz; }
                    //物防
                    if (bufData.wf == 0) { bufData.wf += bufList[i].addwf; } else { bufData.wf += bufList[i].addwf; }
                    //魔防
                    if (bufData.mf == 0) { bufData.mf += bufList[i].addmf; } else { bufData.mf += bufList[i].addmf; }
                    //暴击
                    if (bufList[i].addbj > 0)
                    {
                        // Only positive addbj values are summed, and they go into bufAddBjgl, so
                        // the bj getter never sees them; negative values are dropped.
                        bufAddBjgl += bufList[i].addbj;
                    }
                    //闪避值
                    if (bufData.sb == 0) { bufData.sb += bufList[i].addsb; } else { bufData.sb += bufList[i].addsb; }
                    //恢复
                    if (bufData.rx == 0) { bufData.rx += bufList[i].addrx; } else { bufData.rx += bufList[i].addrx; }
                    //吸血
                    if (bufData.xx == 0) { bufData.xx += bufList[i].xx; } else { bufData.xx += bufList[i].xx; }
                    //治疗提升
                    if (bufData.hf == 0) { bufData.hf += bufList[i].zl; } else { bufData.hf += bufList[i].zl; }

                    //鹿角
                    if (bufData.lj == 0) { bufData.lj += bufList[i].addlj; } else { bufData.lj += bufList[i].addlj; }

                    //抵挡buf
                    if (bufData.ft == 0) { bufData.ft += bufList[i].ft; } else { bufData.ft += bufList[i].ft; }
                    //心眼攻防
                    if (bufData.xtgflj == 0) { bufData.xtgflj += bufList[i].gffj; } else { bufData.xtgflj += bufList[i].gffj; }
                    // notdeath and shmy become true if any buf sets them, and stay true for the
                    // rest of the loop.
                    if (bufList[i].notdeath > 0)
                    {
                        notdeath = true;
                    }
                    if (bufList[i].shmy > 0)
                    {
                        shmy = true;
                    }

                    // A plain running sum; both branches add the same amount.
                    if (addgflj == 0) { addgflj += bufList[i].addgflj; } else { addgflj += bufList[i].addgflj; }

                    if (bufList[i].ggsf > 0)
                    {

                        // ggsf is multiplied by gengu and added to both the wf and mf percent
                        // points. Example: ggsf 2 and gengu 30 add 60 to each, so a _wf base of
                        // 100 with nothing else reads 160.
                        bufData.wf += bufList[i].ggsf * gengu;
                        bufData.mf += bufList[i].ggsf * gengu;
                        
                    
                    }

                    // The last positive value in list order wins; the values are not summed.
                    if (bufList[i].sjDebuf > 0)
                    {
                        sjDebuf = bufList[i].sjDebuf;
                    }

                }
            }
        }

        /// <summary>
        /// Resets the debuf-derived fields, then rebuilds debufData and the status flags from
        /// debufList. Numeric stats stack with diminishing returns. While the running total is 0,
        /// an entry adds its full value; otherwise it adds value * (1 - value / 100), truncated to
        /// int. The reduction uses the entry's own value, not the total.
        /// </summary>
        void changeDebufData()
        {
            // Cleared before the loop so that flags from removed debufs do not linger.
            isStop = false;
            fs = 0;
            isStopGf = false;
            myzd = false;
            cr = 0;
            hfsh = 0;
            fygt = false;
            isFz = false;
            isGjFd = false;
            sjgj = 0;
            jyzb = false;
            wfsb = false;
            useJY = 0;
            // Replaced so that offsets from a removed jyzb debuf do not remain in the getters.
            jyItemFightData = new FightDataVO();
            isFB = false;

            mhHurtAddHp = 0;
            mhsfRoleVO = null;
        
            debufAddBjgl = 0;
            //暴击类debuf 独立计算
            debufData = new AddOrSubData();
            // Null entries are skipped, and every other entry is folded into the totals in list
            // order.
            for (int i = 0, len = debufList.Count; i < len; i++)
            {
                if (debufList[i] != null)
                {
                    // Example: subSpeed 30 then 30 gives 30 + (int)(30 * 0.7) = 51. With 50 then
                    // 20 it is 50 + 16 = 66, while 20 then 50 gives 20 + 25 = 45. A later entry of
                    // 100 adds nothing, and a later entry above 100 subtracts.
                    if (debufData.speed == 0)
                    {
                        debufData.speed += debufList[i].subSpeed;
                    }
                    else
                    {
                        debufData.speed += (int)(debufList[i].subSpeed * (1 - debufList[i].subSpeed / 100f));
                    }
                    //集元
                    if (debufData.jiyuan == 0)
                    {
                        debufData.jiyuan += debufList[i].jdjy;
                    }
                    else
                    {
                        debufData.jiyuan += (int)(debufList[i].jdjy * (1 - debufList[i].jdjy / 100f));
                    }

                    //攻击力
                    if (debufData.at == 0)
                    {
                        debufData.at += debufList[i].subGj;
                    }
                    else
                    {
                        debufData.at += (int)(debufList[i].subGj * (1 - debufList[i].subGj / 100f));
                    }
                    //命中
                    if (debufData.acc == 0)
                    {
                        debufData.acc += debufList[i].subMz;
                    }
                    else
                    {
                        debufData.acc += (int)(debufList[i].subMz * (1 - debufList[i].subMz / 100f));
                    }
                    //物防
                    if (debufData.wf == 0)
                    {
                        debufData.wf += debufList[i].subWf;
                    }
                    else
                    {
                        debufData.wf += (int)(debufList[i].subWf * (1 - debufList[i].subWf / 100f));
                    }
                    //魔防
                    if (debufData.mf == 0)
                    {
                        debufData.mf += debufList[i].subMf;
                    }
                    else
                    {
                        debufData.mf += (int)(debufList[i].subMf * (1 - debufList[i].subMf / 100f));
                    }

                    //暴击
                    if (debufList[i].subBj > 0)
                    {
                        // As on the buf side, positive subBj is summed linearly into debufAddBjgl
                        // without the diminishing rule.
                        debufAddBjgl += debufList[i].subBj;
                    }

                    //闪避值
                    if (debufData.sb == 0)
                    {
                        debufData.sb += debufList[i].subSb;
                    }
                    else
                    {
                        debufData.sb += (int)(debufList[i].subSb * (1 - debufList[i].subSb / 100f));
                    }

                    //恢复
                    if (debufData.rx == 0)
                    {
                        debufData.rx += debufList[i].subRx;
                    }
                    else
                    {
                        debufData.rx += (int)(debufList[i].subRx * (1 - debufList[i].subRx / 100f));
                    }

                    //治疗效果
                    if (debufData.hf == 0)
                    {
                        debufData.hf += debufList[i].subZl;
                    }
                    else
                    {
                        debufData.hf += (int)(debufList[i].subZl * (1 - debufList[i].subZl / 100f));
                    }

                    //眩晕
                    if (debufList[i].isStop > 0)
                    {
                        isStop = true;
                    }

                    // fs is a float but uses the same diminishing rule, and each later increment
                    // is still truncated to int: 12.5 then 12.5 gives 12.5 + 10 = 22.5.
                    if (fs == 0)
                    {
                        fs += debufList[i].fs;
                    }
                    else
                    {
                        fs += (int)(debufList[i].fs * (1 - debufList[i].fs / 100f));
                    }

                    if (debufList[i].isStopGf > 0)
                    {
                        isStopGf = true;
                    }

                    if (debufList[i].myzd > 0)
                    {
                        myzd = true;
                    }

                    // hfsh stacks with the same diminishing rule as the stats above.
                    if (hfsh == 0)
                    {
                        hfsh += debufList[i].hfsh;
                    }
                    else
                    {
                        hfsh += (int)(debufList[i].hfsh * (1 - debufList[i].hfsh / 100f));
                    }
                    if (debufList[i].fygt > 0)
                    {
                        fygt = true;
                    }

                    if (debufList[i].isFz > 0)
                    {
                        isFz = true;
                    }
                    if (debufList[i].isGjFd > 0)
                    {
                        isGjFd = true;
                    }
                    // sjgj takes the last positive value in list order; it is not summed.
                    if (debufList[i].sjgj > 0) { sjgj = debufList[i].sjgj; }
                    if (debufList[i].wfsb > 0)
                    {
                        wfsb = true;
                    }

                    // useJY stacks with the same diminishing rule.
                    if (useJY == 0)
                    {
                        useJY += debufList[i].useJY;
                    }
                    else
                    {
                        useJY += (int)(debufList[i].useJY * (1 - debufList[i].useJY / 100f));
                    }

                    // A later jyzb debuf overwrites the jyItemFightData and isFB taken from an
                    // earlier one, while jyzb itself just stays true.
                    if (debufList[i].jyzb > 0)
                    {
                        jyzb = true;
                        jyItemFightData = debufList[i].jyItemFightData;
                        isFB = debufList[i].isFB;
                    }
                    // mhHurtAddHp sums across debufs, but mhsfRoleVO keeps only the sfRoleVO of
                    // the last debuf that contributes.
                    if (debufList[i].mhHurtAddHp > 0)
                    {
                        mhHurtAddHp += debufList[i].mhHurtAddHp;
                        mhsfRoleVO = debufList[i].sfRoleVO;
                    }

                }
            }
        }

    }

    /// <summary>
    /// A set of per-stat modifiers. In RoleFightVO's getters most fields act as percent points
    /// added to 100, while xx, hf, js, lj, fj, coo, ft and xtgflj are added as flat amounts. gdwf
    /// and gdmf are added to the wf and mf bases. A new instance has every field at 0, which leaves
    /// stats unchanged.
    /// </summary>
    public class AddOrSubData
    {
        public int speed;

        public int jiyuan;

        public int at;

        public int acc;

        public int wf;

        public int mf;

        /// <summary>
        /// Read only from gtData, and only when fygt is false.
        /// </summary>
        public int gdwf;

        public int gdmf;

        public float bj;

        public float bjHurt;//爆伤

        public float kb;

        public int sb;

        public float rx;

        public int zx;

        public float xx;

        public float hf;

        public float js;

        public float lj;

        public float fj;

        public float coo;

        public float ft;

        public float hurtJm;//伤害减免

        public int addSH;

        public float xtgflj;
    }

    /// <summary>
    /// Holds two flags and its own debuf list. Each RoleFightVO creates one, and its list is
    /// separate from the role's debufList, so changeDebufData does not read it.
    /// </summary>
    public class GodSeed
    {
        public bool isBJ;
        public bool isLJ;
        public List<debuf> debufList = new List<debuf>();
    }


    /// <summary>
    /// Holds one flat contribution in a tou list; num is the value touData sums.
    /// </summary>
    public class TouData
    {
        public int num;

        public float time = 5;
    }
}
