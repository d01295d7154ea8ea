/*
 * Data classes that record one battle turn; they hold no logic. A turn lists attacker entries and
 * defender entries. Each attacker entry carries its role, skill and defender results, and each
 * defender entry carries damage, vampire, rebound and heal numbers along with its buffs and
 * debuffs. Smaller records each carry one role's HP change, rebound or net damage. Most list
 * fields start empty so entries can be added at once, but the turn's three lists and the
 * attacker's defender list start null.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 战斗回合类
    /// </summary>
    public class FightTurnDataVO
    {
        //详细过程
        public List<AttRoleDataVO> attRoleDataVOs;
        public List<AttRoleDataVO> cooRoleDataVOs;
        /// <summary>
        /// Like the two lists above, this one starts null, so the turn's builder has to assign all
        /// three before they are read or appended to.
        /// </summary>
        public List<DefRoleDataVO> turnRoleDataVOs;
    }
    /// <summary>
    /// 攻击方的数据vo
    /// </summary>
    public class AttRoleDataVO
    {
        public RoleVO roleVO;//攻击方的角色类
        public skill skillVO;//攻击方使用的技能
        public bool isBJ;//攻击方已经使用了必杀
        public gt gtVO;
        public Tianfu tfVO;
        public FabaoVO fbVO;
        public bool isGjFd;
        /// <summary>
        /// Unlike the buff lists below, this list starts null and must be assigned before entries
        /// are added.
        /// </summary>
        public List<DefRoleDataVO> defRoleDataVOList;
        public List<buf> bufList = new List<buf>();
        public List<debuf> debufList = new List<debuf>();
        /// <summary>
        /// Defaults to true, so an entry counts as the role's own attack unless it is set to false.
        /// </summary>
        public bool isRoleAtt = true;//角色攻击的还是伙伴
        public bool isDeath;//角色是否死亡
        public RoleVO creatRoleVO;//召唤怪物的角色


    }
    /// <summary>
    /// 防守方的数据vo
    /// </summary>
    public class DefRoleDataVO
    {
        public RoleVO roleVO;
        public RoleVO attRoleVO;//攻击方角色类
        public skill skillVO;//防守方使用的技能
        public bool isXTGFFJ;//是否吸血攻防附加
        public int hurtNum;//防守方受到的伤害
        public int sjHurtNum;//防守方受到的额外的伤害，只有神将盾单独显示
        public float jlzNum;//集力值
        public bool isBJ;//已经发动必杀
        public gt gtVO;
        public Tianfu tfVO;
        public FabaoVO fbVO;

        public int xxNum;//吸血数值
        public int fsNum;//反震伤害值
        public int sjFSNum;//神将反震伤害值
        public int ftNum;//反弹伤害值
        public int sjFTNum;//神将反弹伤害
        public float xlNum;//怨力伤害
        public bdjn sjBDJN;//当前神将盾的数据
        public bdjn atSJBDJN;//攻击方神将盾的数据

        public int addHpNum;//吸血智治减伤前
        public FigthEvent figthEvent;//死亡前的战斗事件

        public List<buf> bufList = new List<buf>();
        public List<debuf> debufList = new List<debuf>();
        public List<JSDataVO> jsDataVOList = new List<JSDataVO>();

        public bool isFJ;
        /// <summary>
        /// A list of defender result groups; it starts empty, as does the flat list below, so both
        /// can take entries without first being created.
        /// </summary>
        public List<List<DefRoleDataVO>> defRoleDataVOList = new List<List<DefRoleDataVO>>();
        public List<DefRoleDataVO> addDefRoleDataVOList = new List<DefRoleDataVO>();


    }

    /// <summary>
    /// 战斗事件数据
    /// </summary>
    public class FigthEvent
    {
        /// <summary>
        /// eData is typed as object, so a reader must cast it to whatever type goes with eventName.
        /// </summary>
        public GlobalEvent eventName;//事件枚举
        public System.Object eData;//事件的数据
    }


    /// <summary>
    /// 增加HP的数据体
    /// </summary>
    public class AddHpDataVO
    {
        public RoleVO roleVO;
        public int addNum;
    }
    /// <summary>
    /// 掉血
    /// </summary>
    public class SubHpDataVO
    {
        public RoleVO roleVO;
        public int subNum;
        public int sjSubNum;
    }

    /// <summary>
    /// 修行数据
    /// </summary>
    public class XXDataVO
    {
        public RoleVO roleVO;
        public int addNum;//增加的值
    }

    /// <summary>
    /// 怨力数据
    /// </summary>
    public class XLDataVO
    {
        public RoleVO roleVO;
        /// <summary>
        /// A float, unlike the int addNum in XXDataVO, to match the float xlNum on DefRoleDataVO.
        /// </summary>
        public float addNum;//增加的值
    }
    /// <summary>
    /// 反震数据
    /// </summary>
    public class FSDataVO
    {
        public RoleVO roleVO;
        public int hurtNum;
        public int sjHurtNum;
    }

    /// <summary>
    /// 净伤数据
    /// </summary>
    public class JSDataVO
    {
        public RoleVO roleVO;
        public int hurtNum;
        public int sjHurtNum;
        public List<buf> bufList = new List<buf>();
        public List<debuf> debufList = new List<debuf>();
        public List<bdjn> bdjnList = new List<bdjn>();
    }

    public class PlayGTDefEff
    {
        public RoleVO roleVO;
        public bdjn _bdjn;
    }
}
