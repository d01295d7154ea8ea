/*
 * At init, sets tfData.jiyuan to 3 * getFTAddData(), rounded half up to an int.
 */
namespace HotFix_XXGame.services
{
    public class TF17 : GTBase
    {
        /// <summary>
        /// 初始化天赋类型
        /// </summary>
        public override void initType()
        {
            roleVO.roleFightVO.tfData.jiyuan = (int)(3 * roleVO.getFTAddData() + 0.5f);
        }
    }
}
