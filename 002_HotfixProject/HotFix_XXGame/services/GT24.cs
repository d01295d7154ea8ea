/*
 * At init, sets gtData.wf and mf to 30 and sets isNotAtSkill. From nowChong 5 it also sets
 * gtData.at to 50 and acc and speed to -20. It then scales hp and nowHp by 1.3. From nowChong 8,
 * timeHandler sets gtData.xx to 50 and shows the third entry's effect object while showHp is at or
 * under 30% of hp. isShow limits the report to one per stretch.
 */
using HotFix_XXGame.models.vo;
/// <summary>
/// 功体第24个被动效果
/// </summary>
namespace HotFix_XXGame.services
{
    public class GT24:GTBase
    {
        //是否显示
        private bool isShow;

        public override void initType()
        {
            roleVO.roleFightVO.gtData.wf = 30;
            roleVO.roleFightVO.gtData.mf = 30;
            roleVO.roleFightVO.isNotAtSkill = true;
            //发送战报
            sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("30%") + setColorYellow("生命") + "与" + setColorGreen("30%") + setColorYellow("防御") + "，但" + setColorYellow("无法使用法决"));
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.gtData.at = 50;
                roleVO.roleFightVO.gtData.acc = -20;
                roleVO.roleFightVO.gtData.speed = -20;
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，增加" + setColorGreen("50%") + setColorYellow("攻击") + "，降低" + setColorRed("20%") + setColorYellow("命中") + "与" + setColorRed("20%") + setColorYellow("速度"));
            }
            // Scaling runs after the nowChong branch and does not depend on it. hp 1000 becomes
            // (int)(1300 + 0.5) = 1300, and nowHp is clamped to it before showHp copies it.
            roleVO.roleFightVO.hp = (int)(roleVO.roleFightVO.hp * 1.3f + 0.5f);
            roleVO.roleFightVO.nowHp = (int)(roleVO.roleFightVO.nowHp * 1.3f + 0.5f);
            if (roleVO.roleFightVO.nowHp > roleVO.roleFightVO.hp)
            {
                roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
            }
            roleVO.roleFightVO.showHp = roleVO.roleFightVO.nowHp;
        }
        public override void startHandler()
        {
        }
        //计时器
        public override void timeHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                // fygt clears xx, hides the effect and resets isShow, so the report is sent again
                // the next time the condition holds.
                roleVO.roleFightVO.gtData.xx = 0;
                if (mybdjnList[2].obj != null)
                {
                    mybdjnList[2].obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A = 0;
                }
                isShow = false;
                return;
            }
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 8)
            {
                // Float division: showHp 390 of hp 1300 gives 0.3 and qualifies. Below nowChong 8
                // the method changes nothing after the fygt check.
                if ((float)roleVO.roleFightVO.showHp / roleVO.roleFightVO.hp <= 0.3f)
                {
                    roleVO.roleFightVO.gtData.xx = 50;
                    if (mybdjnList[2].obj != null)
                    {
                        mybdjnList[2].obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A = 1;
                    }
                    //没显示过的话
                    if (!isShow)
                    {
                        //发送战报
                        sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，增加" + setColorGreen("50%") + setColorYellow("吸血"));
                    }
                    // isShow is set on every qualifying call, so the report goes out only on the
                    // first call of each stretch.
                    isShow = true;
                }
                else
                {
                    roleVO.roleFightVO.gtData.xx = 0;
                    if (mybdjnList[2].obj != null)
                    {
                        mybdjnList[2].obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A = 0;
                    }
                    isShow = false;
                }
            }
        }
    }
}
