/*
 * At init, stores 10 * getFTAddData() in tfData.hf and sends a message showing it with a percent
 * sign.
 */
namespace HotFix_XXGame.services
{
    public class TF19 : GTBase
    {
        /// <summary>
        /// 初始化天赋类型
        /// </summary>
        public override void initType()
        {
            roleVO.roleFightVO.tfData.hf = 10 * roleVO.getFTAddData();
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("天赋") + setColorBlue(tfName) + "，" + setColorYellow("回复效果") + "增加" + setColorBlue(roleVO.roleFightVO.tfData.hf + "%"));
        }
    }

}
