/*
 * Shows a test object 300 units below the parent origin, scaled 40 by 40 and drawn at sorting
 * order 50. It stays until a REMOVE_TEST_GT event arrives and destroys its GameObject. The
 * listener is added in OnRegister and removed in OnRemove.
 */
using UnityEngine;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{
    public class TestBDView : MVCSView
    {
        public new static string NAME = "TestBDView";
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<TestBDView>();
        }

        public override void init()
        {
            this.transform.localPosition = new Vector3(0, -300);
        
            this.GetComponent<MeshRenderer>().sortingOrder = 50;
         
            this.transform.localScale = new Vector3(40, 40, 1);


        }


        public override void OnRegister()
        {
            addEventListener(GlobalEvent.REMOVE_TEST_GT, removeBDHandler);
        }

        public override void OnRemove()
        {
            // Unhooks the same handler that was added in OnRegister, so a later REMOVE_TEST_GT no
            // longer reaches this view.
            removeEventListener(GlobalEvent.REMOVE_TEST_GT, removeBDHandler);
        }



        /// <summary>
        /// 移除猪
        /// </summary>
        /// <param name="evt"></param>
        private void removeBDHandler(GEvent evt)
        {
            UnityEngine.GameObject.Destroy(gameObject);
            
        }


    }
}
