/*
 * Declares part of an MVCS model class that holds a public static name string.
 */
using ILRuntimeMVCS;
namespace HotFix_XXGame.models
{
    public partial class XMLDataModel : MVCSModel
    {
        public static string NAME = "XMLDataModel";

    }

}
