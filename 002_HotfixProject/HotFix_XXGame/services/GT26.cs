/*
 * Applies three effects to the role's fight state, each gated on nowChong. Every timer tick with
 * shown HP at or below 40% of max sets gtData.hurtJm to 20 and makes the first effect's Spine
 * skeleton visible. At nowChong 5 or more, one death heals 10% of max HP. At nowChong 10 or more,
 * a critical hit that deals damage heals 8%. While roleFightVO.fygt is true, every handler skips
 * its effect, and the timer clears hurtJm and hides the skeleton.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 金品血瓶
    /// </summary>
    public class GT26 : GTBase
    {
        /// <summary>
        /// Lets the activation message go out once each time HP drops below the threshold, not on
        /// every tick; it resets whenever the effect switches off.
        /// </summary>
        bool isShow = false;
        public override void initType()
        {
            // Arms the one-time death heal at setup; deathHandler clears this flag when the heal
            // fires, so it cannot fire again until initType runs again.
            if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.isNotDeathAddHP = true;
            }
        }

        public override void timeHandler()
        {
            if (roleVO.roleFightVO.fygt == true)
            {
                roleVO.roleFightVO.gtData.hurtJm = 0;
                if (mybdjnList[0].obj != null)
                {
                    mybdjnList[0].obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A = 0;
                }
                isShow = false;
                return;
            }
            int nowHP = roleVO.roleFightVO.showHp;
            int hp = roleVO.roleFightVO.hp;

            // Compares showHp, not nowHp, against max HP; for example, 400 of 1000 gives 0.4,
            // which turns the effect on.
            if ((float)nowHP / (float)hp <= 0.4f)
            {
                roleVO.roleFightVO.gtData.hurtJm = 20;
                if (mybdjnList[0].obj != null)
                {
                    mybdjnList[0].obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A = 1;
                }
                if (isShow == false)
                {
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("20%") + setColorYellow("伤害减免"));
                }
                isShow = true;
            }
            else
            {
                roleVO.roleFightVO.gtData.hurtJm = 0;
                if (mybdjnList[0].obj != null)
                {
                    mybdjnList[0].obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A = 0;
                }
                isShow = false;
            }
        }

        public override void deathHandler()
        {
            //死亡回血
            if (roleVO.roleFightVO.fygt == true)
            {
                return;
            }
            if (nowGT.nowChong >= 5)
            {
                if (roleVO.roleFightVO.isNotDeathAddHP == true)
                {
                    roleVO.roleFightVO.isNotDeathAddHP = false;
                    // Adding 0.5 before the int cast rounds to the nearest whole number: 1005 max
                    // HP gives 100.5 + 0.5, which becomes 101.
                    roleVO.roleFightVO.deathAddHp = (int)(roleVO.roleFightVO.hp * 0.1f + 0.5f);
                    roleVO.roleFightVO.nowHp += roleVO.roleFightVO.deathAddHp;
                    // Keeps the healed value from going above max HP.
                    if (roleVO.roleFightVO.nowHp > roleVO.roleFightVO.hp)
                    {
                        roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
                    }
                    getDefbdjnList().Add(mybdjnList[1]);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，回复" + setColorGreen("10%") + setColorYellow("最大生命"));
                }
            }
        }

        public override void bjHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt == true)
            {
                return;
            }
            //被暴击回血
            if (nowGT.nowChong >= 10 && hurtVO.hurtNum > 0 && roleVO.roleFightVO.nowHp > 0)
            {
                // Records the heal on hurtVO instead of changing nowHp here; 1000 max HP gives
                // 80.5, which truncates to 80.
                hurtVO.addHp = (int)(roleVO.roleFightVO.hp * 0.08f + 0.5f);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，回复" + setColorGreen("8%") + setColorYellow("最大生命"));
            }
        }
    }
}
