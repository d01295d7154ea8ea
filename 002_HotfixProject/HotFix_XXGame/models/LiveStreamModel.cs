/*
 * Holds live-stream activity state: whether a stream is live, the cloud activity's type and id, a
 * countdown's end time and total, and the player's bet numbers. ResetModel clears the activity
 * fields but leaves IsLive and TenDrawCards as they are.
 */
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using System.Collections.Generic;

namespace HotFix_XXGame.models
{
    public class LiveStreamModel : MVCSModel
    {
        public static string NAME = "LiveStreamModel";

        public bool IsLive { get; set; }

        public int CloudActType { get; set; }
        public int CloudActId { get; set; }

        public int CdcEndTime { get; set; }
        public int CdcTotalNumber { get; set; }
        /// <summary>
        /// CD押注列表
        /// </summary>
        public List<int> CdcGuestDetailList = new List<int>();

        public List<ItemVO> TenDrawCards = new List<ItemVO>();

        public void ResetModel()
        {
            CloudActId = 0;
            CloudActType = 0;
            CdcEndTime = 0;
            CdcTotalNumber = 0;
            CdcGuestDetailList.Clear();
        }

        public override void init()
        {
        }

        public void UpdateCdcGuestDetail(int actId, List<int> betNumbers)
        {
            // The field now refers to the caller's list object instead of a copy, so later changes
            // the caller makes to that list show here.
            CdcGuestDetailList = betNumbers;
        }
    }
}
