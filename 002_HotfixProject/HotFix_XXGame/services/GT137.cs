/*
 * Has two independent effects. enemyDebufHandler reacts to a debuff with key 63, 11, 12, 13 or 14:
 * while the owner's bufData.speed is under 40, it gives the owner a buff from id 27 with time 10
 * and addspeed 10. At 5 or more layers, mzHandler makes a hit critical when the hit has no skill
 * or a skill with useType 1, is not already critical and the defender has no debuffs.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{   
    /// <summary>
    /// 文史仙缘
    /// 5层功体效果,敌方增益一回合时给自己加10%速度BUFF
		/// 自身增加暴击时若对方无负面效果立即发动攻击必中暴击
    /// </summary>
    public class GT137 : GTBase
    {
        public override void enemyDebufHandler(debuf _debuf)
        {
            if (roleVO.roleFightVO.fygt) { return; }
            if (_debuf.Key == 63||_debuf.Key==11|| _debuf.Key == 12|| _debuf.Key == 13|| _debuf.Key == 14)
            {
                // Checked before adding: at 35 the buff still applies, and at 40 it does not.
                if (roleVO.roleFightVO.bufData.speed < 40)
                {
                    buf _newBuf = configModel.creatNewBuf(27, 0);
                    _newBuf.sfRoleVO = roleVO;
                    _newBuf.time = 10;
                    _newBuf.addspeed = 10;
                    roleVO.roleFightVO.bufList.Add(_newBuf);
                    roleVO.roleFightVO.changeBufAndDebufData();
                    // Dispatched after the list change and the recompute, with the owner as the
                    // argument.
                    fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_REMOVE_BUF, roleVO);
                    getSsbdjnList().Add(mybdjnList[0]);
                    fightingRunService.dispatchEventRun(GlobalEvent.FIGHT_PALY_GT_BDJN, roleVO);
                    sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue(mybdjnList[0].name) + "，对" + this.defGetName(roleVO) + "造成" + this.setColorGreen(_newBuf.name) + this.setColorYellow("增益效果"));
                }
            }
        }
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt) { return; }
            if (nowGT.nowChong >= 5)
            {
                if (attRoleDataVO.skillVO == null || (attRoleDataVO.skillVO != null && attRoleDataVO.skillVO.useType == 1))
                {
                    // Count 0 means the defender has no debuffs at all, from any source.
                    if (!hurtVO.isBJ&&defRoleDataVO.roleVO.roleFightVO.debufList.Count==0)
                    {
                        fightingRunService.bjHurt(attRoleDataVO.roleVO, defRoleDataVO.roleVO, hurtVO);
                        // bjHurt changes the hurt, and these flags mark both per-hit records as
                        // critical.
                        attRoleDataVO.isBJ = true;
                        defRoleDataVO.isBJ = true;
                        getAtbdjnList().Add(mybdjnList[1]);
                        sendSetMsg(this.atGetName(roleVO) + "发动" + this.setColorYellow("功体") + this.setColorBlue(mybdjnList[1].name) + "，对" + this.defGetName(defRoleDataVO.roleVO) + "造成" + this.setColorYellow("暴击"));
                    }
                }
            }
        }
    }
}
