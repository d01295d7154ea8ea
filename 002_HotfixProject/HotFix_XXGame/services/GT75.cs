/*
 * On mzHandler, unless fygt is set, rolls a 3% chance to set hurtVO.hurtNum to 99999999 when the
 * attacker's level tier is not below the defender's.
 */
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 死神
    /// </summary>
    public class GT75 : GTBase
    {

        /// <summary>
        /// Static, so shared by every GT75 instance: after one kill, all instances skip the roll
        /// while it stays true.
        /// </summary>
        public static bool isKill;

        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (!isKill)
            {
                int jj = getJJ(attRoleDataVO.roleVO);
                int jj2 = getJJ(defRoleDataVO.roleVO);

                if ((jj - jj2) >= 0)
                {
                    if (UnityEngine.Random.Range(0, 100) < 3)
                    {
                        hurtVO.hurtNum = 99999999;
                        isKill = true;
                        getDefbdjnList().Add(mybdjnList[0]);
                        sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，对" + atGetName(defRoleDataVO.roleVO) + "造成" + setColorYellow("致命一击"));
                    }
                }
            }

        }

        /// <summary>
        /// Level tier: roles with roleDataId 1000 or more use mon_lv, others lv; levels 1 to 10
        /// give 0, 11 to 20 give 1, and lv 25 gives 2.
        /// </summary>
        int getJJ(RoleVO _roleVO)
        {

            if (_roleVO.roleDataId >= 1000)
            {
                return (_roleVO.mon_lv - 1) / 10;
            }
            else
            {
                return (_roleVO.lv - 1) / 10;
            }
        }
    }
}
