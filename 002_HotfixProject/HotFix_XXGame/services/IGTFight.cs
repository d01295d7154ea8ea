using System.Collections.Generic;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.services
{
    public interface IGTFight
    {

        List<bdjn> getbdjnList();
        List<bdjn> getAtbdjnList();
        List<bdjn> getDefbdjnList();
        List<bdjn> getSsbdjnList();
        bool isShowTFName { get; set; }
        bool isShowFBName { get; set; }
        int fbID { get; set; }

        /// <summary>
        /// 初始化闯关战斗
        /// </summary>
        /// <param name="nowGT"></param>
        /// <param name="mybdjnList"></param>
        /// <param name="roleVO"></param>
        /// <param name="fightingRunService"></param>
        /// <param name="gameModel"></param>
        /// <param name="configModel"></param>
        void initGTFight(gt nowGT, List<bdjn> mybdjnList, RoleVO roleVO, FightingRunService fightingRunService, GameModel gameModel, ConfigModel configModel);
        /// <summary>
        /// 初始化推演战斗
        /// </summary>
        /// <param name="nowGT"></param>
        /// <param name="roleVO"></param>
        /// <param name="fightingRunService"></param>
        /// <param name="gameModel"></param>
        /// <param name="configModel"></param>
        /// <param name="tfName"></param>
        void initTFFight(gt nowGT,  RoleVO roleVO, FightingRunService fightingRunService, GameModel gameModel, ConfigModel configModel ,string tfName);
        /// <summary>
        /// 初始化幅本战斗
        /// </summary>
        /// <param name="roleVO"></param>
        /// <param name="fightingRunService"></param>
        /// <param name="gameModel"></param>
        /// <param name="configModel"></param>
        /// <param name="fbName"></param>
        void initFBFight(RoleVO roleVO, FightingRunService fightingRunService, GameModel gameModel, ConfigModel configModel, string fbName);

        void initType();
        /// <summary>
        /// 战斗开始就有的技能
        /// </summary>
        void startHandler();
        /// <summary>
        /// 防御
        /// </summary>
        /// <param name="attRoleDataVO"></param>
        /// <param name="defRoleDataVO"></param>
        /// <param name="hurtVO"></param>
        void defHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO);

        /// <summary>
        /// 防御击退（对敌方扣气血）
        /// </summary>
        /// <param name="defRoleDataVO"></param>
        void ftHandler(DefRoleDataVO defRoleDataVO);

        void dkDebufHandler();
        /// <summary>
        /// 扣怒气
        /// </summary>
        /// <param name="hurtNum"></param>
        bool subHpHandler(int hurtNum);

        /// <summary>
        /// 进攻
        /// </summary>
        /// <param name="attRoleDataVO"></param>
        void attHandler(AttRoleDataVO attRoleDataVO);

        void jlOverHandler();
        /// <summary>
        /// 见神
        /// </summary>
        /// <param name="defRoleDataVO"></param>
        /// <param name="jsDataVO"></param>
        void jsHandler(DefRoleDataVO defRoleDataVO, JSDataVO jsDataVO);

        /// <summary>
        /// 命中
        /// </summary>
        /// <param name="attRoleDataVO"></param>
        /// <param name="defRoleDataVO"></param>
        /// <param name="hurtVO"></param>
        void mzHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO);

        void hasMZHandler(AttRoleDataVO attRoleDataVO);

        /// <summary>
        /// 攻击结束
        /// </summary>
        void atOverHandler();

        void dzHandler();

        void qsBufHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO);

        void qsDebufHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO);

        void fjHandler(DefRoleDataVO fjDefRoleDataVO);

        void bjHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO);

        void sbHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO);

        void xxHandler(int num);

        /// <summary>
        /// 增加防御者气血
        /// </summary>
        /// <param name="attRoleDataVO"></param>
        /// <param name="defRoleDataVO"></param>
        /// <param name="addNum"></param>
        int defAddHpHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, int addNum);


        int atAddHpHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, int addNum);

        int direnAddHpHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, int addNum);

        void sfDebufHandler(List<debuf> debufs, DefRoleDataVO defRoleDataVO, HurtVO hurtVO);

        void ljHandler(AttRoleDataVO attRoleDataVO);

        void debufHandler(debuf _debuf);

        void enemyDebufHandler(debuf _debuf);

        void deathHandler();
        void duDeathHandler(RoleVO fRoleVO);

        void firendDeathHandler(RoleVO fRoleVO);

        void enemyDeathHandler(RoleVO fRoleVO);

        void killHandler(RoleVO kRoleVO);

        void elDeathHandler(RoleVO atRoleVO);

        void timeHandler();
        /// <summary>
        /// 谈玥副本祭坛技能
        /// </summary>
        void tyFBDefHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, HurtVO hurtVO);

        int tyFBDefAddHpHandler(AttRoleDataVO attRoleDataVO, DefRoleDataVO defRoleDataVO, int addNum);
    }
}
