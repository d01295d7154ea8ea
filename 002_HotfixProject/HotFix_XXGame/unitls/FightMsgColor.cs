/*
 * Wraps battle text in NGUI color markup, where "[RRGGBB]" opens a color and "[-]" closes it.
 */
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.unitls
{
    public class FightMsgColor
    {
        /// <summary>
        /// 根据己方敌方id区分颜色
        /// </summary>
        /// <param name="_roleVO"></param>
        /// <returns></returns>
        public string getName(RoleVO _roleVO)
        {
            string name = "";
            // Role ids under 1000 display name, and all others display mon_name.
            if (_roleVO.roleId < 1000)
            {
                name = _roleVO.name;
            }
            else
            {
                name = _roleVO.mon_name;
            }

            // Positions below 4 get the blue-green tag and the rest get the red one, so roleId
            // 1200 at POS 5 yields "[FD0D39]" + mon_name + "[-]".
            if (_roleVO.roleFightVO.POS < 4)
            {
                name = "[00ECDB]" + name + "[-]";
            }
            else
            {
                name = "[FD0D39]" + name + "[-]";
            }

            return name;
        }

        public string setColorBlue(string str)
        {
            return "[00ECDB]" + str + "[-]";
        }

        public string setColorRed(string str)
        {
            return "[FD0D39]" + str + "[-]";
        }

        public string setColorGreen(string str)
        {
            return "[0DFD3C]" + str + "[-]";
        }

        public string setColorYellow(string str)
        {
            return "[F3E03A]" + str + "[-]";
        }
    }
}
