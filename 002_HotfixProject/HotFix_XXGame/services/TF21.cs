/*
 * At init, sets isRelife on the owning role's roleFightVO and sends a message with tfName.
 */
namespace HotFix_XXGame.services
{
    public class TF21 : GTBase
    {
        /// <summary>
        /// 初始化天赋类型
        /// </summary>
        public override void initType()
        {
            roleVO.roleFightVO.isRelife = true;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("天赋") + setColorBlue(tfName));
        }
    }
}
