using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 宿命掌握
    /// </summary>
    public class GT79 : GTBase
    {
    }
}
