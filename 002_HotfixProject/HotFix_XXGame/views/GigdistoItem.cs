/*
 * Holds what one item needs: a role, a build index, two work type numbers, a position and an
 * optional callback, all set through the constructor.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using System;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class GigdistoItem
    {
        public bool isTeam;
        public RoleVO roleVO;
        public GlobalBuildIndex globaBuildIndex;
        public int castWorkChildType;
        public int roleWorkType;
        public int index;
        public Action<GameObject, int> backFunHandler;
        public GigdistoItem(bool _isTeam, RoleVO _RoleVO, GlobalBuildIndex _globaBuildIndex, int _workChildType = -1, int _roleWorkType = 0,int index = 0, Action<GameObject, int> backFunHandler = null)
        {
            this.isTeam = _isTeam;
            this.roleVO = _RoleVO;
            this.globaBuildIndex = _globaBuildIndex;
            this.castWorkChildType = _workChildType;
            this.roleWorkType = _roleWorkType;
            // The index and backFunHandler parameters share the fields' names, so this. is what
            // makes these two assignments reach the fields.
            this.index = index;
            this.backFunHandler = backFunHandler;
        }
    }
}
