/*
 * Plain data holder with a type code, an id, a count that starts at 1, and a RoleVO; it has no
 * methods.
 */
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{
    public class MenPaiDetailItemData
    {
        public int _type;
        public int _id;
        public int _num = 1;
        public RoleVO _roleVo;
    }

}
