/*
 * Declares an ability type whose initType is empty, so it inherits all other members from GTBase
 * unchanged.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 追魂侍
    /// </summary>
    public class GT31 : GTBase
    {
        public override void initType()
        {
            
        }
    }
}
