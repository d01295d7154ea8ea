/*
 * Plain data holders used as config rows and as results passed between models. They hold no logic
 * beyond field storage. The one exception is castVO's copy constructor. AlchemyNeedVO is the
 * object that AlchemyModel fills when it works out recipe costs.
 */
using HotFix_XXGame.globals;
using LitJson;
using System;
namespace HotFix_XXGame.models.vo
{
    public class FriendSystemVo
    {
        public int id;
        public string name;

        public int status;//状态
        public bool isSend;//这个玩家今天是否赠送过 true 是 false 否
        public bool isGet;//这个玩家今天是否领取过体力 true 是 false 否
    }
    public class MapComfig
    {
        //副本: 对应副本Id（world_Adventure的Id）
        public int mapId;
        public string mapName;
    }


    /// <summary>
    /// 铸造配置表
    /// </summary>
    public class castVO
    {
        /// <summary>装备id</summary>
        public int id;
        /// <summary>装备等级</summary>
        public int dj;
        /// <summary>装备类型</summary>
        public int eType;
        /// <summary>材料</summary>
        public int[] item_id_arr;
        /// <summary>材料个数</summary>
        public int[] item_num_arr;
        /// <summary>输出</summary>
        public int[] item_out_arr;

        public castVO() { }

        /// <summary>
        /// Copies each field across, but the three arrays are reference types. The new object
        /// therefore shares the same arrays with the source, and editing an element through one
        /// object shows up through the other.
        /// </summary>
        public castVO(castVO castVO)
        {
            id = castVO.id;
            dj = castVO.dj;
            eType = castVO.eType;
            item_id_arr = castVO.item_id_arr;
            item_num_arr = castVO.item_num_arr;
            item_out_arr = castVO.item_out_arr;
        }
    }


    


    public class JZHLvupVO
    {
        public int lv;//0-14
        public int rongliang;
        public int[] proIdArr;//数组
        public int[] proNumArr;//数组
        public int rmb;
    }

    /// <summary>
    /// When built by AlchemyModel.getAlchemySubProNum, itemNumArr already holds the per-batch
    /// amount multiplied by num. For example, 3 per batch with num 5 gives 15.
    /// </summary>
    public class AlchemyNeedVO
    {
        public int[] itemIdArr;
        public int[] itemNumArr;
        public int num;
    }

    public class skilllLvUp
    {
        public int lv;
        public int[] exp;
    }

    /// <summary>
    /// The Obsolete attribute makes the compiler warn at any remaining use of this type.
    /// </summary>
    [Obsolete]
    public class TaskProgress
    {
        public int MonsterId { get; set; }

        public int MonsterCount { get; set; }

        public int ItemId { get; set; }

        public int ItemCount { get; set; }
        public int DialogNpcId { get; set; }

        public int DialogNpcComplete { get; set; }
    }

    public class CastingVO
    {
        public int id;
        public int build_lv;
        public int lv;
        public int[] itemIdArr;
        public int[] itemNumArr;
        public int[] item_id;
        public int[] lose_item_id;
        public int type;
    }

    public class DecomposeVO
    {
        public int item_id;
        public int[] itemIdArr;
        public int[] itemNumArr;
    }


    /// <summary>
    /// The jagged arrays hold one inner array per row. The code shown does not fix the meaning of
    /// either index.
    /// </summary>
    public class BuildVO
    {
        public int id;
        public string name;
        public int max_lv;
        public int[][] getItemArr;
        public float[][] getSpeedArr;
        public int[][] capacityArr;
        public int[][] needItemArr;
        public int[][] needNumArr;
        public int[] roleNumArr;
    }




}
