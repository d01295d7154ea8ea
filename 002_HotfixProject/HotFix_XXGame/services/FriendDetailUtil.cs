/*
 * Pairs a DetailSource with a FriendInfo: the constructor stores both, and the two getter-only
 * properties return them unchanged, with no way to replace either afterwards.
 */
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.services
{
    public class FriendDetailUtil
    {
        private DetailSource _detailSource;
        private FriendInfo _friendInfo;

        public DetailSource DetailSource
        {
            get
            {
                return _detailSource;
            }
        }

        public FriendInfo FriendInfo
        {
            get
            {
                return _friendInfo;
            }
        }

        public FriendDetailUtil(DetailSource detailSource,FriendInfo friendInfo)
        {
            _detailSource = detailSource;
            _friendInfo = friendInfo;
        }
    }
}
