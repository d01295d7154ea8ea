/*
 * Once per battle, while the holder is alive and its shown HP ratio is at or below 15%, finds the
 * living same-side ally with the highest nowHp/hp ratio above the holder's and swaps ratios. The
 * holder is healed up to the ally's ratio and the ally is hurt down to the holder's old ratio
 * through subHP. num drops only when a swap happens, so a failed check simply retries on the next
 * call.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.services
{

    public class FB28 : GTBase
    {

        /// <summary>
        /// Remaining uses; starts at 1 in the constructor.
        /// </summary>
        private int num;

        public FB28()
        {
            num = 1;
        }

        public override void timeHandler()
        {
            if (this.roleVO.roleFightVO.nowHp <= 0)
            {
                return;
            }

            if (num <= 0)
            {
                return;
            }

            //当我方有角色生命值等于或小于全部生命值的15%时
            float lifeNum = (float)this.roleVO.roleFightVO.showHp / (float)this.roleVO.roleFightVO.hp;
            // The trigger reads showHp, the displayed value, while the ally ratios below read
            // nowHp.
            if (lifeNum > 0.15f)
            {
                return;
            }

            List<HotFix_XXGame.models.vo.RoleVO> roleVOList;
            // Side is picked by POS below 4; the helper returns living roles on that side other
            // than the holder.
            if (this.roleVO.roleFightVO.POS < 4)
            {
                //获取除自身外的可选择角色
                roleVOList = this.fightingRunService.getDonotDeathRoleVOButNotMy(this.fightingRunService.myList, this.roleVO);
            }
            else
            {
                //获取除自身外的可选择角色
                roleVOList = this.fightingRunService.getDonotDeathRoleVOButNotMy(this.fightingRunService.enemyList, this.roleVO);
            }

            // With no other living ally, nothing happens and num is kept.
            int n = roleVOList.Count;
            if (n <= 0)
            {
                return;
            }

            //获取生命值比例最高的友方
            int youFn = -1;
            // Starting from the holder's own ratio means only strictly healthier allies qualify;
            // ties keep the earlier ally, and with none youFn stays -1.
            float lifeNum1 = lifeNum;
            for (int i = 0; i < n; i++)
            {
                float lifeNumi1 = (float)roleVOList[i].roleFightVO.nowHp / (float)roleVOList[i].roleFightVO.hp;
                if (lifeNumi1 > lifeNum1)
                {
                    lifeNum1 = lifeNumi1;
                    youFn = i;
                }
            }

            if (youFn < 0)
            {
                return;
            }

            //交换生命比例
            num--;

            // Example: hp 1000, nowHp 100, ally ratio 0.8 gives 800 + 0.5 - 100 = 700 healed; at
            // least 1, then capped at hp.
            int subHpNum = (int)(this.roleVO.roleFightVO.hp * lifeNum1 + 0.5f - this.roleVO.roleFightVO.nowHp);
            HotFix_XXGame.models.vo.AddHpDataVO addHpDataVO = new HotFix_XXGame.models.vo.AddHpDataVO();
            addHpDataVO.roleVO = this.roleVO;
            addHpDataVO.addNum = subHpNum;
            if (addHpDataVO.addNum < 1)
            {
                addHpDataVO.addNum = 1;
            }
            //赋值生命值
            this.roleVO.roleFightVO.nowHp += addHpDataVO.addNum;
            if (this.roleVO.roleFightVO.nowHp > this.roleVO.roleFightVO.hp)
            {
                this.roleVO.roleFightVO.nowHp = this.roleVO.roleFightVO.hp;
            }

            this.fightingRunService.dispatchEventRun(HotFix_XXGame.globals.GlobalEvent.FIGHT_BUF_ADDHP, addHpDataVO);

            // Ally loss is its nowHp minus round(its hp × holder ratio); e.g. hp 500, nowHp 400,
            // ratio 0.1 gives 350. It is capped at nowHp - 1 so the swap cannot bring the ally to
            // 0.
            int ysSubHpNum = roleVOList[youFn].roleFightVO.nowHp - (int)(roleVOList[youFn].roleFightVO.hp * lifeNum + 0.5f);
            if (ysSubHpNum >= roleVOList[youFn].roleFightVO.nowHp)
            {
                ysSubHpNum = roleVOList[youFn].roleFightVO.nowHp - 1;
            }
            //减伤害buff减免处理
            int sjHurtHpNum = this.fightingRunService.subHP(roleVOList[youFn], ysSubHpNum, this.roleVO);
            // A negative subHP result means the hit became healing, so an add-HP event with
            // ysSubHpNum is shown instead of a damage event.
            if (sjHurtHpNum < 0)
            {
                //被加血了不给予伤害
                HotFix_XXGame.models.vo.AddHpDataVO addHpDataVO1 = new HotFix_XXGame.models.vo.AddHpDataVO();
                addHpDataVO1.roleVO = roleVOList[youFn];
                addHpDataVO1.addNum = ysSubHpNum;
                //直接加来表现伤害
                this.fightingRunService.dispatchEventRun(HotFix_XXGame.globals.GlobalEvent.FIGHT_BUF_ADDHP, addHpDataVO1);
            }
            else
            {
                HotFix_XXGame.models.vo.SubHpDataVO subHpDataVO = new HotFix_XXGame.models.vo.SubHpDataVO();
                subHpDataVO.roleVO = roleVOList[youFn];
                subHpDataVO.subNum = ysSubHpNum;
                subHpDataVO.sjSubNum = sjHurtHpNum;
                this.fightingRunService.dispatchEventRun(HotFix_XXGame.globals.GlobalEvent.FIGHT_DEBUF_SUBHP, subHpDataVO);
            }

            this.isShowFBName = true;
            this.fightingRunService.dispatchEventRun(HotFix_XXGame.globals.GlobalEvent.FIGHT_PALY_FB_EFF, this.roleVO);
            this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，与" + this.atGetName(roleVOList[youFn]) + this.setColorYellow("交换生命比例"));
        }
    }
}
