/*
 * Draws one map element and keeps it in step with map events. init gathers the shared services and
 * models and reads the element's MapItemData. initUI then sets position, name, visibility and draw
 * depth, and calls updataItemUI, which picks a drawing routine by element type and appends a
 * status suffix to sprite names. Once registered, handlers show the task tip, play the transfer
 * animation, refresh the transfer point, and apply element changes. Those changes redraw, show or
 * hide the element, or delete it, writing the result into SingleMapModel's grid and road data.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls.map;
using ILRuntimeMVCS;
using LitJson;
using System;
using System.Collections;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// A view bound to one element prefab; objDic supplies its named child objects, and every key
    /// read here must be present on that prefab.
    /// </summary>
    public class MapItem : MVCSView
    {
        public new static string NAME = "MapItem";
        /// <summary>
        /// The element's data, taken from data in init; its status field is overwritten whenever
        /// updataItemUI receives a status other than -1.
        /// </summary>
        private MapItemData _mData;
        private MapService _mMapService;
        private ConfigModel _mConfigModel;
        private GameModel _mGameModel;
        private SingleMapModel _mSingleMapModel;
        private MapModel _mapModel;
        private FightReadyModel _mFrModel;
        private MapEventModel _mMapEventModel;
        private TaskService _taskService;
        /// <summary>
        /// The Spine animation on the transfer child; the child is shown only while the one-shot
        /// animation plays.
        /// </summary>
        private SkeletonAnimation _transferAnima;
        private GameObject _transferGo;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapItem>();
        }
        public override void init()
        {
            _mMapService = getService(MapService.NAME) as MapService;
            _taskService = getService(TaskService.NAME) as TaskService;
            _mConfigModel = getModel(ConfigModel.NAME) as ConfigModel;
            _mGameModel = getModel(GameModel.NAME) as GameModel;
            _mSingleMapModel = getModel(SingleMapModel.NAME) as SingleMapModel;
            _mFrModel = getModel(FightReadyModel.NAME) as FightReadyModel;
            _mMapEventModel = getModel(MapEventModel.NAME) as MapEventModel;
            _mapModel = getModel(MapModel.NAME) as MapModel;

            // Everything below reads _mData, so data must be a MapItemData.
            _mData = data as MapItemData;

            _transferGo = objDic["obj_transfer_up"];
            _transferAnima = _transferGo.GetComponent<SkeletonAnimation>();

            // initUI needs the models fetched above, since it reads SingleMapModel for depth and
            // the type drawers use the services.
            initUI();

            // When isCreateLater is set, the tip check runs on its own instead of waiting for an
            // NPC_EVENT_TIP event.
            if (_mData.isCreateLater)
            {
                DoStartCoroutine(JudgeIsNeedTip());
            }
        }

        private IEnumerator JudgeIsNeedTip()
        {
            // Yielding null defers the tip check to the next frame.
            yield return null;
            npcEventTipHandler(null);
        }

        /// <summary>
        /// OnRemove removes these same four handlers, so the two lists must be kept in step or a
        /// removed view keeps receiving events.
        /// </summary>
        public override void OnRegister()
        {
            addEventListener(GlobalEvent.NPC_EVENT_TIP, npcEventTipHandler);
            addEventListener(GlobalEvent.MAP_START_TRANSFER, startTransfer);
            addEventListener(GlobalEvent.MAP_ELE_CHANGE, changeMapItemHandler);
            addEventListener(GlobalEvent.MAP_TRANSFER_JUDGE, transferJudgeHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.NPC_EVENT_TIP, npcEventTipHandler);
            removeEventListener(GlobalEvent.MAP_START_TRANSFER, startTransfer);
            removeEventListener(GlobalEvent.MAP_ELE_CHANGE, changeMapItemHandler);
            removeEventListener(GlobalEvent.MAP_TRANSFER_JUDGE, transferJudgeHandler);
        }

        public override int depth() { return 2; }

        // 【需求】出现可领取任务npc显示提示标记
        private void npcEventTipHandler(GEvent gEvent)
        {
            // Only types 2 and 5 show the tip. Type 2 asks HasTask with 1 and type 5 with 2, both
            // keyed by the element id, and any positive result shows obj_sp_tip. Other types keep
            // the tip as initUI set it. The event is never read, which is why JudgeIsNeedTip can
            // pass null.
            switch (_mData.type)
            {
                case 2:
                    objDic["obj_sp_tip"].SetActive(_taskService.HasTask(1, _mData.id) > 0);
                    break;
                case 5:
                    objDic["obj_sp_tip"].SetActive(_taskService.HasTask(2, _mData.id) > 0);
                    break;
            }
        }

        private void startTransfer(GEvent gEvent)
        {
            // Every MapItem receives this event, and the string it carries selects by itemName the
            // one element that plays the effect.
            if (gEvent.data == null) return;
            string key = (string)gEvent.data;
            if (_mData.itemName != key) return;

            _transferGo.SetActive(true);
            // Track 0 is cleared before the one-shot animation "1" is set; its Complete callback
            // hides the transfer object again when it ends.
            _transferAnima.state.ClearTrack(0);
            _transferAnima.state.SetAnimation(0, "1", false).Complete += (TrackEntry trackEntry) =>
            {
                _transferGo.SetActive(false);
            };
        }

        private void changeMapItemHandler(GEvent gEvent)
        {
            MapEleVo mapEleVo;
            // Only MapEleVo payloads are handled; anything else is ignored.
            if ((mapEleVo = gEvent.data as MapEleVo) == null) return;

            // A key match is tried first. Failing that, a non-zero id matching both id and type
            // selects this element, and the key is filled in so changeMapItemJudge and deleteItem
            // can find the grid entry. For example, EleKey null, EleId 7, EleType 0 matches
            // elements with id 7 and type 0.
            if (mapEleVo.EleKey != null && mapEleVo.EleKey == _mData.itemName)
            {
                changeMapItemJudge(mapEleVo);
            }
            else if (mapEleVo.EleId != 0 && mapEleVo.EleId == _mData.id && mapEleVo.EleType == _mData.type)
            {
                mapEleVo.EleKey = _mData.itemName;
                changeMapItemJudge(mapEleVo);
            }
        }

        private void transferJudgeHandler(GEvent gEvent)
        {
            setTransferPoint();
        }

        private void changeMapItemJudge(MapEleVo mapEleVo)
        {
            Debug.Log("MAP---地图元素操作---，" +
                "Key：" + mapEleVo.EleKey + "，" +
                string.Format("Id：{0}，Type：{1}， ", mapEleVo.EleId, mapEleVo.EleType) +
                string.Format("操作类型：{0}， Show：{1}", mapEleVo.ChangeType, mapEleVo.ShowFlag));

            // ChangeType -2 deletes the element. Any other value goes to updataItemUI, where -1
            // keeps the current status and other values become the new status.
            if (mapEleVo.ChangeType == -2)
            {
                deleteItem(mapEleVo.EleKey, mapEleVo.IsRemoveForever);
            }
            else
            {
                updataItemUI(mapEleVo.ChangeType);

                // ShowFlag 1 shows the element and marks its grid cell interactive, and 0 hides it
                // and marks the cell not interactive. Any other value leaves both visibility and
                // the grid as they are.
                if (mapEleVo.ShowFlag == 1)
                {
                    gameObject.SetActive(true);
                    if (_mSingleMapModel.GridDataDictionary.ContainsKey(mapEleVo.EleKey))
                    {
                        _mSingleMapModel.GridDataDictionary[mapEleVo.EleKey].CanInteractive = true;
                    }
                }
                else if (mapEleVo.ShowFlag == 0)
                {
                    gameObject.SetActive(false);
                    if (_mSingleMapModel.GridDataDictionary.ContainsKey(mapEleVo.EleKey))
                    {
                        _mSingleMapModel.GridDataDictionary[mapEleVo.EleKey].CanInteractive = false;
                    }
                }
            }
        }

        // 删除地图元素
        private void deleteItem(string curKey, bool isRemoveForever)
        {
            // For a permanent removal, MapModel stores the cell's touch data with a true flag
            // under the map id and element key. Either way, the cell's touch and type are then
            // reset.
            if (_mSingleMapModel.GridDataDictionary.ContainsKey(curKey))
            {
                GridData grid = _mSingleMapModel.GridDataDictionary[curKey];
                // 永久删除
                if (isRemoveForever)
                {
                    Debug.Log("MAP ELE---永久删除元素，key：" + curKey);
                    _mapModel.SaveMapDbData(_mData.mapId, new DbMapData(_mData.mapId, curKey, grid.Touch, grid.TouchId, true));
                }

                grid.ResetTouch();
                grid.ResetType();
            }

            if (_mSingleMapModel.RoadNodesDictionary.ContainsKey(curKey))
            {
                // The matching road node is set to pass once the element is gone.
                _mSingleMapModel.RoadNodesDictionary[curKey].Pass = true;
            }

            // The GameObject is destroyed in every case, even when neither dictionary held the
            // key; Unity carries this out at the end of the frame.
            UnityEngine.Object.Destroy(gameObject);
        }

        private void initUI()
        {
            objDic["obj_sp_tip"].SetActive(_mData.isShowTip);

            gameObject.transform.localPosition = _mData.localPosition;
            // An empty itemName keeps the GameObject's existing name.
            if (_mData.itemName != string.Empty)
            {
                name = _mData.itemName;
            }
            gameObject.SetActive(_mData.isShow);

            // SingleMapModel derives the panel depth from the pixel position, and the transfer
            // mesh is sorted one below it; depth 40 puts the transfer renderer at 39.
            int depth = _mSingleMapModel.GetDepthByPixelPos(_mData.localPosition);
            GetComponent<UIPanel>().depth = depth;
            objDic["obj_transfer"].GetComponent<MeshRenderer>().sortingOrder = depth - 1;

            // Passing the stored status back in just reassigns the same value before drawing.
            updataItemUI(_mData.status);
        }

        private void updataItemUI(int s)
        {
            // -1 means keep the stored status.
            if (s != -1)
            {
                _mData.status = s;
            }
            // Status 0 adds no suffix, and any other status adds an underscore and the number. A
            // role with id 5, no pic and status 2 gets sprite n_1005_2.
            string status = _mData.status == 0 ? "" : "_" + _mData.status;
            if (_mData.type == 0)
            {
                setMon(_mData.id, status);
            }
            else if (_mData.type == 1)
            {
                setRes(_mData.id, status);
            }
            else if (_mData.type == 2)
            {
                setRole(_mData.id, status);
            }
            else if (_mData.type == 3)
            {
                setTransferPoint();
            }
            else if (_mData.type == 5)
            {
                setActItem(status);
            }
            else if (_mData.type == 6)
            {
                setOtherMPRole(_mData.id, status);
            }
            else if (_mData.type == 100)
            {
                setAdventure(status);
            }
            else
            {
                // Unknown types are only logged and nothing is drawn.
                Debug.Log(string.Format(" ERROR 未知的地图元素type：{0}, id:{1} .", _mData.type, _mData.id));
            }
        }

        private void setRole(int id, string status)
        {
            objDic["obj_role"].SetActive(true);
            NPC npc = _mMapService.GetNpcById(id);
            if (npc != null)
            {
                objDic["obj_name"].GetComponent<UILabel>().text = npc.name1;
                // An NPC with its own pic uses it as is, without the status suffix. With no pic,
                // or when no NPC is found, the name is n_ plus the id plus 1000 plus the suffix.
                if (npc.pic != string.Empty)
                {
                    objDic["obj_sp_icon"].GetComponent<UISprite>().spriteName = npc.pic;
                }
                else
                {
                    int picIndex = id + 1000;
                    objDic["obj_sp_icon"].GetComponent<UISprite>().spriteName = "n_" + picIndex + status;
                }
            }
            else
            {
                objDic["obj_name"].GetComponent<UILabel>().text = "";
                int picIndex = id + 1000;
                objDic["obj_sp_icon"].GetComponent<UISprite>().spriteName = "n_" + picIndex + status;
            }
        }

        private void setMon(int _id, string status)
        {
            objDic["obj_mon"].SetActive(true);
            MapMonster mapMonster = _mMapService.GetMapMonsterById(_id);
            if (mapMonster != null)
            {
                int picIndex = 0;
                if (mapMonster.pic != string.Empty)
                {
                    // pic is read as a number, so a non-numeric pic makes int.Parse throw. With no
                    // pic, the first fixedList entry is used instead. Both get 1000 added, so pic
                    // "12" with status 0 gives n_1012.
                    picIndex = int.Parse(mapMonster.pic) + 1000;
                }
                else
                {
                    picIndex = mapMonster.fixedList[0] + 1000;
                }
                objDic["obj_sp_monIcon"].GetComponent<UISprite>().spriteName = "n_" + picIndex + status;

                if (mapMonster.name != string.Empty)
                {
                    objDic["obj_monName"].GetComponent<UILabel>().text = mapMonster.name;
                }
                else
                {
                    // With no monster name, the name falls back to the NPC for the first fixedList
                    // entry, or empty if there is none.
                    NPC npc = _mMapService.GetNpcById(mapMonster.fixedList[0]);
                    if (npc != null)
                    {
                        objDic["obj_monName"].GetComponent<UILabel>().text = npc.name1;
                    }
                    else
                    {
                        objDic["obj_monName"].GetComponent<UILabel>().text = "";
                    }
                }

                setMonDetail(mapMonster);
            }
            else
            {
                objDic["obj_monName"].GetComponent<UILabel>().text = "";
                objDic["obj_sp_monIcon"].GetComponent<UISprite>().spriteName = "";
            }
        }

        private void setMonDetail(models.vo.MapMonster mapMonster)
        {
            int lv = _mFrModel.GetMaxLvFromFightRoles();
            // levelGap is the monster's highest level minus the highest level among the fight
            // roles. Above 15 uses hong and red, 6 to 15 uses huang and yellow, and anything
            // lower, negatives included, uses lv and green. A monster at 30 against a team at 20
            // gives 10, so the yellow branch is taken.
            int levelGap = _mFrModel.GetMaxLvFromMapMonster(mapMonster) - lv;
            if (levelGap > 15)
            {
                objDic["obj_mon"].GetComponent<UISprite>().spriteName = "hong";
                objDic["obj_monName"].GetComponent<UILabel>().color = Color.red;
            }
            else if (levelGap > 5 && levelGap <= 15)
            {
                objDic["obj_mon"].GetComponent<UISprite>().spriteName = "huang";
                objDic["obj_monName"].GetComponent<UILabel>().color = Color.yellow;
            }
            else
            {
                objDic["obj_mon"].GetComponent<UISprite>().spriteName = "lv";
                objDic["obj_monName"].GetComponent<UILabel>().color = Color.green;
            }
            // Types 0 and 1 keep normal scale without fire, and 2 adds fire. Type 3 doubles the
            // scale, and 4 triples it with fire. Any other type leaves scale and fire as they
            // were.
            switch (mapMonster.type)
            {
                default:
                    break;
                case 0:
                    objDic["obj_mon"].transform.localScale = Vector3.one;
                    objDic["obj_fire"].SetActive(false);
                    break;
                case 1:
                    objDic["obj_mon"].transform.localScale = Vector3.one;
                    objDic["obj_fire"].SetActive(false);
                    break;
                case 2:
                    objDic["obj_mon"].transform.localScale = Vector3.one;
                    objDic["obj_fire"].SetActive(true);
                    break;
                case 3:
                    objDic["obj_mon"].transform.localScale = Vector3.one * 2;
                    objDic["obj_fire"].SetActive(false);
                    break;
                case 4:
                    objDic["obj_mon"].transform.localScale = Vector3.one * 3;
                    objDic["obj_fire"].SetActive(true);
                    break;
            }
        }

        private void setRes(int _id, string status)
        {
            objDic["obj_item"].SetActive(true);
            MapRes mapRes = _mMapService.GetMapResById(_id);
            if (mapRes != null)
            {
                // Resource sprites are named mi_ plus propId plus status. MakePixelPerfect then
                // resizes the widget to the sprite, and this runs even after the name is cleared.
                string path = mapRes.propId.ToString();
                objDic["obj_item"].GetComponent<UISprite>().spriteName = "mi_" + path + status;
            }
            else
            {
                objDic["obj_item"].GetComponent<UISprite>().spriteName = "";
            }
            objDic["obj_item"].GetComponent<UISprite>().MakePixelPerfect();
        }

        private void setTransferPoint()
        {
            // The condition is the third #-separated field of extraInfo, and obj_transfer is shown
            // only when MapEventModel accepts it.
            string condition = getTransferCondition(_mData.extraInfo);

            bool validCondition = _mMapEventModel.IsValidCondition(condition);
            objDic["obj_transfer"].SetActive(validCondition);
        }

        public string getTransferCondition(string exInfo)
        {
            UnityEngine.Debug.Log("----ExtraInfo:" + exInfo);
            // Empty input, or fewer than three fields, yields an empty condition; "a#b#c" returns
            // "c", and fields after the third are ignored.
            if (exInfo == "") return "";

            string[] strArr = exInfo.Split('#');
            if (strArr.Length < 3) return "";

            return strArr[2];
        }

        // 创建场景其他玩家的主角元素
        private void setOtherMPRole(int roleId, string status)
        {
            // roleId must be a key of roleVODic. Player sprites use the role's pic plus the status
            // suffix, with no n_ prefix and no 1000 offset.
            RoleVO roleVo = _mGameModel.roleVODic[roleId];
            objDic["obj_role"].SetActive(true);
            objDic["obj_sp_icon"].GetComponent<UISprite>().spriteName = roleVo.pic + status;
            objDic["obj_name"].GetComponent<UILabel>().text = roleVo.name;
        }

        // 设置活动Item
        private void setActItem(string status)
        {
            // Some activity ids are drawn as fixed NPC roles through setRole. Id 10002 is drawn as
            // an item with a bottom pivot, moved to the parent's origin. All other ids are drawn
            // as items named mi_ plus the id and status.
            if (_mData.id == 20001)
            {
                setRole(55, status);
            }
            else if (_mData.id == 20002 || _mData.id == 20003)
            {
                setRole(10001, status);
            }
            else if (_mData.id == 10002)
            {
                objDic["obj_item"].SetActive(true);
                objDic["obj_item"].GetComponent<UISprite>().spriteName = "mi_" + _mData.id + status;
                objDic["obj_item"].GetComponent<UISprite>().MakePixelPerfect();
                objDic["obj_item"].GetComponent<UIWidget>().pivot = UIWidget.Pivot.Bottom;
                objDic["obj_item"].transform.localPosition = Vector3.zero;
            }
            else
            {
                objDic["obj_item"].SetActive(true);
                objDic["obj_item"].GetComponent<UISprite>().spriteName = "mi_" + _mData.id + status;
                objDic["obj_item"].GetComponent<UISprite>().MakePixelPerfect();
            }
        }

        private void setAdventure(string status)
        {
            objDic["obj_item"].SetActive(true);
            // Adventure elements swap the item sprite's atlas for one loaded from a fixed resource
            // path, and the sprite name is the id plus status: id 3 with status 1 gives 3_1.
            objDic["obj_item"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas_4/map/mapAdv/mapAdvAtlas").GetComponent<UIAtlas>();
            objDic["obj_item"].GetComponent<UISprite>().spriteName = _mData.id + status;
            objDic["obj_item"].GetComponent<UISprite>().MakePixelPerfect();
        }
    }
}
