/*
 * Every five seconds of frame time, picks a random command (attack, heal or support) and stores
 * it, with the role's position, in the FightModel fields for the role's side. It then raises the
 * talent-effect event and posts a colored battle message.
 */
using HotFix_XXGame.models;
using System;
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 每5秒随机下达指令辅助
    /// </summary>
    public class TF27 : GTBase
    {
        /// <summary>
        /// 指令名称
        /// </summary>
        private string[] strArr = new string[] { "", "攻击", "治疗", "辅助" };

        /// <summary>
        /// Countdown in seconds; starting at 0 makes the first command fire on the first
        /// timeHandler call.
        /// </summary>
        private float time = 0;

        /// <summary>
        /// 根据类型处理自己战斗计时的功能
        /// </summary>
        public override void timeHandler()
        {
            time -= Time.deltaTime;
            if (time <= 0)
            {
                time = 5;
                // Positions below 4 write the own-side fields, all others the enemy-side fields.
                if (roleVO.roleFightVO.POS < 4)
                {
                    // Integer Random.Range excludes its maximum, so this yields 1 to 3, matching
                    // strArr entries; index 0 is never picked.
                    FightModel.mySrzj = UnityEngine.Random.Range(1, 4);
                    FightModel.mySrzjPos = roleVO.roleFightVO.POS;
                    isShowTFName = true;
                    fightingRunService.dispatchEventRun(globals.GlobalEvent.FIGHT_PALY_TF_EFF, this.roleVO);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("天赋") + setColorBlue(tfName) + ",指令为" + setColorYellow(strArr[FightModel.mySrzj]));
                }
                else
                {
                    FightModel.enemySrzj = UnityEngine.Random.Range(1, 4);
                    FightModel.enemySrzjPos = roleVO.roleFightVO.POS;
                    isShowTFName = true;
                    fightingRunService.dispatchEventRun(globals.GlobalEvent.FIGHT_PALY_TF_EFF, this.roleVO);
                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("天赋") + setColorBlue(tfName) + ",指令为" + setColorYellow(strArr[FightModel.enemySrzj]));
                }
            }
        }
    }
}
