/*
 * Adds extension methods so a string can be colored inline. Each method forwards to one shared
 * FightMsgColor instance, created when the class is first used, and returns that instance's
 * result.
 */
using HotFix_XXGame.unitls;

namespace HotFix_XXGame
{
    /// <summary>
    /// 战报文字颜色，写成 "功体".setColorYellow() 的形式（Skill_GT37..47 这样调用）
    /// </summary>
    public static class FightMsgColorExtensions
    {
        private static FightMsgColor fightMsgColor = new FightMsgColor();

        public static string setColorBlue(this string str)
        {
            return fightMsgColor.setColorBlue(str);
        }

        public static string setColorRed(this string str)
        {
            return fightMsgColor.setColorRed(str);
        }

        public static string setColorGreen(this string str)
        {
            return fightMsgColor.setColorGreen(str);
        }

        public static string setColorYellow(this string str)
        {
            return fightMsgColor.setColorYellow(str);
        }
    }
}
