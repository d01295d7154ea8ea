/*
 * Wraps a UI creation request in the openUI container. It keeps the incoming request and
 * dispatches a new one for ui/other/openUI with OpenUIView, passing the original request as that
 * view's data.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using System.Collections;

namespace HotFix_XXGame.commands
{
    /// <summary>
    /// 弹出UI根节点为openUI
    /// </summary>
    public class CreatOpenUICommand : MVCSCommand
    {
        CreatObjVO creatObjVO;
        public override void execute(GEvent evt)
        {
            creatObjVO = (CreatObjVO)evt.data;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/other/openUI", uiCanvas.transform, OpenUIView.NAME, creatObjVO, true));
        }

        private IEnumerator creatUI()
        {
            yield return null;
            if (creatObjVO != null)
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, creatObjVO);
        }
    }
}
