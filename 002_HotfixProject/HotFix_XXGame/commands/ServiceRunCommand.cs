/*
 * Switches on the game's services by setting their run flags, with setup calls placed before some
 * of them. The time service is initialised first. Roles get their OffLineAddExp and OffLineAddTili
 * calls, GetRoleModel may trigger a role refresh, and JLZServices and DrawCardService get their
 * data set up. UserAttributeService is the only service fetched with as and a null check, so its
 * offline calls and run flag are skipped when it is not registered.
 */
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.commands
{
    public class ServiceRunCommand : MVCSCommand
    {
        public override void execute(GEvent evt)
        {
            TimeService timeService = (TimeService)getService(TimeService.NAME);
            // setInitTime runs before isRun is set, so the time service starts from an initialised
            // base.
            timeService.setInitTime();
            timeService.isRun = true;

            // NewRoleService and NewItemService use static IsRun flags, unlike the instance isRun
            // flags of the other services.
            NewRoleService.IsRun = true;
            WealthService wealthService = (WealthService)getService(WealthService.NAME);
            wealthService.isRun = true;

            NewRoleService newRoleService = (NewRoleService)getService(NewRoleService.NAME);
            newRoleService.OffLineAddExp();
            newRoleService.OffLineAddTili();

            NewItemService.IsRun = true;
            GJGService gjgService = (GJGService)getService(GJGService.NAME);
            gjgService.isRun = true;
            YaoyuanService yaoyuanService = (YaoyuanService)getService(YaoyuanService.NAME);
            yaoyuanService.isRun = true;
            AlchemyService aLchemyService = (AlchemyService)getService(AlchemyService.NAME);
            aLchemyService.isRun = true;

            GetRoleModel getRoleModel = (GetRoleModel)getModel(GetRoleModel.NAME);
            GetRoleService getRoleService = (GetRoleService)getService(GetRoleService.NAME);
            // refreshRole(1) runs only when the model's isRefresh flag is set, and before the
            // service's run flag goes on.
            if (getRoleModel.isRefresh)
            {
                getRoleService.refreshRole(1);
            }
            getRoleService.isRun = true;
            CastingService castingService = (CastingService)getService(CastingService.NAME);
            castingService.isRun = true;
            HushanService hushanService = (HushanService)getService(HushanService.NAME);
            hushanService.isRun = true;
            JLZServices jlzService = (JLZServices)getService(JLZServices.NAME);
            jlzService.initdata();
            DaDianService daDianService = (DaDianService)getService(DaDianService.NAME);
            daDianService.isRun = true;

            UserAttributeService userAttributeService = getService(UserAttributeService.NAME) as UserAttributeService;
            if (userAttributeService != null)
            {
                userAttributeService.OffLineAddSs();
                userAttributeService.OffLineAddYjZ();
                userAttributeService.IsRun = true;
            }

            DrawCardService drawCardService = (DrawCardService)getService(DrawCardService.NAME);
            drawCardService.InitGTGFPool();
            drawCardService.isRun = true;
            LiveStreamService liveStreamService = (LiveStreamService)getService(LiveStreamService.NAME);
            liveStreamService.isRun = true;
        }
    }
}
