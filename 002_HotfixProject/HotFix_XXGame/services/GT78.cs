using UnityEngine;
namespace HotFix_XXGame.services
{
    /// <summary>
    /// 风影灵行
    /// </summary>
    public class GT78 : GTBase
    {
    }
}
