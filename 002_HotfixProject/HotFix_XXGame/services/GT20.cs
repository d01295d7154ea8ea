/*
 * Scales gtData.at with the role's own buff count and, from nowChong 5, sets addBufTime to 3. From
 * nowChong 10, every debufHandler call grants a random new buff. initType is empty, so nothing
 * applies before the first timeHandler call.
 */
using System;
using HotFix_XXGame.models.vo;
using UnityEngine;
/// <summary>
/// 功体第20个被动效果
/// </summary>
namespace HotFix_XXGame.services
{
    public class GT20:GTBase
    {
        //增伤记录
        private int maxAt = 0;

        public override void initType()
        {

        }
        public override void timeHandler()
        {
            if (roleVO.roleFightVO.fygt)
            {
                // This fygt branch zeroes the granted values instead of only returning, so they do
                // not linger while fygt holds.
                roleVO.roleFightVO.gtData.at = 0;
                roleVO.roleFightVO.addBufTime = 0;
                return;
            }
            int bufNum = roleVO.roleFightVO.bufList.Count;
            // 4 buffs give at 40. The report fires only when this beats maxAt, which never
            // shrinks.
            roleVO.roleFightVO.gtData.at = bufNum * 10;
            if (maxAt < roleVO.roleFightVO.gtData.at)
            {
                maxAt = roleVO.roleFightVO.gtData.at;
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[0].name) + "，增加"+setColorGreen(roleVO.roleFightVO.gtData.at+"%")+setColorYellow("攻击"));
            }
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 5)
            {
                roleVO.roleFightVO.addBufTime = 3;
            }
        }

        public override void debufHandler(debuf _debuf)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            //判断人物是否进阶过功体
            if (nowGT.nowChong >= 10)
            {
                // The int overload of Random.Range excludes its max, so bufIndex runs from 1 to
                // 56.
                int bufIndex = UnityEngine.Random.Range(1,57);
                buf _buf = configModel.creatNewBuf(bufIndex, 0);
                _buf.sfRoleVO = roleVO;
                _buf.isShow = true;
                roleVO.roleFightVO.bufList.Add(_buf);
                //发送战报
                sendSetMsg(atGetName(roleVO)+"发动" + setColorYellow("功体") + setColorBlue(mybdjnList[2].name) + "，对" +defGetName(roleVO) + "造成"+setColorGreen(_buf.name) + setColorYellow("增益效果"));
            }
        }
    }
}
