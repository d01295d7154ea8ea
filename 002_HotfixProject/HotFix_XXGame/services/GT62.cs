/*
 * initType sets GTCFZ to 1000 and announces the technique; it overrides no other hook.
 */
using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 御剑冥土 双目改领（战魔定制倍专属功体一开始自身领悟度上升10%至上限）
    /// </summary>
    public class GT62 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.GTCFZ = 1000;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name));
        }

    }
}
