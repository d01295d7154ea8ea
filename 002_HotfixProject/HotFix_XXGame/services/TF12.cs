/*
 * At init, stores 3 * getFTAddData() in tfData.ft and sends a message showing that value with a
 * percent sign.
 */
namespace HotFix_XXGame.services
{
    public class TF12 : GTBase
    {
        /// <summary>
        /// 初始化天赋类型
        /// </summary>
        public override void initType()
        {
            roleVO.roleFightVO.tfData.ft = 3 * roleVO.getFTAddData();
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("天赋") + setColorBlue(tfName) + "，" + setColorYellow("反弹") + "增加" + setColorBlue(roleVO.roleFightVO.tfData.ft+"%"));
        }
    }
}
