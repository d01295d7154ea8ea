/*
 * An empty view that only attaches itself to a GameObject and reports a depth of 1.
 */
using ILRuntimeMVCS;
using UnityEngine;
namespace HotFix_XXGame.views
{
    public class DDTianFuDetailUIView : MVCSView
    {
        public static string NAME = "DDTianFuDetailUIView";
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDTianFuDetailUIView>();
        }

        public override void init()
        {
        }

        public override void OnRegister()
        {
        }

        public override void OnRemove()
        {
        }
        public override int depth()
        {
            return 1;
        }
    }
}
