/*
 * Pairs a base role data record with a role in one object.
 */
using ILRuntimeMVCS;

using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class RoleLvUpData
    {
        public BaseRoleDataVO baseRoleDataVO;
        public RoleVO role;
    }

 
}
