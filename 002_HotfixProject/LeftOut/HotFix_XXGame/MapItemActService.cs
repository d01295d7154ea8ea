/*
 * Runs a map item's interaction script as a chain of act records. A MAP_ITEM_ACT_START event
 * resets state, stores the map item id from the event data, seeds the queue, and hands it to
 * RunAct. A single queued act is dispatched by its numeric type to a handler, and many handlers
 * apply their effect and call ToNext. ToNext dequeues the current act, builds the next queue from
 * that act's hxs links filtered by condition, and runs again. Two to four queued acts go out as
 * player choice buttons, while an empty queue or type -2 ends the run with end and map touch
 * events.
 */
using System;
using System.Collections.Generic;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame
{
    public class MapItemActService : MVCSService
    {
        public static string NAME = "MapItemService";
        private ConfigModel _configModel;
        private GameModel _gameModel;
        private MapItemModel _mapItemModel;
        private services.DZJService _dzjService;
        private services.MapService _mapService;
        private MapModel _mapModel;
        private services.TaskService TaskService => getService(services.TaskService.NAME) as services.TaskService;
        private services.DialogService DialogService => getService(services.DialogService.NAME) as services.DialogService;
        /// <summary>
        /// Gate for ToNext: true while the script advances on its own, false while it waits on a
        /// choice button or a progress act; the setter is public, so outside code can reopen it.
        /// </summary>
        public bool IsActing { get; set; }
        /// <summary>
        /// Map item id taken from the start event; CurrentMapItem uses it as an index into the
        /// config array, so it must be a valid index there.
        /// </summary>
        private int _currentMapItemId = 0;

        public MapItemVo CurrentMapItem => _configModel.MapItemVoArr[_currentMapItemId];
        /// <summary>
        /// Acts waiting to run; the queue's size, not only the act type, selects what RunAct does,
        /// and ToNext replaces the whole queue instance.
        /// </summary>
        public Queue<MapItemActVo> CurrentMapItemActVos { get; private set; }

        /// <summary>
        /// Services and models are looked up once here, while TaskService and DialogService are
        /// looked up again on each access through their properties.
        /// </summary>
        protected override void init()
        {
            CurrentMapItemActVos = new Queue<MapItemActVo>();
            _dzjService = getService(services.DZJService.NAME) as services.DZJService;
            _mapService = getService(services.MapService.NAME) as services.MapService;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _mapItemModel = getModel(MapItemModel.NAME) as MapItemModel;
            _mapModel = getModel(models.MapModel.NAME) as MapModel; 
            addEventListener(GlobalEvent.MAP_ITEM_ACT_START, FirstAct);
        }

        /// <summary>
        /// EndAct calls this too, so IsActing is true again after a run ends.
        /// </summary>
        private void InitData()
        {
            IsActing = true;
            CurrentMapItemActVos.Clear();
            _currentMapItemId = 0;
        }

        /**
         * 获取第一个脚本元素
         */
        private void FirstAct(GEvent gEvent)
        {
            InitData();
            // InitData sets the id to 0 first; the event data must be a boxed int or this cast
            // throws.
            _currentMapItemId = (int) gEvent.data;
            MapItemActVo mapItemActVo = GetFirstAct();
            CurrentMapItemActVos.Enqueue(mapItemActVo);
            RunAct();
        }

        /// <summary>
        /// Chooses by queue size: 0 ends the run, 1 runs that act by type, and 2 to 4 become
        /// buttons; the checks run in sequence, so after EndAct empties the queue no later branch
        /// matches.
        /// </summary>
        private void RunAct()
        {
            if (CurrentMapItemActVos.Count > 0)
                DebugTest.Print($"当前互动：{CurrentMapItemActVos.Peek().id}");
            if (CurrentMapItemActVos.Count == 0)
            {
                EndAct();
            }

            if (CurrentMapItemActVos.Count == 1)
            {
                MapItemActVo mapItemActVo = CurrentMapItemActVos.Peek();
                switch (mapItemActVo.type)
                {
                    // These types do nothing here: the act stays at the queue head and the run
                    // waits for an outside call to ToNext.
                    case -1:
                    case 0:
                    case 9:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                        break;
                    case -2:
                        EndAct();
                        break;
                    // Types 1 and 10 both show the act as ongoing without advancing.
                    case 1:
                        ActIng(mapItemActVo);
                        break;
                    case 2:
                        ActBth();
                        break;
                    case 3:
                        GainItem();
                        break;
                    case 33:
                        LostItem();
                        break;
                    case 4:
                        OnBattle();
                        break;
                    case 5:
                        OnRemoveEle();
                        break;
                    case 6:
                        OnReceiveTask();
                        break;
                    case 7:
                        OnCompleteTask();
                        break;
                    case 8:
                        ActProgress(mapItemActVo);
                        break;
                    case 10:
                        ActIng(mapItemActVo);
                        break;
                    case 11:
                        OnItemAct();
                        break;
                    case 12:
                        ShowNpc();
                        break;
                    case 20:
                        ShowToast();
                        break;
                }
            }

            // Each choice is removed and sent as its own button event, which leaves the queue
            // empty; five or more acts match no branch and nothing is sent.
            if (CurrentMapItemActVos.Count > 1 &&
                CurrentMapItemActVos.Count < 5)
            {
                while (CurrentMapItemActVos.Count > 0)
                {
                    IsActing = false;
                    dispatchEvent(GlobalEvent.MAP_ITEM_ACT_BTN, CurrentMapItemActVos.Dequeue());
                }
            }
        }

        /// <summary>
        /// While the DZJ service runs, a call only stops it, and a later call advances. Example: if
        /// the head act has hxs [3, 7] and only 7 exists in config and passes its condition, the
        /// new queue holds one act, which RunAct then runs by type.
        /// </summary>
        public void ToNext()
        {
            if (_dzjService.isRun)
            {
                _dzjService.stop();
                return;
            }

            if (!IsActing)
                return;
            CurrentMapItemActVos = GetNextAct(CurrentMapItemActVos.Dequeue());
            RunAct();
        }

        /// <summary>
        /// State is cleared before the events go out, so listeners see a reset service.
        /// </summary>
        private void EndAct()
        {
            InitData();
            dispatchEvent(GlobalEvent.MAP_ITEM_ACT_END);
            dispatchEvent(GlobalEvent.MAP_TOUCH, true);
        }

        /**
         * 正在发生的剧情
         */
        private void ActIng(MapItemActVo mapItemActVo)
        {
            dispatchEvent(GlobalEvent.MAP_ITEM_ACT_ING, mapItemActVo);
        }

        /**
         * 互动按钮 需要玩家发起互动
         */
        private void ActBth()
        {
            // Unlike the 2–4 case, a lone type 2 act also becomes a button; it is removed from the
            // queue and ToNext is blocked.
            IsActing = false;
            dispatchEvent(GlobalEvent.MAP_ITEM_ACT_BTN, CurrentMapItemActVos.Dequeue());
        }

        private void ActProgress(MapItemActVo mapItemActVo)
        {
            // The progress act stays queued while ToNext is blocked.
            IsActing = false;
            dispatchEvent(GlobalEvent.MAP_ITEM_ACT_PROGRESS, mapItemActVo);
        }

        /**
         * 到达任务条件领取
         */
        private void GainItem()
        {
            // Peek, not Dequeue, because ToNext dequeues this act itself when it moves on. actId
            // picks the reward: 0 gives nothing, 1 money, 2 rmb, and any other id a prop; for
            // example, actId 1 with actNum 50 adds 50 to money.
            MapItemActVo mapItemActVo = CurrentMapItemActVos.Peek();
            if (mapItemActVo.actId == 0)
            {
                DebugTest.Print("什么都没有获得");
            }
            else if (mapItemActVo.actId == 1)
                _gameModel.money += mapItemActVo.actNum;
            else if (mapItemActVo.actId == 2)
                _gameModel.rmb += mapItemActVo.actNum;
            else
            {
                _gameModel.GetProps(mapItemActVo.actId, mapItemActVo.actNum,"获得道具", "道具超出上线:");
            }

            // The toast shows the act's word text whichever branch ran.
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, mapItemActVo.word);
            ToNext();
        }

        /**
         * 到达丢失任务
         */
        private void LostItem()
        {
            // Same actId rules as GainItem except there is no rmb case: any id from 2 up goes to
            // deleteItemByItemId.
            MapItemActVo mapItemActVo = CurrentMapItemActVos.Peek();
            if (mapItemActVo.actId == 0)
            {
                DebugTest.Print("什么都没有丢失");
            }
            else if (mapItemActVo.actId == 1)
                _gameModel.money -= mapItemActVo.actNum;
            else
            {
                _gameModel.deleteItemByItemId(mapItemActVo.actId, mapItemActVo.actNum);
            }
            ToNext();
        }

        private void OnReceiveTask()
        {
            int taskId = CurrentMapItemActVos.Peek().actId;
            TaskService.ReceiveTask(taskId);
            ToNext();
        }

        private void OnCompleteTask()
        {
            int taskId = CurrentMapItemActVos.Peek().actId;
            TaskService.CompleteTask(taskId);
            ToNext();
        }

        /**
         * 显示战斗 脚本元素类型=4
         */
        private void OnBattle()
        {
            // The monster id is read before EndAct because EndAct clears the queue; the script
            // does not continue after a battle, and the fight ready UI is created instead.
            int id = CurrentMapItemActVos.Peek().actId;
            EndAct();
            FightReadyData fightReadyData = new FightReadyData
            {
                mapMonsterId = id
            };
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                "ui/fighting/fightRelated/FightReadyUI",
                uiCanvas.transform,
                FightReadyUI.NAME,
                fightReadyData
            ));
        }

        /**
         * 互动物品，只能使用一次的
         */
        private void OnItemAct()
        {
            int mapItemActId = CurrentMapItemActVos.Peek().actId;
            // The first use of an act id creates a record with zero counters; each run then adds
            // one to GetMapItemActCount and saves that record.
            if (!_mapItemModel.DbMapActItems.ContainsKey(mapItemActId))
            {
                _mapItemModel.DbMapActItems.Add(mapItemActId, new DbMapActItem(
                    mapItemActId, 0, 0, 0
                ));
            }

            _mapItemModel.DbMapActItems[mapItemActId].GetMapItemActCount++;
            _mapItemModel.SaveData(_mapItemModel.DbMapActItems[mapItemActId]);
            ToNext();
        }

        /**
         * 设定元素消失
         */
        private void OnRemoveEle()
        {
            // Removes the map element at the map model's current key, not one named by the act.
            _mapService.DeleteItem(_mapModel.GetCurKey(), false);
            ToNext();
        }

        private void ShowNpc()
        {
            // Here actId is the id of the map item to show.
            int npcId = CurrentMapItemActVos.Peek().actId;
            _mapService.ShowMapItem(npcId, 2);
            ToNext();
        }

        private void ShowToast()
        {
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, CurrentMapItemActVos.Peek().word);
            ToNext();
        }

        private MapItemActVo GetFirstAct()
        {
            return null;
        }

        /// <summary>
        /// Evaluates an act's condition string through the logic parser, with DialogService
        /// supplying the check for each term.
        /// </summary>
        private bool IsValidUtil(string condition)
        {
            return LogicStringAnalysis.Instance.IsValid(condition, DialogService.IsValidJqUtil);
        }

        /**
         * 获取下一个脚本元素
         *
         * @return
         */
        private Queue<MapItemActVo> GetNextAct(MapItemActVo mapItemActVo)
        {
            // An empty queue, which is also what a null act returns, makes RunAct end the run.
            Queue<MapItemActVo> queue = new Queue<MapItemActVo>();
            if (mapItemActVo == null)
                return queue;
            // Links are kept in hxs order; ids missing from config or failing their condition are
            // skipped.
            foreach (int hx in mapItemActVo.hxs)
            {
                if (_configModel.MapItemActVoArr.ContainsKey(hx))
                {
                    MapItemActVo actVo = _configModel.MapItemActVoArr[hx];
                    if (IsValidUtil(actVo.condition))
                    {
                        queue.Enqueue(actVo);
                    }
                }
            }

            return queue;
        }
    }
}
