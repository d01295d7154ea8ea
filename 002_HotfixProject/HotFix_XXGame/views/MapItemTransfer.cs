/*
 * Drives one transfer point on the map from its MapItemData: init resolves the config, map, grid
 * and camera objects, places and names the GameObject, sets its render depth from its pixel
 * position and draws the direction brand. After that it only reacts to global events. A
 * start-transfer event plays a one-shot Spine animation. An element-change event either shows or
 * hides the item or deletes it. Brand-show and tip events toggle child objects. The item's name
 * acts as its key in the events and in the SingleMapModel grid and road dictionaries. Deleting the
 * item updates both dictionaries, can save the removal through MapModel, and then destroys the
 * GameObject.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls.map;
using ILRuntimeMVCS;
using Spine;
using Spine.Unity;
using System;
using UnityEngine;
using Map;
using unitls;

namespace HotFix_XXGame.views
{
    public class MapItemTransfer : MVCSView
    {
        public static string NAME = "MapItemTransfer";

        /// <summary>
        /// Taken from the view's data in init; itemName is the key compared with event payloads,
        /// and status is overwritten by updataItemUI.
        /// </summary>
        MapItemData _mData;

        ConfigModel _mConfigModel;
        SingleMapModel _mSingleMapModel;
        MapModel _mapModel;
        MapEventModel _mMapEventModel;

        CameraService _cameraService;

        SkeletonAnimation _transferAnima;

        GameObject _transferGo;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapItemTransfer>();
        }
        public override void init()
        {
            _mConfigModel = getModel(ConfigModel.NAME) as ConfigModel;
            _mSingleMapModel = getModel(SingleMapModel.NAME) as SingleMapModel;
            _mMapEventModel = getModel(MapEventModel.NAME) as MapEventModel;
            _mapModel = getModel(MapModel.NAME) as MapModel;
            _cameraService = getService(CameraService.NAME) as CameraService;

            _mData = data as MapItemData;

            // Holds the transfer Spine animation, which stays hidden except while startTransfer
            // plays it.
            _transferGo = objDic["obj_transfer_up"];

            _transferAnima = _transferGo.GetComponent<SkeletonAnimation>();

            initUI();
        }

        public override void OnRegister()
        {
            addEventListener(GlobalEvent.MAP_START_TRANSFER, startTransfer);
            addEventListener(GlobalEvent.MAP_ELE_CHANGE, changeMapItemHandler);
            addEventListener(GlobalEvent.MAP_TRANSFER_BRAND_SHOW, transferShowHandler);
            addEventListener(GlobalEvent.TRANSFER_TIP_CHANGE, transferTipHandler);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.MAP_START_TRANSFER, startTransfer);
            removeEventListener(GlobalEvent.MAP_ELE_CHANGE, changeMapItemHandler);
            removeEventListener(GlobalEvent.MAP_TRANSFER_BRAND_SHOW, transferShowHandler);
            removeEventListener(GlobalEvent.TRANSFER_TIP_CHANGE, transferTipHandler);
        }

        public override int depth()
        {
            return 2;
        }

        private void transferTipHandler(GEvent gEvent)
        {
            if (gEvent.data == null)
                return;

            string s = (string)gEvent.data;

            Debug.Log(" 传送门提示 key:" + s);

            // Each listening transfer shows its tip only when its own itemName equals the key, so
            // every other instance hides its tip for the same event.
            objDic["obj_sp_tip"].SetActive(_mData.itemName == s);
        }
        private void startTransfer(GEvent gEvent)
        {
            if (gEvent.data == null)
                return;
            string s = (string)gEvent.data;

            if (_mData.itemName != s)
                return;

            _transferGo.SetActive(true);
            // ClearTrack first so a second transfer restarts the clip; the non-looping clip "1"
            // hides the object again from its Complete callback.
            _transferAnima.state.ClearTrack(0);
            _transferAnima.state.SetAnimation(0, "1", false).Complete += delegate (TrackEntry trackEntry)
            {
                _transferGo.SetActive(false);
            };
        }
        private void changeMapItemHandler(GEvent gEvent)
        {
            if (gEvent.data == null)
                return;

            if (!(gEvent.data is MapEleVo))
                return;

            MapEleVo mapEleVo = gEvent.data as MapEleVo;

            // id  不一致，是否根据Key值 判断 传进来的 key 是否 和当前地图对应
            if (mapEleVo.EleKey != null && mapEleVo.EleKey == _mData.itemName)
            {
                changeMapItemJudge(mapEleVo);
                return;
            }

            // id  一致，也要根据type判断，id和type双 一致， 不需要判断key是否一致 ，针对于重置 奇遇事件 
            if (mapEleVo.EleId != 0 && mapEleVo.EleId == _mData.id && mapEleVo.EleType == _mData.type)
            {
                mapEleVo.EleKey = _mData.itemName;
                changeMapItemJudge(mapEleVo);
                return;
            }

        }

        private void transferShowHandler(GEvent gEvent)
        {
            if (gEvent.data == null)
                return;

            // Only nonzero multiples of 100 carry a brand, the same test as setTransferPoint: id
            // 1200 passes, 1201 and 0 return. The payload must be a bool or the cast throws.
            if (_mData.id == 0 || _mData.id % 100 != 0)
                return;

            bool b = (bool)gEvent.data;

            objDic["obj_transferBrand"].SetActive(b);
        }
        private void changeMapItemJudge(MapEleVo mapEleVo)
        {
            Debug.Log("MAP 传送阵 ---地图元素操作---，Key：" + mapEleVo.EleKey + "，" +
            string.Format("Id：{0}，Type：{1}， ", mapEleVo.EleId, mapEleVo.EleType) +
            string.Format("操作类型：{0}， Show：{1}", mapEleVo.ChangeType, mapEleVo.ShowFlag));

            //操作类型（-2:消失，-1：则为默认，0:恢复默认；1:探索中，2：探索完成）
            //显示标志,-1 默认 ，0 隐藏，1 显示

            // -2 无论是否永久删除，都隐藏，
            if (mapEleVo.ChangeType == -2)
            {
                // 删除条件 key值一致，如果 永久删除，重置地图块相关信息和永久保存
                deleteItem(mapEleVo.EleKey, mapEleVo.IsRemoveForever);
                return;
            }

            // ChangeType -1 keeps the stored status. ShowFlag 1 or 0 sets visibility and grid
            // interactivity together, and any other flag leaves both unchanged.
            updataItemUI(mapEleVo.ChangeType);

            if (mapEleVo.ShowFlag == 1)
            {
                this.gameObject.SetActive(true);
                // The key may be absent from the grid dictionary, so interactivity is only set
                // when an entry exists.
                if (_mSingleMapModel.GridDataDictionary.ContainsKey(mapEleVo.EleKey))
                    _mSingleMapModel.GridDataDictionary[mapEleVo.EleKey].CanInteractive = true;
            }
            else if (mapEleVo.ShowFlag == 0)
            {
                this.gameObject.SetActive(false);
                if (_mSingleMapModel.GridDataDictionary.ContainsKey(mapEleVo.EleKey))
                    _mSingleMapModel.GridDataDictionary[mapEleVo.EleKey].CanInteractive = false;
            }
        }
        private void deleteItem(string curKey, bool isRemoveForever)
        {
            if (_mSingleMapModel.GridDataDictionary.ContainsKey(curKey))
            {
                GridData g = _mSingleMapModel.GridDataDictionary[curKey];

                if (isRemoveForever)
                {
                    Debug.Log("MAP ELE---永久删除元素，key：" + curKey);

                    // The saved record reads g.Touch and g.TouchId before ResetTouch and ResetType
                    // run.
                    _mapModel.SaveMapDbData(_mData.mapId, new DbMapData(_mData.mapId, curKey, g.Touch, g.TouchId, true));
                }

                g.ResetTouch();
                g.ResetType();
            }
            // 删除条件 key值一致，地图可通行
            if (_mSingleMapModel.RoadNodesDictionary.ContainsKey(curKey))
            {
                // The cell is made passable once the item is gone, and Destroy runs whether or not
                // either dictionary held the key.
                _mSingleMapModel.RoadNodesDictionary[curKey].Pass = true;
            }

            UnityEngine.Object.Destroy(this.gameObject);
        }

        private void initUI()
        {
            this.gameObject.transform.localPosition = _mData.localPosition;

            if (_mData.itemName != string.Empty)
                this.gameObject.name = _mData.itemName;

            this.gameObject.SetActive(_mData.isShow);

            // obj_icon 图标暂时不能改变

            // 深度计算
            int depth = _mSingleMapModel.GetDepthByPixelPos(_mData.localPosition);
            // The transfer mesh sorts one below the panel depth, e.g. depth 40 gives sortingOrder
            // 39.
            this.GetComponent<UIPanel>().depth = depth;
            this.objDic["obj_transfer"].GetComponent<MeshRenderer>().sortingOrder = depth - 1;     //  touch ，特效 深度 可自定义，较真了，计算

            updataItemUI(_mData.status);
        }
        private void updataItemUI(int s)
        {
            // -1 means keep the current status, and any other value replaces it.
            if (s != -1)
                _mData.status = s;

            // 传送门
            if (_mData.type == 3)
            {
                setTransferPoint();
                return;
            }
            Debug.Log(string.Format(" ERROR 未知的地图元素type：{0}, id:{1} .", _mData.type, _mData.id));
        }

        private void setTransferPoint()
        {
            if (_mData.id != 0 && _mData.id % 100 == 0)
            {
                objDic["obj_transferBrand"].GetComponent<UIPanel>().alpha = 1;
                // The name lookup throws if the id is missing from MapConfigDic.
                objDic["obj_transferName"].GetComponent<UILabel>().text = _mConfigModel.MapConfigDic[_mData.id].mapName + "方向";
            }
            else
            {
                objDic["obj_transferBrand"].GetComponent<UIPanel>().alpha = 0;
            }

            // Activation depends on camera size, while the alpha set above hides the brand for
            // non-multiples of 100 even when active.
            if (_cameraService.GetCameraS() >= CameraService.ShowSize)
            {
                this.objDic["obj_transferBrand"].SetActive(true);
            }
            else
            {
                this.objDic["obj_transferBrand"].SetActive(false);
            }
        }
        public string getTransferCondition(string exInfo)
        {
            Debug.Log("----ExtraInfo:" + exInfo);
            // Example: "a#b#c" returns "c". An empty string or fewer than three '#'-separated
            // parts returns "".
            if (exInfo == "")
                return "";

            string[] sp = exInfo.Split('#');
            if (sp.Length < 3)
                return "";

            return sp[2];
        }
    }
}
