/*
 * Passive technique hooks: timeHandler grants one block of a negative effect every 8 seconds of
 * game time, defHandler adds buf 10 once nowChong reaches 5, and bjHandler turns critical damage
 * into xxNum from nowChong 10. timeHandler and defHandler return at once while fygt is set.
 */
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 金刚护体必中
    /// </summary>
    public class GT2 : GTBase
    {
        /// <summary>
        /// Seconds left before isNotDefOnce is granted again; starts at 8.
        /// </summary>
        float time = 8;

        public override void timeHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            if (!roleVO.roleFightVO.isNotDefOnce)
            {

                // Time.deltaTime is the last frame's duration, so this counts down only while no
                // block is held.
                time -= Time.deltaTime;

                if (time <= 0)
                {
                    roleVO.roleFightVO.isNotDefOnce = true;
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name)+ "，" + setColorYellow("可抵挡一次负面效果"));
                    time = 8;
                    return;
                }
            }
            else {
                // While a block is held the timer stays at 8, so after it is used the full 8
                // seconds must pass again.
                time = 8;
            }

        }

        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {

            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            if (nowGT.nowChong >= 5)
            {
                buf new_buf = this.configModel.creatNewBuf(10, 0);
                new_buf.sfRoleVO = this.roleVO;
                this.roleVO.roleFightVO.bufList.Add(new_buf);
                defRoleDataVO.bufList.Add(new_buf);
                getDefbdjnList().Add(this.mybdjnList[1]);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(this.roleVO) + "造成" + setColorGreen(new_buf.name) + setColorYellow("增益效果"));
            }
        }

        public override void bjHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (nowGT.nowChong >= 10 && hurtVO.isBJ)
            {
                // The critical hit's hurtNum is added to xxNum; a crit of 300 raises xxNum by 300,
                // which the message reports as life recovered.
                defRoleDataVO.xxNum = defRoleDataVO.xxNum + hurtVO.hurtNum;
                getDefbdjnList().Add(mybdjnList[2]);
                sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，造成" + defGetName(this.roleVO) + "造成" + setColorGreen(hurtVO.hurtNum + "" ) + "生命回复");
            }
        }
    }
}
