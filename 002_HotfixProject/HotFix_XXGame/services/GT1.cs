/*
 * Passive technique hooks for a role: initType sets isNotDefbufAndBj at setup, defHandler grants
 * buf 7 to the role once nowChong reaches 5, and subHpHandler returns true for incoming damage on
 * a 20% chance from nowChong 10. Both handlers return at once while fygt is set, and mybdjnList
 * must hold entries at indices 0 to 2.
 */
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 极柔练体
    /// </summary>
    public class GT1 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.isNotDefbufAndBj = true;
            sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name));
        }

        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {

            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            if (nowGT.nowChong >= 5)
            {
                buf new_buf = this.configModel.creatNewBuf(7, 0);
                new_buf.sfRoleVO = this.roleVO;
                // The buf goes into both the role's bufList and the defender data's bufList, and
                // changeBufAndDebufData then recomputes the role's stats with it.
                this.roleVO.roleFightVO.bufList.Add(new_buf);
                defRoleDataVO.bufList.Add(new_buf);
                this.roleVO.roleFightVO.changeBufAndDebufData();
                getDefbdjnList().Add(this.mybdjnList[1]);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(this.roleVO) + "造成" + setColorGreen(new_buf.name) + setColorYellow("增益效果"));
            }
        }

        public override bool subHpHandler(int hurtNum)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return false;
            }

            if (nowGT.nowChong >= 10)
            {
                // Random.Range with ints excludes the upper bound, so num is 0 to 99 and values 0
                // to 19 give exactly 20%.
                int num = Random.Range(0, 100);
                if (num < 20)
                {
                    getDefbdjnList().Add(this.mybdjnList[2]);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，" + setColorYellow("将伤害转为治疗"));
                    return true;
                }else
                    return false;
            }
            else
                return false;
        }

    }
}
