/*
 * Groups four ints, lv, jj, gl and glNum, which the constructor sets together; the fields stay
 * public and writable afterwards.
 */
namespace HotFix_XXGame.models.vo
{
    public class SkillGLVO
    {
        public int lv;
        public int jj;
        public int gl;
        public int glNum;

        public SkillGLVO(int lv, int jj, int gl, int glNum)
        {
            this.lv = lv;
            this.jj = jj;
            this.gl = gl;
            this.glNum = glNum;
        }
    }
}
