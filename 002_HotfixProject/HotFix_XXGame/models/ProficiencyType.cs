/*
 * Craft skill kinds numbered from 1: 炼器 is 1 and 炼丹 follows as 2.
 */
namespace HotFix_XXGame.models
{
    public enum ProficiencyType
    {
        炼器 = 1,
        炼丹,
    }
}
