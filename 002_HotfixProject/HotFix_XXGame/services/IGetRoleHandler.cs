/*
 * UI callbacks for roles: a building level change, a refreshed int-keyed RoleVO map, an acquired
 * role with its money type and amount, and refresh timing as current and total time.
 */
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.services
{
    public interface IGetRoleHandler
    {
        void buildLvupHandler(int lv);
        void refreshHandler(Dictionary<int, RoleVO> roleDic);
        void getRoleHandler(RoleVO roleVO, int moneyType, int money, Dictionary<int, RoleVO> roleDic);
        void nextRefreshTimeHandler(float time, float allTime);

    }
}
