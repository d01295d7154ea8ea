/*
 * Keeps an orthographic camera following a target object across a rectangular map, with
 * pinch-to-zoom and visibility tests in map-local coordinates. init converts the NGUI design size
 * into half-screen extents; InitCamera stores the map size, camera, target and map object and then
 * places the camera and starts following, so it must run before anything that reads them. Each
 * gameUpdate while following eases the camera toward the target and routes the result through
 * SetPos, which clamps it so the view stays inside the map. CameraScale changes orthographicSize,
 * which in turn widens or narrows the clamp range in SetPos.
 */
using UnityEngine;


namespace HotFix_XXGame.services
{
    class CameraService : ILRuntimeMVCS.MVCSService
    {
        public static string NAME = "CameraService";
        public static float ShowSize = 1.2f;
        /// <summary>
        /// Pixels of pinch-distance change per unit of orthographicSize; a 100-pixel change alters
        /// the size by 0.1.
        /// </summary>
        private float zoomfactor = 1000;
        /// <summary>
        /// Lower clamp for orthographicSize in CameraScale, despite the name.
        /// </summary>
        private float maxScale = 0.8f;
        /// <summary>
        /// Upper clamp for orthographicSize in CameraScale, despite the name.
        /// </summary>
        private float minScale = 1.5f;
        private float Smoothingcoefficient = 2;
        protected override void init()
        {
            // Following stays off until InitCamera has supplied a camera and a target.
            this.isRun = false;
            float nguiH = ILRuntimeMVCS.MVCSBaseData.nguiHeight;
            // Scales the design width by the ratio of screen aspect to design aspect; when the two
            // aspects match, nguiW equals nguiWidth.
            float nguiW = ILRuntimeMVCS.MVCSBaseData.nguiWidth * (Screen.width / Screen.height.ToFloat()) /
                (ILRuntimeMVCS.MVCSBaseData.nguiWidth/ ILRuntimeMVCS.MVCSBaseData.nguiHeight);

            // Half extents in map units per unit of orthographicSize; multiplying by the size
            // gives the visible half width or height.
            this.halfScreenH = nguiH / 2;
            this.halfScreenW = nguiW / 2;
        }
        private Touch lastTouch1;
        private Touch lastTouch2;
        private GameObject Camera;
        private GameObject Player;
        private GameObject MapGo;
        private bool isRun;
        private float mapW;
        private float mapH;
        private Camera _camera;
        private float halfScreenW;
        private float halfScreenH;
        protected override void gameUpdate()
        {
            if (this.isRun)
            {
                CameraFollow();
            }

        }
        /// <summary>
        /// 必须设置大地图的宽度和高度
        /// </summary>
        /// <param name="followTaget"></param>
        public void InitCamera(GameObject followTaget, GameObject camera, GameObject mapGo, float mapWidth, float mapHeight, Vector3 pos)
        {
            this.mapW = mapWidth;
            this.mapH = mapHeight;
            this.Camera = camera;
            this.Player = followTaget;
            this.MapGo = mapGo;
            // Must be assigned before SetPos, which reads orthographicSize from it.
            this._camera = this.Camera.GetComponent<Camera>();
            SetPos(pos);
            StartCameraFollow();
        }
        public void StartCameraFollow()
        {
            Input.multiTouchEnabled = true;
            this.isRun = true;
        }

        public void EndCameraFollow()
        {
            this.isRun = false;
        }

        public void ClearMapCamera()
        {
            // With isRun false, gameUpdate no longer calls CameraFollow, which would otherwise
            // dereference the null Player.
            Camera = null;
            Player = null;
            this.isRun = false;
        }

        //相机缩放
        public void CameraScale()
        {
            if (Input.touchCount > 1 && Camera != null)
            {
                Touch touch1 = Input.GetTouch(0);
                Touch touch2 = Input.GetTouch(1);
                // 如果前一次手指有任何一个是结束 那么这一次我们就先不管
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began ||
                        Input.GetTouch(i).phase == TouchPhase.Ended ||
                        Input.GetTouch(i).phase == TouchPhase.Canceled)
                    {
                        lastTouch1 = touch1;
                        lastTouch2 = touch2;
                        return;
                    }
                }
                float lastdis = Vector2.Distance(lastTouch1.position, lastTouch2.position);
                float dis = Vector2.Distance(touch1.position, touch2.position);
                // Spreading the fingers gives a negative offset and a smaller size (zoom in):
                // lastdis 300, dis 400 gives offset -100, so a size of 1.2 becomes 1.1.
                float offset = lastdis - dis;
                float scaleFactor = offset / zoomfactor;
                float camSize = _camera.orthographicSize;


                Debug.Log("1111--offset: " + offset + "  scaleFactor: " + scaleFactor);


                float result = camSize + scaleFactor;
                // Clamps the size to the range 0.8 to 1.5.
                if (result >= minScale)
                {
                    result = minScale;
                }
                else if (result <= maxScale)
                {
                    result = maxScale;
                }

                _camera.orthographicSize = result;

                lastTouch1 = touch1;
                lastTouch2 = touch2;
                this.dispatchEvent(globals.GlobalEvent.MAP_GUIDE_CAMERA_SIZE_CHANGE);
                // The flag is true once the size reaches ShowSize (1.2).
                this.dispatchEvent(globals.GlobalEvent.MAP_TRANSFER_BRAND_SHOW, result >= ShowSize);
            }

        }
        public float GetCameraW()
        {
            float size = _camera.orthographicSize;
            // Half the visible width in map units at the current zoom.
            float cameraW = this.halfScreenW * size;
            return cameraW;
        }

        public float GetCameraS()
        {
            float size = _camera.orthographicSize;
            return size;
        }
        public bool IsPosInCamera(Vector3 localPos)
        {
            float size = _camera.orthographicSize;
            float cameraW = this.halfScreenW * size;
            float cameraH = this.halfScreenH * size;
            Vector3 camera_localPos = Camera.transform.position;
            // Brings the camera centre into the map's local space so it is comparable with
            // localPos; positions exactly on the edge count as visible.
            camera_localPos = MapGo.transform.InverseTransformPoint(camera_localPos);


            if (localPos.x > camera_localPos.x + cameraW
                || localPos.y > camera_localPos.y + cameraH
                || localPos.x < camera_localPos.x - cameraW
                || localPos.y < camera_localPos.y - cameraH
                )
            {
                //角色不在视野内
                return false;
            }
            return true;
        }
        private void CameraFollow()
        {
            Vector3 playerPos = Player.transform.position;
            Vector3 cameraPos = Camera.transform.position;
            Vector3 newcameraPos = new Vector3(playerPos.x, playerPos.y, cameraPos.z);
            // Within 0.02 units the camera stops moving, so it settles instead of creeping.
            if (Vector3.Distance(newcameraPos, cameraPos) < 0.02f) return;
            // Moves a fraction 2 × deltaTime of the remaining gap each frame; at 60 fps that is
            // about 3.3%, giving exponential easing.
            var lerp = Vector3.Lerp(cameraPos, newcameraPos, Smoothingcoefficient * Time.deltaTime);
            // SetPos takes coordinates in the camera parent's space.
            var p = Camera.transform.parent.InverseTransformPoint(lerp);
            SetPos(p);
        }
        public void SetPos(Vector3 localPos)
        {
            float nguiH = ILRuntimeMVCS.MVCSBaseData.nguiHeight;
            float nguiW = ILRuntimeMVCS.MVCSBaseData.nguiWidth * (Screen.width / Screen.height.ToFloat()) /
                (ILRuntimeMVCS.MVCSBaseData.nguiWidth / ILRuntimeMVCS.MVCSBaseData.nguiHeight);

            float size = this._camera.orthographicSize;


            // Keeps the view edge inside the map, which is centred on the parent origin: mapW 20
            // and a half view of 6 allow x from -4 to 4.
            float maxX = this.mapW / 2 - this.halfScreenW * size;
            float minX = -(this.mapW / 2 - this.halfScreenW * size);

            float maxY = this.mapH / 2 - this.halfScreenH * size;
            float minY = -(this.mapH / 2 - this.halfScreenH * size);


            if (localPos.x > maxX)
            {
                localPos.x = maxX;
            }
            else if (localPos.x < minX)
            {
                localPos.x = minX;
            }

            if (localPos.y > maxY)
            {
                localPos.y = maxY;
            }
            else if (localPos.y < minY)
            {
                localPos.y = minY;

            }
            var wpos = Camera.transform.parent.TransformPoint(localPos);
            // Skips the transform write when the clamped position is unchanged.
            if (this.Camera.transform.position == wpos)
            {
                return;
            }
            this.Camera.transform.position = wpos;

        }

    }
}
