/*
 * Shows an enemy's head icon in the fight UI. init reads the index passed as view data, looks that
 * role up in the fighting service's enemy list and hands it to the head-icon helper.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.views
{
    public class EnemyHeadUIview : MVCSView
    {
        public static string NAME = "EnemyHeadUIview";
        private FightingService fightingService;
        private HPAndJLT hPAndJLT;
        private int ID;//英雄的ID，也就是hero的下标
        private RoleVO roleVO;
        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<EnemyHeadUIview>();
        }

        public override void init()
        {
            fightingService = getService(FightingService.NAME) as FightingService;
            // data must be a boxed int that is a valid index into enemyList, or the cast or the
            // list lookup throws.
            ID = (int)data;
            roleVO = fightingService.enemyList[ID];
            
            chnagespt(roleVO);
        }
        public override int depth()
        {
            return 50;
        }
        public override void OnRegister()
        {
        }
        public void chnagespt(RoleVO m_roleVo)
        {
            ChangeAtlasAndSprite.ChangeHeadIcon(objDic["obj_RoleHead"], m_roleVo);
        }
    }
}
