/*
 * Sets isTFMZZD on the owning role at init. On each mzHandler call it rolls a chance to put up to
 * two debufs from creatDebuf(5, ...) on the defender.
 */
using System;
using HotFix_XXGame.models.vo;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class TF10 : GTBase
    {
        /// <summary>
        /// 初始化天赋类型
        /// </summary>
        public override void initType()
        {
            roleVO.roleFightVO.isTFMZZD = true;
        }
        /// <summary>
        /// 根据类型处理自己的技能攻击伤害计算
        /// </summary>
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            // Random.Range with int arguments returns 0 to 99, so the roll succeeds with
            // probability _lv * getFTAddData() percent.
            int _num = UnityEngine.Random.Range(0, 100);
            float _lv = 20;
            if (attRoleDataVO.skillVO != null)
            {
                if (attRoleDataVO.skillVO.useType == 2 || attRoleDataVO.skillVO.useType == 6)
                {
                    // Skills with useType 2 or 6 use 12 per unit instead of 20; for example,
                    // getFTAddData() 2 gives a 24 percent chance.
                    _lv = 12;
                }
            }
            if (_num < _lv * roleVO.getFTAddData())
            {
                for (int i = 0; i < 2; i++)
                {
                    // A null debuf is skipped; each non-null one goes into both debuf lists before
                    // changeBufAndDebufData runs.
                    debuf _debufVO = fightingRunService.creatDebuf(5, defRoleDataVO.roleVO, roleVO);
                    if (_debufVO != null)
                    {
                        isShowTFName = true;
                        defRoleDataVO.debufList.Add(_debufVO);
                        defRoleDataVO.roleVO.roleFightVO.debufList.Add(_debufVO);
                        defRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                        sendSetMsg(atGetName(roleVO) + "发动" + setColorYellow("天赋") + setColorBlue(tfName) + ",对" + defGetName(defRoleDataVO.roleVO) + "造成" + setColorRed(_debufVO.name) + setColorYellow("负面效果"));
                    }
                }
            }
        }
    }
}
