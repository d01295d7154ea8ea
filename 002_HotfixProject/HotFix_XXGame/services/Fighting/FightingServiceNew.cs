/*
 * Service derived from MVCSService that holds three public RoleVO lists, each created empty.
 */
using System.Collections.Generic;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.services.Fighting
{
    class FightingServiceNew:ILRuntimeMVCS.MVCSService
    {
        public List<RoleVO> roleList = new List<RoleVO>();
        
        /// <summary>
        /// myList and enemyList are separate instances from roleList, so adding to one leaves the
        /// others unchanged.
        /// </summary>
        public List<RoleVO> myList  = new List<RoleVO>();
        public List<RoleVO> enemyList = new List<RoleVO>();
        /// <summary>
        /// This override has no body, so each update does nothing here.
        /// </summary>
        protected override void gameUpdate() {
        }

        private void tt()
        {
            
        }
        
    }
}
