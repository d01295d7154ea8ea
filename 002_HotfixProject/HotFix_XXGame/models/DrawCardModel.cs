/*
 * Holds the player's card-draw state: four free-draw times keyed by a pool code (1 or 2) and a
 * cost type (0 or 1), ten-draw free times and counts, a draw count and a points value. InitData
 * fills the fields from a JSON string it is given. GetCurFreeDrawTime and SetFreeDrawTime read and
 * write the same four free-draw fields through one shared (gtOrGf, costType) mapping, and
 * GetYunShiId maps that pair to an item id. Writing GtJiFen dispatches GTJIFEN_CHANGE, so
 * listeners are notified whenever InitData loads the points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using LitJson;
using UnityEngine;


namespace HotFix_XXGame.models
{
    public class DrawCardModel : MVCSModel
    {
        public static string NAME = "DrawCardModel";
        public int GtLSFreeDrawTime;
        public int GtXYFreeDrawTime;
        public int GfLSFreeDrawTime;
        public int GfXYFreeDrawTime;

        public int drawCountXY;


        public int LSTenFreeTime;
        public int XYTenFreeTime;
        public int LSTenFreeCount;
        public int XYTenFreeCount;


        /// <summary>
        /// Backing field for GtJiFen; assign through the property so that the change event fires.
        /// </summary>
        private int _gtJiFen;
        public int GtJiFen
        {
            get { return _gtJiFen; }
            // Dispatches on every assignment, even when the new value equals the old one, so a
            // reload with unchanged points still notifies listeners.
            set
            {
                _gtJiFen = value;
                Dispatcher.getInstance().dispatchEvent(GlobalEvent.GTJIFEN_CHANGE);
            }
        }

        public List<ItemVO> gtDrawPoolA = new List<ItemVO>();
        public List<ItemVO> gtDrawPoolB = new List<ItemVO>();

        public List<ItemVO> gfDrawPoolA = new List<ItemVO>();
        public List<ItemVO> gfDrawPoolB = new List<ItemVO>();

        public Dictionary<int, List<int>> gtBookDrawPoolA = new Dictionary<int, List<int>>();

        public int DayDrawCardCount
        {
            get;
            set;
        }

        public override void init()
        {

        }


        /// <summary>
        /// Parses the JSON object and sets each field from its key, using 0 when the key is absent;
        /// for example, an object holding only GtJiFen of 30 sets GtJiFen to 30 and every other
        /// counter to 0.
        /// </summary>
        public void InitData(string info)
        {
            Debug.Log("抽卡信息--:" + info);
            // The exact string "{}" returns early and leaves every field at its previous value,
            // unlike an object with missing keys, which zeroes them.
            if (info == "{}")
            {
                Debug.Log("抽卡信息为空！！！");
                return;
            }
            JsonData data = JsonMapper.ToObject(info);

            GtLSFreeDrawTime = data.Keys.Contains("GtLSFreeDrawTime") ? (int)data["GtLSFreeDrawTime"] : 0;
            GtXYFreeDrawTime = data.Keys.Contains("GtXYFreeDrawTime") ? (int)data["GtXYFreeDrawTime"] : 0;
            GfLSFreeDrawTime = data.Keys.Contains("GfLSFreeDrawTime") ? (int)data["GfLSFreeDrawTime"] : 0;
            GfXYFreeDrawTime = data.Keys.Contains("GfXYFreeDrawTime") ? (int)data["GfXYFreeDrawTime"] : 0;

            drawCountXY = data.Keys.Contains("drawCountXY") ? (int)data["drawCountXY"] : 0;

            LSTenFreeTime = data.Keys.Contains("LSTenFreeTime") ? (int)data["LSTenFreeTime"] : 0;

            XYTenFreeTime = data.Keys.Contains("XYTenFreeTime") ? (int)data["XYTenFreeTime"] : 0;
            LSTenFreeCount = data.Keys.Contains("LSTenFreeCount") ? (int)data["LSTenFreeCount"] : 0;
            XYTenFreeCount = data.Keys.Contains("XYTenFreeCount") ? (int)data["XYTenFreeCount"] : 0;

            // Set last and through the property, so the GTJIFEN_CHANGE event fires after all other
            // fields are already loaded.
            GtJiFen = data.Keys.Contains("GtJiFen") ? (int)data["GtJiFen"] : 0;
        }

        /// <summary>
        /// A gtOrGf of 1 selects the Gt fields and 2 selects the Gf fields; a costType of 0 selects
        /// LS and 1 selects XY. For example, (2, 1) returns GfXYFreeDrawTime, while any pair
        /// outside the mapping, such as (3, 0), returns 0.
        /// </summary>
        public int GetCurFreeDrawTime(int gtOrGf, int costType)
        {
            int time = 0;
            if (gtOrGf == 1)
            {
                if (costType == 0)
                {
                    time = GtLSFreeDrawTime;
                }
                else if (costType == 1)
                {
                    time = GtXYFreeDrawTime;
                }
            } else if (gtOrGf == 2)
            {
                if (costType == 0)
                {
                    time = GfLSFreeDrawTime;
                }
                else if (costType == 1)
                {
                    time = GfXYFreeDrawTime;
                }
            }

            return time;
        }

        /// <summary>
        /// Uses the same mapping as GetCurFreeDrawTime; a pair outside it changes nothing.
        /// </summary>
        public void SetFreeDrawTime(int gtOrGf, int costType, int tempTime)
        {
            if (gtOrGf == 1)
            {
                if (costType == 0)
                {
                    GtLSFreeDrawTime = tempTime;
                } else if (costType == 1)
                {
                    GtXYFreeDrawTime = tempTime;
                }
            }
            else if (gtOrGf == 2)
            {
                if (costType == 0)
                {
                    GfLSFreeDrawTime = tempTime;
                }
                else if (costType == 1)
                {
                    GfXYFreeDrawTime = tempTime;
                }
            }
        }

        /// <summary>
        /// Maps the same (gtOrGf, costType) pairs to a fixed item id.
        /// </summary>
        public int GetYunShiId(int gtOrGf, int costType)
        {
            int useYunShiId = 0;
            if (gtOrGf == 1)
            {
                if (costType == 0)
                {
                    useYunShiId = 800005;
                }
                else if (costType == 1)
                {
                    useYunShiId = 800006;
                }
            } else if (gtOrGf == 2)
            {
                if (costType == 0)
                {
                    useYunShiId = 800002;
                }
                else if (costType == 1)
                {
                    useYunShiId = 800003;
                }
            }
            // An unmatched pair logs an error and falls back to the id used for (1, 0), so callers
            // always receive a nonzero id.
            if (useYunShiId == 0)
            {
                Debug.LogError(string.Format("运石id获取错误 gtOrGf:{0}, costType:{1}", gtOrGf, costType));
                return 800005;
            }

            return useYunShiId;
        }
    }
}
