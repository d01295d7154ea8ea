namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 成就目标类型
    /// </summary>
    public enum TargetType
    {
        /// <summary>
        /// 建筑等级
        /// </summary>
        BuildingLv = 1,
        /// <summary>
        /// 角色等级
        /// </summary>
        RoleLv ,
        /// <summary>
        /// 材料精炼
        /// </summary>
        MaterialRefine,
        /// <summary>
        /// 炼丹
        /// </summary>
        Alchemy,
        /// <summary>
        /// 铸造葫芦、宝伞或符箓
        /// </summary>
        MakeEquip,
        /// <summary>
        /// 收集玉简、功法卡
        /// </summary>
        GtGfCollect,
        /// <summary>
        ///  玉简、功法卡 提升到任意各阶
        /// </summary>
        AnyGtGfLvUp,
        /// <summary>
        ///  玉简、功法卡 提升到具体某阶
        /// </summary>
        SpecificGtLvUp,
        /// <summary>
        ///  委派 
        /// </summary>
        Appoint,
        /// <summary>
        ///  打通卧底塔
        /// </summary>
        Tower,
        /// <summary>
        ///  普通附魔
        /// </summary>
        CommonEnchant,
        /// <summary>
        ///  特殊附魔
        /// </summary>
        SpecialEnchant,
        /// <summary>
        ///  探索地图
        /// </summary>
        ExploreMap,
        /// <summary>
        ///  完成卧底任务
        /// </summary>
        Undercover,
        /// <summary>
        ///  增加炼器/炼丹的熟练度
        /// </summary>
        Proficiency,
        /// <summary>
        ///  完成任务
        /// </summary>
        TaskComplete,
        /// <summary>
        ///  印刻
        /// </summary>
        Imprint,
        /// <summary>
        /// 提升_次功体（日常任务）
        /// </summary>
        SomeGtMax = 40014,
        /// <summary>
        /// 其他
        /// </summary>
        Other = 99
    }
}
