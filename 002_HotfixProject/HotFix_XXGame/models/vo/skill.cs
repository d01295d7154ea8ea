/*
 * Flat skill record of table parameters with no methods. Five numbered slots group a gl value with
 * buf and debuf values, from gl1/buf1/debuf1 to gl5/buf5/debuf5. Further numbered b/bid and f/fid
 * pairs follow the same naming. skillLv defaults to 1, while every other field starts at its
 * type's default value.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class skill
    {
        /// <summary>
        /// 本场使用次数
        /// </summary>
        public int usenum;
		public int Key;
        public string name;
        /// <summary>
        /// 等级
        /// </summary>
        public int lv;
        public int b1;
        public int bid1;
        public int b2;
        public int bid2;
        public int f1;
        public int fid1;
        public int f2;
        public int fid2;
        public int f3;
        public int fid3;
        public int skillType;
        public int gfType;
        public int hurtType;
        public int useType;
        public int isYD;
        public int radixNum;
        /// <summary>
        /// A float, unlike the int parameters around it, so fractional values are kept.
        /// </summary>
        public float num;
        public int zlMax;
        public int mbsssmz;
        public int zsdqsmz;
        public int jumpNum;
        public int jumpSub;
        public int skillTo;
        public int cd;
        public int mz;
        public int bj;
        public int clipType;
        public int clipNum;
        public float mbgj;
        public float mbfy;
        public float zsgj;
        public float zsfy;
        public float mbgg;
        public int fmsl;
        public int xhsm;
        public int qsNum;
        public int addjl;
        public int jdjl;
        public int lj;
        public int xxgl;
        public int xx;
        public int ljNum;
        public int hpAndHurt;
        public int jlzh;
        public int timeBack;
        public int bjBuf;
        public int ewsh;
        public int cfdj;
        public int subAt;
        public string msg;
        /// <summary>
        /// gl1 through gl5 line up with buf1 through buf5 and debuf1 through debuf5 only by number;
        /// nothing here checks that they match.
        /// </summary>
        public int gl1;
        public int buf1;
        public int debuf1;
        public int gl2;
        public int buf2;
        public int debuf2;
        public int gl3;
        public int buf3;
        public int debuf3;
        public int gl4;
        public int buf4;
        public int debuf4;
        public int gl5;
        public int buf5;
        public int debuf5;

        public int issftx;
        public int studyNum;
        /// <summary>
        /// Starts at 1, while lv starts at 0 unless it is set.
        /// </summary>
        public int skillLv=1;

    }
}
