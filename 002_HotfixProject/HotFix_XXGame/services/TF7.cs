/*
 * At init, stores 2 * getFTAddData() in tfData.rx and sends a message showing it followed by a
 * percent sign.
 */
namespace HotFix_XXGame.services
{
    public class TF7 : GTBase
    {
        /// <summary>
        /// 初始化天赋类型
        /// </summary>
        public override void initType()
        {
            roleVO.roleFightVO.tfData.rx = 2 * roleVO.getFTAddData();
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("天赋") + setColorBlue(tfName) + "，" + setColorYellow("韧性") + "增加" + setColorBlue(roleVO.roleFightVO.tfData.rx + "%"));
        }
    }
}
