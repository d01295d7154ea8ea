/*
 * Holds friend and blacklist limits plus today's operation count as plain state with no checks of
 * its own.
 */
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;

namespace HotFix_XXGame.models
{
	public class FriendModel:MVCSModel
    {
        public static string NAME = "FriendModel";

        public int FriendMaxCount = 40; //好友：40
        public int BlackListMaxCount = 100;//黑名单：100
        /// <summary>
        /// Getter-only and always 20, unlike the writable limit fields above.
        /// </summary>
        public int FriendPointDayMax { get { return 20; } }//每天添加好友的数量：20
        public int FriendPointMax { get { return 40; } }//好友和黑名单总量40

        /// <summary>
        /// Starts at 0; nothing here compares it with FriendPointDayMax.
        /// </summary>
        public int FriendPointDay { get; set; }//今天已进行的操作
    }
}
