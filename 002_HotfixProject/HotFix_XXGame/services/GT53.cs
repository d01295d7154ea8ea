/*
 * Sets gtData.hf to 100 at initType and adds two gated effects. At nowChong 5 or more,
 * jlOverHandler heals this role by 8% of its hp field, clamped to hp, and dispatches
 * FIGHT_BUF_ADDHP. At nowChong 10 or more, attHandler, for a skill with a positive zlMax, mbsssmz
 * or zsdqsmz, makes two picks with getMyRandomRoleVO and raises each picked role's gt53YJNum;
 * every third increment on a role resets it and gives that role buf 47.
 */
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;



namespace HotFix_XXGame.services
{
    public class GT53 : GTBase
    {

        public override void initType()
        {
            // Set at initType without the fygt check used by the other hooks.
            roleVO.roleFightVO.gtData.hf = 100;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("100%") + setColorYellow("回复增益"));
        }

        public override void jlOverHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 5)
            {
                // hp 1000 gives 80.5, cast to 80.
                int addNum = (int)(roleVO.roleFightVO.hp * 0.08f + 0.5f);
                roleVO.roleFightVO.nowHp += addNum;
                if (roleVO.roleFightVO.nowHp > roleVO.roleFightVO.hp)
                {
                    roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
                }
                getAtbdjnList().Add(mybdjnList[1]);
                AddHpDataVO _AddHpDataVO = new AddHpDataVO();
                _AddHpDataVO.roleVO = roleVO;
                // addNum is the unclamped heal, so the event and message can report more than was
                // restored when nowHp was near hp.
                _AddHpDataVO.addNum = addNum;
                fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_BUF_ADDHP, _AddHpDataVO);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(roleVO) + "造成" + setColorGreen("" + addNum) + "生命回复");
            }
        }
        public override void attHandler(AttRoleDataVO attRoleDataVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 10)
            {
                if (attRoleDataVO.skillVO != null)
                {
                    if (attRoleDataVO.skillVO.zlMax > 0 || attRoleDataVO.skillVO.mbsssmz > 0 || attRoleDataVO.skillVO.zsdqsmz > 0)
                    {
                        // Each of the two picks increments the count of whatever role is returned;
                        // a null result skips only that pick.
                        for (int i = 0; i < 2; i++)
                        {
                            RoleVO _roleVO = getMyRandomRoleVO();
                            if (_roleVO != null)
                            {
                                _roleVO.roleFightVO.gt53YJNum++;
                                // The counter lives on each role's roleFightVO, so it builds up
                                // across attacks: counts 1, 2, then 3 resets to 0 and grants the
                                // buff.
                                if (_roleVO.roleFightVO.gt53YJNum >= 3)
                                {
                                    _roleVO.roleFightVO.gt53YJNum = 0;
                                    buf _buf = configModel.creatNewBuf(47, 0);
                                    _buf.sfRoleVO = roleVO;
                                    _roleVO.roleFightVO.bufList.Add(_buf);
                                    _roleVO.roleFightVO.changeBufAndDebufData();
                                    fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_REMOVE_BUF, _roleVO);
                                    getAtbdjnList().Add(mybdjnList[2]);
                                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，对" + defGetName(roleVO) + "造成" + setColorGreen(_buf.name) + setColorYellow("增益效果"));
                                }
                            }
                        }
                    }
                }
            }
        }

    }
}
