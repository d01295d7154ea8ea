namespace HotFix_XXGame.globals
{
    public static partial class TipStrConfig
    {
        /// <summary>
        /// 好友界面的说明按钮弹出的文字
        /// </summary>
        public static string FriendSystemTip = "可以搜索道友的编号添加好友，对方同意后成为好友。\n好友可以私聊，加入黑名单的道友无法再向你发送消息。";

        /// <summary>
        /// 乾象塔（单人）的说明
        /// </summary>
        public static string SingleTowerMsg = "每次挑战消耗一张门票，战胜本层守卫即可进入下一层。\n首次通过各层可领取该层奖励。";

        /// <summary>
        /// 乾象塔（多人）的说明
        /// </summary>
        public static string MultiTowerMsg = "每次挑战消耗一张门票，派出的弟子组成队伍挑战守卫。\n按通过的层数排名，首次通过各层可领取该层奖励。";
    }
}
