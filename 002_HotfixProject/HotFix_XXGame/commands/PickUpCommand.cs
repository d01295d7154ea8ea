/*
 * When executed, dispatches CREAT_GAME_OBJ with a CreatObjVO that names the pickup progress prefab
 * path, uses uiCanvas.transform as parent, and tags it with PickUpProgressUIView.NAME.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.views;
using ILRuntimeMVCS;

namespace HotFix_XXGame.commands
{
    /// <summary>
    /// 拾取进度条（采集界面发出 START_PICKUP）
    /// </summary>
    public class PickUpCommand : MVCSCommand
    {
        public override void execute(GEvent evt)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapui/PickUpProgressUI", uiCanvas.transform, PickUpProgressUIView.NAME));
        }
    }
}
