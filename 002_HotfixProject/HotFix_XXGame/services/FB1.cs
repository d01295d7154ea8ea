/*
 * When an ally dies, finds the highest-level role in the NewRoleModel roster that is neither
 * fighting nor dead and parks it in the shared fightingRunService.maxLvRoleVO, then sets isCreat.
 * timeHandler, polled repeatedly, waits until the dead role's skeleton and its shadow skeleton
 * both reach alpha 0. Only then does it build the replacement's fight data, put it into the dead
 * role's slot in roleList and in myList or enemyList, start its three skill handlers, and dispatch
 * the creation and effect events. firendDeathHandler must run first, and while maxLvRoleVO is
 * non-null every further death is ignored.
 */
namespace HotFix_XXGame.services
{

    /// <summary>
    /// 我方角色死亡后，召唤未出战且未死亡的最高等级角色接替其位置
    /// </summary>
    public class FB1 : GTBase
    {
        /// <summary>
        /// Set when a replacement was found; cleared as soon as the swap runs, so timeHandler
        /// performs it once per accepted death.
        /// </summary>
        private bool isCreat = false;
        /// <summary>
        /// The dead role, kept so timeHandler can watch its fade-out and copy its POS.
        /// </summary>
        private HotFix_XXGame.models.vo.RoleVO fRoleVO;
        /// <summary>
        /// Slot index 0–3 within one side's list; used for CHZ and for the myList or enemyList
        /// write.
        /// </summary>
        private int pos;

        public FB1()
        {

        }

        /// <summary>
        /// Records the dead role and its slot, then scans DDRoles for the candidate with the
        /// highest level.
        /// </summary>
        public override void firendDeathHandler(HotFix_XXGame.models.vo.RoleVO fRoleVO)
        {
            //已经有角色在等待中
            if (this.fightingRunService.maxLvRoleVO != null)
            {
                // A replacement is already pending; this death gets none, because only one pending
                // role is tracked.
                return;
            }


            // The side is taken from the holder's own POS, where below 4 is one side, and the dead
            // role's POS is reduced to 0–3 for the other side; e.g. holder at POS 5 and ally dead
            // at POS 6 gives pos 2.
            if (this.roleVO.roleFightVO.POS < 4)
            {
                pos = fRoleVO.roleFightVO.POS;//哪个位置死亡了
            }
            else
            {
                pos = fRoleVO.roleFightVO.POS - 4;
            }
            this.fRoleVO = fRoleVO;
            // maxLv starts at 0 and the test is strict, so only roles above level 0 qualify, and
            // among equal levels the first one met in DDRoles wins.
            int maxLv = 0;
            HotFix_XXGame.models.NewRoleModel newRoleModel = ILRuntimeMVCS.MVCSBaseData.modelDic[HotFix_XXGame.models.NewRoleModel.NAME] as HotFix_XXGame.models.NewRoleModel;
            foreach (HotFix_XXGame.models.vo.RoleVO rvo in newRoleModel.DDRoles.Values)
            {
                // isDeath == -1 is the not-dead marker this check relies on.
                if (rvo.isFight == false && rvo.isDeath == -1 && maxLv < rvo.lv)
                {
                    maxLv = rvo.lv;
                    this.fightingRunService.maxLvRoleVO = rvo;
                }
            }
            // With no candidate, maxLvRoleVO stays null and isCreat stays false, so timeHandler
            // does nothing.
            if (this.fightingRunService.maxLvRoleVO != null)
            {
                isCreat = true;
            }
        }

        public override void timeHandler()
        {
            //这里应该是等待死亡角色播放完死亡动画才进行赋值
            //死亡动画和阴影都消失后再执行
            if (isCreat
                && fRoleVO.roleFightVO.obj.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A == 0
                && fRoleVO.roleFightVO.obj.GetComponent<HotFix_XXGame.views.NewFightingPlayerView>().yz.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.A == 0)
            {
                // Both alpha tests must be 0, meaning the death animation and shadow have fully
                // faded; clearing isCreat first makes the swap run once.
                isCreat = false;

                // isFight true keeps this role out of later candidate scans, since that loop skips
                // fighting roles.
                this.fightingRunService.maxLvRoleVO.isFight = true;
                this.fightingRunService.maxLvRoleVO.initFightEquip();
                this.fightingRunService.maxLvRoleVO.initBDJN();
                // A new RoleFightVO replaces the role's fight state; the three skill groups are
                // initialised after it exists.
                this.fightingRunService.maxLvRoleVO.roleFightVO = new HotFix_XXGame.models.vo.RoleFightVO(this.fightingRunService.maxLvRoleVO, null);
                //初始化三类技能
                this.fightingRunService.maxLvRoleVO.initNewGT();
                this.fightingRunService.maxLvRoleVO.initNewTF();
                this.fightingRunService.maxLvRoleVO.initNewFB();

                // The replacement takes the dead role's absolute POS; CHZ becomes a new
                // four-element array with only index pos set to 1.
                this.fightingRunService.maxLvRoleVO.roleFightVO.POS = fRoleVO.roleFightVO.POS;
                this.fightingRunService.maxLvRoleVO.roleFightVO.CHZ = new int[4];
                this.fightingRunService.maxLvRoleVO.roleFightVO.CHZ[pos] = 1;
                // nowHp, showHp and the 2, 3, 5 and 8 second HP snapshots all start at full hp, so
                // effects reading those snapshots, such as FB37 and FB39, see no earlier loss.
                this.fightingRunService.maxLvRoleVO.roleFightVO.nowHp = this.fightingRunService.maxLvRoleVO.roleFightVO.hp;
                this.fightingRunService.maxLvRoleVO.roleFightVO.showHp = this.fightingRunService.maxLvRoleVO.roleFightVO.nowHp;
                this.fightingRunService.maxLvRoleVO.roleFightVO.hpFor3Miao = this.fightingRunService.maxLvRoleVO.roleFightVO.nowHp;
                this.fightingRunService.maxLvRoleVO.roleFightVO.hpFor8Miao = this.fightingRunService.maxLvRoleVO.roleFightVO.nowHp;
                this.fightingRunService.maxLvRoleVO.roleFightVO.hpFor5Miao = this.fightingRunService.maxLvRoleVO.roleFightVO.nowHp;
                this.fightingRunService.maxLvRoleVO.roleFightVO.hpFor2Miao = this.fightingRunService.maxLvRoleVO.roleFightVO.nowHp;

                //保存属性到出战列表
                this.fightingRunService.roleList[this.fightingRunService.maxLvRoleVO.roleFightVO.POS] = this.fightingRunService.maxLvRoleVO;
                // roleList is indexed by absolute POS, while myList and enemyList use the 0–3 pos;
                // which side list is written again follows the holder's POS.
                if (this.roleVO.roleFightVO.POS < 4)
                {
                    this.fightingRunService.myList[pos] = this.fightingRunService.maxLvRoleVO;
                }
                else
                {
                    this.fightingRunService.enemyList[pos] = this.fightingRunService.maxLvRoleVO;
                }

                // Skill handlers start only after the role is registered in the lists.
                this.fightingRunService.maxLvRoleVO.roleFightVO.iGTFight.startHandler();
                this.fightingRunService.maxLvRoleVO.roleFightVO.iTFFight.startHandler();
                this.fightingRunService.maxLvRoleVO.roleFightVO.iFBFight.startHandler();

                // Attack cycle is 0.45 + 200 / speed seconds, e.g. speed 100 gives 2.45; the
                // current and shown cooldown restart at 0.
                this.fightingRunService.maxLvRoleVO.roleFightVO.allCDTime = 0.45f + 200f / this.fightingRunService.maxLvRoleVO.roleFightVO.speed;
                this.fightingRunService.maxLvRoleVO.roleFightVO.nowCDTime = 0;
                this.fightingRunService.maxLvRoleVO.roleFightVO.showCDTime = 0;

                // The event carries the POS so the view can be created in that slot; the effect
                // event afterwards is tied to the holder, not the new role.
                this.fightingRunService.dispatchEventRun(HotFix_XXGame.globals.GlobalEvent.FIGHT_ADD_PLATER_CREAT, this.fightingRunService.maxLvRoleVO.roleFightVO.POS);

                this.isShowFBName = true;
                this.fightingRunService.dispatchEventRun(HotFix_XXGame.globals.GlobalEvent.FIGHT_PALY_FB_EFF, this.roleVO);

                this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，召唤出" + this.atGetName(this.fightingRunService.maxLvRoleVO));
            }
        }
    }
}
