/*
 * Overrides only mzHandler: on each hit, while roleFightVO.fygt is false, it makes up to three
 * independent checks against the defender. A 60% roll copies 10% of the defender's at into a
 * TouData on both sides; at nowChong 5 or more, a second 60% roll does the same for speed. At
 * nowChong 10 or more, one random buf is moved from the defender's bufList to this role's, and the
 * skill entry used for each effect is added to getAtbdjnList.
 */
using System;
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;


namespace HotFix_XXGame.services
{
    public class GT51 : GTBase
    {
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (UnityEngine.Random.Range(0, 100) < 60)
            {
                // Rounded to nearest: at 95 gives 9.5 + 0.5 = 10.
                int at = (int)(defRoleDataVO.roleVO.roleFightVO.at * 0.1f + 0.5f);
                TouData _touData = new TouData();
                _touData.num = at;
                TouData _touData2 = new TouData();
                _touData2.num = at;
                roleVO.roleFightVO.touAtList.Add(_touData);
                defRoleDataVO.roleVO.roleFightVO.touAtList.Add(_touData2);
                getAtbdjnList().Add(mybdjnList[0]);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，偷取了" + defGetName(defRoleDataVO.roleVO) + setColorGreen("10%") + setColorYellow("攻击"));
            }
            if (nowGT.nowChong >= 5)
            {
                // Rolled independently of the attack roll, so one hit can take at, speed, both or
                // neither.
                if (UnityEngine.Random.Range(0, 100) < 60)
                {
                    int speed = (int)(defRoleDataVO.roleVO.roleFightVO.speed * 0.1f + 0.5f);
                    TouData _touData = new TouData();
                    _touData.num = speed;
                    TouData _touData2 = new TouData();
                    _touData2.num = speed;
                    roleVO.roleFightVO.touSpeedList.Add(_touData);
                    defRoleDataVO.roleVO.roleFightVO.touSpeedList.Add(_touData2);
                    getAtbdjnList().Add(mybdjnList[1]);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，偷取了" + defGetName(defRoleDataVO.roleVO) + setColorGreen("10%") + setColorYellow("速度"));
                }
            }

            if (nowGT.nowChong >= 10)
            {
                if (UnityEngine.Random.Range(0, 100) < 100)
                {
                    int bufLeng = defRoleDataVO.roleVO.roleFightVO.bufList.Count;
                    // With an empty bufList nothing is moved and no message is sent.
                    if (bufLeng > 0)
                    {
                        int bufIndex = UnityEngine.Random.Range(0, bufLeng);
                        buf _buf = defRoleDataVO.roleVO.roleFightVO.bufList[bufIndex];
                        // The same buf object is moved: it is added to this role first, then
                        // removed from the defender, and changeBufAndDebufData runs on each side
                        // after its list changes.
                        roleVO.roleFightVO.bufList.Add(_buf);
                        roleVO.roleFightVO.changeBufAndDebufData();
                        // RemoveAt reuses the index picked earlier, which still points at _buf
                        // because nothing touched the defender's list in between.
                        defRoleDataVO.roleVO.roleFightVO.bufList.RemoveAt(bufIndex);
                        defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                        getAtbdjnList().Add(mybdjnList[2]);
                        sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，偷取了" + defGetName(defRoleDataVO.roleVO) + setColorGreen(_buf.name) + setColorYellow("增益效果"));
                    }
                }
            }

        }
    }
}
