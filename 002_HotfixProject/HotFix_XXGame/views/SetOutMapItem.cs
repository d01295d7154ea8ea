/*
 * Shows one map tile in the set-out map list. SetOutMapData carries the map id and whether the map
 * is open. updateUI shows the configured name, and shows the button only when the map is open and
 * found in MapConfigDic. Clicking broadcasts SETOUTMAP_SELECT with the id. Every tile's
 * selectHandler turns its highlight on only for a matching id, so one click moves the highlight
 * across all tiles.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class SetOutMapData
    {
        public int mapId;
        public bool isOpen;
    }

    public class SetOutMapItem : MVCSView
    {
        public static string NAME = "SetOutMapItem";

        private SetOutMapData m_data;

        private ConfigModel m_configModel;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<SetOutMapItem>();
        }


        public override void init()
        {
            m_data = data as SetOutMapData;
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            updateUI();
        }


        public override int depth()
        {
            return 30;
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_map"]).onClick = enterHandler;
            addEventListener(GlobalEvent.SETOUTMAP_SELECT, selectHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.SETOUTMAP_SELECT, selectHandler);
        }

        void selectHandler(GEvent evt)
        {
            // A null payload is ignored; otherwise the data must be a boxed int.
            if (evt.data == null)
            {
                return;
            }

            var selectMapId = (int)evt.data;
            objDic["obj_select"].SetActive(selectMapId == m_data.mapId);
        }

        void enterHandler(GameObject btn)
        {
            dispatchEvent(GlobalEvent.SETOUTMAP_SELECT, m_data.mapId);
        }

        void updateUI()
        {
            bool configOk = false;
            // A missing config entry blanks the name and forces the locked state, even when isOpen
            // is true.
            if (m_configModel.MapConfigDic.ContainsKey(m_data.mapId))
            {
                objDic["obj_lab_mapName"].GetComponent<UILabel>().text = m_configModel.MapConfigDic[m_data.mapId].mapName;
                configOk = true;
            }
            else
            {
                objDic["obj_lab_mapName"].GetComponent<UILabel>().text = "";
            }

            // & on two bools evaluates both sides; the result is the same as && here.
            if (m_data.isOpen & configOk)
            {
                objDic["obj_btn_map"].SetActive(true);
                objDic["obj_lock"].SetActive(false);
                
                // Map id 100 gets a fixed text in its obj_test label when open.
                if (100 == m_data.mapId)
                {
                    objDic["obj_test"].GetComponent<UILabel>().text="未完成";
                }
            }
            else
            {
                objDic["obj_btn_map"].SetActive(false);
                objDic["obj_lock"].SetActive(true);
            }
            
            // Map id 100 starts highlighted; other tiles leave obj_select as the prefab set it
            // until a select event arrives.
            if (100 == m_data.mapId)
            {
                objDic["obj_select"].SetActive(100 == m_data.mapId);
            }
        }
    }
}
