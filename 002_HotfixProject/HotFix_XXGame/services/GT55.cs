/*
 * Sets roleFightVO.isNotRX at initType and turns this role's own debuffs into effects.
 * jlOverHandler applies debuf 27 to this role and dispatches FIGHT_CREAT_DEBUF. At nowChong 5 or
 * more, each debufHandler call heals 8% of hp, clamped to hp. At nowChong 10 or more, each hit
 * copies, by Key, every debuf this role carries onto the defender.
 */
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;


namespace HotFix_XXGame.services
{
    public class GT55 : GTBase
    {

        public override void initType()
        {
            roleVO.roleFightVO.isNotRX = true;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name));
        }

        public override void jlOverHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            // Passing roleVO as both target and source makes this a self-debuf; a null result
            // skips the add and the message, but mybdjnList[0] is still recorded below.
            debuf _debuf = fightingRunService.creatDebuf(27, roleVO, roleVO);
            if (_debuf != null)
            {
                _debuf.isShow = true;
                roleVO.roleFightVO.debufList.Add(_debuf);
                roleVO.roleFightVO.changeBufAndDebufData();
                fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_CREAT_DEBUF, roleVO);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" + defGetName(roleVO) + "造成" + setColorRed(_debuf.name) + setColorYellow("负面效果"));
            }
            getAtbdjnList().Add(mybdjnList[0]);
        }

        public override void debufHandler(debuf _debuf)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 5)
            {
                AddHpDataVO _AddHpDataVO = new AddHpDataVO();
                _AddHpDataVO.roleVO = roleVO;
                // hp 1000 gives 80.5, cast to 80; the minimum of 1 keeps the heal positive for
                // tiny hp, e.g. hp 5 gives 0.4 + 0.5 = 0.9, cast to 0 and raised to 1.
                _AddHpDataVO.addNum = (int)(roleVO.roleFightVO.hp * 0.08f + 0.5f);
                if (_AddHpDataVO.addNum < 1)
                {
                    _AddHpDataVO.addNum = 1;
                }
                roleVO.roleFightVO.nowHp += _AddHpDataVO.addNum;
                if (roleVO.roleFightVO.nowHp > roleVO.roleFightVO.hp)
                {
                    roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
                }
                fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_BUF_ADDHP, _AddHpDataVO);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(roleVO) + "造成" + setColorGreen("" + _AddHpDataVO.addNum) + "生命回复");
            }
        }
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 10)
            {
                // The bound is read once; each creatDebuf builds a new debuf from the key of one
                // of this role's own debufs for the defender, and this role's list is left as it
                // is.
                int debufLeng = roleVO.roleFightVO.debufList.Count;
                for (int i = 0; i < debufLeng; i++)
                {
                    debuf _debuf = fightingRunService.creatDebuf(roleVO.roleFightVO.debufList[i].Key, defRoleDataVO.roleVO, roleVO);
                    if (_debuf != null)
                    {
                        _debuf.sfRoleVO = roleVO;
                        defRoleDataVO.roleVO.roleFightVO.debufList.Add(_debuf);
                        // Unlike GT48, no change call follows each add; the defender's data is
                        // refreshed once after the loop.
                        defRoleDataVO.debufList.Add(_debuf);
                        sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + setColorRed(_debuf.name) + setColorYellow("负面效果"));
                    }
                }
                // Runs once after the loop whenever this role had any debuf, even if every
                // creatDebuf returned null.
                if (debufLeng > 0)
                {
                    defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                }
            }
        }
    }
}
