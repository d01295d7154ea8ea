/*
 * Shows the end-of-battle panel, with the view data as a bool telling win or loss. On a win, it
 * asks BattleResService to gather the loot and turns the counted items into slot data through
 * GameModel. It then fills one grid with an FERoleItem per fighting role and another with the
 * dropped items, plus a money entry. Closing the panel by its mask clears the battle loot caches
 * on the services and models, reports Win or Lose to MapEventService and destroys the panel
 * through DestroyService.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class FightEndUIVIew : MVCSView
    {
        public static string NAME = "FightEndUIVIew";
        private bool isWin;
        private FightReadyModel m_FRModel;

        MapEventService _mapEventService;
        GameModel _gameModel;
        PickUpService _pickUpService;
        ConfigModel _configModel;
        BattleResService _battleResService;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<FightEndUIVIew>();
        }

        public override void init()
        {
            this.m_FRModel = this.getModel(FightReadyModel.NAME) as FightReadyModel;
            _mapEventService = this.getService(MapEventService.NAME) as MapEventService;
            _gameModel = this.getModel(GameModel.NAME) as GameModel;
            _pickUpService = this.getService(PickUpService.NAME) as PickUpService;
            _mapEventService = this.getService(MapEventService.NAME) as MapEventService;
            _battleResService = this.getService(BattleResService.NAME) as BattleResService;
            _configModel = this.getModel(ConfigModel.NAME) as ConfigModel;

            // The view data is unboxed as a bool, so it must be a bool: true for a win, false for
            // a loss.
            this.isWin = (bool)this.data;
            this.gameObject.GetComponent<UIPanel>().sortingOrder = this.depth();

            // The result sound plays for both outcomes, before the UI is built.
            this.dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOGETRES);

            this.initUI(this.isWin);
        }

        public override void OnRegister()
        {
            // Only the mask closes the panel, so there is one exit path and the caches are always
            // cleared on leaving.
            UIEventListener.Get(this.objDic["obj_zsy_bl_mask"]).onClick = this.onClose;
        }

        public override void OnRemove()
        {
        }

        public override int depth()
        {
            return 500;
        }

        protected override void gameUpdate()
        {

        }

        private void onClose(GameObject btn)
        {
            // The panel is hidden at once and destroyed only after the caches are cleared and the
            // result is reported.
            this.gameObject.SetActive(false);

            BattleResOnClose();

            _mapEventService.SetCurrentBattleResult(this.isWin ? BattleResult.Win : BattleResult.Lose);

            var vDestroySVR = (getService(DestroyService.NAME) as DestroyService);
            vDestroySVR.DestroyObj(this.gameObject);
        }

        private void initUI(bool isSucc)
        {
            this.objDic["obj_succ"].SetActive(isSucc);
            this.objDic["obj_fail"].SetActive(!isSucc);

            // A loss shows only the fail banner; the role cards and loot are built for wins only.
            if (!isSucc) return;
            _battleResService.BattleResStart();
            // Must run before initDropWhenSucc, which reads the BaseBattleResItemDatas list that
            // this fills.
            GetBattleResItem();
            Debug.Log(string.Format("FE生成时 掉落数量{0}", _battleResService.BaseBattleResItemDatas.Count));
            initRoleWhenSucc();
            initDropWhenSucc();
        }

        private void initRoleWhenSucc()
        {
            Dictionary<int, RoleVO> fightRoleList = this.m_FRModel.GetFightRoleDic();
            Transform trans = this.objDic["obj_roleGrid"].transform;

            // The grid is emptied first so cards left over in the prefab do not stay beside the
            // new ones.
            NGUITools.DestroyChildren(trans);
            foreach (KeyValuePair<int, RoleVO> pair in fightRoleList)
            {
                // Null slots in the fight-role dictionary are skipped, so the grid holds only
                // filled positions.
                if (pair.Value != null)
                {
                    this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/fighting/fightRelated/FERoleItem", trans, FERoleItem.NAME, pair.Value));
                }
            }
            trans.GetComponent<UIGrid>().Reposition();
        }

        private void initDropWhenSucc()
        {
            int i = 0;
            if (_battleResService.BaseBattleResItemDatas != null && _battleResService.BaseBattleResItemDatas.Count > 0)
            {
                for (; i < _battleResService.BaseBattleResItemDatas.Count; i++)
                {
                    // Each entry is tagged as battle loot before its item view is created, so the
                    // view can tell it from an ordinary backpack item.
                    _battleResService.BaseBattleResItemDatas[i].backpackItemType = BackpackItemType.BattleRes;
                    this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/fighting/fightRelated/FEMapBagItem", this.objDic["obj_gridPick"].transform, BackpackItem.NAME, _battleResService.BaseBattleResItemDatas[i]));
                }
                this.objDic["obj_gridPick"].GetComponent<UIGrid>().Reposition();
            }
            // Money is added to the same grid as one more entry after the items, and only when it
            // is non-zero; the grid is laid out again to place it.
            if (_battleResService.BattleResMoney != 0)
            {
                Debug.Log(string.Format("灵石:{0}", _battleResService.BattleResMoney));
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/fighting/fightRelated/FEMapBagItem", this.objDic["obj_gridPick"].transform, MoneyItem.NAME, _battleResService.BattleResMoney));
                this.objDic["obj_gridPick"].GetComponent<UIGrid>().Reposition();
            }
        }

        private void GetBattleResItem()
        {
            _battleResService.BattleResStart();
            // The keys of BattleResNum give the item list, and the same dictionary supplies each
            // item's count to GetSlotItemDatas.
            List<ItemVO> key = _battleResService.BattleResNum.Keys.ToList<ItemVO>();

            _battleResService.BaseBattleResItemDatas = _gameModel.GetSlotItemDatas(key, _battleResService.BattleResNum);
        }

        /// <summary>
        /// 战斗结束的时候清理 战斗结算缓存
        /// </summary>
        private void BattleResOnClose()
        {
            // Resets the money and the three loot collections, so the next battle starts from
            // empty totals.
            _battleResService.BattleResMoney = 0;
            m_FRModel.BattleResDic.Clear();
            _battleResService.BaseBattleResItemVos.Clear();
            _battleResService.BattleResNum.Clear();
        }

    }
}
