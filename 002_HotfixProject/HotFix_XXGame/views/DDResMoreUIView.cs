/*
 * Shows a list of DDMPResData passed in as data, one DDResMoreItem prefab per entry inside a grid,
 * and destroys itself when the mask is clicked.
 */
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DDResMoreUIView : MVCSView
    {
        public static string NAME = "DDResMoreUIView";

        private List<DDMPResData> m_data;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDResMoreUIView>();
        }


        public override void init()
        {
            m_data = data as List<DDMPResData>;
            initUI();
        }


        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_zsy_bl_mask"]).onClick = onClose;
        }


        public override void OnRemove()
        {
        }


        public override int depth()
        {
            return 36;
        }

        private void onClose(GameObject btn)
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// 展示相关
        /// </summary>
        private void initUI()
        {
            // With no data the method returns early, so any items already in the grid stay as they
            // are.
            if (m_data == null || m_data.Count == 0)
            {
                return;
            }

            Transform gridTran = objDic["obj_grid"].transform;
            // Old items are cleared first so that rebuilding does not add duplicates.
            NGUITools.DestroyChildren(gridTran);
            foreach (DDMPResData data in m_data)
            {
                // Each item is created by dispatching an event with the prefab path, parent grid,
                // item view name and its own data entry.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui/dadian/DDResMoreItem", gridTran, DDMPResItem.NAME, data));
            }

            // Reposition runs once, after a creation event has been dispatched for every entry.
            gridTran.GetComponent<UIGrid>().Reposition();
        }
    }
}
