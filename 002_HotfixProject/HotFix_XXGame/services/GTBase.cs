/*
 * Base for per-role fight behaviours. One of the three init methods stores the role, its fight
 * service and its models. The virtual hooks below are empty or pass their input through, so
 * subclasses can react to fight events. Every side test uses roleFightVO.POS: below 4 is the
 * myList side, and 4 or more is the enemyList side. Non-virtual helpers split damage or healing
 * across teammates that share it, pick random living targets, build coloured names and write lines
 * to the fight log through fightingRunService.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.services
{
	/// <summary>
	/// Every helper here dereferences roleVO and most use fightingRunService, so an init method
	/// must run before any of them.
	/// </summary>
	public class GTBase:IGTFight
	{
		
		/// <summary>
		/// Context set by the init methods. initFBFight does not assign nowGT or mybdjnList, so
		/// after it alone they stay null on a fresh instance.
		/// </summary>
		protected gt nowGT;
		protected List<bdjn> mybdjnList;
		protected RoleVO roleVO;
		protected FightingRunService fightingRunService;
		protected GameModel gameModel;
		protected ConfigModel configModel;

		/// <summary>
		/// Stays empty unless initTFFight sets it; fbName below is likewise set only by
		/// initFBFight.
		/// </summary>
		protected string tfName = "";

		protected string fbName = "";

		/// <summary>
		/// Backing fields for the public properties; nothing in this class reads them.
		/// </summary>
		private bool _isShowTFName;
		private bool _isShowFBName;

		private int _fbID;
		
		/// <summary>
		/// Returns the list reference passed to initGTFight, not a copy.
		/// </summary>
		public List<bdjn> getbdjnList(){
			return mybdjnList;
		}

		public List<bdjn> getAtbdjnList(){
			return _atbdjnList;
		}
		
		public List<bdjn> getDefbdjnList(){
			return _defbdjnList;
		}
		
		public List<bdjn> getSsbdjnList(){
			return _ssbdjnList;
		}
		
		/// <summary>
		/// These start empty and nothing in this class adds to them. The getters above hand out
		/// these same instances, so additions go through them.
		/// </summary>
		private List<bdjn> _atbdjnList = new List<bdjn>();
		private List<bdjn> _defbdjnList = new List<bdjn>();
		private List<bdjn> _ssbdjnList = new List<bdjn>();
		
		public bool isShowTFName {
			get{
				return _isShowTFName;
			}
			set {
				_isShowTFName = value;
			}
		}
		
		public bool isShowFBName{
			get{
				return _isShowFBName;
			}
			set {
				_isShowFBName = value;
			}
		}
		
		public int fbID {
			get{
				return _fbID;
			}
			set {
				_fbID = value;
			}
		}

		/// <summary>
		/// Shared formatter behind atGetName and the setColor helpers.
		/// </summary>
		private FightMsgColor fightMsgColor = new FightMsgColor ();

		public virtual void initGTFight (gt  nowGT,List<bdjn> mybdjnList, RoleVO roleVO, FightingRunService fightingRunService, GameModel gameModel, ConfigModel configModel)
		{

			this.nowGT = nowGT;
			this.mybdjnList = mybdjnList;
			this.roleVO = roleVO;
			this.fightingRunService = fightingRunService;
			this.gameModel = gameModel;
			this.configModel = configModel;
			

		}
		
		/// <summary>
		/// Leaves mybdjnList untouched, unlike initGTFight.
		/// </summary>
		public virtual void initTFFight (gt  nowGT,  RoleVO roleVO, FightingRunService fightingRunService, GameModel gameModel, ConfigModel configModel, String tfName)
		{
			
			this.nowGT = nowGT;
			this.roleVO = roleVO;
			this.fightingRunService = fightingRunService;
			this.gameModel = gameModel;
			this.configModel = configModel;
			this.tfName = tfName;
			
			
		}
		
		public virtual void initFBFight (RoleVO roleVO, FightingRunService fightingRunService, GameModel gameModel, ConfigModel configModel, String fbName)
		{
			
			
			this.roleVO = roleVO;
			this.fightingRunService = fightingRunService;
			this.gameModel = gameModel;
			this.configModel = configModel;
			this.fbName = fbName;
			
			
		}


		/// <summary>
		/// From here the hooks do nothing by default, so a subclass overrides only the events it
		/// needs.
		/// </summary>
		public virtual void initType ()
		{
			
		}
		
		public virtual void startHandler ()
		{

		}

		public virtual void defHandler (AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
		{

		}
		
		public virtual void ftHandler (DefRoleDataVO defRoleDataVO)
		{
			
		}
		/// <summary>
		/// Default ignores hurtNum and returns false.
		/// </summary>
		public virtual bool subHpHandler (int hurtNum)
		{

			return false;
		}

		public virtual void attHandler (AttRoleDataVO attRoleDataVO)
		{
			
		}
		
		public virtual void jlOverHandler ()
		{
			
		}

		public virtual void jsHandler (DefRoleDataVO defRoleDataVO, JSDataVO jsDataVO)
		{

		}

		public virtual void mzHandler (AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
		{

		}

		public virtual void hasMZHandler (AttRoleDataVO attRoleDataVO)
		{
			
		}

		public virtual void atOverHandler ()
		{

		}

		public virtual void dzHandler ()
		{
			
		}
		

		public virtual void qsBufHandler (AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO)
		{
			
		}
		
		public virtual void qsDebufHandler (AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO)
		{
			
		}
		
		
		public virtual void fjHandler (DefRoleDataVO fjDefRoleDataVO)
		{
			
		}

		public virtual void bjHandler (AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
		{

		}

		public virtual void debufHandler (debuf _debuf)
		{

		}
		
		public virtual void enemyDebufHandler (debuf _debuf)
		{
			
		}
		
		
		public virtual void dkDebufHandler ()
		{
			
		}
		

		public virtual void sbHandler (AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO)
		{


		}
		
		public virtual void xxHandler (int num)
		{
			
		}

		/// <summary>
		/// These three heal hooks return addNum unchanged by default; an override returns the
		/// adjusted amount instead.
		/// </summary>
		public virtual int defAddHpHandler (AttRoleDataVO attRoleDataVO,DefRoleDataVO defRoleDataVO, int addNum)
		{
			return addNum;
		}
		
		public virtual int direnAddHpHandler (AttRoleDataVO attRoleDataVO,DefRoleDataVO defRoleDataVO, int addNum)
		{
			return addNum;
		}
		
		public virtual int atAddHpHandler (AttRoleDataVO attRoleDataVO,DefRoleDataVO defRoleDataVO, int addNum)
		{
			return addNum;
		}



		public virtual void sfDebufHandler (List<debuf> debufs, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
		{


		}
		
		
		public virtual void ljHandler (AttRoleDataVO attRoleDataVO)
		{
			
		}
		
		
		
		
		public virtual void deathHandler ()
		{
			
		}
		
		
		public virtual void firendDeathHandler (RoleVO fRoleVO)
		{
			
		}
		
		public virtual void enemyDeathHandler (RoleVO fRoleVO)
		{
			
		}
		
		
		public virtual void duDeathHandler (RoleVO fRoleVO)
		{
			
		}


		
		public virtual void killHandler (RoleVO kRoleVO)
		{
			
		}
		
		
		public virtual void elDeathHandler (RoleVO atRoleVO)
		{
			
		}




		
		public virtual void timeHandler ()
		{
			
		}
		
		
		/// <summary>
		/// Damage sharing. It runs only when the owner has isGXHurt and splits hurtNum evenly
		/// between the owner and every living, non-isFz teammate on its side that also has
		/// isGXHurt. The share is rounded half up with a floor of 1. Example: 10 damage with two
		/// partners gives nnn = 3, so 3.33 + 0.5 truncates to 3 each. The total of 9 can differ
		/// from the original 10 because of rounding.
		/// </summary>
		public void tyFBDefHandler (AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
		{
			if (roleVO.roleFightVO.isGXHurt) {
				
				
				List<RoleVO> roleVOArray;
				
				if (roleVO.roleFightVO.POS < 4) {
					
					roleVOArray = fightingRunService.myList;
					
				} else {
					
					roleVOArray = fightingRunService.enemyList;
					
				}
				
				
				int jjRoleVONum = roleVOArray.Count;
				
				
				List<RoleVO> hurtRoleVOList = new List<RoleVO> ();
				
				
				for (int jjjjRN = 0; jjjjRN < jjRoleVONum; jjjjRN ++) {
					
					
					
					if (roleVOArray [jjjjRN] != null && roleVOArray [jjjjRN] != roleVO && roleVOArray [jjjjRN].roleFightVO.nowHp > 0 && !roleVOArray [jjjjRN].roleFightVO.isFz && roleVOArray [jjjjRN].roleFightVO.isGXHurt) {	
						
						hurtRoleVOList.Add (roleVOArray [jjjjRN]);
						
					}
					
				}
				
				
				int addroleNum = hurtRoleVOList.Count;
				
				int nnn = addroleNum + 1;
				
				
				// With no partners nnn is 1, so the damage is unchanged, apart from 0 being raised
				// to 1 below.
				int newHurtNum = (int)((float)hurtVO.hurtNum / (float)nnn + 0.5f);
				
				
				if (newHurtNum < 1) {
					
					newHurtNum = 1;
					
				}
				
				
				// Only the owner's share is written back here; subHP is not called for the owner
				// in this method.
				hurtVO.hurtNum = newHurtNum;
				
				
				for (int afof = 0; afof < addroleNum; afof ++) {
					
					
					DefRoleDataVO newDefRoleDataVO = new DefRoleDataVO ();
					
					newDefRoleDataVO.roleVO = hurtRoleVOList [afof];
					
					newDefRoleDataVO.hurtNum = newHurtNum;
					
					
					// subHP applies the share to the partner, and its return value is stored as
					// sjHurtNum next to the requested share.
					int subNum = fightingRunService.subHP (newDefRoleDataVO.roleVO, newHurtNum, attRoleDataVO.roleVO);
					
					newDefRoleDataVO.sjHurtNum = subNum;
					
					
					
					
					// Partner entries are attached to the defender record passed in, so they
					// travel with the owner's own hit.
					defRoleDataVO.addDefRoleDataVOList.Add (newDefRoleDataVO);
					
				}
				
			}
			
		}
		
		
		
		/// <summary>
		/// Healing counterpart of tyFBDefHandler, gated by isGXAddHp. It splits addNum the same way
		/// and returns the owner's share. Example: 7 healing with one partner gives 7 / 2 + 0.5 =
		/// 4, so 4 each.
		/// </summary>
		public int tyFBDefAddHpHandler (AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, int addNum)
		{
			
			
			if (roleVO.roleFightVO.isGXAddHp) {
				
				
				List<RoleVO> roleVOArray;
				
				if (roleVO.roleFightVO.POS < 4) {
					
					roleVOArray = fightingRunService.myList;
					
				} else {
					
					roleVOArray = fightingRunService.enemyList;
					
				}
				
				
				int jjRoleVONum = roleVOArray.Count;
				
				
				List<RoleVO> hurtRoleVOList = new List<RoleVO> ();
				
				
				for (int jjjjRN = 0; jjjjRN < jjRoleVONum; jjjjRN ++) {
					
					
					
					if (roleVOArray [jjjjRN] != null && roleVOArray [jjjjRN] != roleVO && roleVOArray [jjjjRN].roleFightVO.nowHp > 0 && !roleVOArray [jjjjRN].roleFightVO.isFz && roleVOArray [jjjjRN].roleFightVO.isGXAddHp) {	
						
						hurtRoleVOList.Add (roleVOArray [jjjjRN]);
						
					}
					
				}
				
				
				int addroleNum = hurtRoleVOList.Count;
				
				int nnn = addroleNum + 1;
				
				
				int newAddNum = (int)((float)addNum / (float)nnn + 0.5f);
				
				
				
				if (newAddNum < 1) {
					
					newAddNum = 1;
					
				}
				
				
				addNum = newAddNum;
				
				
				
				
				for (int afof = 0; afof < addroleNum; afof ++) {
					
					
					DefRoleDataVO newDefRoleDataVO = new DefRoleDataVO ();
					
					newDefRoleDataVO.roleVO = hurtRoleVOList [afof];
					
					// Partners are healed directly here, clamped to hp, rather than through the
					// fight service.
					newDefRoleDataVO.roleVO.nowHp += newAddNum;
					
					if (newDefRoleDataVO.roleVO.nowHp > newDefRoleDataVO.roleVO.hp) {
						
						newDefRoleDataVO.roleVO.nowHp = newDefRoleDataVO.roleVO.hp;
						
					}
					
					
					// Healing is recorded as negative hurt so it fits the same record shape as
					// damage.
					newDefRoleDataVO.hurtNum = -newAddNum;
					
					
					
					newDefRoleDataVO.sjHurtNum = -newAddNum;
					
					
					// Unlike the damage version, these records go to the attacker's
					// defRoleDataVOList.
					attRoleDataVO.defRoleDataVOList.Add (newDefRoleDataVO);
					
				}
				
			}
			
			
			
			return addNum;
		}
		
		
		
		
		
		
		
		/// <summary>
		/// Picks a random living role from the opposite side, or returns null when none is alive.
		/// Random.Range with int bounds excludes the upper bound, so the index stays within 0 to
		/// count - 1.
		/// </summary>
		protected RoleVO getEnemyRandomRoleVO ()
		{
			
			
			List<RoleVO> roleVOList;
			
			
			if (roleVO.roleFightVO.POS < 4) {
				
				
				roleVOList = fightingRunService.getDonotDeathRoleVO (fightingRunService.enemyList);
				
				
			} else {
				
				
				roleVOList = fightingRunService.getDonotDeathRoleVO (fightingRunService.myList);
				
				
			}
			
			
			
			int rvoLength = roleVOList.Count;
			
			
			if (rvoLength > 0) {
				
				int rvoPos = UnityEngine.Random.Range (0, rvoLength);
				
				return roleVOList [rvoPos];
				
			}
			
			
			return null;
		}
		
		
		/// <summary>
		/// Same as above but from the owner's own side, and the owner itself can be picked.
		/// </summary>
		protected RoleVO getMyRandomRoleVO ()
		{
			
			
			List<RoleVO> roleVOList;
			
			
			if (roleVO.roleFightVO.POS < 4) {
				
				
				roleVOList = fightingRunService.getDonotDeathRoleVO (fightingRunService.myList);
				
			} else {
				
				roleVOList = fightingRunService.getDonotDeathRoleVO (fightingRunService.enemyList);
				
			}
			
			
			
			int rvoLength = roleVOList.Count;
			
			
			if (rvoLength > 0) {
				
				int rvoPos = UnityEngine.Random.Range (0, rvoLength);
				
				return roleVOList [rvoPos];
				
			}
			
			
			return null;
		}
		
		/// <summary>
		/// Own-side pick with the owner excluded; returns null when the owner is the only one left
		/// alive.
		/// </summary>
		protected RoleVO getMyRandomRoleVONotMy ()
		{
			
			
			List<RoleVO> roleVOList;
			
			
			if (roleVO.roleFightVO.POS < 4) {
				
				
				roleVOList = fightingRunService.getDonotDeathRoleVOButNotMy (fightingRunService.myList, roleVO);
				
				
			} else {
				
				
				roleVOList = fightingRunService.getDonotDeathRoleVOButNotMy (fightingRunService.enemyList, roleVO);
				
			}
			
			
			
			int rvoLength = roleVOList.Count;
			
			
			if (rvoLength > 0) {
				
				int rvoPos = UnityEngine.Random.Range (0, rvoLength);
				
				return roleVOList [rvoPos];
				
			}
			
			
			
			
			return null;
		}
		
		
		
		/// <summary>
		/// Two roles are friends when both POS values fall on the same side of 4; a role compared
		/// with itself is a friend.
		/// </summary>
		protected bool isFriend (RoleVO gRoleVO)
		{
			
			if (gRoleVO.roleFightVO.POS < 4 && roleVO.roleFightVO.POS < 4) {
				
				return true;
				
			} else if (gRoleVO.roleFightVO.POS >= 4 && roleVO.roleFightVO.POS >= 4) {
				
				return true;
				
			} else {
				
				return false;
				
			}
			
		}
		
		
		protected string atGetName (RoleVO _roleVO) {
			
			
			return fightMsgColor.getName (_roleVO);

		}

		/// <summary>
		/// Chooses name or mon_name from the owning role's roleId (below 1000 takes name), then
		/// replaces the result with "自身" when the named role is the owner. Finally it wraps the
		/// name in one bracketed colour tag per side, closed by [-].
		/// </summary>
		protected string defGetName (RoleVO _roleVO) {
			
			
			string roleName = "";
			
			if (roleVO.roleId < 1000) {
				
				roleName = _roleVO.name;
				
			} else {
				
				roleName = _roleVO.mon_name;
				
			}
			
			
			if (roleVO == _roleVO) {
				
				roleName = "自身";
				
			}
			
			
			if (_roleVO.roleFightVO.POS < 4) {
				
				roleName = "[00ECDB]" + roleName + "[-]";
			} else {
				
				roleName = "[FD0D39]" + roleName + "[-]";
			}
			
			
			
			return roleName;
		}
		
		
		protected string setColorBlue (string str)
		{
			
			return fightMsgColor.setColorBlue (str);
		}
		
		
		protected string setColorRed (string str)
		{
			return fightMsgColor.setColorRed (str);
		}
		protected string setColorGreen (string str)
		{
			return fightMsgColor.setColorGreen (str);
		}

		
		protected string setColorYellow (string str)
		{
			
			return fightMsgColor.setColorYellow (str);
		}
		
		/// <summary>
		/// A newline is appended so each call becomes one line in the fight message text.
		/// </summary>
		protected void sendSetMsg (string str)
		{
			
			
			fightingRunService.dispatchEventRun (GlobalEvent.FIGHTING_SET_MSG, str + "\n");
			
		}



		
		
	}
	
}
