/*
 * Popup that hosts a single CastXpItem built from the CastVO it receives. It closes by destroying
 * itself when its mask or its no-join button is tapped.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class CastXpItemPopUI : MVCSView
    {
        public static string NAME = "CastXpItemPopUI";
        public CastVO _CastVo;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<CastXpItemPopUI>();
        }

        public override void init()
        {
            _CastVo = data as CastVO;

            InitUI();
        }

        public override int depth()
        {
            return 30;
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = OnClose;
            UIEventListener.Get(objDic["obj_btn_noJoin"]).onClick = OnClose;
        }
        public override void OnRemove()
        {

        }

        void OnClose(GameObject btn)
        {
            Destroy(gameObject);
        }

        public void InitUI()
        {
            // Copies the CastVO's item id and count into a CastXpItemData so the child view can
            // read them in its own init. Reposition is then called on the grid to lay out its
            // children.
            CastXpItemData switchDat = new CastXpItemData();
            switchDat.needItemId = _CastVo.xpItemId;
            switchDat.needItemCount = _CastVo.xpItemCount;

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/cast/CastXpItem", objDic["obj_grid"].transform, CastXpItem.NAME, switchDat));
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
        }
    }
}
