/*
 * Role-pick kinds with fixed values: WODI 1, CHUANGONG 2, JLZ 3, LILIAN 4.
 */
namespace HotFix_XXGame.views
{
    public enum PickRoleType
    {
        WODI = 1,
        CHUANGONG = 2,
        JLZ = 3,
        /// <summary>
        /// 历练
        /// </summary>
        LILIAN = 4
    }
}
