/*
 * On each tick, unless fygt is set, counts on every living opponent the debuffs whose sfRoleVO is
 * this owner and stores ten times that count in the opponent's gt132rx. At init with 5 or more
 * layers it sets the owner's gt132dgtoqg flag and announces the second skill.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using System.Collections.Generic;
//鬼轰鸿军功体
//敌人身上每有一个由自身造成的负面状态，其受到的效果增加10%
//5层额外效果，受我方功体效果影响无法复仇
namespace HotFix_XXGame.services
{

		public class GT132 : GTBase
		{
			
			public override void initType ()
			{
				if (nowGT.nowChong >= 5) {
					roleVO.roleFightVO.gt132dgtoqg = true;
					sendSetMsg(atGetName( roleVO)+ "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name));
				}
			}

			//更新
			public override void timeHandler ()
			{
				if (roleVO.roleFightVO.fygt) { return; }
				List<RoleVO> _mList;
				// POS below 4 scans the living roles of enemyList, otherwise myList; for example,
				// an owner at POS 2 scans enemyList.
				if (roleVO.roleFightVO.POS < 4) {
					_mList = fightingRunService.getDonotDeathRoleVO (fightingRunService.enemyList);
				} else {
					_mList = fightingRunService.getDonotDeathRoleVO (fightingRunService.myList);
				}
				int _size = _mList.Count;
				for (int i = 0; i < _size; i++) {
					int _num = 0;
					for (int j = _mList [i].roleFightVO.debufList.Count, k = 0; k < j; k++) {
						if (_mList [i].roleFightVO.debufList [k] != null&&_mList[i].roleFightVO.debufList[k].sfRoleVO!=null && _mList[i].roleFightVO.debufList[k].sfRoleVO == roleVO) {
							_num ++;
						}
					}
					// Rebuilt from zero on every tick, so removed debuffs drop out: three own
					// debuffs give 30, and none gives 0.
					_mList [i].roleFightVO.gt132rx = _num *10;
				}
			}
	}
}
