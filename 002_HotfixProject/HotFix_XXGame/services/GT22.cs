/*
 * timeHandler sets isDTToQT on every call and isQTToDT from nowChong 5, and clears both whenever
 * fygt is set. initType only sends reports. On hits, mzHandler lists entries by the skill's
 * useType and, from nowChong 10, adds half of the target's roleFightVO.at to the hit.
 */
using HotFix_XXGame.models.vo;
using UnityEngine;
/// <summary>
/// 功体第22个被动效果
/// </summary>
namespace HotFix_XXGame.services
{
    public class GT22:GTBase
    {
        public override void initType()
        {
            //发送战报
            sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name));
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 5)
            {
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name));
            }
        }
        //计时器
        public override void timeHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                // Both flags are cleared rather than left as they were, so the effect stops while
                // fygt holds and is set again on the first call after it clears.
                roleVO.roleFightVO.isDTToQT = false;
                roleVO.roleFightVO.isQTToDT = false;
                return;
            }
            roleVO.roleFightVO.isDTToQT = true;
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.isQTToDT = true;
            }
        }
        //伤害增加
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            //判断是否是物功
            if (attRoleDataVO.skillVO != null)
            {
                if (attRoleDataVO.skillVO.useType == 1)
                {
                    getAtbdjnList().Add(mybdjnList[0]);
                }
            }

            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 5 && attRoleDataVO.skillVO != null)
            {
                if (attRoleDataVO.skillVO.useType == 2)
                {
                    getAtbdjnList().Add(mybdjnList[1]);
                }
            }
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 10)
            {
                // Half of the target's at, rounded half up: 125 gives 62.5 + 0.5 = 63. At this
                // level it is added on every hit, with or without a skill.
                int addNum = (int)(defRoleDataVO.roleVO.roleFightVO.at * 0.5f + 0.5f);
                hurtVO.hurtNum += addNum;
                getAtbdjnList().Add(mybdjnList[2]);
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name)+"，对"+defGetName(defRoleDataVO.roleVO)+"增加"+ setColorRed(addNum+"") + "伤害");
            }
        }
    }
}
