/*
 * Covers a grid map with cloud sprites over cells the player has not explored yet, and saves the
 * explored cells per map through MapModel. Clouds sit only on grid keys whose two coordinates are
 * both multiples of 3, and each cloud GameObject is named after its key. InitMapCloudFogData must
 * run before InitMapCloudFog, because it loads the cleared keys and finds the cloud parent.
 * DisperseCloudFog then clears cells around the player as they move. Clouds pass between
 * ShowCloudDic while visible, AnimaCloudDic while fading, HideCloudDic once hidden and unUseGo as
 * spares, and changePos recycles them among these.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;
#region
using CoolFramework;
using HotFix_XXGame.unitls;

#endregion

namespace HotFix_XXGame.services
{
    public class FogCloudService : MVCSService
    {
        public static String NAME = "FogCloudService";

        private SingleMapModel _singleMapModel;
        private MapModel _mapModel;
        protected ResLoader childResLoader;

        private Transform _cloudParent;

        private float cloudScale = 1.3f;

        // 已经清除的云ids
        private List<string> _clearedIds = new List<string>();

        private int _widthCount;
        /// <summary>
        /// With 10, each band line spans heightIndex -10 to 10, which is 21 cells per line.
        /// </summary>
        private int _heightCount;

        /// <summary>
        /// Key of the snapped point the band was last centred on. createMore sets it and
        /// ChangeCloud compares against it and updates it.
        /// </summary>
        private string _curCloudWP;

        /// <summary>
        /// Offsets of the eleven lines that make up the band around the player; each is multiplied
        /// by 3 after heightIndex is added to both of its coordinates.
        /// </summary>
        private int[][] _round = new int[][]
        {
            new[] {-2, 3}, new[] {-2, 2}, new[] {-1, 2}, new[] {-1, 1}, new[] {0, 1},
            new[] {0, 0}, new[] {1, 0}, new[] {1, -1}, new[] {2, -1}, new[] {2, -2}, new[] {3, -2}
        };

        /// <summary>
        /// Offsets, times 3, of the cells cleared around the player: the cell itself, its eight
        /// neighbours, and the four cells two steps away along each axis.
        /// </summary>
        private int[][] _disperseRound = new int[][]
        {
            new[] {0, 0}, new[] {0, -1}, new[] {1, -1}, new[] {1, 0}, new[] {1, 1}, new[] {0, 1},
            new[] {-1, 1}, new[] {-1, 0}, new[] {-1, -1}, new[] {2, 0}, new[] {0, 2}, new[] {-2, 0},
            new[] {0, -2}
        };

        // 显示中的云
        public Dictionary<string, GameObject> ShowCloudDic = new Dictionary<string, GameObject>();
        /// <summary>
        /// Hidden clouds keyed by the cell they last covered; changePos takes from here once
        /// unUseGo is empty.
        /// </summary>
        public Dictionary<string, GameObject> HideCloudDic = new Dictionary<string, GameObject>();
        /// <summary>
        /// Clouds still running the disperse tweens; when the fade ends they move to HideCloudDic
        /// or unUseGo.
        /// </summary>
        public Dictionary<string, GameObject> AnimaCloudDic = new Dictionary<string, GameObject>();
        /// <summary>
        /// Spare clouds with alpha 0. createMore adds 50 of them, and changePos takes from the
        /// front of this list first.
        /// </summary>
        public List<GameObject> unUseGo = new List<GameObject>();

        protected override void init()
        {
            _singleMapModel = getModel(SingleMapModel.NAME) as SingleMapModel;
            _mapModel = getModel(MapModel.NAME) as MapModel;

            _widthCount = 4;
            _heightCount = 10;
        }

        /// <summary>
        /// 重置数据
        /// </summary>
        /// <param name="mapGO"></param>
        public void InitMapCloudFogData(GameObject mapGO)
        {
            // Resets all bookkeeping for a new map; the cloud GameObjects themselves are not
            // destroyed here.
            _clearedIds.Clear();
            HideCloudDic.Clear();
            ShowCloudDic.Clear();
            AnimaCloudDic.Clear();
            unUseGo.Clear();

            cloudScale = _singleMapModel.GridWidth == 80 ? 1.75f : 1.3f;

            // If nothing is saved for the map, _clearedIds stays empty from the Clear above.
            GetClearedIds();
            // Clouds are parented under the map's obj_yunContent child, and InitMapCloudFog builds
            // nothing when that child is absent.
            _cloudParent = mapGO.transform.Find("obj_yunContent");
        }

        /// <summary>
        /// 初始化地图云迷雾  每张地图都创建
        /// </summary>
        public void InitMapCloudFog(Vector2 playerPos)
        {
            if (_cloudParent == null)
            {
                Debug.LogError($"地图：{_mapModel.curMapId}，缺少 obj_yunContent");
                return;
            }

            // Builds clouds over the whole grid; playerPos plays no part in which clouds are made.
            createAll();
        }

        /// <summary>
        /// 逐步消除迷雾
        /// </summary>
        /// <param name="playerPos">玩家脚下坐标</param>
        public void DisperseCloudFog(Vector2 playerPos)
        {
            // Snaps the player's cell to the lattice of multiples of 3 and then clears each
            // _disperseRound cell. For example, centre (6, 9) clears (6, 6), (9, 6), (12, 9) and
            // so on.
            Vector2 point = _singleMapModel.getWordPointByCenterPoint(new Vector2(playerPos.x, playerPos.y));
            Vector2 cloudWP = GetCloudWPByPlayerWP(point);

            int curX = ((int) cloudWP.x);
            int curY = ((int) cloudWP.y);

            var dirty = false;

            for (int i = 0; i < _disperseRound.Length; i++)
            {
                int tempX = curX + _disperseRound[i][0] * 3;
                int tempY = curY + _disperseRound[i][1] * 3;
                string id = $"{tempX}_{tempY}";
                // A key is recorded as cleared even when no cloud shows there, so it stays clear
                // on later loads. DisperseCloud only animates keys that are in ShowCloudDic.
                if (!_clearedIds.Contains(id))
                {
                    dirty = true;
                    _clearedIds.Add(id);
                    DisperseCloud(id, playerPos);
                }
            }

            // Saves at most once per call, and only when a new key was cleared.
            if (dirty)
            {
                SetClearedIds();
            }
        }

        /// <summary>
        /// 初始化，创建一片云迷雾
        /// </summary>
        /// <param name="playerPos"></param>
        private void createMore(Vector2 playerPos)
        {
            // Builds clouds only on the band around the player, skipping cleared and off-grid
            // keys.
            Vector2 point = _singleMapModel.getWordPointByCenterPoint(new Vector2(playerPos.x, playerPos.y));
            Vector2 cloudWP = GetCloudWPByPlayerWP(point);
            int curX = ((int) cloudWP.x);
            int curY = ((int) cloudWP.y);
            _curCloudWP = $"{curX}_{curY}";

            int count = 0;

            for (int i = 0; i < _round.Length; i++)
            {
                for (int heightIndex = -_heightCount; heightIndex <= _heightCount; heightIndex++)
                {
                    // For example, _round entry {0, 0} with heightIndex -10 gives offsets of -30,
                    // so the cell is (curX - 30, curY - 30).
                    int tempX = (_round[i][0] + heightIndex) * 3;
                    int tempY = (_round[i][1] + heightIndex) * 3;
                    int x = curX + tempX;
                    int y = curY + tempY;

                    string id = $"{x}_{y}";

                    if (!_clearedIds.Contains(id))
                    {
                        if (_singleMapModel.GridDataDictionary.Keys.Contains(id))
                        {
                            count++;
                            Vector2 tempPos = new Vector2(x, y);
                            GameObject go = CreateOneCloud(tempPos);
                            ShowCloudDic[id] = go;
                        }
                    }
                }
            }


            Debug.Log($" 创建的云迷雾的数量 count:{count}");

            // Makes 50 invisible spares named unUse_ plus an index, for changePos to reuse.
            for (int i = 0; i < 50; i++)
            {
                GameObject cloud = Main.instance.CreateGO("map/MapCloudItem", _cloudParent.transform, Vector3.zero);
                var index = UnityEngine.Random.Range(1, 5);
                cloud.transform.GetComponent<UISprite>().spriteName = "cloud" + index;
                cloud.transform.localScale = new Vector3(cloudScale, cloudScale, 1);
                cloud.name = "unUse_" + i;
                cloud.GetComponent<UISprite>().alpha = 0;
                unUseGo.Add(cloud);
            }
        }

        private void createAll()
        {
            int count = 0;
            foreach (string id in _singleMapModel.GridDataDictionary.Keys)
            {
                string[] temp = id.Split('_');

                // Only keys whose two parts are both multiples of 3 get a cloud. Each grid key
                // must be two integers joined by '_', or the parsing fails.
                if (int.Parse(temp[0]) % 3 == 0 && int.Parse(temp[1]) % 3 == 0 && !_clearedIds.Contains(temp[0] + "_" +
                                                                                                        temp[1]))
                {
                    count++;
                    var pos = new Vector2(float.Parse(temp[0]), float.Parse(temp[1]));
                    GameObject go = CreateOneCloud(pos);
                    ShowCloudDic[id] = go;
                }
            }

            Debug.Log($" 创建的云迷雾的数量 count:{count}");
        }

        /// <summary>
        /// Snaps each truncated coordinate to the nearest multiple of 3: 6 stays 6, 7 goes down to
        /// 6 and 8 goes up to 9. Negatives also work, because the C# remainder keeps the sign: -1
        /// goes to 0 and -2 to -3.
        /// </summary>
        private Vector2 GetCloudWPByPlayerWP(Vector2 playerWordPos)
        {
            Vector2 result = Vector2.zero;
            int x = (int) playerWordPos.x;
            int y = (int) playerWordPos.y;

            if (x % 3 == 0)
            {
                result.x = x;
            }
            else if ((x + 1) % 3 == 0)
            {
                result.x = x + 1;
            }
            else
            {
                result.x = x - 1;
            }

            if (y % 3 == 0)
            {
                result.y = y;
            }
            else if ((y + 1) % 3 == 0)
            {
                result.y = y + 1;
            }
            else
            {
                result.y = y - 1;
            }

            return result;
        }

        private void GetClearedIds()
        {
            // The saved value is the cleared keys joined by '|', the same format SetClearedIds
            // writes.
            var value = _mapModel.GetMapCloudFog();
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            _clearedIds = value.Split('|').ToList();
        }

        private void SetClearedIds()
        {
            // Nothing is written while the list is empty, so any value saved earlier is left as it
            // is.
            if (_clearedIds.Count == 0)
            {
                return;
            }

            // Joins the keys with '|' and no trailing separator, so ["3_6", "9_0"] becomes
            // "3_6|9_0".
            var temp = "";
            for (var i = 0; i < _clearedIds.Count; i++)
            {
                if (i == _clearedIds.Count - 1)
                {
                    temp += _clearedIds[i];
                }
                else
                {
                    temp += (_clearedIds[i] + '|');
                }
            }

            _mapModel.SaveMapCloudFog(temp);
        }

        /// <summary>
        /// 修改云迷雾的位置
        /// </summary>
        /// <param name="playerPos"></param>
        public void ChangeCloud(Vector2 playerPos)
        {
            // Recentres the band when the snapped player point changes; the direction of travel
            // decides which edge lines are moved to the leading side.
            Vector2 point = _singleMapModel.getWordPointByCenterPoint(new Vector2(playerPos.x, playerPos.y));
            Vector2 cloudWP = GetCloudWPByPlayerWP(point);

            int curX = ((int) cloudWP.x);
            int curY = ((int) cloudWP.y);

            // 玩家所在世界坐标位置没有变化
            if (_curCloudWP.Equals($"{curX}_{curY}"))
            {
                return;
            }

            var curPoints = _curCloudWP.Split('_');
            var curCenterPos = _singleMapModel.getCenterPointByWordPoint(new Vector2(int.Parse(curPoints[0]),
                int.Parse(curPoints[1])));
            var newCenterPos = _singleMapModel.getCenterPointByWordPoint(new Vector2(curX, curY));

            // The move's angle is measured from the right vector: a move of (0, +d) gives 90 and a
            // move of (0, -d) gives 270.
            var angle = VectorAngle(newCenterPos - curCenterPos, Vector2.right);
            MapPlayerDirection direction = getMapPlayerDirection(angle);

            // Stored before the shifts run, which read only curX and curY.
            _curCloudWP = $"{curX}_{curY}";

            // Diagonal directions combine the vertical shift with both side shifts of that side.
            switch (direction)
            {
                case MapPlayerDirection.Up:
                    up(curX, curY);
                    break;
                case MapPlayerDirection.LeftUp:
                    up(curX, curY);
                    leftOneRow(curX, curY);
                    leftTwoRow(curX, curY);
                    break;
                case MapPlayerDirection.Left:
                    leftOneRow(curX, curY);
                    leftTwoRow(curX, curY);
                    break;
                case MapPlayerDirection.LeftDown:
                    down(curX, curY);
                    leftOneRow(curX, curY);
                    leftTwoRow(curX, curY);
                    break;
                case MapPlayerDirection.Down:
                    down(curX, curY);
                    break;
                case MapPlayerDirection.RightDown:
                    rightOneRow(curX, curY);
                    rightTwoRow(curX, curY);
                    down(curX, curY);
                    break;
                case MapPlayerDirection.Right:
                    rightOneRow(curX, curY);
                    rightTwoRow(curX, curY);
                    break;
                case MapPlayerDirection.RigthUp:
                    rightOneRow(curX, curY);
                    rightTwoRow(curX, curY);
                    up(curX, curY);
                    break;
                default:
                    break;
            }
        }

        // 往下走，上面消失
        private void down(int curX, int curY)
        {
            // Hands the line just past the high end of the band to its low end. For offset {0, 0}
            // with _heightCount 10, the cloud at (curX + 33, curY + 33) moves to (curX - 30, curY
            // - 30).
            for (int i = 0; i < _round.Length; i++)
            {
                int x = curX + (_round[i][0] + _heightCount + 1) * 3;
                int y = curY + (_round[i][1] + _heightCount + 1) * 3;

                int x2 = curX + (_round[i][0] - _heightCount) * 3;
                int y2 = curY + (_round[i][1] - _heightCount) * 3;

                changePos(new Vector2(x, y), new Vector2(x2, y2));
            }
        }

        // 往上走，下面消失
        private void up(int curX, int curY)
        {
            // Mirror of down: for offset {0, 0}, the cloud at (curX - 33, curY - 33) moves to
            // (curX + 30, curY + 30).
            for (int i = 0; i < _round.Length; i++)
            {
                int x = curX + (_round[i][0] - _heightCount - 1) * 3;
                int y = curY + (_round[i][1] - _heightCount - 1) * 3;

                int x2 = curX + (_round[i][0] + _heightCount) * 3;
                int y2 = curY + (_round[i][1] + _heightCount) * 3;

                changePos(new Vector2(x, y), new Vector2(x2, y2));
            }
        }

        // 往右走，左边消失
        private void rightOneRow(int curX, int curY)
        {
            // Moves the line at offset {-3, 4} to the line at {2, -2}; each heightIndex step moves
            // both coordinates by 3 together.
            int[] index1 = new[] {-3, 4};
            int[] index2 = new[] {2, -2};

            for (int heightIndex = -_heightCount; heightIndex <= _heightCount; heightIndex++)
            {
                int x = curX + (index1[0] + heightIndex) * 3;
                int y = curY + (index1[1] + heightIndex) * 3;

                int x2 = curX + (index2[0] + heightIndex) * 3;
                int y2 = curY + (index2[1] + heightIndex) * 3;

                changePos(new Vector2(x, y), new Vector2(x2, y2));
            }
        }

        // 往右走，左边消失
        private void rightTwoRow(int curX, int curY)
        {
            // Same as rightOneRow for the line at {-3, 3}, which is sent to {3, -2}.
            int[] index1 = new[] {-3, 3};
            int[] index2 = new[] {3, -2};

            for (int heightIndex = -_heightCount; heightIndex <= _heightCount; heightIndex++)
            {
                int x = curX + (index1[0] + heightIndex) * 3;
                int y = curY + (index1[1] + heightIndex) * 3;

                int x2 = curX + (index2[0] + heightIndex) * 3;
                int y2 = curY + (index2[1] + heightIndex) * 3;

                changePos(new Vector2(x, y), new Vector2(x2, y2));
            }
        }

        // 往左走，右边消失
        private void leftOneRow(int curX, int curY)
        {
            // Mirror of rightOneRow with the x and y offsets swapped.
            int[] index1 = new[] {4, -3};
            int[] index2 = new[] {-2, 2};

            for (int heightIndex = -_heightCount; heightIndex <= _heightCount; heightIndex++)
            {
                int x = curX + (index1[0] + heightIndex) * 3;
                int y = curY + (index1[1] + heightIndex) * 3;

                int x2 = curX + (index2[0] + heightIndex) * 3;
                int y2 = curY + (index2[1] + heightIndex) * 3;

                changePos(new Vector2(x, y), new Vector2(x2, y2));
            }
        }

        // 往左走，右边消失
        private void leftTwoRow(int curX, int curY)
        {
            // Mirror of rightTwoRow with the x and y offsets swapped.
            int[] index1 = new[] {3, -3};
            int[] index2 = new[] {-2, 3};

            for (int heightIndex = -_heightCount; heightIndex <= _heightCount; heightIndex++)
            {
                int x = curX + (index1[0] + heightIndex) * 3;
                int y = curY + (index1[1] + heightIndex) * 3;

                int x2 = curX + (index2[0] + heightIndex) * 3;
                int y2 = curY + (index2[1] + heightIndex) * 3;

                changePos(new Vector2(x, y), new Vector2(x2, y2));
            }
        }

        /// <summary>
        /// 获取方向
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        private MapPlayerDirection getMapPlayerDirection(float angle)
        {
            // Matches the angle to 45-degree sectors centred on 45, 90 and so on up to 315, and
            // casts the sector number to MapPlayerDirection. For example, 100 falls in 67.5 to
            // 112.5 and gives (MapPlayerDirection)2. Angles below 22.5, above 337.5 or exactly on
            // a boundary keep the Right default.
            MapPlayerDirection result = MapPlayerDirection.Right;
            float duration = 45f;
            for (int i = 1; i < 8; i++)
            {
                float cur = i * duration;
                if (angle > cur - duration / 2 && angle < cur + duration / 2)
                {
                    result = (MapPlayerDirection) i;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 移动云迷雾的位置
        /// </summary>
        /// <param name="oriPos"></param>
        /// <param name="tagPos"></param>
        private void changePos(Vector2 oriPos, Vector2 tagPos)
        {
            // The order of checks decides reuse. A target that is cleared, off the grid or already
            // covered is refused, and the origin cloud is just hidden. Otherwise the cloud used is
            // the origin cloud itself, then a spare, then the first hidden cloud, and only after
            // those a new one.
            string oriKey = $"{(int) oriPos.x}_{(int) oriPos.y}";
            string tagKey = $"{(int) tagPos.x}_{(int) tagPos.y}";

            // 消失时 如果已经解开了
            if (_clearedIds.Contains(tagKey))
            {
                hideCloud(oriKey);
                return;
            }

            if (!_singleMapModel.GridDataDictionary.ContainsKey(tagKey))
            {
                hideCloud(oriKey);
                return;
            }

            if (ShowCloudDic.ContainsKey(tagKey))
            {
                hideCloud(oriKey);
                return;
            }

            if (ShowCloudDic.ContainsKey(oriKey))
            {
                GameObject go = ShowCloudDic[oriKey];
                // Renaming keeps the name equal to the key, which DisperseCloud and RemoveAllCloud
                // read.
                go.name = tagKey;
                Vector2 newPos = _singleMapModel.getCenterPointByWordPoint(tagPos);
                go.transform.localPosition = newPos;
                go.GetComponent<UISprite>().alpha = 1;


                ShowCloudDic.Remove(oriKey);
                ShowCloudDic.Add(tagKey, go);
                return;
            }

            if (unUseGo.Count != 0)
            {
                GameObject go = unUseGo[0];
                unUseGo.RemoveAt(0);
                ShowCloudDic.Add(tagKey, go);
                go.name = tagKey;
                Vector2 newPos = _singleMapModel.getCenterPointByWordPoint(tagPos);
                go.transform.localPosition = newPos;
                go.GetComponent<UISprite>().alpha = 1;
                return;
            }

            if (HideCloudDic.Count != 0)
            {
                GameObject go = HideCloudDic.First().Value;
                HideCloudDic.Remove(HideCloudDic.First().Key);
                ShowCloudDic.Add(tagKey, go);
                go.name = tagKey;
                Vector2 newPos = _singleMapModel.getCenterPointByWordPoint(tagPos);
                go.transform.localPosition = newPos;
                go.GetComponent<UISprite>().alpha = 1;
                return;
            }

            Debug.LogError($"创建新的 云 ~~~~");
            GameObject go1 = CreateOneCloud(tagPos);
            ShowCloudDic[tagKey] = go1;
        }

        private GameObject CreateOneCloud(Vector2 worldPos)
        {
            Vector2 posi = _singleMapModel.getCenterPointByWordPoint(worldPos);

            GameObject cloud = Main.instance.CreateGO("map/MapCloudItem", _cloudParent, posi);
            // Random.Range with int bounds excludes the upper bound, so sprites cloud1 to cloud4
            // are picked; the name set next lets DisperseCloud read the coordinates back.
            var index = UnityEngine.Random.Range(1, 5);
            cloud.transform.GetComponent<UISprite>().spriteName = "cloud" + index;

            // 名字 用于唯一标识
            cloud.name = $"{(int) worldPos.x}_{(int) worldPos.y}";

            cloud.transform.localPosition = posi;
            cloud.transform.localScale = new Vector3(cloudScale, cloudScale, 1);
            return cloud;
        }

        /// <summary>
        /// 移除全部云
        /// </summary>
        public void RemoveAllCloud()
        {
            // Collects the child names first and then hides each one. hideCloud skips names that
            // are not in ShowCloudDic, such as unUse_ spares or clouds already hidden, and every
            // child stays under the parent.
            List<string> temp = new List<string>();
            Debug.LogError($" --------------------  count:{_cloudParent.childCount}");

            for (int i = 0; i < _cloudParent.childCount; i++)
            {
                string name = _cloudParent.GetChild(i).gameObject.name;
                temp.Add(name);
            }

            foreach (var name in temp)
            {
                hideCloud(name);
            }
        }

        private void hideCloud(string cloudId)
        {
            // Only visible clouds are handled.
            if (!ShowCloudDic.TryGetValue(cloudId, out var go))
            {
                return;
            }

            go.GetComponent<UISprite>().alpha = 0;
            ShowCloudDic.Remove(cloudId);
            // If another cloud is already hidden under this key, this one goes to the spares,
            // because Dictionary.Add throws on a duplicate key.
            if (HideCloudDic.ContainsKey(cloudId))
            {
                unUseGo.Add(go);
            }
            else
            {
                HideCloudDic.Add(cloudId, go);
            }
        }

        private void DisperseCloud(string cloudId, Vector2 playerPos)
        {
            // Only visible clouds animate, and each one sits in AnimaCloudDic while its tweens
            // run.
            if (!ShowCloudDic.TryGetValue(cloudId, out var outGo))
            {
                return;
            }

            ShowCloudDic.Remove(cloudId);
            AnimaCloudDic.Add(cloudId, outGo);

            var ids = outGo.name.Split('_').Select(int.Parse).ToList();
            // 每朵云的世界坐标
            var wordPoint = _singleMapModel.getCenterPointByWordPoint(new Vector2(ids[0], ids[1]));
            // Pushes the cloud 30 units straight away from playerPos. A cloud to the right gives
            // VectorAngle 270, and 270 plus 90 is 360, so it moves +30 in x. A cloud directly
            // above gives 0 plus 90, so it moves +30 in y.
            var angle = VectorAngle(wordPoint - playerPos, Vector2.up);

            float divideDistance = 30;
            float newX = wordPoint.x + divideDistance * Math.Cos((angle + 90) * Math.PI / 180).ToFloat();
            float newY = wordPoint.y + divideDistance * Math.Sin((angle + 90) * Math.PI / 180).ToFloat();

            Vector2 newPos = new Vector2(newX, newY);


            // The move lasts 0.4 s and the fade 0.5 s; the bookkeeping changes only when the fade
            // finishes.
            TweenPosition.Begin(outGo, 0.4f, newPos);
            TweenAlpha.Begin(outGo, 0.5f, 0).AddOnFinished(() =>
            {
                AnimaCloudDic.Remove(cloudId);
                // Same duplicate-key rule as in hideCloud.
                if (HideCloudDic.ContainsKey(cloudId))
                {
                    unUseGo.Add(outGo);
                }
                else
                {
                    HideCloudDic.Add(cloudId, outGo);
                }
            });
        }

        /// <summary>
        /// Turns the unsigned 0 to 180 result of Vector2.Angle into the counter-clockwise angle
        /// from to round to from, in the range 0 to 360. For example, from (0, -1) and to (1, 0)
        /// give 90 with cross z of 1, so the result is 270.
        /// </summary>
        private float VectorAngle(Vector2 from, Vector2 to)
        {
            Vector3 cross = Vector3.Cross(from, to);
            float angle = Vector2.Angle(from, to); //计算夹角
            return cross.z > 0 ? 360 - angle : angle;
        }
    }
}
