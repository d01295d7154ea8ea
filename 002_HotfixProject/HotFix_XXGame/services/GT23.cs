/// <summary>
/// 功体第23个被动效果
/// </summary>
namespace HotFix_XXGame.services
{
    /// <summary>
    /// isShow records whether the low-life report was already sent during the current stretch at or
    /// under 30%. This way the report is sent once per stretch instead of on every call.
    /// </summary>
    public class GT23:GTBase
    {
        //是否显示
        private bool isShow;

        public override void initType()
        {

            // Both values scale by 1.5 and round half up, then nowHp is clamped to hp and copied
            // to showHp. For example, hp 999 and nowHp 999 both become 1499.
            roleVO.roleFightVO.hp = (int)(roleVO.roleFightVO.hp * 1.5f + 0.5f);
            roleVO.roleFightVO.nowHp = (int)(roleVO.roleFightVO.nowHp * 1.5f + 0.5f);
            if (roleVO.roleFightVO.nowHp > roleVO.roleFightVO.hp)
            {
                roleVO.roleFightVO.nowHp = roleVO.roleFightVO.hp;
            }
            roleVO.roleFightVO.showHp = roleVO.roleFightVO.nowHp;


            roleVO.roleFightVO.gtData.wf = 50;
            roleVO.roleFightVO.gtData.mf = 50;
            // isNotAtSkill is set together with the wf and mf values, with no nowChong gate.
            roleVO.roleFightVO.isNotAtSkill = true;
            //发送战报
            sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("50%") + setColorYellow("生命") + "与" +setColorGreen("50%") + setColorYellow("防御") + "，但" + setColorYellow("无法使用法决"));
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.gtData.at = 80;
                roleVO.roleFightVO.gtData.acc = -20;
                roleVO.roleFightVO.gtData.speed = -20;
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，增加" + setColorGreen("80%") + setColorYellow("攻击") + "，降低" +setColorRed("20%") + setColorYellow("命中") + "与" + setColorRed("20%") + setColorYellow("速度"));
            }
        }
        public override void startHandler()
        {
        }
        //计时器
        public override void timeHandler()
        {
            // While fygt is set, rx and hf are zeroed, the effect's skeleton alpha goes to 0 and
            // isShow resets, so the report can fire again once the effect returns.
            if (roleVO.roleFightVO.fygt)
            {
                roleVO.roleFightVO.gtData.rx = 0;
                roleVO.roleFightVO.gtData.hf = 0;
                if (mybdjnList[2].obj != null)
                {
                    mybdjnList[2].obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A = 0;
                }
                isShow = false;
                return;
            }
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 10)
            {
                // The float cast avoids integer division. showHp 300 with hp 1000 gives 0.3, which
                // qualifies, while 301 does not. Below nowChong 10 this block never runs, and rx
                // and hf keep their previous values.
                if ((float)roleVO.roleFightVO.showHp / roleVO.roleFightVO.hp <= 0.3f)
                {
                    roleVO.roleFightVO.gtData.rx = 30;
                    roleVO.roleFightVO.gtData.hf = 100;
                    if (mybdjnList[2].obj != null)
                    {
                        // Skeleton.A is the Spine skeleton's alpha, so 1 shows the effect object
                        // and 0 hides it. The null check covers an entry with no object.
                        mybdjnList[2].obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A = 1;
                    }
                    //没显示过的话
                    if (!isShow)
                    {
                        //发送战报
                        sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，增加" + setColorGreen("30%")+ setColorYellow("韧性") + "与"+ setColorGreen("100%") + setColorYellow("回复增益"));
                    }
                    isShow = true;
                }
                else
                {
                    roleVO.roleFightVO.gtData.rx = 0;
                    roleVO.roleFightVO.gtData.hf = 0;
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
