using HotFix_XXGame.models.vo;
using System.Collections.Generic;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// 战斗中需要用到的Buf和Debuf数据
    /// </summary>
    public class BufAndDebuf
    {
        /// <summary>
        /// buf数据
        /// </summary>
        public List<buf> _bufList = new List<buf>();
        /// <summary>
        /// debuf数据
        /// </summary>
        public List<debuf> _debufList = new List<debuf>();
    }
}
