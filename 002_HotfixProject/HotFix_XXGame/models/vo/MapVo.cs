using System;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 对应xls地图档
    /// </summary>
    public class MapConfig
    {
        /**标识Id */
        public int Key;

        /**名称 */
        public String mapName;

        /**相关地图 */
        public int[] related;

        /**是否能缩放地图 */
        public int canScale;

        /**视野ID（默认值 (5,4,3,2,1)） */
        public int fogId;

        /**扫荡花费 */
        public int ssCost;
        public int canFly;
        public String flyDropPos;
        public int CanTriggerMonster;
        public bool CanTriggerMonster1
        {
            get
            {
                return CanTriggerMonster != 0;
            }
        }
    }

    /// <summary>
    /// 对应xls场景节点档
    /// </summary>
    public class MapItemVo
    {
        /**标识Id */
        public int Key;

        /**场景节点名称 */
        public String name;

        /**默认节点 */
        public String[] startActIds;

        /**出现节点数量上限 */
        public int MaxActCount;

        /**活动上出现的方式，0是普通出现，1是碰一碰 */
        public ActShowType ActShowType;
    }

    /// <summary>
    /// 对应xls活动档
    /// </summary>
    public class MapItemActVo
    {
        public int id;  // 标识id
        public int type;  // 活动类型
        public int actId;  // 关联活动id
        public int actNum;  // 活动碰撞产生个数
        public string word;  // 触发语
        public string condition;  // 展示条件
        public int[] hxs;  // 互斥 活动id
        public String name;//活动名
    }
}
