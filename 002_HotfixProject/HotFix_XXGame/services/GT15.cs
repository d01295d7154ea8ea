/// <summary>
/// 功体第15个被动效果
/// </summary>
namespace HotFix_XXGame.services
{
    /// <summary>
    /// At nowChong 10 or more, atDown and atUp are set to -0.2 and 0.2 once at init. Below 10 they
    /// are left untouched.
    /// </summary>
    public class GT15:GTBase
    {
        //记录最大层数
        private int maxLen = 0;
        public override void initType()
        {
            if (nowGT.nowChong >= 10)
            {
                roleVO.roleFightVO.atDown = -0.2f;
                roleVO.roleFightVO.atUp = 0.2f;
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，" + setColorYellow("攻击下限") + "降低" + setColorRed("20%") + "，" + setColorYellow("攻击上限") + "增加" + setColorGreen("20%"));
            }
        }
        //计时器
        public override void timeHandler()
        {
            // While fygt is set, the method returns without resetting anything, so gtAddBjgl and
            // bjHurt keep their last values.
            if (roleVO.roleFightVO.fygt) {
                return;
            }
            // Both bonuses follow the current debuff count and are recomputed on every call, so
            // they fall again when debuffs go away. For example, 3 debuffs give gtAddBjgl 60 and,
            // at nowChong 5 or more, bjHurt 120.
            int nowLen = roleVO.roleFightVO.debufList.Count;
            roleVO.roleFightVO.gtAddBjgl = nowLen * 20;
            if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.gtData.bjHurt = nowLen * 40;
            }
            // maxLen only grows, so a report is sent only when the count beats every earlier peak.
            // After a peak of 3, dropping to 1 and climbing back to 3 sends nothing.
            if (maxLen < nowLen)
            {
                maxLen = nowLen;
                //发送战报
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，" + setColorYellow("暴击率") + "增加" + setColorGreen(roleVO.roleFightVO.gtAddBjgl+"%"));
                if (nowGT.nowChong >= 5)
                {
                    //发送战报
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，" + setColorYellow("暴击伤害") + "增加" + setColorGreen(roleVO.roleFightVO.gtData.bjHurt+"%"));
                }
            }
        }
    }
}
