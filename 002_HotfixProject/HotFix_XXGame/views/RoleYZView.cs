/*
 * Prepares a role object when the view starts: it stretches the object to 1.88 times its width at
 * the parent origin, caches its SkeletonAnimation and hands the GameObject to the BackFunHandler
 * carried as view data.
 */
using UnityEngine;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using Spine.Unity;
using Spine;

namespace HotFix_XXGame.views
{
    public class RoleYZView : MVCSView, IPool
    {
        public new static string NAME = "RoleYZView";

        private SkeletonAnimation animation;



        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<RoleYZView>();
        }
       
        public override void init()
        {

            this.transform.localScale = new Vector3(1.88f, 1, 1);
            this.transform.localPosition = new Vector3(0, 0, 0);
            animation = GetComponent<SkeletonAnimation>();
            (data as BackFunHandler).action(gameObject);
        
        }

        public override void OnRegister()
        {
           
        }

        public override void OnRemove()
        {
     

        }

        

        public void removeComponent()
        {
      
            UnityEngine.GameObject.Destroy(this);
        }

        public void clear()
        {
            
        }
    }
}
