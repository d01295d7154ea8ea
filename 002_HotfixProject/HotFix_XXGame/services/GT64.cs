/*
 * initType sets gtData.speed to 10 and announces a 10% speed increase; it overrides no other hook.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 心光祭空法速增
    /// </summary>
    public class GT64 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.speed = 10;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen("10%") + setColorYellow("速度"));
        }

    }
}
