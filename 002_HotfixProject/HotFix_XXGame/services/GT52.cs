/*
 * Overrides initType with an empty body and does not call the GTBase version.
 */
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.services
{
    public class GT52 : GTBase
    {
        public override void initType()
        {
        }
    }
}
