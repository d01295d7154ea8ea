/*
 * Holds a player's attribute values as plain ints, filled from a UserAttrib, copied from another
 * UserAttribVo, or left empty by the parameterless constructor.
 */
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.models.vo
{
    public class UserAttribVo
    {
        public int Power;

        public int Prestige;

        public int Eloquence;

        public int Destiny;

        public int MagicConsciousness;

        public int Comprehension;

        public int Speed;

        public int TopRank;

        /// <summary>
        /// Maps each UserAttrib field to its counterpart one at a time; a null userAttrib throws
        /// NullReferenceException.
        /// </summary>
        public UserAttribVo(UserAttrib userAttrib)
        {
            Power = userAttrib.XiuWei;
            Prestige = userAttrib.ShengWang;
            Eloquence = userAttrib.KouCai;
            Destiny = userAttrib.QiYun;
            MagicConsciousness = userAttrib.ShenShi;
            Speed = userAttrib.DunSu;
            TopRank = userAttrib.TopJingJie;
        }

        /// <summary>
        /// Because every field is an int, the copy shares nothing with its source, so later edits
        /// to either object stay separate.
        /// </summary>
        public UserAttribVo(UserAttribVo userAttribVo)
        {
            Power = userAttribVo.Power;
            Prestige = userAttribVo.Prestige;
            Eloquence = userAttribVo.Eloquence;
            Destiny = userAttribVo.Destiny;
            MagicConsciousness = userAttribVo.MagicConsciousness;
            Comprehension = userAttribVo.Comprehension;
            Speed = userAttribVo.Speed;
            TopRank = userAttribVo.TopRank;
        }

        /// <summary>
        /// Leaves every field at 0 for callers that fill them in afterwards.
        /// </summary>
        public UserAttribVo()
        {
        }
    }
}
