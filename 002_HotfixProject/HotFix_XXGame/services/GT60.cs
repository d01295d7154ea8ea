/*
 * Gives up 20% of max hp at setup in exchange for a recurring summon whose state is
 * roleFightVO.elAddHD. timeHandler runs a two-phase cycle: while elAddHD is 0 it counts down 10
 * seconds and then sets elAddHD to 15% of hp. While elAddHD is positive it counts down 4 seconds,
 * clears it and, from tier 5, heals 10% of hp. The Spine skeleton on mybdjnList[0].obj is shown or
 * hidden to match elAddHD. From tier 10, elDeathHandler applies debuff type 53 to the atRoleVO it
 * is given.
 */
namespace HotFix_XXGame.services
{
    using HotFix_XXGame;
    using HotFix_XXGame.globals;
    using HotFix_XXGame.models.vo;
    using HotFix_XXGame.views;
    using Spine.Unity;


    using UnityEngine;
	public class GT60 : GTBase
	{
		/// <summary>
		/// Per-instance countdowns in scaled seconds: time runs until the next spawn, and elTime is
		/// how long a spawn lasts before it expires by itself.
		/// </summary>
		private float time = 10f;
        private float elTime = 4f;
		override public void initType()
		{
		    // Cuts max hp to 80%, rounded: 1000 becomes 800. nowHp is then clamped to the new max
		    // and showHp is synced to it.
		    roleVO.roleFightVO.hp = (int)(roleVO.roleFightVO.hp*0.8f+0.5f);

            if(roleVO.roleFightVO.nowHp>roleVO.roleFightVO.hp)
            {
                roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
            }

            roleVO.roleFightVO.showHp = roleVO.roleFightVO.nowHp;

            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，减少" + setColorRed("20%") + setColorYellow("最大生命"));
        }


		override public void startHandler()
		{

		}

		override public void timeHandler()
		{
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            // Only a value of exactly 0 advances toward a spawn. A negative elAddHD matches
            // neither branch, so neither timer moves and the skeleton stays hidden.
            if (roleVO.roleFightVO.elAddHD == 0)
            {
                time -= Time.deltaTime;
                if (time <= 0)
                {
                    // With hp 800 this is (int)(120 + 0.5) = 120. Both timers are reset so the
                    // next cycle starts full.
                    roleVO.roleFightVO.elAddHD = (int)(roleVO.roleFightVO.hp * 0.15f + 0.5f);

                    time = 10;
                    elTime = 4;
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，创建一个" + setColorYellow("恶灵"));               
                }
            }
            else if (roleVO.roleFightVO.elAddHD > 0)
            {
                elTime -= Time.deltaTime;

                if (elTime <= 0)
                {
                    roleVO.roleFightVO.elAddHD = 0;
                    time = 10;
                    elTime = 4;

                    if (nowGT.nowChong >= 5)
                    {
                        AddHpDataVO addHpDataVO = new AddHpDataVO();
                        addHpDataVO.roleVO = roleVO;
                        // Heals 10% of max hp, at least 1: hp 800 gives 80, and hp 4 gives
                        // (int)(0.4 + 0.5) = 0, which is raised to 1. nowHp is capped at hp before
                        // FIGHT_BUF_ADDHP is dispatched with the amount.
                        addHpDataVO.addNum = (int)(roleVO.roleFightVO.hp * 0.1f + 0.5f);
                        if (addHpDataVO.addNum < 1)
                        {
                            addHpDataVO.addNum = 1;
                        }

                        roleVO.roleFightVO.nowHp += addHpDataVO.addNum;
                        if (roleVO.roleFightVO.nowHp > roleVO.roleFightVO.hp)
                        {
                            roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
                        }

                        fightingRunService.dispatchEventRun(globals.GlobalEvent.FIGHT_BUF_ADDHP, addHpDataVO);
                        fightingRunService.dispatchEventRun(globals.GlobalEvent.FIGHT_PALY_GT_BDJN_EFF, mybdjnList[1]);

                        sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(roleVO) + "造成" + setColorGreen(addHpDataVO.addNum + "") + "生命回复");
                    }
                }
            }


            // This runs on every call that passes the fygt check, so after timeHandler the
            // skeleton's alpha always matches elAddHD.
            if (roleVO.roleFightVO.elAddHD <=0)
            {
                if (mybdjnList[0].obj != null)
                {
                    mybdjnList[0].obj.GetComponent<SkeletonAnimation>().Skeleton.A = 0;
                }

            }
            else
            {
                if (mybdjnList[0].obj != null)
                {
                    mybdjnList[0].obj.GetComponent<SkeletonAnimation>().Skeleton.A = 1;
                }
            }
        }

        public override void elDeathHandler(RoleVO atRoleVO)
        {
            // There is no fygt check here. Below tier 10, or with a null atRoleVO, nothing
            // happens, not even hiding the skeleton. The debuff is added only to atRoleVO's
            // roleFightVO list, and FIGHT_REMOVE_DEBUF is then dispatched with that role.
            if (nowGT.nowChong >= 10 && atRoleVO!=null)
            {
                debuf debuf = (debuf)fightingRunService.creatDebuf(53, atRoleVO, roleVO);

                if (debuf != null)
                {
                    debuf.sfRoleVO = roleVO;
                    debuf.isShow = true;

                    atRoleVO.roleFightVO.debufList.Add(debuf);
                    atRoleVO.roleFightVO.changeBufAndDebufData();
                    fightingRunService.dispatchEventRun(globals.GlobalEvent.FIGHT_REMOVE_DEBUF, atRoleVO);

                    getDefbdjnList().Add(mybdjnList[2]);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，对" + defGetName(atRoleVO) + "造成" + setColorRed(debuf.name) + setColorYellow("负面效果"));
                }

                if (mybdjnList[0].obj != null)
                {
                    mybdjnList[0].obj.GetComponent<SkeletonAnimation>().Skeleton.A = 0;
                }
            }
        }
    }
}
