/*
 * Pairs a live room record with a flag for whether the live is open; the constructor copies both
 * values in unchanged.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// LiveItemData
    /// </summary>
    public class LiveItemData
    {
        public bool hasOpenLive;

        public Xiuxian.Zhangmen.Road.LiveRoomData liveRoomData;
        
        public LiveItemData(bool hasOpenLive,Xiuxian.Zhangmen.Road.LiveRoomData liveRoomData)
        {
            this.hasOpenLive = hasOpenLive;

            this.liveRoomData = liveRoomData;
        }
    }
}
