/*
 * Has three parts. While showHp is at or under half of hp, timeHandler sets gtData.hurtJm to 30
 * and shows the first entry's effect object. From nowChong 5, initType arms isNotDeathAddHP and
 * deathHandler uses it once to set nowHp to 20% of hp and clear debuffs. From nowChong 10,
 * bjHandler sets hurtVO.addHp to 8% of hp and empties the debuff list while nowHp is above 0.
 */
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
using UnityEngine;
/// <summary>
/// 功体第25个被动效果
/// </summary>
namespace HotFix_XXGame.services
{
    public class GT25:GTBase
    {
        //是否显示
        private bool isShow;
        public override void initType()
        {

            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.isNotDeathAddHP = true;
            }
        }
        //计时器
        public override void timeHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                roleVO.roleFightVO.gtData.hurtJm = 0;
                if (mybdjnList[0].obj != null)
                {
                    mybdjnList[0].obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A = 0;
                }
                isShow = false;
                return;
            }
            // Float division keeps the ratio fractional: showHp 500 of hp 1000 gives 0.5 and
            // qualifies. There is no nowChong gate, so this applies at every level.
            if((float)roleVO.roleFightVO.showHp / roleVO.roleFightVO.hp <= 0.5f)
            {
                roleVO.roleFightVO.gtData.hurtJm = 30;
                if (mybdjnList[0].obj != null)
                {
                    mybdjnList[0].obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A = 1;
                }
                //没显示过的话
                if (!isShow)
                {
                    //发送战报
                    sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("30%") + setColorYellow("伤害减免"));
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
        //死亡告诉系统
        public override void deathHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 5)
            {
                // The flag is cleared first, so this branch runs at most once after initType armed
                // it.
                if (roleVO.roleFightVO.isNotDeathAddHP)
                {
                    roleVO.roleFightVO.isNotDeathAddHP = false;
                    // Rounded half up: hp 1234 gives 246.8 + 0.5 = 247.3, so 247. The value is
                    // kept in deathAddHp and also written to nowHp.
                    roleVO.roleFightVO.deathAddHp = (int)(roleVO.roleFightVO.hp * 0.2f + 0.5f);
                    roleVO.roleFightVO.nowHp = roleVO.roleFightVO.deathAddHp;
                    // Clear empties the existing list object in place, while bjHandler swaps in a
                    // new list instead.
                    roleVO.roleFightVO.debufList.Clear();
                    roleVO.roleFightVO.changeBufAndDebufData();
                    //发送战报
                    getDefbdjnList().Add(mybdjnList[1]);
                    sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name)+"，回复"+ setColorGreen("20%") + setColorYellow("最大生命"));
                }
            }
        }
        //暴击伤害
        public override void bjHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            // Needs nowChong 10, a positive hurtNum and nowHp above 0. Otherwise the hit is left
            // untouched.
            if (nowGT.nowChong >= 10 && hurtVO.hurtNum>0 && roleVO.roleFightVO.nowHp>0)
            {
                // hp 1000 gives (int)(80 + 0.5) = 80. The amount goes to hurtVO.addHp, not
                // directly to nowHp.
                hurtVO.addHp = (int)(roleVO.roleFightVO.hp * 0.08f + 0.5f);
                roleVO.roleFightVO.debufList = new List<debuf>();
                roleVO.roleFightVO.changeBufAndDebufData();
                getDefbdjnList().Add(mybdjnList[2]);
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，回复" + setColorGreen("8%") + setColorYellow("最大生命") +"并"+ setColorYellow("驱散所有负面效果"));
            }
        }
    }
}
