/*
 * initType sets gtData.sb to 12 and announces a 12% dodge increase; it overrides no other hook.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 幻影神行体闪避
    /// </summary>
    public class GT71 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.sb = 12;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("12%") + setColorYellow("闪避"));
        }


    }
}
