/*
 * Sets the owner's gtData.xtgflj to 20 at init, and sets xtgfljNum to 2 at 8 or more layers. At 5
 * or more layers, every second jlOverHandler call gives each living role on the owner's own side a
 * new buff from id 70 with the owner as source. At 8 or more layers, dzHandler records and
 * announces the third skill.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using System.Collections.Generic;

namespace HotFix_XXGame.services
{

    /// <summary>
    /// 江东初仙
    /// 4层功体效果：增加20%斗转
    /// 5层额外效果：每两次聚灵结束时，给己方所有存活的战斗角色增加斗转的增益效果。
    /// 8层功体效果：自身斗转从一次改成两次
    /// </summary>
    public class GT143 : GTBase
    {

        /// <summary>
        /// Counts jlOverHandler calls made at 5 or more layers; even counts trigger, so calls 2, 4
        /// and 6 do.
        /// </summary>
        private int num = 0;
        public override void initType()
        {
            roleVO.roleFightVO.gtData.xtgflj=20;
            sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue(mybdjnList[0].name) + "增加" + this.setColorGreen("20%") + this.setColorYellow("斗转"));
            // Layers are read at init only, so a later change does not affect xtgfljNum here.
            if (nowGT.nowChong >= 8)
            {
                roleVO.roleFightVO.xtgfljNum = 2;
            }
        }

        public override void jlOverHandler()
        {
            if (nowGT.nowChong >= 5)
            {
                num++;
                if (num % 2 == 0)
                {
                    List<RoleVO> _mList;
                    // POS below 4 picks myList, which is the owner's own side.
                    if (roleVO.roleFightVO.POS < 4)
                    {
                        _mList = fightingRunService.getDonotDeathRoleVO(fightingRunService.myList);
                    }
                    else
                    {
                        _mList = fightingRunService.getDonotDeathRoleVO(fightingRunService.enemyList);
                    }
                    int _size = _mList.Count;
                    // With no living roles on the side, nothing is recorded or dispatched.
                    if (_size > 0)
                    {
                        // Recorded and dispatched once before the loop, not once for each role.
                        getSsbdjnList().Add(mybdjnList[1]);
                        fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_PALY_GT_BDJN, roleVO);
                        for (int i = 0; i < _size; i++)
                        {
                            // Each role gets its own buff object from creatNewBuf.
                            buf _newBuf = configModel.creatNewBuf(70, 0);
                            _newBuf.sfRoleVO = roleVO;
                            _newBuf.isShow = true;
                            _mList[i].roleFightVO.bufList.Add(_newBuf);
                            _mList[i].roleFightVO.changeBufAndDebufData();
                            fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_REMOVE_BUF, _mList[i]);
                            sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue(mybdjnList[1].name) + "，对" + this.defGetName(_mList[i]) + "造成" + this.setColorGreen(_newBuf.name) + this.setColorYellow("增益效果"));
                        }
                    }
                }
            }
        }

        public override void dzHandler()
        {
            if (nowGT.nowChong >= 8)
            {
                getDefbdjnList().Add(mybdjnList[2]);
                sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue(mybdjnList[2].name) + "增加" + this.setColorGreen("1次") + this.setColorYellow("斗转"));
            }
        }
    }
}
