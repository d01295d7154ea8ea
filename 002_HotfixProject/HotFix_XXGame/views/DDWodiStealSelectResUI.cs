/*
 * Lists the items a role can steal, with one item view per id, and shows the success chance of the
 * selected item. After confirmation it starts the staged progress popup that sends the request.
 * The selection travels as a WODI_TOURES_SELECT event carrying an item id: item views dispatch it
 * on click and mark themselves, and this view stores it in curId and recomputes gl through
 * DDWoDiService. The sure button opens WodiActionConfirmationUIView. Its sure callback,
 * StealZiYuanPress, closes this view and opens WodiActionProcessUIView, which calls WodiCaozuo
 * when its bar finishes.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views.setout;
using ILRuntimeMVCS;
using System.Collections;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Payload passed as data to init: the acting role and the candidate item ids.
    /// </summary>
    public class DDWodiStealSelectResData
    {
        public RoleVO roleVO;
        public int[] resItemid;
    }

    public class DDWodiStealSelectResUI : MVCSView
    {
        public static string NAME = "DDWodiStealSelectResUI";

        DDWoDiService m_wodiService = null;

        DDWodiStealSelectResData stealData;

        public int[] resItemid;

        /// <summary>
        /// Selected item id, or -1 when nothing is selected. OnSureClick does nothing while it is
        /// -1.
        /// </summary>
        public int curId;

        /// <summary>
        /// Success chance returned by the service for curId. It is shown rounded by adding 0.5 and
        /// truncating, so 37.6 becomes 38.
        /// </summary>
        public float gl;

        public override void addComponent(UnityEngine.GameObject obj)
        {
            obj.AddComponent<DDWodiStealSelectResUI>();
        }

        public override void init()
        {
            m_wodiService = getService(DDWoDiService.NAME) as DDWoDiService;

            gl = -1; curId = -1;

            stealData = data as DDWodiStealSelectResData;
            resItemid = stealData.resItemid;

            // Each id is passed as data to a new WodiStealSelectResItem under the grid. Reposition
            // lays the children out once all of them are created.
            for (int i = 0; i < resItemid.Length; i++)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                     new CreatObjVO("ui_4/dadian/piandian/WodiStealSelectResItem", objDic["obj_grid_grade"].transform, WodiStealSelectResItem.NAME, resItemid[i]));
            }
            objDic["obj_grid_grade"].GetComponent<UIGrid>().Reposition();

            // The first item is preselected only when there are two or more. With a single item,
            // curId stays -1 and the label shows 0% until the item is clicked.
            if (resItemid.Length > 1)
            {
                curId = resItemid[0];
            }

            InitUI();

            // The preselection goes out through the shared event after the end of the frame. That
            // lets the item views set their pick marks, and lets SelectHandler recompute gl, the
            // same way a click would.
            DoStartCoroutine(Select());
        }


        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = OnSureClick;
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = OnClose;

            addEventListener(GlobalEvent.WODI_TOURES_SELECT, SelectHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.WODI_TOURES_SELECT, SelectHandler);
        }

        public override int depth()
        {
            return 30;
        }



        IEnumerator Select()
        {
            yield return new WaitForEndOfFrame();
            if (curId != -1)
            {
                dispatchEvent(GlobalEvent.WODI_TOURES_SELECT, curId);
            }
        }

        private void SelectHandler(GEvent gEvent)
        {
            // Every selection, including the delayed preselection, updates curId and redraws the
            // chance label.
            int id = (int)gEvent.data;
            curId = id;
            InitUI();
        }

        private void OnClose(GameObject go)
        {
            GameObject.Destroy(base.gameObject);
        }

        private void OnSureClick(GameObject go)
        {
            if (curId == -1)
            {
                return;
            }


            WodiActionConfirmationData data = new WodiActionConfirmationData();
            // The rounding matches InitUI, so the popup percentage equals the label.
            data.popupDes = "[ffebc6]本次偷取成功概率为[-][ff0000]" + (int)(gl + 0.5) + "%[-][ffebc6],一旦偷取,卧底身份可能会暴露,是否确定偷取？[-]";

            data.sureCB = StealZiYuanPress;

            data.cancelCB = null;

            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                     new CreatObjVO("ui_4/dadian/piandian/WodiActionConfirmationUI", uiCanvas.transform, WodiActionConfirmationUIView.NAME, data));
        }


        public void StealZiYuanPress(object obj)
        {
            // The lambda below reads m_wodiService, stealData and curId through this instance. The
            // C# object stays reachable after its GameObject is destroyed.
            GameObject.Destroy(base.gameObject);

            var requestData = new WodiActionProcessData();
            requestData.sureB = (o) =>
            {
                // Action type 0 is the same value InitUI passes when it asks for the success
                // chance.
                m_wodiService.WodiCaozuo(stealData.roleVO, 0, curId);
            };

            // Four messages, so the process view changes message every 5 / 4 = 1.25 seconds of its
            // 5-second bar.
            requestData.strList.Add("正在绕过守卫……");
            requestData.strList.Add("正在潜入库房……");
            requestData.strList.Add("正在挑选物品……");
            requestData.strList.Add("正在逃离现场……");
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                     new CreatObjVO("ui_4/dadian/piandian/WodiActionProcessUI", uiCanvas.transform, WodiActionProcessUIView.NAME, requestData));
        }


        private void InitUI()
        {
            if (curId != -1)
            {
                gl = m_wodiService.GetStealZiYuanSuccGLByItemId(stealData.roleVO, 0, curId);
                objDic["obj_gl_gt"].GetComponent<UILabel>().text = (int)(gl + 0.5) + "%";

            }
            else
            {
                objDic["obj_gl_gt"].GetComponent<UILabel>().text = 0 + "%";
            }
        }


    }
}
