/*
 * Applies debuf 14 to hit targets: always for ordinary hits, and 40% of the time for skills with
 * useType 2 or 6. At nowChong 5 or more, it also removes one random debuf from each living role on
 * one list every 8 seconds. mzHandler and timeHandler share no state; only timeHandler uses the
 * time countdown.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using UnityEngine;

namespace HotFix_XXGame.services
{
	public class GT97 : GTBase
	{
		public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			int num = 100;
			if (attRoleDataVO.skillVO != null)
			{
				if (attRoleDataVO.skillVO.useType == 2 || attRoleDataVO.skillVO.useType == 6)
				{
					num = 40;
				}
			}
			// Range(0, 100) gives 0 to 99, so num2 < 40 succeeds for 40 of the 100 outcomes.
			int num2 = UnityEngine.Random.Range(0, 100);
			if (num2 < num)
			{
				debuf debuf = this.fightingRunService.creatDebuf(14, defRoleDataVO.roleVO, this.roleVO);
				if (debuf != null)
				{
					defRoleDataVO.debufList.Add(debuf);
					defRoleDataVO.roleVO.roleFightVO.debufList.Add(debuf);
					defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
					defRoleDataVO.sjBDJN = this.mybdjnList[0];
					this.sendSetMsg(string.Concat(new string[]
					{
						base.atGetName(this.roleVO),
						"发动",
						base.setColorYellow("功体"),
						base.setColorBlue(this.mybdjnList[0].name),
						"，对",
						base.defGetName(defRoleDataVO.roleVO),
						"造成",
						base.setColorRed(debuf.name),
						base.setColorYellow("负面效果")
					}));
				}
			}
		}

		public override void timeHandler()
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			if (this.nowGT.nowChong >= 5)
			{
				// Counts down only while nowChong is at least 5 and fygt is unset. Otherwise the
				// timer pauses rather than resetting.
				this.time -= Time.deltaTime;
				if (this.time <= 0f)
				{
					List<RoleVO> list;
					// POS below 4 selects myList; otherwise it selects enemyList. Roles that are
					// null, at zero hp or without a debufList are skipped.
					if (this.roleVO.roleFightVO.POS < 4)
					{
						list = this.fightingRunService.myList;
					}
					else
					{
						list = this.fightingRunService.enemyList;
					}
					int count = list.Count;
					for (int i = 0; i < count; i++)
					{
						if (list[i] != null && list[i].roleFightVO.nowHp > 0 && list[i].roleFightVO.debufList != null)
						{
							int count2 = list[i].roleFightVO.debufList.Count;
							if (count2 > 0)
							{
								// Removes one random debuf per role per period. A role with 3
								// debufs loses one and keeps 2 until the next cycle.
								int index = UnityEngine.Random.Range(0, count2);
								// The name is read before RemoveAt so the log can still show it.
								string name = list[i].roleFightVO.debufList[index].name;
								list[i].roleFightVO.debufList.RemoveAt(index);
								list[i].roleFightVO.changeBufAndDebufData();
								this.fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_REMOVE_DEBUF, list[i]);
								this.sendSetMsg(string.Concat(new string[]
								{
									base.atGetName(this.roleVO),
									"发动",
									base.setColorYellow("功体"),
									base.setColorBlue(this.mybdjnList[1].name),
									"，对",
									base.defGetName(list[i]),
									"清除",
									base.setColorRed(name),
									base.setColorYellow("负面效果")
								}));
							}
						}
					}
					// Reset after the whole list has been processed, even when nothing was
					// removed.
					this.time = 8f;
				}
			}
		}

		/// <summary>
		/// Seconds until the first cleanse; reset to 8 after each one.
		/// </summary>
		private float time = 8f;
	}
}
