/*
 * Holds the data behind the activity panels: login-day gifts, daily activeness rewards and level
 * rewards, each paired with UI objects whose visibility follows a claim state. ActiveAward and
 * LevelAward implement IAnalyzeData, whose AnalyzeData turns raw config fields into usable values.
 * ActivityModel.init copies the config dictionaries into its own. It builds new XSDayItem objects
 * from XSLoginAward rows and ItemVODic lookups, while the ActiveAward and LevelAward entries are
 * the same objects that ConfigModel holds. Each dictionary is filled only while it is empty, so
 * calling init again does not add entries twice.
 */
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.models
{
    //标记图片状态
    public enum XSDayGetState
    {
        //可以领取
        canGet,
        //已领取
        had,
        //上锁(活跃度不够)
        locked,
        //满足
        enough
    }

    //登录天数
    public class XSDayItem
    {
        private int id;

        public int Id
        {
            get => id;
            set => id = value;
        }

        public ItemVO item1;
        public ItemVO item2;

        public void SetItemData(ItemVO item1, ItemVO item2)
        {
            this.item1 = item1;
            this.item2 = item2;
        }

        public int num1;
        public int num2;

        public void SetItemNum(int num1, int num2)
        {
            this.num1 = num1;
            this.num2 = num2;
        }

        //容器集合，便于切换状态

        public GameObject had; //已领取
        public GameObject noLive; //未达成
        public GameObject get; //可领取

        public void SetData(GameObject had, GameObject noLive, GameObject get)
        {
            this.had = had;
            this.noLive = noLive;
            this.get = get;
        }

        public XSDayGetState xs;
        
        /// <summary>
        /// Hides all three objects, then shows the one matching xs; the enough state leaves all of
        /// them hidden. SetData must have been called first, or the SetActive calls hit null
        /// references.
        /// </summary>
        public void ResetState()
        {
            had.SetActive(false);
            noLive.SetActive(false);
            get.SetActive(false);
            switch (xs)
            {
                case XSDayGetState.canGet:
                    get.SetActive(true);
                    break;
                case XSDayGetState.had:
                    had.SetActive(true);
                    break;
                case XSDayGetState.locked:
                    noLive.SetActive(true);
                    break;
            }
        }
    }

    //活跃度记录
    public class ActiveAward:IAnalyzeData
    {
        public int Key;
        public int activeNum;
        public XSDayGetState xs;

        public string itemIDs;

        public int itemID1;
        public int itemID2;
        public int itemID3;
        public int num1;
        public int num2;
        public int num3;

        public int Id
        {
            get => Key;
            set => Key = value;
        }

        public void SetItemData(int item1, int item2, int item3)
        {
            this.itemID1 = item1;
            this.itemID2 = item2;
            this.itemID3 = item3;
        }

        public void SetItemNum(int num1, int num2, int num3)
        {
            this.num1 = num1;
            this.num2 = num2;
            this.num3 = num3;
        }

        //容器集合，便于切换状态
        public GameObject had; //已领取
        public GameObject noLive; //未达成
        public GameObject get; //可领取

        public void SetData(GameObject had, GameObject noLive, GameObject get)
        {
            this.had = had;
            this.noLive = noLive;
            this.get = get;
        }

        /// <summary>
        /// Same rule as XSDayItem.ResetState: hide all three, then show at most one.
        /// </summary>
        public void ResetState()
        {
            had.SetActive(false);
            noLive.SetActive(false);
            get.SetActive(false);
            switch (xs)
            {
                case XSDayGetState.canGet:
                    get.SetActive(true);
                    break;
                case XSDayGetState.had:
                    had.SetActive(true);
                    break;
                case XSDayGetState.locked:
                    noLive.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// Parses itemIDs as '_'-separated 'itemId,count' pairs. For example, "101,5_102,3_103,1"
        /// gives itemID1=101/num1=5, itemID2=102/num2=3 and itemID3=103/num3=1. Fewer than three
        /// segments, or a segment without a comma, throws; any segments after the third are
        /// ignored.
        /// </summary>
        public IAnalyzeData AnalyzeData()
        {
            string[] arr = this.itemIDs.Split('_');
            itemID1 = int.Parse(arr[0].Split(',')[0]);
            num1 = int.Parse(arr[0].Split(',')[1]);
            itemID2 = int.Parse(arr[1].Split(',')[0]);
            num2 = int.Parse(arr[1].Split(',')[1]);
            itemID3 = int.Parse(arr[2].Split(',')[0]);
            num3 = int.Parse(arr[2].Split(',')[1]);
            return this;
        }
    }

    //等级礼包
    public class XSLoginAward
    {
        public int Key;
        public int itemID1;
        public int itemID2;
        public int num1;
        public int num2;
    }

    //等级奖励（数组）
    public class LevelAward:IAnalyzeData
    {
        public int Key;
        public int[] item1Arr;
        public int[] item2Arr;
        public int[] num1Arr;
        public int[] num2Arr;

        public int item1;
        public int item2;
        public int num1;
        public int num2;

        public XSDayGetState xs1;
        public XSDayGetState xs2;

        public GameObject had;
        public GameObject locked;
        public GameObject get;

        public IAnalyzeData AnalyzeData()
        {
            // The stored value is the chosen index plus one, so 0, which is also what an absent
            // key returns, becomes -1 here and means nothing has been saved yet.
            int index = PlayerPrefs.GetInt("LevelAward");
            index--;
            if (index == -1)
            {
                //没有记录，  1. 就是第一次直接 RandomNum 
                //           2. 是最后一个， 都领完了 RandomNum
                index = UnityEngine.Random.Range(0, 6);
                PlayerPrefs.SetInt("LevelAward",index + 1);
            }

            // All four arrays are read at the same index, so each needs an element there; an
            // out-of-range index throws.
            this.item1 = item1Arr[index];
            this.item2 = item2Arr[index];
            this.num1 = num1Arr[index];
            this.num2 = num2Arr[index];
            return this;
        }
    }

    public class ActivityModel : MVCSModel
    {
        /// <summary>
        /// Keyed by the config key and filled once from XSLoginAwardDic in init.
        /// </summary>
        public Dictionary<int, XSDayItem> daysData = new Dictionary<int, XSDayItem>();
        public Dictionary<int, ActiveAward> activeData = new Dictionary<int, ActiveAward>();
        public Dictionary<int, LevelAward> levelData = new Dictionary<int, LevelAward>();

        ConfigModel config;
        public int activeSum; //活跃度
        public int activeRefreshTime; //活跃度刷新时间
        public new static string NAME = "ActivityModel";

        public override void init()
        {
            config = getModel(ConfigModel.NAME) as ConfigModel;


            //初始化活动数据
            //整理7天數的真实数据
            if (daysData.Count == 0)
            {
                // Each login row's item ids must exist in ItemVODic, or the lookup throws.
                Dictionary<int, XSLoginAward> dic = config.XSLoginAwardDic;

                for (int i = 0; i < dic.Count; i++)
                {
                    // ElementAt walks the dictionary from its start on each call, so entries are
                    // visited in the dictionary's enumeration order.
                    var kvp = dic.ElementAt(i);
                    int Key = kvp.Key;
                    XSLoginAward val = kvp.Value;

                    var day = new XSDayItem();
                    day.Id = Key;
                    day.SetItemData(config.ItemVODic[val.itemID1], config.ItemVODic[val.itemID2]);
                    day.SetItemNum(val.num1, val.num2);
                    daysData.Add(Key, day);
                    
                }
            }
            //初始化活动数据
            //日常活跃度礼包
            if (activeData.Count <= 0)
            {
                Dictionary<int, ActiveAward> dic = config.ActiveAwardDic;

                for (int i = 0; i < dic.Count; i++)
                {
                    var kvp = dic.ElementAt(i);
                    int key = kvp.Key;
                    ActiveAward val = kvp.Value;

                    // Stores the config's ActiveAward object itself, so state written to it later
                    // is also visible through config.ActiveAwardDic.
                    activeData.Add(key, val);
                }
            }

            //初始化活动数据
            //等级奖励
            if (levelData.Count <= 0)
            {
                Dictionary<int, LevelAward> dic = config.LevelAwardDic;

                for (int i = 0; i < dic.Count; i++)
                {
                    var kvp = dic.ElementAt(i);
                    int Key = kvp.Key;
                    LevelAward val = kvp.Value;

                    // Both reward states start locked. These writes also land on the config's own
                    // LevelAward objects.
                    val.xs1 = XSDayGetState.locked;
                    val.xs2 = XSDayGetState.locked;
                    levelData.Add(Key, val);
                }
            }
        }
    }
}
