/*
 * Adds an empty view at drawing depth 100, above the 27, 20 and 11 that the casting views use. It
 * has no init logic and no event handlers.
 */
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class MaskUIView : MVCSView
    {
        public static string NAME = "MaskUIView";

        public override void addComponent(GameObject view)
        {
            view.AddComponent<MaskUIView>();
        }

        public override void init()
        {
            
        }

        public override int depth()
        {
            return 100;
        }
    }
}
