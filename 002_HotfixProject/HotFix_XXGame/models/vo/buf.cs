/*
 * Buff record that holds table values alongside runtime fields such as the bdjn and RoleVO
 * references, timers, an index and display flags. AnalyzeData derives the resource name res from
 * Key.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
	public class buf:IAnalyzeData
	{
        public int Key;
        /// <summary>
        /// bd and sfRoleVO are references that this class leaves null.
        /// </summary>
        public HotFix_XXGame.models.vo.bdjn bd;
        public float nowTime;
        public float nowTimeMiao;
        public int _ID;
        public int _deID;
        public HotFix_XXGame.models.vo.RoleVO sfRoleVO;
		public int             fbly;
        public string          name;
        public string showName;
        public int lv;
        //可否叠加
        public int isAdd;
        //最大叠加值
        public int addMax;
        //移除时间 小于0原地移除10000500移除
        public int remove;
        public float time;
        //增攻
		public int addgj;
        public int addwf;
        public int addmf;
        public int zl;
        public float hf;
        public int chz;
        public int addspeed;
        public int addsb;
        public int addmz;
        public int xx;
        public int addbj;
        public int ft;
        public int addlj;
        public int addgflj;
        public int gffj;
        public int addhd;

        public int shmy;
        public int addrx;

		public int mydebuf;
        public int notdeath;

        public int ggsf;
        public int sjDebuf;

        public string res;
        public string msg;
        public string pic;
        public bool isPiao;

        public int index;
        public bool isShow;
        public IAnalyzeData          AnalyzeData()
        {
            // For example, Key 12 gives res "b_12". Any res already set is replaced, and the "b_"
            // prefix differs from the "d_" prefix used by debuf.
            res = string.Format("b_{0}", Key);
            return this;
        }

	}
}
