/*
 * Holds four ints, at_dt, at_qt, zl_dt and zl_qt, which the constructor sets together; the fields
 * stay public and writable afterwards.
 */
namespace HotFix_XXGame.models.vo
{
    public class SkillNumDataVO
    {
        public int at_dt;
        public int at_qt;
        public int zl_dt;
        public int zl_qt;

        public SkillNumDataVO(int at_dt, int at_qt, int zl_dt, int zl_qt)
        {
            this.at_dt = at_dt;
            this.at_qt = at_qt;
            this.zl_dt = zl_dt;
            this.zl_qt = zl_qt;
        }
    }
}
