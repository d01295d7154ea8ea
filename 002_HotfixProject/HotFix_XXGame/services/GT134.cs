/*
 * Sets the owner's gtData.coo to 16 at init. At 5 or more layers it summons a new role in a dead
 * role's slot, up to five times. firendDeathHandler only creates the role and remembers the dead
 * role and its side index. The next jlOverHandler call finishes setting the role up, puts it in
 * that slot, starts its handlers and announces it. A non-null maxLvRoleVO marks a pending summon,
 * so deaths that come before that call are ignored.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
		
		/// <summary>
		/// 游戏主M功体
		/// 4层功体效果：增加16%协同攻击。
		/// 5层额外效果：我方有角色死亡时，在聚灵结束后于其位置召唤一个角色（最多发动5次）
		/// </summary>
    public class GT134 : GTBase
    {

			/// <summary>
			/// Counts placed summons; both handlers stop once it reaches 5.
			/// </summary>
			private int creatNum = 0;
			/// <summary>
			/// Set when creation succeeded and cleared when jlOverHandler places the role.
			/// </summary>
			private bool isCreat = false;
			/// <summary>
			/// Index 0..3 into the owner's side list, taken from the dead role's POS.
			/// </summary>
			private int pos;
			private RoleVO fRoleVO;
			private RoleVO maxLvRoleVO;
			
			public override void initType() 
			{ 
				roleVO.roleFightVO.gtData.coo=16;
				sendSetMsg(  this.atGetName( roleVO) +"发动"+ this.setColorYellow("功体") +this.setColorBlue(mybdjnList[0].name)+ "增加" + this.setColorGreen( "16%")+ this.setColorYellow( "协同攻击"));
			}
			//我方死亡
			public override void firendDeathHandler (RoleVO fRoleVO)
			{
				if (nowGT.nowChong >= 5) {
				// While a summon is pending, further deaths are ignored, so two deaths before the
				// next jlOverHandler call give one summon.
				if (maxLvRoleVO != null || creatNum >= 5) {
					return;
					}
					// Side lists run 0..3 while POS on the second side runs 4..7, so a dead role
					// at POS 6 maps to pos 2.
					if (roleVO.roleFightVO.POS < 4) {
						pos = fRoleVO.roleFightVO.POS ;
					} else {
						pos = fRoleVO.roleFightVO.POS  - 4;
					}
					this.fRoleVO = fRoleVO;
					NewRoleService _newRoleService = ILRuntimeMVCS.MVCSBaseData.serviceDic [NewRoleService.NAME] as NewRoleService;
					// If this returns null, isCreat stays false and maxLvRoleVO stays null, so the
					// next death can try again.
					maxLvRoleVO = _newRoleService .CreatNewRoleVo( 1105, 1105, -1);
					if (maxLvRoleVO != null) {
						isCreat = true;
					}
				}
			}

			public override void jlOverHandler ()
			{
				if(creatNum>=5){ return;}
				if (isCreat) {
					creatNum++;
					isCreat = false;
					maxLvRoleVO.isFight = true;
					maxLvRoleVO.initFightEquip ();
					maxLvRoleVO.initBDJN ();
					// The fields set below all belong to this new RoleFightVO.
					maxLvRoleVO.roleFightVO = new RoleFightVO (maxLvRoleVO, null);
					maxLvRoleVO.initNewGT ();
					maxLvRoleVO.initNewTF ();
					maxLvRoleVO.initNewFB ();
					maxLvRoleVO.roleFightVO.POS = fRoleVO.roleFightVO.POS;
					maxLvRoleVO.roleFightVO.CHZ =new int[4];
					// Only the entry at the dead role's side index becomes 1; the other three stay
					// 0.
					maxLvRoleVO.roleFightVO.CHZ [pos] = 1;
					maxLvRoleVO.roleFightVO.nowHp = maxLvRoleVO.roleFightVO.hp;
					maxLvRoleVO.roleFightVO.showHp = maxLvRoleVO.roleFightVO.nowHp;
					maxLvRoleVO.roleFightVO.hpFor3Miao = roleVO.roleFightVO.nowHp;
					maxLvRoleVO.roleFightVO.hpFor8Miao = roleVO.roleFightVO.nowHp;
					maxLvRoleVO.roleFightVO.hpFor5Miao = roleVO.roleFightVO.nowHp;
					maxLvRoleVO.roleFightVO.hpFor2Miao = roleVO.roleFightVO.nowHp;
					// Takes the dead role's place in roleList by its absolute POS and in the side
					// list by pos.
					fightingRunService.roleList [maxLvRoleVO.roleFightVO.POS] = maxLvRoleVO;
					if (roleVO.roleFightVO.POS < 4) {
						fightingRunService.myList [pos] = maxLvRoleVO;
					} else {
						fightingRunService.enemyList [pos] = maxLvRoleVO;
					}
					maxLvRoleVO.roleFightVO.iGTFight.startHandler ();
					maxLvRoleVO.roleFightVO.iTFFight.startHandler ();
					maxLvRoleVO.roleFightVO.iFBFight.startHandler ();
					// Cooldown comes from speed: with speed 100 it is 0.45 + 2 = 2.45.
					maxLvRoleVO.roleFightVO.allCDTime = 0.45f +200f/ maxLvRoleVO.roleFightVO.speed;
					maxLvRoleVO.roleFightVO.nowCDTime = 0;
					maxLvRoleVO.roleFightVO.showCDTime = 0;
					fightingRunService.dispatchEventRun (GlobalEvent.FIGHT_ADD_PLATER_CREAT, maxLvRoleVO.roleFightVO.POS);
					getAtbdjnList().Add(mybdjnList[1]);
					sendSetMsg(atGetName( roleVO)+ "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name)+"发动，召唤出"+atGetName(maxLvRoleVO));
					// Clearing this marks no summon as pending, so a later death can start
					// another.
					maxLvRoleVO = null;
				}
			}
    }
}
