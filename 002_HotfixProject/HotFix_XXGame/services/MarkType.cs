/*
 * Mark kinds with explicit values: None 0, Main1 to Main3 as 1 to 3, Affair 4, Sub1 5, Sub3 6.
 */
namespace HotFix_XXGame.services
{
    public enum MarkType
    {
        None = 0,
        Main1 = 1,
        Main2 = 2,
        Main3 = 3,
        Affair = 4,
        Sub1 = 5,
        Sub3 = 6
    }
}
