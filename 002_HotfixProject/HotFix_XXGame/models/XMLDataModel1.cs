/*
 * Defines an MVCS model that, on init, fetches the ConfigModel by its NAME and keeps it.
 */
using HotFix_XXGame;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
    public class XMLDataModel1 : MVCSModel
    {
        public static string NAME = "XMLDataModel1";

        /// <summary>
        /// Set in init and null until then.
        /// </summary>
        private ConfigModel _configModel;

        public override void init()
        {
            _configModel = (ConfigModel)getModel(ConfigModel.NAME);
        }
    }
}
