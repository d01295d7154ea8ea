/*
 * Builds and refreshes a detail panel for one sect entry, selected by the id that `init` reads
 * from the view's `data`. After `init` looks up the models, service and sect record, `updateUI`
 * fills the static parts (description, name sprite, relationship tier, three capped item grids).
 * `mpWodiShowUI` fills the undercover-role block. That block is redrawn whenever `m_roleVO` is
 * re-queried from `DDWoDiService`: after a recall, a start result or a `DD_MP_STATE_CHANGE` event.
 * `gameUpdate` calls `showCountdown`, which writes the remaining time into the same status label
 * that `mpWodiShowUI` uses when an action is ready. Button clicks open further views by
 * dispatching `CREAT_GAME_OBJ`; the role picker's choice returns via `PICKROLE_TO_ACTION_SEND` and
 * is passed to `StartWoDi`.
 */
using System.Linq;
using System.Collections.Generic;
using CoolFramework;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// Payload expected in the view's `data`: `menPaiId` keys `DaDianModel.MPVODic`; `roleVo` is
    /// not read by this view.
    /// </summary>
    public class MenPaiDetailData
    {
        public int menPaiId;
        public RoleVO roleVo;
    }
    
    public class DDMenPaiDetailUIView : MVCSView, IWoDiBackHandlerToUI
    {
        public static string NAME = "DDMenPaiDetailUIView";
        /// <summary>
        /// Replaced in `init` by the cast of `data`, so this initial instance only survives until
        /// then.
        /// </summary>
        private MenPaiDetailData m_data = new MenPaiDetailData();
        	
        private ConfigModel m_configModel;
        private GameModel m_gameModel;
        private NewRoleModel _newRoleModel;
        private DaDianModel m_ddModel;
        
        private DDWoDiService m_wodiService;
        /// <summary>
        /// Sect record for `m_data.menPaiId`; most handlers dereference it, so they rely on `init`
        /// having got past its null check.
        /// </summary>
        private MenPaiVO m_curMP;
        /// <summary>
        /// Role currently undercover in this sect, or null when `JudgeMPHasWoDi` finds none; null
        /// selects the empty-slot branch of `mpWodiShowUI` and `showCountdown`.
        /// </summary>
        private RoleVO m_roleVO;
        	
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDMenPaiDetailUIView>();
        }

        public override void init()
        {
            m_configModel = getModel(ConfigModel.NAME) as ConfigModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            m_ddModel = getModel(DaDianModel.NAME) as DaDianModel;
            
            m_wodiService = getService(DDWoDiService.NAME) as DDWoDiService;
            
            // If `data` is missing or not a `MenPaiDetailData`, the cast yields null and the
            // method returns before `m_curMP` and `m_roleVO` are set and before any UI is filled.
            m_data = data as MenPaiDetailData;
            if (m_data == null)
            {
                return;
            }
            
            m_curMP = m_ddModel.MPVODic[m_data.menPaiId];
            
            // The role is resolved before `updateUI`, because `updateUI` ends with `mpWodiShowUI`,
            // which branches on `m_roleVO`.
            m_roleVO = m_wodiService.JudgeMPHasWoDi(m_curMP.Key);
            
            updateUI();
        }
        	
        public override void OnRegister()
        {
            // Registers this view as an `IWoDiBackHandlerToUI` with the service, so service-side
            // results can reach `zhaoHuiHandler` and `startWoDiHandler`; `OnRemove` undoes it.
            m_wodiService.registerUI(this);
            
            UIEventListener.Get(objDic["obj_btn_back"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_btn_wodi"]).onClick = onWodi;
            UIEventListener.Get(objDic["obj_btn_songli"]).onClick = onSongli;
            
            // The three "more" buttons share one handler; `onMore` tells them apart by GameObject
            // name, so renaming these objects changes which list is built.
            UIEventListener.Get(objDic["obj_btn_more_gt"]).onClick = onMore;
            UIEventListener.Get(objDic["obj_btn_more_gf"]).onClick = onMore;
            UIEventListener.Get(objDic["obj_btn_more_res"]).onClick = onMore;
            UIEventListener.Get(objDic["obj_btn_gxTip"]).onClick = onTip;
            
            this.addEventListener(GlobalEvent.DD_MP_STATE_CHANGE, MPstateChange);
            this.addEventListener(GlobalEvent.PICKROLE_TO_ACTION_SEND, selectRoleEndHandler);
            
        }

        public override void OnRemove()
        {
            m_wodiService.logoutUI(this);
            
            this.removeEventListener(GlobalEvent.DD_MP_STATE_CHANGE, MPstateChange);
            this.removeEventListener(GlobalEvent.PICKROLE_TO_ACTION_SEND, selectRoleEndHandler);
        }

        public override int depth()
        {
            return 1;
        }
        
        public void wodiOperateHandler(WoDiEndData woDiEndData)
        {
            // 卧底操作回调
        }
        
        /// <summary>
        /// After a recall the role is looked up again; if none remains, `mpWodiShowUI` switches the
        /// block back to the empty slot.
        /// </summary>
        public void zhaoHuiHandler()
        {
            m_roleVO = m_wodiService.JudgeMPHasWoDi(m_curMP.Key);
            
            mpWodiShowUI();
        }
        /// <summary>
        /// The message is toasted in both branches; only on success is the role re-queried and the
        /// block redrawn, so a failed start leaves the panel as it was.
        /// </summary>
        public void startWoDiHandler(bool isSuccess, string msg = "")
        {
            if (isSuccess)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
            
                m_roleVO = m_wodiService.JudgeMPHasWoDi(m_curMP.Key);
                
                mpWodiShowUI();
            }
            else
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
            }
        }
        
        protected override void gameUpdate()
        {
            showCountdown();
        }
        
        private void MPstateChange(GEvent gEvent)
        {
            // Queries by `m_data.menPaiId`, whereas the other refresh paths pass `m_curMP.Key`.
            m_roleVO = m_wodiService.JudgeMPHasWoDi(m_data.menPaiId);
            

            mpWodiShowUI();
            
        }
        
        // 卧底选择回调
        private void selectRoleEndHandler(GEvent gEvent)
        {
            // Payloads that are null or are not a `RoleVO` are ignored, so no start request is
            // sent.
            if (gEvent.data == null)
            {
                return;
            }
            
            RoleVO roleVo = gEvent.data as RoleVO;
            
            if (roleVo == null)
            {
                return;
            }
            
            // 请求卧底接口
            m_wodiService.StartWoDi(roleVo, m_data.menPaiId);
        }
        
        /// <summary>
        /// Builds the full list behind a capped grid: type 3 uses the item id itself, types 1 and 2
        /// use the item's `gtId` or `gfId`, and each entry keeps the `ItemVODic` record. Every id
        /// must exist in `ItemVODic` or the lookup fails. A button name matching none of the three
        /// still dispatches an empty list.
        /// </summary>
        private void onMore(GameObject btn)
        {
            List<DDMPResData> allRes = new List<DDMPResData>();

            if (btn.name == "obj_btn_more_res")
            {
                foreach (int i in m_curMP.resArr)
                {
                    DDMPResData tempValue = new DDMPResData();
                    tempValue._type = 3;
                    tempValue._id = i;
                    tempValue.item = m_configModel.ItemVODic[i];
                    allRes.Add(tempValue);
                }

 
            }
            else if (btn.name == "obj_btn_more_gt")
            {
                foreach (int i in m_curMP.gtArr)
                {
                    DDMPResData tempValue = new DDMPResData();
                    tempValue._type = 1;
                    tempValue._id = m_configModel.ItemVODic[i].gtId;
                    tempValue.item = m_configModel.ItemVODic[i];
                    allRes.Add(tempValue);
                }


            }
            else if (btn.name == "obj_btn_more_gf")
            {
                foreach (int i in m_curMP.gfArr)
                {
                    DDMPResData tempValue = new DDMPResData();
                    tempValue._type = 2;
                    tempValue._id = m_configModel.ItemVODic[i].gfId;
                    tempValue.item = m_configModel.ItemVODic[i];
                    allRes.Add(tempValue);
                }
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui/dadian/DDResMoreUI", uiCanvas.transform, DDResMoreUIView.NAME, allRes));
        }

        private void onTip(GameObject btn)
        {
            // Fixed help text that lists the relationship tiers and how each changes action
            // success rates; shown through `SHOW_TIP_MSG`.
            var str = "门派关系会影响除策反外的所有卧底行动成功率\n休戚与共：行动成功率提高18%\n唇齿相依：行动成功率提高12%\n和睦亲善：行动成功率提高8%\n泛泛之交：行动成功率不变\n不相往来：行动成功率降低8%\n视同水火：行动成功率降低12%\n不共戴天：行动成功率降低18%";
            dispatchEvent(GlobalEvent.SHOW_TIP_MSG, str);
        }

        private void onClose(GameObject btn)
        {
            // Reactivates the main panel before the view destroys its own GameObject.
            dispatchEvent(GlobalEvent.SET_ACTIVITE_PANEL, GlobalBuildIndex.ZDMAIN);
            Destroy(gameObject);
        }

        // 卧底
        private void onWodi(GameObject btn)
        {
            // A nonzero `MPWodiEndTime` blocks any new action, even when a role is already placed.
            if (m_curMP.MPWodiEndTime != 0)// 已被卧底
            {
                string msg = "该门派处于卧底间隔中，无法卧底。";
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, msg);
                return;
            }
            
            // With a placed role, the click opens that role's action view instead of the picker.
            // Otherwise every role in `DDRoles` is offered with `PickRoleType.WODI`, and the pick
            // returns through `selectRoleEndHandler`.
            RoleVO roleVo = m_wodiService.JudgeMPHasWoDi(m_curMP.Key);
            
            if (roleVo != null)
            {
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/dadian/piandian/DDWoDiUI", uiCanvas.transform, DDWoDiUIVIew.NAME, roleVo));
                return;
            }
            
            PickRoleToActionData tempValue = new PickRoleToActionData();
            tempValue.roleList = _newRoleModel.DDRoles.Values.ToList();
            tempValue._inType = PickRoleType.WODI;
            
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/Selectdisciple/PickRoleToActionUI", uiCanvas.transform, PickRoleToActionUIView.NAME, tempValue));
        }
        	
        private void onSongli(GameObject btn)
        {
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "功能暂未开放");
        }
        	
        private void updateUI()
        {
            objDic["obj_label_mpDes"].GetComponent<UILabel>().text = m_curMP.mpDes;
            string mpName = "";
            // Keys 1 to 8 map to a name sprite; any other key leaves `mpName` empty.
            switch (m_curMP.Key)
            {
                case 1:
                    mpName = "zhaixingfu-zi";
                    break;
                case 2:
                    mpName = "taichumen-zi";
                    break;
                case 3:
                    mpName = "ziyangmozong-zi";
                    break;
                case 4:
                    mpName = "jilezong-zi";
                    break;
                case 5:
                    mpName = "qingjiao-zi";
                    break;
                case 6:
                    mpName = "wugoutiancheng-zi";
                    break;
                case 7:
                    mpName = "houyizong-zi";
                    break;
                case 8:
                    mpName = "yeyanggong-zi";
                    break;
            }

            objDic["obj_sp_mpName"].GetComponent<UISprite>().spriteName = mpName;
            // The icon name is built from the key, e.g. key 3 gives `mpIcon_3`.
            objDic["obj_sp_mpIcon"].GetComponent<UISprite>().spriteName = string.Format("mpIcon_{0}", m_curMP.Key);

            string rsGx = "";
            // The first threshold that `curRs` does not exceed picks the tier, and anything above
            // `mpGxArr[5]` gets the last one. For example, with thresholds {10,20,30,40,50,60} and
            // `curRs` 35, the checks against 10, 20 and 30 fail and 35 <= 40 selects the fourth
            // sprite. `mpGxArr` needs at least six entries.
            if (m_curMP.curRs <= m_configModel.mpGxArr[0])
            {
                rsGx = "bugongdaitian-zi";
            }
            else if (m_curMP.curRs <= m_configModel.mpGxArr[1])
            {
                rsGx = "shichengshuiguo-zi";
            }
            else if (m_curMP.curRs <= m_configModel.mpGxArr[2])
            {
                rsGx = "buxiangwanglai-zi";
            }
            else if (m_curMP.curRs <= m_configModel.mpGxArr[3])
            {
                rsGx = "fanfanzhijiao-zi";
            }
            else if (m_curMP.curRs <= m_configModel.mpGxArr[4])
            {
                rsGx = "hemuqinshan-zi";
            }
            else if (m_curMP.curRs <= m_configModel.mpGxArr[5])
            {
                rsGx = "chunchixiangyi-zi";
            }
            else 
            {
                rsGx = "xiuqiyugong-zi";
            }

            objDic["obj_mpGx"].GetComponent<UISprite>().spriteName = rsGx;
            
            // The grids show at most three entries each, so a "more" button appears only when its
            // list has four or more.
            objDic["obj_btn_more_res"].SetActive(m_curMP.resArr.Length > 3);
            objDic["obj_btn_more_gt"].SetActive(m_curMP.gtArr.Length > 3);
            objDic["obj_btn_more_gf"].SetActive(m_curMP.gfArr.Length > 3);
            
            showMPGT();
            showMPGF();
            showMPRES();
            mpWodiShowUI();
        }

        private void mpWodiShowUI()
        {
            if (m_roleVO != null)
            {
                // 显示卧底人信息
                ResLoader resLoader = new ResLoader();
                // Each call creates a new `ResLoader` to fetch the head atlas, because the icon
                // sprite shares a widget with the placeholder, which uses a different atlas.
                objDic["obj_roleIcon"].GetComponent<UISprite>().atlas =
                    resLoader.Load<GameObject>("atlas/head Atlas/head Atlas").GetComponent<UIAtlas>();
                objDic["obj_roleIcon"].GetComponent<UISprite>().spriteName = m_roleVO.pic;
                objDic["obj_roleLab"].GetComponent<UILabel>().text = m_roleVO.name;

                objDic["obj_btn_wodi"].GetComponent<UISprite>().spriteName = "btn_1_xd";
                objDic["obj_btn_wodi"].GetComponent<UIButton>().normalSprite = "btn_1_xd";
                objDic["obj_btn_wodi"].GetComponent<UIButton>().pressedSprite = "btn_1_xd_a";

                // The ready text and collider enable happen only when the role is not in an active
                // timed state: a `workType` other than 100, or a zero time or CD. Otherwise the
                // label is left for `showCountdown` to fill.
                if (m_roleVO.workType != 100 ||
                    m_roleVO.wodiCaoZuoTime == 0 || m_roleVO.wodiCaoZuoCD == 0)
                {
                    objDic["obj_btn_wodi"].GetComponent<UISprite>().spriteName = "btn_1_xd";
                    objDic["obj_btn_wodi"].GetComponent<UIButton>().normalSprite = "btn_1_xd";
                    objDic["obj_btn_wodi"].GetComponent<UIButton>().pressedSprite = "btn_1_xd_a";

                    objDic["obj_btn_wodi"].GetComponent<BoxCollider>().enabled = true;
                    objDic["obj_curRoleInfo"].GetComponent<UILabel>().text = "可行动";
                }
            }
            else
            {
                // 隐藏显示卧底人信息
                ResLoader resLoader = new ResLoader();
                objDic["obj_roleIcon"].GetComponent<UISprite>().atlas =
                    resLoader.Load<GameObject>("atlas_4/menpaiDetail/menpaiDetail").GetComponent<UIAtlas>();
                objDic["obj_roleIcon"].GetComponent<UISprite>().spriteName = "touxiang-di-";
                objDic["obj_roleLab"].GetComponent<UILabel>().text = "卧底弟子";
                
                objDic["obj_btn_wodi"].GetComponent<UISprite>().spriteName = "btn_1_wd";
                objDic["obj_btn_wodi"].GetComponent<UIButton>().normalSprite = "btn_1_wd";
                objDic["obj_btn_wodi"].GetComponent<UIButton>().pressedSprite = "btn_1_wd_a";

                // While the sect's own interval runs, the status label is not set here;
                // `showCountdown` writes the remaining time into it.
                if (m_curMP.MPWodiEndTime != 0)// 已被卧底
                {
                    objDic["obj_btn_wodi"].GetComponent<UISprite>().spriteName = "btn_1_wd";
                    objDic["obj_btn_wodi"].GetComponent<UIButton>().normalSprite = "btn_1_wd";
                    objDic["obj_btn_wodi"].GetComponent<UIButton>().pressedSprite = "btn_1_wd_a";
                }
                else
                {
                    objDic["obj_btn_wodi"].GetComponent<UISprite>().spriteName = "btn_1_wd";
                    objDic["obj_btn_wodi"].GetComponent<UIButton>().normalSprite = "btn_1_wd";
                    objDic["obj_btn_wodi"].GetComponent<UIButton>().pressedSprite = "btn_1_wd_a";


                    objDic["obj_btn_wodi"].GetComponent<BoxCollider>().enabled = true;
                    objDic["obj_curRoleInfo"].GetComponent<UILabel>().text = "可卧底";
                }
            }
        }

        /// <summary>
        /// Clears the grid, then requests at most three type-1 entries: `index` is incremented
        /// before the check, so the loop breaks right after the third request. An empty `gtArr`
        /// just leaves the grid empty.
        /// </summary>
        private void showMPGT()
        {
            int index = 0;
            Transform gridTransform = (objDic["obj_grid_gongti"].transform);
            NGUITools.DestroyChildren(gridTransform);
            foreach (int i in m_curMP.gtArr)
            {
                index++;
                MenPaiDetailItemData itemData = new MenPaiDetailItemData();
                itemData._type = 1;
                itemData._id = i;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/dadian/piandian/DDMenPaiDetailItem", gridTransform, DDMenPaiDetailItem.NAME, itemData));

                if (index >= 3)
                {
                    break;
                }
            }

            gridTransform.GetComponent<UIGrid>().Reposition();
        }

        /// <summary>
        /// Same capped fill as `showMPGT`, using `gfArr` and type 2 in the gongfa grid.
        /// </summary>
        private void showMPGF()
        {
            int index = 0;
            Transform gridTransform = (objDic["obj_grid_gongfa"].transform);
            NGUITools.DestroyChildren(gridTransform);
            foreach (int i in m_curMP.gfArr)
            {
                index++;
                MenPaiDetailItemData itemData = new MenPaiDetailItemData();
                itemData._type = 2;
                itemData._id = i;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/dadian/piandian/DDMenPaiDetailItem", gridTransform, DDMenPaiDetailItem.NAME, itemData));

                if (index >= 3)
                {
                    break;
                }
            }

            gridTransform.GetComponent<UIGrid>().Reposition();
        }

        /// <summary>
        /// Same capped fill as `showMPGT`, using `resArr` and type 3 in the ziyuan grid.
        /// </summary>
        private void showMPRES()
        {
            int index = 0;
            Transform gridTransform = (objDic["obj_grid_ziyuan"].transform);
            NGUITools.DestroyChildren(gridTransform);
            foreach (int i in m_curMP.resArr)
            {
                index++;
                MenPaiDetailItemData itemData = new MenPaiDetailItemData();
                itemData._type = 3;
                itemData._id = i;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/dadian/piandian/DDMenPaiDetailItem", gridTransform, DDMenPaiDetailItem.NAME, itemData));

                if (index >= 3)
                {
                    break;
                }
            }

            gridTransform.GetComponent<UIGrid>().Reposition();
        }
        
        /// <summary>
        /// Two countdowns share the status label: the sect's interval when no role is placed, and
        /// the role's action cooldown when one is. A negative remainder leaves the label unchanged,
        /// so after expiry it keeps its last text until `mpWodiShowUI` runs again.
        /// </summary>
        private void showCountdown()
        {
            if (m_roleVO == null)
            {
                if (m_curMP.MPWodiEndTime != 0)// 已被卧底
                {
                    // Remaining = end time + configured interval - server time; e.g. 1000 + 3600 -
                    // 2000 = 2600 is passed to `getTimeStr`.
                    int endTime = m_curMP.MPWodiEndTime + m_configModel.mpWodiCountdown - (int)m_gameModel.serverTime;

                    if (endTime >= 0)
                    {
                        objDic["obj_curRoleInfo"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(endTime, false);
                    }
                }
                
            }
            else
            {
                if (m_roleVO.workType == 100 && m_roleVO.wodiCaoZuoTime != 0 && m_roleVO.wodiCaoZuoCD != 0)
                {
                    // The CD is multiplied by 60*60, so it is in hours if the times are in
                    // seconds; e.g. 5000 + 2*3600 - 10000 = 2200.
                    int endTime = m_roleVO.wodiCaoZuoTime + m_roleVO.wodiCaoZuoCD * 60 * 60 - (int)m_gameModel.serverTime;

                    if (endTime >= 0)
                    {
                        objDic["obj_curRoleInfo"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(endTime,false);
                    }
                }
            }
        }
    }
}
