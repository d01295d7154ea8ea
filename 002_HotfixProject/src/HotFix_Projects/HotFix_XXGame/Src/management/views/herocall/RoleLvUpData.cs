using ILRuntimeMVCS;

using UnityEngine;
using HotFix_XXGame.cfgdatas;
using HotFix_XXGame.events;
using HotFix_XXGame.controllers;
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
