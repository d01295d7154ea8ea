/*
 * Handles the outing teams and the storage bag. It marks team members as out and charges their
 * stamina, works out team capacity, upgrades the bag building and saves its level, and sells or
 * breaks down items. Each method uses the models and services fetched in init, changes item counts
 * through NewItemService, reports currency changes to MDService, and tells the UI through events,
 * mostly SHOW_TOAST_MSG.
 */
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using static HotFix_XXGame.globals.GlobalEvent;

namespace HotFix_XXGame.services
{
    /// <summary>
    /// init must run before any other method, because every method reads the model and service
    /// fields it fills in.
    /// </summary>
    public class SetOutService : MVCSService
    {
        public static string NAME = "SetOutService";
        ConfigModel configModel;
        DaDianModel _daDianModel;
        SetOutModel setOutModel;
        GameModel gameModel;
        NewItemModel _newItemModel;
        NewItemService _newItemService;
        MDService mdService;
        GJGModel gjgModel;
        YaoyuanModel yaoyuanModel;
        LotDrawModel lotDrawModel;
        NewRoleModel _newRoleModel;
        protected override void init()
        {
            configModel = (ConfigModel)getModel(ConfigModel.NAME);
            _newRoleModel = (NewRoleModel)getModel(NewRoleModel.NAME);
            _newItemModel = (NewItemModel)getModel(NewItemModel.NAME);
            setOutModel = (SetOutModel)getModel(SetOutModel.NAME);
            gameModel = (GameModel)getModel(GameModel.NAME);
            _daDianModel = (DaDianModel)getModel(DaDianModel.NAME);
            gjgModel = (GJGModel)getModel(GJGModel.NAME);
            yaoyuanModel = (YaoyuanModel)getModel(YaoyuanModel.NAME);
            lotDrawModel = (LotDrawModel)getModel(LotDrawModel.NAME);
            mdService = (MDService)getService(MDService.NAME);

            _newItemService = (NewItemService)getService(NewItemService.NAME);
        }

        /// <summary>
        /// 设置外出弟子状态
        /// </summary>
        /// <param name="team"></param>
        public void setRoleTeamAndPos(int team, RoleVO roleVO)
        {
            // Acts only when team is -1. workType 200, the value chufaSetWorkType sets, goes back
            // to 0; any other non-zero work type keeps its values. Any other team value changes
            // nothing.
            if (team == -1)
            {
                if (roleVO.workType == 200)
                {
                    roleVO.workType = 0;
                    roleVO.workChildType = 0;
                }
                else if (roleVO.workType != 0)
                {
                    roleVO.workType = roleVO.workType;
                    roleVO.workChildType = roleVO.workChildType;
                }

            }

        }
        /// <summary>
        /// 判断小队是否满
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        public int IsTeamFull(int team)
        {
            // Returns -1 when the team is full; otherwise returns the member count, which is also
            // the next free position. Example: max 4 with 2 members returns 2. The team key must
            // exist.
            if (setOutModel.SetOutTeamDataDic[team].MaxRoleCount == setOutModel.SetOutTeamDataDic[team].TeamRoleDatas.Count)
            {
                return -1;
            }
            return setOutModel.SetOutTeamDataDic[team].TeamRoleDatas.Count;
        }
        public void chufaSetWorkType(int teamid)
        {
            // The stamina cost is multiplied by the lot-draw factor. Example: 10 * 0.8 = 8 once
            // rounded.
            float num = configModel.SetOutNeedTiLi;

            //气运转盘
            float lotdrawtimenum= lotDrawModel.GetLotDrawDataDefaultOne(4, new int[] { 50001 });
            num *=lotdrawtimenum;

            List<RoleVO> teamrolelist = setOutModel.getTeamRole(teamid);
            for (int i = 0; i < teamrolelist.Count; i++)
            {
                // Members already at workType 200 are skipped, so a second call does not charge
                // them again.
                if (teamrolelist[i].workType != 200)
                {
                    teamrolelist[i].tili -= Mathf.RoundToInt(num);
                    teamrolelist[i].workType = 200;
                    teamrolelist[i].workChildType = 0;
                }

            }
        }
        #region 外出建筑

        /// <summary>
        /// 建造储物袋升级
        /// </summary>
        /// <param name="type">建造方式 0  消耗材料  1 消耗充值灵石 2 材料补齐</param>
        public void buildBackpackLvup(int type)
        {

            if (setOutModel.backpackLv >= configModel.backpackMaxLv)
            {
                Debug.Log("超过等级上限");
                return;
            }
            // Same cost rules as the cultivation array upgrade: the cost for the current level is
            // read before backpackLv++.
            LvupNeedVO lvupNeedVO = setOutModel.needBackpackLvup();
            int num = lvupNeedVO.proIdArr.Length;
            switch (type)
            {
                case 0:
                    for (int j = 0; j < num; j++)
                    {
                        int id = lvupNeedVO.proIdArr[j];
                        gjgModel.proDic()[id].num -= lvupNeedVO.proNumArr[j];
                    }
                    break;
                case 1:
                    gameModel.rmb = gameModel.rmb - lvupNeedVO.rmb;
                    mdService.sendMDWealth(Xiuxian.Zhangmen.Road.WealthType.WealthDiamond, 0 - lvupNeedVO.rmb, Xiuxian.Zhangmen.Road.ReasonId.ReasonBuildingUpgrade, (int)BuildType.BUILD_BACKPACK);
                    break;
                // Pays bq_rmb and removes no more of each material than the player holds, for
                // example 4 held of 10 needed removes 4.
                case 2:
                    gameModel.rmb = gameModel.rmb - lvupNeedVO.bq_rmb;
                    mdService.sendMDWealth(Xiuxian.Zhangmen.Road.WealthType.WealthDiamond, 0 - lvupNeedVO.bq_rmb, Xiuxian.Zhangmen.Road.ReasonId.ReasonBuildingUpgrade, (int)BuildType.BUILD_BACKPACK);
                    for (int j = 0; j < lvupNeedVO.proIdArr.Length; j++)
                    {
                        int id = lvupNeedVO.proIdArr[j];
                        _newItemService.ReduceItemByItemId(gjgModel.proDic()[id].itemId, Mathf.Min(gjgModel.proDic()[id].num, lvupNeedVO.proNumArr[j]));
                    }
                    break;
            }

            // The level goes up first, so sendBuildMsg saves the new level before BACKPACK_LV_UP
            // is raised.
            setOutModel.backpackLv++;
            sendBuildMsg();
            dispatchEvent(BACKPACK_LV_UP);
        }

        public void sendBuildMsg()
        {
            // ExInfo carries teamIndex as a string inside JSON, next to the bag level, under
            // CmdSaveStoreHouse.
            JsonData jsonData = new JsonData();
            jsonData["teamIndex"] = setOutModel.teamIndex.ToString();

            Xiuxian.Zhangmen.Road.BuildingCommonInfo buidPkg = new BuildingCommonInfo();
            buidPkg.Lv = setOutModel.backpackLv;
            buidPkg.ExInfo = jsonData.ToJson();
            WebSocketService webSocketService = (WebSocketService)getService(WebSocketService.NAME);
            webSocketService.SendMsg(Xiuxian.Zhangmen.Road.Command.CmdSaveStoreHouse, buidPkg, true);
        }
        #endregion

        #region 背包物品交易

        /// <summary>
        /// 出售物品
        /// </summary>
        /// <param name="itemVo"></param>
        /// <param name="num"></param>
        public void SellItem(ItemVO itemVo, int num = 1)
        {
            // Returns without doing anything when fewer than num are held.
            if (itemVo.num < num)
                return;
            // Selling an item of type 1400 also deletes every other item of type 100, and each
            // item of type 101 whose Owner equals the sold item's DBId.
            if (itemVo.type == 1400)
            {
                foreach (var item in _newItemModel.OtherItemVos)
                {
                    if (item.Value.type == 100 || (item.Value.type == 101 && item.Value.Owner == itemVo.DBId))
                    {
                        _newItemService.DeleteItem(item.Value);
                    }

                }
            }

            // The multiplier stays 1 unless some disciple has tfid 13, isDeath -1 and workType
            // other than 100. Several such disciples do not stack, since each sets the same value.
            // Example: tfNumAdd 50 gives 1 + (2 + 1)/100 = 1.03.
            float argmoney = 1;
            {
                foreach (var item in _newRoleModel.DDRoles)
                {
                    if (item.Value.tfid == 13 && item.Value.isDeath == -1 && item.Value.workType != 100)
                    {
                        argmoney = 1 + (2 + 2 * configModel.tfNumAdd[_daDianModel.tfNum] / 100f) / 100f;
                    }
                }
            }

            _newItemService.ReduceItemByItemId(itemVo.itemId, num);
            // The int cast truncates. Example: sell 10, num 3 and multiplier 1.03 give 30.9, so
            // 30.
            int cutNum = (int)(itemVo.sell * num * argmoney);
            Debug.Log("出售道具前灵石加" + gameModel.money);
            gameModel.money += cutNum;
            Debug.Log("出售道具后灵石" + gameModel.money);
            
            // The gain is reported with the sold item's id as the detail value.
            mdService.sendMDWealth(Xiuxian.Zhangmen.Road.WealthType.WealthGold, cutNum, Xiuxian.Zhangmen.Road.ReasonId.ReasonSellInStore, itemVo.itemId);
            var msg = string.Format("出售成功 灵石+{0}", cutNum);
            dispatchEvent(SHOW_TOAST_MSG, msg);
        }

        /// <summary>
        ///分解物品
        /// </summary>
        /// <param name="id"></param>
        /// <param name="num"></param>
        public void fenjieNum(int id, int num)
        {

            // Start as empty arrays, so an id with no type-1 refining entry adds nothing.
            int[] itemIds = new int[] { };
            int[] itemNum = new int[] { };
            // If several entries match, the last one found wins.
            foreach (var item in ((ConfigModel)getModel(ConfigModel.NAME)).jinglianDic)
            {
                if (item.Value.item_id == id && item.Value.type == 1)
                {
                    itemIds = item.Value.pro_id;
                    itemNum = item.Value.pro_num;
                }
            }
            for (int i = 0; i < itemIds.Length; i++)
            {
                // The 30% is truncated per unit before multiplying by num. Example: pro_num 5
                // gives (int)1.5 = 1, and num 4 gives 4. The toast names the first item AddItem
                // returns.
                var itemlist = _newItemService.AddItem(itemIds[i], (int)(itemNum[i] * 0.3f) * num, false, "-10000");
                var msg = string.Format("{0}   +{1}", itemlist[0].name, (int)(itemNum[i] * 0.3f) * num);
                dispatchEvent(SHOW_TOAST_MSG, msg);
            }
        }


        /// <summary>
        /// 分解功法
        /// </summary>
        /// <param name="itemVo"></param>
        public void fenjieItem(ItemVO itemVo)
        {
            // The amount is the table value at the item's jj times the quality factor at lv-1, so
            // jj must be 0 to 9 and lv 1 to 5. Example: jj 2, lv 3 gives 300 * 1.4 = 420.
            int[] fenjieNumarr = new int[]
            {
                50,100,300,600,3000,6000,40000,80000,75000,150000
            };
            float[] fenjieQualityNumarr = new float[]
            {
                1,1.2f,1.4f,1.6f,2f
            };
            var itemlist = _newItemService.AddItem(102001, (int)(fenjieNumarr[itemVo.jj] * fenjieQualityNumarr[itemVo.lv - 1]), false, "-10000");
            var msg = string.Format("{0}   +{1}", itemlist[0].name, (int)(fenjieNumarr[itemVo.jj] * fenjieQualityNumarr[itemVo.lv - 1]));
            dispatchEvent(SHOW_TOAST_MSG, msg);
            // The reward is added and shown before one of the broken-down item is removed.
            _newItemService.ReduceItemByItemId(itemVo.itemId, 1);
        }

        /// <summary>
        /// 分解材料堆
        /// </summary>
        /// <param name="itemVo"></param>
        public void fenjieCaiLiaoDui(ItemVO itemVo, int fenjieNum, int addCailiaoNum)
        {
            // The caller supplies both amounts. The gain is added to the item whose id is
            // itemVo.childType, which the toast also looks up for its name.
            _newItemService.AddItem(itemVo.childType, addCailiaoNum, false, "-10000");
            _newItemService.ReduceItemByItemId(itemVo.itemId, fenjieNum);
            var msg = string.Format("分解成功 {0} +{1}", configModel.ItemVODic[itemVo.childType].name, addCailiaoNum);
            dispatchEvent(SHOW_TOAST_MSG, msg);
        }

        /// <summary>
        ///打开宝箱
        /// </summary>
        /// <param name="itemVo"></param>
        public void openBaoXiang(ItemVO itemVo)
        {
            // Leaves all chest handling to NewItemService.
            _newItemService.OpenChest(itemVo);
        }
        #endregion
    }

}
