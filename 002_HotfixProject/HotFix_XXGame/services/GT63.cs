/*
 * initType sets gtData.at to 12 and announces it, reading the value back from gtData so the
 * message matches the stored percent.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 心光祭空法猛攻
    /// </summary>
    public class GT63 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.at = 12;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加" + setColorGreen(roleVO.roleFightVO.gtData.at + "%") + setColorYellow("攻击"));
        }

    }
}
