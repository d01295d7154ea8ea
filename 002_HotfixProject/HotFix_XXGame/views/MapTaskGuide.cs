/*
 * Places an arrow on the map that points from the player toward the current task destination and
 * keeps it hidden when there is no destination or the destination is already inside the camera
 * view. The destination comes from TaskService as a "map_x_y" string. On another map it is
 * replaced by the transfer point that MapService reports, and a tip is broadcast. Events refresh
 * the player position, the destination, the camera size and the visibility. Update makes the arrow
 * bob in repeating cycles while the guide is shown.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using ILRuntimeMVCS;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using unitls;

namespace HotFix_XXGame.views
{
    public class MapTaskGuide : MVCSView
    {
        public static string NAME = "MapTaskGuide";
        
        private Transform _taskArrow;

        CameraService _cameraService;
        MapService _mapService;
        TaskService _taskService;

        /// <summary>
        /// Screen height divided by width, used by GetBlByAngle to stretch the guide radius; for
        /// example, 1920/1080 gives about 1.78.
        /// </summary>
        private float _maxBl;
        /// <summary>
        /// _time0 drives the bobbing phase; _time1 counts through the cycle, where negative values
        /// mean bobbing and 0 to 3 means resting.
        /// </summary>
        private float _time0;
        private float _time1;
        private float _cameraHalfWidth;
        /// <summary>
        /// The setter stores the raw camera width, and the getter returns 65% of it, so a stored 10
        /// yields a radius base of 6.5.
        /// </summary>
        private float CameraHalfWidth
        {
            get
            {
                // 摄像头调整系数  _cameraHalfWidth * 摄像头移动距离比例 / 摄像头半宽度
                return _cameraHalfWidth * 0.65f;
            }
            set
            {
                _cameraHalfWidth = value;
            }
        }
        private Vector2 _playerPos = Vector2.zero;
        private Vector2 _taskPos = Vector2.zero;

        private bool _hasDestPos = false;
        private bool _isDestInCamera = false;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<MapTaskGuide>();
        }

        public override void init()
        {
            _taskArrow = objDic["obj_arrow"].transform;
            _cameraService = getService(CameraService.NAME) as CameraService;
            _mapService = getService(MapService.NAME) as MapService;
            _taskService = getService(TaskService.NAME) as TaskService;

            _maxBl = (float)Screen.height / Screen.width;
            _time0 = 0;
            _time1 = 0;
            CameraHalfWidth = _cameraService.GetCameraW();

            _playerPos = _mapService.SingleMapModel.GetStartPos();
            // GetDestPos must run before UpdateGuidePos because it sets _hasDestPos,
            // _isDestInCamera and _taskPos, which UpdateGuidePos depends on.
            GetDestPos();
            UpdateGuidePos();
        }
        protected override void Update()
        {
            // While the guide is hidden the timers stay frozen.
            if (!_hasDestPos || _isDestInCamera) return;

            _time1 += Time.deltaTime;
            _time0 += Time.deltaTime;

            // After 3 seconds of rest, _time1 jumps to -4, which gives 4 seconds of bobbing before
            // it climbs past 0 again. PingPong(_time0 * 10, 10) moves 0→10→0 every 2 seconds, so
            // that is two full bobs.
            if (_time1 >= 3)
            {
                _time1 = -4;
                _time0 = 0;
                _taskArrow.localPosition = Vector3.zero;

            }

            if (_time1 < 0)
                _taskArrow.localPosition = new Vector3(0, Mathf.PingPong(_time0 * 10, 10), 0);
        }
        public override void OnRegister()
        {
            addEventListener(GlobalEvent.MAP_GUIDE_PLAYER_POS_CHANGE, ChangePlayerPos);
            addEventListener(GlobalEvent.TASK_DEST_CHANGE, ChangeTaskPos);
            addEventListener(GlobalEvent.MAP_GUIDE_CAMERA_SIZE_CHANGE, CameraChange);
            addEventListener(GlobalEvent.MAP_GUIDE_IS_SHOW, IsShow);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.MAP_GUIDE_PLAYER_POS_CHANGE, ChangePlayerPos);
            removeEventListener(GlobalEvent.TASK_DEST_CHANGE, ChangeTaskPos);
            removeEventListener(GlobalEvent.MAP_GUIDE_CAMERA_SIZE_CHANGE, CameraChange);
            removeEventListener(GlobalEvent.MAP_GUIDE_IS_SHOW, IsShow);
        }
        public override int depth()
        {
            return 1001;
        }

        private void ChangePlayerPos(GEvent evt)
        {
            if (evt.data == null) return;

            _playerPos = ((Vector2Util)evt.data).vector2;

            UpdateGuidePos();
        }
        private void ChangeTaskPos(GEvent evt)
        {
            GetDestPos();
            UpdateGuidePos();
        }
        private void CameraChange(GEvent evt)
        {
            CameraHalfWidth = _cameraService.GetCameraW();

            // A new camera size can bring the destination into view or push it out of view.
            _isDestInCamera = _cameraService.IsPosInCamera(_taskPos);

            IsShowGuide();

            UpdateGuidePos();
        }
        private void IsShow(GEvent evt)
        {
            _isDestInCamera = _cameraService.IsPosInCamera(_taskPos);
            IsShowGuide();
        }

        private void GetDestPos()
        {
            string taskDest = _taskService.TaskDest;

            if (string.IsNullOrEmpty(taskDest))
            {
                Debug.Log("指引目标点为空");
                _hasDestPos = false;
                IsShowGuide();

                dispatchEvent(GlobalEvent.TRANSFER_TIP_CHANGE, "");
                return;
            }

            // For example, "3_10_20" parses to [3, 10, 20], meaning map 3 at point (10, 20). Any
            // non-integer part makes int.Parse throw.
            List<int> dest = taskDest.Split('_').Select(int.Parse).ToList();
            if (dest.Count != 3)
            {
                Debug.LogError("指引目标点 错误，taskDest：" + taskDest);
                _hasDestPos = false;
                IsShowGuide();

                dispatchEvent(GlobalEvent.TRANSFER_TIP_CHANGE, "");
                return;
            }

            // On the current map, the point is converted to a position through SingleMapModel, and
            // an empty tip clears any transfer hint.
            if (_mapService.MapModel.curMapId == dest[0])
            {
                Vector2 taskPos = _mapService.SingleMapModel.getCenterPointByWordPoint(new Vector2(dest[1], dest[2]));
                _taskPos = taskPos;
                dispatchEvent(GlobalEvent.TRANSFER_TIP_CHANGE, "");
            }
            else
            {
                // On another map, MapService writes the transfer position into _taskPos by ref and
                // supplies the tip text. The tip is dispatched even when no transfer point is
                // found.
                bool haveDest = _mapService.GetTransferPosByMapId(dest[0], ref _taskPos, out string next);
                
                dispatchEvent(GlobalEvent.TRANSFER_TIP_CHANGE, next);

                if (!haveDest)
                {
                    Debug.Log(string.Format("未找到去往目标点的传送门坐标，目标地图ID：{0}", dest[0]));
                    _hasDestPos = false;
                    IsShowGuide();

                    
                    return;
                }
            }

            Debug.Log(string.Format("当前mapID：{0}，目标mapID：{1} ，", _mapService.MapModel.curMapId, dest[0]) +
                      string.Format("X：{0}, Y:{1} LX:{2}，LY:{3}", dest[1], dest[2], _taskPos.x, _taskPos.y));

            _hasDestPos = true;

            // The guide appears only when the target lies outside the camera view.
            _isDestInCamera = _cameraService.IsPosInCamera(_taskPos);
            IsShowGuide();
        }

        private void UpdateGuidePos()
        {
            if (!_hasDestPos || _isDestInCamera)
                return;

            // Every reposition restarts the cycle, so the arrow rests at zero for 3 seconds before
            // it bobs.
            _time1 = 0;
            _taskArrow.localPosition = Vector3.zero;

            // The angle is measured counter-clockwise from up in the range 0–360; a target to the
            // left gives 90 and one to the right gives 270. The Euler z rotation uses the same
            // convention.
            float angle = VectorAngle(_taskPos - _playerPos, Vector2.up);

            this.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));

            float multiple = CameraHalfWidth;

            // This is the point at radius CameraHalfWidth × GetBlByAngle from the player along the
            // arrow direction. Adding 90 turns "from up" into a standard math angle: angle 0 gives
            // (cos 90, sin 90) = (0, 1), and angle 90 gives (-1, 0).
            float xDis = _playerPos.x + multiple * GetBlByAngle(angle) * ((float)System.Math.Cos((angle + 90) * System.Math.PI / 180));
            float yDis = _playerPos.y + multiple * GetBlByAngle(angle) * ((float)System.Math.Sin((angle + 90) * System.Math.PI / 180));

            this.transform.localPosition = new Vector3(xDis, yDis, 0);
        }
        private float VectorAngle(Vector2 from, Vector2 to)
        {
            // With `to` fixed at up, cross.z equals from.x, so it is positive whenever the target
            // lies to the right.
            Vector3 cross = Vector3.Cross(from, to);

            float angle = Vector2.Angle(from, to);

            return (cross.z > 0) ? 360 - angle : angle;
        }
        /// <summary>
        /// The result falls linearly from _maxBl at 0° and 180° to 1 at 90° and 270°, so the radius
        /// reaches further toward the screen's longer axis. With _maxBl 1.78, 45° gives 1.78 − 45 ×
        /// 0.78 / 90 = 1.39. Angles outside 0–360 return 1.
        /// </summary>
        private float GetBlByAngle(float angle)
        {
            float bilv = 1;
            float rest = _maxBl - 1;

            if (angle >= 0 && angle < 90)
            {
                bilv = _maxBl - (angle - 0) * rest / 90;
            }
            else if (angle >= 90 && angle < 180)
            {
                bilv = 1 + (angle - 90) * rest / 90;
            }
            else if (angle >= 180 && angle < 270)
            {
                bilv = _maxBl - (angle - 180) * rest / 90;
            }
            else if (angle >= 270 && angle <= 360)
            {
                bilv = 1 + (angle - 270) * rest / 90;
            }

            return bilv;
        }
        /// <summary>
        /// The guide is hidden through the alpha of a UIPanel on this same object, which must be
        /// present, rather than by deactivating the object.
        /// </summary>
        private void IsShowGuide()
        {
            if (_hasDestPos && !_isDestInCamera)
            {
                this.transform.GetComponent<UIPanel>().alpha = 1;
            }
            else
            {
                this.transform.GetComponent<UIPanel>().alpha = 0;
            }
        }
    }
}
