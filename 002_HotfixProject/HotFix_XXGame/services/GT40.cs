/*
 * Pairs a periodic full block with a counter that grants buffs. timeHandler sets isMYHurt after 8
 * seconds of frame time, and defHandler spends it to zero the next positive hit and clear its
 * isBJ. From nowChong 5, mzHandler adds 4% of the attacker's hp to xxNum on each hit. Both
 * mzHandler and defAddHpHandler advance addHpNum, and from nowChong 10 every sixth count grants
 * buf 23.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using UnityEngine;
using HotFix_XXGame.services;

namespace HotFix_XXGame.services
{
    public class GT40 : GTBase
    {
        /// <summary>
        /// Restarts at 8 only when it sets the block, and stays frozen while a block is waiting, so
        /// blocks are at least 8 seconds apart.
        /// </summary>
        float time = 8;
        bool isMYHurt = false;
        /// <summary>
        /// Shared by mzHandler and defAddHpHandler, so hits and heals both count toward the same
        /// threshold of 6.
        /// </summary>
        int addHpNum = 0;
        public override void timeHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (!isMYHurt)
            {
                time -= Time.deltaTime;
                if (time <= 0f)
                {
                    isMYHurt = true;
                    time = 8f;
                }
            }
        }
        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (isMYHurt && hurtVO.hurtNum > 0)
            {
                hurtVO.hurtNum = 0;
                hurtVO.isBJ = false;
                isMYHurt = false;
                getDefbdjnList().Add(mybdjnList[0]);
                sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[0].name.setColorBlue() + "，" + "免疫伤害".setColorYellow());
            }
        }
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 5)
            {
                // Example: attacker hp 1000 gives (int)(40 + 0.5) = 40, added to xxNum on each
                // hit.
                int addHp = (int)(attRoleDataVO.roleVO.roleFightVO.hp * 0.04f + 0.5f);
                defRoleDataVO.xxNum += addHp;
                addHpNum++;
                getAtbdjnList().Add(mybdjnList[1]);
                if (nowGT.nowChong >= 10)
                {
                    if (addHpNum >= 6)
                    {
                        addHpNum = 0;
                        buf bufVO = configModel.creatNewBuf(23, 0);
                        bufVO.sfRoleVO = roleVO;
                        roleVO.roleFightVO.bufList.Add(bufVO);
                        attRoleDataVO.bufList.Add(bufVO);
                        getAtbdjnList().Add(mybdjnList[2]);
                        sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[1].name.setColorBlue() + "，对" + defGetName(roleVO) + "造成" + bufVO.name.setColorGreen() + "增益效果".setColorYellow());
                    }
                }
            }
        }
        /// <summary>
        /// Returns addNum unchanged, so the heal itself is not altered. It only advances the shared
        /// counter, and it has no fygt check.
        /// </summary>
        public override int defAddHpHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, int addNum)
        {
            addHpNum++;
            if (nowGT.nowChong >= 10)
            {
                if (addHpNum >= 6)
                {
                    addHpNum = 0;
                    buf bufVO = configModel.creatNewBuf(23, 0);
                    bufVO.sfRoleVO = roleVO;
                    // Only this path sets the buf time to 10; the mzHandler path keeps the time
                    // creatNewBuf gave.
                    bufVO.time = 10;
                    roleVO.roleFightVO.bufList.Add(bufVO);
                    defRoleDataVO.bufList.Add(bufVO);
                    getAtbdjnList().Add(mybdjnList[2]);
                    sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[2].name.setColorBlue() + "，对" + defGetName(roleVO) + "造成" + bufVO.name.setColorGreen() + "增益效果".setColorYellow());
                }
            }
            return addNum;
        }
    }
}
