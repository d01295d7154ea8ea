/*
 * At init, hp is halved (nowHp and showHp follow it) and, from nowChong 5, gtData.speed is set to
 * -50. From nowChong 10, timeHandler turns a lower nowHp into a larger gtData.xx and a negative
 * summed speed into gtData.addSH, with both capped at 135 by maxXX and maxAddHurt. initType ends
 * by calling timeHandler, so both values are set before the first timer call.
 */
using UnityEngine;
/// <summary>
/// 功体第16个被动效果
/// </summary>
namespace HotFix_XXGame.services
{
    public class GT16:GTBase
    {
        //最大增伤
        private int maxAddHurt = 135;
        //最大吸血
        private int maxXX = 135;
        public override void initType()
        {
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.gtData.speed = -50;
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，" + setColorYellow("速度") + "降低" + setColorRed("50%"));
            }
            // Rounds half up: hp 1001 becomes (int)(500.5 + 0.5) = 501. nowHp is clamped
            // afterwards so it never exceeds the new hp.
            roleVO.roleFightVO.hp = (int)(roleVO.roleFightVO.hp / 2f + 0.5f);
            if(roleVO.roleFightVO.nowHp > roleVO.roleFightVO.hp)
            {
                roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
            }
            roleVO.roleFightVO.showHp = roleVO.roleFightVO.nowHp;
            //发送战报
            sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，" + setColorYellow("最大生命") + "降低" + setColorRed("50%"));
            timeHandler();
        }
        public override void startHandler()
        {
        }
        //计时器
        public override void timeHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 10)
            {
                // hpMul compares nowHp with twice hp. With hp 1000 and nowHp 400: 1600 / 2000 =
                // 0.8, so lv is 8 and xx is 120. With nowHp at or below hp, hpMul is at least 0.5,
                // so lv runs 5 to 10 and xx runs 75 to 150 before the cap.
                float hpMul = (roleVO.roleFightVO.hp * 2 - roleVO.roleFightVO.nowHp) / (roleVO.roleFightVO.hp * 2f);
                int lv = (int)(hpMul * 10f);
                if (lv > 0)
                {
                    roleVO.roleFightVO.gtData.xx = lv * 15;
                    if (maxXX < roleVO.roleFightVO.gtData.xx)
                    {
                        roleVO.roleFightVO.gtData.xx = maxXX;
                        //发送战报
                        sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，" + setColorYellow("吸血") + "增加" + setColorRed((int)roleVO.roleFightVO.gtData.xx +"%"));
                    }
                        
                }
                else
                {
                    roleVO.roleFightVO.gtData.xx = 0;
                }

                // Adds the speed of the buff, gt, fb and tf sources and subtracts the debuff
                // speed. gtData.speed already holds -50 here, because initType set it at nowChong
                // 5.
                int speed = roleVO.roleFightVO.bufData.speed - roleVO.roleFightVO.debufData.speed + roleVO.roleFightVO.gtData.speed+ roleVO.roleFightVO.fbData.speed + roleVO.roleFightVO.tfData.speed;
                if (speed < 0)
                {
                    // Integer division drops the remainder: speed -47 gives 47 / 10 = 4, times 15
                    // = 60. Speed -100 gives 150, which is cut to 135.
                    roleVO.roleFightVO.gtData.addSH = (-speed / 10 * 15);

                    if (maxAddHurt < roleVO.roleFightVO.gtData.addSH)
                    {
                        roleVO.roleFightVO.gtData.addSH = maxAddHurt;
                        //发送战报
                        sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，" + setColorYellow("伤害") + "增加" + setColorRed(roleVO.roleFightVO.gtData.addSH +"%"));
                    }
                }
                else
                {
                    roleVO.roleFightVO.gtData.addSH = 0;
                }
            }
        }
    }
}
