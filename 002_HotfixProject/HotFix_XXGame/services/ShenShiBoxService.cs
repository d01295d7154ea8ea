/*
 * Opens a spirit-sense treasure box and grants random rewards. OpenSsBox turns a grid type id into
 * a box index and draws 2 to 4 distinct reward categories from a shuffled list of six. Category 0
 * rolls currency from SsBox1, and categories 1 to 5 draw a weighted item from SsBox2 to SsBox6.
 * Config entries are underscore-separated integers: id, minimum count, maximum count and rate.
 * Equipment and pill ids are remapped using the average realm of the fight roles before
 * NewItemService adds them and a toast is shown.
 */
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class ShenShiBoxService : MVCSService
    {
        public static string NAME = "ShenShiBoxService";

        private ConfigModel _configModel;

        private GameModel _gameModel;

        private CastingModel _castingModel;

        private NewItemService _newItemService;

        private FightReadyModel _fightReadyModel;

        protected override void init()
        {
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            _castingModel = getModel(CastingModel.NAME) as CastingModel;
            _fightReadyModel = getModel(FightReadyModel.NAME) as FightReadyModel;
            _newItemService = (NewItemService) getService(NewItemService.NAME);
        }

        public void OpenSsBox(int gridDataTypeId)
        {
            int boxId = 0;
            // 900001 to 900003 select boxes 0 to 2. Any other id keeps box 0.
            switch (gridDataTypeId)
            {
                case 900001:
                    boxId = 0;
                    break;
                case 900002:
                    boxId = 1;
                    break;
                case 900003:
                    boxId = 2;
                    break;
            }

            // UnityEngine.Random.Range with ints excludes the upper bound, so n is 2, 3 or 4.
            int n = Random.Range(2, 5);
            // The six indexes are shuffled, so the first n are distinct and no category is granted
            // twice per open.
            var idxs = GetRandomArr(new[] {0, 1, 2, 3, 4, 5});
            for (int i = 0; i < n; i++)
            {
                if (idxs[i] == 0)
                {
                    AddBoxHb(boxId);
                }
                else
                {
                    AddBoxItem(boxId, idxs[i]);
                }
            }
        }

        private void AddBoxHb(int boxId)
        {
            int[] datas = _configModel.SsBox1[boxId].Split('_').Select(int.Parse).ToArray();
            Debug.Log($"神识宝箱--获得货币--宝箱id：{boxId}，货币id：{datas[0]}，最小数量：{datas[1]}，最大数量：{datas[2]}，概率：{datas[3]}");
            var currency = datas[0];
            var minNum = datas[1];
            var maxNum = datas[2];
            var rate = datas[3];
            // The rate acts as a percentage: the roll is 1 to 100, so rate 30 pays out when the
            // roll is 30 or lower.
            if (Random.Range(1, 101) > rate)
            {
                return;
            }

            // Adds 1 to the maximum because the int range excludes its upper bound, so the count
            // is inclusive of maxNum.
            var num = Random.Range(minNum, maxNum + 1);
            switch (currency)
            {
                // Currency 1 adds to rmb and 2 adds to money. Any other id grants nothing and
                // shows no toast.
                case 1:
                    _gameModel.rmb += num;
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, $"获得 仙玉x{num}");
                    break;
                case 2:
                    _gameModel.money += num;
                    dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, $"获得 灵石x{num}");
                    break;
            }
        }

        public void AddBoxItem(int boxId, int type)
        {
            Debug.Log($"神识宝箱--获得物品--宝箱id：{boxId}，物品类型（1装备 2道具 3丹药 4材料 5法决）：{type}");
            var strArr = new[] {""};
            switch (type)
            {
                case 1:
                    strArr = _configModel.SsBox2[boxId];
                    break;
                case 2:
                    strArr = _configModel.SsBox3[boxId];
                    break;
                case 3:
                    strArr = _configModel.SsBox4[boxId];
                    break;
                case 4:
                    strArr = _configModel.SsBox5[boxId];
                    break;
                case 5:
                    strArr = _configModel.SsBox6[boxId];
                    break;
            }

            // Collects the fourth field of every entry and uses the index GLRand.Rand returns from
            // that list to choose the entry.
            List<int> rates = new List<int>();
            foreach (var s in strArr)
            {
                int[] tempDatas = s.Split('_').Select(int.Parse).ToArray();
                rates.Add(tempDatas[3]);
            }

            var index = GLRand.Rand(rates);
            var datas = strArr[index].Split('_').Select(int.Parse).ToArray();
            Debug.Log($"神识宝箱--获得物品--id：{datas[0]}，最小数量：{datas[1]}，最大数量：{datas[2]}，概率：{datas[3]}");
            var minNum = datas[1];
            var maxNum = datas[2];
            var itemId = datas[0];

            // For equipment, the first field is a grade passed to GetZb. For pills, it is a pill
            // id passed to GetDy. Other categories use it directly as the item id.
            switch (type)
            {
                case 1:
                    itemId = GetZb(datas[0]);
                    break;
                case 3:
                    itemId = GetDy(datas[0]);
                    break;
                default:
                    itemId = datas[0];
                    break;
            }

            // -1 means the remap found nothing to give, so no item or toast is produced.
            if (itemId == -1)
            {
                return;
            }

            var num = Random.Range(minNum, maxNum + 1);
            _newItemService.AddItem(itemId, num, false, "-10000");
            ShowAwardToast(itemId, num);
        }

        private int GetZb(int pj)
        {
            // Picks a random equipment kind from 1 to 4, then a random id among those CastingModel
            // lists for that kind, the fight roles' average realm and the grade.
            int leiXing = Random.Range(1, 5);
            int jingJie = _fightReadyModel.GetAverageJJFromFightRoles();
            int[] ids = _castingModel.GetItemIDArr(leiXing, jingJie, pj);
            return ids[Random.Range(0, ids.Length)];
        }

        private int GetDy(int dyId)
        {
            int outDyId = dyId;
            int jingJie = _fightReadyModel.GetAverageJJFromFightRoles();
            // Three pill ids are swapped for realm-indexed ids from config. For two of them, a
            // realm below 2 returns -1 so nothing is granted. Any other pill id passes through
            // unchanged.
            if (dyId == 301001)
            {
                outDyId = _configModel.xsDan[jingJie];
            }
            else if (dyId == 303001)
            {
                if (jingJie < 2)
                {
                    return -1;
                }

                outDyId = _configModel.hyxxDan[jingJie];
            }
            else if (dyId == 303011)
            {
                if (jingJie < 2)
                {
                    return -1;
                }

                outDyId = _configModel.xygzDan[jingJie];
            }

            return outDyId;
        }

        /// <summary>
        /// Shuffles the array in place by swapping each position with a random position, and
        /// returns the same array.
        /// </summary>
        private static int[] GetRandomArr(int[] num)
        {
            for (int x = 0; x < num.Length; x++)
            {
                int tmp = num[x];
                var idx = Random.Range(0, num.Length);
                num[x] = num[idx];
                num[idx] = tmp;
            }

            return num;
        }

        private void ShowAwardToast(int itemId, int num)
        {
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, $"获得 {_configModel.ItemVODic[itemId].name} x{num}");
        }
    }
}
