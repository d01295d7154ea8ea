/*
 * Creates and clears object pools for a battle, keyed by resource paths built from role, skill and
 * buff data. creatRolePool resolves the current team's roles through the role model, creates the
 * shared battle pools, then one pool per role animation and qualifying skill and buff effect;
 * creatMonsterPool does the same for an enemy list it is given. The destroy methods walk myList
 * and enemyList with the same conditions to clear those paths, so create and destroy rules must be
 * changed together. init must run first because it fetches both models.
 */
using System.Collections.Generic;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
	public class ResPoolService : MVCSService
	{
		public static string NAME = "ResPoolService";

		SetOutModel _setOutModel;
		NewRoleModel _newRoleModel;

		/// <summary>
		/// Read through on every access, so it reflects whichever team SetOutModel holds at that
		/// moment.
		/// </summary>
		TeamData CurrentTeamData { get { return _setOutModel.CurrentTeamData; } }

		/// <summary>
		/// Player roles as resolved by the last creatRolePool call; destroyRolePool clears pools
		/// for whatever this list holds when it runs.
		/// </summary>
		public List<RoleVO> myList = new List<RoleVO>();
		/// <summary>
		/// Holds the caller's list reference from creatMonsterPool, not a copy, so changes the
		/// caller makes before destroyMonsterPool change what gets cleared.
		/// </summary>
		public List<RoleVO> enemyList = new List<RoleVO>();

		protected override void init()
		{
			// The casts throw if a model registered under these names has another type.
			_setOutModel = (SetOutModel)getModel(SetOutModel.NAME);
			_newRoleModel = (NewRoleModel)getModel(NewRoleModel.NAME);
		}

		/// <summary>
		/// 创建我方池
		/// </summary>
		public void creatRolePool()
		{
			// A new list on each call drops the previous team's roles, so destroyRolePool must run
			// before this if their pools are to be cleared.
			myList = new List<RoleVO>();
			foreach (TeamRoleData teamRole in CurrentTeamData.TeamRoleDatas)
			{
				// Entries resolved here may be null; the loop below skips them.
				RoleVO vo = _newRoleModel.DDRoles[teamRole.RoleId];
				myList.Add(vo);
			}

			// Shared pools are not tied to any role, so they are created once per call whatever
			// the team size.
			creatFingtOtherPool();

			int iMax = myList.Count;
			for (int i = 0; i < iMax; i++)
			{
				RoleVO vo = myList[i];
				// Null roles get no pools.
				if(vo!=null)
				{
					//放角色帧动画
					MVCSPool.creatPool("pg/obj/pg_" + vo.roleId, 1);
					//放角色技能
					int jMax = vo.skillArr.Length;
					// Each non-null skill gives up to three pools: gj_ always, sf_ when issftx is
					// positive, fly_ when useType and isYD are both 1 and hurtType is 1, 2 or 6.
					// Example: Key 101 with issftx 1, useType 1, isYD 1, hurtType 2 creates
					// gj_101, sf_101 and fly_101.
					for (int j = 0; j < jMax; j++)
					{
						if(vo.skillArr[j]!=null)
						{
							//技能
							MVCSPool.creatPool("skill/obj/gj_" + vo.skillArr[j].Key, 1);
							//释放
							if (vo.skillArr[j].issftx > 0)
							{
								MVCSPool.creatPool("skill/obj/sf_" + vo.skillArr[j].Key, 1);
							}

							//飞行物

							if (vo.skillArr[j].useType == 1&&vo.skillArr[j].isYD==1)
							{
								if (vo.skillArr[j].hurtType == 1 || vo.skillArr[j].hurtType == 2|| vo.skillArr[j].hurtType == 6)
								{
									MVCSPool.creatPool("skill/obj/fly_" + vo.skillArr[j].Key, 1);
								}
							}
						
						}
					}
					//创建buff池
					List<bdjn> bufs = vo.getBDJN();
					// A null buff list means the role has no buff pools.
					if (bufs != null)
					{
						int bufMax = bufs.Count;
						for (int j = 0; j < bufMax; j++)
						{
							if (bufs[j] != null)
							{
								//指定的我才放（有需要则删除这个判断）
								if (bufs[j].isRun == true && bufs[j].showNum == 6)
								{
									//buf特效存储池
									MVCSPool.creatPool("bd/obj/bd_" + bufs[j].Key + "_" + bufs[j].showNum, 1);
								}
							}
						}
					}
				}


				
			}
		}


		/// <summary>
		/// 创建怪物池
		/// </summary>
		/// <param name="enemyList"></param>
		public void creatMonsterPool(List<RoleVO> enemyList)
		{
			// Kept so destroyMonsterPool can later clear exactly these enemies.
			this.enemyList = enemyList;
			int iMax = enemyList.Count;
			for (int i = 0; i < iMax; i++)
			{
				RoleVO vo = enemyList[i];
				if (vo != null)
				{
					//放角色帧动画
					MVCSPool.creatPool("pg/obj/pg_" + vo.roleId, 1);
					//放角色技能
					int jMax = vo.skillArr.Length;
					// Same skill rules as the player side, so the matching clear rules in
					// destroyMonsterPool stay valid.
					for (int j = 0; j < jMax; j++)
					{
						if (vo.skillArr[j] != null)
						{
							//技能
							MVCSPool.creatPool("skill/obj/gj_" + vo.skillArr[j].Key, 1);
							//释放
							if (vo.skillArr[j].issftx > 0)
							{
								MVCSPool.creatPool("skill/obj/sf_" + vo.skillArr[j].Key, 1);
							}

							//飞行物

							if (vo.skillArr[j].useType == 1 && vo.skillArr[j].isYD == 1)
							{
								if (vo.skillArr[j].hurtType == 1 || vo.skillArr[j].hurtType == 2 || vo.skillArr[j].hurtType == 6)
								{
									MVCSPool.creatPool("skill/obj/fly_" + vo.skillArr[j].Key, 1);
								}
							}

						}
					}
					//创建buff池
					List<bdjn> bufs = vo.getBDJN();
					if (bufs != null)
					{
						int bufMax = bufs.Count;
						for (int j = 0; j < bufMax; j++)
						{
							if (bufs[j] != null)
							{
								//指定的我才放（有需要则删除这个判断）
								if (bufs[j].isRun == true && bufs[j].showNum == 6)
								{
									//buf特效存储池
									MVCSPool.creatPool("bd/obj/bd_" + bufs[j].Key + "_" + bufs[j].showNum, 1);
								}
							}
						}
					}
				}
			}
		}



		/*摧毁怪物的池*/
		public void destroyMonsterPool()
		{
			// Rebuilds each path from the enemy data with the same conditions used when creating,
			// so only pools that were made are cleared.
			int iMax = enemyList.Count;
			for (int i = 0; i < iMax; i++)
			{
				RoleVO vo = enemyList[i];
				if (vo != null)
				{
					// The create methods in this class do not build this path; it is cleared
					// alongside the animation pool.
					MVCSPool.clearPool("fightRoleClip/obj/" + vo.roleId);
					//角色帧动画
					MVCSPool.clearPool("pg/obj/pg_" + vo.roleId);
					//角色技能
					int jMax = vo.skillArr.Length;
					for (int j = 0; j < jMax; j++)
					{
						if (vo.skillArr[j] != null)
						{
							//技能
							MVCSPool.clearPool("skill/obj/gj_" + vo.skillArr[j].Key);
							//释放
							if (vo.skillArr[j].issftx > 0)
							{
								MVCSPool.clearPool("skill/obj/sf_" + vo.skillArr[j].Key);
							}

							//飞行物

							if (vo.skillArr[j].useType == 1 && vo.skillArr[j].isYD == 1)
							{
								// These conditions must match those in the create methods, or
								// projectile pools are left in place.
								if (vo.skillArr[j].hurtType == 1 || vo.skillArr[j].hurtType == 2 || vo.skillArr[j].hurtType == 6)
								{
									MVCSPool.clearPool("skill/obj/fly_" + vo.skillArr[j].Key);
								}
							}

						}
					}
					//buff池
					List<bdjn> bufs = vo.getBDJN();
					if (bufs != null)
					{
						int bufMax = bufs.Count;
						for (int j = 0; j < bufMax; j++)
						{
							if (bufs[j] != null)
							{
								// Same filter as at creation, so the cleared path matches the
								// created one.
								if (bufs[j].isRun == true && bufs[j].showNum == 6)
								{
									//buf特效存储池
									MVCSPool.clearPool("bd/obj/bd_" + bufs[j].Key + "_" + bufs[j].showNum);
								}
							}
						}
					}
				}
			}
		}



		/// <summary>
		/// 摧毁角色池
		/// </summary>
		public void destroyRolePool()
		{
			// Shared pools are cleared first, mirroring creatRolePool, which creates them before
			// the role pools.
			destroyFingtOtherPool();

			// Uses myList as left by the last creatRolePool; if that has not run, the list is
			// empty and only shared pools are cleared.
			int iMax = myList.Count;
			for (int i = 0; i < iMax; i++)
			{
				RoleVO vo = myList[i];
				if (vo != null)
				{
					MVCSPool.clearPool("fightRoleClip/obj/" + vo.roleId);

					//角色帧动画
					MVCSPool.clearPool("pg/obj/pg_" + vo.roleId);

					//角色技能
					int jMax = vo.skillArr.Length;
					for (int j = 0; j < jMax; j++)
					{
						if (vo.skillArr[j] != null)
						{
							//技能
							MVCSPool.clearPool("skill/obj/gj_" + vo.skillArr[j].Key);
							//释放
							if (vo.skillArr[j].issftx > 0)
							{
								MVCSPool.clearPool("skill/obj/sf_" + vo.skillArr[j].Key);
							}

							//飞行物

							if (vo.skillArr[j].useType == 1 && vo.skillArr[j].isYD == 1)
							{
								if (vo.skillArr[j].hurtType == 1 || vo.skillArr[j].hurtType == 2 || vo.skillArr[j].hurtType == 6)
								{
									MVCSPool.clearPool("skill/obj/fly_" + vo.skillArr[j].Key);
								}
							}

						}
					}
					//buff池
					List<bdjn> bufs = vo.getBDJN();
					if (bufs != null)
					{
						int bufMax = bufs.Count;
						for (int j = 0; j < bufMax; j++)
						{
							if (bufs[j] != null)
							{
								if (bufs[j].isRun == true && bufs[j].showNum == 6)
								{
									//buf特效存储池
									MVCSPool.clearPool("bd/obj/bd_" + bufs[j].Key + "_" + bufs[j].showNum);
								}
							}
						}
					}
				}



			}
		}


		/// <summary>
		/// The second argument passed to each pool differs, 4 for health number pools and the flash
		/// and 8 for the mark and title pools, against 1 elsewhere.
		/// </summary>
		void creatFingtOtherPool()
		{

			//放飘字
			MVCSPool.creatPool("ui/fighting/fightingnew/piaozi/subHp", 4);
			//居灵飘字
			MVCSPool.creatPool("ui/fighting/fightingnew/piaozi/juling", 1);
			//遭受暴击
			MVCSPool.creatPool("ui/fighting/fightingnew/piaozi/bjSubHp", 1);
			//加血药水
			MVCSPool.creatPool("ui/fighting/fightingnew/piaozi/addHp", 4);

			//普攻
			MVCSPool.creatPool("ui/fighting/fightingnew/typeobj/bj", 1);

			//释放技能
			MVCSPool.creatPool("ui/fighting/fightingnew/typeobj/sb", 1);

			//协同攻击
			MVCSPool.creatPool("ui/fighting/fightingnew/typeobj/xtgj", 1);

			//连击
			MVCSPool.creatPool("ui/fighting/fightingnew/typeobj/lj", 1);

			//反击
			MVCSPool.creatPool("ui/fighting/fightingnew/typeobj/fj", 1);

			//激灵
			MVCSPool.creatPool("ui/fighting/fightingnew/typeobj/jiangling", 1);

			//居灵
			MVCSPool.creatPool("ui/fighting/fightingnew/typeobj/juling", 1);

			//群攻
			MVCSPool.creatPool("ui/fighting/fightingnew/typeobj/qs", 1);

			//技能名称
			MVCSPool.creatPool("ui_4/fighting/SkillName", 1);

			//太阳闪
			MVCSPool.creatPool("pg/obj/tysj", 4);

			//移动
			MVCSPool.creatPool("sounds/so_pg/so_move", 1);

			//怪物相关
			MVCSPool.creatPool("roleClip/obj_yz/yz", 8);//移栽标志

			MVCSPool.creatPool("ui_4/fighting/Roletitle", 8);
		}

		/// <summary>
		/// Public, so shared pools can be cleared on their own; it also clears a gtName path that
		/// creatFingtOtherPool does not create.
		/// </summary>
		public void destroyFingtOtherPool()
		{
			//放飘字
			MVCSPool.clearPool("ui/fighting/fightingnew/piaozi/subHp");
			//居灵飘字
			MVCSPool.clearPool("ui/fighting/fightingnew/piaozi/juling");
			//遭受暴击
			MVCSPool.clearPool("ui/fighting/fightingnew/piaozi/bjSubHp");
			//加血药水
			MVCSPool.clearPool("ui/fighting/fightingnew/piaozi/addHp");

			//普攻
			MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/bj");

			//释放技能
			MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/sb");

			//协同攻击
			MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/xtgj");

			//连击
			MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/lj");

			//反击
			MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/fj");
			//激灵
			MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/jiangling");

			//居灵
			MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/juling");

			//群攻
			MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/qs");

			//技能名称
			MVCSPool.clearPool("ui_4/fighting/SkillName");
			//穿透
			MVCSPool.clearPool("ui/fighting/fightingnew/typeobj/gtName");

			//太阳闪
			MVCSPool.clearPool("pg/obj/tysj");

			//移动
			MVCSPool.clearPool("sounds/so_pg/so_move");

			//怪物相关
			MVCSPool.clearPool("roleClip/obj_yz/yz");//移栽标志

			// Last of the shared paths; each path created in creatFingtOtherPool has a clear call
			// in this method.
			MVCSPool.clearPool("ui_4/fighting/Roletitle");
		}
	}
}
