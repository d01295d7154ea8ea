/*
 * Every 8 seconds, while fygt is unset, applies debuf 37 with a time of 6 to one random enemy. It
 * then dispatches events that refresh the target, spawn an effect object on it and show the skill
 * name over the role. time counts down by Time.deltaTime, so the period matches real seconds only
 * if timeHandler runs once per frame.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.views;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT94 : GTBase
	{
		public override void timeHandler()
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			this.time -= Time.deltaTime;
			if (this.time <= 0f)
			{
				// If the enemy or the debuf is null, the effect is skipped, but time still resets
				// to 8, so the next attempt waits a full period.
				RoleVO enemyRandomRoleVO = this.getEnemyRandomRoleVO();
				if (enemyRandomRoleVO != null)
				{
					debuf debuf = this.fightingRunService.creatDebuf(37, enemyRandomRoleVO, this.roleVO);
					if (debuf != null)
					{
						debuf.time = 6f;
						debuf.isShow = true;
						enemyRandomRoleVO.roleFightVO.debufList.Add(debuf);
						enemyRandomRoleVO.roleFightVO.changeBufAndDebufData();
						this.fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_CREAT_DEBUF, enemyRandomRoleVO);
						// The effect path is built from the first skill entry's Key and showNum.
						this.fightingRunService.dispatchEventRun(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(string.Concat(new object[]
						{
							"bd/obj/bd_",
							this.mybdjnList[0].Key,
							"_",
							this.mybdjnList[0].showNum
						}), enemyRandomRoleVO.roleFightVO.obj.transform, NewBDDefView.NAME, null, true, 1f, default(Vector3)));
						this.fightingRunService.dispatchEventRun(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightingnew/typeobj/gtName", this.roleVO.roleFightVO.obj.transform, NewGTNameView.NAME, this.mybdjnList[0], true, 1f, default(Vector3)));
						this.sendSetMsg(string.Concat(new string[]
						{
							base.atGetName(this.roleVO),
							"发动",
							base.setColorYellow("功体"),
							base.setColorBlue(this.mybdjnList[0].name),
							"，对",
							base.defGetName(enemyRandomRoleVO),
							"造成",
							base.setColorRed(debuf.name),
							base.setColorYellow("负面效果")
						}));
					}
				}
				// Resets to a flat 8 instead of adding, so any overshoot from the last frame is
				// dropped.
				this.time = 8f;
			}
		}

		/// <summary>
		/// Seconds until the first trigger; reset to 8 after every attempt.
		/// </summary>
		private float time = 8f;
	}
}
