/*
 * Gives the owning role three effects tiered on nowGT.nowChong: initType sets gtData.ft to 30 and
 * logs a 30% announcement. From tier 5, defHandler copies the defending side's hit debuffs onto
 * the attacking role. From tier 10, mzHandler adds extra damage and a heal amount that scale with
 * the number of debuffs. Both handlers do nothing while roleFightVO.fygt is set, and each effect
 * that fires is logged with its mybdjnList entry.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using UnityEngine;
using HotFix_XXGame.services;

namespace HotFix_XXGame.services
{
    public class GT42 : GTBase
    {
        public override void initType()
        {
            roleVO.roleFightVO.gtData.ft = 30;
            sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow()+ mybdjnList[0].name.setColorBlue()+"，增加"+ "30%".setColorGreen()+"反伤".setColorYellow());
        }

        public override void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 5)
            {
                // Counts defRoleDataVO.debufList, the per-hit list, not the role's full list. Each
                // entry passes through configModel.copyDebuf and is then added to both the
                // attacking role's list and the attRoleDataVO hit list, with stats recomputed
                // after each add.
                int num = defRoleDataVO.debufList.Count;
                if (num > 0)
                {
                    for (int i = 0; i < num; i++)
                    {
                        debuf debufVO = configModel.copyDebuf(defRoleDataVO.debufList[i]);
                        attRoleDataVO.roleVO.roleFightVO.debufList.Add(debufVO);
                        attRoleDataVO.debufList.Add(debufVO);
                        attRoleDataVO.roleVO.roleFightVO.changeBufAndDebufData();
                        sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[1].name.setColorBlue() + "，对" + defGetName(attRoleDataVO.roleVO) + "造成" + debufVO.name.setColorRed()+"负面效果".setColorYellow());

                    }
                    // mybdjnList[1] is registered once per trigger, not once per copied debuff.
                    getAtbdjnList().Add(mybdjnList[1]);
                }
            }
        }
        public override void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO)
        {
            if (roleVO.roleFightVO.fygt)
            {
                return;
            }
            if (nowGT.nowChong >= 10)
            {
                int num = defRoleDataVO.debufList.Count;
                // Both amounts are 2% of a role's hp per debuff, rounded to nearest. With hp 5000
                // and 3 debuffs, 5000*0.02*3 = 300, and adding 0.5 truncates to 300. With 0
                // debuffs both amounts are 0, yet the effect still fires and logs.
                int addHp = (int)(defRoleDataVO.roleVO.roleFightVO.hp * 0.02f * num + 0.5f);
                hurtVO.hurtNum += addHp;
                int addXX = (int)(attRoleDataVO.roleVO.roleFightVO.hp * 0.02f * num + 0.5f);
                defRoleDataVO.xxNum += addXX;
                getAtbdjnList().Add(mybdjnList[2]);
                sendSetMsg(atGetName(roleVO) + "发动" + "功体".setColorYellow() + mybdjnList[2].name.setColorBlue() + "，对" + defGetName(defRoleDataVO.roleVO) + "增加" + (addHp+"").setColorRed() + "伤害,回复" + defGetName(roleVO) + (addXX + "").setColorGreen()+"生命");
            }
        }
    }
}
