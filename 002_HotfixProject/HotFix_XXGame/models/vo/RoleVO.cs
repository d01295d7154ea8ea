/*
 * Holds the persistent data of one role or monster and works out its combat stats each time they
 * are read. Most setters pass through DetailChange or BriefChange. These return the new value and,
 * when it differs and DBId is not blank, dispatch a detail or brief save event that carries DBId.
 * The stat getters combine baseRoleDataVO, the mon_ fields, the items in equipList (scaled by
 * addequip and tfBLadd), bonuses summed from learnGtList by reflection, and talent multipliers
 * chosen by tfid; several also read models and services from MVCSBaseData. equipList is only
 * current after initFightEquip, which initFightData calls before it rebuilds roleFightVO and its
 * GT, TF and FB parts. AnalyzeData turns raw config values and grow tables into min/max
 * BaseRoleDataVO ranges.
 */
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace HotFix_XXGame.models.vo
{
	/**npc ,role对应的数据 */
	public class RoleVO : IAnalyzeData
    {
		/// <summary>
		/// Save key for this role. A blank DBId stops every save event from DetailChange and
		/// BriefChange, and makes initFightEquip leave equipList empty.
		/// </summary>
		public String DBId { get; set; } = "";

		private String _name = "";
		/// <summary>
		/// Two percentages read by AnalyzeData: index 0 scales the raw config stats into
		/// minBaseRoleDataVO and index 1 into maxBaseRoleDataVO. It must hold at least two entries
		/// before AnalyzeData runs.
		/// </summary>
		public int[] base_random;
		/// <summary>
		/// The raw underscore stat fields below are the unscaled config values that AnalyzeData
		/// multiplies by base_random. _zizhi also backs the zizhi property, so setting zizhi goes
		/// through DetailChange, while writing the field directly raises no save event.
		/// </summary>
		public int _zizhi = 1;
		public int _tipo;
		public int _gengu;
		public int _speed;
		public int _shenshi;
		public int _jiyuan;
		public int _meili;
		public int _gjg;
		public int _yaoyuan;
		public int _casting;
		public int _alchemy;
		private int _defultOption = 1;

		/// <summary>
		/// The live base stats that the tipo, gengu, speed, shenshi, jiyuan and crafting getters
		/// start from; restRoleData replaces the whole object with a freshly rolled one.
		/// </summary>
		public BaseRoleDataVO baseRoleDataVO = new BaseRoleDataVO();
		public FightTempDataVO fightTempDataVO = new FightTempDataVO();

		/// <summary>
		/// Filled by AnalyzeData as the lower and upper bounds of the base stats, each raw value
		/// scaled by base_random[0] or base_random[1].
		/// </summary>
		public BaseRoleDataVO minBaseRoleDataVO = new BaseRoleDataVO();
		public BaseRoleDataVO maxBaseRoleDataVO = new BaseRoleDataVO();

		/// <summary>
		/// Ten entries each, built by AnalyzeData from the matching *_grow and *_dj_grow tables; in
		/// the DJ arrays only indices 0 to 8 are copied, so index 9 keeps a default BaseRoleDataVO.
		/// </summary>
		public BaseRoleDataVO[] minGrowRoleDataVOArr;
		public BaseRoleDataVO[] maxGrowRoleDataVOArr;
		public BaseRoleDataVO[] minDJGrowRoleDataVOArr;
		public BaseRoleDataVO[] maxDJGrowRoleDataVOArr;

		/// <summary>
		/// Per-stat tables, each row a [min, max] pair. AnalyzeData reads rows 0 to 9 of each
		/// *_grow table and rows 0 to 8 of each *_dj_grow table, so they must be at least that
		/// long.
		/// </summary>
		public int[][] tipo_grow;
		public int[][] tipo_dj_grow;
		public int[][] gengu_grow;
		public int[][] gengu_dj_grow;
		public int[][] speed_grow;
		public int[][] speed_dj_grow;
		public int[][] shenshi_grow;
		public int[][] shenshi_dj_grow;
		public int[][] jiyuan_grow;
		public int[][] jiyuan_dj_grow;
		public int[][] meili_grow;
		public int[][] meili_dj_grow;
		public int[][] gjg_grow;
		public int[][] gjg_dj_grow;
		public int[][] yaoyuan_grow;
		public int[][] yaoyuan_dj_grow;
		public int[][] casting_grow;
		public int[][] casting_dj_grow;
		public int[][] alchemy_grow;
		public int[][] alchemy_dj_grow;

		public int roleId;
		/// <summary>
		/// Marked as the primary key, so the roleDataId setter also drives the save events through
		/// DetailChange.
		/// </summary>
		[PrimaryKey]
		public int _roleDataId;
		public int moneyType;
		public int money;
		public int _height;

		public bool isFight;
		public int sortWeight;
		public float picHeight;
		public bool isShouJiAct;

		/// <summary>
		/// Unlike the bare fields above, setting this and the properties below through their
		/// setters raises a save event when the value changes.
		/// </summary>
		public int roleDataId
		{
			get { return _roleDataId; }
			set { _roleDataId = DetailChange(_roleDataId, value); }
		}

		public String name
		{
			get { return _name; }
			set { _name = DetailChange(_name, value); }
		}

		private int _sex;
		public int sex
		{
			get { return _sex; }
			set { _sex = DetailChange(_sex, value); }
		}

		private String _pic;
		public String pic
		{
			get { return _pic; }
			set { _pic = DetailChange(_pic, value); }
		}

		private int _tfid;
		public int tfid
		{
			get { return _tfid; }
			set { _tfid = DetailChange(_tfid, value); }

        }

		public int zizhi
		{
			get { return _zizhi; }
			set { _zizhi = DetailChange(_zizhi, value); }
		}

		/// <summary>
		/// Returns one code in a fixed order of checks, so the first match wins: zizhi below 3
		/// always gives 0, then jiyuan of 65 or more gives 2, and only after that does roleDataId
		/// choose 3, 4 or 5. For example, zizhi 4, jiyuan 70 and roleDataId 4 give 2, not 3.
		/// </summary>
		public int jmsht
		{
			get
			{
				// zizhi is read through its property, which is the same value as _zizhi.
				if (zizhi < 3) return 0;
				// jiyuan is the full computed stat (base, equipment, gt bonus and talent), so this
				// check walks the equipment list each time jmsht is read.
				if (jiyuan >= 65) return 2;
				if (roleDataId == 4 || roleDataId == 6 || roleDataId == 10) return 3;
				if (roleDataId == 5 || roleDataId == 7 || roleDataId == 9) return 4;
				if (roleDataId == 3 || roleDataId == 8) return 5;
				return 0;
			}
		}
		/// <summary>
		/// Unlike jmsht, this ignores zizhi and collects every code that matches. roleDataId 9 and
		/// 10 each match two of the id checks. Example: roleDataId 9 with jiyuan 70 gives [2, 4,
		/// 5].
		/// </summary>
		public List<int> jmshtList 
		{
			get
			{
				List<int> list = new List<int>();
                if (jiyuan >= 65) list.Add(2);
                if (roleDataId == 4 || roleDataId == 6 || roleDataId == 10) list.Add(3);
                if (roleDataId == 5 || roleDataId == 7 || roleDataId == 9) list.Add(4);
                if (roleDataId == 3 || roleDataId == 8 || roleDataId == 9 || roleDataId == 10) list.Add(5);
                return list;
			}
		}

		/// <summary>
		/// Backed by _defultOption, which starts at 1; changes raise a detail save event.
		/// </summary>
		public int optuon
		{
			get { return _defultOption; }
			set 
			{ 
				_defultOption = DetailChange(_defultOption, value);				
			}
		}



		//////////////////////////////////////////////////// 战斗逻辑

		//---------------------------------------------------------以下为角色相关属性
		private int _inZMDZ;
		public int inZMDZ
		{
			get { return _inZMDZ; }
			set { _inZMDZ = DetailChange(_inZMDZ, value); }
		}

		private int _inZMDZPos;
		public int inZMDZPos
		{
			get { return _inZMDZPos; }
			set { _inZMDZPos = DetailChange(_inZMDZPos, value); }
		}

		private int _tili = 100;
		public int tili
		{
			get { return _tili; }
			set { _tili = DetailChange(_tili, value); }
		}

		/// <summary>
		/// Starts at -1. Its setter assigns the value directly, so changing fightPos never
		/// dispatches a save event.
		/// </summary>
		private int _fightPos = -1;

		public int fightPos
		{
			get { return _fightPos; }
			set { _fightPos = value; }
		}

		private int _lv = 1;

		/// <summary>
		/// Uses BriefChange, so a level change raises the brief save event rather than the detail
		/// one.
		/// </summary>
		public int lv
		{
			get { return _lv; }
			set { _lv = BriefChange(_lv, value); }
		}

		/// <summary>
		/// Ten levels per stage: lv 1 to 10 gives 0, lv 11 to 20 gives 1, and lv 21 gives 2.
		/// </summary>
		public int jj
		{
			get { return (lv - 1) / 10; }
		}

		/// <summary>
		/// Position within the current stage, from 1 to 10: lv 20 gives 10 because multiples of ten
		/// map to 10 instead of 0, lv 23 gives 3 and lv 5 gives 5.
		/// </summary>
		public int jjChong
		{
			get 
			{
				if (lv >= 10 && lv % 10 == 0) return 10;
				else return lv % 10;
			}
		}

		private float _exp;
		/// <summary>
		/// 真实值
		/// </summary>
		public float exp
		{
			get { return _exp; }
			// The float BriefChange compares only the integer parts, so a rise from 10.2 to 10.9
			// is stored without an event, while 10.9 to 11.1 dispatches the brief save.
			set { _exp = BriefChange(_exp, value); }
		}

		private int _expFull;
		public int expFull
		{
			get { return _expFull; }
			set { _expFull = DetailChange(_expFull, value); }
		}
	    
		private int _dyExpAdd;
		public int dyExpAdd
		{
			get { return _dyExpAdd; }
			set { _dyExpAdd = DetailChange(_dyExpAdd, value); }
		}

		private int _expAllTime;
		public int expAllTime
		{
			get { return _expAllTime; }
			set
			{
				_expAllTime = DetailChange(_expAllTime, value);
			}
		}

		private int _expStartTime;
		public int expStartTime
		{
			get { return _expStartTime; }
			set { _expStartTime = DetailChange(_expStartTime, value); }
		}

		//--------------------

		private int _gfexp;
		public int gfexp
		{
			get { return _gfexp; }
			set { _gfexp = DetailChange(_gfexp, value); }
		}

		/// <summary>
		/// Plain fields without save hooks, unlike gfexp above.
		/// </summary>
		public int GfTempExp;
		public int CanGetGfExpType;

		private int _lvupType;
		public int lvupType
		{
			get { return _lvupType; }
			set { _lvupType = DetailChange(_lvupType, value); }
		}

		/// <summary>
		/// Defaults of -1 here and on zhiwei, isDeath and wodiMenPaiId differ from the zero default
		/// of the other ints; resetWoDiStatus puts wodiMenPaiId back to -1.
		/// </summary>
		private int _inBUILDPos = -1;
		public int inBUILDPos
		{
			get { return _inBUILDPos; }
			set
			{
				_inBUILDPos = DetailChange(_inBUILDPos, value);
			}
		}

		private int _workType;
		public int workType
		{
			get { return _workType; }
			set { _workType = DetailChange(_workType, value); }
		}

		private int _workChildType = 0;
		public int workChildType
		{
			get { return _workChildType; }
			set { _workChildType = DetailChange(_workChildType, value); }
		}

		private int _zhiwei = -1;
		public int zhiwei
		{
			get { return _zhiwei; }
			set { _zhiwei = DetailChange(_zhiwei, value); }
		}

		private int _menPaiId;
		public int menPaiId
		{
			get { return _menPaiId; }
			set { _menPaiId = DetailChange(_menPaiId, value); }
		}

		private int _isDeath = -1;
		public int isDeath
		{
			get { return _isDeath; }
			set { _isDeath = DetailChange(_isDeath, value); }
		}

		/// <summary>
		/// 当前免死
		/// </summary>
		private int _deathTime;
		public int deathTime
		{
			get { return _deathTime; }
			set { _deathTime = DetailChange(_deathTime, value); }
		}

		/// <summary>
		/// 几号免死成功
		/// </summary>
		private int _reLifeTime;
		public int reLifeTime
		{
			get { return _reLifeTime; }
			set { _reLifeTime = DetailChange(_reLifeTime, value); }
		}

		private int _renmingTime;
		public int renmingTime
		{
			get { return _renmingTime; }
			set
			{
				_renmingTime = DetailChange(_renmingTime, value);
			}
		}

		private int _renmingNeedTime;
		public int renmingNeedTime
		{
			get { return _renmingNeedTime; }
			set
			{
				_renmingNeedTime = DetailChange(_renmingNeedTime, value);
			}
		}

		private int _reLifeNeedTime;
		public int reLifeNeedTime
		{
			get { return _reLifeNeedTime; }
			set
			{
				_reLifeNeedTime = DetailChange(_reLifeNeedTime, value);
			}
		}

		private int _endReLifeTime;
		public int endRelifeTime
		{
			get { return _endReLifeTime; }
			set
			{
				_endReLifeTime = DetailChange(_endReLifeTime, value);
			}
		}

		private int _startDieForeverCdTime;
		public int startDieForeverCdTime
		{
			get { return _startDieForeverCdTime; }
			set { _startDieForeverCdTime = DetailChange(_startDieForeverCdTime, value); }
		}

		private int _yunYouStartTime;
		public int yunYouStartTime
		{
			get { return _yunYouStartTime; }
			set
			{
				_yunYouStartTime = DetailChange(_yunYouStartTime, value);
			}
		}

		private int _yunYouNeedTime;
		public int yunYouNeedTime
		{
			get { return _yunYouNeedTime; }
			set
			{
				_yunYouNeedTime = DetailChange(_yunYouNeedTime, value);
			}
		}

		private int _yunYouEndTime;
		public int yunYouEndTime
		{
			get { return _yunYouEndTime; }
			set
			{
				_yunYouEndTime = DetailChange(_yunYouEndTime, value);
			}
		}

		//唯劈
		private int _weipaiStartTime;
		public int weipaiStartTime
		{
			get { return _weipaiStartTime; }
			set
			{
				_weipaiStartTime = DetailChange(_weipaiStartTime, value);
			}
		}
		private int _weipaiNeedTime;
		public int weipaiNeedTime
		{
			get { return _weipaiNeedTime; }
			set
			{
				_weipaiNeedTime = DetailChange(_weipaiNeedTime, value);
			}
		}
		//闭关
		private int _startClosedTime;
		public int startClosedTime
		{
			get { return _startClosedTime; }
			set
			{
				_startClosedTime = DetailChange(_startClosedTime, value);
			}
		}

		private int _closedNeedTime;
		public int closedNeedTime
		{
			get { return _closedNeedTime; }
			set
			{
				_closedNeedTime = DetailChange(_closedNeedTime, value);
			}
		}

		private int _closedEndTime;
		public int closedEndTime
		{
			get { return _closedEndTime; }
			set
			{
				_closedEndTime = DetailChange(_closedEndTime, value);
			}
		}

		private int _closeIndex;
		public int closeIndex
		{
			get { return _closeIndex; }
			set
			{
				_closeIndex = DetailChange(_closeIndex, value);
			}
		}


		/// <summary>
		/// 突破概率
		/// </summary>
		private int _tupoGL;
		public int tupoGL
		{
			get { return _tupoGL; }
			set { _tupoGL = DetailChange(_tupoGL, value); }
		}

		/// <summary>
		/// 突破基础概率
		/// </summary>
		private int _tupoBaseGL;
		public int tupoBaseGL
		{
			get { return _tupoBaseGL; }
			set { _tupoBaseGL = DetailChange(_tupoBaseGL, value); }
		}

		/// <summary>
		/// 突破降低概率
		/// </summary>
		private int _tupoLowerGL;
		public int tupoLowerGL
		{
			get { return _tupoLowerGL; }
			set { _tupoLowerGL = DetailChange(_tupoLowerGL, value); }
		}

		private int _wodiZhiwei = 0;
		public int wodiZhiwei
		{
			get { return _wodiZhiwei; }
			set { _wodiZhiwei = DetailChange(_wodiZhiwei, value); }
		}

		private int _wodiQianli = 0;
		public int wodiQianli
		{
			get { return _wodiQianli; }
			set { _wodiQianli = DetailChange(_wodiQianli, value); }
		}

		private int _wodiMenPaiId = -1;
		public int wodiMenPaiId
		{
			get { return _wodiMenPaiId; }
			set { _wodiMenPaiId = DetailChange(_wodiMenPaiId, value); }
		}

		/// <summary>
		/// 开始的操作时间
		/// </summary>
		private int _wodiCaoZuoTime = 0;
		public int wodiCaoZuoTime
		{
			get { return _wodiCaoZuoTime; }
			set { _wodiCaoZuoTime = DetailChange(_wodiCaoZuoTime, value); }
		}

		/// <summary>
		/// cd
		/// </summary>
		private int _wodiCaoZuoCD;
		public int wodiCaoZuoCD
		{
			get { return _wodiCaoZuoCD; }
			set { _wodiCaoZuoCD = DetailChange(_wodiCaoZuoCD, value); }
		}

		private int _roleWodiEndTime;
		public int roleWodiEndTime
		{
			get { return _roleWodiEndTime; }
			set
			{
				_roleWodiEndTime = DetailChange(_roleWodiEndTime, value);
			}
		}

		private int _kouyaTime;
		public int kouyaTime
		{
			get { return _kouyaTime; }
			set
			{
				_kouyaTime = DetailChange(_kouyaTime, value);
			}
		}

		/// <summary>
		/// 进行判断的时间
		/// </summary>
		private int _wdZWJudgeTime;
		public int wdZWJudgeTime
		{
			get { return _wdZWJudgeTime; }
			set { _wdZWJudgeTime = DetailChange(_wdZWJudgeTime, value); }
		}

		/// <summary>
		/// 雪崩结束时间
		/// </summary>
		private int _wdStartCloseTime;
		public int wdStartCloseTime
		{
			get { return _wdStartCloseTime; }
			set { _wdStartCloseTime = DetailChange(_wdStartCloseTime, value); }
		}

		/// <summary>
		/// Selects which of the three gtArr entries and skill arrays is active; skillArr, gtAddHp
		/// and gtAddAt all index by it.
		/// </summary>
		private int _selectGTGFIndex = 0;

		public int selectGTGFIndex
		{
			get { return _selectGTGFIndex; }
			set
			{
				_selectGTGFIndex = DetailChange(_selectGTGFIndex, value);
			}
		}

		private int _gtSkillAdd;
		public int gtSkillAdd
		{
			get { return _gtSkillAdd; }
			set { _gtSkillAdd = DetailChange(_gtSkillAdd, value); }
		}

		/// <summary>
		/// Returns the live array for slots 0 to 2, so writes to its elements change skillArr0,
		/// skillArr1 or skillArr2. Any other index yields a fresh array of six nulls that nothing
		/// keeps.
		/// </summary>
		public skill[] skillArr
		{
			get
			{
				switch (selectGTGFIndex)
				{
					case 0:
						return skillArr0;
					case 1:
						return skillArr1;
					case 2:
						return skillArr2;
					default:
						return new skill[6];
				}
			}
		}

		/// <summary>
		/// Builds a new six-entry array on each read: index 0 is always empty and indices 1 to 5
		/// take ZbFbArr slots 3, 1, 2, 0 and 4 in that order.
		/// </summary>
		public string[] ZbFbArrModify
		{
			get { return new string[] { "", ZbFbArr[3], ZbFbArr[1], ZbFbArr[2], ZbFbArr[0], ZbFbArr[4] }; }
		}


		/// <summary>
		/// The mon_ fields below are flat monster values that most combat getters add to their
		/// base; the ones read as chances (xx, hf, js, lj, fj, coo, dz, fs) are divided by 100
		/// there.
		/// </summary>
		public int killNum;

		public int typeid;

		public String mon_name;

		public int mon_tf;

		public int mon_gt;

		public int mon_gtlv;
		
		public int[] mon_gfids;

		public int[] mon_gflv;

		/// <summary>
		/// 怪物生命
		/// </summary>
		public int mon_hp;

		/// <summary>
		/// 怪物攻击
		/// </summary>
		public int mon_at;

		/// <summary>
		/// 怪物身法
		/// </summary>
		public int mon_speed;

		/// <summary>
		/// 怪物机缘
		/// </summary>
		public int mon_jy;

		/// <summary>
		/// 怪物命中
		/// </summary>
		public int mon_mz;

		/// <summary>
		/// 怪物物防
		/// </summary>
		public int mon_wf;

		/// <summary>
		/// 怪物法防
		/// </summary>
		public int mon_ff;

		/// <summary>
		/// 怪物暴击
		/// </summary>
		public int mon_bj;

		/// <summary>
		/// 怪物识别
		/// </summary>
		public int mon_sb;

		/// <summary>
		/// 怪物韧性
		/// </summary>
		public int mon_rx;

		/// <summary>
		/// 怪物专心
		/// </summary>
		public int mon_zx;

		/// <summary>
		/// 怪物心眼
		/// </summary>
		public int mon_xx;

		/// <summary>
		/// 怪物化法
		/// </summary>
		public int mon_hf;

		/// <summary>
		/// 怪物化卸
		/// </summary>
		public int mon_js;

		/// <summary>
		/// 怪物连击
		/// </summary>
		public int mon_lj;

		/// <summary>
		/// 怪物反击
		/// </summary>
		public int mon_fj;

		/// <summary>
		/// 怪物反噬
		/// </summary>
		public int mon_fs;

		/// <summary>
		/// 怪物毒蛊
		/// </summary>
		public int mon_dz;

		/// <summary>
		/// 怪物效天攻
		/// </summary>
		public int mon_xtgj;

		/// <summary>
		/// 怪物暴击伤害
		/// </summary>
		public int mon_bjhurt;

		/// <summary>
		/// 怪物能加的伤害
		/// </summary>
		public int mon_addhurt;

		/// <summary>
		/// 怪物能减的伤害
		/// </summary>
		public int mon_subhurt;

		public int mon_lv;

		public int mon_type = 0;


		/// <summary>
		/// Current health. The hp getter rewrites it whenever max health is recomputed, so it keeps
		/// the same fraction of the maximum.
		/// </summary>
		private int _nowHp;
		public int nowHp
		{
			get { return _nowHp; }
			set
			{
				_nowHp = DetailChange(_nowHp, value);
			}
		}

		/// <summary>
		/// Last max health computed by hp. Zero means hp has not run yet, and hp then takes the
		/// fraction from the new total instead.
		/// </summary>
		private int _hp;

		/// <summary>
		/// 攻击方式,是最强还是第一个打
		/// </summary>
		public int atType = 0;

		public int _chz;
		/// <summary>
		/// 行动方式,0普通1依次2先手
		/// </summary>
		public int actType = 0;

		/// <summary>
		/// 攻击方式
		/// </summary>
		public int isYC;


		/// <summary>
		/// baseJiyuan and the other base* getters add the monster flat value to the role's base
		/// stat, so a role with zeroed mon_ fields gets only its own base.
		/// </summary>
		public int baseJiyuan
		{
			get { return baseRoleDataVO.jiyuan + mon_jy; }
		}

		/// <summary>
		/// Each equipment getter follows one pattern: per item, the fightData value plus every
		/// non-null addFightDataArr entry, scaled by addequip for gt and level, rounded half up,
		/// then passed through tfBLadd for the talent bonus on certain item types, and summed over
		/// the items.
		/// </summary>
		public int equipJiyuan
		{
			get
			{
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int num = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum = 0;
					tempNum += list[a].fightData.jiyuan;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum += list[a].addFightDataArr[b].jiyuan;
							}
						}
					}
					// Adding 0.5 before the int cast rounds positive values half up, for example
					// 12.5 becomes 13. Negative values round toward zero instead.
					tempNum = (int)(addequip(tempNum, list[a].lv) + 0.5f);
					tempNum = tfBLadd(list[a].type, tempNum);
					num += tempNum;
				}
				return num;
			}
		}

		/// <summary>
		/// Sums base, equipment and the learned-gt bonus, then applies the tfid 17 multiplier with
		/// rounding. Example: a sum of 60 with multiplier 1.03 gives 61.8 + 0.5, which is 62.
		/// </summary>
		public int jiyuan
		{
			get
			{
                int num = baseJiyuan;
				num += equipJiyuan;
				num += getGTAddNum("jiyuan");
                return (int)((num) * tfJiyuanAdd + 0.5f);
			}
		}

        /// <summary>
        /// 怪物阶
        /// </summary>
        public int mon_jj
		{
			get { return (lv - 1) / 10; }
		}

		/// <summary>
		/// Nine health per point of the computed tipo, equipment tipo included; tipo 40 gives 360.
		/// </summary>
		public int baseHp
		{
			get { return tipo * 9; }
		}

		public int equipHp
		{
			get
			{
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int num = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum = 0;
					tempNum += list[a].fightData.hp;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum += list[a].addFightDataArr[b].hp;
							}
						}
					}
					tempNum = (int)(addequip(tempNum, list[a].lv) + 0.5f);
					tempNum = tfBLadd(list[a].type, tempNum);
					num += tempNum;
				}
				return num;
			}
		}

        /// <summary>
        /// Reading max health has side effects. It caches the new total in _hp and rescales nowHp
        /// to keep the ratio, and the nowHp setter then raises a detail save when the value moves.
        /// Example: _hp 1000 and nowHp 500 give a ratio of 0.5; a new total of 1200 makes nowHp
        /// 600.
        /// </summary>
        public int hp
		{
			get
			{
				float nowBlood = 1f;
				if (_hp > 0)
				{
					nowBlood = (float)nowHp / (float)_hp;
				}
				int num = baseHp;
				num += equipHp;
				num += getGTAddNum("hp");
				// Only base, equipment and gt bonus are scaled by gtAddHp; mon_hp is added
				// afterwards, so monster health is never multiplied.
				num = (int)(num * gtAddHp);
				if (mon_hp > 0)
				{
					num += mon_hp;
				}
				// On the first read _hp is still 0, so the ratio uses the new total. nowHp must
				// already be set on the same scale or it is rescaled as though it were a fraction
				// of num.
				if (_hp == 0)
				{
					nowBlood = (float)nowHp / (float)num;
				}
				_hp = num;
				nowHp = (int)(_hp * nowBlood + 0.5f);

				return (num);
			}
		}


		/// <summary>
		/// Multiplier on the non-monster part of max health, picked by the Key of the gt in the
		/// active slot. Key 78 gives 1 + (jj + 1) * 0.04, which is 1.12 at jj 2. Key 79 is a flat
		/// 1.12, Key 96 depends on server time, and an empty slot or any other key gives 1.
		/// </summary>
		public float gtAddHp
		{
			get
			{
				if (gtArr[selectGTGFIndex] != null && gtArr[selectGTGFIndex].Key == 78)//炽血魔桑
				{
					return 1f + (jj + 1) * 0.04f;
				}
                else if (gtArr[selectGTGFIndex] != null && gtArr[selectGTGFIndex].Key == 79)//兽王神兽真诀
                {
                    return 1.12f;
                }
				else if (gtArr[selectGTGFIndex] != null && gtArr[selectGTGFIndex].Key == 96)//吸血夜魔决
				{
					GameModel gameModel = ILRuntimeMVCS.MVCSBaseData.modelDic[GameModel.NAME] as GameModel;
					// gameModel.serverTime is treated as whole seconds added to the parsed base
					// time, and the result is compared with 06:00 and 18:00 of that same day.
					DateTime timeBegin = DateTime.Parse("1970-01-01 08:00:00").AddSeconds(Convert.ToInt32(gameModel.serverTime));
					DateTime wuShiStart = new DateTime(timeBegin.Year, timeBegin.Month, timeBegin.Day).AddHours(6);
					DateTime wuShiEnd = new DateTime(timeBegin.Year, timeBegin.Month, timeBegin.Day).AddHours(18);
					// Outside the 06:00 to 18:00 window, inclusive at both ends, Key 96 gives 1.4;
					// inside it gives 1.
					if (timeBegin < wuShiStart || timeBegin > wuShiEnd)
                    {
						return 1.4f;
					}
					return 1f;
				}
				else
				{
					return 1f;
				}
			}
		}

		/// <summary>
		/// Only Key 78 changes attack. It uses the same stage formula as gtAddHp and scales only
		/// baseAt.
		/// </summary>
		public float gtAddAt
		{
			get
			{
				if (gtArr[selectGTGFIndex] != null && gtArr[selectGTGFIndex].Key == 78)//炽血魔桑
				{
					return 1f + (jj + 1) * 0.04f;
				}
				else
				{
					return 1f;
				}
			}
		}

		/// <summary>
		/// Taken from equipment only: no base or monster value and no gt bonus.
		/// </summary>
		public int mp
		{
			get
			{
				int num = 0;

				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum1 = 0;
					tempNum1 += list[a].fightData.mp;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].mp;
							}
						}
					}
					tempNum1 = (int)(addequip(tempNum1, list[a].lv) + 0.5f);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;

				}
				num += tempNum;

				return num;
			}
		}

		public int baseAt
		{
			get { return gengu + mon_at; }
		}

		public int equipAt
		{
			get
			{
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int num = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum = 0;
					tempNum += list[a].fightData.at;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum += list[a].addFightDataArr[b].at;
							}
						}
					}


					tempNum = (int)(addequip(tempNum, list[a].lv) + 0.5f);
					tempNum = tfBLadd(list[a].type, tempNum);
					num += tempNum;

				}
				return num;
			}
		}

		/// <summary>
		/// Order matters here. baseAt is scaled by gtAddAt first, equipment and gt bonuses are
		/// added unscaled, and then the lot-draw value for 60004 multiplies the whole sum, rounded
		/// to the nearest int.
		/// </summary>
		public int at
		{
			get
			{
                int num = baseAt;

                num = (int)(num * gtAddAt);
                num += equipAt;
				num += getGTAddNum("at");
				// The lot-draw multiplier only applies when LotDrawModel is registered and not
				// null; otherwise attack is left unscaled.
				if (MVCSBaseData.modelDic.ContainsKey(LotDrawModel.NAME) && MVCSBaseData.modelDic[LotDrawModel.NAME] != null)
				{
					var lotModel = MVCSBaseData.modelDic[LotDrawModel.NAME] as LotDrawModel;
					float atValue = lotModel.GetLotDrawDataDefaultOne((int)SpecialAwardEnum.LIST_NAG_SKILL_HURT_ADD_HP, new int[] { 60004 });
					num = Mathf.RoundToInt(num * atValue);
				}
				return (num);
			}
		}

		public int baseAcc
		{
			get { return shenshi + mon_mz; }
		}

		public int equipAcc
		{
			get
			{
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int num = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum = 0;
					tempNum += list[a].fightData.acc;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum += list[a].addFightDataArr[b].acc;
							}
						}
					}


					tempNum = (int)(addequip(tempNum, list[a].lv) + 0.5f);
					tempNum = tfBLadd(list[a].type, tempNum);
					num += tempNum;

				}
				return num;
			}
		}

		/// <summary>
		/// Accuracy has no talent or lot-draw scaling: base, equipment and gt bonus added together.
		/// </summary>
		public int acc
		{
			get { return baseAcc + equipAcc + getGTAddNum("acc"); }
		}

		/// <summary>
		/// 物防
		/// </summary>
		public int wf
		{
			get
			{
				int num = mon_wf;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum1 = 0;
					tempNum1 += list[a].fightData.wf;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].wf;
							}
						}
					}
					tempNum1 = (int)(addequip(tempNum1, list[a].lv) + 0.5f);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;

				}
				num += tempNum;
				num += getGTAddNum("wf");
				return num;
			}
		}

		/// <summary>
		/// 法防
		/// </summary>
		public int mf
		{
			get
			{
				int num = mon_ff;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum1 = 0;
					tempNum1 += list[a].fightData.mf;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].mf;
							}
						}
					}
					tempNum1 = (int)(addequip(tempNum1, list[a].lv) + 0.5f);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;

				}
				num += tempNum;

				num += getGTAddNum("mf");
				return num;
			}
		}

		/// <summary>
		/// 暴击 %
		/// </summary>
		public float bj
		{
			// Declared float but built as an int. The equipment sum is truncated, and the lot-draw
			// value for 60000 is applied with truncation, so the result is always a whole number.
			get
			{
				int num = mon_bj;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				float tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					float tempNum1 = 0;
					tempNum1 += list[a].fightData.bj;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].bj;
							}
						}
					}
					// Crit keeps the float from addequip without the half-up rounding the integer
					// stats use, and drops the fraction only when it is added to num.
					tempNum1 = addequip(tempNum1, list[a].lv);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				num += (int)tempNum;

				num += getGTAddNum("bj");
				if (MVCSBaseData.modelDic.ContainsKey(LotDrawModel.NAME) && MVCSBaseData.modelDic[LotDrawModel.NAME] != null)
				{
					var lotModel = MVCSBaseData.modelDic[LotDrawModel.NAME] as LotDrawModel;
					float bjValue = lotModel.GetLotDrawDataDefaultOne((int)SpecialAwardEnum.LIST_NAG_SKILL_HURT_ADD_HP, new int[] { 60000 });
					num = (int)(num * bjValue);
				}
				return (num);
			}
		}

		/// <summary>
		/// 暴击伤害百分比
		/// </summary>
		public float bjHurt
		{
			get
			{
				int num = mon_bjhurt;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum1 = 0;
					tempNum1 += list[a].fightData.bjHurt;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].bjHurt;
							}
						}
					}
					tempNum1 = (int)(addequip(tempNum1, list[a].lv) + 0.5f);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				num += tempNum;

				num += getGTAddNum("bjHurt");
				return (num);
			}
		}

		/// <summary>
		/// 闪避几率
		/// </summary>
		public float kb
		{
			// Dodge has no monster base and stays a float throughout; the gt bonus is added
			// unscaled.
			get
			{

				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				float tempNum = 0f;
				for (int a = 0; a < equipNum; a++)
				{
					float tempNum1 = 0f;
					tempNum1 += list[a].fightData.kb;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].kb;
							}
						}
					}
					tempNum1 = addequip(tempNum1, list[a].lv);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;

				}

				return tempNum + getGTAddNum("kb");
			}
		}

		/// <summary>
		/// 识别
		/// </summary>
		public int sb
		{
			get
			{
				int num = mon_sb;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum1 = 0;
					tempNum1 += list[a].fightData.sb;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].sb;
							}
						}
					}
					tempNum1 = (int)(addequip(tempNum1, list[a].lv) + 0.5f);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;

				}
				num += tempNum;

				num += getGTAddNum("sb");
				return (num);
			}
		}

		/// <summary>
		/// 韧性 %
		/// </summary>
		public float rx
		{
			// Equipment toughness is summed as floats and rounded once at the end, not per item as
			// in the integer stats.
			get
			{
				int num = mon_rx;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				float tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					float tempNum1 = 0;
					tempNum1 += list[a].fightData.rx;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].rx;
							}
						}
					}
					tempNum1 = addequip(tempNum1, list[a].lv);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;

				}
				num += (int)(tempNum + 0.5f);

				num += getGTAddNum("rx");
				return (num);
			}
		}

		/// <summary>
		/// 专心
		/// </summary>
		public float zx
		{
			get
			{
				int num = mon_zx;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum1 = 0;
					tempNum1 += list[a].fightData.zx;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].zx;
							}
						}
					}
					// Focus truncates each item's scaled value instead of rounding it, so 4.8
					// counts as 4.
					tempNum1 = (int)(addequip(tempNum1, list[a].lv));
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;

				}
				num += tempNum;

				num += getGTAddNum("zx");
				return (num);
			}
		}

		/// <summary>
		/// 心眼几率
		/// </summary>
		public float xx
		{
			get
			{
				// Chance stats are expressed in units one hundredth of the stored integers: mon_xx
				// 250 gives 2.5. Item values are divided the same way before scaling.
				float num = mon_xx / 100f;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				float tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					float tempNum1 = 0;
					tempNum1 += list[a].fightData.xx / 100f;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].xx / 100f;
							}
						}
					}
					tempNum1 = addequip(tempNum1, list[a].lv);
					// The float talent variant keeps fractions, since these chances are already
					// divided by 100.
					tempNum1 = tfBLaddFloat(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				num += tempNum;

				// Gt bonuses for chance stats are divided by 10, not 100, so a bonus of 30 adds
				// 3.0 to the result.
				num += getGTAddNum("xx") / 10f;

				return (num);
			}
		}

		/// <summary>
		/// 化法几率
		/// </summary>
		public float hf
		{
			get
			{
				float num = mon_hf / 100f;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				float tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					float tempNum1 = 0;
					tempNum1 += list[a].fightData.hf / 100f;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].hf / 100f;
							}
						}
					}
					tempNum1 = addequip(tempNum1, list[a].lv);
					tempNum1 = tfBLaddFloat(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				num += tempNum;

				num += getGTAddNum("hf") / 10f;

				return (num);
			}
		}

		public float dudebufromvecs
		{
			get
			{
				return 0;
			}

		}

		/// <summary>
		/// 化卸几率
		/// </summary>
		public float js
		{
			get
			{
				float num = mon_js / 100f;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				float tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					float tempNum1 = 0;
					tempNum1 += list[a].fightData.js / 100f;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].js / 100f;
							}
						}
					}
					tempNum1 = addequip(tempNum1, list[a].lv);
					tempNum1 = tfBLaddFloat(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				num += tempNum;

				num += getGTAddNum("js") / 10f;

				return (num);
			}
		}

		/// <summary>
		/// 连击几率
		/// </summary>
		public float lj
		{
			get
			{
				float num = mon_lj / 100f;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				float tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					float tempNum1 = 0;
					tempNum1 += list[a].fightData.lj / 100f;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].lj / 100f;
							}
						}
					}
					tempNum1 = addequip(tempNum1, list[a].lv);
					tempNum1 = tfBLaddFloat(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				num += tempNum;

				num += getGTAddNum("lj") / 10f;
				// After equipment and gt, the whole combo chance is multiplied by the lot-draw
				// value for 60001; counterattack uses 60002 the same way.
				if (MVCSBaseData.modelDic.ContainsKey(LotDrawModel.NAME) && MVCSBaseData.modelDic[LotDrawModel.NAME] != null)
				{
					var lotModel = MVCSBaseData.modelDic[LotDrawModel.NAME] as LotDrawModel;
					float ljValue = lotModel.GetLotDrawDataDefaultOne((int)SpecialAwardEnum.LIST_NAG_SKILL_HURT_ADD_HP, new int[] { 60001 });
					num *= ljValue;
				}
				return (num);
			}
		}

		/// <summary>
		/// 反击几率
		/// </summary>
		public float fj
		{
			get
			{
				float num = mon_fj / 100f;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				float tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					float tempNum1 = 0;
					tempNum1 += list[a].fightData.fj / 100f;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].fj / 100f;
							}
						}
					}
					tempNum1 = addequip(tempNum1, list[a].lv);
					tempNum1 = tfBLaddFloat(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				num += tempNum;

				num += getGTAddNum("fj") / 10f;
				if (MVCSBaseData.modelDic.ContainsKey(LotDrawModel.NAME) && MVCSBaseData.modelDic[LotDrawModel.NAME] != null)
				{
					var lotModel = MVCSBaseData.modelDic[LotDrawModel.NAME] as LotDrawModel;
					float fjValue = lotModel.GetLotDrawDataDefaultOne((int)SpecialAwardEnum.LIST_NAG_SKILL_HURT_ADD_HP, new int[] { 60002 });
					num *= fjValue;
				}
				return (num);
			}
		}

		public int fjNum
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// 效天攻几率
		/// </summary>
		public float coo
		{
			get
			{
				float num = mon_xtgj / 100f;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				float tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					float tempNum1 = 0;
					tempNum1 += list[a].fightData.coo / 100f;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].coo / 100f;
							}
						}
					}
					tempNum1 = addequip(tempNum1, list[a].lv);
					tempNum1 = tfBLaddFloat(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				num += tempNum;

				num += getGTAddNum("coo") / 10f;

				return (num);
			}
		}

		/// <summary>
		/// 反噬
		/// </summary>
		public float ft
		{
			get
			{
				return mon_fs / 100f;
			}
		}

		/// <summary>
		/// 减伤
		/// </summary>
		public float hurtJm
		{
			get
			{
				int num = mon_subhurt;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				float tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					float tempNum1 = 0;
					tempNum1 += list[a].fightData.subHurt;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].subHurt;
							}
						}
					}
					tempNum1 = addequip(tempNum1, list[a].lv);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				num += (int)(tempNum + 0.5f);
				num += getGTAddNum("subHurt");
				return (num);
			}
		}

		/// <summary>
		/// 技能伤害增加万分比
		/// </summary>
		public float skillHurtAdd
		{
			get
			{
				return _gtSkillAdd;
			}
		}

		/// <summary>
		/// 怪物War
		/// </summary>
		public float mytg
		{
			get
			{
				return 0f;
			}
		}

		/// <summary>
		/// 怪物毒人血量低于50%
		/// </summary>
		public float mywg
		{
			get
			{
				return 0f;
			}
		}

		/// <summary>
		/// 反噬
		/// </summary>
		public float fzsh
		{
			get
			{

				return 0f;
			}
		}

		public float duHurt
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// 分擘完美爆发概率提高
		/// </summary>
		public float addFBWL
		{
			// Nonzero only when the selected gt has reached nowChong 10: Key 30 gives 20 and Key
			// 31 gives 10. The selected gt comes from NewRoleService, not directly from gtArr.
			get
			{
				float result = 0f;
				NewRoleService roleService = MVCSBaseData.serviceDic[NewRoleService.NAME] as NewRoleService;
				gt tempgt = roleService?.getRoleCurSelectGt(this);
				if (tempgt != null && tempgt.nowChong >= 10)
				{
					if (tempgt.Key == 30)
					{
						return 20f;
					}
					else if (tempgt.Key == 31)
					{
						return 10;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// 滑步微步增加闪避
		/// </summary>
		public float addJian
		{
			get
			{
				return 1f;
			}
		}

		/// <summary>
		/// 药玉跳动效果
		/// </summary>
		public float yjAddHurt
		{
			get
			{
				return 0f;
			}
		}

		/// <summary>
		/// 额外攻防天数
		/// </summary>
		public float gftg
		{
			get
			{
				return 0f;
			}
		}

		public float xmAdd
		{
			get
			{
				return 0f;
			}
		}

		/// <summary>
		/// 降低效天攻效果
		/// </summary>
		public float subGJXX
		{
			get
			{
				return 0f;
			}
		}

		/// <summary>
		/// 降低闪避增加的伤害
		/// </summary>
		public float cdzb
		{
			get
			{
				return 0f;
			}
		}

		/// <summary>
		/// 魔极功法
		/// </summary>
		public float mjgf
		{
			get
			{
				return 0f;
			}
		}       

		/// <summary>
		/// 额外逆袭获得降低
		/// </summary>
		public float ewshjs
		{
			get { return 0f; }
		}

		public int chz
		{
			get
			{
				return _chz;
			}
		}

        /// <summary>
        /// 功法连击
        /// </summary>
        public int gflj
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// 额外毒蛊几率
        /// </summary>
        public float xtgflj
        {
            // Same pattern as the other chance stats, but item values skip addequip, so the gt
            // multipliers and the item level penalty do not apply.
            get
            {
                float num = mon_dz / 100f;
                List<ItemVO> list = getEquipList();
                int equipNum = list.Count;
                float tempNum = 0;
                for (int a = 0; a < equipNum; a++)
                {
                    float tempNum1 = 0;
                    tempNum1 += list[a].fightData.dz / 100f;
                    if (list[a].addFightDataArr != null)
                    {
                        for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
                        {
                            if (list[a].addFightDataArr[b] != null)
                            {
                                tempNum1 += list[a].addFightDataArr[b].dz / 100f;
                            }
                        }
                    }
                    tempNum1 = tfBLaddFloat(list[a].type, tempNum1);
                    tempNum += tempNum1;
                }
                num += tempNum;
                num += getGTAddNum("dz") / 10f;
                return (num);
            }
        }

        /// <summary>
        /// Also skips addequip and has no monster base. The ft getter above reads mon_fs
        /// separately.
        /// </summary>
        public float fs
        {
            get
            {
                float num = 0f;
                List<ItemVO> list = getEquipList();
                int equipNum = list.Count;
                float tempNum = 0;
                for (int a = 0; a < equipNum; a++)
                {
                    float tempNum1 = 0;
                    tempNum1 += list[a].fightData.fs / 100f;
                    if (list[a].addFightDataArr != null)
                    {
                        for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
                        {
                            if (list[a].addFightDataArr[b] != null)
                            {
                                tempNum1 += list[a].addFightDataArr[b].fs / 100f;
                            }
                        }
                    }
                    tempNum1 = tfBLaddFloat(list[a].type, tempNum1);
                    tempNum += tempNum1;
                }
                num += tempNum;
                num += getGTAddNum("fs") / 10f;
                return (num);
            }
        }

        /// <summary>
        /// 怪物生魂反噬增加
        /// </summary>
        public float hfsh
		{
			get
			{
				return 0f;
			}
		}

		/// <summary>
		/// 上交攻击伤害
		/// </summary>
		public float sjgj
		{
			get
			{
				return 0f;
			}
		}

		/// <summary>
		/// 额外伤害
		/// </summary>
		public float addSH
		{
			get
			{

				int num = mon_addhurt;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				float tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					float tempNum1 = 0;
					tempNum1 += list[a].fightData.addHurt;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].addHurt;
							}
						}
					}
					// Extra damage skips addequip too, so it never gets the gt multiplier or the
					// level penalty; the float sum is rounded once at the end.
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				num += (int)(tempNum + 0.5f);
				num += getGTAddNum("addHurt");
				return (num);
			}
		}

		public float addGJSX
		{
			get
			{
				return (0f);
			}
		}

		public float bufTime
		{
			get
			{
				return 1f;
			}
		}

		public int addbufftime
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// 废灵连击概率增加
		/// </summary>
		public float flTime
		{
			get
			{
				// Bonus from the selected gt at nowChong 5 or above: Key 30 gives 2 and Key 31
				// gives 1.5; anything else gives 0.
				float result = 0f;
				NewRoleService roleService = MVCSBaseData.serviceDic[NewRoleService.NAME] as NewRoleService;
				gt tempgt = roleService?.getRoleCurSelectGt(this);
				if (tempgt != null && tempgt.nowChong >= 5)
				{
					if (tempgt.Key == 30)
					{
						return 2f;
					}
					else if (tempgt.Key == 31)
					{
						return 1.5f;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// 怪物反噬增加敌人伤害
		/// </summary>
		public float sddenemyhurt
		{
			get
			{
				return 0f;
			}

		}

		/// <summary>
		/// 毁灭白虎，增加减少最大生命
		/// </summary>
		public float subMaxHp
		{
			get { return 0f; }
		}

		/// <summary>
		/// 毁灭白虎，增加减少生命
		/// </summary>
		public float subHp
		{
			get { return 0f; }
		}

		/// <summary>
		/// 怪物满血反噬
		/// </summary>
		public float mmhf
		{
			get
			{
				return 0f;
			}
		}

		/// <summary>
		/// 根据最大血量的反噬增加
		/// </summary>
		public float maxHPHurt
		{
			get
			{
				return (0f);
			}
		}

		/// <summary>
		/// 根据当前血量的反噬增加
		/// </summary>
		public float dqHPHurt
		{
			get
			{
				return (0f);
			}
		}

		public bool isSHMY
		{
			get
			{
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

		public bool isNotDeath
		{
			get
			{
				return false;
			}
		}

		public bool isStop
		{
			get
			{
				return false;
			}
		}

		public bool isStopGf
		{
			get
			{
				return false;
			}
		}

		public bool isMYZD
		{
			get
			{
				return false;
			}
		}

		public bool isMYBD
		{
			get
			{
				return false;
			}
		}

		public bool isMYZM
		{
			get
			{
				return false;
			}
		}

		public bool isMYDH
		{
			get
			{
				return false;
			}
		}
		public bool isMYSY
		{
			get
			{
				return false;
			}
		}

		public bool isMYFZ
		{
			get
			{
				return false;
			}
		}

		public bool isFYGT
		{
			get
			{
				return false;
			}
		}

		public bool isFz
		{
			get
			{
				return false;
			}
		}

		public bool isGjFd
		{
			get
			{
				return false;
			}
		}

		public bool isWFSBBBJ
		{
			get
			{
				return false;
			}
		}

		public bool isMYBUF
		{
			get { return false; }
		}

		public bool isMYDEBUF
		{
			get { return false; }
		}

		public bool isNOBJ
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// 是否降低暴击
		/// </summary>
		public bool isNOZL
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// 是否毒人爆发时增加免伤
		/// </summary>
		public bool isBFDW
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// 是否正盒满杯
		/// </summary>
		public bool isZHMB
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// 是否反噬时降低攻击
		/// </summary>
		public bool isFYJS
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// 目标不再受攻击增伤、物功法及效果影响
		/// </summary>
		public bool isNOGJGF
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// 是否有劫
		/// </summary>
		public bool isYJ
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// 是否满杯反噬
		/// </summary>
		public bool isMYSH
		{
			get { return false; }
		}

		/// <summary>
		/// 是否目标不受残兵败将、节击影响
		/// </summary>
		public bool isNOJJ
		{
			get
			{
				return false;
			}
		}

		public bool isNOHD
		{
			get
			{
				return false;
			}
		}

		public bool isNOBT
		{
			get
			{
				return false;
			}
		}

		public bool isNOCF
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// 是否正生时额外反噬
		/// </summary>
		public bool isZSSH
		{
			get
			{
				return false;
			}
		}

		public bool iswsRX
		{
			get
			{
				return false;
			}
		}

		public bool isSJKS
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// 锦上魂咬效果：降低满血怪伤害不为0
		/// </summary>
		public bool isJZHJ
		{
			get { return false; }
		}

		/// <summary>
		/// 保始成法
		/// </summary>
		public bool isBSCF
		{
			get { return false; }
		}

		/// <summary>
		/// 是否不毒染
		/// </summary>
		public bool isbMZ
		{
			get
			{
				return false;
			}
		}

		public bool isBLJ
		{
			get
			{
				return (false);
			}
		}

		public bool isNOGF
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// 不降低韧性
		/// </summary>
		public bool isRX0
		{
			get { return (false); }
		}

		/// <summary>
		/// 分灭宫弓
		/// </summary>
		public bool fdgj
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// 攻击必分毒蛊
		/// </summary>
		public bool gjcfdypg
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// 飞行
		/// </summary>
		public bool canfly
		{
			get
			{
				// True when any learned gt, selected or not, has Key 33 with nowChong of at least
				// 1.
				List<gt> gtList = learnGtList;
				for (int i = 0; i < gtList.Count; i++)
				{
					gt vo = gtList[i];
					if (vo.Key == 33 && vo.nowChong >= 1)
					{
						return true;
					}
				}
				return false;
			}
		}
		/** 各属性 */


		public int gjg
		{
			// The crafting stats gjg, yaoyuan, alchemy and casting start from baseRoleDataVO with
			// no monster value and no gt bonus.
			get
			{
				int num = baseRoleDataVO.gjg;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum1 = 0;
					tempNum1 += list[a].fightData.gjg;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].gjg;
							}
						}
					}
					tempNum1 = (int)(addequip(tempNum1, list[a].lv) + 0.5f);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				return num + tempNum;
			}
		}

		public int yaoyuan
		{
			get
			{
				int num = baseRoleDataVO.yaoyuan;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum1 = 0;
					tempNum1 += list[a].fightData.yaoyuan;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].yaoyuan;
							}
						}
					}
					tempNum1 = (int)(addequip(tempNum1, list[a].lv) + 0.5f);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				return num + tempNum;
			}
		}

		public int alchemy
		{
			get
			{
				int num = baseRoleDataVO.alchemy;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum1 = 0;
					tempNum1 += list[a].fightData.alchemy;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].alchemy;
							}
						}
					}
					tempNum1 = (int)(addequip(tempNum1, list[a].lv) + 0.5f);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				return num + tempNum;
			}
		}

		public int casting
		{
			get
			{
				int num = baseRoleDataVO.casting;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum1 = 0;
					tempNum1 += list[a].fightData.casting;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].casting;
							}
						}
					}
					tempNum1 = (int)(addequip(tempNum1, list[a].lv) + 0.5f);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				num += tempNum;

				// On top of equipment, the selected gt adds a flat casting bonus: 20 for Key 45 or
				// 30 and 10 for Key 46 or 31. For Keys 45 and 46 at nowChong 5 or more, addequip
				// has already scaled the equipment part as well.
				gt tempgt = (ILRuntimeMVCS.MVCSBaseData.serviceDic[NewRoleService.NAME] as NewRoleService)?.getRoleCurSelectGt(this);
				if (tempgt != null)
				{
					if (tempgt.Key == 45)
					{
						num += 20;
					}
					else if (tempgt.Key == 46)
					{
						num += 10;
					}
					else if (tempgt.Key == 30)
					{
						num += 20;
					}
					else if (tempgt.Key == 31)
					{
						num += 10;
					}
				}
				return num;
			}
		}

		/// <summary>
		/// 获取当前战斗数据的战力 (不会修改原战斗数据)
		/// </summary>
		public int Zhanli
		{
			get
			{
                // Calls initFightData first, so equipList and roleFightVO are rebuilt on every
                // read, and all stats are then taken from that new roleFightVO. The elapsed time
                // and result are written with Debug.LogError on each call.
                float startDate = UnityEngine.Time.realtimeSinceStartup;
                initFightData();
                float powerNum = 0;
                int baseNum1 = 20000;
                int baseNum2 = 10000;
                // Each core stat is divided by its fixed constant and scaled to 20000, while the
                // two defences use 10000. sxBase averages the seven scaled values over 6 and later
                // multiplies the summed secondary ratios.
                float hpBl = roleFightVO.hp / 79668f * baseNum1;
                float atBl = roleFightVO.at / 20072.8f * baseNum1;
                float speedBl = roleFightVO.speed / 3493.76f * baseNum1;
                float accBl = roleFightVO.acc / 20619.2f * baseNum1;
                float wfBl = roleFightVO.wf / 12643.2f * baseNum2;
                float mfBl = roleFightVO.mf / 10322f * baseNum2;
                float sbBl = roleFightVO.sb / 8934f * baseNum1;

                float sxBase = (hpBl + atBl + speedBl + accBl + wfBl + mfBl + sbBl) / 6;

                float hurtJmBl = roleFightVO.hurtJm / 100f;
                float bjBl = roleFightVO.bj / 100f * 0.75f;
                float rxBl = roleFightVO.rx / 100f * 0.6f;
                float xxBl = roleFightVO.xx / 100f * 0.4f;
                float hfBl = roleFightVO.hf / 100f * 0.6f;
                float jsBl = roleFightVO.js / 100f * 0.5f;
                float ljBl = roleFightVO.lj / 100f;
                float fjBl = roleFightVO.fj / 100f * 0.5f;
                float fsBl = roleFightVO.fs / 100f * 0.5f;
                float xtgflj = roleFightVO.xtgflj / 100f * 0.6f;
                float cooBl = roleFightVO.coo / 100f * 0.6f;
                float addShBl = roleFightVO.addSH / 100f * 1.2f;

                // Centred on 49.5: jiyuan 99 gives 0.15, 49.5 gives 0 and 0 gives -0.15. It
                // multiplies the attack term.
                float jiyuanBl = (roleFightVO.jiyuan - 49.5f) * 0.15f / 49.5f;

                float gtBl = 0;
                NewRoleService roleService = MVCSBaseData.serviceDic[NewRoleService.NAME] as NewRoleService;
                gt tempgt = roleService?.getRoleCurSelectGt(this);
                if (tempgt != null)
                {
                    // The gt ratio depends on the selected gt's lv and nowChong. lv 1 gives 0.1;
                    // lv 2 gives 0.12, or 0.24 from nowChong 5; lv 3 gives 0.15, 0.3 from nowChong
                    // 5, or 0.45 exactly at 8; lv 4 gives 0.2, 0.4 from nowChong 5, or 0.6 exactly
                    // at 10. Other levels give 0.
                    switch (tempgt.lv)
                    {
                        case 1:
                            gtBl = 0.1f;
                            break;
                        case 2:
                            gtBl = tempgt.nowChong >= 5 ? 0.24f : 0.12f;
                            break;
                        case 3:
                            if (tempgt.nowChong < 5)
                            {
                                gtBl = 0.15f;
                            }
                            else
                            {
                                gtBl = tempgt.nowChong == 8 ? 0.45f : 0.3f;
                            }
                            break;
                        case 4:
                            if (tempgt.nowChong < 5)
                            {
                                gtBl = 0.2f;
                            }
                            else
                            {
                                gtBl = tempgt.nowChong == 10 ? 0.6f : 0.4f;
                            }
                            break;
                        default:
                            break;
                    }
                }

                int skillNum = 0;
                // Each skill in the selected set adds skillLv * lv * 50; the total is later
                // divided by 6 with integer division.
                foreach (skill tempSkill in (roleService)?.getRoleCurSelectSkill(this))
                {
                    skillNum += (tempSkill.skillLv) * tempSkill.lv * 50;
                }

                int baseCX = 0;

                // The item of equipment type 500 decides a flat bonus: 2000 for LONG or Sword
                // kinds, 8000 for Axe or Spear kinds, and 0 otherwise or when none is equipped.
                ItemVO weaponVo = roleService?.GetRoleEquipByType(this, 500);
                if (weaponVo != null)
                {
                    if (weaponVo.kind == (int)WeaponSubType.LONG || weaponVo.kind == (int)WeaponSubType.Sword)
                    {
                        baseCX = 2000;
                    }
                    else if (weaponVo.kind == (int)WeaponSubType.Axe || weaponVo.kind == (int)WeaponSubType.Spear)
                    {
                        baseCX = 8000;
                    }
                }
                //--------------天赋系数

                float tfXS = 0;
                float tfZengYi = GetTianfuZengyi();

                // Health is boosted by the defensive ratios and divided by (1 - hurtJm / 100), and
                // attack is multiplied by the offensive ratios; the remaining scaled stats are
                // added plain. skillNum / 6 is integer division, and tfXS is always 0 here.
                powerNum = hpBl * (1 + fsBl) * (1 + xxBl) * (1 + hfBl) / (1 - hurtJmBl)
                    + atBl * (1 + jiyuanBl) * (1 + bjBl) * (1 + jsBl) * (1 + fjBl) * (1 + cooBl) * (1 + addShBl)
                    + speedBl + accBl + wfBl + mfBl + sbBl + sxBase * (ljBl + xtgflj + rxBl + tfZengYi + gtBl + tfXS) + baseCX + skillNum / 6;

                float endDate = UnityEngine.Time.realtimeSinceStartup - startDate;
                UnityEngine.Debug.LogError(string.Format("{0}：计算战力 耗时：{1} powerNum：{2}", name, endDate, powerNum));
                // Convert.ToInt32 rounds a float to the nearest int, with halves going to the even
                // neighbour.
                return Convert.ToInt32(powerNum);
			}
		}

		/// <summary>
		/// 获得天赋的增益部分
		/// </summary>
		private float GetTianfuZengyi()
		{
			// Talent ids in the listed set get 0.02 times getFTAddData; every other tfid gives 0.
			// Example: a multiplier of 1.2 gives 0.024, and a role with roleId of 1000 or more
			// gets 0.02 * 5 = 0.1.
			float result = 0;
			float temp = getFTAddData();
			switch (this.tfid)
			{
				//力量
				case 1:
				case 6:
				case 8:
				case 9:
				case 10:
				case 11:
				case 15:
				case 20:
				case 21:
				case 22:
				case 23:
				case 24:
				case 25:
				case 26:
				case 27:
					{
						result = 0.02f;
						break;
					}
				default:
					{
						result = 0f;
						break;
					}
			}
			return result * temp;
		}


		/// <summary>
		/// Scales an item stat in two steps. First the selected gt boosts it, by 1.3 for Key 45 or
		/// 1.5 for Key 46, both only from nowChong 5. Then the item loses 20% per level above jj /
		/// 2 + 1. Example: lv 25 gives jj 2 and jie 2, so an item of level 4 is multiplied by 0.6.
		/// </summary>
		private float addequip(float addNum, int itemLv)
		{
			NewRoleService roleService = MVCSBaseData.serviceDic[NewRoleService.NAME] as NewRoleService;
			gt tempgt = roleService?.getRoleCurSelectGt(this);
			if (tempgt != null)
			{
				if (tempgt.Key == 45 && tempgt.nowChong >= 5)
				{
					addNum *= 1.3f;
				}
				else if (tempgt.Key == 46 && tempgt.nowChong >= 5)
				{
					addNum *= 1.5f;
				}
			}
			int jie = jj / 2 + 1;
			if (jie < itemLv)
			{
				// A gap of 5 levels makes the factor 0, and larger gaps make it negative.
				addNum *= 1f - (itemLv - jie) * 0.2f;
			}
			return addNum;
		}

		private int _castChenghao;
		public int castChenghao
		{
			get { return _castChenghao; }
			set { _castChenghao = DetailChange(_castChenghao, value); }
		}

		private int _alchemyChenghao;
		public int alchemyChenghao
		{
			get { return _alchemyChenghao; }
			set { _alchemyChenghao = DetailChange(_alchemyChenghao, value); }
		}

		private int _fuluChenghao;
		public int fuluChenghao
		{
			get { return _fuluChenghao; }
			set { _fuluChenghao = DetailChange(_fuluChenghao, value); }
		}

		private int _gjgShengChanSldLv;
		public int gjgShengChanSldLv
		{
			get { return _gjgShengChanSldLv; }
			set { _gjgShengChanSldLv = DetailChange(_gjgShengChanSldLv, value); }
		}

		private int _yaoyuanShengChanSldLv;
		public int yaoyuanShengChanSldLv
		{
			get { return _yaoyuanShengChanSldLv; }
			set { _yaoyuanShengChanSldLv = DetailChange(_yaoyuanShengChanSldLv, value); }
		}

		private int _castingSldLv = 1;
		public int castingSldLv
		{
			get { return _castingSldLv; }
			set { _castingSldLv = DetailChange(_castingSldLv, value); }
		}

		private int _alchemySldLv = 1;
		public int alchemySldLv
		{
			get { return _alchemySldLv; }
			set { _alchemySldLv = DetailChange(_alchemySldLv, value); }
		}

		private int _FuluSldLv = 1;
		public int FuluSldLv
		{
			get { return _FuluSldLv; }
			set { _FuluSldLv = DetailChange(_FuluSldLv, value); }
		}

		private int _castingFuLuSLD;
		public int castingFuLuSLD
		{
			get { return _castingFuLuSLD; }
			set { _castingFuLuSLD = BriefChange(_castingFuLuSLD, value); }
		}

		private float _gjgSLD;
		public float gjgSLD
		{
			get { return _gjgSLD; }
			set { _gjgSLD = BriefChange(_gjgSLD, value); }
		}

		private float _yaoyuanSLD;
		public float yaoyuanSLD
		{
			get { return _yaoyuanSLD; }
			set { _yaoyuanSLD = BriefChange(_yaoyuanSLD, value); }
		}

		private int _castingSLD;
		public int castingSLD
		{
			get { return _castingSLD; }
			set { _castingSLD = BriefChange(_castingSLD, value); }
		}

		private int _alchemySLD;
		public int alchemySLD
		{
			get { return _alchemySLD; }
			set { _alchemySLD = BriefChange(_alchemySLD, value); }
		}

		//---------------------------------------------------------以下为角色相关行为
		public List<int> learnBDJNList = new List<int>();

		/// <summary>
		/// Three gt slots. selectGTGFIndex picks one of them for gtAddHp and gtAddAt; an empty slot
		/// is null.
		/// </summary>
		public gt[] gtArr = new gt[3];

		/// <summary>
		/// Every gt in this list contributes to getGTAddNum and canfly, whichever slot is selected.
		/// </summary>
		public List<gt> learnGtList = new List<gt>();

		public skill[] skillArr0 = new skill[6];
		public skill[] skillArr1 = new skill[6];
		public skill[] skillArr2 = new skill[6];
		public List<skill> learnSkillList = new List<skill>();

		/// <summary>
		/// Rerolls the base stats through NewRoleService and clears every learned gt, skill and
		/// slot. It then resets level and experience through their setters, so a role with a DBId
		/// raises the matching save events.
		/// </summary>
		public void restRoleData()
		{
			NewRoleService newRoleService = (NewRoleService)MVCSBaseData.serviceDic[NewRoleService.NAME];

			baseRoleDataVO = newRoleService.RandomRoleFightData(this);
			learnGtList.Clear();
			learnSkillList.Clear();

			for (int a = 0; a < gtArr.Length; a++) gtArr[a] = null;

			for (int a = 0; a < skillArr0.Length; a++) skillArr0[a] = null;
			for (int a = 0; a < skillArr1.Length; a++) skillArr1[a] = null;
			for (int a = 0; a < skillArr2.Length; a++) skillArr2[a] = null;

			lv = 1;
			lvupType = 0;
			exp = 0;
			expFull = 0;
			gtSkillAdd = 0;
			selectGTGFIndex = 0;
		}

		/// <summary>
		/// 清除所有和杂坛相关状态
		/// </summary>
		public void resetWoDiStatus()
		{
			// The setters here go through DetailChange, so each field that actually changes raises
			// its own detail save event.
			workType = 0;
			wodiZhiwei = 0;
			wodiMenPaiId = -1;
			wodiCaoZuoTime = 0;
			wodiCaoZuoCD = 0;
			wdZWJudgeTime = 0;
			wdStartCloseTime = 0;
		}

		public void initBDJN()
		{
		}

		/// <summary>
		/// 初始化全部战斗相关数据
		/// </summary>
		public void initFightData()
		{
			// The equipment list is rebuilt before roleFightVO, which is then created fresh. The
			// GT, TF and FB initialisers fill its parts, and the initType calls come last, after
			// all three parts exist.
			initFightEquip();

			roleFightVO = new RoleFightVO(this);

			initNewGT();
			initNewTF();
			initNewFB();
			roleFightVO.iGTFight.initType();
			roleFightVO.iTFFight.initType();
			roleFightVO.iFBFight.initType();

		}

		/// <summary>
		/// Replaced by initFightData on each call, including on every read of Zhanli.
		/// </summary>
		public RoleFightVO roleFightVO;

		/// <summary>
		/// 初始化功法的属性
		/// </summary>
		public void initNewGT()
		{
			// getBDJN returns null only when no gt is selected, and then the fight handler for id
			// 0 is used without being initialised here.
			GameModel _gameModel = (GameModel)MVCSBaseData.modelDic[GameModel.NAME];
            FightModel fightModel = (FightModel)(MVCSBaseData.modelDic[FightModel.NAME]);
			NewRoleService nrs = MVCSBaseData.serviceDic[NewRoleService.NAME] as NewRoleService;
			FightingRunService _fightingRunService = (FightingRunService)MVCSBaseData.serviceDic[FightingRunService.NAME];
			ConfigModel _configModel = (ConfigModel)MVCSBaseData.modelDic[ConfigModel.NAME];
			List<bdjn> bdjnVoList = getBDJN();
			if (bdjnVoList != null)
			{
				gt gtTempVo = nrs?.getRoleCurSelectGt(this);
				roleFightVO.iGTFight = fightModel.getIGTFight(gtTempVo.Key);
                roleFightVO.iGTFight.initGTFight(gtTempVo, bdjnVoList, this, _fightingRunService, _gameModel, _configModel);
			}
			else
			{
				roleFightVO.iGTFight = fightModel.getIGTFight(0);
			}
		}

		/// <summary>
		/// 得到角色身上所有被动技能
		/// </summary>
		public List<bdjn> getBDJN()
		{
			// Builds the passive list from the selected gt. bd1 is always included, and bd5 is
			// added from nowChong 5 when bd5 is positive. bd10 needs nowChong 10 for gt lv 4 and
			// above, or 8 below that. Each entry is marked as running and points back to this
			// role.
			ConfigModel cfm = (ConfigModel)MVCSBaseData.modelDic[ConfigModel.NAME];

			NewRoleService nrs = MVCSBaseData.serviceDic[NewRoleService.NAME] as NewRoleService;
			gt _tempGTBaseVo = nrs?.getRoleCurSelectGt(this);
			if (_tempGTBaseVo != null)
			{
				List<bdjn> bdjnVoList = new List<bdjn>();

				bdjn bdjnTempVo = cfm.creatNewBDJN(_tempGTBaseVo.bd1);
				bdjnTempVo.isRun = true;
				bdjnTempVo.roleVO = this;
				bdjnVoList.Add(bdjnTempVo);

				if (_tempGTBaseVo.nowChong >= 5 && _tempGTBaseVo.bd5 > 0)
				{
					bdjn bdjnTempVo1 = cfm.creatNewBDJN(_tempGTBaseVo.bd5);
					bdjnTempVo1.isRun = true;
					bdjnTempVo1.roleVO = this;
					bdjnVoList.Add(bdjnTempVo1);
				}

				if (_tempGTBaseVo.lv >= 4)
				{
					if (_tempGTBaseVo.nowChong >= 10 && _tempGTBaseVo.bd10 > 0)
					{
						bdjn bdjnTempVo2 = cfm.creatNewBDJN(_tempGTBaseVo.bd10);
						bdjnTempVo2.isRun = true;
						bdjnTempVo2.roleVO = this;
						bdjnVoList.Add(bdjnTempVo2);
					}
				}
				else
				{
					if (_tempGTBaseVo.nowChong >= 8 && _tempGTBaseVo.bd10 > 0)
					{
						bdjn bdjnTempVo3 = cfm.creatNewBDJN(_tempGTBaseVo.bd10);
						bdjnTempVo3.isRun = true;
						bdjnTempVo3.roleVO = this;
						bdjnVoList.Add(bdjnTempVo3);
					}
				}
				return bdjnVoList;
			}
            return null;
		}

		/// <summary>
		/// 初始化天赋的属性
		/// </summary>
		public void initNewTF()
		{
			// The talent handler is looked up by tfid. Its display name comes from TianfuDic only
			// for tfid above 0, so tfid 0 passes an empty name.
			FightModel _fightModel = (FightModel)MVCSBaseData.modelDic[FightModel.NAME];
			FightingRunService _fightingRunService = (FightingRunService)MVCSBaseData.serviceDic[FightingRunService.NAME];
			GameModel _gameModel = (GameModel)MVCSBaseData.modelDic[GameModel.NAME];
			ConfigModel _configModel = (ConfigModel)MVCSBaseData.modelDic[ConfigModel.NAME];

			NewRoleService nrs = MVCSBaseData.serviceDic[NewRoleService.NAME] as NewRoleService;
			gt _tempGTBaseVo = nrs?.getRoleCurSelectGt(this);

			roleFightVO.iTFFight = _fightModel.getITFFight(tfid);
			string _tempStr = "";
			if (tfid > 0)
			{
				_tempStr = _configModel.TianfuDic[tfid].name;
			}
			roleFightVO.iTFFight.initTFFight(_tempGTBaseVo, this, _fightingRunService, _gameModel, _configModel, _tempStr);
		}

		/// <summary>
		/// 初始化法宝的属性
		/// </summary>
		public void initNewFB()
		{
			// The equipment item of type 500 picks the handler. Its id is itemId % 500000, so an
			// itemId of 500012 gives 12; with no such item the id is 0. fabaoDic must hold an
			// entry for the id used, including 0.
			FightModel _fightModel = (FightModel)MVCSBaseData.modelDic[FightModel.NAME];

			ItemVO _fbItem = getEquipByType(500);
			FightingRunService _fightingRunService = (FightingRunService)MVCSBaseData.serviceDic[FightingRunService.NAME];
			NewRoleService _nrs = (NewRoleService)MVCSBaseData.serviceDic[NewRoleService.NAME];

			GameModel _gameModel = (GameModel)MVCSBaseData.modelDic[GameModel.NAME];
			ConfigModel _configModel = (ConfigModel)MVCSBaseData.modelDic[ConfigModel.NAME];
			gt _tempGTBaseVo = _nrs.getRoleCurSelectGt(this);

			int _tempFBId = 0;

			if (_fbItem == null)
			{
				roleFightVO.iFBFight = _fightModel.getIFBFight(0);
			}
			else
			{
				_tempFBId = _fbItem.itemId % 500000;
				roleFightVO.iFBFight = _fightModel.getIFBFight(_tempFBId);
				roleFightVO.iFBFight.fbID = _tempFBId;
			}
			roleFightVO.iFBFight.initFBFight(this, _fightingRunService, _gameModel, _configModel,_fightModel.fabaoDic[_tempFBId]);

		}

		#region 新的顺序背包物品的增加和寻找（暂时8个装备+2个法宝）.zbfb的顺序是 武器 - 物防 - 法防 - 饰品 - 坐骑 - 宝物1 - 宝物2

		/// <summary>
		/// Five string item ids, in the slot order that ZbFbArrModify reorders; an empty string
		/// means the slot is free.
		/// </summary>
		public string[] ZbFbArr { get; } = new string[] { "", "", "", "", "" };

		/// <summary>
		/// 重构战斗用装备列表
		/// </summary>
		public void initFightEquip()
		{
			// A new list is assigned first, so a role with a blank DBId ends up with no equipment
			// at all. Otherwise every non-empty slot id is looked up in AllItemVos and added in
			// slot order.
			equipList = new List<ItemVO>();
			if (string.IsNullOrWhiteSpace(DBId))
			{
				return;
			}
			NewItemModel itemModel = (NewItemModel)MVCSBaseData.modelDic[NewItemModel.NAME];
			
			foreach (var item in ZbFbArr)
			{
				if (!string.IsNullOrEmpty(item))
				{
					var vo = itemModel.AllItemVos[item];
					equipList.Add(vo);
				}
			}
		}

		/// <summary>
		/// Read by every equipment getter through getEquipList. It holds whatever the last
		/// initFightEquip built, so changes to ZbFbArr show only after the next rebuild.
		/// </summary>
		public List<ItemVO> equipList = new List<ItemVO>();
		public List<ItemVO> getEquipList()
		{
			return equipList;
		}
        #endregion

        /// <summary>
        /// 获得天赋数量（大抵超过3就不能再有加成了）
        /// </summary>
        public float getFTAddData()
        {
            // For roleId below 1000 the multiplier is 1 plus tfNumAdd at index daDian.tfNum
            // divided by 100; for example, a table value of 20 gives 1.2.
            DaDianModel daDian = (DaDianModel)MVCSBaseData.modelDic[DaDianModel.NAME];
            ConfigModel cfm = (ConfigModel)MVCSBaseData.modelDic[ConfigModel.NAME];
			if (roleId < 1000)
			{
				return (1f +cfm.tfNumAdd[daDian.tfNum] / 100f);
			}
			return 5f;//其他和npc取的是最大值
		}

		//---------寻找道具（从背景中得到,一定要从背包中得到）
		public ItemVO getEquipByType(int type)
		{
			// Returns the first non-null item whose type matches, or null when none is equipped.
			List<ItemVO> list = getEquipList();
			for (int a = 0, len = list.Count; a < len; a++)
			{
				if (list[a] != null && list[a].type == type)
				{
					return list[a];
				}
			}
			return null;
		}

		/// <summary>
		/// 步法加成
		/// </summary>
		private int bdadd(int type, int num)
		{
			// Only type 201 is scaled, by addJian, which is currently 1, so the value comes back
			// unchanged.
			if (type == 201)
				num = (int)(num * addJian);
			return num;
		}

		/// <summary>
		/// 天赋加成（百分比）
		/// </summary>
		private int tfBLadd(int type, float num)
		{
            // Each type is matched on its own, so at most one multiplier applies, each with
            // half-up rounding. Other types are only truncated by the final cast. Example: 10.6 of
            // type 201 with tfid 2 and a multiplier of 1.5 gives 10.6 * 1.03 + 0.5, which is 11;
            // any other type gives 10.
            if (type == 201)
                num = (int)(num * tfjxAdd + 0.5f);
            if (type == 231)
                num = (int)(num * tfyfAdd + 0.5f);
            if (type == 241)
                num = (int)(num * tfxzAdd + 0.5f);
            if (type == 261)
                num = (int)(num * tfpsAdd + 0.5f);
            return (int)num;
		}

		/// <summary>
		/// 天赋加成（百分比，保留小数）
		/// </summary>
		private float tfBLaddFloat(int type, float num)
		{
            // Same type-to-talent mapping as tfBLadd, without rounding, for the fractional chance
            // stats.
            if (type == 201)
                num *= tfjxAdd;
            if (type == 231)
                num *= tfyfAdd;
            if (type == 241)
                num *= tfxzAdd;
            if (type == 261)
                num *= tfpsAdd;
            return num;
		}


		/// <summary>
		/// 天赋攻击加成
		/// </summary>
		public float tfBuy()
		{
			// With tfid 13 and a multiplier of 1 this gives 1.98; every other tfid gives 1.
			if (tfid == 13)
			{
				return (2 - 0.02f * getFTAddData());
			}
			else
			{
				return (1);
			}
		}

		/// <summary>
		/// 天赋造物防加成
		/// </summary>
		public float tfSell()
		{
			// With tfid 13 and a multiplier of 1 this gives 1.02.
			if (tfid == 13)
			{
				return (1 + 0.02f * getFTAddData());
			}
			else
			{
				return (1);
			}
		}

		/// <summary>
		/// 增加击杀获得真元比例
		/// </summary>
		public float tfAddZY()
		{
			// With tfid 14 the multiplier rises by 0.04 per unit of getFTAddData, so 1 gives 1.04
			// and a non-player role gives 1.2.
			if (tfid == 14)
			{
				return 1f + 0.04f * getFTAddData();
			}
			else
			{
				return (1);
			}
		}

		/// <summary>
		/// 道行天赋
		/// </summary>
		public List<int> tfxltp
		{
			get
			{
				// Always two entries: for tfid 16, 3 * F and F rounded half up, otherwise two
				// zeros. With F = 1.5 the values are 5 and 2.
				List<int> _tempArr = new List<int>();
				if (tfid == 16)
				{
					_tempArr.Add((int)(3 * getFTAddData() + 0.5f));
					_tempArr.Add((int)(1 * getFTAddData() + 0.5f));
				}
				else
				{
					_tempArr.Add(0);
					_tempArr.Add(0);
				}
				return _tempArr;
			}
		}

		/// <summary>
		/// 物防掉落灵魂石天赋
		/// </summary>
		public int tfsefs
		{
			// With tfid 21 this is 8 * F rounded half up, so F = 1.2 gives 10.
			get
			{
				if (tfid == 21)
				{
					return (int)(8 * getFTAddData() + 0.5f);
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// 自带免死衣服
		/// </summary>
		public bool tfzdmysw
		{
			get
			{
				if (tfid == 18)
				{
					// A new roll on every read, so two reads can disagree. Range(0, 100) yields 0
					// to 99, so with F of 5 the limit is 100 and the result is always true.
					if (UnityEngine.Random.Range(0, 100) < 20f * getFTAddData())
					{
						return (true);
					}
					else
					{
						return (false);
					}
				}
				else
				{
					return (false);
				}
			}
		}

		#region 天赋的值
		/// <summary>
		/// Only tfid 17 changes jiyuan, by 3% per unit of getFTAddData; it is applied in the jiyuan
		/// getter after the sum.
		/// </summary>
		public float tfJiyuanAdd
		{
			get
			{
				if (this.tfid == 17)
				{
					return 1f + 0.03f * this.getFTAddData();
				}
				else
				{
					return 1f;
				}
			}
		}

        /// <summary>
        /// 锦衣夜行天赋
        /// </summary>
        public float tfjxAdd
        {
            // tfid 2 to 5 each raise one item type by 2% per unit of getFTAddData: 2 for type 201,
            // 3 for 231, 4 for 241 and 5 for 261, as used in tfBLadd.
            get
            {
                if (this.tfid == 2)
                {
                    return 1f + 0.02f * this.getFTAddData();
                }
                else
                {
                    return 1f;
                }
            }
        }

        /// <summary>
        /// 养缘天赋
        /// </summary>
        public float tfyfAdd
        {
            get
            {
                if (this.tfid == 3)
                {
                    return 1f + 0.02f * this.getFTAddData();
                }
                else
                {
                    return 1f;
                }
            }
        }

        /// <summary>
        /// 血咒天赋
        /// </summary>
        public float tfxzAdd
        {
            get
            {
                if (this.tfid == 4)
                {
                    return 1f + 0.02f * this.getFTAddData();
                }
                else
                {
                    return 1f;
                }
            }
        }

        /// <summary>
        /// 配饰加成天赋
        /// </summary>
        public float tfpsAdd
        {
            get
            {
                if (this.tfid == 5)
                {
                    return 1f + 0.02f * this.getFTAddData();
                }
                else
                {
                    return 1f;
                }
            }
        }

    
        #endregion
        /// <summary>
        /// 获得功法给此角色产生的加成（加成数值）
        /// </summary>
        public int getGTAddNum(string dataName)
		{
			// Sums one named value over every learned gt through the FightDataGTVO that config
			// returns. It looks for a public field on the runtime type, then a field on its base
			// type, and finally a property two levels up, and casts the result to int. Example:
			// two learned gts with hp 30 and 50 give 80.
			int num = 0;
			ConfigModel cfm = (ConfigModel)MVCSBaseData.modelDic[ConfigModel.NAME];
			List<gt> gtList = this.learnGtList;
			int gtNum = gtList.Count;
			for (int a = 0; a < gtNum; a++)
			{
				if (gtList[a] != null)
				{
					FightDataGTVO _tempGTFightVo = cfm.GetFightDataGtvo(gtList[a]);
					FieldInfo _tfi = _tempGTFightVo.GetType().GetField(dataName);
					if (_tfi == null)
					{
						_tfi = _tempGTFightVo.GetType().BaseType.GetField(dataName);
						if (_tfi == null)
						{
							PropertyInfo _tpi = _tempGTFightVo.GetType().BaseType.BaseType.GetProperty(dataName);
							num += (int)_tpi.GetValue(_tempGTFightVo, null);
						}
						else
						{
							num += (int)_tfi.GetValue(_tempGTFightVo);
						}
					}
					else
					{
						num += (int)_tfi.GetValue(_tempGTFightVo);
					}
				}
			}
			return num;
		}

		public int tipo
		{
			get
			{
				int num = baseRoleDataVO.tipo;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum1 = 0;
					tempNum1 += list[a].fightData.tipo;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].tipo;
							}
						}
					}
					tempNum1 = (int)(addequip(tempNum1, list[a].lv) + 0.5f);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				num += tempNum;
				return num;
			}
		}

		public int gengu
		{
			get
			{
				int num = baseRoleDataVO.gengu;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum1 = 0;
					tempNum1 += list[a].fightData.gengu;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].gengu;
							}
						}
					}
					tempNum1 = (int)(addequip(tempNum1, list[a].lv) + 0.5f);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				return tempNum + num;
			}
		}

        /// <summary>
        /// The ratio of base speed to current speed; with base 100 and speed 125 the result is 0.8.
        /// </summary>
        public float CurrentOrBaseSpeedBL()
        {
           return (float)baseRoleDataVO.speed / (speed * addTempSpeed);
        }

        public float addTempSpeed
        {
            get
            {
                return 1;
            }
        }

        public int baseSpeed
		{
			get { return baseRoleDataVO.speed + mon_speed; }
		}

		public int equipSpeed
		{
			get
			{
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int num = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum = 0;
					tempNum += list[a].fightData.speed;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum += list[a].addFightDataArr[b].speed;
							}
						}
					}
					tempNum = (int)(addequip(tempNum, list[a].lv) + 0.5f);
					tempNum = tfBLadd(list[a].type, tempNum);
					num += tempNum;

				}
				return num;
			}
		}

		/// <summary>
		/// Base, equipment and gt bonus are summed before the lot-draw value for 60003 multiplies
		/// the total, rounded to the nearest int.
		/// </summary>
		public int speed
		{
			get
			{
                int num = baseSpeed;
                num += equipSpeed;
				num += getGTAddNum("speed");
				if (MVCSBaseData.modelDic.ContainsKey(LotDrawModel.NAME) && MVCSBaseData.modelDic[LotDrawModel.NAME] != null)
				{
					var lotModel = MVCSBaseData.modelDic[LotDrawModel.NAME] as LotDrawModel;
					float speedValue = lotModel.GetLotDrawDataDefaultOne((int)SpecialAwardEnum.LIST_NAG_SKILL_HURT_ADD_HP, new int[] { 60003 });
					num = Mathf.RoundToInt(num * speedValue);
				}
				return num;
			}
		}

		public int shenshi
		{
			get
			{
				int num = baseRoleDataVO.shenshi;
				List<ItemVO> list = getEquipList();
				int equipNum = list.Count;
				int tempNum = 0;
				for (int a = 0; a < equipNum; a++)
				{
					int tempNum1 = 0;
					tempNum1 += list[a].fightData.shenshi;
					if (list[a].addFightDataArr != null)
					{
						for (int b = 0, len = list[a].addFightDataArr.Length; b < len; b++)
						{
							if (list[a].addFightDataArr[b] != null)
							{
								tempNum1 += list[a].addFightDataArr[b].shenshi;
							}
						}
					}
					tempNum1 = (int)(addequip(tempNum1, list[a].lv) + 0.5f);
					tempNum1 = tfBLadd(list[a].type, tempNum1);
					tempNum += tempNum1;
				}
				return num + tempNum;
			}
		}

        
        /// <summary>
        /// Public form for callers that change a field directly; it raises the detail save without
        /// comparing any values.
        /// </summary>
        public void DetailChange()
		{
			if (!string.IsNullOrWhiteSpace(DBId))
			{
				Dispatcher.getInstance().dispatchEvent(globals.GlobalEvent.SAVE_ROLE_DETAIL_DATA, DBId);
			}
		}

		/// <summary>
		/// Setter helper. An unchanged value returns early with no event. Otherwise the new value
		/// is returned and, when DBId is not blank, SAVE_ROLE_DETAIL_DATA is dispatched with DBId.
		/// </summary>
		private int DetailChange(int oldValue, int newValue)
        {
            if (Equals(oldValue, newValue))
            {
                return oldValue;
            }
            if (!string.IsNullOrWhiteSpace(DBId))
			{
				Dispatcher.getInstance().dispatchEvent(globals.GlobalEvent.SAVE_ROLE_DETAIL_DATA, DBId);
			}
            return newValue;
        }

        /// <summary>
        /// String form of the same rule; Equals also treats two nulls as unchanged.
        /// </summary>
        private string DetailChange(string oldValue, string newValue)
        {
            if (Equals(oldValue, newValue))
            {
                return oldValue;
            }
            if (!string.IsNullOrWhiteSpace(DBId))
			{
				Dispatcher.getInstance().dispatchEvent(globals.GlobalEvent.SAVE_ROLE_DETAIL_DATA, DBId);
			}
            return newValue;
        }

		/// <summary>
		/// Same as the int DetailChange, but dispatches SAVE_ROLE_BRIEF_DATA; used by lv and the
		/// crafting proficiency values.
		/// </summary>
		private int BriefChange(int oldValue, int newValue)
		{
			if (Equals(oldValue, newValue))
			{
				return oldValue;
			}
			if (!string.IsNullOrWhiteSpace(DBId))
			{
				Dispatcher.getInstance().dispatchEvent(globals.GlobalEvent.SAVE_ROLE_BRIEF_DATA, DBId);
			}
			return newValue;
		}

		/// <summary>
		/// Compares truncated values, so changes inside the same whole number are stored quietly.
		/// Unlike the other helpers it returns newValue even in that case, so fractional progress
		/// is never lost.
		/// </summary>
		private float BriefChange(float oldValue, float newValue)
		{
			if ((int)oldValue == (int)newValue)
			{
				return newValue;
			}
			if (!string.IsNullOrWhiteSpace(DBId))
			{
				Dispatcher.getInstance().dispatchEvent(globals.GlobalEvent.SAVE_ROLE_BRIEF_DATA, DBId);
			}
			return newValue;
		}

		/// <summary>
		/// Requires base_random and all twenty grow tables to be set. Each raw stat is scaled by
		/// the two percentages and rounded half up: _tipo 50 with base_random of 80 and 120 gives
		/// 40 and 60.
		/// </summary>
		public IAnalyzeData AnalyzeData()
		{
			minBaseRoleDataVO.tipo = (int)((float)_tipo * ((float)base_random[0] / 100) + 0.5f);
			maxBaseRoleDataVO.tipo = (int)((float)_tipo * ((float)base_random[1] / 100) + 0.5f);

			minBaseRoleDataVO.gengu = (int)((float)_gengu * ((float)base_random[0] / 100) + 0.5f);
			maxBaseRoleDataVO.gengu = (int)((float)_gengu * ((float)base_random[1] / 100) + 0.5f);

			minBaseRoleDataVO.speed = (int)((float)_speed * ((float)base_random[0] / 100) + 0.5f);
			maxBaseRoleDataVO.speed = (int)((float)_speed * ((float)base_random[1] / 100) + 0.5f);

			minBaseRoleDataVO.shenshi = (int)((float)_shenshi * ((float)base_random[0] / 100) + 0.5f);
			maxBaseRoleDataVO.shenshi = (int)((float)_shenshi * ((float)base_random[1] / 100) + 0.5f);

			minBaseRoleDataVO.jiyuan = (int)((float)_jiyuan * ((float)base_random[0] / 100) + 0.5f);
			maxBaseRoleDataVO.jiyuan = (int)((float)_jiyuan * ((float)base_random[1] / 100) + 0.5f);

			minBaseRoleDataVO.meili = (int)((float)_meili * ((float)base_random[0] / 100) + 0.5f);
			maxBaseRoleDataVO.meili = (int)((float)_meili * ((float)base_random[1] / 100) + 0.5f);

			minBaseRoleDataVO.gjg = (int)((float)_gjg * ((float)base_random[0] / 100) + 0.5f);
			maxBaseRoleDataVO.gjg = (int)((float)_gjg * ((float)base_random[1] / 100) + 0.5f);

			minBaseRoleDataVO.yaoyuan = (int)((float)_yaoyuan * ((float)base_random[0] / 100) + 0.5f);
			maxBaseRoleDataVO.yaoyuan = (int)((float)_yaoyuan * ((float)base_random[1] / 100) + 0.5f);

			minBaseRoleDataVO.casting = (int)((float)_casting * ((float)base_random[0] / 100) + 0.5f);
			maxBaseRoleDataVO.casting = (int)((float)_casting * ((float)base_random[1] / 100) + 0.5f);

			minBaseRoleDataVO.alchemy = (int)((float)_alchemy * ((float)base_random[0] / 100) + 0.5f);
			maxBaseRoleDataVO.alchemy = (int)((float)_alchemy * ((float)base_random[1] / 100) + 0.5f);

			//---------------------------------随机数

			//锻造师没有成长值
			minGrowRoleDataVOArr = new BaseRoleDataVO[10];
			maxGrowRoleDataVOArr = new BaseRoleDataVO[10];
			//第十（XD）阶直接没有突破
			minDJGrowRoleDataVOArr = new BaseRoleDataVO[10];
			maxDJGrowRoleDataVOArr = new BaseRoleDataVO[10];
			for (int a = 0; a < 10; a++)
			{
				minGrowRoleDataVOArr[a] = new BaseRoleDataVO();
				maxGrowRoleDataVOArr[a] = new BaseRoleDataVO();
				minDJGrowRoleDataVOArr[a] = new BaseRoleDataVO();
				maxDJGrowRoleDataVOArr[a] = new BaseRoleDataVO();

				minGrowRoleDataVOArr[a].tipo = tipo_grow[a][0];
				maxGrowRoleDataVOArr[a].tipo = tipo_grow[a][1];

				// Only the first nine tiers get DJ growth; tier 9 is left at the BaseRoleDataVO
				// defaults in both DJ arrays.
				if (a < 9)
				{
					minDJGrowRoleDataVOArr[a].tipo = tipo_dj_grow[a][0];
					maxDJGrowRoleDataVOArr[a].tipo = tipo_dj_grow[a][1];
				}
			}
			for (int a = 0; a < 10; a++)
			{
				minGrowRoleDataVOArr[a].gengu = gengu_grow[a][0];
				maxGrowRoleDataVOArr[a].gengu = gengu_grow[a][1];

				if (a < 9)
				{
					minDJGrowRoleDataVOArr[a].gengu = gengu_dj_grow[a][0];
					maxDJGrowRoleDataVOArr[a].gengu = gengu_dj_grow[a][1];
				}
			}
			for (int a = 0; a < 10; a++)
			{
				minGrowRoleDataVOArr[a].speed = speed_grow[a][0];
				maxGrowRoleDataVOArr[a].speed = speed_grow[a][1];

				if (a < 9)
				{
					minDJGrowRoleDataVOArr[a].speed = speed_dj_grow[a][0];
					maxDJGrowRoleDataVOArr[a].speed = speed_dj_grow[a][1];
				}
			}
			for (int a = 0; a < 10; a++)
			{
				minGrowRoleDataVOArr[a].shenshi = shenshi_grow[a][0];
				maxGrowRoleDataVOArr[a].shenshi = shenshi_grow[a][1];

				if (a < 9)
				{
					minDJGrowRoleDataVOArr[a].shenshi = shenshi_dj_grow[a][0];
					maxDJGrowRoleDataVOArr[a].shenshi = shenshi_dj_grow[a][1];
				}
			}
			for (int a = 0; a < 10; a++)
			{
				minGrowRoleDataVOArr[a].jiyuan = jiyuan_grow[a][0];
				maxGrowRoleDataVOArr[a].jiyuan = jiyuan_grow[a][1];

				if (a < 9)
				{
					minDJGrowRoleDataVOArr[a].jiyuan = jiyuan_dj_grow[a][0];
					maxDJGrowRoleDataVOArr[a].jiyuan = jiyuan_dj_grow[a][1];
				}
			}
			for (int a = 0; a < 10; a++)
			{
				minGrowRoleDataVOArr[a].meili = meili_grow[a][0];
				maxGrowRoleDataVOArr[a].meili = meili_grow[a][1];

				if (a < 9)
				{
					minDJGrowRoleDataVOArr[a].meili = meili_dj_grow[a][0];
					maxDJGrowRoleDataVOArr[a].meili = meili_dj_grow[a][1];
				}
			}
			for (int a = 0; a < 10; a++)
			{
				minGrowRoleDataVOArr[a].gjg = gjg_grow[a][0];
				maxGrowRoleDataVOArr[a].gjg = gjg_grow[a][1];

				if (a < 9)
				{
					minDJGrowRoleDataVOArr[a].gjg = gjg_dj_grow[a][0];
					maxDJGrowRoleDataVOArr[a].gjg = gjg_dj_grow[a][1];
				}
			}
			for (int a = 0; a < 10; a++)
			{
				minGrowRoleDataVOArr[a].yaoyuan = yaoyuan_grow[a][0];
				maxGrowRoleDataVOArr[a].yaoyuan = yaoyuan_grow[a][1];

				if (a < 9)
				{
					minDJGrowRoleDataVOArr[a].yaoyuan = yaoyuan_dj_grow[a][0];
					maxDJGrowRoleDataVOArr[a].yaoyuan = yaoyuan_dj_grow[a][1];
				}
			}
			for (int a = 0; a < 10; a++)
			{
				minGrowRoleDataVOArr[a].casting = casting_grow[a][0];
				maxGrowRoleDataVOArr[a].casting = casting_grow[a][1];

				if (a < 9)
				{
					minDJGrowRoleDataVOArr[a].casting = casting_dj_grow[a][0];
					maxDJGrowRoleDataVOArr[a].casting = casting_dj_grow[a][1];
				}
			}
			for (int a = 0; a < 10; a++)
			{
				minGrowRoleDataVOArr[a].alchemy = alchemy_grow[a][0];
				maxGrowRoleDataVOArr[a].alchemy = alchemy_grow[a][1];

				if (a < 9)
				{
					minDJGrowRoleDataVOArr[a].alchemy = alchemy_dj_grow[a][0];
					maxDJGrowRoleDataVOArr[a].alchemy = alchemy_dj_grow[a][1];
				}
			}
			// Returns the same instance, now filled, as its IAnalyzeData.
			return this;
		}
        
    }
}
