/*
 * Eight directions in counterclockwise order starting from Right 0: Up is 2, Left 4, Down 6.
 */
namespace HotFix_XXGame.views
{
    public enum MapPlayerDirection
    {
        Right = 0,
        RigthUp = 1,
        Up = 2,
        LeftUp = 3,
        Left = 4,
        LeftDown = 5,
        Down = 6,
        RightDown = 7
    }
}
