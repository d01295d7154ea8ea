/*
 * initType sets isDownDef from nowChong 10. On each hit, mzHandler rolls for a creatDebuf id 27
 * debuff and, from nowChong 5, rolls again for id 22. A created debuff goes into both the hit's
 * debufList and the target role's debufList before changeBufAndDebufData runs on the target.
 */
using System;
using HotFix_XXGame.models.vo;
using UnityEngine;
/// <summary>
/// 功体第18个被动效果
/// </summary>
namespace HotFix_XXGame.services
{
    public class GT18:GTBase
    {
        public override void initType()
        {
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 10)
            {
                roleVO.roleFightVO.isDownDef = true;
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name));
            }
        }
        //伤害增加状态标志
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            // pro is 100 unless the skill has useType 2 or 6. Random.Range(0, 100) never reaches
            // 100, so at pro 100 the roll always succeeds and at 40 it succeeds 40 times in 100.
            int pro = 100;
            if (attRoleDataVO.skillVO != null)
            {
                if (attRoleDataVO.skillVO.useType == 2 || attRoleDataVO.skillVO.useType == 6)
                {
                    pro = 40;
                }
            }

            if (UnityEngine.Random.Range(0, 100) < pro)
            {
                debuf _debuf = fightingRunService.creatDebuf(27,defRoleDataVO.roleVO, roleVO);
                // A null result skips the add, the list entry and the report.
                if(_debuf!=null)
                {
                    defRoleDataVO.debufList.Add(_debuf);
                    defRoleDataVO.roleVO.roleFightVO.debufList.Add(_debuf);
                    defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                    getAtbdjnList().Add(mybdjnList[0]);
                    //发送战报
                    sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" +defGetName(defRoleDataVO.roleVO) + "造成"+setColorRed(_debuf.name) + setColorYellow("负面效果"));
                }
            }
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 5 && UnityEngine.Random.Range(0, 100) < pro)
            {
                debuf _debuf = fightingRunService.creatDebuf(22, defRoleDataVO.roleVO, roleVO);
                if (_debuf != null)
                {
                    defRoleDataVO.debufList.Add(_debuf);
                    defRoleDataVO.roleVO.roleFightVO.debufList.Add(_debuf);
                    defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                    getAtbdjnList().Add(mybdjnList[1]);
                    //发送战报
                    sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + setColorRed(_debuf.name) + setColorYellow("负面效果"));
                }
            }
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 10)
            {
                // From nowChong 10, the third entry is listed on every hit whether or not either
                // roll succeeded.
                getAtbdjnList().Add(mybdjnList[2]);
            }
        }
    }
}
