/*
 * Overrides GTBase combat hooks for one role: initType posts an opening message, mzHandler scales
 * hurtVO.hurtNum and may place debuf 36 on the defender, and defHandler scales hurtVO.hurtNum
 * again by 1.3. Both handlers do nothing while roleVO.roleFightVO.fygt is true. nowGT.nowChong
 * gates the tiers: 5 or more unlocks the debuf roll, and 10 or more adds a buff to this role
 * whenever that debuf lands.
 */
using System;
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.services
{
    public class GT48 : GTBase
    {

        public override void initType()
        {
            // Reads mybdjnList[0], so that list needs at least one entry before initType runs; the
            // later tiers index entries 1 and 2.
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name));
        }
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (attRoleDataVO.skillVO != null)
            {
                // The doubling happens before any tier check, so it applies to every hit made with
                // a skill whatever nowChong is.
                hurtVO.hurtNum *= 2;
            }
            if (nowGT.nowChong >= 5)
            {
                // Chance in percent: 100 means the roll below always passes, and it is cut to 40
                // for skills with useType 4 or 5.
                int rateNum = 100;
                if (attRoleDataVO.skillVO != null)
                {
                    if (attRoleDataVO.skillVO.useType == 4 || attRoleDataVO.skillVO.useType == 5)
                    {
                        rateNum = 40;
                    }
                }
                if (UnityEngine.Random.Range(0, 100) < rateNum)
                {
                    debuf _debuf = fightingRunService.creatDebuf(36, defRoleDataVO.roleVO, roleVO);
                    // creatDebuf may return null; then nothing is added, no message is sent and
                    // the tier-10 buff is skipped too.
                    if (_debuf != null)
                    {
                        _debuf.sfRoleVO = roleVO;
                        // The debuf goes into both the defender's roleFightVO list and this hit's
                        // DefRoleDataVO list, then the defender's data is refreshed.
                        defRoleDataVO.roleVO.roleFightVO.debufList.Add(_debuf);
                        defRoleDataVO.debufList.Add(_debuf);
                        defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                        sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + setColorRed(_debuf.name) + setColorYellow("负面效果"));

                        if (nowGT.nowChong >= 10)
                        {
                            buf _buf = configModel.creatNewBuf(25, 0);
                            _buf.time = 5;
                            _buf.sfRoleVO = roleVO;
                            roleVO.roleFightVO.bufList.Add(_buf);
                            attRoleDataVO.bufList.Add(_buf);
                            roleVO.roleFightVO.changeBufAndDebufData();
                            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，对" + defGetName(roleVO) + "造成" + setColorGreen(_buf.name) + setColorYellow("增益效果"));
                        }
                    }
                }
            }
        }

        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (hurtVO.hurtNum > 0)
            {
                // Adding 0.5 before the int cast rounds to nearest: 100 gives 130.5, cast to 130;
                // 7 gives 9.1 + 0.5 = 9.6, cast to 9. Zero or negative values are left unchanged.
                hurtVO.hurtNum = (int)(hurtVO.hurtNum * 1.3f + 0.5f);
            }
        }

    }
}
