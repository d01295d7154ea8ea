/*
 * Data row describing a skill: key, name, level, type codes for skill, gf, hurt and use, and five
 * effect values.
 */
namespace HotFix_XXGame.models.vo
{
    public class skillMsg
    {
        public int Key;
        public string name;
        public int lv;
        public int skillType;
        public int gfType;
        public int hurtType;
        public int useType;
        public int baseEffect1;
        public int baseEffect2;
        public int effect1;
        public int effect2;
        public int effect3;
    }
}
