/*
 * Runs one battle between two sides of up to four roles each, driven frame by frame from
 * gameUpdate. fightingStart clears the previous battle and its pools, fills roleList with slots
 * 0-3 for the own side and 4-7 for the enemy (from FightReadyModel or fixed test data) and creates
 * the pools; playCCComplete then seeds every CD bar and unpauses. Each frame the bars grow, and
 * when one fills, fightingTurn picks attID, tragetID and defIDList and dispatches a move or
 * ranged-attack event. The public methods hurt, addHpOrBuf, qusanBuf, qusanDebuf and tanAddHp then
 * work on that shared state, append numbers to per-role hurt dictionaries and announce them with
 * FIGHT_HURT_OR_ADDHP. fightingOver checks the survivors and the 180-second clock and reports the
 * result once.
 */
using System.Collections.Generic;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using UnityEngine;
using HotFix_XXGame.globals;
using System;
namespace HotFix_XXGame.services{

public class FightingService:MVCSService
{
	/// <summary>
	/// Key under which this service is looked up with getService, the same way init fetches
	/// NewRoleService by its NAME.
	/// </summary>
	public static string NAME="FightingService";
	/// <summary>
	/// Global pause flag. While it is true, gameUpdate returns before the bars, buffs and clock
	/// advance. runJLT sets it when any bar fills and clear sets it; playCCComplete, rePlay and the
	/// end of tgzd clear it.
	/// </summary>
	public bool isStop=true;
	/// <summary>
	/// Indexed by fightTempDataVO.ID: 0-3 are the own side and 4-7 the enemy. Empty slots are kept
	/// as null entries, so an index always equals the ID. myList and enemyList hold the same
	/// objects, and enemyList[i] is the role with ID i+4.
	/// </summary>
	public List<RoleVO> roleList=new List<RoleVO>();//所有人物数据
	public List<RoleVO> myList=new List<RoleVO>();
	public List<RoleVO> enemyList=new List<RoleVO>();
	/// <summary>
	/// Both counters hold up the next turn: runJLT and tgzd start one only when both are 0, and
	/// gameUpdate waits while either is nonzero. xtgj increments xtgjRoleNum once for each
	/// triggered role.
	/// </summary>
	public int xtgjRoleNum=0;//系统攻击的人数
	public int fjRoleNum=0;//附加效果的人数
	public float temptime=0;//逻辑时间累计

	public bool isMove=true;//攻击方是否要移动
	public int attID=0;//攻击方ID
	public int tragetID=0;//主要被攻击者或者辅助者(这个值为被攻击者或辅助者，如果是全体性攻击这个值保存的是第一个被攻击者)
	public bool isOver;//战斗是否已经结束
	public List<int> defIDList=new List<int>();//全部受击者的ID
	public List<int> tempDefIDList=new List<int>();//全部受击者的ID(用于记录放完技能后，那写人需要播放自己的受击效果)
	/// <summary>
	/// Keyed by role ID. hurtDic holds the amounts in the order they were recorded and hurtTypeDic
	/// holds the matching type codes. setHurtAndTypeDic appends to both lists together, so entry k
	/// of one belongs to entry k of the other.
	/// </summary>
	public Dictionary<int,List<int>> hurtDic=new Dictionary<int,List<int>>();//保存被攻击的人和他受的伤害
	public Dictionary<int,List<int>> hurtTypeDic=new Dictionary<int,List<int>>();//保存被攻击的人和他受的伤害的类型 0-伤害 1-自补血 2-他补血 3-回复蓝
	public List<int> fjAttIDList=new List<int>();//全部附加效果攻击者的ID
	public List<int> tempFJDefIDList=new List<int>();//全部附加受击者的ID(用于记录放完技能后，那写人需要播放自己的受击效果)
	public Dictionary<int,List<int>> fjHurtDic=new Dictionary<int,List<int>>();//保存被附加攻击的人和他受的伤害
	public Dictionary<int,List<int>> fjHurtTypeDic=new Dictionary<int,List<int>>();//保存被附加攻击的人和他受的伤害的类型 0-伤害 1-自补血 2-他补血 3-回复蓝
	public List<int> xtgjAttIDList=new List<int>();//全部系统攻击者的ID
	public List<int> tempXTGJDefIDList=new List<int>();//全部系统受击者的ID(用于记录放完技能后，那写人需要播放自己的受击效果)
	public Dictionary<int,List<int>> xtgjHurtDic=new Dictionary<int,List<int>>();//保存受到系统攻击的人和他受的伤害
	public Dictionary<int,List<int>> xtgjHurtTypeDic=new Dictionary<int,List<int>>();//保存受到系统攻击的人和他受的伤害的类型 0-伤害 1-自补血 2-他补血 3-回复蓝
	public List<int> bufAndDebufIDList=new List<int>();//全部受到BufDebuf效果攻击者的ID
	public Dictionary<int,List<int>> bufAndDebufHurtDic=new Dictionary<int,List<int>>();//保存受到BufDebuf的人和他受的伤害
	public Dictionary<int,List<int>> bufAndDebufHurtTypeDic=new Dictionary<int,List<int>>();//保存受到BufDebuf的人和他受的伤害的类型 0-伤害 1-自补血 2-他补血 3-回复蓝
	/// <summary>
	/// Queue of role indices whose bar is full. runJLT and tgzd add an index only while that role's
	/// isReayFight is false, so a waiting role is queued once. fightingTurn takes the first usable
	/// entry and changeGJsx can push one to the front.
	/// </summary>
	public List<int> attList=new List<int>();//那些人是时间到了可以攻击的人
	/// <summary>
	/// Seconds left in the battle. timeUp subtracts the frame time, or tgzd's jump in that mode,
	/// and calls fightingOver once it reaches 0. clear sets it back to 180.
	/// </summary>
	private float overTime=180;//战斗到时间为0的时候战斗就结束
	public Transform[] pos=new Transform[8];
	public bool isstarDT=true;//保存战斗开始的扎排阵法是否已经发过
	public bool isfirstfif=true;
	public bool isAttFirend=false;//这次攻击是否是友军
	public FightingRunTypeService fightingRunTypeService;
	public NewRoleService _newRoleService;
	public GameModel gameModel;
	public ConfigModel configModel;
	public MapModel mapModel;
	/// <summary>
	/// Master switch for gameUpdate. Only fightingStart sets it to true, as its last step; clear
	/// and the result branches of fightingOver set it back to false.
	/// </summary>
	private bool isFightRun=false;
	/// <summary>
	/// When true, runJLT does nothing and tgzd moves every bar forward in one jump. timeUp then
	/// subtracts that jump instead of the real frame time.
	/// </summary>
	public bool isTGZD=false;//是否是调试CD
	/// <summary>
	/// Chooses initRoleDataTest over initRoleData in fightingStart. It also makes fightingOver
	/// dispatch FIF_CSEND instead of a FIGHT_OVER result.
	/// </summary>
	public bool iscsZD = false;//是否是测试战斗
	/// <summary>
	/// Position in defIDList of the role that tanAddHp heals next. rePlay and clear reset it to 0.
	/// </summary>
	public int tanIndex=0;//弹的下标
	/// <summary>
	/// Countdowns in seconds for the 3, 8, 2 and 5 second HP snapshots taken by the saveHpFor*Miao
	/// methods.
	/// </summary>
	private float miao=3;
	private float nigmiao=8;
	private float tmiao=2;
	private float fmiao=5;
	/// <summary>
	/// Number of consecutive frames gameUpdate has spent waiting. Past 300, the waits are forced
	/// open.
	/// </summary>
	public int qzNum=0;
	protected override void init()
	{
		// Models are fetched once here. fightingRunTypeService is fetched lazily in fightingStart
		// instead.
		gameModel=(GameModel)getModel(GameModel.NAME);
		mapModel=(MapModel)getModel(MapModel.NAME);
		configModel=(ConfigModel)getModel(ConfigModel.NAME);
		_newRoleService= (NewRoleService)getService(NewRoleService.NAME);
	}
	public void clear()
	{//清空所有数据
		// Releases every pool that fightingStart created, using the same path patterns. Any new
		// pool path added there must also be added here, or its pool outlives the battle.
		int len = roleList.Count;
		for (int i = 0; i < len; i++) 
		{
			if (roleList[i] != null) 
			{
				MVCSPool.clearPool("pg/obj/pg_" + roleList[i].roleId);
				MVCSPool.clearPool("sounds/so_pg/so_r_at_" + roleList [i].roleId);
				int len2 = roleList [i].skillArr.Length;
				for (int j = 0; j < len2; j++) 
				{
					if (roleList [i].skillArr [j] != null) 
					{
						MVCSPool.clearPool ("skill/obj/gj_" + roleList [i].skillArr [j].Key);
						if (roleList [i].skillArr [j].issftx > 0) 
						{
							MVCSPool.clearPool ("skill/obj/sf_" + roleList [i].skillArr [j].Key);
						}
						if (roleList [i].skillArr [j].useType == 1 && roleList[i].skillArr[j].isYD == 1 ) 
						{
							MVCSPool.clearPool ("skill/obj/fly_" + roleList [i].skillArr [j].Key);
						}
						MVCSPool.clearPool ("sounds/obj/so_sf_" + roleList [i].skillArr [j].Key);
						MVCSPool.clearPool ("sounds/obj/so_at_" + roleList [i].skillArr [j].Key);
					}
				}
			}
		}
		MVCSPool.clearPool("pg/obj/tysj");
		MVCSPool.clearPool("sounds/so_pg/so_move");
		MVCSPool.clearPool ("ui/fighting/HongPaoziUI");
		MVCSPool.clearPool ("ui/fighting/LVPaoziUI");
		MVCSPool.clearPool ("ui/fighting/SkillPaoziUI");
		Debug.Log ("清空零时数据isStop = true");
		isStop = true;
		// Only own-side roles are reset, because those RoleVOs come from FightReadyModel and stay
		// in use after the battle. Enemy roles keep whatever state the battle left on them.
		len = myList.Count;
		for (int i = 0; i < len; i++) 
		{
			if (myList [i] != null) 
			{
				myList [i].isFight = false;
				myList [i].fightTempDataVO.allCDTime = 0;
				myList [i].fightTempDataVO.nowCDTime = 0;
				// Column weights start at zero here. initRoleData then sets the role's own column
				// to 1.
				myList [i].fightTempDataVO.chzArr = new int[4];
				myList [i].fightTempDataVO.useSkillIndex = 0;
				myList [i].fightTempDataVO.bzyjNumber = 0;
				myList [i].fightTempDataVO.qcdebufyjNumber = 0;
				myList [i].fightTempDataVO.gjcshu = 0;
				myList [i].fightTempDataVO.isrelive = false;
				myList [i].fightTempDataVO.tfisrelive = false;
				myList [i].fightTempDataVO.tempbjhurtadd = 0;
				myList [i].fightTempDataVO.tempbjbl = 0;

				myList [i].fightTempDataVO.tempSpeed = 0;

				myList [i].fightTempDataVO.jyItemId = 0;
				myList [i].fightTempDataVO.hpFor3Miao = 0;
				myList [i].fightTempDataVO.hpFor8Miao = 0;
				myList [i].fightTempDataVO.hpFor2Miao = 0;
				myList [i].fightTempDataVO.hpFor5Miao = 0;
				myList[i].fightTempDataVO.nextxxNum = 0;
				myList [i].fightTempDataVO.isLJ = 0;
				myList [i].fightTempDataVO.temphf = 0;
				myList [i].fightTempDataVO.hfcishu = 0;
				myList [i].fightTempDataVO.templj = 0;
				myList[i].fightTempDataVO.ssenemyNum = 0;
				myList [i].fightTempDataVO.currentRole = null;
				// -1 means no critical prediction. fightingTurn writes 1 or 0 only for attackers
				// with isneedbjpr.
				myList [i].fightTempDataVO.bjyc = -1;
				// Equipment use counters and timers restart, so each battle begins with fresh item
				// uses.
				List<ItemVO> yaoepList = myList [i].getEquipList ();
				for (int j = 0; j < yaoepList.Count; j++) 
				{
					yaoepList [j].number = 0;
					yaoepList [j].nowTime = 0;
					yaoepList [j].isft = false;
				}
				myList [i].fightTempDataVO.bufList=new List<buf>();
				myList [i].fightTempDataVO.debufList=new List<debuf>();
				myList [i].fightTempDataVO.lsbdjnList=new List<bdjn>();

				myList [i].fightTempDataVO.allbuflist=new List<buf>();
				myList [i].fightTempDataVO.slfaddbuflist=new List<buf>();
				myList [i].fightTempDataVO.alldebuflist=new List<debuf>();
				myList [i].fightTempDataVO.slfadddebuflist=new List<debuf>();
				int len2 = myList [i].fightTempDataVO.mybdjnList.Count;
				for (int j = 0; j < len2; j++) 
				{
					myList [i].fightTempDataVO.mybdjnList [j].nowTime = 0;
					myList [i].fightTempDataVO.mybdjnList [j].isfirst = 0;
					myList [i].fightTempDataVO.mybdjnList [j].bei = 1;
					myList [i].fightTempDataVO.mybdjnList [j].tqskill = null;
					myList [i].fightTempDataVO.mybdjnList [j].isRun = true;
				}
			}
		}
		// Static field, so it is shared by every FightTempDataVO and only needs one reset.
		FightTempDataVO.isUsedjm = 0;
		// New list objects replace the old ones instead of calling Clear. Any
		// fightTempDataVO.dyroleVOs or enemyVOs that were pointed at the old lists keep seeing the
		// old contents.
		roleList=new List<RoleVO>();
		myList=new List<RoleVO>();
		enemyList = new List<RoleVO>();
		attID=0;
		tragetID=0;
		tanIndex=0;
		xtgjRoleNum=0;
		fjRoleNum=0;
		defIDList=new List<int>();
		tempDefIDList=new List<int>();
		hurtDic=new Dictionary<int,List<int>>();
		hurtTypeDic=new Dictionary<int,List<int>>();
		fjAttIDList=new List<int>();
		tempFJDefIDList=new List<int>();
		fjHurtDic=new Dictionary<int,List<int>>();
		fjHurtTypeDic=new Dictionary<int,List<int>>();
		xtgjAttIDList=new List<int>();
		tempXTGJDefIDList=new List<int>();
		xtgjHurtDic=new Dictionary<int,List<int>>();
		xtgjHurtTypeDic=new Dictionary<int,List<int>>();
		bufAndDebufIDList=new List<int>();
		bufAndDebufHurtDic=new Dictionary<int,List<int>>();
		bufAndDebufHurtTypeDic=new Dictionary<int,List<int>>();
		attList=new List<int>();
		isFightRun = false;
		overTime = 180;
		isTGZD = false;
		isfirstfif=true;
		isstarDT=true;
	}
	private void initRoleData()
	{
		FightReadyModel fightReadyModel = (FightReadyModel)getModel (FightReadyModel.NAME);
		// Reads keys 0 to 3 of both dictionaries with the indexer, which throws
		// KeyNotFoundException for a missing key. The model must therefore supply all four keys
		// and use null for an empty slot.
		Dictionary<int,RoleVO> myDic = fightReadyModel.GetFightRoleDic();
		for (int i = 0; i <4; i++) 
		{
			RoleVO myroleVO = myDic[i];
			if (myroleVO != null) 
			{
				myroleVO.fightTempDataVO.allHp = myroleVO.hp;
				// Own-side roles keep their current nowHp, so damage from an earlier fight carries
				// into this one. Enemies below are refilled only when their nowHp is 0.
				myroleVO.fightTempDataVO.nowHp= myroleVO.nowHp;
				Debug.Log ("-- 战斗中 nowHp" + myroleVO.fightTempDataVO.nowHp + " ,allHp" + myroleVO.fightTempDataVO.allHp);//主角HP有可能是上次战斗未恢复好的
				myroleVO.isFight = true;
				myroleVO.initFightEquip ();
				myroleVO.fightTempDataVO.isTCZD = false;
				// All four HP snapshots start at the current HP. The timeBack rewind in hurt can
				// then read hpFor3Miao before the first 3-second save has run.
				myroleVO.fightTempDataVO.hpFor3Miao = myroleVO.fightTempDataVO.nowHp;
				myroleVO.fightTempDataVO.hpFor8Miao = myroleVO.fightTempDataVO.nowHp;
				myroleVO.fightTempDataVO.hpFor2Miao = myroleVO.fightTempDataVO.nowHp;
				myroleVO.fightTempDataVO.hpFor5Miao = myroleVO.fightTempDataVO.nowHp;
				myroleVO.fightTempDataVO.chzArr = new int[4];
				// Setting 1 in the role's own column gives it a +1 bias in fightingToCHZ toward
				// the opposing role in the same slot. For example, slot 2 favors enemy slot 2 (ID
				// 6) when the chz values are equal.
				myroleVO.fightTempDataVO.chzArr[i] = 1;
				// The ID matches the roleList index because null slots are appended too. Own slots
				// get 0-3 and enemy slots get i+4.
				myroleVO.fightTempDataVO.ID = i;
				myroleVO.fightTempDataVO.roleVO = myroleVO;
				// Each role gets references to the live side lists, so isDY and removeHalfDebuf
				// see the current members.
				myroleVO.fightTempDataVO.dyroleVOs = myList;
				myroleVO.fightTempDataVO.enemyVOs = enemyList;
				myroleVO.initBDJN ();
				roleList.Add (myroleVO);
				myList.Add (myroleVO);
			}
			else 
			{
				roleList.Add (null);
				myList.Add (null);
			}
		}
		for (int i = 0; i <4; i++) 
		{
			RoleVO enemyVO = fightReadyModel.EnemyDic[i];
			if (enemyVO != null) 
			{
				
				Debug.Log (" 8888888888---------------------------- roleName" + enemyVO.name + " ");
				enemyVO.fightTempDataVO.allHp = enemyVO.hp;
				if(enemyVO.fightTempDataVO.nowHp==0)
					enemyVO.fightTempDataVO.nowHp= enemyVO.hp;
				enemyVO.fightTempDataVO.hpFor3Miao = enemyVO.fightTempDataVO.nowHp;
				enemyVO.fightTempDataVO.hpFor8Miao = enemyVO.fightTempDataVO.nowHp;
				enemyVO.fightTempDataVO.hpFor2Miao = enemyVO.fightTempDataVO.nowHp;
				enemyVO.fightTempDataVO.hpFor5Miao = enemyVO.fightTempDataVO.nowHp;
				enemyVO.fightTempDataVO.chzArr = new int[4];
				enemyVO.fightTempDataVO.chzArr[i] = 1;
				enemyVO.fightTempDataVO.ID = i + 4;
				enemyVO.fightTempDataVO.roleVO = enemyVO;
				enemyVO.fightTempDataVO.dyroleVOs = enemyList;
				enemyVO.fightTempDataVO.enemyVOs = myList;
				enemyVO.initBDJN ();
				roleList.Add (enemyVO);
				enemyList.Add (enemyVO);
			}
			else 
			{
				Debug.Log (" 7777777---------------------------- enemyVO == null ");
				roleList.Add (null);
				enemyList.Add (null);
			}
		}
	}
	/// <summary>
	/// [TEST方法]最测试数据的方法
	/// </summary>
	private void initRoleDataTest()
	{
		// Builds eight fixed roles from NewRoleService with hard-coded skill and gt keys instead
		// of reading FightReadyModel. Only the four own roles get isFight and initFightEquip.
		// Roles 2 and 6 keep whatever skillArr the factory produced.
		RoleVO roleVO1 = _newRoleService.CreatNewRoleVo(1,18,-1);
		roleVO1.fightTempDataVO.allHp = roleVO1.hp;
		roleVO1.fightTempDataVO.nowHp = roleVO1.hp;
		roleVO1.fightTempDataVO.wanowhp = (int)(roleVO1.hp*0.5f);
		roleVO1.fightTempDataVO.waallhp = roleVO1.fightTempDataVO.wanowhp;
		roleVO1.fightTempDataVO.wenowhp = 1;
		roleVO1.fightTempDataVO.weallhp = 1;
		roleVO1.fightTempDataVO.hpFor3Miao = roleVO1.fightTempDataVO.allHp;
		roleVO1.fightTempDataVO.hpFor8Miao = roleVO1.fightTempDataVO.allHp;
		roleVO1.fightTempDataVO.hpFor2Miao = roleVO1.fightTempDataVO.allHp;
		roleVO1.fightTempDataVO.hpFor5Miao = roleVO1.fightTempDataVO.allHp;
		roleVO1.fightTempDataVO.chzArr = new int[]{1,0,0,0};
		roleVO1.fightTempDataVO.ID = 0;
		roleVO1.fightTempDataVO.roleVO = roleVO1;
		roleVO1.fightTempDataVO.dyroleVOs = myList;
		roleVO1.fightTempDataVO.enemyVOs = enemyList;
		skill skill0 = configModel.creatNewSkill(14);//清明
		roleVO1.skillArr[0] = skill0;
		skill skill1 = configModel.creatNewSkill(15);//月影扶星
		roleVO1.skillArr[1] = skill1;
		skill skill2 = configModel.creatNewSkill(17);//天火攻心
		roleVO1.skillArr[2] = skill2;
		skill skill3 = configModel.creatNewSkill(20);//七 情
		roleVO1.skillArr[3] = skill3;
		skill skill4 = configModel.creatNewSkill(22);//鬼 术
		roleVO1.skillArr[4] = skill4;
		skill skill5 = configModel.creatNewSkill(26);//叶子飞舞
		roleVO1.skillArr[5] = skill5;
		gt gt0 = configModel.creatNewGT(38);//木
		gt0.nowChong = 10;
		roleVO1.gtArr[0] = gt0;
		roleVO1.initBDJN();
		roleVO1.isFight = true;
		roleVO1.initFightEquip ();

		RoleVO roleVO2 = _newRoleService.CreatNewRoleVo(1,18,-1);
		roleVO2.fightTempDataVO.allHp = roleVO2.hp;
		roleVO2.fightTempDataVO.nowHp = roleVO2.fightTempDataVO.allHp;
		roleVO2.fightTempDataVO.wanowhp = (int)(roleVO1.hp*0.5f);
		roleVO1.fightTempDataVO.waallhp = roleVO1.fightTempDataVO.wanowhp;
		roleVO1.fightTempDataVO.wenowhp = 1;
		roleVO1.fightTempDataVO.weallhp = 1;
		roleVO2.fightTempDataVO.hpFor3Miao = roleVO2.fightTempDataVO.allHp;
		roleVO2.fightTempDataVO.hpFor8Miao = roleVO2.fightTempDataVO.allHp;
		roleVO2.fightTempDataVO.hpFor2Miao = roleVO2.fightTempDataVO.allHp;
		roleVO2.fightTempDataVO.hpFor5Miao = roleVO2.fightTempDataVO.allHp;
		roleVO2.fightTempDataVO.chzArr = new int[]{0,1,0,0};
		roleVO2.fightTempDataVO.ID = 1;
		roleVO2.fightTempDataVO.roleVO = roleVO2;
		roleVO2.fightTempDataVO.dyroleVOs = myList;
		roleVO2.fightTempDataVO.enemyVOs = enemyList;
		gt gt1 = configModel.creatNewGT(78);
		gt1.nowChong = 10;
		roleVO2.gtArr [0] = gt1;
		roleVO2.initBDJN ();
		roleVO2.isFight = true;
		roleVO2.initFightEquip ();

		RoleVO roleVO3 = _newRoleService.CreatNewRoleVo(1,18,-1);
		roleVO3.fightTempDataVO.allHp = roleVO3.hp;
		roleVO3.fightTempDataVO.nowHp = roleVO3.fightTempDataVO.allHp;
		roleVO3.fightTempDataVO.hpFor3Miao = roleVO3.fightTempDataVO.allHp;
		roleVO3.fightTempDataVO.hpFor8Miao = roleVO3.fightTempDataVO.allHp;
		roleVO3.fightTempDataVO.hpFor2Miao = roleVO3.fightTempDataVO.allHp;
		roleVO3.fightTempDataVO.hpFor5Miao = roleVO3.fightTempDataVO.allHp;
		roleVO3.fightTempDataVO.chzArr = new int[]{0,0,1,0};
		roleVO3.fightTempDataVO.ID = 2;
		roleVO3.fightTempDataVO.roleVO = roleVO3;
		roleVO3.fightTempDataVO.dyroleVOs = myList;
		roleVO3.fightTempDataVO.enemyVOs = enemyList;
		skill skill20 = configModel.creatNewSkill(67);//离火枝
		roleVO3.skillArr[0] = skill20;
		skill skill21 = configModel.creatNewSkill(54);//阳扬之光
		roleVO3.skillArr[1] = skill21;
		skill skill22 = configModel.creatNewSkill(76);//金沙掩地
		roleVO3.skillArr[2] = skill22;
		skill skill23 = configModel.creatNewSkill(44);//天诛
		roleVO3.skillArr[3] = skill23;
		skill skill24 = configModel.creatNewSkill(56);//暗阳缨
		roleVO3.skillArr[4] = skill24;
		skill skill25 = configModel.creatNewSkill(127);//新火之解
		roleVO3.skillArr[5] = skill25;
		gt gt2 = configModel.creatNewGT(79);//火
		gt2.nowChong = 10;
		roleVO3.gtArr [0] = gt2;
		roleVO3.initBDJN ();
		roleVO3.isFight = true;
		roleVO3.initFightEquip ();

		RoleVO roleVO4 = _newRoleService.CreatNewRoleVo(1,18,-1);
		roleVO4.fightTempDataVO.allHp = roleVO4.hp;
		roleVO4.fightTempDataVO.nowHp = roleVO4.fightTempDataVO.allHp;
		roleVO4.fightTempDataVO.hpFor3Miao = roleVO4.fightTempDataVO.allHp;
		roleVO4.fightTempDataVO.hpFor8Miao = roleVO4.fightTempDataVO.allHp;
		roleVO4.fightTempDataVO.hpFor2Miao = roleVO4.fightTempDataVO.allHp;
		roleVO4.fightTempDataVO.hpFor5Miao = roleVO4.fightTempDataVO.allHp;
		roleVO4.fightTempDataVO.chzArr = new int[]{0,0,0,1};
		roleVO4.fightTempDataVO.ID = 3;
		roleVO4.fightTempDataVO.roleVO = roleVO4;
		roleVO4.fightTempDataVO.dyroleVOs = myList;
		roleVO4.fightTempDataVO.enemyVOs = enemyList;
		skill skill30 = configModel.creatNewSkill(87);//千钧一发
		roleVO4.skillArr[0] = skill30;
		skill skill31 = configModel.creatNewSkill(96);//霹雳苍雷
		roleVO4.skillArr[1] = skill31;
		skill skill32 = configModel.creatNewSkill(41);//擎雷
		roleVO4.skillArr[2] = skill32;
		skill skill33 = configModel.creatNewSkill(12);//幽冥尽魔
		roleVO4.skillArr[3] = skill33;
		skill skill34 = configModel.creatNewSkill(19);//拥天
		roleVO4.skillArr[4] = skill34;
		skill skill35 = configModel.creatNewSkill(11);//血行天下
		roleVO4.skillArr[5] = skill35;
		gt gt3 = configModel.creatNewGT(80);//雷
		gt3.nowChong = 10;
		roleVO4.gtArr [0] = gt3;
		roleVO4.initBDJN ();
		roleVO4.isFight = true;
		roleVO4.initFightEquip ();

		RoleVO roleVO5 = _newRoleService.CreatNewRoleVo (1, 18, -1);
		roleVO5.fightTempDataVO.allHp = roleVO5.hp;
		roleVO5.fightTempDataVO.nowHp = roleVO5.fightTempDataVO.allHp;
		roleVO5.fightTempDataVO.hpFor3Miao = roleVO5.fightTempDataVO.allHp;
		roleVO5.fightTempDataVO.hpFor8Miao = roleVO5.fightTempDataVO.allHp;
		roleVO5.fightTempDataVO.hpFor2Miao = roleVO5.fightTempDataVO.allHp;
		roleVO5.fightTempDataVO.hpFor5Miao = roleVO5.fightTempDataVO.allHp;
		roleVO5.fightTempDataVO.chzArr = new int[]{1,0,0,0};
		roleVO5.fightTempDataVO.ID = 4;
		roleVO5.fightTempDataVO.roleVO = roleVO5;
		roleVO5.fightTempDataVO.dyroleVOs = enemyList;
		roleVO5.fightTempDataVO.enemyVOs = myList;
		skill enemyskill0 = configModel.creatNewSkill(77);//云霄万雷
		roleVO5.skillArr [0] = enemyskill0;
		skill enemyskill1 = configModel.creatNewSkill (65);//蚩天
		roleVO5.skillArr [1] = enemyskill1;
		skill enemyskill2 = configModel.creatNewSkill (45);//击星
		roleVO5.skillArr [2] = enemyskill2;
		skill enemyskill3 = configModel.creatNewSkill (36);//破风锤
		roleVO5.skillArr [3] = enemyskill3;
		skill enemyskill4 = configModel.creatNewSkill(44);//天诛
		roleVO5.skillArr[4] = enemyskill4;
		skill enemyskill5 = configModel.creatNewSkill (78);//百里尸骨
		roleVO5.skillArr [5] = enemyskill5;
		gt enemygt1 = configModel.creatNewGT(60);//幽
		enemygt1.nowChong = 10;
		roleVO5.gtArr [0] = enemygt1;
		roleVO5.initBDJN ();

		RoleVO roleVO6 = _newRoleService.CreatNewRoleVo (1, 18, -1);
		roleVO6.fightTempDataVO.allHp = roleVO6.hp;
		roleVO6.fightTempDataVO.nowHp = roleVO6.fightTempDataVO.allHp;
		roleVO6.fightTempDataVO.hpFor3Miao = roleVO6.fightTempDataVO.allHp;
		roleVO6.fightTempDataVO.hpFor8Miao = roleVO6.fightTempDataVO.allHp;
		roleVO6.fightTempDataVO.hpFor2Miao = roleVO6.fightTempDataVO.allHp;
		roleVO6.fightTempDataVO.hpFor5Miao = roleVO6.fightTempDataVO.allHp;
		roleVO6.fightTempDataVO.chzArr = new int[]{0,1,0,0};
		roleVO6.fightTempDataVO.ID = 5;
		roleVO6.fightTempDataVO.roleVO = roleVO6;
		roleVO6.fightTempDataVO.dyroleVOs = enemyList;
		roleVO6.fightTempDataVO.enemyVOs = myList;
		gt enemygt2 = configModel.creatNewGT(22);//冰
		enemygt2.nowChong = 10;
		roleVO6.gtArr [0] = enemygt2;
		roleVO6.initBDJN ();
		RoleVO roleVO7 = _newRoleService.CreatNewRoleVo (1, 18, -1);
		roleVO7.fightTempDataVO.allHp = roleVO7.hp;
		roleVO7.fightTempDataVO.nowHp = roleVO7.fightTempDataVO.allHp;
		roleVO7.fightTempDataVO.hpFor3Miao = roleVO7.fightTempDataVO.allHp;
		roleVO7.fightTempDataVO.hpFor8Miao = roleVO7.fightTempDataVO.allHp;
		roleVO7.fightTempDataVO.hpFor2Miao = roleVO7.fightTempDataVO.allHp;
		roleVO7.fightTempDataVO.hpFor5Miao = roleVO7.fightTempDataVO.allHp;
		roleVO7.fightTempDataVO.chzArr = new int[]{0,0,1,0};
		roleVO7.fightTempDataVO.ID = 6;
		roleVO7.fightTempDataVO.roleVO = roleVO7;
		roleVO7.fightTempDataVO.dyroleVOs = enemyList;
		roleVO7.fightTempDataVO.enemyVOs = myList;
		skill enemyskill20 = configModel.creatNewSkill(45);//击星
		roleVO7.skillArr [0] = enemyskill20;
		skill enemyskill21 = configModel.creatNewSkill (23);//冰灵
		roleVO7.skillArr [1] = enemyskill21;
		skill enemyskill22 = configModel.creatNewSkill (37);//寒冰诀
		roleVO7.skillArr [2] = enemyskill22;
		skill enemyskill23 = configModel.creatNewSkill (83);//寒牙钉
		roleVO7.skillArr [3] = enemyskill23;
		skill enemyskill24 = configModel.creatNewSkill(84);//冰岚
		roleVO7.skillArr[4] = enemyskill24;
		skill enemyskill25 = configModel.creatNewSkill (97);//千里冰封
		roleVO7.skillArr [5] = enemyskill25;
		gt enemygt3 = configModel.creatNewGT(23);//冰
		enemygt3.nowChong = 10;
		roleVO7.gtArr [0] = enemygt3;
		roleVO7.initBDJN ();
		RoleVO roleVO8 = _newRoleService.CreatNewRoleVo (1, 18, -1);
		roleVO8.fightTempDataVO.allHp = roleVO8.hp;
		roleVO8.fightTempDataVO.nowHp = roleVO8.fightTempDataVO.allHp;
		roleVO8.fightTempDataVO.hpFor3Miao = roleVO8.fightTempDataVO.allHp;
		roleVO8.fightTempDataVO.hpFor8Miao = roleVO8.fightTempDataVO.allHp;
		roleVO8.fightTempDataVO.hpFor2Miao = roleVO8.fightTempDataVO.allHp;
		roleVO8.fightTempDataVO.hpFor5Miao = roleVO8.fightTempDataVO.allHp;
		roleVO8.fightTempDataVO.chzArr = new int[]{0,0,0,1};
		roleVO8.fightTempDataVO.ID = 7;
		roleVO8.fightTempDataVO.roleVO = roleVO8;
		roleVO8.fightTempDataVO.dyroleVOs = enemyList;
		roleVO8.fightTempDataVO.enemyVOs = myList;
		skill enemyskill30 = configModel.creatNewSkill(121);//明光之威
		roleVO8.skillArr [0] = enemyskill30;
		skill enemyskill31 = configModel.creatNewSkill (55);//顺明秞
		roleVO8.skillArr [1] = enemyskill31;
		skill enemyskill32 = configModel.creatNewSkill (37);//寒冰诀
		roleVO8.skillArr [2] = enemyskill32;
		skill enemyskill33 = configModel.creatNewSkill (67);//离火枝
		roleVO8.skillArr [3] = enemyskill33;
		skill enemyskill34 = configModel.creatNewSkill(21);//寒霜
		roleVO8.skillArr[4] = enemyskill34;
		skill enemyskill35 = configModel.creatNewSkill (88);//冰火同归
		roleVO8.skillArr [5] = enemyskill35;
		gt enemygt4 = configModel.creatNewGT(24);//光
		enemygt4.nowChong = 10;
		roleVO8.gtArr [0] = enemygt4;
		roleVO8.initBDJN ();

		// Roles are added in ID order 0-7, so roleList indices match the IDs set above, just as in
		// initRoleData.
		roleList.Add (roleVO1);
		roleList.Add (roleVO2);
		roleList.Add (roleVO3);
		roleList.Add (roleVO4);
		myList.Add (roleVO1);
		myList.Add (roleVO2);
		myList.Add (roleVO3);
		myList.Add (roleVO4);

		roleList.Add (roleVO5);
		roleList.Add (roleVO6);
		roleList.Add (roleVO7);
		roleList.Add (roleVO8);
		enemyList.Add (roleVO5);
		enemyList.Add (roleVO6);
		enemyList.Add (roleVO7);
		enemyList.Add (roleVO8);
	}
	/// <summary>
	/// 战斗开始_把1-4号位的RoleVO和5-8号位的RoleVO赋到该类的roleList List里
	/// </summary>
	public void fightingStart()
	{
		// The order matters: isOver is reset before clear and loading, the skill copying needs
		// roleList filled, and the pools must exist before isFightRun lets gameUpdate run.
		if(fightingRunTypeService==null)
		{
			fightingRunTypeService=(FightingRunTypeService)getService(FightingRunTypeService.NAME);
		}
		isOver = false;
		clear ();
		if (iscsZD)
		{
			initRoleDataTest();
		}
		else
		{
			initRoleData();
		}
		//取出不为空的对象，初始化一个RoleVO枚举，取出后比较其lv，找出最大的，赋给该对象
		int maxLvIndex=0;
		for (int i = 0; i < roleList.Count; i++) 
		{
			if (roleList [i] != null) 
			{
				maxLvIndex = i;
				break;
			}
		}
		// The first non-null slot is the starting point, and only a strictly higher lv replaces
		// it, so ties keep the lowest index. For example, levels [null,10,12,12] give index 2.
		for (int i = 0; i < roleList.Count; i++) 
		{
			if (roleList[i] != null && roleList[i].lv>roleList[maxLvIndex].lv) 
			{
				maxLvIndex = i;
			}
		}

		// Any role with a passive whose dyj is above 0 has its skillArr entries overwritten with
		// references to the highest-level role's skills. The two roles then share the same skill
		// objects, including their usenum counters.
		for (int i = 0; i < roleList.Count; i++) 
		{
			if (roleList[i] != null) 
			{
				for(int j = 0;j < roleList[i].fightTempDataVO.mybdjnList.Count;j++)
				{
					if(roleList[i].fightTempDataVO.mybdjnList[j].dyj > 0)
					{
						Debug.Log("复制功法");
						bdjn tempbdjn = roleList[i].fightTempDataVO.mybdjnList[j];
						Sjshow shkills = new Sjshow();
						shkills.bdjn = tempbdjn;
						dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN,shkills);
						// The loop bound is the source role's skillArr length, so the copying
						// role's array must be at least as long.
						for (int k = 0; k < roleList[maxLvIndex].skillArr.Length; k++) 
						{
							if (roleList [i] !=null && roleList [maxLvIndex].skillArr != null) 
							{
								roleList[i].skillArr [k] = roleList [maxLvIndex].skillArr [k];
							}
						}
					}
				}
			}
		}

		// Creates one pooled instance per role model, role sound and skill effect. These are the
		// paths clear releases.
		int len = roleList.Count;
		for (int i = 0; i < len; i++) 
		{
			if (roleList[i] != null) 
			{
				MVCSPool.creatPool("pg/obj/pg_"+roleList[i].roleId,1);
				MVCSPool.creatPool("sounds/so_pg/so_r_at_"+roleList [i].roleId,1);
				int len2 = roleList [i].skillArr.Length;
				for (int j = 0; j < len2; j++) 
				{
					if (roleList [i].skillArr [j] != null) 
					{
						MVCSPool.creatPool ("skill/obj/gj_" + roleList [i].skillArr [j].Key,1);
						if (roleList [i].skillArr [j].issftx > 0) 
						{
							MVCSPool.creatPool ("skill/obj/sf_" + roleList [i].skillArr [j].Key,1);
						}
						if (roleList [i].skillArr [j].useType == 1 && roleList[i].skillArr[j].isYD == 1 ) 
						{
							MVCSPool.creatPool ("skill/obj/fly_" + roleList [i].skillArr [j].Key,1);
						}
						MVCSPool.creatPool ("sounds/obj/so_sf_" + roleList [i].skillArr [j].Key,1);
						MVCSPool.creatPool ("sounds/obj/so_at_" + roleList [i].skillArr [j].Key,1);
					}
				}
			}
		}
		// Shared effects get larger pools (10, 10 and 30) because several can be on screen at
		// once.
		MVCSPool.creatPool("pg/obj/tysj",10);
		MVCSPool.creatPool("sounds/so_pg/so_move",10);
		MVCSPool.creatPool ("ui/fighting/HongPaoziUI",30);
		isFightRun = true;
	}
	/// <summary>
	/// 初始化本场战斗双方的功法排列
	/// </summary>
	public void initBDJN()
	{

	}
	/// <summary>
	/// 初始化本场战斗双方使用的阵法是否有合作符箓
	/// </summary>
	public void initFulu()
	{

	}
	/// <summary>
	/// 播放完出场表情动画
	/// </summary>
	public void playCCComplete()
	{
		// The bars must be seeded before the pause is lifted, or the first frame would run with
		// the zero bars left by clear.
		startJL ();
		isStop = false;
	}
	/// <summary>
	/// Starts each living role's bar at 70% of its first cycle. allCDTime = 0.35 + 50/speed + skill
	/// cd. For example, speed 100 and cd 1.5 give 2.35 s, a start of 1.645 s, and about 0.7 s until
	/// the first action at addTempSpeed 1.
	/// </summary>
	private void startJL()
	{
		int tlen = roleList.Count;
		for  (int i = 0; i < tlen; i++) 
		{
			if (roleList[i] != null && roleList[i].fightTempDataVO.isTCZD == false) 
			{
				int useSkillIndex = roleList[i].fightTempDataVO.useSkillIndex;
				skill s = roleList[i].skillArr[useSkillIndex];
				float cd = 0;
				if (s != null) 
				{
					cd = s.cd;
				}
				roleList[i].fightTempDataVO.allCDTime = 0.35f + 50f / roleList [i].speed + cd;
				roleList[i].fightTempDataVO.nowCDTime =  roleList[i].fightTempDataVO.allCDTime*0.7f;
			}
		}
	}
	/// <summary>
	/// 调试CD
	/// </summary>
	public float tgzd()
	{
		// Returns 0 when the mode is off, so gameUpdate falls back to Time.deltaTime. Otherwise it
		// finds the non-exited role closest to a full bar and moves every bar forward by that gap.
		// For example, gaps of 0.4 and 1.2 s mean everyone gains 0.4 and the first role fills.
		if (!isTGZD) 
		{
			return 0;
		}
		isStop = true; 
		Debug.Log ("tgzd()+***** isStop = true;");
		int tlen = roleList.Count;
		int TMIndex = -1;
		float MinUseTime = 10000;
		for(int i=0;i<tlen;i++)
		{
			
			if (roleList [i] != null && roleList [i].fightTempDataVO.isTCZD == false) 
			{
				float TMTime = roleList [i].fightTempDataVO.allCDTime - roleList [i].fightTempDataVO.nowCDTime;
				if (TMTime < MinUseTime) 
				{
					MinUseTime = TMTime;
					TMIndex = i;
				}
			}
		}
		if (TMIndex == -1) 
		{
			return 0;
		}
		// This loop checks only for null, so roles with isTCZD also gain the jump and can be
		// queued.
		for(int i=0;i<tlen;i++)
		{
			if (roleList [i] != null) 
			{
				roleList [i].fightTempDataVO.nowCDTime += MinUseTime;
				if (roleList [i].fightTempDataVO.nowCDTime >= roleList [i].fightTempDataVO.allCDTime) 
				{
					roleList [i].fightTempDataVO.nowCDTime = roleList [i].fightTempDataVO.allCDTime;
					if(roleList [i].fightTempDataVO.isReayFight == false)
					{
						attList.Add (i);
					}
					roleList [i].fightTempDataVO.isReayFight = true;
				}
			}
		}
		// isStop is always true at this point because it was set above. Whether a turn starts here
		// depends only on the two pending counters.
		if (isStop && 
		    xtgjRoleNum == 0 &&
		    fjRoleNum == 0) 
		{
			dispatchEvent (GlobalEvent.FIGHT_BACK_POS);
			fightingTurn ();
			roleList [attID].fightTempDataVO.templj=0;
			roleList [attID].fightTempDataVO.nowCDTime = 0;//重置使用者的AP
			roleList [attID].fightTempDataVO.isReayFight = false;
			jltDebuf ();
			saveAttNum ();
			// Unlike runJLT, this path also clears isReayFight and recomputes allCDTime itself. It
			// then clears isStop before returning the jump for timeUp.
			reSetCDTime ();
		}
		isStop = false;
		return MinUseTime;
	}
	/// <summary>
	/// 技力条的update方法
	/// </summary>
	private void runJLT()
	{
		
		// Does nothing in tgzd mode, so the two ways of filling bars never run in the same frame.
		int alllen = roleList.Count;
		if (isTGZD) 
		{
			return;
		}
		dispatchEvent(GlobalEvent.FIG_HUHEOVER);
		for(int i=0;i<alllen;i++)
		{
			// Roles stopped on their own (RoleVO.isStop) or with isTCZD set keep their bar where
			// it is. Other bars grow by deltaTime scaled by addTempSpeed.
			if (roleList[i] != null && roleList[i].fightTempDataVO.isTCZD == false &&roleList[i].isStop==false) 
			{
				roleList[i].fightTempDataVO.nowCDTime += (Time.deltaTime*roleList[i].addTempSpeed);
				Debug.Log ("现在的CD"+i+"****************"+roleList[i].fightTempDataVO.nowCDTime);
				Debug.Log ("现在的ALLL****CD"+i+"****************"+roleList[i].fightTempDataVO.allCDTime);
				if (roleList[i].fightTempDataVO.nowCDTime >= roleList[i].fightTempDataVO.allCDTime) 
				{
					roleList[i].fightTempDataVO.nowCDTime = roleList[i].fightTempDataVO.allCDTime;
					if(roleList [i].fightTempDataVO.isReayFight == false)
					{
						Debug.Log ("添加准备战斗列表" + i);
						attList.Add (i);
					}
					roleList [i].fightTempDataVO.isReayFight = true;
					// gameUpdate only reaches this method while isStop is false, so isStop being
					// true here means a bar filled during this frame.
					isStop = true;
				}
			}
		}
		// A turn starts only when nobody has an extra or system attack pending. isStop stays true
		// after the turn starts, and the frame loop stays paused until rePlay or another unpause.
		if (isStop && 
			xtgjRoleNum == 0 &&
			fjRoleNum == 0) 
		{
			Debug.Log ("进入初步判断");
			dispatchEvent (GlobalEvent.FIGHT_BACK_POS);
			fightingTurn ();
			roleList [attID].fightTempDataVO.templj=0;
			roleList [attID].fightTempDataVO.nowCDTime = 0;//重置使用者的AP
			// Runs after fightingTurn, so it sees the new attacker and target and the per-turn
			// lists that fightingTurn has just reset.
			fightingRunTypeService.runTypeJLWC (roleList[attID],roleList[tragetID], tempDefIDList, hurtTypeDic);
			jltDebuf ();
			saveAttNum ();
		}
	}
	private void saveAttNum()
	{
		// Called after fightingTurn, so getSkill resolves the skill the attacker is about to use.
		skill s = getSkill ();
		if (s == null) 
		{
			// gjcshu counts plain attacks and skills with hurtType 1, 2 or 6. getSkill reacts when
			// this count is a nonzero multiple of 3.
			roleList [attID].fightTempDataVO.gjcshu++;
			return;
		}
		if (s.hurtType == 1 || s.hurtType == 2 || s.hurtType == 6) 
		{
			roleList [attID].fightTempDataVO.gjcshu++;
		}
		// isLJ counts down once per skill turn and never goes below 0. usenum counts every
		// resolved skill.
		if (roleList [attID].fightTempDataVO.isLJ > 0) 
		{
			roleList [attID].fightTempDataVO.isLJ--;
		}
		s.usenum++;
	}

	/// <summary>
	/// 随即出一个功法
	/// </summary>
	/// <returns></returns>
	public skill sjbrgf()
	{
		// Collects every non-null skill of every role, duplicates included, and returns one
		// uniformly at random. It returns null only when no role has any skill. getSkill uses only
		// that null result.
		List<skill> gfList=new List<skill>();
		int len=roleList.Count;
		for(int i=0;i<len;i++)
		{
			if(roleList[i]!=null)
			{
				int len2=roleList[i].skillArr.Length;
				for(int j=0;j<len2;j++)
				{
					if(roleList[i].skillArr[j]!=null)
					{
						gfList.Add(roleList[i].skillArr[j]);
					}
				}								
			}
		}
		if(gfList.Count==0)
		{
			return null;
		}
		int sjshu=UnityEngine.Random.Range(0,gfList.Count);
		return gfList[sjshu];
	}
	/// <summary>
	/// 系统攻击方法
	/// </summary>
	public void xtgj(object obj)
	{
		// The argument is the attacker's own side list. The local roleList therefore hides the
		// field, and this.roleList[attID] is used for the attacker. The method exits when the
		// current skill has hurtType 3.
		if (isOver) 
		{
			return;
		}
		List<RoleVO> roleList=(List<RoleVO>)obj;
		skill useSkill =  getSkill ();
		if (useSkill != null && useSkill.hurtType == 3) 
		{
			return;
		}
		int TTLen = roleList.Count;
		int isGjId = -1;
		
		// With gjcfdypg, one random ally other than the attacker is picked in advance and takes
		// part without rolling.
		if (this.roleList [attID].gjcfdypg)
		{
			isGjId = fightingToRandom(roleList,attID);
		}
		for(int i=0;i<TTLen;i++)
		{
			if(roleList[i]!=null)
			{
				if (roleList [i].coo > 0 || isGjId == roleList [i].fightTempDataVO.ID)
				{
					// The attacker itself and exited allies are skipped. Each remaining ally with
					// coo above 0 rolls 0-99 against coo, so coo 25 gives a 25% chance.
					if (roleList [i].fightTempDataVO.ID != attID && roleList [i].fightTempDataVO.isTCZD == false) 
					{
						int ran = UnityEngine.Random.Range(0,100);
						if (ran < roleList [i].coo || isGjId == roleList [i].fightTempDataVO.ID)
						{
							// Each triggered ally is recorded, increases xtgjRoleNum (which holds
							// up the next turn) and starts its own system-attack action.
							xtgjAttIDList.Add (roleList [i].fightTempDataVO.ID);
							xtgjRoleNum++;
							fightingRunTypeService.runTypeXT(roleList[i]);
							dispatchEvent(GlobalEvent.XTGJ_FIGHT_HURT);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Builds a new list with ID first and the old queue after it. An ID already queued is not
	/// removed, so it can appear twice.
	/// </summary>
	public void changeGJsx(int ID)
	{
		List<int> tempAttList = new List<int>();
		tempAttList.Add (ID);
		for (int i = 0; i < attList.Count; i++) 
		{
			tempAttList.Add (attList [i]);
		}
		attList = tempAttList;
	}
	/// <summary>
	/// 找出谁出手该攻击谁
	/// </summary>
	private void fightingTurn()
	{
		// Takes the first queued role that is present, not exited, ready and not stopped, and
		// removes it from attList. If none qualifies, attID keeps its previous value.
		Debug.Log ("找出谁出手该攻击谁");
		int attNum= attList.Count;

		List<int> testIndex = new List<int>();
		for(int i=0;i<attNum;i++)
		{
			if(roleList[attList[i]]!=null&&roleList[attList[i]].fightTempDataVO.isTCZD==false&&roleList[attList[i]].fightTempDataVO.isReayFight==true&&roleList[attList[i]].isStop==false)
			{
				attID=attList[i];
				attList.RemoveAt(i);
				Debug.Log ("这个人移除了" + attID);
				break;
			}
		}
		// Attacker IDs below 4 are own-side roles that look at enemyList; the else branch mirrors
		// this for enemies. fightingToCHZ returns a slot 0-3, which is why this branch adds 4 to
		// get an enemy ID.
		if(attID<4)
		{
			int chzTargetID=fightingToCHZ(myList[attID].fightTempDataVO.chzArr,enemyList);
			if(chzTargetID<0)
			{
				Debug.Log("无人可打");
				return;
			}
			// isGjFd turns the attack on a random ally. sjgj draws from all eight slots except the
			// attacker, and isAttFirend records whether the draw landed on the attacker's own
			// side.
			if(roleList [attID].isGjFd)
			{
				tragetID=fightingToRandom(myList,attID);
				isAttFirend = true;
			}
			else if(roleList [attID].sjgj > 0)
			{
				tragetID=fightingToRandom(roleList,attID);
				if(tragetID<4)
				{
					isAttFirend = true;
				}
				else
				{
					isAttFirend = false;
				}

			}
			else
			{
				tragetID=chzTargetID+4;
				isAttFirend = false;
			}
			if(tragetID<0)
			{
				return;
			}
			// Only own-side attackers get a critical prediction here, and only when isneedbjpr is
			// set.
			if (roleList [attID].fightTempDataVO.isneedbjpr) 
			{
				if (predictBJ (attID, tragetID)) {
					roleList [attID].fightTempDataVO.bjyc = 1;
				} else {
					roleList [attID].fightTempDataVO.bjyc = 0;
				}
			}
			fightingRunTypeService.runtypeBFAT (roleList[attID],roleList[tragetID]);
			// Per-turn lists are replaced here. hurtDic and hurtTypeDic are reset later, by hurt
			// or addHpOrBuf.
			defIDList=new List<int>();
			tempDefIDList=new List<int>();
			tempFJDefIDList=new List<int>();
			tempXTGJDefIDList=new List<int>();
			fjAttIDList=new List<int>();
			fjHurtDic=new Dictionary<int,List<int>>();
			fjHurtTypeDic=new Dictionary<int,List<int>>();
			xtgjAttIDList=new List<int>();
			xtgjHurtDic=new Dictionary<int,List<int>>();
			xtgjHurtTypeDic=new Dictionary<int,List<int>>();
			if (roleList [attID].isGjFd == false && roleList [attID].sjgj == 0) 
			{
				//这个方法是和xiaLunGJSkill()方法有着前后文的关系，不能随意变动！！！
				DoInvoke (xtgj, 0.5f, myList);
			}
			// With no skill, the role moves unless isYC is 1 and hits only tragetID. With a skill,
			// isYD above 0 means no move, and useType decides the targets.
			skill attackSkill=getSkill();
			if(attackSkill==null)
			{
				if (roleList [attID].isYC == 1) 
				{
					isMove = false;
				} 
				else 
				{
					isMove = true;
				}
				defIDList.Add(tragetID);
			}
			else
			{
				if (attackSkill.isYD > 0) 
				{
					isMove = false;
				} 
				else 
				{
					isMove = true;
				}
				// With isAttFirend false, cases 2 and 6 draw from the opposing side, cases 3, 4
				// and 5 draw from the attacker's own side, and case 7 targets the attacker;
				// isAttFirend swaps the side. Any other useType leaves defIDList empty.
				switch(attackSkill.useType)
				{
					case 1:
						defIDList.Add(tragetID);
						break;
					case 2:
						if(isAttFirend)
						{
							int alllen1= myList.Count;
							for(int i=0;i<alllen1;i++)
							{
								if(myList[i]!=null && myList[i].fightTempDataVO.isTCZD==false)
								{
									defIDList.Add(i);
								}
							}
						}
						else
						{
							int alllen2= enemyList.Count;
							for(int i=0;i<alllen2;i++)
							{
								if(enemyList[i]!=null && enemyList[i].fightTempDataVO.isTCZD==false)
								{
									defIDList.Add(i+4);
								}
							}
						}
						break;
					case 3:
						if(isAttFirend)
						{
							defIDList.Add(fightingToRandom(enemyList,-1));
						}
						else
						{
							defIDList.Add(fightingToRandom(myList,-1));
						}
						break;
					case 4:
						if(isAttFirend)
						{
							int alllen3=enemyList.Count;
							for(int i=0;i<alllen3;i++)
							{
								if(enemyList[i]!=null&&enemyList[i].fightTempDataVO.isTCZD==false)
								{
									defIDList.Add(i+4);
								}
							}
						}
						else
						{
							int alllen4=myList.Count;
							for(int i=0;i<alllen4;i++)
							{
								if(myList[i]!=null && myList[i].fightTempDataVO.isTCZD==false)
								{
									defIDList.Add(i);
								}
							}
						}
						break;
					case 5:
						if(isAttFirend)
						{
							int alllen5 = enemyList.Count;
							for(int i=0;i<alllen5;i++)
							{
								if(enemyList[i]!=null&&enemyList[i].fightTempDataVO.isTCZD==false)
								{
									testIndex.Add(i + 4);
								}
							}
							int len2 = testIndex.Count;
							// Draws jumpNum+1 targets with repeats allowed. For example, jumpNum 2
							// could give [5,5,7]. hurt later scales repeated hits with cfdj.
							for(int i=0;i<attackSkill.jumpNum+1;i++)
							{
								defIDList.Add(testIndex[UnityEngine.Random.Range(0,len2)]);
							}
						}
						else
						{
							int alllen5 = myList.Count;
							for(int i=0;i<alllen5;i++)
							{
								if(myList[i]!=null&&myList[i].fightTempDataVO.isTCZD==false)
								{
									testIndex.Add(i);
								}
							}
							int len2 = testIndex.Count;
							for(int i=0;i<attackSkill.jumpNum+1;i++)
							{
								defIDList.Add(testIndex[UnityEngine.Random.Range(0,len2)]);
							}
						}
						break;
					case 6:
						if(isAttFirend)
						{
							int alllen5 = myList.Count;
							for(int i=0;i<alllen5;i++)
							{
								if(myList[i]!=null && myList[i].fightTempDataVO.isTCZD==false)
								{
									testIndex.Add(i);
								}
							}
							int len2 = testIndex.Count;
							for(int i=0;i<attackSkill.jumpNum+1;i++)
							{
								defIDList.Add(testIndex[UnityEngine.Random.Range(0,len2)]);
							}
						}
						else
						{
							int alllen5 = enemyList.Count;
							for(int i=0;i<alllen5;i++)
							{
								if(enemyList[i]!=null && enemyList[i].fightTempDataVO.isTCZD==false)
								{
									testIndex.Add(i + 4);
								}
							}
							int len2 = testIndex.Count;
							for(int i=0;i<attackSkill.jumpNum+1;i++)
							{
								defIDList.Add(testIndex[UnityEngine.Random.Range(0,len2)]);
							}
						}
						break;
					case 7:
						if(isAttFirend)
						{
							defIDList.Add(fightingToRandom(enemyList,-1));
						}
						else
						{
							defIDList.Add(attID);
						}
						break;
				}
			}
			// attID is below 4 in this branch, so myList[attID] is the attacker. Clearing
			// isReayFight lets runJLT queue it again.
			myList [attID].fightTempDataVO.isReayFight = false;
			if (isMove) 
			{
				dispatchEvent( GlobalEvent.FIGHT_TRAGET_MOVE );
			} 
			else 
			{
				// isMove only chooses which event goes out. Whatever handles it works from the
				// defIDList built above.
				dispatchEvent( GlobalEvent.FIGHT_YD_ATTACK );
			}
		}
		else
		{
			// Enemy attacker: its chzArr scores the own-side slots. The result is already an
			// own-side ID, so no offset is added.
			int chzTargetID=fightingToCHZ(enemyList[attID-4].fightTempDataVO.chzArr,myList);
			if(chzTargetID<0)
			{
				Debug.Log("无人可打");
				return;
			}
			if(roleList [attID].isGjFd)
			{
				tragetID=fightingToRandom(enemyList,attID);
				isAttFirend = true;
			}
			else if(roleList [attID].sjgj > 0)
			{
				tragetID=fightingToRandom(roleList,attID);
				if(tragetID>=4)
				{
					isAttFirend = true;
				}
				else
				{
					isAttFirend = false;
				}
			}
			else
			{
				tragetID=chzTargetID;
				isAttFirend = false;
			}
			if(tragetID<0)
			{
				return;
			}
			fightingRunTypeService.runtypeBFAT (roleList[attID],roleList[tragetID]);
			defIDList=new List<int>();
			tempDefIDList=new List<int>();
			tempFJDefIDList=new List<int>();
			tempXTGJDefIDList=new List<int>();
			fjAttIDList=new List<int>();
			fjHurtDic=new Dictionary<int,List<int>>();
			fjHurtTypeDic=new Dictionary<int,List<int>>();
			xtgjAttIDList=new List<int>();
			xtgjHurtDic=new Dictionary<int,List<int>>();
			xtgjHurtTypeDic=new Dictionary<int,List<int>>();
			if(roleList [attID].isGjFd == false && roleList [attID].sjgj == 0)
			{
				//这个方法是和xiaLunGJSkill()方法有着前后文的关系，不能随意变动！！！
				DoInvoke(xtgj,0.5f,enemyList);
			}
			skill attackSkill=getSkill();
			if(attackSkill==null)
			{
				if (roleList [attID].isYC == 1) 
				{
					isMove = false;
				} 
				else 
				{
					isMove = true;
				}
				defIDList.Add(tragetID);
			}
			else
			{
				if (attackSkill.isYD > 0) 
				{
					isMove = false;
				} 
				else 
				{
					isMove = true;
				}
				switch(attackSkill.useType)
				{
					case 1:
						defIDList.Add(tragetID);
						break;
					case 2:
						if(isAttFirend)
						{
							int alllen1 = enemyList.Count;
							for(int i=0;i<alllen1;i++)
							{
								if(enemyList[i]!=null && enemyList[i].fightTempDataVO.isTCZD==false)
								{
									defIDList.Add(i+4);
								}
							}
						}
						else
						{
							int alllen2 = myList.Count;
							for(int i=0;i<alllen2;i++)
							{
								if(myList[i]!=null&&myList[i].fightTempDataVO.isTCZD==false)
								{
									defIDList.Add(i);
								}
							}
						}
						break;
					case 3:
						if(isAttFirend)
						{
							defIDList.Add(fightingToRandom(myList,-1));
						}
						else
						{
							defIDList.Add(fightingToRandom(enemyList,-1));
						}
						break;
					case 4:
						if(isAttFirend)
						{
							int alllen3=myList.Count;
							for(int i=0;i<alllen3;i++)
							{
								if(myList[i]!=null&&myList[i].fightTempDataVO.isTCZD==false)
								{
									defIDList.Add(i);
								}
							}
						}
						else
						{
							int alllen4=enemyList.Count;
							for(int i=0;i<alllen4;i++)
							{
								if(enemyList[i]!=null && enemyList[i].fightTempDataVO.isTCZD==false)
								{
									defIDList.Add(i+4);
								}
							}
						}
						break;
					case 5:
						if(isAttFirend)
						{
							int alllen5 = myList.Count;
							for(int i=0;i<alllen5;i++)
							{
								if(myList[i]!=null &&myList[i].fightTempDataVO.isTCZD==false)
								{
									testIndex.Add(i);
								}
							}
							int len2 = testIndex.Count;
							for(int i=0;i<attackSkill.jumpNum+1;i++)
							{
								defIDList.Add(testIndex[UnityEngine.Random.Range(0,len2)]);
							}
						}
						else
						{
							int alllen5 = enemyList.Count;
							for(int i=0;i<alllen5;i++)
							{
								if(enemyList[i]!=null &&enemyList[i].fightTempDataVO.isTCZD==false)
								{
									testIndex.Add(i + 4);
								}
							}
							int len2 = testIndex.Count;
							for(int i=0;i<attackSkill.jumpNum+1;i++)
							{
								defIDList.Add(testIndex[UnityEngine.Random.Range(0,len2)]);
							}
						}
						break;
					case 6:
						if(isAttFirend)
						{
							int alllen5 = enemyList.Count;
							for(int i=0;i<alllen5;i++)
							{
								if(enemyList[i]!=null&&enemyList[i].fightTempDataVO.isTCZD==false)
								{
									testIndex.Add(i + 4);
								}
							}
							int len2 = testIndex.Count;
							for(int i=0;i<attackSkill.jumpNum+1;i++)
							{
								defIDList.Add(testIndex[UnityEngine.Random.Range(0,len2)]);
							}
						}
						else
						{
							int alllen5 = myList.Count;
							for(int i=0;i<alllen5;i++)
							{
								if(myList[i]!=null &&myList[i].fightTempDataVO.isTCZD==false)
								{
									testIndex.Add(i);
								}
							}
							int len2 = testIndex.Count;
							for(int i=0;i<attackSkill.jumpNum+1;i++)
							{
								defIDList.Add(testIndex[UnityEngine.Random.Range(0,len2)]);
							}
						}
						break;
					case 7:
						if(isAttFirend)
						{
							defIDList.Add(fightingToRandom(myList,-1));
						}
						else
						{
							defIDList.Add(attID);
						}
						break;
				}
			}
			// enemyList is indexed by slot, so the attacker with ID attID sits at attID-4.
			enemyList [attID - 4].fightTempDataVO.isReayFight = false;
			if (isMove) 
			{
				dispatchEvent( GlobalEvent.FIGHT_TRAGET_MOVE );
			} 
			else 
			{
				dispatchEvent( GlobalEvent.FIGHT_YD_ATTACK );
			}
		}
	}

	/// <summary>
	/// 攻击前预计是否暴击(true-暴击；false-不暴击)
	/// </summary>
	/// <returns></returns>
	public bool predictBJ(int predictattRO, int predictdeRO)
	{
		// The defender's isNOBJ is checked first, so it beats isWFSBBBJ. Otherwise the attacker's
		// bj is a percentage against a 0-99 roll, so bj 30 predicts a critical hit 30% of the
		// time.
		if (roleList [predictdeRO].isNOBJ) 
		{
			return false;
		}

		if (roleList [predictdeRO].isWFSBBBJ) 
		{
			return true;
		}

		int r=UnityEngine.Random.Range(0,100);
		if(r<roleList[predictattRO].bj)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	///  随机选择一个目标ID，并返回
	///  _attID为需要排除的对象的ID
	/// </summary>
	/// <returns>The target I.</returns>
	public int fightingToRandom(List<RoleVO> tragetList , int _attID)
	{
		
		// Filters on fightTempDataVO.ID rather than list position, so the same exclusion works for
		// myList, enemyList or roleList. Passing -1 excludes nobody. The result is a global ID, or
		// -1 when nobody qualifies.
		List<RoleVO> tList=new List<RoleVO>();
		int len=tragetList.Count;
		for(int i=0;i<len;i++)
		{
			if(tragetList[i]!=null && tragetList[i].fightTempDataVO.ID!=_attID && tragetList[i].fightTempDataVO.isTCZD==false)
			{
				tList.Add(tragetList[i]);
			}			
		}
		len=tList.Count;
		if(len==0)
		{
			return -1;
		}
		int sjshu=UnityEngine.Random.Range(0,len);
		return tList[sjshu].fightTempDataVO.ID;
	}
	/// <summary>
	/// 按照出手概率攻击
	/// </summary>
	private int fightingToCHZ(int[] chzArr,List<RoleVO> tragetList)
	{
		// Scores each living slot as chzArr[i] plus the target's chz. Only a strictly higher score
		// wins, so ties keep the lower slot. For example, chzArr [1,0,2,0] with equal chz picks
		// slot 2. hurt adds 2 to the column of whoever hit the role.
		int len = 0;
		int resultTargetID = -1;
		int maxChz = -1000000;
		len = chzArr.Length;
		for(int i=0;i<len;i++)
		{
			if(tragetList[i]!=null && tragetList[i].fightTempDataVO.isTCZD==false)
			{
				if (maxChz < chzArr [i] + tragetList [i].chz) 
				{
					maxChz =  chzArr [i] + tragetList [i].chz;
					resultTargetID = i;
				}
			}
		}
		return resultTargetID;
	}
	/// <summary>
	/// 派发事件
	/// </summary>
	/// <param name="gjType">Gj type.   0-正常攻击；1-附加攻击；2-系统攻击</param>
	/// <param name="_attID">Att I.</param>
	public void dispatchEventFIGHT_HURT_OR_ADDHP(int gjType, int _attID)
	{
		// gjType 0 is the main attack, 1 an extra attack, 2 a system attack and 3 buff/debuff
		// ticks. Listeners use it to choose the matching hurt dictionaries.
		HurtOrAddHpEventData data = new HurtOrAddHpEventData();
		data.gjType = gjType;
		data._attID = _attID;
		dispatchEvent(GlobalEvent.FIGHT_HURT_OR_ADDHP,data);
	}
	/// <summary>
	/// 驱散Debuff
	/// </summary>
	public void qusanDebuf()
	{
		// hurtDic is not reset here, so these entries join whatever the turn has already recorded.
		skill s = getSkill ();
		if (s != null) 
		{
			int len = defIDList.Count;
			int yesQSNum = 0;
			for(int i=0;i<len;i++)
			{
				if (roleList [defIDList [i]] != null && roleList [defIDList [i]].fightTempDataVO.isTCZD==false) 
				{
					// yesQSNum counts targets that were processed, whether or not they had any
					// debuff to remove.
					yesQSNum++;
					clearDebuf (roleList [defIDList [i]]);
					//有无驱散Debuf，都会执行
					setHurtAndTypeDic(defIDList[i],0,5,0);

					BufAndDebuf atefb = getBufOrDebuf (roleList [attID], roleList [defIDList [i]]);
					sendBufAndDebuf (atefb);
				}
			}
			// The attacker gains attack buff key 2 worth qsNum times the number of targets for 8
			// seconds. For example, qsNum 15 on 3 targets adds 45.
			if (s.qsNum > 0 && yesQSNum > 0) 
			{
				buf buff = configModel.creatNewBuf (2, 0);//新增加攻击力buf(key=2)
				buff._deID = attID;
				buff._ID = attID;
				buff.addgj = s.qsNum * yesQSNum;//加的攻击力为技能配置的加攻击的数值*驱散成功的数量
				buff.time = 8;
				roleList [attID].fightTempDataVO.bufList.Add(buff);
				roleList [attID].fightTempDataVO.allbuflist.Add(buff);
				roleList [attID].fightTempDataVO.slfaddbuflist.Add(buff);
				dispatchEvent (GlobalEvent.FIGHT_BUF_ADD, buff);
			}
			dispatchEventFIGHT_HURT_OR_ADDHP(0,attID);
		}
		// The next skill is scheduled even when there is no skill, so the rotation still advances.
		DoInvoke (xiaLunGJSkill, 0.5f);
	}
	/// <summary>
	/// 清除debuf
	/// </summary>
	/// <param name="roleVO">Role V.</param>
	public void clearDebuf(RoleVO roleVO)
	{
		// Removing at i and then stepping i back keeps reading index 0, so every entry goes, nulls
		// included. runTypeQSCG runs once per removed entry, always with roleList[attID] as the
		// actor.
		if (roleVO != null && roleVO.fightTempDataVO.isTCZD==false) 
		{
			for (int i = 0; i < roleVO.fightTempDataVO.debufList.Count; i++) 
			{
				if (roleVO.fightTempDataVO.debufList [i] != null) 
				{
					dispatchEvent (GlobalEvent.FIGHT_ROME_DEBUFF, roleVO.fightTempDataVO.debufList [i]);
				}
				roleVO.fightTempDataVO.debufList.RemoveAt (i);
				i--;
				fightingRunTypeService.runTypeQSCG(roleList[attID],roleVO,true);
			}
		}
	}
	/// <summary>
	/// Removes every debuff whose name matches, not just the first, with one runTypeQSCG call for
	/// each.
	/// </summary>
	public void randomclerdebuf(RoleVO roleVO,string name)
	{
		if (roleVO != null && roleVO.fightTempDataVO.isTCZD==false) 
		{
			for (int i = 0; i < roleVO.fightTempDataVO.debufList.Count; i++) 
			{
				if (roleVO.fightTempDataVO.debufList [i] != null&&roleVO.fightTempDataVO.debufList [i].name==name) 
				{
					dispatchEvent (GlobalEvent.FIGHT_ROME_DEBUFF, roleVO.fightTempDataVO.debufList [i]);
					roleVO.fightTempDataVO.debufList.RemoveAt (i);
					i--;
					fightingRunTypeService.runTypeQSCG(roleList[attID],roleVO,true);
				}
			}
		}
	}
	/// <summary>
	/// 驱散Bufff
	/// </summary>
	public void qusanBuf()
	{
		// Same flow as qusanDebuf, but for buffs and without the attack-buff reward.
		skill s = getSkill ();
		if (s != null) 
		{
			int len = defIDList.Count;
			for(int i=0;i<len;i++)
			{
				if(roleList[defIDList[i]]!=null&&roleList[defIDList[i]].fightTempDataVO.isTCZD==false)
				{
					clearBuf (roleList [defIDList [i]]);
					//有无驱散Buff，都会执行
					setHurtAndTypeDic(defIDList[i],0,5,0);

					BufAndDebuf atefb = getBufOrDebuf (roleList [attID], roleList [defIDList [i]]);
					
					sendBufAndDebuf (atefb);
				}
			}
			dispatchEventFIGHT_HURT_OR_ADDHP(0,attID);
		}
		DoInvoke (xiaLunGJSkill, 0.5f);
	}
	/// <summary>
	/// 清除Buf
	/// </summary>
	/// <param name="roleVO">Role V.</param>
	public void clearBuf(RoleVO roleVO)
	{
		// Removes every buff and calls runTypeQSCG with false for each one, so the callee can tell
		// buffs from debuffs.
		if (roleVO != null && roleVO.fightTempDataVO.isTCZD==false) 
		{
			for (int i = 0; i < roleVO.fightTempDataVO.bufList.Count; i++) 
			{
				if (roleVO.fightTempDataVO.bufList [i] != null) 
				{
					dispatchEvent (GlobalEvent.FIGHT_ROME_BUFF, roleVO.fightTempDataVO.bufList [i]);
				}
				roleVO.fightTempDataVO.bufList.RemoveAt (i);
				i--;
				fightingRunTypeService.runTypeQSCG(roleList[attID],roleVO,false);
			}
		}
	}
	/// <summary>
	/// 增益方法
	/// </summary>
	public void addHpOrBuf()
	{
		// Starts fresh hurt dictionaries, so the FIGHT_HURT_OR_ADDHP sent below carries only this
		// heal.
		int len = 0;
		int tempNum = 0;//数值的临时容器
		skill s = getSkill ();
		hurtDic=new Dictionary<int,List<int>>();
		hurtTypeDic=new Dictionary<int,List<int>>();
		if(s!=null)
		{
			len=defIDList.Count;
			for(int i=0;i<len;i++)
			{
				BufAndDebuf atefb;
				// Targets with isNOZL get no heal record, but they still roll the skill's buffs
				// and debuffs below.
				if (roleList [defIDList [i]].isNOZL == false) 
				{
				
					tempNum = 0;
					// The heal is the sum of the skill's enabled parts, each rounded separately.
					// For example, zlMax 20 on a target with hp 1000 and hf 10 adds 1000 × 0.2 ×
					// 1.1 = 220.
					if (s.num > 0)
					{
						float fhhp = s.radixNum + s.num * s.skillLv;
						tempNum += (int)(fhhp + 0.5f);
					}
					if (s.zlMax > 0)
					{
						float fhbfb = s.zlMax / 100.0f;
						tempNum += (int)(roleList [defIDList [i]].hp * fhbfb * (1.0f + roleList [defIDList [i]].hf / 100.0f) + 0.5f);
					}
					if (s.mbsssmz > 0)
					{
						float fhbfb = s.mbsssmz / 100.0f;
						tempNum += (int)((roleList [defIDList [i]].hp - roleList [defIDList [i]].fightTempDataVO.nowHp) * fhbfb * (1.0f + roleList [defIDList [i]].hf / 100.0f) + 0.5f);
					}
					if (s.zsdqsmz > 0)
					{
						float fhbfb = s.zsdqsmz / 100.0f;
						tempNum += (int)(roleList [attID].fightTempDataVO.nowHp * fhbfb * (1.0f + roleList [defIDList [i]].hf / 100.0f) + 0.5f);
					}
					if (s.mbgj > 0)
					{
						float fhbfb = s.mbgj;
						tempNum += (int)(roleList[defIDList [i]].at * fhbfb + 0.5f);
					}
					if (s.mbfy > 0)
					{
						float fhbfb = s.mbfy;
						tempNum += (int)((roleList[defIDList [i]].wf+roleList[defIDList [i]].mf) * fhbfb + 0.5f);
					}
					if (s.zsgj > 0) 
					{
						float fhbfb = s.zsgj;
						tempNum += (int)(roleList[attID].at * fhbfb + 0.5f);
					}
					if (s.zsfy > 0)
					{
						float fhbfb = s.zsfy;
						tempNum += (int)((roleList[attID].wf+roleList[attID].mf) * fhbfb + 0.5f);
					}
					if (s.mbgg > 0)
					{
						float fhbfb = s.mbgg;
						tempNum += (int)(roleList[defIDList [i]].gengu * fhbfb + 0.5f);
					}
					if (tempNum > 0) 
					{
						// hfsh turns the heal into damage of heal × hfsh, at least 1, recorded as
						// type 0. Otherwise it is recorded as a heal, type 4.
						if (roleList [defIDList [i]].hfsh > 0) 
						{
							int testHurt = (int)(tempNum * roleList [defIDList [i]].hfsh + 0.5f);
							if (testHurt < 1)
							{
								testHurt = 1;
							}
							setHurtAndTypeDic (defIDList [i], testHurt, 0, 0);
						} 
						else 
						{
							setHurtAndTypeDic (defIDList [i], tempNum, 4, 0);
							fightingRunTypeService.runTypeHFSM (roleList[attID], roleList [defIDList [i]], tempNum);
						}
					}
					else 
					{
						// A heal that adds up to 0 or less is still recorded, with type 6, so the
						// target shows a result.
						setHurtAndTypeDic (defIDList [i], tempNum, 6, 0);
					}
				}
				atefb = getBufOrDebuf(roleList[attID],roleList[defIDList[i]]);
				fightingRunTypeService.runTypeZLDY(roleList[attID],roleList[defIDList[i]],defIDList, hurtDic, hurtTypeDic,0,tempNum);

				sendBufAndDebuf(atefb);
				if(s != null && s.addjl > 0)
				{
					// The bar bonus is a share of the target's allCDTime, rounded to a whole
					// second. For example, 2.35 × 20 / 100 = 0.47 rounds to 0, so small bars gain
					// nothing.
					int jyNum = (int)(roleList [defIDList [i]].fightTempDataVO.allCDTime * s.addjl/100 + 0.5f);
					roleList [defIDList [i]].fightTempDataVO.nowCDTime += jyNum;
					if(roleList [defIDList [i]].fightTempDataVO.nowCDTime>roleList [defIDList [i]].fightTempDataVO.allCDTime)
					{
						roleList [defIDList [i]].fightTempDataVO.nowCDTime = roleList [defIDList [i]].fightTempDataVO.allCDTime;
					}
					RoleTop roleTopInfo = new RoleTop ();
					roleTopInfo.content = "+"+jyNum;
					roleTopInfo.id = roleList [defIDList [i]].fightTempDataVO.ID;
					roleTopInfo.Ismove = false;
					roleTopInfo.type = 2;
					PZdate p = new PZdate();
					p.id = roleTopInfo.id;
					p.showname = "jl_obj";
					dispatchEvent(GlobalEvent.FIGHT_SKILLNASME,p);
					dispatchEvent (GlobalEvent.FIGH_JLZADDORLOW, roleTopInfo);
				}
			}
			// xhsm costs the caster that percentage of its current HP as a type 0 entry. For
			// example, nowHp 800 and xhsm 10 cost 80.
			if (s.xhsm > 0) {
				int shnum = (int)(roleList [attID].fightTempDataVO.nowHp * (s.xhsm / 100.0f) + 0.5f);
				setHurtAndTypeDic (attID, shnum, 0, 0);
			}
			dispatchEventFIGHT_HURT_OR_ADDHP(0,attID);
		}
		DoInvoke (xiaLunGJSkill, 0.5f);
	}
	/// <summary>
	/// 弹回弹去的血回血方法
	/// </summary>
	public void tanAddHp(object obj = null)
	{
		// Heals one bounce target each call and then reschedules itself every 0.5 s. The
		// dictionaries are reset for every bounce, so each event carries one heal. Nothing happens
		// unless the skill has zlMax above 0.
		if (isOver) 
		{
			return;
		}
		int len = 0;
		int tempNum = 0;//数值的临时容器
		skill s = getSkill ();
		hurtDic=new Dictionary<int,List<int>>();
		hurtTypeDic=new Dictionary<int,List<int>>();
		if (s != null) 
		{
			len = defIDList.Count;
			tempNum = 0;
			if (s.zlMax > 0)
			{
				BufAndDebuf atefb;
				if (roleList [defIDList [tanIndex]].isNOZL == false) 
				{
					float subNum = s.jumpSub/100.0f;
					// Each bounce lowers the heal fraction by jumpSub percent. For example, zlMax
					// 30 and jumpSub 5 give 30% on the first bounce and 20% on the third.
					float fhbfb = s.zlMax / 100.0f - subNum * tanIndex;
					tempNum += (int)(roleList [defIDList [tanIndex]].hp * fhbfb * (1.0f + roleList [defIDList [tanIndex]].hf / 100.0f) + 0.5f);
					int hurtType = 4;
					setHurtAndTypeDic (defIDList [tanIndex], tempNum, hurtType, 0);
					fightingRunTypeService.runTypeHFSM (roleList[attID], roleList [defIDList [tanIndex]], tempNum);
				}
				atefb = getBufOrDebuf(roleList[attID],roleList[defIDList[tanIndex]]);
				
				fightingRunTypeService.runTypeZLDY(roleList[attID],roleList[defIDList[tanIndex]],defIDList, hurtDic, hurtTypeDic,0,tempNum);

				sendBufAndDebuf(atefb);
				dispatchEventFIGHT_HURT_OR_ADDHP(0,attID);
				tanIndex++;
				// Runs for tanIndex 0 to jumpNum, so there are jumpNum+1 heals, which matches the
				// number of picks useType 5 and 6 make. rePlay then ends the turn.
				if(tanIndex<=s.jumpNum)
				{
					DoInvoke (tanAddHp,0.5f);
				}
				else
				{
					DoInvoke (rePlay, 0.5f);
				}
			}
		}
	}
	/// <summary>
	/// 统计房都这次伤害，或治疗，或抗魔
	/// </summary>
	/// <param name="roleID">全部数据是不只有8个人的</param>
	public void setHurtAndTypeDic(int roleID, int hurtNum, int hurtType, int gjType)
	{
		// gjType picks the dictionary pair: 0 main, 1 extra, 2 system, 3 buff/debuff. Any other
		// value records nothing. The type codes written by this class are 0 damage or miss, 1
		// critical hit, 4 heal, 5 dispel, 6 zero heal and 7 after-action debuff damage.
		switch(gjType)
		{
		case 0:
			if(!hurtDic.ContainsKey (roleID))
			{
				hurtDic[roleID] = new List<int>();
			}
			if(!hurtTypeDic.ContainsKey (roleID))
			{
				hurtTypeDic[roleID] = new List<int>();
			}
			hurtDic[roleID].Add(hurtNum);
			hurtTypeDic[roleID].Add(hurtType);
			break;
		case 1:
			if(!fjHurtDic.ContainsKey (roleID))
			{
				fjHurtDic[roleID] = new List<int>();
			}
			if(!fjHurtTypeDic.ContainsKey (roleID))
			{
				fjHurtTypeDic[roleID] = new List<int>();
			}
			fjHurtDic[roleID].Add(hurtNum);
			fjHurtTypeDic[roleID].Add(hurtType);
			break;
		case 2:
			if(!xtgjHurtDic.ContainsKey (roleID))
			{
				xtgjHurtDic[roleID] = new List<int>();
			}
			if(!xtgjHurtTypeDic.ContainsKey (roleID))
			{
				xtgjHurtTypeDic[roleID] = new List<int>();
			}
			xtgjHurtDic[roleID].Add(hurtNum);
			xtgjHurtTypeDic[roleID].Add(hurtType);
			break;
		case 3:
			if(!bufAndDebufHurtDic.ContainsKey (roleID))
			{
				bufAndDebufHurtDic[roleID] = new List<int>();
			}
			if(!bufAndDebufHurtTypeDic.ContainsKey (roleID))
			{
				bufAndDebufHurtTypeDic[roleID] = new List<int>();
			}
			bufAndDebufHurtDic[roleID].Add(hurtNum);
			bufAndDebufHurtTypeDic[roleID].Add(hurtType);
			break;
		}
	}

	/// <summary>
	/// Ends a bounce sequence: moves to the next of the six skill slots, recomputes the bar length
	/// for it and lifts the global pause.
	/// </summary>
	private void rePlay(object obj)
	{
		if (isOver) 
		{
			return;
		}
		tanIndex = 0;
		roleList [attID].fightTempDataVO.useSkillIndex++;
		if(roleList [attID].fightTempDataVO.useSkillIndex>=6)
		{
			roleList [attID].fightTempDataVO.useSkillIndex=0;
		}
		reSetCDTime ();
		isStop = false;

	}
	/// <summary>
	/// 伤害
	/// </summary>
	public void hurt(int gjType,int gjAttID)
	{
		// Local tempDefIDList hides the field. Case 0 points it at this.tempDefIDList, and the
		// other cases point it at their own lists.
		int _attID = 0;//伤害的发出者的ID
		Dictionary<int,List<int>> tempHurtDic = new Dictionary<int, List<int>>();//保存被攻击的人和他受的伤害
		Dictionary<int,List<int>> tempHurtTypeDic = new Dictionary<int, List<int>>();//保存被攻击的人和他受的伤害的类型 0-伤害 1-自补血 2-他补血 3-回复蓝
		List<int> tempDefIDList = new List<int>();//全部受击者的ID(用于记录放完技能后，那写人需要播放自己的受击效果)
		List<int> testIndex = new List<int>();//计算范围的临时容器
		switch(gjType)
		{
		// Main attack: the attacker is attID, the targets are defIDList, and the main and extra
		// dictionaries are reset.
		case 0://0-正常伤害的伤害方式
			_attID = attID;
			hurtDic=new Dictionary<int,List<int>>();
			hurtTypeDic=new Dictionary<int,List<int>>();
			tempHurtDic = hurtDic;
			tempHurtTypeDic = hurtTypeDic;
			testIndex = defIDList;
			tempDefIDList = this.tempDefIDList;
			fjHurtDic = new Dictionary<int, List<int>> ();
			fjHurtTypeDic = new Dictionary<int, List<int>> ();
			break;
		// An extra attack from gjAttID hits the current main attacker attID. A system attack, in
		// the next case, hits the main target tragetID.
		case 1://1-附加的伤害方式
			_attID = gjAttID;
			tempHurtDic = fjHurtDic;
			tempHurtTypeDic = fjHurtTypeDic;
			tempDefIDList = tempFJDefIDList;
			testIndex.Add (attID);
			break;
		case 2://2-系统攻击的伤害方式
			_attID = gjAttID;
			tempHurtDic = xtgjHurtDic;
			tempHurtTypeDic = xtgjHurtTypeDic;
			tempDefIDList = tempXTGJDefIDList;
			testIndex.Add (tragetID);
			break;
		}
		int defLen=testIndex.Count;
		float gjbfb=0;//攻击者的命中概率
		int tempHurt=0;//临时伤害容器
		bool isBJ = false;//是否暴击
		bool fansu = true;
		skill s;
		bool isAdd = false;
		// timeBack rolls 0-99 against its value. On success the attacker's HP goes back to the
		// last 3-second snapshot.
		if (gjType == 0) 
		{
			s=getSkill();
			if (s != null) 
			{
				if (s.timeBack > 0) 
				{
					int rb = UnityEngine.Random.Range (0, 100);
					if (rb < s.timeBack) 
					{
						roleList[ _attID ].fightTempDataVO.nowHp=roleList[_attID].fightTempDataVO.hpFor3Miao;
					}
				}
			}
		}
		else if(gjType == 1 && roleList [_attID].xtgflj > 0)
		{
			// Steps the skill index back, reads the attacker's previous skill and steps forward
			// again. The extra attack can then reuse that skill, and a useType 2 skill hits the
			// whole side opposing _attID.
			shangLunGJSkill ();
			s=getSkill();
			xiaLunGJSkill ();
			if (s != null && s.useType == 2) 
			{
				testIndex = new List<int> ();
				if (_attID < 4) 
				{
					int alllen5 = enemyList.Count;
					for (int i = 0; i < alllen5; i++) 
					{
						if (enemyList [i] != null && enemyList [i].fightTempDataVO.isTCZD == false) 
						{
							testIndex.Add (i + 4);
						}
					}
				} 
				else 
				{
					int alllen5 = myList.Count;
					for (int i = 0; i < alllen5; i++) 
					{
						if (myList [i] != null && myList [i].fightTempDataVO.isTCZD == false) 
						{
							testIndex.Add (i);
						}
					}
				}
			}
		}
		else
		{
			s=null;
		}
		// Skill values are turned into fractions up front. num is the flat bonus added to every
		// hit. hurtType 2 uses magic defence instead of physical, and hurtType 6 ignores defence.
		float mz = 0;
		int num = 0;
		float pzbfb = 0;
		bool isCJK = false;
		if (s != null) 
		{
			mz = s.mz/100.0f;
			num = (int)(s.radixNum + s.num * s.skillLv + 0.5f);
			pzbfb = s.bj/100.0f;
			if (s.hurtType == 2) 
			{
				fansu = false;
			}
			if (s.hurtType == 6) 
			{
				isCJK = true;
			}
			isAdd = true;
		}
		bool isHaveHurt = false;//是否做出有效的伤害
		for (int tlen = 0; tlen < defLen; tlen++) 
		{
			roleList [_attID].fightTempDataVO.currentRole = roleList [testIndex [tlen]];
			bool isTestGJ = false;
			// With cfdj, each later occurrence of a target already earlier in the list is marked
			// as a repeat hit, for scaling below.
			if (s != null && s.cfdj > 0 && gjType==0) 
			{
				for (int clen = 0; clen < tlen; clen++) 
				{
					if (testIndex [clen] == testIndex [tlen]) 
					{
						isTestGJ = true;
						break;
					}
				}
			}
			bool isSB = false;
			if (roleList [testIndex [tlen]] != null && roleList [testIndex [tlen]].fightTempDataVO.isTCZD == false) 
			{
				// Hit chance is (acc+100)(0.7+mz)/(sb+100), at least 0.3. For example, acc 20, mz
				// 0.1 and sb 50 give 120 × 0.8 / 150 = 0.64.
				gjbfb = (roleList [_attID].acc + 100.0f) * (0.7f + mz) / (roleList [testIndex [tlen]].sb + 100.0f);
				if (gjbfb <= 0.3f) 
				{
					gjbfb = 0.3f;
				}
				isSB = UnityEngine.Random.Range (0.0f, 1.0f) < gjbfb ? true : false;

				if (roleList [testIndex [tlen]].isWFSBBBJ) 
				{
					isSB = true;
				}
				if (isSB) 
				{
					isHaveHurt = true;
					// The defence reduction is def/(def+200), capped at 0.8, so wf 200 removes
					// half. isZSSH attackers and hurtType 6 skills skip it.
					float gjtester;
					//计算伤害的普通公式
					if (roleList [_attID].isZSSH) 
					{
						gjtester = 0;
					} 
					else 
					{
						if (isCJK) 
						{
							gjtester = 0;
						}
						else 
						{
							if (fansu) 
							{
								gjtester = roleList [testIndex [tlen]].wf / (roleList [testIndex [tlen]].wf + 200);
								if (gjtester >= 0.8f) {
									gjtester = 0.8f;
								}
							} 
							else 
							{
								gjtester = roleList [testIndex [tlen]].mf / (roleList [testIndex [tlen]].mf + 200);
								if (gjtester >= 0.8f) {
									gjtester = 0.8f;
								}
							}
						}
					}
					// fmsl replaces the flat bonus with (30 × skillLv + 3 × lv of the main
					// attacker) times the target's current debuff count.
					if (s != null && s.fmsl > 0)
					{
						num = (30 * s.skillLv + 3 * roleList [attID].lv) * roleList [testIndex [tlen]].fightTempDataVO.debufList.Count;
					}
					// Base damage is a roll between 0.8 and 1.2 times attack, each bound adjusted
					// by subGJXX and addGJSX. jiyuan out of 99 pulls the roll toward the top. For
					// example, at 100 with a roll of 100, jiyuan 0, num 0 and a 0.5 reduction
					// gives 50.
					float attGJ = roleList [_attID].at * (0.8f - (roleList [_attID].subGJXX / 100.0f));
					float attGJTop = roleList [_attID].at * (1.2f + (roleList [_attID].addGJSX / 100.0f));
					float gjgjs = UnityEngine.Random.Range(attGJ, attGJTop);
					tempHurt = (int)((gjgjs + (attGJTop - gjgjs) * UnityEngine.Random.Range (0, 1.0f) * (roleList [_attID].jiyuan / 99.0f) + num) * (1 - gjtester) + 0.5f);
					if (roleList [attID].sddenemyhurt > 0) 
					{
						tempHurt += (int)(roleList [testIndex [tlen]].at * roleList [attID].sddenemyhurt);
					}
					if(roleList [testIndex [tlen]].hurtJm > 0)//减免
					{
						tempHurt = (int)(tempHurt * (1.0f - roleList [testIndex [tlen]].hurtJm/100.0f) + 0.5f);
					}
					if (roleList [testIndex [tlen]].fightTempDataVO.fbmyhurt) 
					{
						tempHurt = 0;
					}
					// Plain attacks are reduced by the target's mytg, and physical ones also by
					// mywg. Skill hits instead take the percentage that runTypeSFSkill returns,
					// plus the attacker's gftg.
					if (s == null) 
					{
						if (roleList [testIndex [tlen]].mytg > 0) 
						{
							tempHurt = (int)(tempHurt * (1.0f - roleList [testIndex [tlen]].mytg / 100.0f) + 0.5f);
						}
						if(fansu)
						{
							if (roleList [testIndex [tlen]].mywg > 0) 
							{
								tempHurt = (int)(tempHurt *  (1.0f - roleList [testIndex [tlen]].mywg / 100.0f) + 0.5f);
							}
						}
					}
					else
					{
						///技能将对对方伤害的加成的作用放到伤害的判断里
						int sknum = fightingRunTypeService.runTypeSFSkill(roleList[_attID], roleList [testIndex [tlen]], s, tempDefIDList, tempHurtDic, tempHurtTypeDic, gjType);
						tempHurt = (int)(tempHurt * (1 + sknum/100.0f) + 0.5f);
						if (roleList [_attID].gftg > 0) 
						{
							tempHurt = (int)(tempHurt *  (1.0f + roleList [_attID].gftg / 100.0f) + 0.5f);
						}
					}
					if (roleList [_attID].addSH > 0) 
					{
						tempHurt = (int)(tempHurt * (1.0f + roleList [_attID].addSH/100.0f) + 0.5);
					}
					// These bonuses add fixed percentages of the target's max or current HP on top
					// of the scaled damage.
					if (roleList [_attID].subMaxHp > 0) 
					{
						tempHurt = (int)(tempHurt + (roleList [testIndex [tlen]].fightTempDataVO.allHp*(roleList [_attID].subMaxHp/100.0f)+0.5));
					}
					if (roleList [_attID].subHp > 0) 
					{
						tempHurt = (int)(tempHurt + (roleList [testIndex [tlen]].fightTempDataVO.nowHp*(roleList [_attID].subHp/100.0f)+0.5));
					}
					if (roleList [_attID].maxHPHurt > 0) 
					{
						tempHurt = (int)(tempHurt + (roleList [testIndex [tlen]].fightTempDataVO.allHp*(roleList [_attID].maxHPHurt/100.0f)+0.5));
					}
					if (roleList [_attID].dqHPHurt > 0) 
					{
						tempHurt = (int)(tempHurt + (roleList [testIndex [tlen]].fightTempDataVO.nowHp*(roleList [_attID].dqHPHurt/100.0f)+0.5));
					}
					int bjtype = 0;
					// isWFSBBBJ forces a critical hit. Otherwise the chance is (bj-kb)/100. If
					// positive, it is raised by the skill's bj percentage and capped at 0.8.
					// isNOBJ cancels the result.
					if(roleList [testIndex [tlen]].isWFSBBBJ)
					{
						isBJ = true;
					}
					else
					{
						//设定对方免疫暴击后，依旧可以判断命中概率
						gjbfb = (roleList [_attID].bj - roleList [testIndex [tlen]].kb) / 100.0f;
						if (gjbfb <= 0.0f) 
						{
							gjbfb = 0.0f;
						} 
						else 
						{
							gjbfb *= (1.0f + pzbfb);
							if (gjbfb >= 0.8f) {
								gjbfb = 0.8f;
							}
						}
						isBJ = UnityEngine.Random.Range (0.0f, 1.0f) < gjbfb ? true : false;
						if(roleList [testIndex [tlen]].isNOBJ)
						{
							isBJ = false;
						}
					}
					if (isBJ) 
					{
						// The critical multiplier is a roll of 1.75-2.0, then pushed toward 2.0 by
						// jiyuan, both scaled by 1+bjHurt/100. For example, bjHurt 0, roll 1.8,
						// jiyuan 99 and a second roll of 0.5 give 1.9.
						float bj = 1.0f + roleList [_attID].bjHurt / 100.0f;
						float f1 = UnityEngine.Random.Range (1.75f, 2.0f)*bj;
						float f2 = f1 + (2 * bj - f1) * UnityEngine.Random.Range (0, 1.0f) * (roleList [_attID].jiyuan / 99.0f);
						tempHurt = (int)(tempHurt * f2 + 0.5f);
						bjtype = 1;
						isAdd = true;
					}
					// A repeat hit on the same target deals cfdj percent. For example, cfdj 50
					// halves it.
					if (isTestGJ) 
					{
						tempHurt = (int)(tempHurt * s.cfdj/100.0f + 0.5f);
					}
					// sjgj is used as a fraction here, so 0.5 makes the hit 1.5 times as large.
					if (roleList [attID].sjgj > 0) 
					{
						tempHurt = (int)(tempHurt * (1.0f + roleList [attID].sjgj) + 0.5f);
					}
					if (s != null && gjType == 0) 
					{
						if (s.hpAndHurt > 0) 
						{
							// dx is the target's missing HP in percent, and each point adds 2%.
							// For example, 40% missing gives ×1.8.
							int dx = (int)(((float)(roleList [testIndex [tlen]].hp - roleList [testIndex [tlen]].fightTempDataVO.nowHp)/(float)roleList [testIndex [tlen]].hp) * 100);
							float dxBei = 1.0f + dx*2/100.0f;
							tempHurt = (int)(tempHurt * dxBei + 0.5f);
						}
						// ewsh gives a 30% chance to add 8% of the target's current HP.
						if (s.ewsh > 0 && UnityEngine.Random.Range(0,100) < 30) 
						{
							int ns = (int)(roleList [testIndex [tlen]].fightTempDataVO.nowHp * 0.08f + 0.5f);
							tempHurt += ns;
						}
						if (s.gfType > 0) 
						{
							// gfType 1 or more selects gfAdd[gfType-1] in DaDianModel as a
							// percentage bonus.
							int ns = s.gfType - 1;
							DaDianModel danum = (DaDianModel)getModel (DaDianModel.NAME);
							tempHurt += (int)(danum.gfAdd[ns]/100.0f * tempHurt + 0.5f);
						}

						// jdjl drains a share of the target's allCDTime, rounded and floored at 0.
						// jlzh takes a share of the target's current bar and gives the same amount
						// to the attacker, capped at its allCDTime.
						if (s.jdjl > 0) 
						{
							int jyNum = (int)(roleList [testIndex [tlen]].fightTempDataVO.allCDTime * s.jdjl/100 + 0.5f);
							roleList [testIndex [tlen]].fightTempDataVO.nowCDTime -= jyNum;
							if(roleList [testIndex [tlen]].fightTempDataVO.nowCDTime<0)
							{
								roleList [testIndex [tlen]].fightTempDataVO.nowCDTime = 0;
							}
							RoleTop roleTopInfo = new RoleTop ();
							roleTopInfo.content = "-"+jyNum;
							roleTopInfo.id = roleList [testIndex [tlen]].fightTempDataVO.ID;
							roleTopInfo.Ismove = false;
							roleTopInfo.type = 2;
							PZdate p = new PZdate();
							p.id = roleTopInfo.id;
							p.showname = "xjl_obj";
							dispatchEvent(GlobalEvent.FIGHT_SKILLNASME,p);
							dispatchEvent (GlobalEvent.FIGH_JLZADDORLOW, roleTopInfo);
						}
						if (s.jlzh > 0) 
						{
							int jyNum1 = (int)(roleList [testIndex [tlen]].fightTempDataVO.nowCDTime * s.jlzh/100 + 0.5f);
							roleList [testIndex [tlen]].fightTempDataVO.nowCDTime -= jyNum1;
							if(roleList [testIndex [tlen]].fightTempDataVO.nowCDTime<0)
							{
								roleList [testIndex [tlen]].fightTempDataVO.nowCDTime = 0;
							}
							RoleTop roleTopInfo1 = new RoleTop ();
							roleTopInfo1.content = "-"+jyNum1;
							roleTopInfo1.id = roleList [testIndex [tlen]].fightTempDataVO.ID;
							roleTopInfo1.Ismove = false;
							roleTopInfo1.type = 2;
							PZdate p = new PZdate();
							p.id = roleTopInfo1.id;
							p.showname = "xjl_obj";
							dispatchEvent(GlobalEvent.FIGHT_SKILLNASME,p);
							dispatchEvent (GlobalEvent.FIGH_JLZADDORLOW, roleTopInfo1);

							roleList [_attID].fightTempDataVO.nowCDTime += jyNum1;
							if(roleList [_attID].fightTempDataVO.nowCDTime>roleList [_attID].fightTempDataVO.allCDTime)
							{
								roleList [_attID].fightTempDataVO.nowCDTime = roleList [_attID].fightTempDataVO.allCDTime;
							}
							RoleTop roleTopInfo2 = new RoleTop ();
							roleTopInfo2.content = "+"+jyNum1;
							roleTopInfo2.id = roleList [_attID].fightTempDataVO.ID;
							roleTopInfo2.Ismove = false;
							roleTopInfo2.type = 2;
							dispatchEvent (GlobalEvent.FIGH_JLZADDORLOW, roleTopInfo2);
						}
					}
					// isSHMY zeroes the damage only after every bar effect above has been applied.
					if (roleList [testIndex [tlen]].isSHMY) 
					{
						tempHurt = 0;
					}
					//在这个方法里清除三回合、一回合的Bufff和Debuff
					hurtRemoveBufAndDebuf (roleList [testIndex [tlen]]);
					// Buffs and debuffs that end on being hit are removed before the hit is
					// recorded.
					setHurtAndTypeDic (testIndex [tlen], tempHurt, bjtype, gjType);
					if (isBJ) 
					{
						fightingRunTypeService.runTypeBJ (roleList [_attID], roleList [testIndex [tlen]],tempDefIDList, tempHurtDic, tempHurtTypeDic, gjType);
						fightingRunTypeService.runTypeBBJ (roleList [_attID], roleList [testIndex [tlen]],tempDefIDList, tempHurtDic, tempHurtTypeDic, gjType);
					}
					// On main attacks against the other side, the target's column for this
					// attacker gains 2. fightingToCHZ will then favor hitting back. Slot IDs 4-7
					// map to columns 0-3.
					if (gjType == 0 && isAttFirend == false) 
					{
						if (testIndex [tlen] < 4) 
						{
							if (_attID - 4 >= 0) 
							{
								roleList [testIndex [tlen]].fightTempDataVO.chzArr [_attID - 4] += 2;
							} 
							else 
							{
								Debug.Log ("出错了");
								Debug.Log (testIndex [tlen]);
								Debug.Log (_attID);
							}
						} 
						else 
						{
							if (_attID < 4) 
							{
								roleList [testIndex [tlen]].fightTempDataVO.chzArr [_attID] += 2;
							} 
							else 
							{
								Debug.Log ("出错了");
								Debug.Log (testIndex [tlen]);
								Debug.Log (_attID);
							}
						}
					}
					// The critical damage is passed on, so buffs in getBufOrDebuf can store it in
					// addhd.
					BufAndDebuf atefb;
					if (isBJ) 
					{
						atefb = getBufOrDebuf (roleList [_attID], roleList [testIndex [tlen]], tempHurt);
					} 
					else 
					{
						atefb = getBufOrDebuf (roleList [_attID], roleList [testIndex [tlen]]);
					}
					fightingRunTypeService.runTypeHurt (roleList [_attID], roleList [testIndex [tlen]],tempDefIDList, tempHurtDic, tempHurtTypeDic, gjType, atefb, tempHurt, s);
					fightingRunTypeService.runTypeMZ (roleList [_attID], roleList [testIndex [tlen]],tempDefIDList, tempHurtDic, tempHurtTypeDic, gjType, atefb, tempHurt, s);
					sendBufAndDebuf (atefb);
					// Life steal is (attacker xx + skill xx) percent of the hit, at least 1,
					// recorded as a heal on the attacker.
					int t1 = 0;
					if (s != null && s.xx > 0) {
						t1 = s.xx;
					}
					if ((roleList [_attID].xx + t1) > 0) 
					{
						int hf = (int)(tempHurt * (roleList [_attID].xx + t1)/100.0f + 0.5f);
						if (hf < 1)
						{
							hf = 1;
						}
						if (!tempDefIDList.Contains(_attID)) 
						{
							tempDefIDList.Add (_attID);
						}
						setHurtAndTypeDic (_attID, hf, 4, gjType);
					}
					// ft is read from the main target tragetID, not the role being hit, and sends
					// that percentage back to the attacker as damage.
					if (roleList [tragetID].ft > 0) 
					{
						int hf = (int)(tempHurt * roleList [tragetID].ft/100.0f + 0.5f);
						if (!tempDefIDList.Contains(_attID)) 
						{
							tempDefIDList.Add (_attID);
						}
						setHurtAndTypeDic (_attID, hf, 0, gjType);
					}
					//溅伤分摊
					if (roleList [_attID].js > 0 &&(s == null || s.useType == 1)) 
					{
						// Splash applies to plain attacks and single-target skills. Every other
						// living teammate of the target takes js percent of the hit, at least 1.
						int hurt1=(int)(tempHurt*roleList[_attID].js/100.0f+0.5f);
						if(hurt1 < 1)
						{
							hurt1 = 1;
						}
						int teamnums = 0;
						if (testIndex [tlen] < 4) 
						{
							teamnums = myList.Count;
							for(int i = 0;i < teamnums;i++)
							{
								if(myList[i] != null && myList[i].fightTempDataVO.isTCZD==false && myList[i].fightTempDataVO.ID!=testIndex [tlen])
								{
									if (!tempDefIDList.Contains(myList[i].fightTempDataVO.ID)) 
									{
										tempDefIDList.Add (myList[i].fightTempDataVO.ID);
									}
									fightingRunTypeService.runTypejS(roleList[_attID],myList[i]);
									setHurtAndTypeDic(myList[i].fightTempDataVO.ID,hurt1,0,gjType);
								}
							}
						}
						else
						{
							teamnums = enemyList.Count;
							for(int i = 0;i < teamnums;i++)
							{
								if(enemyList[i] != null && enemyList[i].fightTempDataVO.isTCZD==false && enemyList[i].fightTempDataVO.ID!=testIndex [tlen])
								{
									if (!tempDefIDList.Contains(enemyList[i].fightTempDataVO.ID)) 
									{
										tempDefIDList.Add (enemyList[i].fightTempDataVO.ID);
									}
									fightingRunTypeService.runTypejS(roleList[_attID],enemyList[i]);
									setHurtAndTypeDic(enemyList[i].fightTempDataVO.ID,hurt1,0,gjType);
								}
							}
						}
					}
				}
				else 
				{
					// A miss is still recorded as 0 damage, type 0, so the target shows a result.
					tempHurt = 0;
					int shtype = 0;
					setHurtAndTypeDic (testIndex [tlen], tempHurt, shtype, gjType);
					fightingRunTypeService.runTypeSB (roleList [_attID], roleList [testIndex [tlen]],tempDefIDList, tempHurtDic, tempHurtTypeDic, gjType);
				}
			}
		}
		// addjl refills the attacker's own bar after the hits, using the same rounding as in
		// addHpOrBuf.
		if (s != null && gjType == 0 && s.addjl > 0) 
		{
			int jyNum = (int)(roleList [_attID].fightTempDataVO.allCDTime * s.addjl/100 + 0.5f);
			roleList [_attID].fightTempDataVO.nowCDTime += jyNum;
			if(roleList [_attID].fightTempDataVO.nowCDTime>roleList [_attID].fightTempDataVO.allCDTime)
			{
				roleList [_attID].fightTempDataVO.nowCDTime = roleList [_attID].fightTempDataVO.allCDTime;
			}
			RoleTop roleTopInfo = new RoleTop ();
			roleTopInfo.content = "+"+jyNum;
			roleTopInfo.id = roleList [_attID].fightTempDataVO.ID;
			roleTopInfo.Ismove = false;
			roleTopInfo.type = 2;
			PZdate p = new PZdate();
			p.id = roleTopInfo.id;
			p.showname = "jl_obj";
			dispatchEvent(GlobalEvent.FIGHT_SKILLNASME,p);
			dispatchEvent (GlobalEvent.FIGH_JLZADDORLOW, roleTopInfo);
		}
		// Single-target damage skills pick one other living role on the target's side for
		// runTypeSFDT. If none is left, it gets null and true. tempHurt here is the last hit's
		// value.
		if (s != null && s.useType == 1) 
		{
			if (s.hurtType == 1 || s.hurtType == 2 || s.hurtType == 6) 
			{
				List<int> numTestIndex = new List<int> ();
				if (_attID > 3) 
				{
					for(int i = 0;i < myList.Count;i++)
					{
						if (myList [i] != null && myList [i].fightTempDataVO.isTCZD == false && myList [i].fightTempDataVO.ID != testIndex [0]) {
							numTestIndex.Add (myList [i].fightTempDataVO.ID);
						}
					}
				} 
				else 
				{
					for(int i = 0;i < enemyList.Count;i++)
					{
						if (enemyList [i] != null && enemyList [i].fightTempDataVO.isTCZD == false && enemyList [i].fightTempDataVO.ID != testIndex [0]) {
							numTestIndex.Add (enemyList [i].fightTempDataVO.ID);
						}
					}
				}
				if (numTestIndex.Count > 0) {
					int ddd = UnityEngine.Random.Range(0,numTestIndex.Count);
					fightingRunTypeService.runTypeSFDT (roleList [_attID], roleList [tragetID], roleList [numTestIndex [ddd]], tempHurt, tempDefIDList, tempHurtDic, tempHurtTypeDic, gjType, false);
				} else 
				{
					fightingRunTypeService.runTypeSFDT (roleList [_attID], roleList [tragetID], null, tempHurt, tempDefIDList, tempHurtDic, tempHurtTypeDic, gjType, true);
				}
			}
		}
		if (s != null && s.useType == 2) 
		{
			if (s.hurtType == 1 || s.hurtType == 2 || s.hurtType == 6) 
			{
				fightingRunTypeService.runTypeSFQT (roleList [_attID], roleList [tragetID], tempDefIDList, tempHurtDic, tempHurtTypeDic, gjType);
			}
		}
		// fs costs the attacker that fraction of its current HP after any landed hit. It always
		// goes to the main dictionary, whatever gjType is.
		if (isHaveHurt && roleList [_attID].fs > 0) 
		{
			int fsh = (int)(roleList [_attID].fightTempDataVO.nowHp * roleList [_attID].fs + 0.5f);
			setHurtAndTypeDic(_attID,fsh,0,0);
		}
		if (s != null && s.xhsm > 0 && gjType == 0) {
			int shnum = (int)(roleList [_attID].fightTempDataVO.nowHp * (s.xhsm / 100.0f) + 0.5f);
			setHurtAndTypeDic (_attID, shnum, 0, 0);
		}
		// Only the main attack advances the skill rotation. Extra and system attacks leave
		// useSkillIndex where it is.
		if (gjType == 0) 
		{
			xiaLunGJSkill ();
		}
		// isAdd is set by any skill use or critical hit and triggers FIGHT_ZP.
		if (isAdd) 
		{
			dispatchEvent (GlobalEvent.FIGHT_ZP);
		}
		dispatchEventFIGHT_HURT_OR_ADDHP(gjType,_attID);
	}

	/// <summary>
	/// 发送BUFF，DEBUFF数据
	/// </summary>
	private void sendBufAndDebuf(BufAndDebuf bufAndDebuf)
	{
		// Dispatches one event per entry, buffs before debuffs. An empty result sends nothing.
		for (int i = 0; i < bufAndDebuf._bufList.Count; i++) 
		{
			dispatchEvent (GlobalEvent.FIGHT_BUF_ADD, bufAndDebuf._bufList [i]);
		}

		for (int i = 0; i < bufAndDebuf._debufList.Count; i++) 
		{
			dispatchEvent (GlobalEvent.FIGHT_DEBUF_ADD, bufAndDebuf._debufList [i]);
		}
	}
	/// <summary>
	/// 计算下一个技能
	/// </summary>
	public void xiaLunGJSkill(object obj = null)
	{
		// Rotates through six skill slots, wrapping 5 to 0, and recomputes the bar length for the
		// new slot. nowCDTime is left unchanged.
		if (isOver) 
		{
			return;
		}
		roleList [attID].fightTempDataVO.useSkillIndex++;
		if(roleList [attID].fightTempDataVO.useSkillIndex>=6)
		{
			roleList [attID].fightTempDataVO.useSkillIndex=0;
		}
		reSetCDTime ();
	}
	/// <summary>
	/// Inverse of xiaLunGJSkill: wraps 0 to 5 and recomputes the bar length.
	/// </summary>
	public void shangLunGJSkill()
	{
		if (isOver) 
		{
			return;
		}
		roleList [attID].fightTempDataVO.useSkillIndex--;
		if(roleList [attID].fightTempDataVO.useSkillIndex<0)
		{
			roleList [attID].fightTempDataVO.useSkillIndex=5;
		}
		reSetCDTime ();
	}
	/// <summary>
	/// 重新对CD进行赋值
	/// </summary>
	private void reSetCDTime()
	{
		// Same formula as startJL, 0.35 + 50/speed + the next skill's cd, but the current fill is
		// kept.
		if (roleList [attID] != null && roleList [attID].fightTempDataVO.isTCZD==false) 
		{
			skill s = getSkill ();
			float cd = 0;
			if (s != null) 
			{
				cd = s.cd;
			}
			roleList[attID].fightTempDataVO.allCDTime = 0.35f + 50f / roleList [attID].speed + cd;
		}
	}
	private void bdjn()
	{
	}
	/// <summary>
	/// 判断符箓是否增加该异常状态
	/// </summary>
	/// <param name="atRoleVO">发起者的RoleVO</param>
	/// <param name="defRoleVO">受至者的RoleVO</param>
	private BufAndDebuf getBufOrDebuf(RoleVO atRoleVO, RoleVO defRoleVO, int bjHurt = 0)
	{
		// Rolls the current skill's bjBuf and its four chance slots. For useType 1 and 2, buffs go
		// to the attacker; otherwise they go to the defender. The attacker is always recorded as
		// the source.
		skill ro = getSkill ();
		BufAndDebuf result = new BufAndDebuf ();
		buf bf1 = null;
		debuf db1 = null;
		if (ro != null) 
		{
			RoleVO ro1, ro2;
			if (ro.useType <= 2) 
			{
				ro1 = atRoleVO;
				ro2 = atRoleVO;
			} 
			else 
			{
				ro1 = defRoleVO;
				ro2 = atRoleVO;
			}
			// bjBuf is granted without a roll, carrying the critical damage passed in (0 when
			// there was no critical hit).
			if (ro.bjBuf > 0) 
			{
				if (ro != null && ro.bjBuf > 0) 
				{
					buf bbj = configModel.creatNewBuf (ro.bjBuf, 0);
					bbj.addhd = bjHurt;
					if (fightingRunTypeService.bufAdd (ro1, bbj)) 
					{
						ro1.fightTempDataVO.bufList.Add (bbj);
						ro1.fightTempDataVO.allbuflist.Add (bbj);
						ro2.fightTempDataVO.slfaddbuflist.Add (bbj);
						bbj._ID = ro1.fightTempDataVO.ID;
						bbj._deID = ro2.fightTempDataVO.ID;
						result._bufList.Add (bbj);
						if (bbj.mydebuf > 0) 
						{
							//清除自身debuf
							clearDebuf (ro1);
						}
					}
				}
			}

			// Each slot rolls 0-99 against its gl value, so gl1 40 gives a 40% chance for both
			// buf1 and debuf1.
			if (UnityEngine.Random.Range(0, 100) < ro.gl1) 
			{
				if (ro.buf1 > 0 && ro1.isMYBUF == false) 
				{
					bf1 = configModel.creatNewBuf (ro.buf1, 0);
					// A positive addhd is a percentage of the receiver's max HP; for example 10 on
					// hp 2000 becomes 200. A negative one is replaced by the critical damage.
					if (bf1.addhd > 0) 
					{
						//给添加值赋值
						bf1.addhd = (int)(ro1.hp * bf1.addhd/100.0f + 0.5f);
					}
					else if (bf1.addhd < 0)
					{
						bf1.addhd = bjHurt;
					}
					if (fightingRunTypeService.bufAdd (ro1, bf1)) 
					{
						ro1.fightTempDataVO.bufList.Add (bf1);
						ro1.fightTempDataVO.allbuflist.Add (bf1);
						ro2.fightTempDataVO.slfaddbuflist.Add (bf1);
						bf1._ID = ro1.fightTempDataVO.ID;
						bf1._deID = ro2.fightTempDataVO.ID;
						result._bufList.Add (bf1);
						if (bf1.mydebuf > 0) 
						{
							//清除自身debuf
							clearDebuf (ro1);
						}
					}
				}
				if (ro.debuf1 > 0) 
				{
					// isMYDebuf blocks every debuff. isMYDEBUF blocks only debuffs a role puts on
					// itself.
					if(defRoleVO.isMYDebuf == false) 
					{
						if(atRoleVO != defRoleVO || defRoleVO.isMYDEBUF == false)
						{
							int U = UnityEngine.Random.Range (0, 100);
							//破招符箓
							db1 = configModel.creatNewDebuf(ro.debuf1);
							// Resistance passes when a 0-99 roll is at least rx, so rx 30 lets 70%
							// through. rxyx on the debuff or iswsRX on the attacker skips the
							// roll. The debuff object is built before this check.
							if(U >= defRoleVO.rx || db1.rxyx > 0 || atRoleVO.iswsRX)
							{
								// Immunities go by key range: 1-5 isMYZD, 6-10 isMYFZ, 11-14
								// isMYBD, 34-36 isMYSY, 21-25 isMYZM, 47-49 isMYDH. A blocked
								// debuff triggers runTypeDKDebuf.
								if((db1.Key>0 && db1.Key<6) && defRoleVO.isMYZD == true)
								{
									//玩家被免疫掉了
									Debug.Log ("中毒被免疫了");
									fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
								}
								else
								{
									if((defRoleVO.isMYFZ == true && (db1.Key>5 && db1.Key<11)))
									{
										//玩家被免疫掉了
										Debug.Log ("焚炽被免疫了");
										fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
									}
									else
									{
										if((defRoleVO.isMYBD == true && (db1.Key>10 && db1.Key<15)))
										{
											//玩家被免疫掉了
											Debug.Log ("冰冻被免疫了");
											fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
										}
										else
										{
											if((defRoleVO.isMYSY == true && (db1.Key>33 && db1.Key<37)))
											{
												//玩家被免疫掉了
												Debug.Log ("神游被免疫了");
												fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
											}
											else
											{
												if((defRoleVO.isMYZM == true && (db1.Key>20 && db1.Key<26)))
												{
													//玩家被免疫掉了
													Debug.Log ("障目被免疫了");
													fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
												}
												else
												{
													if((defRoleVO.isMYDH == true && (db1.Key>46 && db1.Key<50)))
													{
														//玩家被免疫掉了
														Debug.Log ("钝化被免疫了");
														fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
													}
													else
													{
														if (fightingRunTypeService.debufAdd (defRoleVO, db1)) 
														{
															defRoleVO.fightTempDataVO.debufList.Add (db1);
															defRoleVO.fightTempDataVO.alldebuflist.Add (db1);
															atRoleVO.fightTempDataVO.slfadddebuflist.Add (db1);
															db1._ID = defRoleVO.fightTempDataVO.ID;
															db1._deID = atRoleVO.fightTempDataVO.ID;
															db1._deroleVO = atRoleVO;
															result._debufList.Add (db1);
															fightingRunTypeService.runTypeSDDebuf (atRoleVO, defRoleVO, db1);
														}
													}
												}
											}
										}
									}
								}
							}
							else
							{
								fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
							}
						}
						else
						{
							fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
						}
					}
					else
					{
						fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
					}
					//清除自身buf
					removeBufAndDebufDebuf(defRoleVO);
				}
			}
			// Slots 2 to 4 repeat slot 1 with their own chance, buff and debuff keys. Every slot
			// that has a debuff key ends by removing one remove-3 entry from the defender.
			if (UnityEngine.Random.Range(0, 100) < ro.gl2) 
			{
				if (ro.buf2 > 0 && ro1.isMYBUF == false) 
				{
					bf1 = configModel.creatNewBuf (ro.buf2, 0);
					if (bf1.addhd > 0) 
					{
						//给添加值赋值
						bf1.addhd = (int)(ro1.hp * bf1.addhd/100.0f + 0.5f);
					}
					else if (bf1.addhd < 0)
					{
						bf1.addhd = bjHurt;
					}
					if (fightingRunTypeService.bufAdd (ro1, bf1)) 
					{
						ro1.fightTempDataVO.bufList.Add (bf1);
						ro1.fightTempDataVO.allbuflist.Add (bf1);
						ro2.fightTempDataVO.slfaddbuflist.Add (bf1);
						bf1._ID = ro1.fightTempDataVO.ID;
						bf1._deID = ro2.fightTempDataVO.ID;
						result._bufList.Add (bf1);
						if (bf1.mydebuf > 0) 
						{
							//清除自身debuf
							clearDebuf (ro1);
						}
					}
				}
				if (ro.debuf2 > 0) 
				{
					if(defRoleVO.isMYDebuf == false) {
						if(atRoleVO != defRoleVO || defRoleVO.isMYDEBUF == false)
						{
							int U = UnityEngine.Random.Range (0, 100);
							//破招符箓
							db1 = configModel.creatNewDebuf(ro.debuf2);
							if(U >= defRoleVO.rx || db1.rxyx > 0 || atRoleVO.iswsRX)
							{
								if((db1.Key>0 && db1.Key<6) && defRoleVO.isMYZD == true)
								{
									//玩家被免疫掉了
									Debug.Log ("中毒被免疫了");
									fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
								}
								else
								{
									if((defRoleVO.isMYFZ == true && (db1.Key>5 && db1.Key<11)))
									{
										//玩家被免疫掉了
										Debug.Log ("焚炽被免疫了");
										fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
									}
									else
									{
										if((defRoleVO.isMYBD == true && (db1.Key>10 && db1.Key<15)))
										{
											//玩家被免疫掉了
											Debug.Log ("冰冻被免疫了");
											fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
										}
										else
										{
											if((defRoleVO.isMYSY == true && (db1.Key>33 && db1.Key<37)))
											{
												//玩家被免疫掉了
												Debug.Log ("神游被免疫了");
												fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
											}
											else
											{
												if((defRoleVO.isMYZM == true && (db1.Key>20 && db1.Key<26)))
												{
													//玩家被免疫掉了
													Debug.Log ("障目被免疫了");
													fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
												}
												else
												{
													if((defRoleVO.isMYDH == true && (db1.Key>46 && db1.Key<50)))
													{
														//玩家被免疫掉了
														Debug.Log ("钝化被免疫了");
														fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
													}
													else
													{
														if (fightingRunTypeService.debufAdd (defRoleVO, db1)) 
														{
															defRoleVO.fightTempDataVO.debufList.Add (db1);
															defRoleVO.fightTempDataVO.alldebuflist.Add (db1);
															db1._ID = defRoleVO.fightTempDataVO.ID;
															db1._deID = atRoleVO.fightTempDataVO.ID;
															db1._deroleVO = atRoleVO;
															result._debufList.Add (db1);
															fightingRunTypeService.runTypeSDDebuf (atRoleVO, defRoleVO, db1);
														}
													}
												}
											}
										}
									}
								}
							}
							else
							{
								fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
							}
						}
						else
						{
							fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
						}
					}
					else
					{
						fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
					}
					//清除自身buf
					removeBufAndDebufDebuf(defRoleVO);
				}
			}
			if (UnityEngine.Random.Range(0, 100) < ro.gl3) 
			{
				if (ro.buf3 > 0 && ro1.isMYBUF == false) 
				{
					bf1 = configModel.creatNewBuf (ro.buf3, 0);
					if (bf1.addhd > 0) 
					{
						//给添加值赋值
						bf1.addhd = (int)(ro1.hp * bf1.addhd/100.0f + 0.5f);
					}
					else if (bf1.addhd < 0)
					{
						bf1.addhd = bjHurt;
					}
					if (fightingRunTypeService.bufAdd (ro1, bf1)) 
					{
						ro1.fightTempDataVO.bufList.Add (bf1);
						ro1.fightTempDataVO.allbuflist.Add (bf1);
						ro2.fightTempDataVO.slfaddbuflist.Add (bf1);
						bf1._ID = ro1.fightTempDataVO.ID;
						bf1._deID = ro2.fightTempDataVO.ID;
						result._bufList.Add (bf1);
						if (bf1.mydebuf > 0) 
						{
							//清除自身debuf
							clearDebuf (ro1);
						}
					}
				}
				if (ro.debuf3 > 0) 
				{
					if(defRoleVO.isMYDebuf == false) 
					{
						if(atRoleVO != defRoleVO || defRoleVO.isMYDEBUF == false)
						{
							int U = UnityEngine.Random.Range (0, 100);
							//破招符箓
							db1 = configModel.creatNewDebuf(ro.debuf3);
							if(U >= defRoleVO.rx || db1.rxyx > 0 || atRoleVO.iswsRX)
							{
								if((db1.Key>0 && db1.Key<6) && defRoleVO.isMYZD == true)
								{
									//玩家被免疫掉了
									Debug.Log ("中毒被免疫了");
									fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
								}
								else
								{
									if((defRoleVO.isMYFZ == true && (db1.Key>5 && db1.Key<11)))
									{
										//玩家被免疫掉了
										Debug.Log ("焚炽被免疫了");
										fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
									}
									else
									{
										if((defRoleVO.isMYBD == true && (db1.Key>10 && db1.Key<15)))
										{
											//玩家被免疫掉了
											Debug.Log ("冰冻被免疫了");
											fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
										}
										else
										{
											if((defRoleVO.isMYSY == true && (db1.Key>33 && db1.Key<37)))
											{
												//玩家被免疫掉了
												Debug.Log ("神游被免疫了");
												fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
											}
											else
											{
												if((defRoleVO.isMYZM == true && (db1.Key>20 && db1.Key<26)))
												{
													//玩家被免疫掉了
													Debug.Log ("障目被免疫了");
													fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
												}
												else
												{
													if((defRoleVO.isMYDH == true && (db1.Key>46 && db1.Key<50)))
													{
														//玩家被免疫掉了
														Debug.Log ("钝化被免疫了");
														fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
													}
													else
													{
														if (fightingRunTypeService.debufAdd (defRoleVO, db1)) 
														{
															defRoleVO.fightTempDataVO.debufList.Add (db1);
															defRoleVO.fightTempDataVO.alldebuflist.Add (db1);
															atRoleVO.fightTempDataVO.slfadddebuflist.Add (db1);
															db1._ID = defRoleVO.fightTempDataVO.ID;
															db1._deID = atRoleVO.fightTempDataVO.ID;
															db1._deroleVO = atRoleVO;
															result._debufList.Add (db1);
															fightingRunTypeService.runTypeSDDebuf (atRoleVO, defRoleVO, db1);
														}
													}
												}
											}
										}
									}
								}
							}
							else
							{
								fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
							}
						}
						else
						{
							fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
						}
					}
					else
					{
						fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
					}
					//清除自身buf
					removeBufAndDebufDebuf(defRoleVO);
				}
			}
			if (UnityEngine.Random.Range(0, 100) < ro.gl4) 
			{
				if (ro.buf4 > 0 && ro1.isMYBUF == false) 
				{
					bf1 = configModel.creatNewBuf (ro.buf4, 0);
					if (bf1.addhd > 0) 
					{
						//给添加值赋值
						bf1.addhd = (int)(ro1.hp * bf1.addhd/100.0f + 0.5f);
					}
					else if (bf1.addhd < 0)
					{
						bf1.addhd = bjHurt;
					}
					if (fightingRunTypeService.bufAdd (ro1, bf1)) 
					{
						ro1.fightTempDataVO.bufList.Add (bf1);
						ro1.fightTempDataVO.allbuflist.Add (bf1);
						ro2.fightTempDataVO.slfaddbuflist.Add (bf1);
						bf1._ID = ro1.fightTempDataVO.ID;
						bf1._deID = ro2.fightTempDataVO.ID;
						result._bufList.Add (bf1);
						if (bf1.mydebuf > 0) 
						{
							//清除自身debuf
							clearDebuf (ro1);
						}
					}
				}
				if (ro.debuf4 > 0) 
				{
					if(defRoleVO.isMYDebuf == false) 
					{
						if(atRoleVO != defRoleVO || defRoleVO.isMYDEBUF == false)
						{
							int U = UnityEngine.Random.Range (0, 100);
							//破招符箓
							db1 = configModel.creatNewDebuf(ro.debuf4);
							if(U >= defRoleVO.rx || db1.rxyx > 0 || atRoleVO.iswsRX)
							{
								if((db1.Key>0 && db1.Key<6) && defRoleVO.isMYZD == true)
								{
									//玩家被免疫掉了
									Debug.Log ("中毒被免疫了");
									fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
								}
								else
								{
									if((defRoleVO.isMYFZ == true && (db1.Key>5 && db1.Key<11)))
									{
										//玩家被免疫掉了
										Debug.Log ("焚炽被免疫了");
										fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
									}
									else
									{
										if((defRoleVO.isMYBD == true && (db1.Key>10 && db1.Key<15)))
										{
											//玩家被免疫掉了
											Debug.Log ("冰冻被免疫了");
											fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
										}
										else
										{
											if((defRoleVO.isMYSY == true && (db1.Key>33 && db1.Key<37)))
											{
												//玩家被免疫掉了
												Debug.Log ("神游被免疫了");
												fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
											}
											else
											{
												if((defRoleVO.isMYZM == true && (db1.Key>20 && db1.Key<26)))
												{
													//玩家被免疫掉了
													Debug.Log ("障目被免疫了");
													fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
												}
												else
												{
													if((defRoleVO.isMYDH == true && (db1.Key>46 && db1.Key<50)))
													{
														//玩家被免疫掉了
														Debug.Log ("钝化被免疫了");
														fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
													}
													else
													{
														if (fightingRunTypeService.debufAdd (defRoleVO, db1)) 
														{
															defRoleVO.fightTempDataVO.debufList.Add (db1);
															defRoleVO.fightTempDataVO.alldebuflist.Add (db1);
															ro2.fightTempDataVO.slfadddebuflist.Add (db1);
															db1._ID = defRoleVO.fightTempDataVO.ID;
															db1._deID = ro2.fightTempDataVO.ID;
															db1._deroleVO = ro2;
															result._debufList.Add (db1);
															fightingRunTypeService.runTypeSDDebuf (ro2, defRoleVO, db1);
														}
													}
												}
											}
										}
									}
								}
							}
							else
							{
								fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
							}
						}
						else
						{
							fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
						}
					}
					else
					{
						fightingRunTypeService.runTypeDKDebuf(atRoleVO,defRoleVO);
					}
					//清除自身buf
					removeBufAndDebufDebuf(defRoleVO);
				}
			}
		}
		return result;
	}
	/// <summary>
	/// 给RoleVO直接添加Buff
	/// </summary>
	/// <param name="defRoleVO">Temp role V.</param>
	/// <param name="buffID">Buff I.</param>
	public void GetBuf(RoleVO atRoleVO, RoleVO defRoleVO, int buffID,int biHurt = 0)
	{
		// addhd is overwritten with biHurt whatever the config holds. The buff is recorded only if
		// bufAdd accepts it.
		buf bf1 = configModel.creatNewBuf (buffID, 0);
		BufAndDebuf result = new BufAndDebuf ();
		bf1.addhd = biHurt;
		if (fightingRunTypeService.bufAdd (defRoleVO, bf1)) 
		{
			defRoleVO.fightTempDataVO.bufList.Add (bf1);
			defRoleVO.fightTempDataVO.allbuflist.Add (bf1);
			atRoleVO.fightTempDataVO.slfaddbuflist.Add (bf1);
			bf1._ID = defRoleVO.fightTempDataVO.ID;
			bf1._deID = atRoleVO.fightTempDataVO.ID;
			result._bufList.Add (bf1);
			if (bf1.mydebuf > 0) 
			{
				//清除自身debuf
				clearDebuf (defRoleVO);
			}
		}
		sendBufAndDebuf (result);
	}
	/// <summary>
	/// 给RoleVO直接添加Debuff
	/// </summary>
	/// <param name="defRoleVO">Temp role V.</param>
	/// <param name="buffID">Buff I.</param>
	public void GetdeBuf(RoleVO atRoleVO, RoleVO defRoleVO, int buffID)
	{
		// Applies the debuff directly, with no resistance or immunity checks of the kind
		// getBufOrDebuf makes. Only debufAdd can refuse it.
		debuf bf1 = configModel.creatNewDebuf (buffID);
		BufAndDebuf result = new BufAndDebuf ();
		if (fightingRunTypeService.debufAdd (defRoleVO, bf1)) 
		{
			defRoleVO.fightTempDataVO.debufList.Add (bf1);
			defRoleVO.fightTempDataVO.alldebuflist.Add (bf1);
			atRoleVO.fightTempDataVO.slfadddebuflist.Add (bf1);
			bf1._ID = defRoleVO.fightTempDataVO.ID;
			bf1._deID = atRoleVO.fightTempDataVO.ID;
			bf1._deroleVO = atRoleVO;
			result._debufList.Add (bf1);
		}
		sendBufAndDebuf (result);
		fightingRunTypeService.runTypeSDDebuf (atRoleVO, defRoleVO, bf1);
	}
	public float getoverTime()
	{
		return overTime;
	}

	/// <summary>
	/// 判断战斗是否结束，并派发战斗结果
	/// </summary>
	public void fightingOver()
	{
		//添加该判断，以为如果被动大招致人于非死亡状态的话，此方法将会连续触发多次
		if (isOver) {
			return;
		}
		// Checks who is still standing first, but overtime is judged before them. The codes are 3
		// time out, 0 draw, 1 loss, 2 win. With both sides alive and time left, nothing happens.
		// Test battles only dispatch FIF_CSEND and never set isOver.
		bool isMyList = false;
		bool isEnemyLIst = false;
		int tlen = myList.Count;
		for (int i = 0; i < tlen; i++) 
		{
			if (myList [i] != null && myList [i].fightTempDataVO.isTCZD == false) 
			{
				isMyList = true;
				break;
			}
		}
		tlen = enemyList.Count;
		for (int i = 0; i < tlen; i++) 
		{
			if (enemyList [i] != null && enemyList [i].fightTempDataVO.isTCZD == false) 
			{
				isEnemyLIst = true;
				break;
			}
		}
		if (iscsZD) 
		{
			dispatchEvent (GlobalEvent.FIF_CSEND);
		}
		else 
		{
			if (overTime <= 0) 
			{
				isOver = true;
				isFightRun = false;
				dispatchEvent (GlobalEvent.FIGHT_OVER,3);//时间结束判定
			} 
			else if (!isMyList && !isEnemyLIst) 
			{
				isOver = true;
				isFightRun = false;
				dispatchEvent (GlobalEvent.FIGHT_OVER,0);//平局
			} 
			else if (!isMyList) 
			{
				isOver = true;
				isFightRun = false;
				dispatchEvent (GlobalEvent.FIGHT_OVER,1);//失败
			} 
			else if (!isEnemyLIst) 
			{
				isOver = true;
				isFightRun = false;
				dispatchEvent (GlobalEvent.FIGHT_OVER,2);//成功
			}
		}
		//派发战斗界面进入战斗结算界面命令
	}
	/// <summary>
	/// 获取该角色拥有的且能使用的技能
	/// </summary>
	/// <returns>The skill.</returns>
	public skill getSkill()
	{
		// Returns null, meaning a plain attack, when the battle is over, the list is empty or the
		// attacker slot is empty. It also returns null when the attacker has isStopGf or isNOGF,
		// or has isNOGJGF and the slot holds a damage skill (hurtType 1, 2 or 6).
		if (isOver) 
		{
			return null;
		}
		if (roleList.Count <= 0) 
		{
			return null;
		}
		if (roleList [attID] == null) 
		{
			return null;
		}
		skill result;
		if (roleList [attID].isStopGf) 
		{
			result = null;
			return result;
		}
		if (roleList [attID].isNOGF) 
		{
			Debug.Log ("无法使用功体功法");
			result = null;
			return result;
		}
		int useSkillIndex = roleList [attID].fightTempDataVO.useSkillIndex;
		skill s = roleList [attID].skillArr [useSkillIndex];
		if (s != null) 
		{
			if (roleList [attID].isNOGJGF) 
			{
				if (s.hurtType == 1 || s.hurtType == 2 || s.hurtType == 6) 
				{
					result = null;
					return result;
				}
			}
		}
		// On every attack count that is a nonzero multiple of 3 (3, 6, 9…), each passive with dej
		// shows FIGHT_SHOW_BDJN on every call. The roll of sjbrgf only cancels the skill when no
		// skill exists at all.
		for (int i = 0; i < roleList [attID].fightTempDataVO.mybdjnList.Count; i++) 
		{
			if (roleList [attID].fightTempDataVO.mybdjnList [i].dej > 0 && roleList[attID].fightTempDataVO.gjcshu != 0  && roleList[attID].fightTempDataVO.gjcshu % 3 == 0) 
			{
				bdjn tempbdjn0 = roleList [attID].fightTempDataVO.mybdjnList [i];
				Sjshow shkills = new Sjshow();
				shkills.bdjn = tempbdjn0;
				dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN,shkills);
				if (sjbrgf () == null) 
				{
					result = null;
					return result;
				}
			}

		}

		return s;
	}
	/**
	 * 战斗主循环，战斗可变变化都在此完成
	 */
	protected override void gameUpdate()
	{
		// tgzd runs before the wait check, so debug mode can start a turn even in a frame that
		// then waits. The order after the check matters: snapshots, bars, timed effects,
		// per-second ticks, expiry, then the clock.
		if (!isFightRun) 
		{
			return;
		}
		float testTimeNum = tgzd ();
		// Waits while paused, while extra or system attacks are pending, or while any hit reaction
		// plays. On the 301st straight waiting frame, the pause and both counters are forced to 0.
		if (isStop || xtgjRoleNum!=0 || fjRoleNum!=0 || shouJiAct()) 
		{
			qzNum++;
			if (qzNum > 300) 
			{
				Debug.Log ("强制继续战斗:" + isStop.ToString() + "," + xtgjRoleNum + "," + fjRoleNum);
				isStop = false;
				xtgjRoleNum = 0;
				fjRoleNum = 0;
			}
			return;
		} 
		else 
		{
			qzNum = 0;
		}
		saveHpFor3Miao ();//3s计时开始
		saveHpFor2Miao ();
		saveHpFor5Miao ();
		saveHpFor8Miao ();
		//算上时间差，计算技力条的值，有技力条满的角色被选取，把技力条减少，时间到目标
		runJLT ();
		fightingRunTypeService.runTypeTime ();
		bufAndDebufHurt();

		removeBufAndDebufTime ();
		if (isTGZD) 
		{
			timeUp (testTimeNum);
		} 
		else 
		{
			timeUp (Time.deltaTime);
		}
	}
	/// <summary>
	/// Any role whose isShouJiAct is set holds up the whole loop.
	/// </summary>
	private bool shouJiAct()
	{
		for (int i = 0; i < roleList.Count; i++) 
		{
			if (roleList [i] != null && roleList [i].isShouJiAct) 
			{
				return true;
			}
		}

		return false;
	}
	/// <summary>
	/// Counts the clock down. fightingOver handles reaching 0 and guards against repeated calls.
	/// </summary>
	private void timeUp(float time)
	{
		overTime -= time;
		if (overTime <= 0) 
		{
			fightingOver ();
		}
	}
	/// <summary>
	/// For every damaged role, sets bei on passives that have jlandhp and arms them again with
	/// isRun. Slots are read without null checks, so every slot must hold a role.
	/// </summary>
	private void judgeBD()
	{
		for(int i = 0;i < roleList.Count;i++)
		{
			if(roleList[i].fightTempDataVO.nowHp < roleList[i].fightTempDataVO.allHp)
			{
				for(int j = 0;j < roleList[i].fightTempDataVO.mybdjnList.Count;j++)
				{
					if(roleList[i].fightTempDataVO.mybdjnList[j].jlandhp > 0)
					{
						float baifenbi = (roleList[i].fightTempDataVO.allHp - roleList[i].fightTempDataVO.nowHp)/(roleList[i].fightTempDataVO.allHp * 1.0f);
						roleList[i].fightTempDataVO.mybdjnList[j].bei = (int)(baifenbi * 100)/roleList[i].fightTempDataVO.allHp;
						roleList[i].fightTempDataVO.mybdjnList[j].isRun = true;
					}
				}
				for(int j = 0;j < roleList[i].fightTempDataVO.lsbdjnList.Count;j++)
				{
					if(roleList[i].fightTempDataVO.lsbdjnList[j].jlandhp > 0)
					{
						float baifenbi = (roleList[i].fightTempDataVO.allHp - roleList[i].fightTempDataVO.nowHp)/(roleList[i].fightTempDataVO.allHp * 1.0f);
						roleList[i].fightTempDataVO.lsbdjnList[j].bei = (int)(baifenbi * 100)/roleList[i].fightTempDataVO.allHp;
						roleList[i].fightTempDataVO.lsbdjnList[j].isRun = true;
					}
				}
			}
		}
	}
	private void removeBufAndDebufJLT(RoleVO roleVO)
	{
	}
	private void removeBufAndDebufBGJ(RoleVO roleVO)
	{
	}
	/// <summary>
	/// 清除Buff和Debuff(游戏逻辑用的方法)
	/// </summary>
	/// <returns><c>true</c>, if buffand debuff debuf was removed, <c>false</c> otherwise.</returns>
	private bool removeBufAndDebufDebuf(RoleVO roleVO)
	{
		// Removes at most one entry per call: the first buff with remove 3, or else the first such
		// debuff. An attached passive is armed again first.
		for (int i = 0; i < roleVO.fightTempDataVO.bufList.Count; i++) 
		{
			if(roleVO.fightTempDataVO.bufList[i].remove == 3)
			{
				if (roleVO.fightTempDataVO.bufList [i].bd != null) 
				{
					roleVO.fightTempDataVO.bufList [i].bd.isRun = true;
				}
				dispatchEvent (GlobalEvent.FIGHT_ROME_BUFF,roleVO.fightTempDataVO.bufList[i]);
				roleVO.fightTempDataVO.bufList.RemoveAt (i);
				return true;
			}
		}
		for (int i = 0; i < roleVO.fightTempDataVO.debufList.Count; i++) 
		{
			if(roleVO.fightTempDataVO.debufList[i].remove == 3)
			{
				if (roleVO.fightTempDataVO.debufList [i].bd != null) 
				{
					roleVO.fightTempDataVO.debufList [i].bd.isRun = true;
				}
				dispatchEvent (GlobalEvent.FIGHT_ROME_DEBUFF,roleVO.fightTempDataVO.debufList[i]);
				roleVO.fightTempDataVO.debufList.RemoveAt (i);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// BufAndDebufHurt
	/// </summary>
	private void bufAndDebufHurt()
	{
		// Builds fresh buff/debuff dictionaries each frame. Entries tick once per second of
		// accumulated frame time, and each tick takes 1 off nowTimeMiao. Buff hf heals hf percent
		// of max HP, at least 1.
		bufAndDebufIDList=new List<int>();
		//保存受到BufDebuf的人和他受的伤害
		bufAndDebufHurtDic=new Dictionary<int,List<int>>();
		//保存受到BufDebuf的人和他受的伤害的类型 0-伤害 1-自补血 2-他补血 3-回复蓝
		bufAndDebufHurtTypeDic=new Dictionary<int,List<int>>();
		int _attID = -1;
		bool isHaveHurt = false;
		for(int i=0; i<roleList.Count; i++)
		{
			if(roleList[i] != null)
			{
				for(int j=0; j<roleList[i].fightTempDataVO.bufList .Count; j++)
				{
					if(roleList[i].fightTempDataVO.bufList[j] != null)
					{
						roleList[i].fightTempDataVO.bufList[j].nowTimeMiao += Time.deltaTime;
                        roleList[i].fightTempDataVO.bufList[j].nowTimeMiao += Time.deltaTime;
						if(roleList[i].fightTempDataVO.bufList[j].nowTimeMiao >= 1)
						{ 
                            roleList[i].fightTempDataVO.bufList[j].nowTimeMiao -= 1;
							if(roleList[i].fightTempDataVO.bufList[j].hf > 0)
							{
								int hfhp = (int)(roleList[i].hp * (roleList[i].fightTempDataVO.bufList[j].hf/100)+0.5f);
								if(hfhp < 1)
								{
									hfhp = 1;
								}
                                
                                _attID = roleList [i].fightTempDataVO.bufList [j]._deID ;
								setHurtAndTypeDic(roleList[i].fightTempDataVO.ID,hfhp,4,3);
								isHaveHurt = true;
								//把扣血的roleVO的ID存储到专属数组中
								bufAndDebufIDList.Add(i);
							}
						}	
					}
				}
				for(int j=0; j<roleList[i].fightTempDataVO.debufList.Count; j++)
				{
					if(roleList[i].fightTempDataVO.debufList[j] != null && roleList[i].isSHMY == false)
					{
						roleList[i].fightTempDataVO.debufList[j].nowTimeMiao += Time.deltaTime;
						if(roleList[i].fightTempDataVO.debufList[j].nowTimeMiao >= 1)
						{
							roleList[i].fightTempDataVO.debufList[j].nowTimeMiao -= 1;
							if(roleList[i].fightTempDataVO.debufList[j].subHp > 0)
							{
								debuf t = roleList [i].fightTempDataVO.debufList [j];
                                // The debuff owner is found by _deID. Its fzsh scales the tick:
                                // subHp 5, nowHp 1000 and fzsh 0.2 deal 1000 × 0.05 × 1.2 = 60.
                                RoleVO attVO=roleList[t._deID];//找到Debuff的攻击者RoleVO
                                float hjian = attVO.fzsh + 1;
								int fzhp = (int)(roleList[i].fightTempDataVO.nowHp *
                                (roleList[i].fightTempDataVO.debufList[j].subHp/100)*hjian+0.5f);
								
								if (fzhp < 1) {
									fzhp = 1;
								}

                                _attID = roleList [i].fightTempDataVO.debufList [j]._deID ;
								setHurtAndTypeDic(roleList[i].fightTempDataVO.ID,fzhp,0,3);
								isHaveHurt = true;
								//把扣血的roleVO的ID存储到专属数组中
								bufAndDebufIDList.Add(i);
							}
						}	
					}
				}
			}
		}
		// One event covers every tick of this frame. It names only the source of the last tick
		// recorded.
		if (isHaveHurt) 
		{
			dispatchEventFIGHT_HURT_OR_ADDHP(3,_attID);	
		}
	}
	/// <summary>
	/// 按时间清除Debuf和Bufff
	/// </summary>
	private void removeBufAndDebufTime()
	{
		// Only remove-0 entries expire by time. A buff lasts time × bufTime + addbufftime, and a
		// debuff lasts its plain time.
		for(int i=0; i<roleList.Count; i++)
		{
			if(roleList[i] != null)
			{
				for(int j=0; j<roleList[i].fightTempDataVO.bufList.Count; j++)
				{
					if(roleList[i].fightTempDataVO.bufList[j].remove == 0)
					{
						roleList[i].fightTempDataVO.bufList[j].nowTime += Time.deltaTime;
						if(roleList[i].fightTempDataVO.bufList[j].nowTime > (roleList[i].fightTempDataVO.bufList[j].time*roleList[i].bufTime+roleList[i].addbufftime))
						{
							dispatchEvent (GlobalEvent.FIGHT_ROME_BUFF, roleList[i].fightTempDataVO.bufList[j]);
							// When buff key 117 with a passive expires, max HP rises by 2.5%, for
							// example 2000 becomes 2050, and nowHp is clamped to the new maximum.
							if (roleList [i].fightTempDataVO.bufList [j].Key == 117 && roleList [i].fightTempDataVO.bufList [j].bd!=null) 
							{
								bdjn tempbdjn0 = roleList [i].fightTempDataVO.bufList [j].bd;
								Sjshow shkills = new Sjshow();
								shkills.bdjn = tempbdjn0;
								dispatchEvent(GlobalEvent.FIGHT_SHOW_BDJN,shkills);
								roleList [i].fightTempDataVO.allHp += (int)(roleList [i].fightTempDataVO.allHp * 0.025 + 0.5);
								if (roleList [i].fightTempDataVO.nowHp > roleList [i].fightTempDataVO.allHp) 
								{
									roleList [i].fightTempDataVO.nowHp = roleList [i].fightTempDataVO.allHp;
								}
								RoleTop roleTopInfo = new RoleTop ();
								roleTopInfo.content = "+" + (int)(roleList [i].fightTempDataVO.allHp * 0.025 + 0.5);
								roleTopInfo.id = roleList [i].fightTempDataVO.ID;
								roleTopInfo.Ismove = false;
								roleTopInfo.type = 4;
								dispatchEvent (GlobalEvent.FIGH_JLZADDORLOW, roleTopInfo);
							}
							roleList[i].fightTempDataVO.bufList.RemoveAt(j);
							j--;
						}
					}
				}
				for(int j=0; j<roleList[i].fightTempDataVO.debufList.Count; j++)
				{
					if(roleList[i].fightTempDataVO.debufList[j].remove == 0)
					{
						roleList[i].fightTempDataVO.debufList[j].nowTime += Time.deltaTime;
						if(roleList[i].fightTempDataVO.debufList[j].nowTime > roleList[i].fightTempDataVO.debufList[j].time)
						{
							dispatchEvent (GlobalEvent.FIGHT_ROME_DEBUFF, roleList[i].fightTempDataVO.debufList[j]);
							roleList[i].fightTempDataVO.debufList.RemoveAt(j);
							j--;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// jlt算计到时扣血
	/// </summary>
	private void jltDebuf()
	{
		// Runs at the start of the attacker's turn. Each after-action debuff deals subMaxHp
		// percent of max HP, scaled by its owner's duHurt. For example, 4 on hp 5000 gives 200.
		// The total is one type 7 entry, at least 1.
		bool isdebufHurt = false;
		bufAndDebufIDList=new List<int>();
		//保存受到BufDebuf的人和他受的伤害
		bufAndDebufHurtDic=new Dictionary<int,List<int>>();
		//保存受到BufDebuf的人和他受的伤害的类型 0-伤害 1-自补血 2-他补血 3-回复蓝 
		bufAndDebufHurtTypeDic=new Dictionary<int,List<int>>();
		Dictionary<int ,List<debuf>> tempdic = getAddDebuf (roleList[attID]);//拿到所有为行动后扣血的debuff；
		List<int> debufID = new List<int> (tempdic.Keys);
		int num = 0;
		int _attID = -1;
		for(int i = 0;i < debufID.Count;i++)
		{
			int len = tempdic[debufID[i]].Count;
			for(int j = 0;j < len;j++)
			{
				debuf debuff = tempdic[debufID[i]][j];
				if(debuff != null && debuff.subMaxHp > 0 && roleList[attID].isSHMY == false)
				{
					isdebufHurt = true;
					float hjian = 1 + roleList [debuff._deID].duHurt;
					num += (int)(debuff.subMaxHp/100*roleList[attID].hp*hjian+0.5f);
                    _attID = debuff._deID;
				}
			}
		}
		if(isdebufHurt == true)
		{
			if (num < 1) {
				num = 1;
			}
			setHurtAndTypeDic(roleList[attID].fightTempDataVO.ID,num,7,3);
			bufAndDebufIDList.Add(attID);
			dispatchEventFIGHT_HURT_OR_ADDHP(3,_attID);
			// Some stacks are removed per key after the damage. runTypeDF gets the last source
			// found.
			removeHalfDebuf(tempdic,roleList[attID]);
			fightingRunTypeService.runTypeDF (roleList [_attID], roleList [attID]);
		}
	}
	/// <summary>
	/// 是否在攻击后移除Debuf和Duff
	/// </summary>
	/// <param name="roleVO">Role V.</param>
	private void hurtRemoveBufAndDebuf(RoleVO roleVO)
	{
		// Removes every remove-2 buff and debuff once the role is hit, and arms their passives
		// again.
		for(int i=0; i<roleVO.fightTempDataVO.bufList.Count; i++)
		{
			if(roleVO.fightTempDataVO.bufList[i].remove == 2)
			{
				if (roleVO.fightTempDataVO.bufList [i].bd != null) 
				{
					roleVO.fightTempDataVO.bufList [i].bd.isRun = true;
				}
				dispatchEvent (GlobalEvent.FIGHT_ROME_BUFF,roleVO.fightTempDataVO.bufList[i]);
				roleVO.fightTempDataVO.bufList.RemoveAt (i);
				i--;
			}
		}
		for (int j=0;j<roleVO.fightTempDataVO.debufList.Count;j++)
		{
			if (roleVO.fightTempDataVO.debufList[j].remove ==2)
			{
				if (roleVO.fightTempDataVO.debufList [j].bd != null) 
				{
					roleVO.fightTempDataVO.debufList [j].bd.isRun = true;
				}
				dispatchEvent(GlobalEvent.FIGHT_ROME_DEBUFF,roleVO.fightTempDataVO.debufList[j]);		
				roleVO.fightTempDataVO.debufList.RemoveAt (j);
				j--;
			}
		}
	}
	/// <summary>
	/// 把去除半数减益的素有的debuff,存储在dictionary中
	/// </summary>
	public Dictionary<int,List<debuf>> getAddDebuf(RoleVO roleVO)
	{
		// Groups the role's remove-1 debuffs that have isAdd by key, so stacks of one kind can be
		// removed together.
		Dictionary<int ,List<debuf>> dic  = new Dictionary<int, List<debuf>> ();
		int tleb = roleVO.fightTempDataVO.debufList.Count;
		for (int i = 0; i < tleb; i++) 
		{
			debuf debuff = roleVO.fightTempDataVO.debufList [i];
			if (debuff != null && debuff.isAdd > 0 && debuff.remove == 1) 
			{
				if (!dic.ContainsKey (debuff.Key)) 
				{
					dic [debuff.Key] = new List<debuf> ();
				}
				dic [debuff.Key].Add (debuff);//以key为关键字的添加debuff
			}
		}
		return dic;
	}

	/// <summary>
	/// Removes ceil(stacks × fraction) from the front of each group. The fraction is 0.5 unless an
	/// enemy with a positive fightTempDataVO.dudebufromvecs supplies its own dudebufromvecs. For
	/// example, 3 stacks at 0.5 remove 2.
	/// </summary>
	private void removeHalfDebuf(Dictionary<int,List<debuf>> dic,RoleVO roleVO)
	{
		List<int> halfId = new List<int> (dic.Keys);
		for (int i = 0; i < halfId.Count; i++) 
		{
			int len = dic [halfId [i]].Count;
			float num = 0.5f;
			for(int j = 0;j < roleVO.fightTempDataVO.enemyVOs.Count;j++)
			{
				if(roleVO.fightTempDataVO.enemyVOs[j] != null)
				{
					RoleVO buffRoleVO = roleVO.fightTempDataVO.enemyVOs[j];
					if(buffRoleVO.fightTempDataVO.dudebufromvecs > 0)
					{
						num = buffRoleVO.dudebufromvecs;
						break;
					}
				}
			}
			int begin = (int)Mathf.Ceil(len * num);//向上取整，获得需要去除的debuff数量
			for (int j = 0; j < begin; j++) 
			{
				debuf t = dic [halfId [i]] [j];
				dispatchEvent (GlobalEvent.FIGHT_ROME_DEBUFF, t);
				roleVO.fightTempDataVO.debufList.Remove(t);
			}
		}
	}
	/// <summary>
	/// 每个3s保存一次hp
	/// </summary>
	private void saveHpFor3Miao()
	{
		// Adding 3 back instead of setting it keeps the cadence steady when frames overshoot. hurt
		// reads this snapshot for timeBack.
		miao -= Time.deltaTime;
		if (miao <= 0) 
		{
			miao += 3;
			int len = roleList.Count;//遍历RoleVO类型的数组
			for (int i = 0; i < len; i++) 
			{
				if (roleList [i] != null && roleList [i].fightTempDataVO.isTCZD == false) 
				{
					roleList [i].fightTempDataVO.hpFor3Miao = roleList [i].fightTempDataVO.nowHp;
				}
			}
		}
	}

	/// <summary>
	/// Same scheme as saveHpFor3Miao with 8, 2 and 5 second periods.
	/// </summary>
	private void saveHpFor8Miao()
	{
		nigmiao -= Time.deltaTime;
		if (nigmiao <= 0) 
		{
			nigmiao += 8;
			int len = roleList.Count;//遍历RoleVO类型的数组
			for (int i = 0; i < len; i++) 
			{
				if (roleList [i] != null && roleList [i].fightTempDataVO.isTCZD == false) 
				{
					roleList [i].fightTempDataVO.hpFor8Miao = roleList [i].fightTempDataVO.nowHp;
				}
			}
		}
	}

	private void saveHpFor2Miao()
	{
		tmiao -= Time.deltaTime;
		if (tmiao <= 0) 
		{
			tmiao += 2;
			int len = roleList.Count;//遍历RoleVO类型的数组
			for (int i = 0; i < len; i++) 
			{
				if (roleList [i] != null && roleList [i].fightTempDataVO.isTCZD == false) 
				{
					roleList [i].fightTempDataVO.hpFor2Miao = roleList [i].fightTempDataVO.nowHp;
				}
			}
		}
	}

	private void saveHpFor5Miao()
	{
		fmiao -= Time.deltaTime;
		if (fmiao <= 0) 
		{
			fmiao += 5;
			int len = roleList.Count;//遍历RoleVO类型的数组
			for (int i = 0; i < len; i++) 
			{
				if (roleList [i] != null && roleList [i].fightTempDataVO.isTCZD == false) 
				{
					roleList [i].fightTempDataVO.hpFor5Miao = roleList [i].fightTempDataVO.nowHp;
				}
			}
		}
	}
	/// <summary>
	/// True when defRoleVO is the same object as an entry of the attacker's ally list, which makes
	/// it a teammate.
	/// </summary>
	public bool isDY(RoleVO atRoleVO,RoleVO defRoleVO)
	{
		for (int i = 0; i < atRoleVO.fightTempDataVO.dyroleVOs.Count; i++) 
		{
			if (defRoleVO == atRoleVO.fightTempDataVO.dyroleVOs [i]) 
			{
				return true;
			}
		}
		return false;
	}
}
}
