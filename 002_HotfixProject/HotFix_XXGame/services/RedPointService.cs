/*
 * Keeps the game's red-dot notices in the shared RedPointModel. Each notice is a RedPointData
 * built from a config entry that RedPointVoDic looks up by a template key such as
 * "ZD_@roleId_@tabId_@posId", and it is stored in CurRedPointDatas under its own Id. Add methods
 * insert the entry only when its Id is new. Remove methods either delete the entry or set IsShow
 * to false; a hidden entry stays in the dictionary. The Refresh methods first drop shown entries
 * of one template, then rebuild them from role, item, config and casting data. Most paths raise
 * GlobalEvent.REFRESH_RED_POINT so views can redraw, but the equipment and study refreshes do not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using HotFix_XXGame.views;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.services
{
    public class RedPointService : MVCSService
    {
        /// <summary>
        /// Name used to find this service through getService.
        /// </summary>
        public static string NAME = "RedPointService";


        /// <summary>
        /// Source of both dictionaries used here: RedPointVoDic holds config entries keyed by
        /// template strings, and CurRedPointDatas holds live points keyed by their concrete Id.
        /// </summary>
        private RedPointModel _redPointModel;

        private GameModel _gameModel;

        private ConfigModel _configModel;

        private TeamModel _teamModel;

        private CastingModel _castingModel;

        private NewItemModel _newItemModel;

        private NewRoleModel _newRoleModel;

        private NewRoleService _newRoleService;

        /// <summary>
        /// Looks up every model and NewRoleService by NAME. The fields stay null until this runs,
        /// so no other method here can work before it.
        /// </summary>
        protected override void init()
        {
            _redPointModel = (RedPointModel) getModel(RedPointModel.NAME);
            _configModel = (ConfigModel) getModel(ConfigModel.NAME);
            _teamModel = (TeamModel) getModel(TeamModel.NAME);
            _gameModel = (GameModel) getModel(GameModel.NAME);
            _castingModel = (CastingModel) getModel(CastingModel.NAME);
            _newRoleService = (NewRoleService) getService(NewRoleService.NAME);
            _newItemModel = (NewItemModel) getModel(NewItemModel.NAME);
            _newRoleModel = (NewRoleModel) getModel(NewRoleModel.NAME);
        }

        #region 菜单红点

        /// <summary>
        /// 增加红点通知  不传id情况
        /// </summary>
        public void AddRedPoint(RedPointType redPointType, string id = "-1")
        {
            // The default "-1" selects the plain config entry named after the enum. Any other id
            // selects the "<type>_@id" template entry. The real id goes to RedPointData, whose Id
            // becomes the dictionary key.
            string special = id == "-1" ? redPointType.ToString() : $"{redPointType}_@id";
            DebugTest.Print("增加红点的key--" + special + ",id:" + id);
            var data = new RedPointData(_redPointModel.RedPointVoDic[special], id);
            // Duplicate adds keep the first entry, but the event below is still raised.
            if (!_redPointModel.CurRedPointDatas.ContainsKey(data.Id))
            {
                _redPointModel.CurRedPointDatas.Add(data.Id, data);
            }

            dispatchEvent(GlobalEvent.REFRESH_RED_POINT, new RedPointUtil(data, true));
        }

        public void RemoveRedPoint(RedPointType redPointType, int id = -1)
        {
            // Builds the concrete key directly, for example type LianQi with id 23 gives
            // "LianQi_23". The default -1 gives the bare type name.
            string special = id == -1 ? redPointType.ToString() : $"{redPointType}_{id}";
            DebugTest.Print("删除红点的key--" + special);
            if (!_redPointModel.CurRedPointDatas.ContainsKey(special))
            {
                return;
            }

            var data = _redPointModel.CurRedPointDatas[special];
            // The event is raised while the entry is still in CurRedPointDatas. It is removed only
            // afterwards.
            dispatchEvent(GlobalEvent.REFRESH_RED_POINT, new RedPointUtil(data, false));
            if (_redPointModel.CurRedPointDatas.ContainsKey(special))
            {
                _redPointModel.CurRedPointDatas.Remove(special);
            }
        }

        /// <summary>
        /// Same as RemoveRedPoint, but the caller passes the full key.
        /// </summary>
        public void RemoveRedPointByKey(string key)
        {
            DebugTest.Print("删除红点的key--" + key);
            if (!_redPointModel.CurRedPointDatas.ContainsKey(key))
            {
                return;
            }

            var data = _redPointModel.CurRedPointDatas[key];
            dispatchEvent(GlobalEvent.REFRESH_RED_POINT, new RedPointUtil(data, false));
            if (_redPointModel.CurRedPointDatas.ContainsKey(key))
            {
                _redPointModel.CurRedPointDatas.Remove(key);
            }
        }

        //优先删，冲入内服后用这个
        public void RemoveRedPointFirstDelete(RedPointType redPointType, int id = -1)
        {
            string special = id == -1 ? redPointType.ToString() : $"{redPointType}_{id}";
            DebugTest.Print("删除红点的key--" + special);
            if (!_redPointModel.CurRedPointDatas.ContainsKey(special))
            {
                return;
            }

            var data = _redPointModel.CurRedPointDatas[special];
            if (_redPointModel.CurRedPointDatas.ContainsKey(special))
            {
                _redPointModel.CurRedPointDatas.Remove(special);
            }

            dispatchEvent(GlobalEvent.REFRESH_RED_POINT, new RedPointUtil(data, false));
        }


        /// <summary>
        /// 成就红点
        /// </summary>
        /// <param name="achievementVo"></param>
        public void AddRedPointChengJiu(AchievementVo achievementVo)
        {
            int tabId = achievementVo.m_type;
            int id = achievementVo.Key;
            // The template is fixed, and the achievement's m_type and Key are passed to
            // RedPointData as tab and id.
            string special = $"ChengJiu_@tabId_@id";
            DebugTest.Print($"增加红点的key--{special},tabId:{tabId},id:{id}");
            var data = new RedPointData(_redPointModel.RedPointVoDic[special], tabId, id);
            if (!_redPointModel.CurRedPointDatas.ContainsKey(data.Id))
            {
                _redPointModel.CurRedPointDatas.Add(data.Id, data);
            }

            dispatchEvent(GlobalEvent.REFRESH_RED_POINT, new RedPointUtil(data, true));
        }

        public void RemoveRedPointChengJiu(AchievementVo achievementVo)
        {
            int tabId = achievementVo.m_type;
            int id = achievementVo.Key;
            // Concrete key, for example m_type 3 and Key 15 give "ChengJiu_3_15".
            string special = $"ChengJiu_{tabId}_{id}";
            DebugTest.Print("删除红点的key--" + special);
            if (!_redPointModel.CurRedPointDatas.ContainsKey(special))
            {
                return;
            }

            var data = _redPointModel.CurRedPointDatas[special];
            dispatchEvent(GlobalEvent.REFRESH_RED_POINT, new RedPointUtil(data, false));
            if (_redPointModel.CurRedPointDatas.ContainsKey(special))
            {
                _redPointModel.CurRedPointDatas.Remove(special);
            }
        }

        /// <summary>
        /// 增加道具红点通知
        /// </summary>
        public void AddRedPointItem(ItemVO itemVo)
        {
            int tabId = GetItemTab(itemVo);
            string dbId = itemVo.DBId;
            // The tab comes from GetItemTab and the id is the item's DBId string, not its config
            // id.
            string special = $"Slot_@tabId_@id";
            DebugTest.Print($"增加红点的key--{special},tabId:{tabId},itemId:{dbId}");
            var data = new RedPointData(_redPointModel.RedPointVoDic[special], tabId, dbId);
            if (!_redPointModel.CurRedPointDatas.ContainsKey(data.Id))
            {
                _redPointModel.CurRedPointDatas.Add(data.Id, data);
            }

            DebugTest.Error("刷新道具红点：" + data.Id);
            // Raises the refresh event without a RedPointUtil payload, unlike the menu adds above.
            dispatchEvent(GlobalEvent.REFRESH_RED_POINT);
        }

        /// <summary>
        /// Deletes every entry whose Path begins with "Slot". It raises no event. Keys are gathered
        /// first because removing from a Dictionary while enumerating it throws.
        /// </summary>
        public void RemoveRedPointItem()
        {
            List<string> ids = new List<string>();
            foreach (var redPointData in _redPointModel.CurRedPointDatas)
            {
                if (redPointData.Value.Path.StartsWith("Slot"))
                {
                    ids.Add(redPointData.Key);
                }
            }

            foreach (var id in ids)
            {
                if (_redPointModel.CurRedPointDatas.ContainsKey(id))
                {
                    _redPointModel.CurRedPointDatas.Remove(id);
                }
            }
        }

        /// <summary>
        /// Maps an item type to a bag tab from 1 to 7, checked in order. For example, type 250
        /// gives 250/100 = 2, so tab 1. Type 1101 gives tab 2, type 101 gives tab 5, and any
        /// unlisted type such as 700 falls to 7.
        /// </summary>
        public int GetItemTab(ItemVO itemVo)
        {
            if (itemVo.type / 100 == 2)
            {
                return 1;
            }
            else if (itemVo.type == 1000 || itemVo.type == 1100 || itemVo.type == 1200 || itemVo.type == 1300 ||
                     itemVo.type == 1001 || itemVo.type == 1101)
            {
                return 2;
            }
            else if (itemVo.type == 300)
            {
                return 3;
            }
            else if (itemVo.type == 500)
            {
                return 4;
            }
            else if (itemVo.type == 100 || itemVo.type == 101)
            {
                return 5;
            }
            else if (itemVo.type == 400)
            {
                return 6;
            }

            return 7;
        }

        #endregion

        #region 战阵

        // 删除战阵红点
        public void RemoveRedPointSGM()
        {
            List<string> ids = new List<string>();
            foreach (var redPointDataPair in _redPointModel.CurRedPointDatas)
            {
                if (redPointDataPair.Key.StartsWith("FD"))
                {
                    ids.Add(redPointDataPair.Key);
                }
            }

            foreach (var id in ids)
            {
                if (_redPointModel.CurRedPointDatas.ContainsKey(id))
                {
                    _redPointModel.CurRedPointDatas.Remove(id);
                }
            }
        }

        /// <summary>
        /// 增加功法红点
        /// gtgfId  if(gfgt==1  gtId)
        /// </summary>
        public void AddRedPointFd(int gfgt, int gtgfId)
        {
            // When gfgt is 1, type and level come from gtDic. Otherwise they come from skillDic. A
            // missing gtgfId throws KeyNotFoundException.
            string lv = string.Empty;
            string type = string.Empty;
            if (gfgt == 1)
            {
                type = _configModel.gtDic[gtgfId].type.ToString();
                lv = _configModel.gtDic[gtgfId].lv.ToString();
            }
            else
            {
                type = _configModel.skillDic[gtgfId].gfType.ToString();
                lv = _configModel.skillDic[gtgfId].lv.ToString();
            }

            // Joins gfgt and level into one string, for example gfgt 1 and lv 3 give "13".
            string typeId = $"{gfgt}{lv}";
            string special = "FD_@typeId_@tabId_@itemId";
            DebugTest.Print($"增加红点的key--{special},typeId:{type},tabId:{typeId},id:{gtgfId}");
            var data = new RedPointData(_redPointModel.RedPointVoDic[special], type, typeId, gtgfId);
            if (!_redPointModel.CurRedPointDatas.ContainsKey(data.Id))
            {
                _redPointModel.CurRedPointDatas.Add(data.Id, data);
            }

            dispatchEvent(GlobalEvent.REFRESH_RED_POINT, new RedPointUtil(data, true));
        }

        /// <summary>
        /// 删除功体功法红点
        /// </summary>
        public bool RemoveRedPointFd(int gfgt, int gtgfId)
        {
            string lv;
            string type;
            if (gfgt == 1)
            {
                type = _configModel.gtDic[gtgfId].type.ToString();
                lv = _configModel.gtDic[gtgfId].lv.ToString();
            }
            else
            {
                type = _configModel.skillDic[gtgfId].gfType.ToString();
                lv = _configModel.skillDic[gtgfId].lv.ToString();
            }

            string typeId = $"{gfgt}{lv}";
            string special = $"FD_{type}_{typeId}_{gtgfId}";
            DebugTest.Print("删除红点的key--" + special);
            if (!_redPointModel.CurRedPointDatas.ContainsKey(special))
            {
                return false;
            }

            var data = _redPointModel.CurRedPointDatas[special];
            bool isShow = false;
            if (_redPointModel.CurRedPointDatas.ContainsKey(special))
            {
                isShow = _redPointModel.CurRedPointDatas[special].IsShow;
                _redPointModel.CurRedPointDatas[special].IsShow = false;
            }

            dispatchEvent(GlobalEvent.REFRESH_RED_POINT, new RedPointUtil(data, false));
            return isShow;
        }

        #endregion

        #region 炼器红点

        /// <summary>
        /// Hides and announces every LianQi-path entry for one equipment slot. The slot is the
        /// first digit after the first underscore. For example, key "LianQi_25" gives "25", then
        /// '2', so slot 2. This matches the "{slot}{grade}" ids that LianQiRedPoint adds. A key
        /// part that does not start with a digit makes int.Parse throw.
        /// </summary>
        public void RemoveRedPointLianQi(int type)
        {
            foreach (var redPointData in _redPointModel.CurRedPointDatas)
            {
                if (redPointData.Value.Path.StartsWith("YHG.LianQi"))
                {
                    int t = int.Parse(redPointData.Key.Split('_')[1][0].ToString());
                    if (type == t)
                    {
                        // Only the value object changes, not the dictionary, so editing inside the
                        // foreach is allowed.
                        redPointData.Value.IsShow = false;
                        dispatchEvent(GlobalEvent.REFRESH_RED_POINT, new RedPointUtil(redPointData.Value, false));
                    }
                }
            }
        }

        /// <summary>
        /// 测试炼器红点
        /// </summary>
        public void LianQiRedPoint()
        {
            // Only shown LianQi entries are dropped. Hidden ones stay, and because AddRedPoint
            // skips existing Ids, a hidden point stays hidden across refreshes.
            List<string> removeKeys = new List<string>();
            foreach (var keyValuePair in _redPointModel.CurRedPointDatas)
            {
                if (keyValuePair.Value.IsShow && keyValuePair.Value.VoId == "LianQi_@id")
                {
                    removeKeys.Add(keyValuePair.Key);
                }
            }

            foreach (var removeKey in removeKeys)
            {
                _redPointModel.CurRedPointDatas.Remove(removeKey);
            }

            var curEquipLv = GetMainRoleEquipInfo();
            var selfCreateEquip = GetCanCreateEquip();
            // For each of the four slots, a point is added when the best castable grade beats the
            // lowest equipped grade. For example, castable 3 against equipped -1 (nothing
            // equipped) adds "03" for slot 0. Castable -1 never adds.
            for (int i = 0; i < 4; i++)
            {
                if (selfCreateEquip[i] != -1 && selfCreateEquip[i] > curEquipLv[i])
                {
                    // Each AddRedPoint call raises its own event, and the call after the loop
                    // raises one more.
                    AddRedPoint(RedPointType.LianQi, $"{i}{selfCreateEquip[i]}");
                }
            }

            dispatchEvent(GlobalEvent.REFRESH_RED_POINT);
        }

        #endregion

        #region 装备界面红点

        /// <summary>
        /// 刷新装备红点逻辑
        /// </summary>
        public void RefreshRedPointEquip()
        {
            // Clears shown equipment-position points. Hidden ones remain and block re-adding, so a
            // dismissed point stays off.
            List<string> _removeKeys = new List<string>();

            foreach (var keyValuePair in _redPointModel.CurRedPointDatas)
            {
                if (keyValuePair.Value.IsShow && keyValuePair.Value.VoId == "ZD_@roleId_@tabId_@posId")
                {
                    _removeKeys.Add(keyValuePair.Key);
                }
            }

            foreach (var key in _removeKeys)
            {
                _redPointModel.CurRedPointDatas.Remove(key);
            }

            foreach (var roleVO in _newRoleModel.GetMainRoles())
            {
                int[] posLvArr = _newRoleService.GetRoleEquipLv(roleVO);
                bool[] posHasLevel = _newItemModel.HasLv(posLvArr);
                // Starts at 1, so index 0 of the HasLv result is never checked.
                for (int i = 1; i < posHasLevel.Length; i++)
                {
                    if (posHasLevel[i])
                    {
                        AddRedPointEquipPos(roleVO, i);
                    }
                    else
                    {
                        RemoveRedPointEquip(roleVO, i);
                    }
                }
            }
        }

        /// <summary>
        /// Tab is fixed at 1 for equipment positions. It adds the point silently, because
        /// RefreshRedPointEquip raises no event.
        /// </summary>
        private void AddRedPointEquipPos(RoleVO roleVo, int posId)
        {
            int tabId = 1;
            string special = $"ZD_@roleId_@tabId_@posId";
            var data = new RedPointData(_redPointModel.RedPointVoDic[special], roleVo.DBId, tabId, posId);
            if (!_redPointModel.CurRedPointDatas.ContainsKey(data.Id))
            {
                _redPointModel.CurRedPointDatas.Add(data.Id, data);
                DebugTest.Print("增加红点的key--" + special);
            }
        }

        /// <summary>
        /// Deletes the point only while it is shown. A hidden entry is left in place.
        /// </summary>
        public void RemoveRedPointEquip(RoleVO roleVo, int posId)
        {
            string dbId = roleVo.DBId;
            string special = $"ZD_{dbId}_{1}_{posId}";
            if (_redPointModel.CurRedPointDatas.ContainsKey(special) &&
                _redPointModel.CurRedPointDatas[special].IsShow)
            {
                _redPointModel.CurRedPointDatas.Remove(special);
                DebugTest.Print("删除红点的key--" + special);
            }
        }

        /// <summary>
        /// Hides instead of deleting, so the key stays in CurRedPointDatas and the next
        /// RefreshRedPointEquip will not re-add it.
        /// </summary>
        public void RemoveRedPointEquipFalse(RoleVO roleVo, int posId)
        {
            string dbId = roleVo.DBId;
            string special = $"ZD_{dbId}_{1}_{posId}";
            if (_redPointModel.CurRedPointDatas.ContainsKey(special))
            {
                var redPointData = _redPointModel.CurRedPointDatas[special];
                if (redPointData.IsShow)
                {
                    redPointData.IsShow = false;
                    DebugTest.Print("删除红点的key--" + special);
                }
            }
        }

        #endregion

        #region 功体功法红点

        public void RefreshRedPointGt()
        {
            // Removes shown study points of both kinds, then sets each main role's two points
            // again.
            List<string> _removeKeys = new List<string>();
            foreach (var keyValuePair in _redPointModel.CurRedPointDatas)
            {
                if (keyValuePair.Value.IsShow)
                {
                    if (keyValuePair.Value.VoId == "ZD_@roleId_@tabId_gtStudy" ||
                        keyValuePair.Value.VoId == "ZD_@roleId_@tabId_gfStudy")
                    {
                        _removeKeys.Add(keyValuePair.Key);
                    }
                }
            }

            foreach (var key in _removeKeys)
            {
                _redPointModel.CurRedPointDatas.Remove(key);
            }

            foreach (var mainRole in _newRoleModel.GetMainRoles())
            {
                // A null body in the selected slot counts as level -1, so any learnable warehouse
                // item at level 0 or above raises the point.
                int curGTLv = mainRole.gtArr[mainRole.selectGTGFIndex] == null
                    ? -1
                    : mainRole.gtArr[mainRole.selectGTGFIndex].lv;
                if (GetMaxGtLvInSlotCanStudy(mainRole) > curGTLv)
                {
                    AddRedPointGtGf(mainRole);
                }
                else
                {
                    RemoveRedPointGtGf(mainRole);
                }


                // Technique points compare against the role's lowest technique level, not the
                // selected one.
                int curGFMinLv = _newRoleService.GetMinGfLvInRole(mainRole);
                if (GetMaxGfLvInSlotCanStudy(mainRole) > curGFMinLv)
                {
                    AddRedPointGtGf(mainRole, false);
                }
                else
                {
                    RemoveRedPointGtGf(mainRole, false);
                }
            }
        }

        /// <summary>
        /// Tab is fixed at 2. isGt picks the body or technique template.
        /// </summary>
        private void AddRedPointGtGf(RoleVO roleVo, bool isGt = true)
        {
            int tabId = 2;
            string special = isGt ? "ZD_@roleId_@tabId_gtStudy" : "ZD_@roleId_@tabId_gfStudy";
            var data = new RedPointData(_redPointModel.RedPointVoDic[special], roleVo.DBId, tabId);
            if (!_redPointModel.CurRedPointDatas.ContainsKey(data.Id))
            {
                _redPointModel.CurRedPointDatas.Add(data.Id, data);
                DebugTest.Print("增加红点的key--" + special);
            }
        }

        public void RemoveRedPointGtGf(RoleVO roleVo, bool isGt = true)
        {
            string dbId = roleVo.DBId;
            string gtStr = isGt ? "t" : "f";
            // Builds "ZD_<dbId>_2_gtStudy" or "ZD_<dbId>_2_gfStudy" by inserting "t" or "f" after
            // "g".
            string special = $"ZD_{dbId}_{2}_g{gtStr}Study";
            if (_redPointModel.CurRedPointDatas.ContainsKey(special) && _redPointModel.CurRedPointDatas[special].IsShow)
            {
                _redPointModel.CurRedPointDatas.Remove(special);
                DebugTest.Print("删除红点的key--" + special);
            }
        }

        /// <summary>
        /// Hides instead of deleting, with the same lasting effect as RemoveRedPointEquipFalse.
        /// </summary>
        public void RemoveRedPointGtFalse(RoleVO roleVo, bool isGt = true)
        {
            string dbId = roleVo.DBId;
            string gtStr = isGt ? "t" : "f";
            string special = $"ZD_{dbId}_{2}_g{gtStr}Study";
            if (_redPointModel.CurRedPointDatas.ContainsKey(special))
            {
                var redPointData = _redPointModel.CurRedPointDatas[special];
                if (redPointData.IsShow)
                {
                    redPointData.IsShow = false;
                    DebugTest.Print("假删除红点的key--" + special);
                }
            }
        }

        /// <summary>
        /// 仓库可学习的最大等级
        /// </summary>
        private int GetMaxGtLvInSlotCanStudy(RoleVO roleVo)
        {
            // Takes warehouse items of type 1000. The result is -1 when there are none or when the
            // role already knows every one, otherwise the highest level among unlearned ones.
            var itemVOs = _newItemModel.GetItemByType(1000, -1, "-10000");
            if (itemVOs.Count == 0)
            {
                return -1;
            }

            int lv = -1;
            foreach (var itemVo in itemVOs)
            {
                if (!_newRoleService.HasLearnedGt(roleVo, itemVo.gtId))
                {
                    lv = Mathf.Max(lv, itemVo.lv);
                }
            }

            return lv;
        }

        /// <summary>
        /// 最小本体功法限制仓库可学习功法的最大品阶
        /// </summary>
        private int GetMaxGfLvInSlotCanStudy(RoleVO roleVo)
        {
            // Items of type 1100, filtered by CanLearnGf on their skill config. The result is -1
            // when none qualify. A gfId missing from skillDic throws.
            var itemVOs = _newItemModel.GetItemByType(1100, -1, "-10000");
            if (itemVOs.Count == 0)
            {
                return -1;
            }

            var lv = -1;
            foreach (var itemVo in itemVOs)
            {
                var skill = _configModel.skillDic[itemVo.gfId];
                if (_newRoleService.CanLearnGf(roleVo, skill))
                {
                    lv = Mathf.Max(lv, itemVo.lv);
                }
            }

            return lv;
        }

        #endregion

        #region 转本体武装红点

        private void AddRedPointEquipGt(RoleVO roleVo)
        {
            int tabId = 2;
            string special = "ZD_@roleId_@tabId_gtEquip";
            var data = new RedPointData(_redPointModel.RedPointVoDic[special], roleVo.DBId, tabId);
            if (!_redPointModel.CurRedPointDatas.ContainsKey(data.Id))
            {
                _redPointModel.CurRedPointDatas.Add(data.Id, data);
                DebugTest.Print("增加红点的key--" + special);
            }
        }

        private void RemoveRedPointEquipGt(RoleVO roleVo)
        {
            string dbId = roleVo.DBId;
            // Same key shape as the study points, with the suffix "gtEquip".
            string special = $"ZD_{dbId}_{2}_gtEquip";
            if (_redPointModel.CurRedPointDatas.ContainsKey(special) && _redPointModel.CurRedPointDatas[special].IsShow)
            {
                _redPointModel.CurRedPointDatas.Remove(special);
                DebugTest.Print("删除红点的key--" + special);
            }
        }

        /// <summary>
        /// 刷新主角转本体武装红点
        /// </summary>
        public void RefreshMainRolesGtEquipRedPoint()
        {
            // Drops shown gtEquip points, recomputes each main role, then raises one event for all
            // of them.
            List<string> removeKeys = new List<string>();
            foreach (var pair in _redPointModel.CurRedPointDatas)
            {
                if (pair.Value.IsShow && pair.Value.VoId == "ZD_@roleId_@tabId_gtEquip")
                {
                    removeKeys.Add(pair.Key);
                }
            }

            foreach (var removeKey in removeKeys)
            {
                _redPointModel.CurRedPointDatas.Remove(removeKey);
            }

            foreach (var roleVO in _newRoleModel.GetMainRoles())
            {
                RefreshRoleGtEquipRedPoint(roleVO);
            }

            dispatchEvent(GlobalEvent.REFRESH_RED_POINT);
        }

        /// <summary>
        /// Single-role form that raises the refresh event itself.
        /// </summary>
        public void RefreshRoleGtEquipRedPointWithDispatchEvent(RoleVO roleVo)
        {
            DebugTest.Error("刷新功体装备红点，角色："+roleVo.name);
            RefreshRoleGtEquipRedPoint(roleVo);
            dispatchEvent(GlobalEvent.REFRESH_RED_POINT);
        }

        private void RefreshRoleGtEquipRedPoint(RoleVO roleVo)
        {
            // Compares the selected body level against the highest level among the other learned
            // bodies. For example, selected lv 2 and another learned lv 4 add the point. If none
            // is higher, the point is removed.
            var curGt = roleVo.gtArr[roleVo.selectGTGFIndex];
            var list = roleVo.learnGtList;
            int curLv = curGt == null ? -1 : curGt.lv;
            int maxLv = -1;
            foreach (var learnGt in list)
            {
                // Skips the equipped entry itself, so its own level never counts as an upgrade.
                if (curGt != learnGt)
                {
                    maxLv = Mathf.Max(maxLv, learnGt.lv);
                }
            }

            if (curLv < maxLv)
            {
                AddRedPointEquipGt(roleVo);
            }
            else
            {
                RemoveRedPointEquipGt(roleVo);
            }
        }

        #endregion

        #region 炼器界面匹配信息

        /// <summary>
        /// 每个位置的最小等级
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        public int[] GetMainRoleEquipInfo(int style = 0)
        {
            // Starts at 10 in every position and keeps the minimum equipped level across all main
            // roles. Positions still at 10 mean nothing was found and become -1. Only indexes 0 to
            // 3 are filled, so index 4 is always -1. For example, slot 0 levels 3 and 5 give 3.
            int[] lv = new int[] {10, 10, 10, 10, 10};
            var mainRoles = _newRoleModel.GetMainRoles();
            foreach (var mainRole in mainRoles)
            {
                for (int i = 0; i < 4; i++)
                {
                    // Empty equipment slots are skipped. Ids missing from AllItemVos are logged
                    // and ignored.
                    if (string.IsNullOrWhiteSpace(mainRole.ZbFbArr[i]))
                    {
                        continue;
                    }

                    if (_newItemModel.AllItemVos.ContainsKey(mainRole.ZbFbArr[i]))
                    {
                        lv[i] = Mathf.Min(lv[i], _newItemModel.AllItemVos[mainRole.ZbFbArr[i]].lv);
                    }
                    else
                    {
                        DebugTest.Error("未找到此装备,dbId:"+mainRole.ZbFbArr[i]);
                    }
                }
            }

            for (int i = 0; i < lv.Length; i++)
            {
                if (lv[i] == 10)
                {
                    lv[i] = -1;
                }
            }

            if (style != 0)
            {
                // The non-zero style returns six entries in a different order: a leading -1, then
                // slots 3, 1, 2, 0 and index 4.
                return new[] {-1, lv[3], lv[1], lv[2], lv[0], lv[4]};
            }

            return lv;
        }

        /// <summary>
        /// 根据玩家当前等级获取能锻造出的最高品阶装备
        /// -1表示不会
        /// </summary>
        /// <returns></returns>
        public int[] GetCanCreateEquip()
        {
            // Slot i in the result asks CastingModel for casting type i+1, so the indexes line up
            // with GetMainRoleEquipInfo's first four entries. -1 means nothing can be cast.
            var arr = new int[4];
            for (int i = 0; i < 4; i++)
            {
                int maxCastEquip = _castingModel.GetMaxCastEquip(i + 1);
                arr[i] = maxCastEquip;
            }

            return arr;
        }

        #endregion
    }
}
