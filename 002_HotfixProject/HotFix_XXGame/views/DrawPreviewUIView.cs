/*
 * Fills a grid with DrawPreviewItem entries for a list of ItemVO passed in as view data, and
 * closes when the player clicks a mask. initUI empties the grid and queues each non-null item with
 * the grid as parent. gameUpdate then takes one queued entry per call, dispatches a CREAT_GAME_OBJ
 * event for it and repositions the grid. init must create the queue before initUI runs, since
 * initUI clears and appends to it.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using System.Collections.Generic;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DrawPreviewUIView : MVCSView
    {

        public static string NAME = "DrawPreviewUIView";
        private List<ItemVO> m_data;

        /// <summary>
        /// Pending creations, consumed from the front by gameUpdate; a null entry in m_data never
        /// reaches this list.
        /// </summary>
        private List<CreateItemVO> m_CreateItemVOList;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DrawPreviewUIView>();
        }

        public override void init()
        {
            m_data = data as List<ItemVO>;
            Debug.Log("预览数量----:" + m_data.Count);
            m_CreateItemVOList = new List<CreateItemVO>();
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
            return (int)LAYERSDEEPCONFIG.PLAYER_EQUPIT;
        }

        /// <summary>
        /// The break at cur == 1 caps each call at one creation, so a list of 5 items takes five
        /// calls to fill the grid. The grid is repositioned after each call so the layout follows
        /// every new entry.
        /// </summary>
        protected override void gameUpdate()
        {
            if (m_CreateItemVOList != null && m_CreateItemVOList.Count > 0)
            {
                int cur = 0;
                for (int i = 0; i < m_CreateItemVOList.Count; i++)
                {
                    cur += 1;
                    CreateItemVO creat = m_CreateItemVOList[i];
                    creatItem(creat.parent, creat.goods);
                    if (cur == 1)
                    {
                        break;
                    }
                }
                m_CreateItemVOList.RemoveRange(0, cur);
                objDic["obj_grid"].transform.GetComponent<UIGrid>().Reposition();
            }
        }

        private void onClose(GameObject btn)
        {
            Destroy(gameObject);
        }

        private void initUI()
        {
            if (m_data == null || m_data.Count == 0)
            {
                return;
            }

            if (m_CreateItemVOList.Count != 0)
            {
                m_CreateItemVOList.Clear();
            }

            Transform grid = objDic["obj_grid"].transform;
            NGUITools.DestroyChildren(grid);

            foreach (ItemVO item in m_data)            
            {
                if (item != null)
                {
                    m_CreateItemVOList.Add(new CreateItemVO(grid, item));
                }                
            }
        }

        private void creatItem(Transform parent, ItemVO goodsItemVo, bool reposition = false)
        {
            if (parent != null)
            {
                Debug.Log(string.Format("{0}, {1}", goodsItemVo.type, goodsItemVo.lv));
                
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/draw/DrawPreviewItem", parent, DrawPreviewItem.NAME, goodsItemVo));
                // gameUpdate calls this with reposition left false and runs its own Reposition on
                // the grid afterwards.
                if (reposition)
                    parent.GetComponent<UIGrid>().Reposition();
            }
        }

        private class CreateItemVO
        {
            public Transform parent;
            public ItemVO goods;
            public CreateItemVO(Transform parent, ItemVO goods)
            {
                this.parent = parent;
                this.goods = goods;
            }
        }
    }
}
