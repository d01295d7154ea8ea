/*
 * A combat passive with two triggers, both skipped while fygt is set. mzHandler fires after a
 * critical hit while this role is above 80% health; on a 20% roll it puts debuff 28 on the
 * defender and announces skill 0. defHandler fires when incoming damage drops this role's health,
 * counted in tenths, into a lower bracket below 4; it sets fjAll for a counterattack on all
 * enemies and announces skill 1.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.services
{
    public class GT139 : GTBase
    {
        //【0.5次/回合】一击叛命（生命值大于80%的时候对方暴击后可触发）20%几率对敌人施加【负面效果】
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            float nowHpPercent = (float)roleVO.roleFightVO.nowHp / (float)roleVO.roleFightVO.hp;
            // Range(0, 100) yields 0..99, so values under 20 give a 20% chance.
            if (hurtVO.isBJ && nowHpPercent > 0.8f && UnityEngine.Random.Range(0, 100) < 20)
            {
                debuf tdebufvo = fightingRunService.creatDebuf(28, defRoleDataVO.roleVO, roleVO);
                if (tdebufvo != null)
                {
                    // The debuff goes into both the fight-side list and the role's own list, then
                    // the status bar data is rebuilt.
                    defRoleDataVO.debufList.Add(tdebufvo);
                    defRoleDataVO.roleVO.roleFightVO.debufList.Add(tdebufvo);
                    //刷新状态栏
                    defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                    //添加到发动列表
                    getAtbdjnList().Add(mybdjnList[0]);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" + defGetName(defRoleDataVO.roleVO) + "造成" + setColorRed(tdebufvo.name) + setColorYellow("负面效果"));
                }
            }
        }

        //【0.5次/回合】决死反击（受到来自敌方的攻击生命值低于40%时可触发）自动对敌方全体进行一次反击
        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            float bnowHpPercent = (float)roleVO.roleFightVO.nowHp / (float)roleVO.roleFightVO.hp;
            float anowHpPercent = (float)(roleVO.roleFightVO.nowHp - hurtVO.hurtNum) / (float)roleVO.roleFightVO.hp;
            int ibl = (int)(bnowHpPercent * 10);
            int ial = (int)(anowHpPercent * 10);
            // Health is compared in tenths before and after the hit. With 1000 max health, 450 now
            // and a 100 hit, the brackets go from 4 to 3 and the skill fires; at 350 now with a 20
            // hit both brackets are 3, so it does not fire again.
            if (ial < 4 && ial < ibl)
            {
                //添加到发动列表
                roleVO.roleFightVO.fjAll = true;
                getAtbdjnList().Add(mybdjnList[1]);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，进行一次" + setColorYellow("群体反击"));
            }
        }

    }
}
