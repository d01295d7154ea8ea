// 服务用到的类型与常量（道具类型、地图元素类型、引导 id 等）。
namespace HotFix_XXGame
{
    /// <summary>
    /// 道具类型（ItemVO.type）：功体 1000、功法 1100、法宝 500
    /// </summary>
    public static class ItemTypeId
    {
        public const int ITEM_TYPE_FABAO = 500;
        /// <summary>功体，记入已获得的功体（gtId）</summary>
        public const int ITEM_TYPE_GONGFA = 1000;
        /// <summary>功法，记入已获得的功法（gfId）</summary>
        public const int ITEM_TYPE_TIANFU = 1100;
    }

    /// <summary>
    /// 装备查找：GetEquip 的部位（0 全部、1 武器、2 衣服、3 鞋子、5 勾玉、500 法宝）与装备的道具类型区间
    /// （衣服 231、鞋子 241、勾玉 261：同 EquipDetailUI、ItemTypeToEquipType 与 GetRoleEquipByType 的部位）
    /// </summary>
    public static class ItemUse
    {
        public const int TYPE_NULL = 0;
        public const int TYPE_WEAPON = 1;
        public const int TYPE_CLOTH = 2;
        public const int TYPE_BOOT = 3;
        public const int TYPE_HUIMO = 4;
        public const int TYPE_GJ = 5;
        public const int TYPE_BEGIN_WEAPON = 201;
        public const int TYPE_END_WEAPON = 230;
        public const int TYPE_BEGIN_JADE = 261;
        public const int TYPE_BEGIN_BOOT = 241;
        public const int TYPE_BEGIN_CLOTH = 231;
        public const int TYPE_BEGIN_FABAO = 500;
    }

    /// <summary>
    /// 地图元素类型（GridData.GetElementType、MapItemData.type）
    /// </summary>
    public enum MapItemType
    {
        Monster = 0,
        Resource = 1,
        Npc = 2,
        Transfer = 3,
        Plot = 4,
        ActItem = 5,
        OtherPlayer = 6,
        DungeonBox = 7,
        AdvMapElement = 100,
    }

    /// <summary>
    /// 地图怪物等级（MapMonster.type）
    /// </summary>
    public enum MonsterLevel
    {
        MapMonsterLevel1 = 1, //普通小怪
        MapMonsterLevel2 = 2, //boss
        MapMonsterLevel3 = 3, //精英小怪
        MapMonsterLevel4 = 4, //中型怪
        MapMonsterLevel5 = 5, //大型怪
    }

    /// <summary>
    /// 地图元素状态变化（MapEleVo.ChangeType）：-1 无变化，-2 删除
    /// </summary>
    public enum SwitchMapValue
    {
        Empty = -1,
        DELETE = -2,
    }

    /// <summary>
    /// 事务任务计数
    /// </summary>
    public static class Num_Enum
    {
        public const int num_1 = 1;
    }

    /// <summary>
    /// 建筑（记账的子原因），同 GlobalBuildIndex
    /// </summary>
    public enum BuildType
    {
        BUILD_GJG = 2,
        BUILD_BACKPACK = 10,
    }

    /// <summary>
    /// 弟子生死（RoleVO.isDeath）：-1 存在
    /// </summary>
    public enum STATUS
    {
        STATUS_CUNZAI = -1,
    }

    /// <summary>
    /// 弟子在大殿的工作（RoleVO.workType）：闭关
    /// </summary>
    public enum WORKTYPE
    {
        DD_GONGZUO = 5,
    }

    /// <summary>
    /// 新手引导 id
    /// </summary>
    public enum XSYD_GUID
    {
        地图交互退出按钮 = 41,
        地图初始剧情 = 42,
    }

    /// <summary>
    /// 随机事件的判定方式（AdventureModel.InformAdventureAll）
    /// </summary>
    public static class AdventureCheckType
    {
        /// <summary>使用气运转盘</summary>
        public const int UseLotEffect = 400;
    }
}
