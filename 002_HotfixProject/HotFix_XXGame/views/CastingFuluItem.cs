/*
 * Adds itself as a view component at drawing depth 11. Its init, OnRegister and OnRemove bodies
 * are empty, so it contributes only its type and depth.
 */
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views{
    public class CastingFuluItem : MVCSView{
        public static string NAME = "CastingFuluItem";

        public override void addComponent(GameObject obj){
            
            obj.AddComponent<CastingFuluItem>();
        }
        public override void init(){
            
        }
 

        public override void OnRegister()
        {
            
        }
 
        public override void OnRemove()
        {
            
        }
        public override int depth() {
            return 11;
        }
 
    }
}
