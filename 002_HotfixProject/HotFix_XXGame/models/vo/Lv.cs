/*
 * Grades ranked by value, Default 0 and Fan 1 up to Tian 5, so higher grades compare greater.
 */
namespace HotFix_XXGame.models.vo
{
    public enum Lv
    {
        Tian = 5,
        Di = 4,
        Xuan = 3,
        Huang = 2,
        Fan = 1,
        Default = 0
    }
}
