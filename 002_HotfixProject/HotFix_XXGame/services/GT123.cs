/*
 * At battle start, picks one random living role from its own side, other than itself, and gives
 * that role gtAddAt 30 and gtAddRx -20; both are cleared when this role dies. At nowChong 5 or
 * more, each hit may also apply debuf 58, with its time set to 6 and subRx set to 8. startHandler
 * stores the chosen role in firend, which deathHandler reads, so the reset happens only if
 * startHandler found someone.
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
	public class GT123 : GTBase
	{
		public override void startHandler()
		{
			List<RoleVO> list;
			// POS below 4 selects myList; otherwise it selects enemyList.
			if (this.roleVO.roleFightVO.POS < 4)
			{
				list = this.fightingRunService.myList;
			}
			else
			{
				list = this.fightingRunService.enemyList;
			}
			List<RoleVO> donotDeathRoleVOButNotMy = this.fightingRunService.getDonotDeathRoleVOButNotMy(list, this.roleVO);
			int count = donotDeathRoleVOButNotMy.Count;
			// If no other living role exists, firend stays null and no bonus is given.
			if (count > 0)
			{
				// The int overload excludes count, so the index always falls inside the list.
				int index = UnityEngine.Random.Range(0, count);
				this.firend = donotDeathRoleVOButNotMy[index];
				this.firend.roleFightVO.gtAddAt = 30;
				this.firend.roleFightVO.gtAddRx = -20;
				this.sendSetMsg(string.Concat(new string[]
				{
					base.atGetName(this.roleVO),
					"发动",
					base.setColorYellow("功体"),
					base.setColorBlue(this.mybdjnList[0].name),
					"，对",
					base.defGetName(this.firend),
					"增加",
					base.setColorGreen("30%"),
					base.setColorYellow("攻击"),
					"，降低",
					base.setColorRed("20%"),
					base.setColorYellow("韧性")
				}));
			}
		}

		public override void deathHandler()
		{
			// deathHandler does not check fygt, so the bonus is removed even when fygt is set.
			if (this.firend != null)
			{
				this.firend.roleFightVO.gtAddAt = 0;
				this.firend.roleFightVO.gtAddRx = 0;
			}
		}

		public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
		{
			if (this.roleVO.roleFightVO.fygt)
			{
				return;
			}
			if (this.nowGT.nowChong >= 5)
			{
				// The chance is 100%, or 40% for a skill with useType 2 or 6.
				int num = 100;
				if (attRoleDataVO.skillVO != null)
				{
					if (attRoleDataVO.skillVO.useType == 2 || attRoleDataVO.skillVO.useType == 6)
					{
						num = 40;
					}
				}
				int num2 = UnityEngine.Random.Range(0, 100);
				if (num2 < num)
				{
					debuf debuf = this.fightingRunService.creatDebuf(58, defRoleDataVO.roleVO, this.roleVO);
					if (debuf != null)
					{
						// Overrides the created debuf's time and subRx before storing it, so both
						// lists hold the adjusted object.
						debuf.time = 6f;
						debuf.subRx = 8;
						defRoleDataVO.debufList.Add(debuf);
						defRoleDataVO.roleVO.roleFightVO.debufList.Add(debuf);
						defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
						defRoleDataVO.sjBDJN = this.mybdjnList[1];
						this.sendSetMsg(string.Concat(new string[]
						{
							base.atGetName(this.roleVO),
							"发动",
							base.setColorYellow("功体"),
							base.setColorBlue(this.mybdjnList[1].name),
							"，对",
							base.defGetName(defRoleDataVO.roleVO),
							"造成",
							base.setColorRed(debuf.name),
							base.setColorYellow("负面效果")
						}));
					}
				}
			}
		}

		/// <summary>
		/// The role that received the start bonus; null until startHandler finds one.
		/// </summary>
		private RoleVO firend;
	}
}
