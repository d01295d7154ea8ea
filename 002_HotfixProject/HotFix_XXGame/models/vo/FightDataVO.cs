/*
 * Extends BaseRoleDataVO with plain public combat fields. Assigning these fields sends no save
 * event, unlike the inherited properties.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class FightDataVO : BaseRoleDataVO
    {
        public int hp;
        public int mp;
        public int at;
        public int atType;
        public int acc;
        public int wf;
        public int mf;
        public int bj;
        public int bjHurt;
        public int sb;
        public int rx;
        public int zx;
        public int xx;
        public int hf;
        public int js;
        public int lj;
        public int fj;
        public int coo;

        /// <summary>
        /// Uses the same helper as getAttrDicBase, and both pass this, so both walk the same
        /// object.
        /// </summary>
        public Dictionary<System.Object, System.Object> getAttrDic()
        {
            return ForeachClass.ForeachClassProperties(this);
        }
    }
}
