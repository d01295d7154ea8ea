/*
 * Scales with the role's own buff count at 8 per buff. gtData.at always follows it, addBufTime is
 * 2 from nowChong 5, and gtData.speed also follows it from nowChong 8. maxAt and maxSpeed only
 * grow, so each report fires only when that value reaches a new peak.
 */
using HotFix_XXGame.models.vo;
/// <summary>
/// 功体第21个被动效果
/// </summary>
namespace HotFix_XXGame.services
{
    public class GT21:GTBase
    {
        //增伤记录
        private int maxAt = 0;
        //加速记录
        private int maxSpeed = 0;
        //计时器
        public override void timeHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                // fygt zeroes all three values on each call, so none carries over while it is set.
                roleVO.roleFightVO.gtData.at = 0;
                roleVO.roleFightVO.addBufTime = 0;
                roleVO.roleFightVO.gtData.speed = 0;
                return;
            }
            int bufNum = roleVO.roleFightVO.bufList.Count;
            roleVO.roleFightVO.gtData.at = bufNum * 8;
            if (maxAt < roleVO.roleFightVO.gtData.at)
            {
                maxAt = roleVO.roleFightVO.gtData.at;
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen(roleVO.roleFightVO.gtData.at + "%") + setColorYellow("攻击"));
            }
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.addBufTime = 2;
            }
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 8)
            {
                // 5 buffs give speed 40. The speed report needs a new peak above maxSpeed, which
                // is tracked apart from maxAt.
                roleVO.roleFightVO.gtData.speed = bufNum * 8;
                if (maxSpeed < roleVO.roleFightVO.gtData.speed)
                {
                    maxSpeed = roleVO.roleFightVO.gtData.speed;
                    //发送战报
                    sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，增加" + setColorGreen(roleVO.roleFightVO.gtData.speed+"%") + setColorYellow("速度"));
                }
            }
        }
    }
}
