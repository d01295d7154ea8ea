/*
 * Draws one equipped skill as a draggable icon in a numbered slot and keeps the role's skillArr
 * matching it. The slot is the parent transform, and the last character of its name picks the
 * array entry. A click empties that entry. A drop on another slot, or on another item, swaps the
 * two entries and the two icons' parents. Each change calls DetailChange on the role and
 * dispatches DD_GONGFA_CHANGE. GF_CHANGE_REFRESH_UI lets other code replace the skill shown.
 */
using System;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class DDGtGfDragDropItem : MVCSView
    {

        public static string NAME = "DDGtGfDragDropItem";


        /// <summary>
        /// Set in init from the view's data, so every handler expects init to have run first. It
        /// holds the role being edited, the skill shown and the icon scale.
        /// </summary>
        private DDGtGfReplaceData m_data { get; set; }
        public DDGtGfReplaceData DdGtGfReplaceData
        {
            get { return m_data; }
        }

        public override void addComponent(GameObject view)
        {
            view.AddComponent<DDGtGfDragDropItem>();
        }
        public override void init()
        {
            m_data = data as DDGtGfReplaceData;
            objDic["obj_gtgfDragDropBg"].transform.localScale = m_data.Scale;
            InitUI();
        }

        public override void OnRegister()
        {
            // Click, drag and drop all attach to the same background object, so that object must
            // carry an NGUIDragHandler.
            UIEventListener.Get(objDic["obj_gtgfDragDropBg"]).onClick = OnItemClicked;
            objDic["obj_gtgfDragDropBg"].GetComponent<NGUIDragHandler>().OnDragDropStartHandler = onItemDragDropStart;
            objDic["obj_gtgfDragDropBg"].GetComponent<NGUIDragHandler>().OnDragDropMoveHandler = onItemDragDropMove;
            objDic["obj_gtgfDragDropBg"].GetComponent<NGUIDragHandler>().OnDragDropReleaseHandler = OnItemDragDropRelease;
            objDic["obj_gtgfDragDropBg"].GetComponent<NGUIDragHandler>().data = "";

            addEventListener(GlobalEvent.GF_CHANGE_REFRESH_UI, GfChangeRefreshUI);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.GF_CHANGE_REFRESH_UI, GfChangeRefreshUI);
        }

        /// <summary>
        /// The event data must be a (skill, slot name) tuple; any other payload makes the cast
        /// yield null. Only the item whose parent slot has that name reacts.
        /// </summary>
        private void GfChangeRefreshUI(GEvent obj)
        {
            (skill, string)? replacedskill = obj.data as (skill, string)?;
            if (replacedskill == null)
            {
                return;
            }
            if (replacedskill.Value.Item2 != transform.parent.name)
            {
                return;
            }
            skill  Skill = replacedskill.Value.Item1;
            
            // An empty item is left alone, and a skill with the same Key causes no redraw, so only
            // a real change to a filled slot updates the icon.
            if (m_data.Skill == null || m_data.Skill.Key == Skill.Key)
            {
                return;
            }
            m_data.Skill = Skill;
            InitUI();
        }

        public override int depth()
        {
            return 55;
        }





        /// <summary>
        /// Clears the skill in this item's slot. Example: a parent named obj_gf_3 gives character
        /// 3, so skillArr[2] becomes null. Only the last character is read, so slot names must end
        /// in a single digit from 1 up.
        /// </summary>
        void OnItemClicked(GameObject btn)
        {
            Debug.Log("点击");
            string index = transform.parent.name;
            string indexStr = index.Substring(index.Length - 1, 1);
            m_data.RoleVo.skillArr[int.Parse(indexStr) - 1] = null;
            m_data.RoleVo.DetailChange();
            dispatchEvent(GlobalEvent.DD_GONGFA_CHANGE);
        }


        void InitUI()
        {
            ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_sp_icon"], m_data.Skill, true);
            GetGfDragCellBg();
        }
        /// <summary>
        /// Raises the item's panels by 100 so the moving icon draws above the others, then
        /// broadcasts the source slot name.
        /// </summary>
        void onItemDragDropStart(object _data)
        {
            Debug.Log("onDragDropStart");
            AddDepth();
            dispatchEvent(GlobalEvent.DD_GONGFA_CHANGE_MOVE, transform.parent.name);

        }

        void onItemDragDropMove(Vector2 delta, object _data)
        {
        }

        /// <summary>
        /// ReduceDepth runs first on every path, undoing the raise from onItemDragDropStart. Every
        /// path that does not move the item snaps its background back to the local origin.
        /// </summary>
        void OnItemDragDropRelease(GameObject surface, object _data)
        {
            Debug.Log("1111 onDragDropRelease: " + this.transform.parent.name + "   " + surface.name);
            string surfaceName = surface.name;
            ReduceDepth();
            // Only a slot (name containing obj_gf_) or another item's background counts as a
            // target. For a background, the slot is two levels up: background, then item, then
            // slot.
            if (surfaceName.Contains("obj_gf_") || (surfaceName.Contains("obj_gtgfDragDropBg"))){
                if (transform.parent.name != surface.name)
                {
                    string parentName = "";
                    Transform parent = null;

                    if (surfaceName.Contains("obj_gf_"))
                    {
                        parentName = surfaceName;
                        parent = surface.transform;
                    }
                    else if (surfaceName.Contains("obj_gtgfDragDropBg"))
                    {
                        parentName = surface.transform.parent.parent.name;
                        parent = surface.transform.parent.parent.transform;
                    }
                    Debug.Log("2222 onDragDropRelease: " + this.transform.parent.name + "   " + parentName);
                    // Example: dragging from obj_gf_1 onto obj_gf_4 swaps skillArr[0] and
                    // skillArr[3]. If the target was empty, the source entry becomes null.
                    string index = transform.parent.name;
                    string indexStr = index.Substring(index.Length - 1,1);

                    string dragItemindex = parentName;
                    string dragItemindexStr = dragItemindex.Substring(dragItemindex.Length - 1, 1);
                    skill replaceskill = m_data.RoleVo.skillArr[int.Parse(indexStr) - 1];
                    m_data.RoleVo.skillArr[int.Parse(indexStr) - 1] = m_data.RoleVo.skillArr[int.Parse(dragItemindexStr) - 1];
                    m_data.RoleVo.skillArr[int.Parse(dragItemindexStr) - 1] = replaceskill;

                    m_data.RoleVo.DetailChange();

                    // With no item already in the target slot, this item simply moves there.
                    // Otherwise the two items trade parents, so each slot still holds one item.
                    Transform gfDrag = parent.Find("DDGtGfDragDropItem(Clone)");

                    if (!gfDrag)
                    {
                        transform.parent = parent;
                        transform.localPosition = Vector3.zero;
                        objDic["obj_gtgfDragDropBg"].transform.localPosition = Vector3.zero;
                    }
                    else
                    {
                        // The other item must be moved first, because transform.parent still names
                        // this item's old slot at this point.
                        gfDrag.parent = transform.parent;
                        gfDrag.localPosition = Vector3.zero;

                        transform.parent = parent;
                        transform.localPosition = Vector3.zero;

                        objDic["obj_gtgfDragDropBg"].transform.localPosition = Vector3.zero;
                    }

                    dispatchEvent(GlobalEvent.DD_GONGFA_CHANGE);

                }
                else
                {
                    objDic["obj_gtgfDragDropBg"].transform.localPosition = Vector3.zero;
                }
            }
            else
            {

               objDic["obj_gtgfDragDropBg"].transform.localPosition = Vector3.zero;
            }
        }

        /// <summary>
        /// ReduceDepth subtracts exactly these amounts, so each drag start must be matched by one
        /// release or the offsets build up.
        /// </summary>
        void AddDepth()
        {
            transform.GetComponent<UIPanel>().depth += 100;
            transform.GetComponent<UIPanel>().sortingOrder += 100;
            transform.Find("obj_gtgfDragDropBg/Panel").GetComponent<UIPanel>().depth += 100;
            transform.Find("obj_gtgfDragDropBg/Panel").GetComponent<UIPanel>().sortingOrder += 100;
        }

        void ReduceDepth()
        {
            transform.GetComponent<UIPanel>().depth -= 100;
            transform.GetComponent<UIPanel>().sortingOrder -= 100;
            transform.Find("obj_gtgfDragDropBg/Panel").GetComponent<UIPanel>().depth -= 100;
            transform.Find("obj_gtgfDragDropBg/Panel").GetComponent<UIPanel>().sortingOrder -= 100;

        }

        /// <summary>
        /// Skill levels 1 to 4 each get their own background sprite. Any other level, such as 0 or
        /// 5, falls back to the level-1 sprite.
        /// </summary>
        void GetGfDragCellBg()
        {
            string color = "";
            if (m_data.Skill.lv == 1)
            {
                color = "icon-di-huang";
            }
            else if (m_data.Skill.lv == 2)
            {
                color = "icon-di-xuan";
            }
            else if (m_data.Skill.lv == 3)
            {
                color = "icon-di-di";
            }
            else if (m_data.Skill.lv == 4)
            {
                color = "icon-di-tian";
            }
            else
            {
                color = "icon-di-huang";
            }
            objDic["obj_gtgfDragDropBg"].GetComponent<UISprite>().spriteName = (color);
        }
    }
}
