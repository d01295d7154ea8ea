using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 历练VO
    /// </summary>
    public class WodiZhiweiVO
    {
        public int Key;
        public int jj;
        public int zhiwei;
        public string zwName;
        public float N_2;//合作一般
        public float N_1;//合作政绩
        public float R_3;//合作重要
        public float R_2;//争斗色厉
        public float R_1;//争斗厉害
        public float SR_3;//斗阵倾向
        public float SR_2;//斗阵角色
        public float SR_1;//斗阵政绩
        public float SSR_3;//PVP角色
        public float SSR_2;//PVP政绩
        public float SSR_1;//PVP官家
        public float SP_3;//太公自留
        public float SP_2;//自留
    }
}
