/*
 * A draggable disciple head sitting in one of a row of slots named obj_roleBg_ plus a trailing
 * digit. Clicking the head asks for the role to be taken out. Dragging raises the item's panel and
 * keeps the icon near its row vertically. On release the head either snaps back or moves into
 * another slot, swapping with any head already there. Each move is broadcast as a
 * SelectChangeParent with the old and new slot numbers, and a refresh event naming this item's
 * slot replaces the shown role.
 */
using System;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using Random = UnityEngine.Random;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Slot numbers of one drag move: beforePos is where the dragged head was, NowPos is where it
    /// was dropped.
    /// </summary>
    public class SelectChangeParent
    {
        public int beforePos;   
        public int NowPos;
    }
    internal class SelectdiscipleHeadItem : MVCSView
    {
        #region 变量
        public static string NAME = "SelectdiscipleHeadItem";

        public RoleVO roleVO;
        private GameModel gameModel;

        #endregion

        #region 生命周期函数

        public override void addComponent(GameObject view)
        {
            view.AddComponent<SelectdiscipleHeadItem>();
        }

        public override void init()
        {
            gameModel = getModel(GameModel.NAME) as GameModel;
            roleVO = data as RoleVO;
            updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_roleIcon"]).onClick = enterHandler;
            objDic["obj_roleIcon"].GetComponent<NGUIDragHandler>().OnDragDropStartHandler = onItemDragDropStart;
            objDic["obj_roleIcon"].GetComponent<NGUIDragHandler>().OnDragDropMoveHandler = onItemDragDropMove;
            objDic["obj_roleIcon"].GetComponent<NGUIDragHandler>().OnDragDropReleaseHandler = onItemDragDropRelease;
            objDic["obj_roleIcon"].GetComponent<NGUIDragHandler>().data = "";
            addEventListener(GlobalEvent.IN_ROLE_CHANGE_REFRESH_UI, InRoleChangeRefreshUI);
        }

        private void enterHandler(GameObject go)
        {
            dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOREMOVEONSTU);
            dispatchEvent(GlobalEvent.CANCEL_ROLE_IN, roleVO);
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.IN_ROLE_CHANGE_REFRESH_UI, InRoleChangeRefreshUI);
        }

        public override int depth()
        {
            return 160;
        }

        #endregion

        #region 界面逻辑

        private void updateUI()
        {
            ChangeAtlasAndSprite.ChangeHeadIcon(objDic["obj_roleIcon"], roleVO);
        }

        #endregion

        #region 拖拽
        
        // 宗门结构拖动创建节点
        private void onItemDragDropStart(object _data)
        {
            // Must pair with ReduceDepth on release. Both shift by 100, so the held head draws
            // above its neighbours.
            AddDepth();  //拖拽浮起偏移中心方式拖动
        }

        // 宗门结构设计拖动移动和创建节点
        private void onItemDragDropMove(Vector2 delta, object _data)
        {
            float yY = objDic["obj_roleIcon"].transform.localPosition.y;
            float xX = objDic["obj_roleIcon"].transform.localPosition.x;
            float basex = 10f;
            float basey = -10f;
            // basex and basey are the upper and lower y limits. A local y of 25 becomes 10 and -40
            // becomes -10, while x is kept and z is set to 0.
            if (yY > basex)
            {
                yY = basex;
            }
            if (yY < basey)
            {
                yY = basey;
            }
            objDic["obj_roleIcon"].transform.localPosition = new Vector3(xX, yY, 0);
        }

        // 宗门结构拖动落下的时候销毁节点
        private void onItemDragDropRelease(GameObject surface, object _data) //事件参数
        {
            Debug.Log("自己的名字" + transform.parent.name + "  落下的名字 " + surface.name);  //拿到拖拽的物体
            ReduceDepth();
            // The target must contain a head item or be an icon itself. Anything else, including
            // an empty slot, snaps the icon back.
            if (!surface.transform.Find("SelectdiscipleHeadItem(Clone)") && !surface.name.Contains("obj_roleIcon"))
            {
                Debug.Log("没有人");
                objDic["obj_roleIcon"].transform.localPosition = Vector3.zero;
                return;
            }
            string name = surface.name;
            // && binds before ||, so this rejects targets that are neither a slot nor an icon, as
            // well as drops onto the head's own slot.
            if (!name.Contains("obj_roleBg_") && !name.Contains("obj_roleIcon") || transform.parent.name == surface.name)
            {
                objDic["obj_roleIcon"].transform.localPosition = Vector3.zero;
                return;
            }

            string nowName = "";
            Transform nowTF = null;
            if (name.Contains("obj_roleBg_"))
            {
                nowName = name;
                nowTF = surface.transform;

            }
            else if (name.Contains("obj_roleIcon"))
            {
                // An icon's grandparent is taken as its slot: icon, then head item, then slot.
                nowName = surface.transform.parent.parent.name;
                nowTF = surface.transform.parent.parent.transform;

            }

            Debug.Log("2222 onDragDropRelease: " + transform.parent.name + "   " + nowName);

            string befStr = transform.parent.name;
            // Slot numbers come from the last character of each name, so "obj_roleBg_3" gives 3.
            // int.Parse throws if that character is not a digit.
            string befNumS = befStr.Substring(befStr.Length - 1, 1);
            string nowNumS = nowName.Substring(nowName.Length - 1, 1);
            SelectChangeParent selectChangeParent = new SelectChangeParent();
            selectChangeParent.beforePos = int.Parse(befNumS);
            selectChangeParent.NowPos = int.Parse(nowNumS);
            // The change is broadcast before any transform is re-parented.
            dispatchEvent(GlobalEvent.SELECT_ROLE_CHANGE_PARENT, selectChangeParent);

            // An empty target simply receives this item. An occupied one first sends its head to
            // this item's old slot, then takes this item.
            Transform nowTF1 = nowTF.Find("SelectdiscipleHeadItem(Clone)");
            if (!nowTF1)
            {
                transform.parent = nowTF;
                transform.localPosition = Vector3.zero;
                objDic["obj_roleIcon"].transform.localPosition = Vector3.zero;
            }
            else
            {
                //原来位置的那个物体
                nowTF1.parent = transform.parent;
                nowTF1.localPosition = Vector3.zero;
                transform.parent = nowTF;
                transform.localPosition = Vector3.zero;
                objDic["obj_roleIcon"].transform.localPosition = Vector3.zero;

            }
        }
        private void AddDepth()
        {
            transform.GetComponent<UIPanel>().depth += 100;
            transform.GetComponent<UIPanel>().sortingOrder += 100;

        }
        /// <summary>
        /// Undoes AddDepth. It runs at the start of every release, including snap-backs.
        /// </summary>
        private void ReduceDepth()
        {
            transform.GetComponent<UIPanel>().depth -= 100;
            transform.GetComponent<UIPanel>().sortingOrder -= 100;
        }

        #endregion

        #region 事件监听函数
        // 下阵刷新ui
        private void InRoleChangeRefreshUI(GEvent gEvent)
        {
            (RoleVO roleVO, string name)? changeData = gEvent.data as (RoleVO roleVO, string name)?;
            // The payload must be a (RoleVO, string) tuple; anything else is ignored.
            if (!changeData.HasValue)
            {
                return;
            }

            if (changeData.Value.name != transform.parent.name)
            {
                return;
            }
            RoleVO newRoleVO = changeData.Value.roleVO;
            // Only the item whose slot name matched gets here. A head with no current role, or one
            // already showing this dbId, is left as it is.
            if (this.roleVO == null || this.roleVO.dbId == newRoleVO.dbId)
            {
                return;
            }
            this.roleVO = newRoleVO;
            updateUI();
        }

        #endregion

    }
}
