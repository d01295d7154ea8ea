/*
 * Supplies the key string that other models pass to getModel to fetch ConfigModel.
 */
using ILRuntimeMVCS;

namespace HotFix_XXGame.models {
    public partial class ConfigModel : MVCSModel {
        public static string NAME = "ConfigModel";
    }
}
