/*
 * Plain data row for a draw result, holding its type, level, probability, text, effect type, value
 * and description.
 */
namespace HotFix_XXGame.models.vo
{
    public class LotDrawVo
    {
        public int Key;
        public int type;
        public int lv;
        public float probability;
        public string word;
        public int effecttype;
        public float value;
        public string description;
    }
}
