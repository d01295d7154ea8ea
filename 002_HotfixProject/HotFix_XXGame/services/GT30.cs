/*
 * Declares an ability type whose initType sets nothing up, so it inherits all other members from
 * GTBase unchanged.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 纳灵童子
    /// </summary>
    public class GT30 : GTBase
    {
        public override void initType()
        {
           
        }
    }
}
