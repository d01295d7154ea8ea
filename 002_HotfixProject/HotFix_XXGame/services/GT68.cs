/*
 * initType sets gtData.speed to 12 and announces a 12% speed increase; it overrides no other hook.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 门歆影忆灵速上升
    /// </summary>
    public class GT68 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.speed = 12;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("12%") + setColorYellow("速度"));
        }

    }
}
