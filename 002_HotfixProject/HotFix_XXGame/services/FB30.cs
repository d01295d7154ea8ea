/*
 * Like FB29, stores every hit in subAllHp and later heals it back in five one-second ticks, but
 * the countdown ends only once 10 seconds have passed and no other ally is alive. At that moment
 * it also applies debuff 59 to the holder with a long duration, then moves to the tick phase. Each
 * tick heals addHp, capped at max hp, until num reaches 0.
 */
using UnityEngine;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 十秒后且场上没有其他友方存活时，对自身造成负面效果，
    /// 之后每秒恢复五分之一流失的生命值
    /// </summary>
    public class FB30 : GTBase
    {
        private bool isFB;
        private float time = 10;
        private int num = 5;//聚散几次
        private int subAllHp = 0;//总共生命差
        private int addHp;//每次恢复多少

        public FB30()
        {

        }

        public override void timeHandler()
        {
            if (num <= 0)
            {
                return;
            }

            if (!isFB)
            {
                time -= Time.deltaTime;
                //场上没有其他友方存在时
                if (time <= 0 && this.getMyRandomRoleVONotMy() == null)
                {
                    time = 0;
                    isFB = true;

                    // No stored damage sets num to 0, so no heal ticks follow even though the
                    // debuff is still created.
                    if (subAllHp == 0)
                    {
                        num = 0;
                    }

                    // Example: 1000 stored damage gives 200 per tick; a value under 1 is raised to
                    // 1 and the debuff still follows in the same call.
                    addHp = (int)((float)subAllHp / num + 0.5f);
                    if (addHp < 1)
                    {
                        addHp = 1;
                    }

                    //创建自身debuff
                    HotFix_XXGame.models.vo.debuf de = this.fightingRunService.creatDebuf(59, this.roleVO, this.roleVO);
                    if (de != null)
                    {
                        de.time = 3000;
                        de.isShow = true;
                        this.roleVO.roleFightVO.debufList.Add(de);
                        this.roleVO.roleFightVO.changeBufAndDebufData();
                        this.fightingRunService.dispatchEventRun(HotFix_XXGame.globals.GlobalEvent.FIGHT_CREAT_DEBUF, this.roleVO);
                        this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，对自身造成" + this.setColorRed(de.name) + this.setColorYellow("负面效果"));
                    }
                }
            }
            else
            {
                // Tick phase; leftover time past 1 second carries into the next tick.
                time += Time.deltaTime;
                if (time >= 1)
                {
                    time -= 1;
                    num--;

                    HotFix_XXGame.models.vo.AddHpDataVO addHpDataVO = new HotFix_XXGame.models.vo.AddHpDataVO();
                    addHpDataVO.roleVO = this.roleVO;
                    addHpDataVO.addNum = addHp;
                    //赋值生命值
                    this.roleVO.roleFightVO.nowHp += addHpDataVO.addNum;
                    if (this.roleVO.roleFightVO.nowHp > this.roleVO.roleFightVO.hp)
                    {
                        this.roleVO.roleFightVO.nowHp = this.roleVO.roleFightVO.hp;
                    }

                    this.fightingRunService.dispatchEventRun(HotFix_XXGame.globals.GlobalEvent.FIGHT_BUF_ADDHP, addHpDataVO);
                    this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，造成" + this.setColorGreen("" + addHpDataVO.addNum) + "生命回复");
                }
            }
        }

        public override bool subHpHandler(int hurtNum)
        {
            // Every hit is stored, including those taken during the tick phase.
            this.subAllHp += hurtNum;
            this.isShowFBName = true;
            this.sendSetMsg(this.atGetName(this.roleVO) + "的" + this.setColorYellow("法宝") + this.setColorBlue(this.fbName) + "发动，" + this.setColorYellow("流失生命值被暂存"));
            return false;
        }
    }
}
