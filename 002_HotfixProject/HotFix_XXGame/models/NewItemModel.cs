/*
 * Keeps the player's inventory as ItemVO objects, indexed by DBId, grouped by itemId and split
 * into category dictionaries by type, and builds new items from ConfigModel templates with
 * randomly rolled stats. A server snapshot enters through InitItemData, which clears every index
 * and turns each PropInfo into an item via InitItemVo: a template copy, then getItemVOSX to set
 * stat bounds, RandomItemFightData to roll within them and InitItemVoFmKong to set holes.
 * JsonToItemData then overwrites the roll with the saved JSON attributes, and ClassifyItemVo files
 * the result. ClassifyItemVo and SubClassifyItemVo keep the eight dictionaries holding the same
 * instances, and the query methods read from them by type, owner and equipment position. init must
 * run first, since the builders read the _configModel it sets; RandomItemFightData also fetches
 * CastingModel and changes its state.
 */
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.models
{
    /// <summary>
    /// Other code gets this model through getModel with NAME, the same way this class gets
    /// GameModel, ConfigModel and CastingModel. Call init before any method that reads
    /// _configModel: reInitItemData, getItemLV, getItemVOSX, the InitItemVo family and
    /// RandomItemFightData.
    /// </summary>
    public class NewItemModel: MVCSModel
    {
        /// <summary>
        /// Key under which getModel returns this model.
        /// </summary>
        public static string NAME = "NewItemModel";
        /// <summary>
        /// 所有物品，详见InitItemData()
        /// </summary>
        public Dictionary<int, List<ItemVO>> AllItemVosByItemId { get; } = new Dictionary<int, List<ItemVO>>();
        /// <summary>
        /// Master index keyed by DBId. ClassifyItemVo treats a key already here as a duplicate and
        /// rejects the whole item, so the Add calls on the category dictionaries never meet an
        /// existing key while all eight stay in step. The list index above holds the same objects
        /// grouped by itemId, so several stacks of one item id share a list.
        /// </summary>
        public Dictionary<string, ItemVO> AllItemVos { get; } = new Dictionary<string, ItemVO>();
        /// <summary>
        /// Category views, each keyed by DBId and holding the same ItemVO instances as AllItemVos.
        /// Which one an item lands in depends only on its type: 100 Material, 1000 or 1300 Gt, 1100
        /// or 1200 Gf, 200-299 Equip, 300 Dy, anything else Other.
        /// </summary>
        public Dictionary<string, ItemVO> MaterialItemVos { get; } = new Dictionary<string, ItemVO>();
        public Dictionary<string, ItemVO> GtItemVos { get; } = new Dictionary<string, ItemVO>();
        public Dictionary<string, ItemVO> GfItemVos { get; } = new Dictionary<string, ItemVO>();
        public Dictionary<string, ItemVO> EquipItemVos { get; } = new Dictionary<string, ItemVO>();
        public Dictionary<string, ItemVO> DyItemVos { get; } = new Dictionary<string, ItemVO>();
        public Dictionary<string, ItemVO> OtherItemVos { get; } = new Dictionary<string, ItemVO>();

        /// <summary>
        /// Both are assigned in init. Until it runs, _configModel is null, and every template,
        /// stat-table and level-table lookup below goes through it.
        /// </summary>
        GameModel _gameModel;
        ConfigModel _configModel;
        /// <summary>
        /// Static, so every instance shares it. This class only sets it to true, at the end of
        /// InitItemData, and ClearData does not touch it, so it reports that a full load finished
        /// at least once, not that the dictionaries are filled now.
        /// </summary>
        public static bool IsInitOver = false;

        public override void init()
        {
            _gameModel = (GameModel)getModel(GameModel.NAME);
            _configModel = (ConfigModel)getModel(ConfigModel.NAME);
        }

        /// <summary>
        /// 初始化物品信息
        /// </summary>
        public void InitItemData(AckGetProp ackGetProp)
        {
            // Start from empty so a repeated server snapshot replaces the inventory instead of
            // merging into it. Without this, ClassifyItemVo would reject every DBId already seen
            // as a duplicate and keep the stale objects.
            ClearData();

            // Each PropInfo becomes one ItemVO with its own DBId. A prop whose ItemId is missing
            // from ItemVODic comes back null and is skipped, so the rest of the inventory still
            // loads.
            foreach (var model in ackGetProp.Props)
            {
                var itemVO = PropInfoToItemVo(model);
                if (itemVO == null)
                {
                    //玩家身上存在道具，但配置表里找不到道具，配置表出问题，需要检测
                    DebugTest.Error($"初始化物品错误，解析道具失败，检查配置表，ItemId:{model.ItemId}");
                    continue;
                }
                // Filing happens after the JSON overrides. The category therefore comes from the
                // template type, and the key from the server PropId.
                ClassifyItemVo(itemVO);
            }
            // Set only after the loop ends, so if a conversion throws part way, for example on a
            // JSON attribute string that lacks a required key, the flag keeps its earlier value.
            IsInitOver = true;
        }

        /// <summary>
        /// 通过prop获取ItemVO
        /// </summary>
        private ItemVO PropInfoToItemVo(PropInfo propInfo)
        {
            // Builds from the config template with isDrop false, a null owner and num 1. The
            // freshly rolled stats and holes are then partly replaced by the server's saved values
            // below.
            var itemVO = InitItemVo(propInfo.ItemId, false);
            if (itemVO == null)
            {
                //玩家身上存在道具，但配置表里找不到道具，配置表出问题，需要检测
                DebugTest.Error($"初始化物品错误，解析道具失败，检查配置表，ItemId:{propInfo.ItemId}");
                return null;
            }
            // Quantity and PropId come from the server. PropId becomes the DBId that every
            // dictionary keys on, which makes the item fileable.
            itemVO.num = propInfo.Quantity;
            itemVO.DBId = propInfo.PropId;
            // The JSON runs last, so the server's saved attributes win over the random roll made
            // in InitItemVo.
            JsonToItemData(itemVO, propInfo.Attrib);
            return itemVO;
        }

        /// <summary>
        /// 通过json属性为道具覆盖属性,(怪物掉落的网络有攻击减成，但是本地品阶没有，所以json属性会覆盖vo属性)
        /// </summary>
        public void JsonToItemData(ItemVO itemVo, string jsonStr)
        {
            // Attrib must parse as a JSON object, because every value below is read from it by key
            // name.
            var jd = JsonMapper.ToObject(jsonStr);
            // A blank or missing owner keeps the current Owner. When called from PropInfoToItemVo,
            // that Owner is still the null set by InitItemVo.
            string owner = MyString.GetValueString(jd, "owner");
            itemVo.Owner = string.IsNullOrWhiteSpace(owner) ? itemVo.Owner: owner;

            // type / 100 == 2 covers types 200-299, and 400 and 500 are also read. For example,
            // type 231 gives 2 and is read, while 401 gives 4 but is neither 400 nor 500, so only
            // its owner is applied.
            int type = itemVo.type / 100;
            if (type == 2 || itemVo.type == 400 || itemVo.type == 500)
            {
                // Keys guarded with Contains are optional. When absent, attrAdd, kong and tsKong
                // keep the values InitItemVo gave, while kNum, tskNum, zx, speed, subHurt, fs, dz,
                // addHurt and kb fall back to 0.
                if (jd.Keys.Contains("attrAdd")) 
                    itemVo.attrAdd = float.Parse(jd["attrAdd"].ToString());
                if (jd.Keys.Contains("kong")) 
                    itemVo.Kong = (int)jd["kong"];
                itemVo.KongFumoCount = jd.Keys.Contains("kNum") ? (int)jd["kNum"]:0;
                if (jd.Keys.Contains("tsKong")) 
                    itemVo.TsKong = (int)jd["tsKong"];
                itemVo.TsKongFumoCount = jd.Keys.Contains("tskNum")?(int)jd["tskNum"]:0;
                // The unguarded keys, tp through coo and afdl below, are read without a Contains
                // check. The JSON is therefore expected to carry each of them with an integer
                // value for LitJson's explicit int conversion.
                itemVo.tp = (int)jd["tp"];
                itemVo.gj = (int)jd["gj"];
                itemVo.hfsm = (int)jd["hfsm"];
                // These replace the rolled fightData field by field. atType is not among them, so
                // it keeps the value rolled in InitItemVo.
                itemVo.fightData.hp = (int)jd["hp"];
                itemVo.fightData.mp = (int)jd["mp"];
                itemVo.fightData.at = (int)jd["at"];
                itemVo.fightData.acc = (int)jd["acc"];
                itemVo.fightData.wf = (int)jd["wf"];
                itemVo.fightData.mf = (int)jd["mf"];
                itemVo.fightData.bj = (int)jd["bj"];
                itemVo.fightData.bjHurt = (int)jd["bjHurt"];
                itemVo.fightData.sb = (int)jd["sb"];
                itemVo.fightData.rx = (int)jd["rx"];
                itemVo.fightData.zx = jd.Keys.Contains("zx")?(int)jd["zx"]:0;
                itemVo.fightData.xx = (int)jd["xx"];
                itemVo.fightData.hf = (int)jd["hf"];
                itemVo.fightData.js = (int)jd["js"];
                itemVo.fightData.lj = (int)jd["lj"];
                itemVo.fightData.fj = (int)jd["fj"];
                itemVo.fightData.coo = (int)jd["coo"];
                itemVo.fightData.speed = jd.Keys.Contains("speed") ?(int)jd["speed"]:0;
                itemVo.fightData.subHurt = jd.Keys.Contains("subHurt") ? (int)jd["subHurt"]:0;
                itemVo.fightData.fs = jd.Keys.Contains("fs") ?(int)jd["fs"]:0;
                itemVo.fightData.dz = jd.Keys.Contains("dz") ? (int)jd["dz"]:0;
                itemVo.fightData.addHurt = jd.Keys.Contains("addHurt")?(int)jd["addHurt"]:0;
                itemVo.fightData.kb = jd.Keys.Contains("kb") ? (int)jd["kb"]:0;

                // afdl is the number of extra stat blocks, and with afdl 0 or less the array built
                // by InitItemVoFmKong is kept. For example, afdl 2 with afd_0 = 1 and afd_1 = 0
                // gives a new array of length 2: slot 0 is filled from hp_0, mp_0 and the other _0
                // keys, and slot 1 is null.
                int addCount = (int)jd["afdl"];
                if (addCount > 0)
                {
                    itemVo.addFightDataArr = new FightDataVO[addCount];
                    for (int i = 0; i < addCount; i++)
                    {
                        // afd_i is a presence flag, and any value other than 1 leaves the slot
                        // empty. When it is 1, the suffixed keys are required, except the guarded
                        // ones, which default to 0.
                        if ((int)jd["afd_" + i] == 1)
                        {
                            itemVo.addFightDataArr[i] = new FightDataVO();
                            itemVo.addFightDataArr[i].hp = (int)jd["hp_" + i];
                            itemVo.addFightDataArr[i].mp = (int)jd["mp_" + i];
                            itemVo.addFightDataArr[i].at = (int)jd["at_" + i];
                            itemVo.addFightDataArr[i].acc = (int)jd["acc_" + i];
                            itemVo.addFightDataArr[i].wf = (int)jd["wf_" + i];
                            itemVo.addFightDataArr[i].mf = (int)jd["mf_" + i];
                            itemVo.addFightDataArr[i].bj = (int)jd["bj_" + i];
                            itemVo.addFightDataArr[i].bjHurt = (int)jd["bjHurt_" + i];
                            itemVo.addFightDataArr[i].sb = (int)jd["sb_" + i];
                            itemVo.addFightDataArr[i].rx = (int)jd["rx_" + i];
                            itemVo.addFightDataArr[i].xx = (int)jd["xx_" + i];
                            itemVo.addFightDataArr[i].hf = (int)jd["hf_" + i];
                            itemVo.addFightDataArr[i].js = (int)jd["js_" + i];
                            itemVo.addFightDataArr[i].lj = (int)jd["lj_" + i];
                            itemVo.addFightDataArr[i].fj = (int)jd["fj_" + i];
                            itemVo.addFightDataArr[i].coo = (int)jd["coo_" + i];
                            itemVo.addFightDataArr[i].speed =jd.Keys.Contains( "speed_" + i)? (int)jd["speed_" + i] :0;
                            itemVo.addFightDataArr[i].subHurt = jd.Keys.Contains("subHurt_" + i)? (int)jd["subHurt_" + i]:0;
                            itemVo.addFightDataArr[i].fs = jd.Keys.Contains("fs_" + i)? (int)jd["fs_" + i] :0;
                            itemVo.addFightDataArr[i].dz = jd.Keys.Contains("dz_" + i)? (int)jd["dz_" + i] :0;
                            itemVo.addFightDataArr[i].addHurt = jd.Keys.Contains("addHurt_" + i)? (int)jd["addHurt_" + i]:0;
                            itemVo.addFightDataArr[i].kb = jd.Keys.Contains("kb_"+i)?(int)jd["kb_"+i]:0;
                        }
                        else
                        {
                            // Writing null keeps the array length equal to afdl, so code reading
                            // addFightDataArr meets null entries in the slots marked absent.
                            itemVo.addFightDataArr[i] = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empties all eight indexes together. If only some were cleared, AllItemVos' duplicate
        /// check would disagree with the category dictionaries, and their Add calls in
        /// ClassifyItemVo would throw on keys still present.
        /// </summary>
        private void ClearData()
        {
            AllItemVosByItemId.Clear();
            AllItemVos.Clear();
            MaterialItemVos.Clear();
            GtItemVos.Clear();
            GfItemVos.Clear();
            EquipItemVos.Clear();
            DyItemVos.Clear();
            OtherItemVos.Clear();
        }

        /// <summary>
        /// Rerolls an existing item's stats as a casting result. Bounds are rebuilt from the config
        /// row for jj and lv, but only for stats the item already has above zero, so a recast never
        /// adds a stat the item lacked. The new values are returned, not stored in
        /// itemVo.fightData; on itemVo only the bounds and attrAdd change.
        /// </summary>
        public FightDataVO reInitItemData(ItemVO itemVo)
        {
            var lv = itemVo.lv;
            var type = itemVo.type;
            var jj = itemVo.jj;

            // New bound objects replace the old ones. A stat skipped below keeps a new
            // FightDataVO's starting value in both bounds, and the later roll is drawn between
            // those values.
            itemVo.minBaseFightData = new FightDataVO();
            itemVo.maxBaseFightData = new FightDataVO();
            // jj and lv must select an existing row of the item stat table.
            var itemData = _configModel.itemDataDic[jj][lv];
            if (itemVo.fightData.hp > 0)
            {
                // Each bound is the config value times 0.8 or 1.2, rounded half up by adding 0.5
                // before the truncating int cast, which holds for non-negative values. For hp 37,
                // 29.6 + 0.5 = 30.1 gives 30 and 44.4 + 0.5 = 44.9 gives 44, so the reroll lies in
                // 30 to 44 before scaling.
                itemVo.minBaseFightData.hp = (int)(itemData.hp * 0.8f + 0.5f);
                itemVo.maxBaseFightData.hp = (int)(itemData.hp * 1.2f + 0.5f);
            }
            if (itemVo.fightData.mp > 0)
            {
                itemVo.minBaseFightData.mp = (int)(itemData.mp * 0.8f + 0.5f);
                itemVo.maxBaseFightData.mp = (int)(itemData.mp * 1.2f + 0.5f);
            }
            if (itemVo.fightData.at > 0)
            {
                itemVo.minBaseFightData.at = (int)(itemData.at * 0.8f + 0.5f);
                itemVo.maxBaseFightData.at = (int)(itemData.at * 1.2f + 0.5f);
            }
            if (itemVo.fightData.acc > 0)
            {
                itemVo.minBaseFightData.acc = (int)(itemData.acc * 0.8f + 0.5f);
                itemVo.maxBaseFightData.acc = (int)(itemData.acc * 1.2f + 0.5f);
            }
            if (itemVo.fightData.wf > 0)
            {
                itemVo.minBaseFightData.wf = (int)(itemData.wf * 0.8f + 0.5f);
                itemVo.maxBaseFightData.wf = (int)(itemData.wf * 1.2f + 0.5f);
            }
            if (itemVo.fightData.mf > 0)
            {
                itemVo.minBaseFightData.mf = (int)(itemData.mf * 0.8f + 0.5f);
                itemVo.maxBaseFightData.mf = (int)(itemData.mf * 1.2f + 0.5f);
            }
            if (itemVo.fightData.bj > 0)
            {
                itemVo.minBaseFightData.bj = (int)(itemData.bj * 0.8f + 0.5f);
                itemVo.maxBaseFightData.bj = (int)(itemData.bj * 1.2f + 0.5f);
            }
            if (itemVo.fightData.bjHurt > 0)
            {
                itemVo.minBaseFightData.bjHurt = (int)(itemData.bjHurt * 0.8f + 0.5f);
                itemVo.maxBaseFightData.bjHurt = (int)(itemData.bjHurt * 1.2f + 0.5f);
            }
            if (itemVo.fightData.sb > 0)
            {
                itemVo.minBaseFightData.sb = (int)(itemData.sb * 0.8f + 0.5f);
                itemVo.maxBaseFightData.sb = (int)(itemData.sb * 1.2f + 0.5f);
            }
            if (itemVo.fightData.rx > 0)
            {
                itemVo.minBaseFightData.rx = (int)(itemData.rx * 0.8f + 0.5f);
                itemVo.maxBaseFightData.rx = (int)(itemData.rx * 1.2f + 0.5f);
            }
            // zx is a case where the JSON path sets the stat to 0 when its key is absent. Such an
            // item then gets no zx bounds here.
            if (itemVo.fightData.zx > 0)
            {
                itemVo.minBaseFightData.zx = (int)(itemData.zx * 0.8f + 0.5f);
                itemVo.maxBaseFightData.zx = (int)(itemData.zx * 1.2f + 0.5f);
            }
            if (itemVo.fightData.xx > 0)
            {
                itemVo.minBaseFightData.xx = (int)(itemData.xx * 0.8f + 0.5f);
                itemVo.maxBaseFightData.xx = (int)(itemData.xx * 1.2f + 0.5f);
            }
            if (itemVo.fightData.hf > 0)
            {
                itemVo.minBaseFightData.hf = (int)(itemData.hf * 0.8f + 0.5f);
                itemVo.maxBaseFightData.hf = (int)(itemData.hf * 1.2f + 0.5f);
            }
            if (itemVo.fightData.js > 0)
            {
                itemVo.minBaseFightData.js = (int)(itemData.js * 0.8f + 0.5f);
                itemVo.maxBaseFightData.js = (int)(itemData.js * 1.2f + 0.5f);
            }
            if (itemVo.fightData.lj > 0)
            {
                itemVo.minBaseFightData.lj = (int)(itemData.lj * 0.8f + 0.5f);
                itemVo.maxBaseFightData.lj = (int)(itemData.lj * 1.2f + 0.5f);
            }
            if (itemVo.fightData.fj > 0)
            {
                itemVo.minBaseFightData.fj = (int)(itemData.fj * 0.8f + 0.5f);
                itemVo.maxBaseFightData.fj = (int)(itemData.fj * 1.2f + 0.5f);
            }
            if (itemVo.fightData.coo > 0)
            {
                itemVo.minBaseFightData.coo = (int)(itemData.coo * 0.8f + 0.5f);
                itemVo.maxBaseFightData.coo = (int)(itemData.coo * 1.2f + 0.5f);
            }
            if (itemVo.fightData.speed > 0)
            {
                itemVo.minBaseFightData.speed = (int)(itemData.speed * 0.8f + 0.5f);
                itemVo.maxBaseFightData.speed = (int)(itemData.speed * 1.2f + 0.5f);
            }
            if (itemVo.fightData.subHurt > 0)
            {
                itemVo.minBaseFightData.subHurt = (int)(itemData.subHurt * 0.8f + 0.5f);
                itemVo.maxBaseFightData.subHurt = (int)(itemData.subHurt * 1.2f + 0.5f);
            }
            if (itemVo.fightData.fs > 0)
            {
                itemVo.minBaseFightData.fs = (int)(itemData.fs * 0.8f + 0.5f);
                itemVo.maxBaseFightData.fs = (int)(itemData.fs * 1.2f + 0.5f);
            }
            if (itemVo.fightData.dz > 0)
            {
                itemVo.minBaseFightData.dz = (int)(itemData.dz * 0.8f + 0.5f);
                itemVo.maxBaseFightData.dz = (int)(itemData.dz * 1.2f + 0.5f);
            }
            if (itemVo.fightData.addHurt > 0)
            {
                itemVo.minBaseFightData.addHurt = (int)(itemData.addHurt * 0.8f + 0.5f);
                itemVo.maxBaseFightData.addHurt = (int)(itemData.addHurt * 1.2f + 0.5f);
            }
            // kb is the last bounded stat. atType is never given bounds here, so it rolls between
            // the starting values of the new bound objects.
            if (itemVo.fightData.kb > 0)
            {
                itemVo.minBaseFightData.kb = (int)(itemData.kb * 0.8f + 0.5f);
                itemVo.maxBaseFightData.kb = (int)(itemData.kb * 1.2f + 0.5f);
            }

            // isCast true makes a 2xx item take its multiplier from the casting coefficient for
            // its lv, and isAdd defaults to true, so the reroll is scaled. Types outside 2xx, 4xx
            // and 5xx get an empty FightDataVO.
            return RandomItemFightData(itemVo, true);
        }

        /// <summary>
        /// 改变装备的品级
        /// </summary>
        /// <param name="itemVo">装备</param>
        /// <param name="jj">品阶</param>
        /// <param name="lv">身上装备不改变大的品阶时，不改变lv</param>
        public ItemVO getItemLV(ItemVO itemVo, int jj, int lv = 0, bool isCL = false)
        {
            // A positive lv is taken as given. Otherwise lv is rolled from the jj level table, or
            // from the CL table when isCL is set. That table holds cumulative bounds at keys 0 to
            // 5, and level i is chosen when dic[i-1] <= ranLv < dic[i]. For bounds 0, 50, 80, 95,
            // 99, 100, a roll of 85 gives lv 3 and 99 gives lv 5. A roll outside every band leaves
            // lv unchanged. itemVo.jj is not changed, and bounds built earlier still reflect the
            // old lv.
            if (lv > 0)
            {
                itemVo.lv = lv;
            }
            else
            {
                Dictionary<int, int> dic;
                if (isCL)
                {
                    dic = _configModel.itemLvGLCLDic[jj];
                }
                else
                {
                    dic = _configModel.itemLvGLDic[jj];
                }

                // Integer Random.Range excludes its upper bound, so the roll is 0 to 99.
                int ranLv = UnityEngine.Random.Range(0, 100);
                for (int i = 1; i <= 5; i++)
                {
                    if (ranLv >= dic[i - 1] && ranLv < dic[i])
                    {
                        itemVo.lv = i;
                        break;
                    }
                }
            }

            return itemVo;
        }
        /// <summary>
        /// Builds the stat bounds for types 200-299 from the config row for jj and lv; other types
        /// return at once with their bounds untouched. Types 201, 202, 204, 231, 241 and 261 each
        /// get two fixed stats. lv 1 adds nothing, lv 2 to 4 add one randomly chosen extra, and lv
        /// 5 adds two. Other levels get only the fixed pair, and other 2xx types keep the fresh,
        /// unset bounds. Returns the same instance.
        /// </summary>
        public ItemVO getItemVOSX(ItemVO itemVo)
        {
            if ((int)itemVo.type / 100 != 2) 
                return itemVo;
            var lv = itemVo.lv;
            var type = itemVo.type;
            var jj = itemVo.jj;
            itemVo.minBaseFightData = new FightDataVO();
            itemVo.maxBaseFightData = new FightDataVO();
            var itemData = _configModel.itemDataDic[jj][lv];
            int subType;
            switch (type)
            {
                case 201:
                    itemVo.minBaseFightData.at = (int)(itemData.at * 0.8f + 0.5f);
                    itemVo.maxBaseFightData.at = (int)(itemData.at * 1.2f + 0.5f);
                    itemVo.minBaseFightData.acc = (int)(itemData.acc * 0.8f + 0.5f);
                    itemVo.maxBaseFightData.acc = (int)(itemData.acc * 1.2f + 0.5f);

                    // For lv 2 to 4, bj or bjHurt is chosen with even odds, since integer
                    // Random.Range(0, 2) yields only 0 or 1. lv 5 takes both.
                    switch (lv)
                    {
                        case 1:
                            break;
                        case 2:
                        case 3:
                        case 4:
                            subType = UnityEngine.Random.Range(0, 2);
                            if (subType == 0)
                            {
                                itemVo.minBaseFightData.bj = (int)(itemData.bj * 0.8f + 0.5f);
                                itemVo.maxBaseFightData.bj = (int)(itemData.bj * 1.2f + 0.5f);
                            }
                            else
                            {
                                itemVo.minBaseFightData.bjHurt = (int)(itemData.bjHurt * 0.8f + 0.5f);
                                itemVo.maxBaseFightData.bjHurt = (int)(itemData.bjHurt * 1.2f + 0.5f);
                            }
                            break;
                        case 5:
                            itemVo.minBaseFightData.bj = (int)(itemData.bj * 0.8f + 0.5f);
                            itemVo.maxBaseFightData.bj = (int)(itemData.bj * 1.2f + 0.5f);
                            itemVo.minBaseFightData.bjHurt = (int)(itemData.bjHurt * 0.8f + 0.5f);
                            itemVo.maxBaseFightData.bjHurt = (int)(itemData.bjHurt * 1.2f + 0.5f);
                            break;
                    }
                    break;

                // Same shape as 201, with addHurt in place of bjHurt.
                case 202:
                    itemVo.minBaseFightData.at = (int)(itemData.at * 0.8f + 0.5f); itemVo.maxBaseFightData.at = (int)(itemData.at * 1.2f + 0.5f);
                    itemVo.minBaseFightData.acc = (int)(itemData.acc * 0.8f + 0.5f);
                    itemVo.maxBaseFightData.acc = (int)(itemData.acc * 1.2f + 0.5f);
                    switch (lv)
                    {
                        case 1:
                            break;
                        case 2:
                        case 3:
                        case 4:
                            subType = UnityEngine.Random.Range(0, 2);
                            if (subType == 0)
                            {
                                itemVo.minBaseFightData.bj = (int)(itemData.bj * 0.8f + 0.5f);
                                itemVo.maxBaseFightData.bj = (int)(itemData.bj * 1.2f + 0.5f);
                            }
                            else
                            {
                                itemVo.minBaseFightData.addHurt = (int)(itemData.addHurt * 0.8f + 0.5f);
                                itemVo.maxBaseFightData.addHurt = (int)(itemData.addHurt * 1.2f + 0.5f);
                            }
                            break;
                        case 5:
                            itemVo.minBaseFightData.bj = (int)(itemData.bj * 0.8f + 0.5f);
                            itemVo.maxBaseFightData.bj = (int)(itemData.bj * 1.2f + 0.5f);
                            itemVo.minBaseFightData.addHurt = (int)(itemData.addHurt * 0.8f + 0.5f);
                            itemVo.maxBaseFightData.addHurt = (int)(itemData.addHurt * 1.2f + 0.5f);
                            break;
                    }
                    break;

                // at and acc again, with the extra drawn from zx and addHurt.
                case 204:
                    itemVo.minBaseFightData.at = (int)(itemData.at * 0.8f + 0.5f);
                    itemVo.maxBaseFightData.at = (int)(itemData.at * 1.2f + 0.5f);
                    itemVo.minBaseFightData.acc = (int)(itemData.acc * 0.8f + 0.5f);
                    itemVo.maxBaseFightData.acc = (int)(itemData.acc * 1.2f + 0.5f);
                    switch (lv)
                    {
                        case 1:
                            break;
                        case 2:
                        case 3:
                        case 4:
                            subType = UnityEngine.Random.Range(0, 2);
                            if (subType == 0)
                            {
                                itemVo.minBaseFightData.zx = (int)(itemData.zx * 0.8f + 0.5f);
                                itemVo.maxBaseFightData.zx = (int)(itemData.zx * 1.2f + 0.5f);
                            }
                            else
                            {
                                itemVo.minBaseFightData.addHurt = (int)(itemData.addHurt * 0.8f + 0.5f);
                                itemVo.maxBaseFightData.addHurt = (int)(itemData.addHurt * 1.2f + 0.5f);
                            }
                            break;

                        case 5:

                            itemVo.minBaseFightData.zx = (int)(itemData.zx * 0.8f + 0.5f);
                            itemVo.maxBaseFightData.zx = (int)(itemData.zx * 1.2f + 0.5f);
                            itemVo.minBaseFightData.addHurt = (int)(itemData.addHurt * 0.8f + 0.5f);
                            itemVo.maxBaseFightData.addHurt = (int)(itemData.addHurt * 1.2f + 0.5f);
                            break;
                    }
                    break;

                // Fixed hp and wf. For lv 2 to 4, one of rx, mf, subHurt and kb is chosen, each
                // with odds 1 in 4.
                case 231:
                    itemVo.minBaseFightData.hp = (int)(itemData.hp * 0.8f + 0.5f);
                    itemVo.maxBaseFightData.hp = (int)(itemData.hp * 1.2f + 0.5f);
                    itemVo.minBaseFightData.wf = (int)(itemData.wf * 0.8f + 0.5f);
                    itemVo.maxBaseFightData.wf = (int)(itemData.wf * 1.2f + 0.5f);
                    switch (lv)
                    {
                        case 1:
                            break;
                        case 2:
                        case 3:
                        case 4:
                            int ran = UnityEngine.Random.Range(0, 4);
                            switch (ran)
                            {
                                case 0:
                                    itemVo.minBaseFightData.rx = (int)(itemData.rx * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.rx = (int)(itemData.rx * 1.2f + 0.5f);
                                    break;
                                case 1:
                                    itemVo.minBaseFightData.mf = (int)(itemData.mf * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.mf = (int)(itemData.mf * 1.2f + 0.5f);
                                    break;
                                case 2:
                                    itemVo.minBaseFightData.subHurt = (int)(itemData.subHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.subHurt = (int)(itemData.subHurt * 1.2f + 0.5f);
                                    break;
                                case 3:
                                    itemVo.minBaseFightData.kb = (int)(itemData.kb * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.kb = (int)(itemData.kb * 1.2f + 0.5f);
                                    break;
                            }
                            break;
                        case 5:
                            // lv 5 draws one of six cases, which are exactly the six distinct
                            // pairs of rx, mf, subHurt and kb. Each pair has odds 1 in 6, and no
                            // stat appears twice.
                            switch (UnityEngine.Random.Range(0, 6))
                            {
                                case 0:
                                    itemVo.minBaseFightData.rx = (int)(itemData.rx * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.rx = (int)(itemData.rx * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.mf = (int)(itemData.mf * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.mf = (int)(itemData.mf * 1.2f + 0.5f);
                                    break;
                                case 1:
                                    itemVo.minBaseFightData.rx = (int)(itemData.rx * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.rx = (int)(itemData.rx * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.subHurt = (int)(itemData.subHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.subHurt = (int)(itemData.subHurt * 1.2f + 0.5f);
                                    break;
                                case 2:
                                    itemVo.minBaseFightData.rx = (int)(itemData.rx * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.rx = (int)(itemData.rx * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.kb = (int)(itemData.kb * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.kb = (int)(itemData.kb * 1.2f + 0.5f);
                                    break;
                                case 3:
                                    itemVo.minBaseFightData.subHurt = (int)(itemData.subHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.subHurt = (int)(itemData.subHurt * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.kb = (int)(itemData.kb * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.kb = (int)(itemData.kb * 1.2f + 0.5f);
                                    break;

                                case 4:
                                    itemVo.minBaseFightData.mf = (int)(itemData.mf * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.mf = (int)(itemData.mf * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.subHurt = (int)(itemData.subHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.subHurt = (int)(itemData.subHurt * 1.2f + 0.5f);
                                    break;

                                case 5:
                                    itemVo.minBaseFightData.mf = (int)(itemData.mf * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.mf = (int)(itemData.mf * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.kb = (int)(itemData.kb * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.kb = (int)(itemData.kb * 1.2f + 0.5f);
                                    break;
                            }
                            break;
                    }
                    break;

                // Fixed speed and sb. The extra pool is wf, zx, addHurt and bjHurt, used singly at
                // lv 2 to 4 and as one of the six pairs at lv 5.
                case 241:
                    itemVo.minBaseFightData.speed = (int)(itemData.speed * 0.8f + 0.5f);
                    itemVo.maxBaseFightData.speed = (int)(itemData.speed * 1.2f + 0.5f);
                    itemVo.minBaseFightData.sb = (int)(itemData.sb * 0.8f + 0.5f);
                    itemVo.maxBaseFightData.sb = (int)(itemData.sb * 1.2f + 0.5f);
                    switch (lv)
                    {
                        case 1:
                            break;

                        case 2:
                        case 3:
                        case 4:
                            int ran = UnityEngine.Random.Range(0, 4);
                            switch (ran)
                            {
                                case 0:
                                    itemVo.minBaseFightData.wf = (int)(itemData.wf * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.wf = (int)(itemData.wf * 1.2f + 0.5f);
                                    break;
                                case 1:
                                    itemVo.minBaseFightData.zx = (int)(itemData.zx * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.zx = (int)(itemData.zx * 1.2f + 0.5f);
                                    break;
                                case 2:
                                    itemVo.minBaseFightData.addHurt = (int)(itemData.addHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.addHurt = (int)(itemData.addHurt * 1.2f + 0.5f);
                                    break;
                                case 3:
                                    itemVo.minBaseFightData.bjHurt = (int)(itemData.bjHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.bjHurt = (int)(itemData.bjHurt * 1.2f + 0.5f);
                                    break;
                            }
                            break;
                        case 5:
                            switch (UnityEngine.Random.Range(0, 6))
                            {
                                case 0:
                                    itemVo.minBaseFightData.wf = (int)(itemData.wf * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.wf = (int)(itemData.wf * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.zx = (int)(itemData.zx * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.zx = (int)(itemData.zx * 1.2f + 0.5f);
                                    break;
                                case 1:

                                    itemVo.minBaseFightData.wf = (int)(itemData.wf * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.wf = (int)(itemData.wf * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.addHurt = (int)(itemData.addHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.addHurt = (int)(itemData.addHurt * 1.2f + 0.5f);
                                    break;
                                case 2:
                                    itemVo.minBaseFightData.wf = (int)(itemData.wf * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.wf = (int)(itemData.wf * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.bjHurt = (int)(itemData.bjHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.bjHurt = (int)(itemData.bjHurt * 1.2f + 0.5f);
                                    break;
                                case 3:
                                    itemVo.minBaseFightData.zx = (int)(itemData.zx * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.zx = (int)(itemData.zx * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.bjHurt = (int)(itemData.bjHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.bjHurt = (int)(itemData.bjHurt * 1.2f + 0.5f);
                                    break;
                                case 4:
                                    itemVo.minBaseFightData.zx = (int)(itemData.zx * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.zx = (int)(itemData.zx * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.addHurt = (int)(itemData.addHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.addHurt = (int)(itemData.addHurt * 1.2f + 0.5f);
                                    break;
                                case 5:
                                    itemVo.minBaseFightData.addHurt = (int)(itemData.addHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.addHurt = (int)(itemData.addHurt * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.bjHurt = (int)(itemData.bjHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.bjHurt = (int)(itemData.bjHurt * 1.2f + 0.5f);
                                    break;
                            }
                            break;
                    }
                    break;

                // Fixed mf and bj. The extra pool is rx, sb, subHurt and kb, with the same single
                // or pair rule as 231 and 241.
                case 261:
                    itemVo.minBaseFightData.mf = (int)(itemData.mf * 0.8f + 0.5f);
                    itemVo.maxBaseFightData.mf = (int)(itemData.mf * 1.2f + 0.5f);
                    itemVo.minBaseFightData.bj = (int)(itemData.bj * 0.8f + 0.5f);
                    itemVo.maxBaseFightData.bj = (int)(itemData.bj * 1.2f + 0.5f);
                    switch (lv)
                    {
                        case 1:
                            break;

                        case 2:
                        case 3:
                        case 4:
                            int ran = UnityEngine.Random.Range(0, 4);
                            switch (ran)
                            {
                                case 0:
                                    itemVo.minBaseFightData.rx = (int)(itemData.rx * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.rx = (int)(itemData.rx * 1.2f + 0.5f);
                                    break;
                                case 1:
                                    itemVo.minBaseFightData.sb = (int)(itemData.sb * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.sb = (int)(itemData.sb * 1.2f + 0.5f);
                                    break;
                                case 2:
                                    itemVo.minBaseFightData.subHurt = (int)(itemData.subHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.subHurt = (int)(itemData.subHurt * 1.2f + 0.5f);
                                    break;
                                case 3:
                                    itemVo.minBaseFightData.kb = (int)(itemData.kb * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.kb = (int)(itemData.kb * 1.2f + 0.5f);
                                    break;
                            }
                            break;


                        case 5:
                            switch (UnityEngine.Random.Range(0, 6))
                            {
                                case 0:
                                    itemVo.minBaseFightData.rx = (int)(itemData.rx * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.rx = (int)(itemData.rx * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.sb = (int)(itemData.sb * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.sb = (int)(itemData.sb * 1.2f + 0.5f);

                                    break;
                                case 1:

                                    itemVo.minBaseFightData.rx = (int)(itemData.rx * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.rx = (int)(itemData.rx * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.subHurt = (int)(itemData.subHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.subHurt = (int)(itemData.subHurt * 1.2f + 0.5f);
                                    break;
                                case 2:
                                    itemVo.minBaseFightData.rx = (int)(itemData.rx * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.rx = (int)(itemData.rx * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.kb = (int)(itemData.kb * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.kb = (int)(itemData.kb * 1.2f + 0.5f);
                                    break;
                                case 3:
                                    itemVo.minBaseFightData.subHurt = (int)(itemData.subHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.subHurt = (int)(itemData.subHurt * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.kb = (int)(itemData.kb * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.kb = (int)(itemData.kb * 1.2f + 0.5f);
                                    break;
                                case 4:
                                    itemVo.minBaseFightData.sb = (int)(itemData.sb * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.sb = (int)(itemData.sb * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.subHurt = (int)(itemData.subHurt * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.subHurt = (int)(itemData.subHurt * 1.2f + 0.5f);
                                    break;
                                case 5:
                                    itemVo.minBaseFightData.sb = (int)(itemData.sb * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.sb = (int)(itemData.sb * 1.2f + 0.5f);
                                    itemVo.minBaseFightData.kb = (int)(itemData.kb * 0.8f + 0.5f);
                                    itemVo.maxBaseFightData.kb = (int)(itemData.kb * 1.2f + 0.5f);
                                    break;
                            }
                            break;
                    }
                    break;
            }

            // Only the bounds are written here. The actual stats come from a later
            // RandomItemFightData call, which is why InitItemVo calls this first.
            return itemVo;
        }
        /// <summary>
        /// Main factory. It returns null when itemId is absent from ItemVODic; otherwise it returns
        /// a new ItemVO copied from that template, with rolled stats and holes. Order matters: lv
        /// is copied before getItemVOSX sets the bounds, RandomItemFightData then draws from those
        /// bounds, and InitItemVoFmKong reads lv last.
        /// </summary>
        public ItemVO InitItemVo(int itemId, bool isDrop, string owner, int num)
        {
            ItemVO itemVo = new ItemVO();
            if (!_configModel.ItemVODic.ContainsKey(itemId)) return null;
            var model = _configModel.ItemVODic[itemId];
            itemVo.itemId = model.itemId;
            itemVo.name = model.name;
            itemVo.type = model.type;
            itemVo.childType = model.childType;

            itemVo.Owner = owner;
            itemVo.isInbag = model.isInbag;
            itemVo.lv = model.lv;
            itemVo.kind = model.kind;
            itemVo.pic = model.pic;

            getItemVOSX(itemVo);
            // isDrop is passed as isCast and isAdd is false, so the multiplier is forced to 1 and
            // attrAdd ends as 1, yet the CastingModel calls still run. Types outside 2xx, 4xx and
            // 5xx reach the error log there and get an empty FightDataVO.
            itemVo.fightData = RandomItemFightData(itemVo, isDrop, false);

            itemVo.tp = model.tp;

            itemVo.gj = model.gj;
            itemVo.hfsm = model.hfsm;
            // num comes from the caller, not the template. DBId is not set, so ClassifyItemVo
            // refuses the result until one is assigned, as PropInfoToItemVo and InitItemVoWithDbId
            // do.
            itemVo.num = num;
            itemVo.sell = model.sell;
            itemVo.des = model.des;

            itemVo.is_add = model.is_add;
            itemVo.maxAdd = model.maxAdd;
            itemVo.gtId = model.gtId;
            itemVo.gfId = model.gfId;

            // Holes are set last, for every item type, and only lv decides the outcome.
            InitItemVoFmKong(itemVo);
            return itemVo;
        }
        
        /// <summary>
        /// 装备生成属性
        /// </summary>
        /// <param name="itemVo"></param>
        public void InitItemVoFmKong(ItemVO itemVo)
        {
            // lv 1 items get no Kong and keep their addFightDataArr untouched. For lv 2, Kong is
            // drawn from 1 to 3, since Range(1, 4) excludes 4. For lv 3 and above, it is drawn
            // from 1 to 8.
            if (itemVo.lv == 1) return;
            int Kong = 9;
            if (itemVo.lv == 2) Kong = 4;
            itemVo.Kong = UnityEngine.Random.Range(1,Kong);
            //初始化主词条
            List<int> allKongs = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8 };
            // lv 4 and 5 also get a TsKong from the seven values left after removing Kong, so the
            // two always differ. For example, Kong 3 leaves {1,2,4,5,6,7,8}, and an index roll of
            // 0 to 6 picks from it.
            if (itemVo.lv == 4 || itemVo.lv == 5)
            {
                if (allKongs.Contains(itemVo.Kong)) allKongs.Remove(itemVo.Kong);
                itemVo.TsKong = allKongs[UnityEngine.Random.Range(0, allKongs.Count)];
            }

            // lv 4 and 5 always get two empty slots here, because TsKong is then 1 to 8. For other
            // levels TsKong is not set here, so the slot count depends on the value the ItemVO
            // already carried.
            if (itemVo.TsKong != -1)
            {
                itemVo.addFightDataArr = new FightDataVO[]
                {
                    new FightDataVO(),
                    new FightDataVO()
                };
            }
            else
            {
                itemVo.addFightDataArr = new FightDataVO[] { new FightDataVO() };
            }
        }
        /// <summary>
        /// Shortcut with no owner and a quantity of 1. A call with an int and a bool binds here
        /// rather than to the overload below.
        /// </summary>
        public ItemVO InitItemVo(int itemId, bool isDrop)
        {
            return InitItemVo(itemId, isDrop, null, 1);
        }
        /// <summary>
        /// Quantity-first shortcut with no owner. A call with only an itemId binds here and builds
        /// a non-drop item of quantity 1.
        /// </summary>
        public ItemVO InitItemVo(int itemId, int num = 1, bool isDrop = false)
        {
            return InitItemVo(itemId, isDrop, null, num);
        }
        /// <summary>
        /// 奖励、跟新、邮件返回的道具不像是买的道具，访问配置表得到的数据缺少部分属性，如dbid,owner,fightdata
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="num"></param>
        public ItemVO InitItemVoWithDbId(int itemId,bool isDrop, string owner, int num)
        {
            // Same as InitItemVo, plus a new DBId from Utils.GetGuid, which makes the result ready
            // for ClassifyItemVo. The result of InitItemVo is used without a null check, so itemId
            // must exist in ItemVODic.
            var itemVO = InitItemVo(itemId, isDrop, owner, num);
            itemVO.DBId = Utils.GetGuid();
            return itemVO;
        }
        /// <summary>
        /// Rolls a FightDataVO between itemVo's min and max bounds and scales it by a multiplier
        /// chosen by type / 100. Type 2 uses CastingModel's drop value, or its casting value when
        /// isCast is set; type 4 uses the FuLu value for lv; type 5 uses 1. Any other type logs an
        /// error and returns an empty FightDataVO without touching itemVo. Only attrAdd is written
        /// on itemVo; the stats are returned.
        /// </summary>
        public FightDataVO RandomItemFightData(ItemVO itemVo, bool isCast = false, bool isAdd=true)
        {
            int type = itemVo.type / 100;
            if (type != 2 && type != 4 && type != 5)
            {
                Debug.LogError("不是装备法宝符箓");
                return new FightDataVO();
            }
                
            float add;
            // Fetched on every call. The casting path writes xishu on this CastingModel before
            // calCastingAdd reads it, so the two steps must keep that order.
            CastingModel cModel = (CastingModel)getModel(CastingModel.NAME);
            switch (type)
            {
                case 2:
                    if (!isCast)
                    {
                        add = cModel.diaoluoAdd();
                    }
                    else
                    {
                        //锻炼唯一系数
                        cModel.xishu = _configModel.castingXiShu[itemVo.lv - 1];
                        // xishu was just set from castingXiShu at index lv - 1, so lv 1 reads the
                        // first entry and lv must be at least 1. calCastingAdd then leaves its
                        // result in cModel.add.
                        cModel.calCastingAdd();
                        add = cModel.add;
                    }
                    break;
                case 4:
                    // calFuLuAdd takes the item's lv and leaves its result in addFuLu.
                    cModel.calFuLuAdd(itemVo.lv);
                    add = cModel.addFuLu;
                    break;
                default:
                    // 5xx items have no level multiplier.
                    add = 1;
                    break;
            }
            // Integer Random.Range excludes its upper bound, hence max + 1. Bounds 80 and 120 give
            // 80 to 120 inclusive, and bounds both 0 give 0, which is how unbounded stats stay at
            // zero.
            FightDataVO fightData = new FightDataVO
            {
                hp = UnityEngine.Random.Range(itemVo.minBaseFightData.hp, itemVo.maxBaseFightData.hp + 1),
                mp = UnityEngine.Random.Range(itemVo.minBaseFightData.mp, itemVo.maxBaseFightData.mp + 1),
                at = UnityEngine.Random.Range(itemVo.minBaseFightData.at, itemVo.maxBaseFightData.at + 1),
                atType = UnityEngine.Random.Range(itemVo.minBaseFightData.atType, itemVo.maxBaseFightData.atType + 1),
                acc = UnityEngine.Random.Range(itemVo.minBaseFightData.acc, itemVo.maxBaseFightData.acc + 1),
                wf = UnityEngine.Random.Range(itemVo.minBaseFightData.wf, itemVo.maxBaseFightData.wf + 1),
                mf = UnityEngine.Random.Range(itemVo.minBaseFightData.mf, itemVo.maxBaseFightData.mf + 1),
                bj = UnityEngine.Random.Range(itemVo.minBaseFightData.bj, itemVo.maxBaseFightData.bj + 1),
                bjHurt = UnityEngine.Random.Range(itemVo.minBaseFightData.bjHurt, itemVo.maxBaseFightData.bjHurt + 1),
                sb = UnityEngine.Random.Range(itemVo.minBaseFightData.sb, itemVo.maxBaseFightData.sb + 1),
                rx = UnityEngine.Random.Range(itemVo.minBaseFightData.rx, itemVo.maxBaseFightData.rx + 1),
                zx = UnityEngine.Random.Range(itemVo.minBaseFightData.zx, itemVo.maxBaseFightData.zx + 1),
                xx = UnityEngine.Random.Range(itemVo.minBaseFightData.xx, itemVo.maxBaseFightData.xx + 1),
                hf = UnityEngine.Random.Range(itemVo.minBaseFightData.hf, itemVo.maxBaseFightData.hf + 1),
                js = UnityEngine.Random.Range(itemVo.minBaseFightData.js, itemVo.maxBaseFightData.js + 1),
                lj = UnityEngine.Random.Range(itemVo.minBaseFightData.lj, itemVo.maxBaseFightData.lj + 1),
                fj = UnityEngine.Random.Range(itemVo.minBaseFightData.fj, itemVo.maxBaseFightData.fj + 1),
                coo = UnityEngine.Random.Range(itemVo.minBaseFightData.coo, itemVo.maxBaseFightData.coo + 1),
                speed = UnityEngine.Random.Range(itemVo.minBaseFightData.speed, itemVo.maxBaseFightData.speed + 1),
                subHurt = UnityEngine.Random.Range(itemVo.minBaseFightData.subHurt, itemVo.maxBaseFightData.subHurt + 1),
                fs = UnityEngine.Random.Range(itemVo.minBaseFightData.fs, itemVo.maxBaseFightData.fs + 1),
                dz = UnityEngine.Random.Range(itemVo.minBaseFightData.dz, itemVo.maxBaseFightData.dz + 1),
                addHurt = UnityEngine.Random.Range(itemVo.minBaseFightData.addHurt, itemVo.maxBaseFightData.addHurt + 1),
                kb = UnityEngine.Random.Range(itemVo.minBaseFightData.kb, itemVo.maxBaseFightData.kb + 1)
            };
            // The override comes after the CastingModel calls above, so those still run and change
            // its state even when isAdd is false. attrAdd records the multiplier actually used.
            if (!isAdd) add = 1;
            itemVo.attrAdd = add;
            Debug.LogError($"重铸境界：{itemVo.jj}等级{itemVo.lv} 加成{add}");
            //根据等级属性加成
            fightData.hp = (int)Mathf.Round(fightData.hp * add);
            fightData.mp = (int)Mathf.Round(fightData.mp * add);
            fightData.at = (int)Mathf.Round(fightData.at * add);
            fightData.atType = (int)Mathf.Round(fightData.atType );
            fightData.acc = (int)Mathf.Round(fightData.acc * add);
            fightData.wf = (int)Mathf.Round(fightData.wf * add);
            fightData.mf = (int)Mathf.Round(fightData.mf * add);
            fightData.bj = (int)Mathf.Round(fightData.bj * add);
            fightData.bjHurt = (int)Mathf.Round(fightData.bjHurt * add);
            fightData.sb = (int)Mathf.Round(fightData.sb * add);
            fightData.rx = (int)Mathf.Round(fightData.rx * add);
            fightData.zx = (int)Mathf.Round(fightData.zx * add);
            fightData.xx = (int)Mathf.Round(fightData.xx * add);
            fightData.hf = (int)Mathf.Round(fightData.hf * add);
            fightData.js = (int)Mathf.Round(fightData.js * add);
            fightData.lj = (int)Mathf.Round(fightData.lj * add);
            fightData.fj = (int)Mathf.Round(fightData.fj * add);
            fightData.coo = (int)Mathf.Round(fightData.coo * add);
            fightData.speed = (int)Mathf.Round(fightData.speed * add);
            fightData.subHurt = (int)Mathf.Round(fightData.subHurt * add);
            fightData.fs = (int)Mathf.Round(fightData.fs * add);
            fightData.dz = (int)Mathf.Round(fightData.dz * add);
            fightData.addHurt = (int)Mathf.Round(fightData.addHurt * add);
            fightData.kb = (int)Mathf.Round(fightData.kb * add);
            return fightData;
        }

        /// <summary>
        /// 归类
        /// </summary>
        /// <param name="itemVo"></param>
        public void ClassifyItemVo(ItemVO itemVo)
        {
            // Files one item into the indexes. An item with no DBId, or whose DBId is already in
            // AllItemVos, is logged and left out of every index, so a rejected item is never half
            // filed.
            if (string.IsNullOrWhiteSpace(itemVo.DBId))
            {
                DebugTest.Error($"给没有dbid的道具分类，ItemId:{itemVo.itemId}");
                return;
            }

            if (!AllItemVos.ContainsKey(itemVo.DBId))
            {
                AllItemVos.Add(itemVo.DBId, itemVo);
            }
            else
            {
                //数据出错，检查配置表物品和dbid(同类配置表data库)
                DebugTest.Error($"道具重复添加，dbId:{itemVo.DBId},itemId:{itemVo.itemId}");
                return;
            }
            // Items sharing an itemId are appended to one list, for example two stacks of the same
            // material. A null list left in the dictionary is replaced before appending.
            if (!AllItemVosByItemId.ContainsKey(itemVo.itemId))
            {
                AllItemVosByItemId.Add(itemVo.itemId, new List<ItemVO>());
                AllItemVosByItemId[itemVo.itemId].Add(itemVo);
            }
            else
            {
                if (AllItemVosByItemId[itemVo.itemId] == null)
                {
                    AllItemVosByItemId[itemVo.itemId] = new List<ItemVO>();
                }
                AllItemVosByItemId[itemVo.itemId].Add(itemVo);
            }

            // This mapping must match GetItemVoDicByType, because GetItemByType searches only the
            // dictionary that method picks. The ranges do not overlap: 1000 / 100 is 10, so only
            // 200-299 reach the equipment branch.
            if (itemVo.type == 100)
            {
                MaterialItemVos.Add(itemVo.DBId, itemVo);
            }
            else if (itemVo.type == 1000 || itemVo.type == 1300)
            {
                GtItemVos.Add(itemVo.DBId, itemVo);
            }
            else if (itemVo.type == 1100 || itemVo.type == 1200)
            {
                GfItemVos.Add(itemVo.DBId, itemVo);
            }
            else if (itemVo.type / 100 == 2)
            {
                EquipItemVos.Add(itemVo.DBId, itemVo);
            }
            else if (itemVo.type == 300)
            {
                DyItemVos.Add(itemVo.DBId, itemVo);
            }
            else
            {
                // Every remaining type lands here, including 400-range and 500-range items.
                // GetEquipByPos finds type 500 items through this dictionary.
                OtherItemVos.Add(itemVo.DBId, itemVo);
            }
        }

        /// <summary>
        /// 去除归类
        /// </summary>
        /// <param name="itemVo"></param>
        public void SubClassifyItemVo(ItemVO itemVo)
        {
            // Removes an item from every index by its DBId. All seven DBId dictionaries are
            // checked rather than only its category, so removal still works if the item's type
            // changed after filing. For an item in no index, nothing changes beyond the DBId
            // check.
            if (string.IsNullOrWhiteSpace(itemVo.DBId))
            {
                DebugTest.Error($"去除失败，没有dbid的道具，ItemId:{itemVo.itemId}");
                return;
            }

            if (AllItemVos.ContainsKey(itemVo.DBId))
            {
                AllItemVos.Remove(itemVo.DBId);
            }
            if (MaterialItemVos.ContainsKey(itemVo.DBId))
            {
                MaterialItemVos.Remove(itemVo.DBId);
            }
            if (GtItemVos.ContainsKey(itemVo.DBId))
            {
                GtItemVos.Remove(itemVo.DBId);
            }
            if (GfItemVos.ContainsKey(itemVo.DBId))
            {
                GfItemVos.Remove(itemVo.DBId);
            }
            if (EquipItemVos.ContainsKey(itemVo.DBId))
            {
                EquipItemVos.Remove(itemVo.DBId);
            }
            if (DyItemVos.ContainsKey(itemVo.DBId))
            {
                DyItemVos.Remove(itemVo.DBId);
            }
            if (OtherItemVos.ContainsKey(itemVo.DBId))
            {
                OtherItemVos.Remove(itemVo.DBId);
            }

            // The per-itemId list is searched under the item's current itemId, so the item must
            // still carry the id it was filed with. Matching is by DBId, not reference, and the
            // loop keeps the last match. A list emptied this way stays in the dictionary.
            if (AllItemVosByItemId.ContainsKey(itemVo.itemId))
            {
                ItemVO findRemoveItemVo = null;
                var itemVos = AllItemVosByItemId[itemVo.itemId];
                foreach (var itemVoInDic in itemVos)
                {
                    if (itemVoInDic.DBId == itemVo.DBId)
                    {
                        findRemoveItemVo = itemVoInDic;
                    }
                }
                if (findRemoveItemVo != null)
                {
                    AllItemVosByItemId[itemVo.itemId].Remove(findRemoveItemVo);
                }
            }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy. Adding or removing through the result changes
        /// the model directly and bypasses AllItemVos and AllItemVosByItemId.
        /// </summary>
        public Dictionary<string, ItemVO> GetItemVoDicByType(int type)
        {
            if (type == 100)
            {
                return MaterialItemVos;
            }

            if (type == 1000 || type == 1300)
            {
                return GtItemVos;
            }

            if (type == 1100 || type == 1200)
            {
                return GfItemVos;
            }

            if (type / 100 == 2)
            {
                return EquipItemVos;
            }

            if (type == 300)
            {
                return DyItemVos;
            }

            return OtherItemVos;
        }

        /// <summary>
        /// Lists items with num above 0 whose Owner equals owner under ordinal string equality.
        /// Items created without an owner hold null, so they match only when null is passed, not
        /// the default "-10000".
        /// </summary>
        public List<ItemVO> GetItemByType(int type, int childType = -1, string owner = "-10000")
        {
            List<ItemVO> list = new List<ItemVO>();
            var dic = GetItemVoDicByType(type);
            foreach (var item in dic)
            {
                // Two type values act as groups, and both ignore childType: 200 matches any
                // 200-299 item, and 230 matches 201 to 230, covering 201, 202 and 204 but not 231,
                // 241 or 261. Any other type must match exactly, and childType -1 means any child
                // type.
                if (type == 200 && item.Value.type / 100 == 2 && item.Value.num > 0 && item.Value.Owner == owner)
                {
                    list.Add(item.Value);
                }
                else if (type == 230 && item.Value.type >= 201 && item.Value.type <= 230 && item.Value.num > 0 && item.Value.Owner == owner)
                {
                    list.Add(item.Value);
                }
                else if (item.Value.type == type && item.Value.num > 0 && item.Value.Owner == owner)
                {
                    if (childType == -1 || item.Value.childType == childType)
                    {
                        list.Add(item.Value);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Maps an equipment position to a type query with the default owner: 1 to 261, 2 to 231, 3
        /// to 241, 4 to the 201-230 group and 5 to type 500. Any other position returns null, which
        /// the private HasLv checks for.
        /// </summary>
        public List<ItemVO> GetEquipByPos(int pos)
        {
            switch (pos)
            {
                case 1:
                    return GetItemByType(261);
                case 2:
                    return GetItemByType(231);
                case 3:
                    return GetItemByType(241);
                case 4:
                    return GetItemByType(230);
                case 5:
                    return GetItemByType(500);
                default:
                    return null;
            }
        }

        /// <summary>
        /// 判断有没有装备品质高于对应lv的装备
        /// </summary>
        /// <param name="lv">下标0无用，lv[i]对应部位i</param>
        public bool[] HasLv(int[] lv)
        {
            // The result always has 6 slots, with index 0 unused, and lv is read from index 1. An
            // lv array longer than 6 would index past the result, and a shorter one leaves the
            // remaining slots false. For example, lv = {0, 3, 2} sets slot 1 when some
            // default-owner 261 item has lv above 3, slot 2 likewise for 231 items above 2, and
            // leaves slots 3 to 5 false.
            bool[] hasLv = new bool[6];
            for (int i = 1; i < lv.Length; i++)
            {
                hasLv[i] = HasLv(lv[i], i);
            }
            return hasLv;
        }

        private bool HasLv(int lv, int pos)
        {
            // A null list means pos is outside 1 to 5. The comparison is strict, so an item whose
            // lv equals the given lv does not count, and the scan stops at the first item above
            // it.
            var items = GetEquipByPos(pos);
            if (items == null)
            {
                DebugTest.Error($"获取装备错误，部位:{pos}");
                return false;
            }
            foreach (var item in items)
            {
                if (item.lv > lv)
                {
                    return true;

                }
            }
            return false;
        }
    }
}
