/*
 * Overrides GTBase hooks so that each landed hit may add extra damage equal to 12% of the
 * defender's hp field. At nowChong 5 or more, a hit with hurtVO.isBJ set also gives this role buf
 * 50 with time 3. At nowChong 10 or more, ljHandler clears this role's debufs and adds buf 84;
 * unlike mzHandler it does not check roleFightVO.fygt.
 */
using System;
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;




namespace HotFix_XXGame.services
{
    public class GT49 : GTBase
    {
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            // Percent chance of the bonus damage: 40 by default, 18 for skills with useType 2 or
            // 6.
            int rateNum = 40;
            if (attRoleDataVO.skillVO != null)
            {
                if (attRoleDataVO.skillVO.useType == 2 || attRoleDataVO.skillVO.useType == 6)
                {
                    rateNum = 18;
                }
            }
            if (UnityEngine.Random.Range(0, 100) < rateNum)
            {
                // Based on the defender's hp rather than nowHp, rounded to nearest: hp 1000 gives
                // 120.5, cast to 120.
                int hurtNum = (int)(defRoleDataVO.roleVO.roleFightVO.hp * 0.12f + 0.5f);
                
                hurtVO.hurtNum += hurtNum;
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(defRoleDataVO.roleVO) + "增加" + setColorRed("" + hurtNum) + "伤害");
            }
            if (nowGT.nowChong >= 5)
            {
                // Runs whether or not the bonus-damage roll above passed.
                if (hurtVO.isBJ)
                {
                    buf _buf = configModel.creatNewBuf(50, 0);
                    _buf.time = 3;
                    _buf.sfRoleVO = roleVO;
                    roleVO.roleFightVO.bufList.Add(_buf);
                    attRoleDataVO.bufList.Add(_buf);
                    roleVO.roleFightVO.changeBufAndDebufData();
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(roleVO) + "造成" + setColorGreen(_buf.name) + setColorYellow("增益效果"));
                }
            }
        }

        public override void ljHandler(AttRoleDataVO attRoleDataVO)
        {
            if (nowGT.nowChong >= 10)
            {
                // Both the list for this action and roleFightVO's list are cleared, so every
                // existing debuf is dropped before the buff is added.
                attRoleDataVO.debufList.Clear();
                roleVO.roleFightVO.debufList.Clear();
                buf _buf = configModel.creatNewBuf(84, 0);
                _buf.sfRoleVO = roleVO;
                roleVO.roleFightVO.bufList.Add(_buf);
                attRoleDataVO.bufList.Add(_buf);
                roleVO.roleFightVO.changeBufAndDebufData();
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，对" + defGetName(roleVO) + "造成" + setColorGreen(_buf.name) + setColorYellow("增益效果"));
            }
        }
    }
}
