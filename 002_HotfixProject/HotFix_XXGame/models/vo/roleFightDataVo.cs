/*
 * Plain combat snapshot for one role, holding ids, levels and names, with six-slot arrays and an
 * AddOrSubData created for each instance.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class RoleFightDataVo
    {
        public int roleID;
        public int hp;//当前hp
        public int lv;//等级
        public int zzhi;
        public int wuqi;
        public int yf;
        public int xzi;
        public int ps;
        public int fb;
        public int tf;
        public int gt;
        public string pcname; //谱次名称
        public string zzhiname;//族职
        public string wuqiname;//武器
        public int[] gfs = new int[6];
        /// <summary>
        /// Six entries that all start at 1, matching the length of gfs; gtlv also starts at 1.
        /// </summary>
        public int[] gflvs = new int[] {1,1,1,1,1,1};
        public int gtlv=1;
        public AddOrSubData addOrSubData = new AddOrSubData();//属性加成和减少  
        public int roletype;
        public int cunrrentroletype;
    }
}
