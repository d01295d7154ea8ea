/*
 * Tracks the alchemy building's level and the current brewing batch, and derives level-dependent
 * numbers from the config tables in ConfigModel. initFirstData sets the level, recomputes which
 * recipes are open along with the speed bonus and success chance, then restores batch progress
 * from a JSON string. ResetAlchemyStat clears that progress. The other methods reach GameModel,
 * GJGModel and ConfigModel through getModel to price the next level-up, total or move recipe
 * materials, and count how many batches the inventory allows.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using System.Collections.Generic;
using Xiuxian;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using LitJson;
using System;

namespace HotFix_XXGame.models
{
    public class AlchemyModel : MVCSModel
    {
        public float nextTimeLess = 0;
        /// <summary>
        /// These batch fields are filled from the ExInfo JSON keys id, an, st, ln and sucn by
        /// initFirstData, and zeroed by ResetAlchemyStat.
        /// </summary>
        public int nowAlchemyId = 0;
        public int nowAlchemyNum = 0;
        public int startTime = 0;
        public int lessNum = 0;
        public int successNum = 0;
        public static string NAME = "AlchemyModel";
        public int lv = 1;
        public int succ = 0;
        /// <summary>
        /// The initializer and ResetAlchemyStat both use -0.001f, so keep the two in step.
        /// </summary>
        public float nextAllTimeLess = -0.001f;
        public int lixianNum = 0;

        public string lixianName;
        public Dictionary<int, bool> openAlchemyDic = new Dictionary<int, bool>();
        public float addSpeed = 1f;


        //==========计算属性=============
        //第一主角
        public RoleVO firstRole
        {
            // Recomputed on every access. It scans role slots 0 to roleIndex-1 and returns the
            // first role whose workType is 3, or null if none matches.
            get
            {
                GameModel _gameModel = (GameModel)getModel(GameModel.NAME);

                for (int i = 0; i < _gameModel.roleIndex; i++)
                {
                    if (_gameModel.roleVODic.ContainsKey(i) && _gameModel.roleVODic[i] != null)
                        if (_gameModel.roleVODic[i].workType == 3)
                            return _gameModel.roleVODic[i];
                }

                return null;
            }
        }



        public void initFirstData(BuildingCommonInfo toClient_LDFInfo)
        {
            ConfigModel _configModel = (ConfigModel)getModel(ConfigModel.NAME);
            lv = toClient_LDFInfo.Lv;

            BaseRoleDataVO _baseDataVO = new BaseRoleDataVO();
             
            // calAdd and calsucc are called with their defaults here, so addSpeed and succ are
            // both left at 0 until a recipe is chosen.
            openAlchemy();
            calAdd();
            calsucc();
            // When ExInfo is empty or "{}", the method returns early, so the batch fields keep
            // whatever values they already had.
            if (toClient_LDFInfo.ExInfo == "{}" || toClient_LDFInfo.ExInfo == "")
            {
                Debug.Log("没有刷新招募数据");
                return;
            }
            var rolej = JsonMapper.ToObject(toClient_LDFInfo.ExInfo);

            // Any key missing from the JSON falls back to 0 for that field.
            startTime = rolej.Keys.Contains("st") ? (int)rolej["st"] : 0;
            nowAlchemyNum = rolej.Keys.Contains("an") ? (int)rolej["an"] : 0;
            lessNum = rolej.Keys.Contains("ln") ? (int)rolej["ln"] : 0;
            nowAlchemyId = rolej.Keys.Contains("id") ? (int)rolej["id"] : 0;
            successNum = rolej.Keys.Contains("sucn") ? (int)rolej["sucn"] : 0;
            Debug.Log("炼丹信息  " + startTime + "  " + nowAlchemyNum + "  " + lessNum + "  " + nowAlchemyId);
        }
        public void ResetAlchemyStat()
        {
            nextTimeLess = 0;
            nextAllTimeLess = -0.001f;
            startTime = 0;
            lessNum = 0;
            nowAlchemyNum = 0;
            nowAlchemyId = 0;
            successNum = 0;
        }


        /// <summary>
        /// 炼金房下一等级信息
        /// </summary>
        /// <returns></returns>
        public LvupNeedVO needBuildLvup()
        {
            GameModel _gameModel = (GameModel)getModel(GameModel.NAME);
            ConfigModel _configModel = (ConfigModel)getModel(ConfigModel.NAME);
            GJGModel _gjgModule = (GJGModel)getModel(GJGModel.NAME);
            // Returns null when the building is at or above the max level, so callers must check
            // before using the result.
            if (lv >= _configModel.alchemyMaxLv)
            {
                Debug.Log("超出等级上限");
                return null;
            }
            LvupNeedVO _vo = new LvupNeedVO();

            // Reads the row for lv + 1, which is the level being bought, not the current one.
            _vo.proIdArr = _gjgModule.getProIdArr(_configModel.alchemyLvupVOArr[lv + 1].proIdArr);
            _vo.proNumArr = _configModel.alchemyLvupVOArr[lv + 1].proNumArr;
            _vo.rmb = _configModel.alchemyLvupVOArr[lv + 1].rmb;

            int _proNum = _vo.proIdArr.Length;
            _vo.hasProNumArr = new int[_proNum];

            int allNum = 0;
            int nowHasNum = 0;
            for (int i = 0; i < _proNum; i++)
            {
                allNum += _vo.proNumArr[i];
                _vo.hasProNumArr[i] = _gjgModule.proDic()[_vo.proIdArr[i]].num;
                // Each material counts toward nowHasNum only up to its requirement, so a surplus
                // of one material cannot cover another.
                if (_vo.hasProNumArr[i] < _vo.proNumArr[i])
                {
                    nowHasNum += _vo.hasProNumArr[i];
                }
                else
                {
                    nowHasNum += _vo.proNumArr[i];
                }
            }

            // The diamond top-up is the missing share of materials times the level's rmb price.
            // For example, needs of 10 and 5 make allNum 15; holding 4 and 8 gives nowHasNum 4 + 5
            // = 9, and (1 - 9/15) * 100 rounds to 40.
            _vo.bq_rmb = (int)Math.Round((1d - (float)nowHasNum / (float)allNum) * _vo.rmb);
            _vo.has_rmb = _gameModel.rmb;
            return _vo;
        }
        //计算研磨开放
        public void openAlchemy()
        {
            ConfigModel _configModel = (ConfigModel)getModel(ConfigModel.NAME);
            // Recipe entries are read by keys 1 through Count. A recipe opens once the building
            // level reaches its build_lv.
            for (int i = 1; i <= _configModel.baseAlchemyVOArr.Count; i++)
            {
                if (lv >= _configModel.baseAlchemyVOArr[i].build_lv)
                {
                    openAlchemyDic[i] = true;
                }
                else
                {
                    openAlchemyDic[i] = false;
                }
            }
        }
        //计算信息
        public void calAdd(int pinjie = 0)
        {

            ConfigModel _configModel = (ConfigModel)getModel(ConfigModel.NAME);
            float add = 0;
            // addSpeed is reset first. It stays 0 unless a workType-3 role exists and a nonzero
            // recipe id is given.
            addSpeed = 0;
            if (firstRole != null && pinjie != 0)
            {
                // _lv is the level of the item that this recipe produces.
                int _lv = _configModel.baseItemVOArr[_configModel.baseAlchemyVOArr[pinjie].item_id].lv;
                foreach (var item in _configModel.alchemyAddArr)
                {
                    // The last matching entry wins. An item level of 0 never earns a bonus.
                    if (item.Value.pj == _lv && item.Value.chenghao == firstRole.alchemyChenghao && _lv != 0)
                    {
                        add = item.Value.add / 100f;
                    }
                }
                // Worked example: alchemySldLv 10 gives 0.07. A matched add of 20 becomes 0.2, and
                // with alchemy 50 that adds 0.1, for a total of 0.17.
                addSpeed = 0.7f * firstRole.alchemySldLv / 100f + add * firstRole.alchemy / 100f;
            }
        }


        //计算概率
        public void calsucc(int alchemyId = 0)
        {
            int _succ = 0;
            succ = 0;
            ConfigModel _configModel = (ConfigModel)getModel(ConfigModel.NAME);
            if (alchemyId != 0)
            {
                _succ = _configModel.baseAlchemyVOArr[alchemyId].succ;
                // The level's base success rate plus the recipe's own rate, for example 30 + 10 =
                // 40. With alchemyId 0 the value stays 0.
                succ = _configModel.alchemyLvupVOArr[lv].succ + _succ;
            }
        }
        //返回丹药所需要材料
        public AlchemyNeedVO getAlchemySubProNum(int alchemyId, int num, int type)
        {
            AlchemyNeedVO vo = new AlchemyNeedVO();
            YaoyuanModel _yaoyuanModel = (YaoyuanModel)getModel(YaoyuanModel.NAME);
            ConfigModel _configModel = (ConfigModel)getModel(ConfigModel.NAME);
            GameModel _gameModel = (GameModel)getModel(GameModel.NAME);
            int _length = _configModel.baseAlchemyVOArr[alchemyId].itemIdArr.Length;
            vo.itemIdArr = new int[_length];
            vo.itemNumArr = new int[_length];
            vo.num = num;
            for (int i = 0; i < _length; i++)
            {
                int _id = _configModel.baseAlchemyVOArr[alchemyId].itemIdArr[i];
                int _num = _configModel.baseAlchemyVOArr[alchemyId].itemNumArr[i];
                vo.itemIdArr[i] = _id;
                vo.itemNumArr[i] = _num * num;
                // type 1 removes the materials from the inventory and type 2 gives them back. Any
                // other value only computes the totals.
                if (type == 1)
                {
                    _gameModel.deleteItemByItemId(vo.itemIdArr[i], vo.itemNumArr[i]);
                }
                else if (type == 2)
                {

                    _gameModel.addItemByItemId(vo.itemIdArr[i], vo.itemNumArr[i], false);
                }
            }
            return vo;

        }
        public int getMaxNum(int alchemyId)
        {
            YaoyuanModel _yaoyuanModel = (YaoyuanModel)getModel(YaoyuanModel.NAME);
            ConfigModel _configModel = (ConfigModel)getModel(ConfigModel.NAME);
            GameModel _gameModel = (GameModel)getModel(GameModel.NAME);
            int _length = _configModel.baseAlchemyVOArr[alchemyId].itemIdArr.Length;
            int[] arr = new int[_length];

            for (int i = 0; i < _length; i++)
            {
                int _id = _configModel.baseAlchemyVOArr[alchemyId].itemIdArr[i];
                int _num = _configModel.baseAlchemyVOArr[alchemyId].itemNumArr[i];
                int numByItemId = _gameModel.getNumByItemId(_id);
                if (numByItemId < _num)
                {
                    arr[i] = 0; //无法再炼
                }
                else
                {
                    // Integer division rounds down, so owning 7 of a material that needs 2 allows
                    // 3 batches.
                    arr[i] = numByItemId / _num; //可以炼的最大个数，喂出来的最小值
                }
            }
            // After an ascending sort, arr[0] is the scarcest material's batch count, which caps
            // the whole recipe. For example, per-material counts of 3 and 5 give 3.
            Array.Sort(arr);

            return arr[0];
        }
        public int ReturnID(int chenghao, int sldLv)
        {
            ConfigModel _configModel = (ConfigModel)getModel(ConfigModel.NAME);

            // A linear scan that returns the id of the first row matching both the title and the
            // proficiency level, or 0 when nothing matches.
            foreach (var item in _configModel.alchemySldVOArr)
            {
                if (item.Value.chenghao == chenghao && item.Value.sldLv == sldLv)
                {
                    return item.Value.id;
                }
            }
            return 0;
        }
    }
}
