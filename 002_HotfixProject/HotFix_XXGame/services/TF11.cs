/*
 * On each timeHandler call, sets tfData.addSH to one step per full 20 percent of hp lost, capped
 * at 4.
 */
namespace HotFix_XXGame.services
{
    public class TF11 : GTBase
    {
        private int addHurtNum;

        /// <summary>
        /// 根据类型处理自己的战斗中t的计算
        /// </summary>
        public override void timeHandler()
        {

            float _num = (roleVO.roleFightVO.hp - roleVO.roleFightVO.nowHp) / (float)roleVO.roleFightVO.hp;
            // Example: hp 1000 and nowHp 350 give 0.65, so addSH is 3.
            roleVO.roleFightVO.tfData.addSH = (int)(_num / 0.2f);
            if (roleVO.roleFightVO.tfData.addSH > 4)
            {
                roleVO.roleFightVO.tfData.addSH = 4;
            }
        }
    }
}
