/*
 * On each hit, unless fygt is set, moves one randomly chosen buff from the defender to the owner.
 * The same buff object is appended to the owner's list and then removed from the defender's list
 * by index, and each side's totals are recomputed after its change.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{
		

		/// <summary>
		/// 天子建功体
    /// 攻击命中目标时，随机吸收目标身上的一个增益效果
    /// </summary>
		public class GT133: GTBase 
		{
			public override void mzHandler (AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
			{
				if (roleVO.roleFightVO.fygt) { return; }
				int _num = defRoleDataVO.roleVO.roleFightVO.bufList.Count;
				if (_num > 0) {
					// Int Random.Range excludes _num; with 3 buffs, the index is 0, 1 or 2.
					int _index = Random.Range (0, _num);
					buf _buf = defRoleDataVO.roleVO.roleFightVO.bufList [_index];
					roleVO.roleFightVO.bufList.Add (_buf); 
					roleVO.roleFightVO.changeBufAndDebufData();
					defRoleDataVO.roleVO.roleFightVO.bufList.RemoveAt (_index);
					defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
					getAtbdjnList().Add (mybdjnList [0]);
					sendSetMsg (this.atGetName (roleVO) + "发动" + this.setColorYellow ("功体") + this.setColorBlue (mybdjnList [0].name) + "，吸收了" + this.defGetName (defRoleDataVO.roleVO) + this.setColorGreen (_buf.name) + this.setColorYellow ("增益效果"));
				}
			}
		}
}
