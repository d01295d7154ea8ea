/*
 * A role picker whose mode comes from the view data: 0 expels the chosen roles, and any other
 * value resets their cultivation. init gathers the models and services, loads every DDRoles entry
 * into a sorted pending list, and gameUpdate then spawns one list item every third update. Each
 * DD_ZHUCHU_FEICHU_PICK event carrying a RoleVO toggles that role in pickList. onSure rejects an
 * empty selection, otherwise opens a confirm popup whose sure callback is Zhuchu or Feichu. Either
 * callback returns the panel to ZDMAIN and destroys this view.
 */
using ILRuntimeMVCS;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using UnityEngine;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;

namespace HotFix_XXGame.views
{

    public class ZhuchuFeichuSelectRoleUI : MVCSView
    {
        public static string NAME = "ZhuchuFeichuSelectRoleUI";


        private DaDianModel m_DaDianModel;
        private NewItemModel _newItemModel;
        private NewRoleModel _newRoleModel;

        private NewRoleService _newRoleService;
        private NewItemService _newItemService;
        /// <summary>
        /// Read from data in init; only 0 takes the expel branch, so every other value behaves as
        /// 1.
        /// </summary>
        public int buildIndex = 0; // 0 逐出师门， 1，废除修为
        public UIPanel uIPanel;
        /// <summary>
        /// 0 is the default and sorts the same as 1 (zizhi, descending); 2 sorts by lv. The
        /// dropdown marks a pick only for 1 or 2.
        /// </summary>
        public int paixuIndex = 0; //   one   zizhi  ，  two ：jingjie
        /// <summary>
        /// Sorted roles still waiting to be shown; gameUpdate walks it with curIndex, and
        /// GetRoleList refills it.
        /// </summary>
        private List<RoleVO> m_ListCoroutine;
        public List<RoleVO> pickList;
        public Transform parent;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<ZhuchuFeichuSelectRoleUI>();
        }



        public override void init()
        {
            // data must be a boxed int here, or the cast throws before any setup runs.
            buildIndex = (int)data;
            m_DaDianModel = getModel(DaDianModel.NAME) as DaDianModel;
            _newItemModel = getModel(NewItemModel.NAME) as NewItemModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;

            _newRoleService = getService(NewRoleService.NAME) as NewRoleService;
            _newItemService = getService(NewItemService.NAME) as NewItemService;

            parent = objDic["obj_zhengdian_grid"].transform;
            uIPanel = objDic["obj_popList"].GetComponent<UIPanel>();
            // Keeps the sort dropdown invisible until onPoplist raises alpha to 1.
            uIPanel.alpha = 0f;
            paixuIndex = 0;
            m_ListCoroutine = new List<RoleVO>();
            pickList = new List<RoleVO>();
           
            // Must run after parent and m_ListCoroutine are assigned, since GetRoleList clears
            // both.
            GetRoleList();

            InitUI();
            SetBtnSprite();


        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = onSure;

            UIEventListener.Get(objDic["obj_pop"]).onClick = onPoplist;
            UIEventListener.Get(objDic["obj_zhizhi"]).onClick = OnSelectZizhi;
            UIEventListener.Get(objDic["obj_jingjie"]).onClick = OnSelectJingjie;
            UIEventListener.Get(objDic["obj_zsy_bl_shaixuanMask"]).onClick = OnMaskClick;

            addEventListener(GlobalEvent.DD_ZHUCHU_FEICHU_PICK, ReceiveRoleHandler);
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.DD_ZHUCHU_FEICHU_PICK, ReceiveRoleHandler);

        }


        public override int depth()
        {
            return 30;
        }

        public void ReceiveRoleHandler(GEvent evt)
        {
            RoleVO vo = evt.data as RoleVO;
            // Toggle: a second event for the same RoleVO removes it again, so the list never holds
            // it twice.
            if (pickList.Contains(vo))
            {
                Debug.Log("将这个弟子移除，弟子ID：" + vo.DBId + "，弟子名字：" + vo.name);
                pickList.Remove(vo);
            }else
            {
                Debug.Log("将这个弟子加入，弟子ID：" + vo.DBId + "，弟子名字：" + vo.name);
                pickList.Add(vo);
            }
            SetBtnSprite();
        }

        // 关闭界面
        private void onClose(GameObject btn)
        {
            dispatchEvent(GlobalEvent.SET_ACTIVITE_PANEL, GlobalBuildIndex.ZDMAIN);
            GameObject.Destroy(this.gameObject);
        }
        // 下拉列表
        private void onPoplist(GameObject btn)
        {
            objDic["obj_popList"].GetComponent<UIPanel>().alpha = 1;
            objDic["obj_pop"].GetComponent<UISprite>().alpha = 0;

            objDic["obj_zsy_bl_shaixuanMask"].SetActive(true);
            RefreshBtnUI();
        }

        private void RefreshBtnUI()
        {
            objDic["obj_zizhi_pick"].SetActive(paixuIndex == 1);

            objDic["obj_jingjie_pick"].SetActive(paixuIndex == 2);
        }

        private void OnSelectZizhi(GameObject obj)
        {
            // Picking the sort already in use only closes the dropdown and skips the rebuild.
            if(paixuIndex == 1)
            {
                OnMaskClick(null);
                return;
            }
            paixuIndex = 1;
            OnMaskClick(null);

            // Rebuilds the grid from scratch under the new order; items reappear gradually through
            // gameUpdate.
            GetRoleList();
        }
        private void OnSelectJingjie(GameObject btn)
        {
            if(paixuIndex == 2)
            {
                OnMaskClick(null);
                return;
            }
            paixuIndex = 2;
            OnMaskClick(null);
            GetRoleList();
        }

        private void OnMaskClick(GameObject btn)
        {
            // Closes the dropdown by undoing onPoplist's alpha and mask changes; the label reads
            // 资质 only when paixuIndex is 1.
            objDic["obj_paixuLab"].GetComponent<UILabel>().text = paixuIndex == 1 ? "资质" : "境界";
            objDic["obj_popList"].GetComponent<UIPanel>().alpha = 0;
            objDic["obj_zsy_bl_shaixuanMask"].SetActive(false);

            objDic["obj_pop"].GetComponent<UISprite>().alpha = 1;
        }
        /// <summary>
        /// 逐出，废除
        /// </summary>
        /// <param name="btn"></param>

        private void onSure(GameObject btn)
        {
            // With nothing picked, only a mode-specific prompt is shown and no popup opens.
            if (pickList.Count <= 0)
            {
                string  str = (buildIndex == 0) ? "请选择要逐出师门的弟子" : "请选择要废除修为的弟子";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, str);
                return;
            }

            Debug.Log(string.Format("选中弟子列表的长度：{0}", pickList.Count));
            for (int i = 0; i < pickList.Count; i++)
            {
                Debug.Log("弟子ID：" + pickList[i].DBId + "，弟子名字：" + pickList[i].name);
            }
            

            ConfirmPopupData data = new ConfirmPopupData();
            data.cancleBtnDes = "取消";
            data.isSingle = false;
            data.isShowTittle = false;

            // The chosen action runs only from the popup's sure button, so nothing changes until
            // the player confirms.
            if (buildIndex == 0)
            {
                data.sureBtnDes = "确定逐出";
                data.popupDes = "逐出师门后，将永远失去该弟子，并可能面临该弟子的报复";
                data.sureCB = Zhuchu;
                // 逐出师门
            }
            else
            {
                data.sureBtnDes = "确定废除";
                data.popupDes = "废除修为后，将从练气一阶开始重新修炼，所有的功法也需要重头修习";
                data.sureCB = Feichu;
                // 废除修为
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, data));



        }
        // 逐出师门
        public void Zhuchu(object obj)
        {

            List<string> roleids = new List<string>();
            foreach (RoleVO roleVO in pickList)
            {
                // Null or empty slots are dropped so that only real item ids are passed to
                // DeleteItems.
                List<string> zbFbList = roleVO.ZbFbArr.Where(v => !string.IsNullOrEmpty(v)).ToList();
                _newItemService.DeleteItems(zbFbList);

                // Ids are collected and deleted in a single DeleteRoles call after the loop, while
                // the toast and CJ_INFO_SEND fire once per role.
                roleids.Add(roleVO.DBId);
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "已将 " + roleVO.name + " 逐出师门");
                dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20086);
            }
            _newRoleService.DeleteRoles(roleids, 0);
            // DELETE_ONE_ROLE is raised once, whatever the number of expelled roles.
            dispatchEvent(GlobalEvent.DELETE_ONE_ROLE);
            dispatchEvent(GlobalEvent.SET_ACTIVITE_PANEL, GlobalBuildIndex.ZDMAIN);
            GameObject.Destroy(this.gameObject);
        }


        // 废除修为
        public void Feichu(object obj)
        {
            

            foreach (RoleVO roleVO in pickList)
            {
                // The role is reset first; the item loop then reads ZbFbArr as it stands after
                // restRoleData.
                roleVO.restRoleData();
                foreach (string itemId in roleVO.ZbFbArr)
                {
                    if (!string.IsNullOrEmpty(itemId))
                    {
                        // Each non-empty entry is looked up in AllItemVos, its Owner is set to
                        // "-10000", and a "name x1" toast is raised.
                        ItemVO itemVO = _newItemModel.AllItemVos[itemId];
                        itemVO.Owner = "-10000";

                        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, itemVO.name + " x1");
                    }
                }

                // Sent per role so listeners of DD_ROLE_STATE_CHANGE see each reset role.
                roleVO.DetailChange();
                dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20087);
                dispatchEvent(GlobalEvent.DD_ROLE_STATE_CHANGE, roleVO);
                
            }
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "已废除");
            dispatchEvent(GlobalEvent.SET_ACTIVITE_PANEL, GlobalBuildIndex.ZDMAIN);
            GameObject.Destroy(this.gameObject);
        }

        public void InitUI()
        {

            if (buildIndex == 0)
            {
                objDic["obj_tip_lab"].GetComponent<UILabel>().text = "请选择要逐出师门的弟子";
            }
            else
            {
                objDic["obj_tip_lab"].GetComponent<UILabel>().text = "请选择要废除修为的弟子";
            }
        }
        // 默认设置按钮上的图片
        public void SetBtnSprite()
        {

            // The collider is always enabled; only the sprite names depend on the mode, giving the
            // normal and pressed (_a) pair for expel or reset.
            objDic["obj_btn_sure"].GetComponent<BoxCollider>().enabled = true;
            objDic["obj_btn_sure"].GetComponent<UISprite>().spriteName = (buildIndex == 0) ? "btn_1_zcsm" : "btn_1_fcxw" ;
            objDic["obj_btn_sure"].GetComponent<UIButton>().normalSprite = (buildIndex == 0) ? "btn_1_zcsm" : "btn_1_fcxw" ;
            objDic["obj_btn_sure"].GetComponent<UIButton>().pressedSprite = (buildIndex == 0) ? "btn_1_zcsm_a" : "btn_1_fcxw_a";
        }
        private int showIndex; // 计数
        private int curIndex = 0; // 当前已创建弟子索引

        private void GetRoleList()
        {
            // Resetting curIndex and destroying the old children makes gameUpdate recreate items
            // from the first role.
            curIndex = 0;

            NGUITools.DestroyChildren(parent);
            m_ListCoroutine.Clear();

            // 数据清空，从数据模型里面重新拿数据

            foreach (RoleVO item in _newRoleModel.DDRoles.Values)
            {
                m_ListCoroutine.Add(item);
            }
            // The negated compare gives descending order; for example zizhi 5, 9, 7 becomes 9, 7,
            // 5. List.Sort is not stable, so the order of equal values can change.
            if(paixuIndex == 0 || paixuIndex == 1)
            {
                m_ListCoroutine.Sort((x, y) => -x.zizhi.CompareTo(y.zizhi));
            }else
            {
                m_ListCoroutine.Sort((x, y) => -x.lv.CompareTo(y.lv));
            }
            // Shows the count of all DDRoles against MaxRoleNum, for example "弟子人数:12/20".
            objDic["obj_roleNum"].GetComponent<UILabel>().text = "弟子人数:" + m_ListCoroutine.Count + "/" +m_DaDianModel.MaxRoleNum;
        }

        public void paixuBtnSprite()
        {
            
            // Sets the label to 境界 when paixuIndex is 1 and to 资质 otherwise, logging the choice.
            if(paixuIndex == 1)
            {
                objDic["obj_paixuLab"].GetComponent<UILabel>().text = "境界";
                Debug.Log("****************************************境界");
            }else
            {
                objDic["obj_paixuLab"].GetComponent<UILabel>().text = "资质";
                Debug.Log("*****************************************资质");
            }
            
        }

        protected override void gameUpdate()
        {
            if(m_ListCoroutine.Count == 0)
            {
                return;
            }
            // showIndex keeps counting across rebuilds, so creation runs when it reaches 1, 4, 7
            // and so on: one item per three updates while roles remain.
            showIndex++;
            if(showIndex % 3 != 1)
            {
                return;
            }
            if (curIndex < m_ListCoroutine.Count)
            {
                // Each item receives its RoleVO as data, and the grid is repositioned after every
                // addition so the layout stays packed.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/ZhuchuFeichuSelectRoleItem", objDic["obj_zhengdian_grid"].transform, ZhuchuFeichuSelectRoleItem.NAME, m_ListCoroutine[curIndex]));
                curIndex++;
                parent.GetComponent<UIGrid>().Reposition();
            }
        }


    }
}
