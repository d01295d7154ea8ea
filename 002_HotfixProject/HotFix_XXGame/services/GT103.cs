/*
 * Gives the role a timed self-buff. initType sets gtData.acc to 20. timeHandler runs on Unity
 * frame time and counts down an 8-second timer, but only while fygt is false and nowChong is at
 * least 5. When the timer runs out, it adds buf 2 and buf 27, each lasting 3 seconds, to the
 * role's bufList. It then recalculates buff data, dispatches one event to refresh buffs and two to
 * spawn effect objects, resets the timer and posts a combat message.
 */
namespace HotFix_XXGame.services
{
    using HotFix_XXGame;
    using HotFix_XXGame.globals;
    using HotFix_XXGame.models.vo;
    using HotFix_XXGame.views;


    using UnityEngine;
	public class GT103 : GTBase
	{
		/// <summary>
		/// Seconds left until the next trigger. It restarts at 8 after each trigger and stays
		/// frozen while the guards fail.
		/// </summary>
		private float time = 8f;
		override public void initType()
		{
            roleVO.roleFightVO.gtData.acc = 20;
		}

		override public void timeHandler()
		{
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }

            if (nowGT.nowChong >= 5)
            {
                time -= Time.deltaTime;
                if (time <= 0)
                {
                    buf bufAT = configModel.creatNewBuf(2, 0);
                    bufAT.sfRoleVO = roleVO;
                    bufAT.time = 3f;
                    bufAT.isShow = true;
                    roleVO.roleFightVO.bufList.Add(bufAT);

                    buf debufAT = configModel.creatNewBuf(27, 0);
                    debufAT.sfRoleVO = roleVO;
                    debufAT.time = 3f;
                    debufAT.isShow = true;
                    roleVO.roleFightVO.bufList.Add(debufAT);

                    // Recalculates once, after both entries are in bufList, so the
                    // FIGHT_REMOVE_BUF event sees both of them.
                    roleVO.roleFightVO.changeBufAndDebufData();	
                    fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_REMOVE_BUF, roleVO);

                    fightingRunService.dispatchEventRun(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("bd/obj/bd_" +mybdjnList[1].Key+"_"+ mybdjnList[1].showNum, roleVO.roleFightVO.obj.transform, NewBDDefView.NAME, null, true, 1));
                    fightingRunService.dispatchEventRun(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fightingnew/typeobj/gtName", roleVO.roleFightVO.obj.transform, NewGTNameView.NAME, mybdjnList[1], true, 1));

                    time = 8f;

                    sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("功体") + setColorBlue(mybdjnList[1].name) + "，对" + defGetName(roleVO) + "造成" + setColorGreen(bufAT.name) +"，" + setColorGreen(debufAT.name) + setColorYellow("增益效果"));
                }
            }
        }
	}
}
