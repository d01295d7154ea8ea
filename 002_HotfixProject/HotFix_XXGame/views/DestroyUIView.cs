/*
 * Registers its own GameObject with DestroyService at init and offers two methods that pass a
 * whole object or a single component to GameObject.Destroy.
 */
using UnityEngine;
namespace HotFix_XXGame.views
{
    public class DestroyUIView : ILRuntimeMVCS.MVCSView
    {
        public static string NAME = "DestroyUIView";
        HotFix_XXGame.services.DestroyService destroyService;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<DestroyUIView>();
        }

        public override void init()
        {
            // The service must already be registered under DestroyService.NAME; otherwise the cast
            // yields null and the register call on the next line throws.
            this.destroyService = getService(services.DestroyService.NAME) as services.DestroyService;
            this.destroyService.register(this.gameObject);
        }

        public void destroyObj(GameObject obj)
        {
            GameObject.Destroy(obj);
        }

        public void destroyComponent(Component comp)
        {
            GameObject.Destroy(comp);
        }

        protected override void gameUpdate()
        {

        }
    }
}
