/*
 * A large flat record of mostly int parameters plus a few runtime references, with AnalyzeData as
 * its only logic. AnalyzeData checks the seven show flags from showone to showseven in order. It
 * stores the position of the first positive flag in showNum; if none is positive, showNum keeps
 * whatever it held, which is 0 on a new instance. All other members are kept exactly as given.
 * roleVO, tqskill and obj are reference fields that nothing in this class assigns, so they stay
 * null unless set from outside.
 */
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
namespace HotFix_XXGame.models.vo
{
    public class bdjn :IAnalyzeData
    {
        /// <summary>
        /// nowTime, isfirst, isRun and cfcs have no initial values, and this class's own code never
        /// reads or writes them.
        /// </summary>
        public float nowTime;
        /// <summary>
        /// RoleVO reference that this class leaves null.
        /// </summary>
        public RoleVO roleVO;
        public int isfirst;
        public bool isRun;
        /// <summary>
        /// Starts at 1 rather than 0, so an instance that never assigns bei still holds 1.
        /// </summary>
        public float bei = 1;
        public int cfcs;
        /// <summary>
        /// skill type from this namespace, written fully qualified; it is null unless assigned.
        /// </summary>
        public HotFix_XXGame.models.vo.skill tqskill;
        /// <summary>
        /// 1是时间 2是运行
        /// </summary>
        public int timeorrun;
        public int Key;
        public string name;
        public string showName;
        public int type;
        public int showType;
        /// <summary>
        /// 1是人
        /// </summary>
        public int runType;
        public int mzcs;
        public int runRandom;
        /// <summary>
        /// A float, unlike most parameters here, so fractional values are kept as loaded.
        /// </summary>
        public float time;
        public int hpDY;
        public int jlsj;
        public int bdadd;
        public int maxBDadd;
        /// <summary>
        /// 给自己的
        /// </summary>
        public int buf;
        /// <summary>
        /// 给对面的
        /// </summary>
        public int debuf;
        public int toDW;
        public int onePlayer;
        //层数
        public int ceng;
        public int useJY;
        public int useDWJY;
        public int pptgj;
        public int hurtToZL;
        public int shToZL;
        public int hurtMove;
        public int qsDebuf;
        public int qsbuf;
        public int fj;
        public int fjNum;
        public int addSH;
        public int addMaxSH;
        public int jqgj;
        public int smjd_xx;
        public int jlsj_shz;
        public int getBuf;
        public int addHP;
        public int addAllHP;
        public int drzxl;
        public int drzxl_addSpeed;
        public int noDeath;
        public int mbjNum;
        public int fdgj;
        public int dypg;
        public int clearDu;
        public int ftDebuf;
        public int zdzy;
        public int zdzy_num;
        public int touGJ;
        public int touSpeed;
        public int touBuf;
        public int touGF;
        public int randomZL;
        public int toDebuf;
        public int debufTime;
        public int coypGF;
        public int randomGF;
        public int addDYjlz;
        public int addjlz;
        public int subDRjlz;
        public int sddenemyhurt;
        public int yj;
        public int yjHurt;
        public int yjMax;
        public int yjDebuf;
        public int yjAddHurt;
        public int qsfmxg;
        public int noBuf;
        public int noDebuf;
        public int noBj;
        public int addRx;
        public int addKb;
        public int hurtJm;
        public int noZL;
        public int bfdw;
        public int zhmb;
        public int fyjs;
        public int noGJGF;
        public int myzd;
        public int mysh;
        public int noJJ;
        public int noHD;
        public int noBT;
        public int noCF;
        public int zssh;
        public int addLJ;
        public int gftg;
        public int xmAdd;
        public int addBJ;
        public int addSpeed;
        public int bufaddSpeed;
        public int addBJL;
        public int addGJSX;
        public int addxtgj;
        public int addGJ;
        public int bufTime;
        public int addMaxHP;
        public int addWF;
        public int addMF;
        public int addHFXG;
        public int addXX;
        public int addSB;
        public int addJS;
        public int subGJXX;
        public int subSMSX;
        public int subSpeed;
        public int sjks;
        public int jzgj;
        public int ewshjs;
        public int subMZ;
        public int mytg;
        public int mywg;
        public int fzsh;
        public int buffAddGJ;
        public int addbufftime;
        public int duHurt;
        public int lbsx;
        public int maxHPHurt;
        public int addFBWL;
        public int subGJ;
        public int bsCF;
        public int addJian;
        public int bMZ;
        public int blj;
        public int noGF;
        public int ft;
        public int cdzb;
        public int addSDHurt;
        public int dqHPHurt;
        public int rx0;
        public int mjgf;
        public int flTime;
        public int addbuff;
        public int ssbl;
        public int qsws;
        public int dslh;
        /// <summary>
        /// The only string parameter in this long run of ints; it is stored as given.
        /// </summary>
        public string msg;
        public int dm;
        public int qsha;
        public int addchz;
        public int jlandhp;
        public int yyzb;
        public int chaoqi;
        public int chaosheng;
        public int gsxm1;
        public int notUse;
        public int gsxm2;
        public int aoechangedt;
        public int ddzmyjaddHP;
        public int khj;
        public int xmpt;
        public int txrh;
        public int lqzy;
        public int eachaTtack;
        public int hpmorethan;
        public int zyj;
        public int dncgjbbj;
        public int dkfngj;
        public int jqsjks;
        public int sfcf;
        public int gjcfdypg;
        public int jsz;
        public int lzys;
        public int seyd;
        public int cd;
        public int rd;
        public int canfly;
        public int syyj;
        public int lxda;
        public int dxmx;
        public int jlws;
        public int hsbr;
        public int lyrs;
        public int bmmt;
        public int adddebuftime;
        public int slth;
        public int fsxq;
        public int wkss;
        public int wjly;
        public int dyj;
        public int dej;
        public int dsj;
        public int jazh;
        public int rl;
        public int jjl;
        public int dcm;
        public int qzzh;
        public int jm;
        public int lyb;
        public int xsx;
        public int addGDWF;
        public int addGDMF;
        public int mybd;
        public int myfz;
        public int ybzt;
        public int cdzt;
        public int aoerunRandom;
        public int isalone;
        public int dl;
        public int sblkcs;
        public int qsyzdebuf;
        public int qxjl;
        public int sjsubSpeed;
        public int sjsubhf;
        public int ydzb;
        public int hzl;
        public int tzl;
        public int ty;
        public int zsbmz;
        public int msl;
        public int mmz;
        public int mwlzt;
        public int mjh;
        public int mxg;
        public int mgx;
        public int dyhfhp;
        public int fcdz;
        public int tjaddBJL;
        public int tjaddBJ;
        public int mcmd;
        public int msy;
        public int mjx;
        public int myjrd;
        public int myzm;
        public int mydh;
        public int mxszg;
        public int mwj;
        public int DYlast;
        public int XYlast;
        public int showone;
        public int showtow;
        public int showthree;
        public int showfour;
        public int showfive;
        public int showsix;
        public int showseven;
        /// <summary>
        /// Derived rather than loaded: AnalyzeData sets 1 for showone through 7 for showseven.
        /// </summary>
        public int showNum;

        /// <summary>
        /// Unity GameObject reference; this class neither creates nor destroys it.
        /// </summary>
        public GameObject obj;
        
        /// <summary>
        /// Returns this as IAnalyzeData. A repeat call recomputes showNum from the current flags,
        /// but it can never set showNum back to 0 because no branch assigns 0.
        /// </summary>
        public IAnalyzeData AnalyzeData()
        {

            // Because of the else-if order, the lowest-numbered positive flag wins. With showtow =
            // 3 and showfive = 1, showNum becomes 2 and showfive is ignored. Flags that are zero
            // or negative are skipped.
            if (showone > 0)
            {
                showNum = 1;
            }
            else if (showtow > 0)
            {
                showNum = 2;
            }
            else if (showthree > 0)
            {
                showNum = 3;
            }
            else if (showfour > 0)
            {
                showNum = 4;
            }
            else if (showfive > 0)
            {
                showNum = 5;
            }
            else if (showsix > 0)
            {
                showNum = 6;
            }
            else if (showseven > 0)
            {
                // Last branch: if showone through showseven are all zero or negative, nothing is
                // assigned.
                showNum = 7;
            }
            return this;
        }
    }
}
