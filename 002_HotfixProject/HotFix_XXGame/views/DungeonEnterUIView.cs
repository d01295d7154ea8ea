/*
 * Shows the entry panel for a dungeon reached from a map grid. init turns the grid's TouchId into
 * a dungeon id through the map transfer table, then loads the per-dungeon explore record and
 * config, and initUI fills the title, reset cost, power comparison and drop items. The confirm
 * button either enters the dungeon or, once the single free attempt is used, opens a confirm popup
 * that spends currency on a reset. The record held in _singleDungeon is shared state: it is
 * replaced after a reset, and updateBtn reads it to choose the button sprites and counter text.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using HotFix_XXGame.unitls.map;
using Map;

namespace HotFix_XXGame.views
{
    public class DungeonEnterUIView : MVCSView
    {
        public static string NAME = "DungeonEnterUIView";

        private DungeonService _dungeonService;
        private DungeonModel _dungeonModel;
        private ConfigModel _configModel;
        private FightReadyModel _fightReadyModel;
        private GameModel _gameModel;
        /// <summary>
        /// Stays 0 when the view data is not a GridData, so every later lookup then uses id 0.
        /// </summary>
        private int _dungeonId;
        private GridData _gridData;
        /// <summary>
        /// Holds ExploreCount and TotalCount for this dungeon; it is reassigned from the service
        /// after a reset, so updateBtn must run afterward to show the new counts.
        /// </summary>
        private SingleDungeonData _singleDungeon;
        private DungeonVO _dungeonVo;
        
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DungeonEnterUIView>();
        }

        public override void init()
        {
            _dungeonService = getService(DungeonService.NAME) as DungeonService;
            _dungeonModel = getModel(DungeonModel.NAME) as DungeonModel;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _fightReadyModel = getModel(FightReadyModel.NAME) as FightReadyModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            // The touched map grid; the same object is forwarded unchanged when entering the
            // dungeon.
            _gridData = data as GridData;
            
            if (_gridData != null)
            {
                // The grid's TouchId keys the map transfer entry whose toId is the dungeon id.
                var mapTranfserVo = _configModel.MapTransferDic[_gridData.TouchId];
                _dungeonId = mapTranfserVo.toId;
            }

            _singleDungeon = _dungeonService.GetSingleDungeonData(_dungeonId);
            if (_configModel != null)
            {
                _dungeonVo = _configModel.DungeonVODic[_dungeonId];
            }
            
            // Runs last because it reads _dungeonVo and _singleDungeon, which are set above.
            initUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_cancelBtn"]).onClick = onLeave;
            UIEventListener.Get(objDic["obj_OkBtn"]).onClick = onSureBtn;
            UIEventListener.Get(objDic["obj_resetTest"]).onClick = onResetTest;
        }

        public override void OnRemove()
        {
            
        }

        public override int depth()
        {
            return 5;
        }

        /// <summary>
        /// Checked every frame: once the server time reaches the model's UpdateTime, the model
        /// refreshes its dungeons and the button is redrawn.
        /// </summary>
        protected override void gameUpdate()
        {
            if (_dungeonModel.UpdateTime - (int) _gameModel.serverTime <= 0)
            {
                _dungeonModel.UptateDungeon();
                updateBtn();
            }
        }

        private void onLeave(GameObject btn)
        {
            // Dispatches MAP_TOUCH with true before destroying the panel, the same pair the box
            // panel's buttons use.
            dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            GameObject.Destroy(this.gameObject);
        }

        private void onSureBtn(GameObject btn)
        {
            // Uses the same test as updateBtn, so the click matches the shown sprite: ExploreCount
            // 1 with TotalCount 1 opens the reset popup, while 1 of 2 or 0 of 1 enters directly.
            if (_singleDungeon.ExploreCount == _singleDungeon.TotalCount && _singleDungeon.TotalCount <= 1)
            {
                var popupData = new ConfirmPopupData();
                popupData.popupDes = string.Format("{0} 每日只能免费挑战一次，是否确定花费{1}仙玉重置?", _dungeonVo.name, _dungeonVo.resetCost) ;
                popupData.cancleBtnDes = "取消";
                popupData.sureBtnDes = "确定";
                // The reset runs only from the popup's confirm callback.
                popupData.sureCB = (o) =>
                {
                    ResetDungeon();
                };
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/compop/ConfirmPopup", uiCanvas.transform, ConfirmPopupView.NAME, popupData, false));
            }
            else
            {
                EnterDungeon();
            }
        }

        private void onResetTest(GameObject btn)
        {
            // After the debug reset, the record is read again so that updateBtn shows the
            // service's current counts.
            _dungeonService.ResetDungeon_Test();
            _singleDungeon = _dungeonService.GetSingleDungeonData(_dungeonId);
            updateBtn();
        }

        private void initUI()
        {
            // The test-reset button is visible only when Insider equals 1 or when running as a
            // Windows player build.
            if (_gameModel.Insider != 1 && Application.platform != RuntimePlatform.WindowsPlayer)
            {
                objDic["obj_resetTest"].SetActive(false);
            }
            else
            {
                objDic["obj_resetTest"].SetActive(true);
            }
            objDic["obj_title"].GetComponent<UILabel>().text = _dungeonVo.name;
            objDic["obj_resetCost"].GetComponent<UILabel>().text = _dungeonVo.resetCost + "";
            showPower();
            
            Transform parent = objDic["obj_grid"].transform;
            // Old children are cleared first so the grid does not collect duplicate drop items if
            // initUI runs again.
            NGUITools.DestroyChildren(parent);
            addDropItem(parent);
            
            updateBtn();
        }

        private void showPower()
        {
            int pureecommendPower = _dungeonService.GetRecommendPower(_dungeonId);
            int teamPower = _fightReadyModel.GetTeamPower();

            string powerStr = "";
            // Relative gap between recommended and team power. For example, recommended 1200
            // against team 1000 gives 0.2 and the first colour; 800 against 1000 gives -0.2 and
            // the second; anything strictly between uses the third.
            float dis = (pureecommendPower - teamPower) / teamPower.ToFloat();
            if (dis >= 0.2f)
            {
                // NGUI colour markup wraps the number, and [-] ends the colour.
                powerStr = string.Format("[ff3232]{0}[-]", teamPower);
            }
            else if (dis <= -0.2f)
            {
                powerStr = string.Format("[22ec6e]{0}[-]", teamPower);
            }
            else
            {
                powerStr = string.Format("[ffb400]{0}[-]", teamPower);
            }
            
            objDic["obj_teamPower"].GetComponent<UILabel>().text = powerStr;
            objDic["obj_recommendPower"].GetComponent<UILabel>().text = pureecommendPower + "";
        }

        private void addDropItem(Transform parent)
        {
            // An empty drop list logs an error and leaves the grid empty.
            if (_dungeonVo.dropList.Length == 0)
            {
                Debug.LogError("掉落为空, 未配置数据！");
                return;
            }
            
            foreach (var dropId in _dungeonVo.dropList)
            {
                var itemVO = _configModel.ItemVODic[dropId];
                var ddmpData = new DDMPResData();
                // The item type picks the resource kind and the id field: type 1000 uses gtId with
                // kind 1, type 1100 uses gfId with kind 2, and any other type uses itemId with
                // kind 3.
                if (itemVO.type == 1000)
                {
                    ddmpData._type = 1;
                    ddmpData._id = itemVO.gtId;
                    ddmpData.item = itemVO;
                }
                else if (itemVO.type == 1100)
                {
                    ddmpData._type = 2;
                    ddmpData._id = itemVO.gfId;
                    ddmpData.item = itemVO;
                }
                else
                {
                    ddmpData._type = 3;
                    ddmpData._id = itemVO.itemId;
                    ddmpData.item = itemVO;
                }
            
                // Each item is created through the global creation event under the grid parent,
                // not instantiated here.
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                    new CreatObjVO("ui_4/dadian/piandian/DDMPResItem", parent, DDMPResItem.NAME, ddmpData, false));
            }
            // Lays out the grid after all creation requests have been dispatched.
            parent.GetComponent<UIGrid>().Reposition();
        }
        
        private void updateBtn()
        {
            // Shows the reset sprite when the only attempt is used (counts equal and TotalCount at
            // most 1), and the explore sprite otherwise. The label then reads
            // ExploreCount/TotalCount, for example "1/2".
            if (_singleDungeon.ExploreCount == _singleDungeon.TotalCount && _singleDungeon.TotalCount <= 1)
            {
                objDic["obj_OkBtn"].GetComponent<UISprite>().spriteName = "btn_1_chongzhi";
                objDic["obj_OkBtn"].GetComponent<UIButton>().normalSprite = "btn_1_chongzhi";
                objDic["obj_OkBtn"].GetComponent<UIButton>().pressedSprite = "btn_1_chongzhi_a";
            }
            else
            {
                objDic["obj_OkBtn"].GetComponent<UISprite>().spriteName = "btn_1_tansuo";
                objDic["obj_OkBtn"].GetComponent<UIButton>().normalSprite = "btn_1_tansuo";
                objDic["obj_OkBtn"].GetComponent<UIButton>().pressedSprite = "btn_1_tansuo_a";
            }
            objDic["obj_exploreCount"].GetComponent<UILabel>().text = string.Format("{0}/{1}", _singleDungeon.ExploreCount, _singleDungeon.TotalCount);
        }
        
        private void EnterDungeon()
        {
            // Two or more explorations block entry with a toast. Otherwise the service records the
            // entry, the map transfers using the original grid, and the panel closes.
            if (_singleDungeon.ExploreCount >= 2)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "今日探索次数已达上限");
            }
            else
            {
                _dungeonService.EnterDungeon(_dungeonId);
                dispatchEvent(GlobalEvent.MAP_TRANSFER_DIRECT, _gridData);
                GameObject.Destroy(this.gameObject);
            }
        }

        private void ResetDungeon()
        {
            // Currency is checked and deducted here, before the service reset. If the service
            // returns a null record, an error toast is shown and the button is not refreshed.
            if (_gameModel.rmb < _dungeonVo.resetCost)
            {
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "仙玉不足");
            }
            else
            {
                _gameModel.rmb -= _dungeonVo.resetCost;
                _singleDungeon = _dungeonService.ResetExploreCount(_dungeonId);
                if (_singleDungeon == null)
                {
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "重置失败，数据异常。");
                }
                else
                {
                    updateBtn();
                }
            }
        }
    }
}
