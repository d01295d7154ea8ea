/*
 * Gives timer task keys explicit values from 0 to 18, one per kind of timed work, such as download
 * waits, tweens, toasts, map and chat-list movement, and delayed saves or deletes of item and role
 * data.
 */
namespace HotFix_XXGame.unitls.TimerTask
{
    public enum TimerTaskKey
    {
        DownloadWait = 0,
        LotDrawLeftTimeRefresh = 1,
        LotDrawTimer = 2,
        Tween = 3,
        Task100029 = 4,
        WaitLoading = 5,
        Toast = 6,
        MapBtnClose = 7,
        NumChange = 8,
        MapTipChange = 9,
        MapActTipChange = 10,
        MapTap = 11,
        SaveItemData = 12,
        SaveRoleDetailData = 13,
        SaveRoleBriefData = 14,
        DeleteRoleData = 15,
        ChatListMoveLeft = 16,
        ChatListMoveRight = 17,
        EscortTaskRefresh = 18,
    }
}
