/*
 * Sets the owner's gtData.js to 50 at init. mzHandler cuts a hit's damage to 80% when the hit has
 * no skill or a skill with useType 1, and jsHandler scales splash damage up by 1/0.8. At 5 or more
 * layers, a splash also has a 40% chance to lower the splashed role's nowCDTime by 20% of its
 * allCDTime, clamped at 0. That amount is recorded on an extra DefRoleDataVO.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{
		
		/// <summary>
		/// 泉下灵袁
		/// 4层功体效果：增加50%溅射
		/// ⒈自身技能伤害降低20%。
		/// ⒉5层额外效果：溅射时40%几率降低目标20%聚灵值
		/// </summary>
    public class GT142 : GTBase
    {

			public override void initType() 
			{
				roleVO.roleFightVO.gtData.js=50;
				sendSetMsg(  this.atGetName( roleVO) +"发动"+ this.setColorYellow("功体") +this.setColorBlue(mybdjnList[0].name)+ "增加" + this.setColorGreen( "50%")+ this.setColorYellow( "溅射"));
			}

			public override void mzHandler (AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
			{
				if (roleVO.roleFightVO.fygt) { return; }
				if (attRoleDataVO.skillVO == null || (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.useType == 1)) {
					// Rounded to the nearest whole number: 157 * 0.8 = 125.6, plus 0.5 gives 126.
					hurtVO.hurtNum = (int)(hurtVO.hurtNum*0.8f+0.5f);
					getAtbdjnList().Add (mybdjnList [0]);
					sendSetMsg (this.atGetName (roleVO) + "发动" + this.setColorYellow ("功体") + this.setColorBlue (mybdjnList [0].name) + "，对" + this.defGetName (defRoleDataVO.roleVO) + "降低" + this.setColorRed ("20%") + this.setColorYellow ("伤害"));
				}
			}

			public override void jsHandler (DefRoleDataVO defRoleDataVO,JSDataVO jsDataVO)
			{
				if (roleVO.roleFightVO.fygt) { return; }
				// Dividing by 0.8 multiplies by 1.25: 80 becomes 100 + 0.5, which is cast to 100.
				jsDataVO.hurtNum = (int)(jsDataVO.hurtNum /0.8f+0.5f);
				if (nowGT.nowChong >= 5 && Random.Range (0, 100) < 40) 
				{
					// With allCDTime 2.45 this is 0.49; a nowCDTime of 0.3 would go below 0 and is
					// clamped, while jlzNum still records 0.49.
					float _jlz = jsDataVO.roleVO.roleFightVO.allCDTime *0.2f;
					jsDataVO.roleVO.roleFightVO.nowCDTime -= _jlz;
					if (jsDataVO.roleVO.roleFightVO.nowCDTime < 0) {
						jsDataVO.roleVO.roleFightVO.nowCDTime = 0;
					}
					// The extra record carries the splashed role and its reduction, and it is
					// appended to defRoleDataVO.addDefRoleDataVOList.
					DefRoleDataVO _dd = new DefRoleDataVO ();
					_dd.roleVO = jsDataVO.roleVO;
					_dd.jlzNum = _jlz;
					defRoleDataVO.addDefRoleDataVOList.Add (_dd);
					getAtbdjnList().Add (mybdjnList [1]);
					sendSetMsg (this.atGetName (roleVO) + "发动" + this.setColorYellow ("功体") + this.setColorBlue (mybdjnList [1].name) + "，对" + this.defGetName (defRoleDataVO.roleVO) + "降低" + this.setColorRed ("20%") + this.setColorYellow ("聚灵值"));
				}
			}
    }
}
