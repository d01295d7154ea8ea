/*
 * Runs a map transition from the MapLoadData it is given. init gets the map service, clears the
 * debug output, passes the ids to InitMapData, then schedules loadMap with DoInvoke. loadMap may
 * create the map UI and the role pool, and always requests the map main object. A
 * MAP_LOADING_CLOSE event makes the view wait for the end of the frame, send MAP_CHANGED with the
 * same data, and destroy its own GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{

    public class MapLoadData
    {
        public int mapID;
        public int fromID;
        public int lastMapID;
        /// <summary>
        /// Defaults to true, so the map UI and role pool are built unless a caller sets this to
        /// false.
        /// </summary>
        public bool isCreateUI = true;
    }


    public class MapLoadingUIView : MVCSView
    {

        public static string NAME = "MapLoadingUIView";

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapLoadingUIView>();
        }


        private MapLoadData m_data;
        private MapService m_mapService;
        public override void init()
        {
            m_mapService = getService(MapService.NAME) as MapService;
            // The `as` cast yields null for any other payload type, and initData would then throw
            // on m_data.mapID.
            m_data = data as MapLoadData;

            DebugMessage.Instance.OnClear(null);

            initData();

            // Runs after initData, so the map service already holds this map's data when loading
            // begins.
            DoInvoke(loadMap, 0.02f);
        }

        public override void OnRegister()
        {
            addEventListener(GlobalEvent.MAP_LOADING_CLOSE, closeHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.MAP_LOADING_CLOSE, closeHandler);
        }

        public override int depth()
        {
            return 50;
        }

        private void closeHandler(GEvent evt)
        {
            StartCoroutine(closeLoading());
        }

        private void initData()
        {
            m_mapService.InitMapData(m_data.mapID, m_data.fromID, m_data.lastMapID);
        }

        private void loadMap(object obj)
        {
            DebugTest.Print("IEnumerator loadMap");
            MVCSPool.clearPool("ui_4/mainui/mainUI");
            DebugTest.Print("clearPool");

            if (m_data.isCreateUI)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/mapui/mapUI", uiCanvas.transform, MapUIView.NAME, m_data.mapID));
                DebugTest.Print("CreateUI");

                //预加载 role Pool
                float s_time = Time.realtimeSinceStartup;
                (getService(ResPoolService.NAME) as ResPoolService).creatRolePool();
                float f_time = Time.realtimeSinceStartup;
                DebugTest.Print("加载 fight 资源 ---- 耗时:" + (f_time - s_time));
            }

            // Created under the canvas's grandparent rather than the canvas, whether or not the UI
            // was built.
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("map/mapMain", uiCanvas.transform.parent.parent,
                MapMain.NAME, m_data.mapID));
        }

        private IEnumerator closeLoading()
        {
            // MAP_CHANGED is sent and the view destroyed only once the current frame has finished.
            yield return new WaitForEndOfFrame();
            dispatchEvent(GlobalEvent.MAP_CHANGED, m_data);
            Destroy(gameObject);
        }
    }
}
