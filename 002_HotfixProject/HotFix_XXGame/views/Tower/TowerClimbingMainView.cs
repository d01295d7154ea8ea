/*
 * Runs the tower-climbing setup screen. On init it fills the model's four role slots from the
 * current team, spawns one role item per placed role, and skins the panel and picks the ticket
 * item by tower type. It then shows the team's total power. Tower type 1 counts a single role in
 * slot 0, and each role-pick event replaces that slot and re-animates the power. SetOut only acts
 * for other tower types: it checks the next floor, the lead slot and the ticket count, spends one
 * ticket, stores the floor in the model, opens the floor detail and destroys this view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views.Tower
{
    public class TowerClimbingMainView : MVCSView
    {
        public static string NAME = "TowerClimbingMainView";
        private TowerClimbingModel _towerClimbingModel;
        private SetOutModel _setOutModel;
        private NewItemService _newItemService;
        private NewRoleModel _newRoleModel;
        private ConfigModel _configModel;
        private TowerClimbingService _towerClimbingService;
        private Dictionary<int,RoleVO> roleVoDic;
        /// <summary>
        /// 持有门票数量
        /// </summary>
        public int menpiaoCount;

        /// <summary>
        /// Item id of the entry ticket, set in InitRoleUI to one of two fixed ids by tower type and
        /// charged by SetOut.
        /// </summary>
        public int menpiaoId;

        /// <summary>
        /// 当前战力数值
        /// </summary>
        private int curZhamliCount;

        /// <summary>
        /// Read from the model on every access, so it always matches the model's current tower
        /// type.
        /// </summary>
        private int TowerType
        {
            get { return _towerClimbingModel.CurTowerType; }
        }
        
        public override void addComponent(GameObject view)
        {
            view.AddComponent<TowerClimbingMainView>();
        }

        public override void init()
        {
            _towerClimbingModel = getModel(TowerClimbingModel.NAME) as TowerClimbingModel;
            _setOutModel = getModel(SetOutModel.NAME) as SetOutModel;
            _newItemService = getService(NewItemService.NAME) as NewItemService;
            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _towerClimbingService = getService(TowerClimbingService.NAME) as TowerClimbingService;
            // Reset to 0 so the first RefreshZhanliUI animates the power label up from zero.
            curZhamliCount = 0;
            
            roleVoDic = new Dictionary<int, RoleVO>();
            
            // Clears slots 0–3 before InitRoleUI refills them, so roles left from an earlier visit
            // neither add power nor satisfy SetOut's lead-slot check.
            for (int i = 0; i < 4; i++)
            {
                _towerClimbingModel.TowerRoleDic[i] = null;
            }
            menpiaoCount = 0;
            
            InitRoleUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_back"]).onClick = Close;
            UIEventListener.Get(objDic["obj_shuoming"]).onClick = OnHelp;
            UIEventListener.Get(objDic["obj_btn_sure"]).onClick = SetOut;

            UIEventListener.Get(objDic["obj_btn_paihang"]).onClick = RankList;
            // These two subscriptions are paired with the removals in OnRemove.
            addEventListener(GlobalEvent.TOWER_ROLE_ITEM_PICK,SelectHandler);

            addEventListener(GlobalEvent.TOWER_SINGLE_FIGHT_START,CloseHandler);
        }
        
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.TOWER_ROLE_ITEM_PICK,SelectHandler);
            removeEventListener(GlobalEvent.TOWER_SINGLE_FIGHT_START,CloseHandler);
        }

        public override int depth()
        {
            return 5;
        }

        private void CloseHandler(GEvent obj)
        {
            ((DestroyService) getService(DestroyService.NAME)).DestroyObj(gameObject);
        }
        
        /// <summary>
        /// The `as` cast stores null when the event data is not a RoleVO, which empties slot 0 and
        /// makes SetOut refuse with the no-lineup toast.
        /// </summary>
        private void SelectHandler(GEvent evt)
        {
            _towerClimbingModel.TowerRoleDic[0] = evt.data as RoleVO;
            RefreshZhanliUI();
        }

        public void Close(GameObject btn)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/tower/TowerSelectUI", uiCanvas.transform, TowerSelectUI.NAME));
            ((DestroyService) getService(DestroyService.NAME)).DestroyObj(gameObject);
        }
        
        public void OnHelp(GameObject btn)
        {
            string msg = "";
            if (_towerClimbingModel.CurTowerType == 1)
            {
                 msg = TipStrConfig.SingleTowerMsg;
            }
            else
            {
                 msg = TipStrConfig.MultiTowerMsg;
            }
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/PromptMessage/PromptPopup", uiCanvas.transform, PromptPopup.NAME, msg));
        }

        private void RankList(GameObject go)
        {
            _towerClimbingService.GetTowerRank(_towerClimbingModel.CurTowerType);
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/tower/rankLIst/TowerRankListUI",uiCanvas.transform,TowerRankListUI.NAME));
            
        }
        
        public void SetOut(GameObject btn)
        {
          DebugTest.Print("多人出发");

          // Type-1 towers never start from here, and their confirm button is also hidden in
          // InitRoleUI.
          if (_towerClimbingModel.CurTowerType == 1)
          {
              return;
          }
          
        // The checks run in order: top floor reached, empty lead slot, then no tickets. A ticket
        // is deducted only after all three pass.
        TowerVO nextTowerVo = _towerClimbingModel.GetNextLevel();
        if (nextTowerVo == null)
        {
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,  "已达到最高层");
            return;
        }
          //检查阵内是否有人
          if ( _towerClimbingModel.TowerRoleDic[0] == null)
          {
              dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,  "未选上阵阵容");
              return;
          }
          
          if (menpiaoCount <= 0)
          {
              dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,  "门票数量不足");
              return;
          }
          
          // Spends one ticket and toasts the item name with "-1". The view is destroyed right
          // after, so menpiaoCount is not updated.
          _newItemService.ReduceItemByItemId(menpiaoId,1);
          dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,  $"{_newItemService.GetNameByItemId(menpiaoId)} -1");
           _towerClimbingModel.CurTowerVo = nextTowerVo;
           dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/tower/TowerFloorDetail", uiCanvas.transform, TowerFloorDetail.NAME, nextTowerVo));
           ((DestroyService) getService(DestroyService.NAME)).DestroyObj(gameObject);
        }
        
        /// <summary>
        /// Takes team entries in list order, accepting one only when its StandPosition equals the
        /// running index. For example, positions listed 0,1,3 take 0 and 1, and 3 is skipped
        /// because index is then 2. Type 2 fills slots by index, while type 1 fills only slot 0.
        /// </summary>
        private void InitRoleUI()
        {
            List<TowerRoleData> towerRoleVos = new List<TowerRoleData>();
            int index = 0;
            foreach (TeamRoleData one in _setOutModel.CurrentTeamData.TeamRoleDatas)
            {
                if (one.StandPosition == index)
                {                    
                 
                    RoleVO roleVo=  _newRoleModel.DDRoles[one.RoleId];
                    if (TowerType == 2)
                    {
                        _towerClimbingModel.TowerRoleDic[index] = roleVo;
                    }
                    if (TowerType == 1 && index == 0)
                    {
                        _towerClimbingModel.TowerRoleDic[0] = roleVo;
                    }
                 
                    // Every accepted role gets an item, even on a type-1 tower where only slot 0
                    // counts toward power.
                    towerRoleVos.Add(new TowerRoleData(){TowerType = TowerType,roleVo = roleVo,index = index});
                    index++;
                }
            }
            foreach (TowerRoleData one in towerRoleVos)
            {
               dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,new CreatObjVO("ui_4/tower/TowerRoleItem", objDic["obj_role_grid"].transform,TowerRoleItem.NAME,one));
            }
            // Fewer roles spread the grid wider. For example, 2 roles give 173 + 2×30 = 233, and 4
            // roles give 173.
            objDic["obj_role_grid"].GetComponent<UIGrid>().cellWidth = 173+ (4-towerRoleVos.Count)*30;
            objDic["obj_role_grid"].GetComponent<UIGrid>().Reposition();
            
            #region  皮肤设置
            UISprite topNameSprite =  objDic["obj_top_name"].GetComponent<UISprite>();
            UILabel topMsgLabel =  objDic["obj_tip_msg"].GetComponent<UILabel>();
            UILabel rightTopLabel =  objDic["obj_tip_lab"].GetComponent<UILabel>();

            // Tower type picks the background, title, texts, ticket id and whether the confirm
            // button shows.
            if (TowerType == 1)
            {
                objDic["obj_zsy_bl_bg"].GetComponent<UISprite>().spriteName = "baku_bg";
               topNameSprite.spriteName ="baku_titou";
               topMsgLabel.text = "本塔只允许一名弟子进入";
               rightTopLabel.text = "选择弟子";
               menpiaoId = 800029;
               menpiaoCount = _newItemService.GetCountByItemId(800029);
               objDic["obj_btn_sure"].SetActive(false);
            }
            else
            {
                objDic["obj_zsy_bl_bg"].GetComponent<UISprite>().spriteName = "wuyu_bg";
                topNameSprite.spriteName ="wuyu_titou";
                topMsgLabel.text = "塔内危险，请结伴而行";
                rightTopLabel.text = "上阵阵容";
                
                menpiaoId = 800030;
                menpiaoCount = _newItemService.GetCountByItemId(800030);
                objDic["obj_btn_sure"].SetActive(true);

            }
            #endregion

            //获取门票数据
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_menpiao_icon"],_configModel.ItemVODic[menpiaoId]);
             // Runs after the slots are filled, so the first animation shows the initial team's
             // power.
             RefreshZhanliUI();
             
             objDic["obj_menpiao_num"].GetComponent<UILabel>().text = "拥有:" + menpiaoCount;
        }
        
        private void RefreshZhanliUI()
        {
            int zhanli = GetTeamZhanli();
            // Animates from the last shown value to the new total over 0.5 s in "N0" format. The
            // total is then stored so the next change starts from it.
            objDic["obj_zhanli_num"].GetComponent<UILabel>().NumChangeByTime(zhanli, 0.5f, curZhamliCount, "N0");
            curZhamliCount = zhanli;
        }
        
        public int GetTeamZhanli()
        {
            //从调度的队伍信息汇总战力
            int zhanli = 0;
            // Sums Zhanli over the non-null slots. In type 1 only slot 0 is filled by init and by
            // picks.
            foreach (KeyValuePair<int,RoleVO> one in _towerClimbingModel.TowerRoleDic)
            {
                if (one.Value != null)
                {
                    zhanli += one.Value.Zhanli;
                }
            }
            return zhanli;                
        }
        


    }
}
