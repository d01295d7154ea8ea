/*
 * Plain field-only classes, each holding one row of a dungeon table: a dungeon, its boxes, box
 * details with min and max bounds, and extra drop entries. Each row is found by its integer Key,
 * and list-like columns are stored as Int32 arrays.
 */
using System;

namespace HotFix_XXGame.models.vo
{
    // 表格类型 Dungeon
    public class DungeonBox
    {
        public int Key;
        public string name;
        public Int32[] detailArr;
    }
    
    // 表格类型 Dungeon
    public class DungeonBoxDetail
    {
        public int Key;
        public int min;
        public int max;
        public Int32[] items;
        public Int32[] gl;
    }
    
    // 表格类型 Dungeon
    public class DungeonExtraDropVO
    {
        public int Key;
        public string monN;
        public int dropItem;
        public Int32[] countArr;
        public Int32[] glArr;
    }
    
    // 表格类型 Dungeon
    public class DungeonVO
    {
        public int Key;
        public string name;
        public int resetCost;
        public Int32[] dropList;
        public Int32[] monList;
    }
}
