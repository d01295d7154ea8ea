/*
 * Reacts when this role takes damage and when any role dies. defHandler, for positive
 * hurtVO.hurtNum, heals a role from getMyRandomRoleVONotMy by 60% of that damage and stores the
 * FIGHT_BUF_ADDHP event on defRoleDataVO.figthEvent instead of dispatching it. At nowChong 5 or
 * more, it may also put debuf 57 on the attacker, with a chance that grows as the attacker's hp
 * falls. At nowChong 10 or more, each friend or enemy death raises the shared deathNum, and
 * gtData.hf is set to 40 per counted death.
 */
using System;
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;




namespace HotFix_XXGame.services
{
    public class GT54 : GTBase
    {
        public override void initType()
        {

        }
        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            // Zero or negative damage skips both the heal and the debuf roll.
            if (hurtVO.hurtNum > 0)
            {
                RoleVO _RoleVO = getMyRandomRoleVONotMy();
                if (_RoleVO != null)
                {
                    // Rounded to nearest: 55 damage gives 33 + 0.5 = 33.5, cast to 33; the heal is
                    // then clamped to the target's hp.
                    int hpNum = (int)(hurtVO.hurtNum * 0.6f + 0.5f);
                    _RoleVO.roleFightVO.nowHp += hpNum;
                    if (_RoleVO.roleFightVO.nowHp > _RoleVO.roleFightVO.hp)
                    {
                        _RoleVO.roleFightVO.nowHp = _RoleVO.roleFightVO.hp;
                    }
                    AddHpDataVO _AddHpDataVO = new AddHpDataVO();
                    _AddHpDataVO.roleVO = _RoleVO;
                    _AddHpDataVO.addNum = hpNum;
                    // A new FigthEvent replaces any event already stored on defRoleDataVO for this
                    // hit.
                    defRoleDataVO.figthEvent = new FigthEvent();
                    defRoleDataVO.figthEvent.eventName = GlobalEvent.FIGHT_BUF_ADDHP;
                    defRoleDataVO.figthEvent.eData = _AddHpDataVO;
                    getDefbdjnList().Add(mybdjnList[0]);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" + defGetName(_RoleVO) + "造成" + setColorGreen("" + hpNum) + "生命回复");
                }
                // Checked even when no heal target was found.
                if (nowGT.nowChong >= 5)
                {
                    // Chance in percent equals the attacker's missing share of hp: nowHp 250 of hp
                    // 1000 gives (1 - 0.25) * 100 = 75; at full hp it is 0, and Range(0, 100) < 0
                    // never passes.
                    int rateNum = (int)((1f-((float)attRoleDataVO.roleVO.roleFightVO.nowHp/ attRoleDataVO.roleVO.roleFightVO.hp))*100f);
                    if (UnityEngine.Random.Range(0, 100) < rateNum)
                    {
                        debuf _debuf = fightingRunService.creatDebuf(57, defRoleDataVO.roleVO, roleVO);
                        if (_debuf != null)
                        {
                            _debuf.sfRoleVO = roleVO;
                            attRoleDataVO.roleVO.roleFightVO.debufList.Add(_debuf);
                            attRoleDataVO.debufList.Add(_debuf);
                            attRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(attRoleDataVO.roleVO) + "造成" + setColorRed(_debuf.name) + setColorYellow("负面效果"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared by both death handlers and never reset here, so hf grows by 40 per counted death:
        /// three deaths give 120.
        /// </summary>
        private int deathNum;
        public override void firendDeathHandler(RoleVO fRoleVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 10)
            {
                deathNum++;
                roleVO.roleFightVO.gtData.hf = deathNum * 40;
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，增加" + setColorGreen(roleVO.roleFightVO.gtData.hf +"%") + setColorYellow("回复增益"));
            }
        }
        public override void enemyDeathHandler(RoleVO fRoleVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 10)
            {
                deathNum++;
                roleVO.roleFightVO.gtData.hf = deathNum * 40;
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，增加" + setColorGreen(roleVO.roleFightVO.gtData.hf + "%") + setColorYellow("回复增益"));
            }
        }
    }
}
