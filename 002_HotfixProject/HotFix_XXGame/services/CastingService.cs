/*
 * Runs the crafting building's sub-systems: building level-up, sword casting, magic-treasure
 * crafting, talisman crafting, enchanting and recasting. UI objects register into one listener
 * list per sub-system, and each cached count bounds the loops that notify them. A public start
 * method reads config and CastingModel, spends or grants items through NewItemService, and may
 * raise the assigned worker's proficiency. It then calls private handlers that notify the matching
 * listeners and fire analytics, achievement and task events. init must run before any other call
 * because it fills every model and service field, and level-ups and talisman crafting push the
 * building state to the server through sendBuildMsg.
 */
using System.Collections.Generic;
using Google.Protobuf;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using Xiuxian.Zhangmen.Road;

namespace HotFix_XXGame.services {
public class CastingService : ILRuntimeMVCS.MVCSService
{
    /// <summary>
    /// Lookup key for this service, the same pattern init uses to fetch other services by their
    /// NAME.
    /// </summary>
    public static string NAME="CastingService";

    //建筑
    private List<object> buildList = new List<object>();

    //铸剑系统
    private List<object> castingList = new List<object>();

    //装备培养
    private List<object> castingEquipList = new List<object>();

    //法宝系统
    private List<object> fabaoList = new List<object>();

    //符箓系统
    private List<object> fuluList = new List<object>();

    //附魔系统
    private List<object> fumoList = new List<object>();

    //重铸系统
    private List<object> reCastingList = new List<object>();

    /// <summary>
    /// Cached list sizes, refreshed on every register and logout; the notify loops run up to these
    /// counts rather than reading Count each time.
    /// </summary>
    private int buildListLen;
    private int castingListLen;
    private int castingEquipListLen;
    private int fabaoListLen;
    private int fuluListLen;
    private int fumoListLen;
    private int reCastingListLen;

    //model
    private GJGModel gjgModel;
    private ConfigModel configModel;
    private GameModel gameModel;
    private NewItemModel _newItemModel;
    private WebSocketService socketService;
    private CastingModel model;
    private NewItemService _newItemService;
    private MDService mdService;
    public bool isRun;
    /// <summary>
    /// 任务Service
    /// </summary>
    private TaskService _taskService => (TaskService)getService(TaskService.NAME);

    /// <summary>
    /// Fetched on each access; used after casting and enchanting completes to advance affair-task
    /// counters.
    /// </summary>
    private AffairTaskService _affairTaskService =>
        (AffairTaskService)getService(AffairTaskService.NAME);

    /// <summary>
    /// Every field used below is filled here, so any public method called before init would hit
    /// null references.
    /// </summary>
    protected override void init() {
        gjgModel = (GJGModel)getModel(GJGModel.NAME);
        configModel = (ConfigModel)getModel(ConfigModel.NAME);
        gameModel = (GameModel)getModel(GameModel.NAME);
        _newItemModel = (NewItemModel)getModel(NewItemModel.NAME);
        socketService = (WebSocketService)getService(WebSocketService.NAME);
        model = (CastingModel)getModel(CastingModel.NAME);
        _newItemService = (NewItemService)getService(NewItemService.NAME);
        mdService = (MDService)getService(MDService.NAME);
    }
    //********************************
    // 建筑功能接口
    //********************************
    public void registerBuild(ICasting_BuildBackHandlerToUI i)
    {
        // Listeners are kept as object and cast back in the handlers; adding the same listener
        // twice makes it receive every notification twice.
        buildList.Add(i);
        buildListLen = buildList.Count;
    }
    public void logoutBuild(ICasting_BuildBackHandlerToUI i)
    {
        // List.Remove drops only the first matching entry, so a listener registered twice stays
        // registered once.
        buildList.Remove(i);
        buildListLen = buildList.Count;
    }

    /**
     *铸剑堂功能接口
     */
    public void registerCasting(ICasting_CastingBackHandlerToUI i)
    {
        castingList.Add(i);
        castingListLen = castingList.Count;
        // Pushes the current casting worker and its bonus at once, so a newly opened panel shows
        // state without waiting for the next change.
        i.castingRoleHandler(model.castingRole, model.add);

    }
    public void logoutCasting(ICasting_CastingBackHandlerToUI i)
    {
        castingList.Remove(i);
        castingListLen = castingList.Count;
    }

    /**
     *法宝堂功能接口
     */
    public void registerFabao(ICasting_FabaoBackHandlerToUI i)
    {
        fabaoList.Add(i);
        fabaoListLen = fabaoList.Count;
        // The treasure panel is given the same castingRole and add values as the sword panel,
        // because one worker slot serves both.
        i.FaBaoRoleHandler(model.castingRole, model.add);

    }
    public void logoutFabao(ICasting_FabaoBackHandlerToUI i)
    {
        fabaoList.Remove(i);
        fabaoListLen = fabaoList.Count;
    }

    /**
     *符箓堂功能接口
     */
    public void registerFulu(ICasting_FuluBackHandlerToUI i)
    {
        fuluList.Add(i);
        fuluListLen = fuluList.Count;
        // Talisman panels get the separate fuluRole and addFuLu pair.
        i.FuLuRoleHandler(model.fuluRole, model.addFuLu);

    }
    public void logoutFulu(ICasting_FuluBackHandlerToUI i)
    {
        fuluList.Remove(i);
        fuluListLen = fuluList.Count;
    }

    /**
     * 附魔堂功能接口
     */
    public void registerFuMo(ICasting_FuMoBackHandlerToUI i)
    {
        // Unlike the other panels, enchant listeners get no initial state push on registration.
        fumoList.Add(i);
        fumoListLen = fumoList.Count;
    }
    public void logoutFuMo(ICasting_FuMoBackHandlerToUI i)
    {
        fumoList.Remove(i);
        fumoListLen = fumoList.Count;
    }

    /**
     * 重铸堂功能接口
     */
    public void registerReCasting(ICasting_ReCastingBackHandlerToUI i)
    {
        reCastingList.Add(i);
        reCastingListLen = reCastingList.Count;
        // Recast panels also read the shared castingRole slot.
        i.castingRoleHandler(model.castingRole, model.add);
    }
    public void logoutReCasting(ICasting_ReCastingBackHandlerToUI i)
    {
        reCastingList.Remove(i);
        reCastingListLen = reCastingList.Count;
    }




    /// <summary>
    /// 造好的剑在磨剑堂工作
    /// </summary>
    /// <param name="roleVO"></param>
    /// <param name="type"></param>
    public  void setRole(RoleVO roleVO,int type,int pinjie=0)
    {
        
        // Types 100 and 101 share model.castingRole and 102 uses model.fuluRole; the worker
        // currently in that slot is first cleared back to idle (0, 0, position -1). For any other
        // type nobody is cleared.
        if (type == 100 || type == 101)
        {
            RoleVO castingRole = model.castingRole;
            if (castingRole != null)
            {
                castingRole.workType = 0;
                castingRole.workChildType = 0;
                castingRole.inBUILDPos = -1;
            }
        }
        else if (type == 102)
        {
            if (model.fuluRole != null)
            {
                model.fuluRole.workType = 0;
                model.fuluRole.workChildType = 0;
                model.fuluRole.inBUILDPos = -1;
            }
        }
        

        // A null roleVO only clears the slot, with no new worker marked as busy.
        if (roleVO != null)
        {
            roleVO.workType =4;
            if (type == 100 || type == 101)
            {
                // Type 101 is stored as child type 100 as well, so one worker appears under the
                // same work child type whether placed for swords or treasures.
                roleVO.workChildType = 100;
            }
            else
            {
                roleVO.workChildType = type;
            }
            roleVO.inBUILDPos = 0;
        }

        // The bonus is recomputed for the slot just changed: 100 uses calCastingAdd, while 101 and
        // 102 pass pinjie to their own calculations.
        if (type == 100)
        {

            model.calCastingAdd();

        }
        else if (type == 101)
        {
            model.calsuccFabao(pinjie);
        }
        else if (type==102)
        {
            model.calFuLuAdd(pinjie);
        }

        // Runs after the model update so every panel receives the recalculated role and bonus.
        firstRoleHandler();
    }

    /// <summary>
    /// 升级筑剑堂
    /// type==0,金币升级、材料升级
    /// type==1,仙玉升级
    /// </summary>
    public  void buildLvup(int type)
    {
        // At or above the configured max level nothing is spent and no event fires.
        if (model.lv >= configModel.castingMaxLv)
        {
            UnityEngine.Debug.Log("超过等级上限");
            return;
        }

       // Requirements come from the model for the current level; proIdArr and proNumArr are
       // parallel arrays indexed together.
       LvupNeedVO needVO = model.needBuildLvup();
        int len = needVO.proIdArr.Length;

        switch (type)
        {
            case 0:
                // Type 0 subtracts each required amount straight from the stored resource counts
                // in gjgModel.
                for (int i = 0; i < len; i++)
                {
                    int needPorId = needVO.proIdArr[i];
                    gjgModel.proDic()[needPorId].num -= needVO.proNumArr[i];
                }
                break;
            case 1://元宝
                // Type 1 spends only premium currency, and the spend is reported as a negative
                // wealth change.
                gameModel.rmb -= needVO.rmb;
                mdService.sendMDWealth(WealthType.WealthDiamond, -needVO.rmb, ReasonId.ReasonBuildingUpgrade, 4);
                break;
            case 2:
                // Type 2 spends bq_rmb and also removes items through the item service. It removes
                // the smaller of held and needed, so holding 3 when 5 are needed removes 3.
                gameModel.rmb -= needVO.bq_rmb;
                mdService.sendMDWealth(WealthType.WealthDiamond, -needVO.bq_rmb, ReasonId.ReasonBuildingUpgrade, 4);
                for (int i = 0; i < len; i++)
                {
                    int needPorId = needVO.proIdArr[i];
                    _newItemService.ReduceItemByItemId(gjgModel.proDic()[needPorId].itemId, UnityEngine.Mathf.Min(gjgModel.proDic()[needPorId].num, needVO.proNumArr[i]));
                }
                break;
            // Any other type spends nothing but still falls through to the level increment below.
            default:
                break;
        }



        float pao = configModel.GJGLvupVODic[model.lv].pro_pow;
        // The level is raised before openMap and the handler run, so both see the new level.
        model.lv += 1;

        model.openMap();
        // Notifies build listeners, saves the building state to the server and fires the level
        // event.
        buildLvupHandler();
    }




    /// <summary>
    /// 使用配方锻造武器
    /// </summary>
    /// <param name="castType"></param>
    /// <param name="IsHasXpcl"></param>
    public  void startPeiFangCasting(int castType, bool IsHasXpcl)
    {
        ConfigModel configModel = (ConfigModel)getModel(ConfigModel.NAME);
        // The sword recipe is read for the current casting worker, and the result is later passed
        // to listeners as the start data.
        CastVO castVO = model.needCastingPeiFang(model.castingRole, 1);
        int lv = 1;//材料等级
        // The optional material for the worker's realm (jj) is consumed before the quality roll,
        // and the roll then uses its separate probability table.
        if (IsHasXpcl)
        {
            CastVO need = configModel.CastVODic[model.castingRole.jj];
            _newItemService.ReduceItemByItemId(need.xpItemId, need.xpItemCount);
        }

        lv = CastItemLv(IsHasXpcl);
        // Listeners are told of the start, with current resource counts, before the item is
        // rolled.
        startByPeiFangCastingHandler(castVO, gjgModel.proNumDic());
        int id = 0;
        // Picks one id at random from the candidates for this cast type, the worker's realm and
        // the rolled material level.
        id = GLRand.RandList<int>(model.GetItemIDArr(castType,model.castingRole.jj,lv));
        // AddItem returns a list, and the first entry is taken as the produced item.
        ItemVO itemVO = _newItemService.AddItem(id, 1,true,"-10000")[0];
        if (model.castingRole != null)
        {
            // Turns the worker's title and proficiency level into an index into castSLDDic, and
            // the entries at chenghaoId and chenghaoId + 1 are compared below.
            int chenghaoId = model.ReturnID(model.castingRole.castChenghao, model.castingRole.castingSldLv);
            // The worker is capped when the next entry needs a higher realm and proficiency sits
            // exactly at the current entry's needExp, which is the value the fallback below
            // writes. A capped worker gains nothing.
            if (configModel.castSLDDic[chenghaoId + 1].djj > model.castingRole.jj &&
                configModel.castSLDDic[chenghaoId].needExp == model.castingRole.castingSLD)
            {
                UnityEngine.Debug.Log("需要升级境界");
            }
            else
            {
                // The gain is looked up by the realm (jj) of the produced item, not of the worker.
                model.castingRole.castingSLD += configModel.castingSLDzhi[itemVO.jj];
                UnityEngine.Debug.Log($"弟子境界{model.castingRole.jj},增加熟练度值{configModel.castingSLDzhi[itemVO.jj]}");
                // Only once proficiency reaches the next entry's needExp is the title and level
                // recalculated.
                if (model.castingRole.castingSLD >= configModel.castSLDDic[chenghaoId + 1].needExp)
                {
                    //大于该等级的需要值、 等级<50、称号名等级小于等于当前人物境界、字典中包含该等级 继续升级

                    if (chenghaoId < 50 && configModel.castSLDDic[chenghaoId].djj <= model.castingRole.jj && configModel.castSLDDic.ContainsKey(chenghaoId))
                    {
                        int needExp;

                        // Walks entries from the current index and subtracts each needExp until
                        // the remainder goes negative, then lands on that entry with the remainder
                        // before that subtraction. With proficiency 250 and needs 100, 120, 200,
                        // the walk gives 150, then 30, then stops on the third entry holding 30.
                        int remianteExp = model.castingRole.castingSLD;
                        for (int i = chenghaoId; i <= configModel.castSLDDic.Count; i++)
                        {
                            needExp = configModel.castSLDDic[i].needExp;
                            int tempExp = remianteExp;
                            remianteExp -= needExp;
                            if (remianteExp < 0)
                            {
                                model.castingRole.castingSLD = tempExp;
                                model.castingRole.castChenghao = configModel.castSLDDic[i].chenghao;
                                model.castingRole.castingSldLv = configModel.castSLDDic[i].sldLV;
                                // If the landed entry needs a higher realm than the worker has, it
                                // steps back one entry and pins proficiency at that entry's
                                // needExp. That produces the capped state the earlier check
                                // detects.
                                if (configModel.castSLDDic[i].djj > model.castingRole.jj)
                                {
                                    model.castingRole.castingSLD = configModel.castSLDDic[i - 1].needExp;
                                    model.castingRole.castChenghao = configModel.castSLDDic[i - 1].chenghao;
                                    model.castingRole.castingSldLv = configModel.castSLDDic[i - 1].sldLV;
                                    UnityEngine.Debug.Log("连续升到该境界最高了，需提升人物境界熟练度才会提升");
                                }

                                UnityEngine.Debug.Log(
                                    $"当前熟练度：{model.castingRole.castingSLD}当前称号：{model.castingRole.castChenghao}当前熟练度等级：{model.castingRole.castingSldLv}");
                                break;
                            }
                        }

                    }


                }

            }



        }

        // Sword casting always reports success here, so the failure branch in
        // castingCompleteHandler is not reached from this path.
        castingCompleteHandler(true, itemVO);
    }

    /// <summary>
    /// Rolls the material level from a cumulative percentage table: the result is the number of
    /// thresholds the roll passes, with a minimum of 1. For gl [60, 90, 100], a roll of 30 gives 1,
    /// 75 gives 1 and 95 gives 2.
    /// </summary>
    private int CastItemLv(bool hasXp)
    {
        CastVO need = ((ConfigModel)getModel(ConfigModel.NAME)).CastVODic[model.castingRole.jj];
        int lv = 1;
        if (hasXp)
        {
            // A zero xpItemId marks a realm with no optional material; only an error is logged and
            // the level stays 1.
            if (need.xpItemId == 0)
            {
                DebugTest.Error(string.Format($"！！！！！该境界没有选配材料{model.castingRole.jj}"));
               
            }
            else
            {
                // Random.Range with int bounds gives 0 to 99, so a threshold of 100 is always met.
                int ins = UnityEngine.Random.Range(0, 100);
                for (int i = 0; i < need.xpGl.Length; i++)
                {
                    if (ins < need.xpGl[i])
                    {

                        break;

                    }

                    lv = i + 1;

                }
            }
        }
        else
        {
            int ins = UnityEngine.Random.Range(0, 100);
            for (int i = 0; i < need.gl.Length; i++)
            {
                if (ins < need.gl[i])
                {

                    break;

                }

                lv = i + 1;

            }
        }
        return lv;
    }

    /// <summary>
    /// 使用配方打造法宝
    /// </summary>
    /// <param name="fabaoMapId"></param>
    public  void startFabao(int fabaoMapId)
    {
        // The produced item id comes from the treasure recipe config.
        int id = configModel.FabaoVODic[fabaoMapId].item_id;
        // A fresh VO is built here for reporting and for its kind, so the listeners receive this
        // VO even on failure, when no item is granted.
        ItemVO itemVO = _newItemModel.InitItemVo(id, 1, false);

        bool isSucc = true;

        // Random.value lies in [0, 1] and success needs a roll below succFaBao; with succFaBao
        // 0.7, a roll of 0.65 succeeds and 0.75 fails.
        float gl = UnityEngine.Random.value;
        CastingNeedVO castingNeedVO = model.needFabao(fabaoMapId, 1);
        // The start notification fires before the outcome is known.
        startFabaoHandler(fabaoMapId, castingNeedVO, gjgModel.proNumDic());
        if (gl < model.succFaBao)
        {
            isSucc = true;
            // Only a success adds the item to inventory.
            _newItemService.AddItem(id,1,true,"-10000");
        }
        else
        {
            isSucc = false;
        }

        if (model.castingRole != null)
        {
            int chenghaoId = model.ReturnID(model.castingRole.castChenghao, model.castingRole.castingSldLv);
            if (configModel.castSLDDic[chenghaoId + 1].djj > model.castingRole.jj && configModel.castSLDDic[chenghaoId].needExp == model.castingRole.castingSLD)
            {
                UnityEngine.Debug.Log("需要升级境界");
            }
            else
            {
                // The proficiency gain is indexed by the item's kind minus one, so kind starts at
                // 1.
                int zhi = configModel.castingFaBaoSLDzhi[itemVO.kind - 1];

                if (!isSucc)
                {
                    //失败的话熟练度增加为成功的十分之一
                    zhi = (int)(zhi * 0.1f);
                }
                model.castingRole.castingSLD += zhi;

                // Same title walk as sword casting over castSLDDic, applied to the shared casting
                // worker.
                if (model.castingRole.castingSLD >= configModel.castSLDDic[chenghaoId + 1].needExp)
                {
                    //大于该等级的需要值、 等级<50、称号名等级小于等于当前人物境界、字典中包含该等级 继续升级

                    if (chenghaoId < 50 && configModel.castSLDDic[chenghaoId].djj <= model.castingRole.jj && configModel.castSLDDic.ContainsKey(chenghaoId))
                    {
                        int needExp;

                        int remianteExp = model.castingRole.castingSLD;
                        for (int i = chenghaoId; i <= configModel.castSLDDic.Count; i++)
                        {
                            needExp = configModel.castSLDDic[i].needExp;
                            int tempExp = remianteExp;
                            remianteExp -= needExp;
                            if (remianteExp < 0)
                            {
                                model.castingRole.castingSLD = tempExp;
                                model.castingRole.castChenghao = configModel.castSLDDic[i].chenghao;
                                model.castingRole.castingSldLv = configModel.castSLDDic[i].sldLV;
                                if (configModel.castSLDDic[i].djj > model.castingRole.jj)
                                {
                                    model.castingRole.castingSLD = configModel.castSLDDic[i - 1].needExp;
                                    model.castingRole.castChenghao = configModel.castSLDDic[i - 1].chenghao;
                                    model.castingRole.castingSldLv = configModel.castSLDDic[i - 1].sldLV;
                                    UnityEngine.Debug.Log("连续升到该境界最高了，需提升人物境界熟练度才会提升");
                                }


                                UnityEngine.Debug.Log(
                                    $"当前熟练度：{model.castingRole.castingSLD}当前称号：{model.castingRole.castChenghao}当前熟练度等级：{model.castingRole.castingSldLv}");
                                break;
                            }
                        }
                    }
                }
            }
        }
        fabaoCompleteHandler(isSucc, fabaoMapId, itemVO);
    }

    /// <summary>
    /// 每日锻造符箓上限
    /// </summary>
    /// <param name="fuluMapId"></param>
    public  void startFulu(int fuluMapId)
    {
        // The daily counters are checked after this call, and when all five are zero the start
        // time is recorded anew.
        model.fuluInitTime();//初始化锻造时间
        if (model.lianfuluNum1 == 0 && model.lianfuluNum2 == 0 && model.lianfuluNum3 == 0 && model.lianfuluNum4 == 0 && model.lianfuluNum5 == 0)
        {
            model.RecordStartTime();
        }

        // The talisman's item level, from ItemVODic, picks which of the five daily counters and
        // limits applies.
        int id = configModel.FuluVODic[fuluMapId].item_id;//获取符箓id
        int dayNum = 0;
        // Each level 1 to 5 has its own counter and a limit from fuluNum[level - 1] at the current
        // building level. Reaching the limit returns before anything is notified, saved or
        // granted, while other levels have no limit.
        switch (configModel.ItemVODic[id].lv)
        {
            case 1:
                dayNum = configModel.CastingLvupVODic[model.lv].fuluNum[0];
                if (model.lianfuluNum1 < dayNum)
                {
                    model.lianfuluNum1++;
                    UnityEngine.Debug.Log("lianfuluNum1+"+ model.lianfuluNum1);
                }
                else
                {
                    UnityEngine.Debug.Log("达到每日上限1+" + model.lianfuluNum1);
                    return;
                }
                break;
            case 2:
                dayNum = configModel.CastingLvupVODic[model.lv].fuluNum[1];
                if (model.lianfuluNum2 < dayNum)
                {
                    model.lianfuluNum2++;
                    UnityEngine.Debug.Log("lianfuluNum2+" + model.lianfuluNum2);
                }
                else
                {
                    UnityEngine.Debug.Log("达到每日上限2+" + model.lianfuluNum2);
                    return;
                }
                break;
            case 3:
                dayNum = configModel.CastingLvupVODic[model.lv].fuluNum[2];
                if (model.lianfuluNum3 < dayNum)
                {
                    model.lianfuluNum3++;
                    UnityEngine.Debug.Log("lianfuluNum3+" + model.lianfuluNum3);
                }
                else
                {
                    UnityEngine.Debug.Log("达到每日上限3+" + model.lianfuluNum3);
                    return;
                }
                break;
            case 4:
                dayNum = configModel.CastingLvupVODic[model.lv].fuluNum[3];
                if (model.lianfuluNum4 < dayNum)
                {
                    model.lianfuluNum4++;
                    UnityEngine.Debug.Log("lianfuluNum4+" + model.lianfuluNum4);
                }
                else
                {
                    UnityEngine.Debug.Log("达到每日上限4+" + model.lianfuluNum4);
                    return;
                }
                break;
            case 5:
                dayNum = configModel.CastingLvupVODic[model.lv].fuluNum[4];
                if (model.lianfuluNum5 < dayNum)
                {
                    model.lianfuluNum5++;
                    UnityEngine.Debug.Log("lianfuluNum5+" + model.lianfuluNum5);
                }
                else
                {
                    UnityEngine.Debug.Log("达到每日上限5+" + model.lianfuluNum5);
                    return;
                }
                break;
            default:
                break;
        }

        // Reached only after a counter was incremented.
        CastingNeedVO castingNeedVO = model.needFulu(fuluMapId, 1);
        // The start handler first saves the building state, which carries the incremented daily
        // counters, then notifies listeners.
        startFuluHandler(fuluMapId, castingNeedVO, gjgModel.proNumDic());
        // The talisman is granted without a success roll.
        ItemVO itemVO = _newItemService.AddItem(id,1,true,"-10000")[0];

        if (model.fuluRole != null)
        {
            // Talisman proficiency uses fuluSLDDic and the fuluRole fields but follows the same
            // cap check and title walk as sword casting.
            int chenghaoId = model.ReturnID(model.fuluRole.fuluChenghao, model.fuluRole.FuluSldLv);
            if (configModel.fuluSLDDic[chenghaoId + 1].djj > model.fuluRole.jj && configModel.fuluSLDDic[chenghaoId].needExp == model.fuluRole.castingFuLuSLD)
            {
                UnityEngine.Debug.Log("需要升级境界");
            }
            else
            {
                UnityEngine.Debug.Log($"符箓等级+++++++++{itemVO.lv}符箓名字++++{itemVO.name}");
                // The gain is indexed by the produced talisman's level minus one.
                model.fuluRole.castingFuLuSLD += configModel.castingFuLuSLDzhi[itemVO.lv - 1];//增加传功值
                if (model.fuluRole.castingFuLuSLD >= configModel.fuluSLDDic[chenghaoId + 1].needExp)
                {
                    //大于该等级的需要值、 等级<50、称号名等级小于等于当前人物境界、字典中包含该等级 继续升级

                    if (chenghaoId < 50 && configModel.fuluSLDDic[chenghaoId].djj <= model.fuluRole.jj && configModel.fuluSLDDic.ContainsKey(chenghaoId))
                    {
                        int needExp;

                        int remianteExp = model.fuluRole.castingFuLuSLD;
                        for (int i = chenghaoId; i <= configModel.fuluSLDDic.Count; i++)
                        {
                            needExp = configModel.fuluSLDDic[i].needExp;
                            int tempExp = remianteExp;
                            remianteExp -= needExp;
                            if (remianteExp < 0)
                            {
                                model.fuluRole.castingFuLuSLD = tempExp;
                                model.fuluRole.fuluChenghao = configModel.fuluSLDDic[i].chenghao;
                                model.fuluRole.FuluSldLv = configModel.fuluSLDDic[i].sldLV;
                                if (configModel.fuluSLDDic[i].djj > model.fuluRole.jj)
                                {
                                    model.fuluRole.castingFuLuSLD = configModel.fuluSLDDic[i - 1].needExp;
                                    model.fuluRole.fuluChenghao = configModel.fuluSLDDic[i - 1].chenghao;
                                    model.fuluRole.FuluSldLv = configModel.fuluSLDDic[i - 1].sldLV;
                                    UnityEngine.Debug.Log("连续升到该境界最高了，需提升人物境界熟练度才会提升");
                                }


                                UnityEngine.Debug.Log(
                                    $"当前熟练度：{model.fuluRole.castingFuLuSLD}当前称号：{model.fuluRole.fuluChenghao}当前熟练度等级：{model.fuluRole.FuluSldLv}");
                                break;
                            }
                        }
                    }
                }
            }
        }

        // Completion is always reported as a success, and that handler saves the building state
        // again.
        fuluCompleteHandler(true, fuluMapId, itemVO);
    }

    /// <summary>
    /// 锻造武器附魔
    /// </summary>
    public void startFumo(ItemVO itemVO, int kongId)
    {
        // -1 marks a hole id that matches neither of the item's enchant holes.
        int itemFMCount = -1;
        // Holes with ids up to 3 allow 30 enchants and higher ids allow 20.
        int maxCount = 30;
        if (kongId > 3)
        {
            maxCount = 20;
        }

        if (kongId == itemVO.Kong)
        {
            itemFMCount = itemVO.KongFumoCount;
        }

        // When kongId equals both Kong and TsKong, the TsKong count read here overrides the one
        // above.
        if (kongId == itemVO.TsKong)
        {
            itemFMCount = itemVO.TsKongFumoCount;
        }

        if (itemFMCount == -1)
        {
            DebugTest.Error("附魔孔传递的id不对");
            return;
        }

        DebugTest.Error($"已附魔次数：{itemFMCount}，最高次数：{maxCount}");
        // At the cap a toast is shown and nothing is spent.
        if (itemFMCount >= maxCount)
        {
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,"附魔达到上限");
            return;
        }

        // The cost row depends on both how many enchants the hole already has and which hole it
        // is.
        FuMoDataVO fuMoDataVO = configModel.getFuMoDataVO(itemFMCount, (GlobalFMKey) kongId);
        
        
        
        startFuMoHandler(itemVO.itemId, kongId);

        // Both materials are checked before either is spent, so a shortage of the second leaves
        // the first untouched.
        if (_newItemService.GetCountByItemId(fuMoDataVO.itemId1) < fuMoDataVO.itemId1Num)
        {
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,"缺少材料"+_newItemService.GetNameByItemId(fuMoDataVO.itemId1));
            DebugTest.Error($"缺的材料id：{fuMoDataVO.itemId1}");
            return;
        }

        if (_newItemService.GetCountByItemId(fuMoDataVO.itemId2) < fuMoDataVO.itemId2Num)
        {
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,"缺少材料"+_newItemService.GetNameByItemId(fuMoDataVO.itemId2));
            DebugTest.Error($"缺的材料id：{fuMoDataVO.itemId2}");
            return;
        }

        _newItemService.ReduceItemByItemId(fuMoDataVO.itemId1, fuMoDataVO.itemId1Num);
        _newItemService.ReduceItemByItemId(fuMoDataVO.itemId2, fuMoDataVO.itemId2Num);

        // Kong is tested first, so a hole matching both ids writes to slot 0 and bumps only
        // KongFumoCount. Slot 1 holds the TsKong bonus.
        if (kongId == itemVO.Kong)
        {
            GetAddFightDataVo(ref itemVO.addFightDataArr[0], (GlobalFMKey) kongId, fuMoDataVO);
            itemVO.KongFumoCount = itemVO.KongFumoCount + 1;
        }
        else if (kongId == itemVO.TsKong)
        {
            GetAddFightDataVo(ref itemVO.addFightDataArr[1], (GlobalFMKey) kongId, fuMoDataVO);
            itemVO.TsKongFumoCount = itemVO.TsKongFumoCount + 1;
        }

        // Tells item views to refresh this instance by its database id.
        dispatchEvent(GlobalEvent.UPDATE_ITEM_DATA,itemVO.DBId);
        fumoCompleteHandler(itemVO.itemId, kongId);
    }

    /// <summary>
    /// Passed by ref so that an empty slot in addFightDataArr is replaced in the array itself, not
    /// only in a local copy.
    /// </summary>
    private void GetAddFightDataVo(ref FightDataVO fightDataVo, GlobalFMKey globalFmKey, FuMoDataVO dataVo)
    {
        if (fightDataVo == null)
        {
            fightDataVo = new FightDataVO();
        }

        // addBL is added to the stat tied to the hole key, and XT feeds coo. Keys without a case
        // leave the data unchanged.
        switch (globalFmKey)
        {
            case GlobalFMKey.XX:
                fightDataVo.xx += dataVo.addBL;
                break;
            case GlobalFMKey.HF:
                fightDataVo.hf += dataVo.addBL;
                break;
            case GlobalFMKey.JS:
                fightDataVo.js += dataVo.addBL;
                break;
            case GlobalFMKey.LJ:
                fightDataVo.lj += dataVo.addBL;
                break;
            case GlobalFMKey.FJ:
                fightDataVo.fj += dataVo.addBL;
                break;
            case GlobalFMKey.FS:
                fightDataVo.fs += dataVo.addBL;
                break;
            case GlobalFMKey.DZ:
                fightDataVo.dz += dataVo.addBL;
                break;
            case GlobalFMKey.XT:
                fightDataVo.coo += dataVo.addBL;
                break;
        }
    }
    
    

    /// <summary>
    /// 重铸五行标签   参数：itemVo  重铸标签名hp,at等   ji
    /// </summary>
    public  void startReCasting(ItemVO itemVo)
    {
        // Cost depends on the casting worker and the item's level; the handler gets it for
        // display.
        CastingNeedVO castingNeedVO = model.needReCasting(model.castingRole, itemVo.lv, 1);
        startReCastingHandler(itemVo.DBId, castingNeedVO);
       
        // Only the latest recast's previous stats are kept, so restoreReCasting always restores
        // from whichever item was recast last.
        model.reFightBefore = itemVo.fightData;
       
        // The item's stats are rerolled wholesale, and the old data stays reachable through
        // reFightBefore.
        itemVo.fightData = _newItemModel.reInitItemData(itemVo);
        dispatchEvent(GlobalEvent.UPDATE_ITEM_DATA, itemVo.DBId);
        reCastingCompleteHandler(itemVo.DBId);
    }

    /// <summary>
    /// 还原
    /// </summary>
    public  void restoreReCasting(ItemVO itemVo, string attrName)
    {
        // The 20 currency is spent and reported before the name is matched, so an unmatched
        // attrName still costs 20 and changes no stat.
        gameModel.rmb -= 20;
        mdService.sendMDWealth(WealthType.WealthDiamond, -20, ReasonId.ReasonUnknown,itemVo.itemId);
        UnityEngine.Debug.Log("还有多少钻石"+ gameModel.rmb);
        // Only the named attribute is copied back from the saved stats, so the other rerolled
        // attributes keep their new values.
        if (attrName == "hp")
        {
            itemVo.fightData.hp = model.reFightBefore.hp;
        }
        else if (attrName == "at")
        {
            itemVo.fightData.at = model.reFightBefore.at;

        }
        else if (attrName == "speed")
        {
            itemVo.fightData.speed = model.reFightBefore.speed;

        }
        else if (attrName == "acc")
        {
            itemVo.fightData.acc = model.reFightBefore.acc;

        }
        else if (attrName == "wf")
        {
            itemVo.fightData.wf = model.reFightBefore.wf;

        }
        else if (attrName == "mf")
        {
            itemVo.fightData.mf = model.reFightBefore.mf;

        }
        else if (attrName == "sb")
        {
            itemVo.fightData.sb = model.reFightBefore.sb;

        }
        else if (attrName == "bj")
        {
            itemVo.fightData.bj = model.reFightBefore.bj;

        }
        else if (attrName == "rx")
        {
            itemVo.fightData.rx = model.reFightBefore.rx;

        }
        else if (attrName == "zx")
        {
            itemVo.fightData.zx = model.reFightBefore.zx;

        }
        else if (attrName == "addHurt")
        {
            itemVo.fightData.addHurt = model.reFightBefore.addHurt;

        }
        else if (attrName == "subHurt")
        {
            itemVo.fightData.subHurt = model.reFightBefore.subHurt;

        }
        else if (attrName == "bjHurt")
        {
            itemVo.fightData.bjHurt = model.reFightBefore.bjHurt;

        }
        else if (attrName == "kb")
        {
            itemVo.fightData.kb = model.reFightBefore.kb;

        }
        else if (attrName == "jiyuan")
        {
            itemVo.fightData.jiyuan = model.reFightBefore.jiyuan;

        }
        dispatchEvent(GlobalEvent.UPDATE_ITEM_DATA, itemVo.DBId);
    }


    /**    
     **************发送铸剑系统消息***************
     */
    //发送弟子工作请求
   public void sendBuildMsg()
    {
        // Building state goes out as a Packet whose body is a serialized BuildingCommonInfo.
        var send = new Packet()
        {
            Command = Command.CmdSaveLqf
        };
        var content = new BuildingCommonInfo()
        {
            Lv = model.lv,
            ExInfo = ""
        };

        // The five daily talisman counters and the crafting start time travel as JSON in ExInfo,
        // under the short keys shown.
        LitJson.JsonData jsonData = new LitJson.JsonData();
        jsonData["lnu"] = model.lianfuluNum1;
        jsonData["lnu2"] = model.lianfuluNum2;
        jsonData["lnu3"] = model.lianfuluNum3;
        jsonData["lnu4"] = model.lianfuluNum4;
        jsonData["lnu5"] = model.lianfuluNum5;
      
        jsonData["lestm"] = model.lianzhiTime;
        content.ExInfo = jsonData.ToJson();
        // The content is serialized first and then wrapped as the packet body, and the packet
        // itself is serialized for the socket.
        byte[] contentByte = content.ToByteArray();
        send.Body = ByteString.CopyFrom(contentByte);
        var message = send.ToByteArray();
        socketService.sendMsg(message);
    }
    //********************************
    // Handler铸剑系统接口
    //********************************
    private void buildLvupHandler()
    {
        // Null entries are skipped; the loop runs up to the count cached at the last register or
        // logout.
        for (int i = 0; i < buildListLen; i++)
        {
            if (buildList[i] != null)
            {
                ((ICasting_BuildBackHandlerToUI)buildList[i]).buildLvupHandler(model.lv, model.openCastingDic, model.openFabaoDic, model.openFuluDic);
            }
        }
        // Sent after listeners update, so the server receives the incremented level.
        sendBuildMsg();
        // The event carries a tuple of a fixed code and the new level.
        dispatchEvent(GlobalEvent.CJ_INFO_SEND, (20008, model.lv));
    }

    //是否存在弟子修炼
    private  void firstRoleHandler()
    {
        // Refreshes the sword, treasure, talisman and recast panels, but not build or enchant
        // listeners, since only those four display a worker.
        for(int i = 0; i < castingListLen; i++)
        {
            if(castingList[i] != null)
            {
                ((ICasting_CastingBackHandlerToUI)castingList[i]).castingRoleHandler(model.castingRole, model.add);

            }
        }
        for (int i = 0; i < fabaoListLen; i++)
        {
            if (fabaoList[i] != null)
            {
                ((ICasting_FabaoBackHandlerToUI)fabaoList[i]).FaBaoRoleHandler(model.castingRole, model.add);

            }
        }

        for (int i = 0; i < fuluListLen; i++)
        {
            if (fuluList[i] != null)
            {
                ((ICasting_FuluBackHandlerToUI)fuluList[i]).FuLuRoleHandler(model.fuluRole,model.addFuLu);

            }
        }
        for (int i = 0; i < reCastingListLen; i++) {
            if (reCastingList[i] != null) {
                ((ICasting_ReCastingBackHandlerToUI)reCastingList[i]).castingRoleHandler(model.castingRole, model.add);

            }
        }
        // Fetched from the shared service dictionary and then used to refresh work-type
        // achievements after a worker change.
        var achievementService = ILRuntimeMVCS.MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
        achievementService.SetRoleWorkeTypeAchievement();
    }
    //使用配方进行锻造
    private void startCastingHandler(int castingMapId,CastingNeedVO castingNeedVO,Dictionary<int, int> proDic)
    {
        for(int i = 0; i < castingListLen; i++)
        {
            if(castingList[i] != null)
            {
                ((ICasting_CastingBackHandlerToUI)castingList[i]).startCasting(castingMapId, castingNeedVO, proDic);
           
            }
            }
    }
    
    //使用配方进行锻造
    private  void startByPeiFangCastingHandler(CastVO castingVO, Dictionary<int, int> proDic)
    {

        // The recipe and resource counts from startPeiFangCasting are forwarded unchanged to every
        // sword panel.
        for (int i = 0; i < castingListLen; i++)
        {
            if (castingList[i] != null)
            {
                ((ICasting_CastingBackHandlerToUI)castingList[i]).startByPeifangCasting(castingVO, proDic);

            }
        }
    }

    //锻造完成
    private void castingCompleteHandler(bool isSucc,  ItemVO itemVO)
    {
        for (int i = 0;i < castingListLen;i++)
        {
            if(castingList[i] != null)
            {
                ((ICasting_CastingBackHandlerToUI)castingList[i]).castingCompleteHandler(isSucc,itemVO);
            }
        }

        var achievementService = ILRuntimeMVCS.MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;

        // Level-5 items fire this event whether or not the cast succeeded.
        if (itemVO.lv == 5)
        {
            dispatchEvent(GlobalEvent.CJ_INFO_SEND,20025);
        }
        // Success reports the craft to analytics, checks item achievements and advances a daily
        // task, while failure only records a failed-cast achievement.
        if (isSucc)
        {
            mdService.sendMDLianqi(itemVO.itemId, itemVO.lv);
            achievementService.DispaItemAchievement(itemVO);
            dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40005);
        }
        else {
            achievementService.LoseCastAchievement(itemVO);
        }
        // The affair task is advanced on every call, success or failure, keyed by the item's equip
        // type.
        string key = _newItemService.GetTypeIdEquip(itemVO);
        _affairTaskService.UpdateCount(TargetType.MakeEquip,key,Num_Enum.num_1);

    }


    //*****************************************************************
    //                         法宝系统
    //*******************************************************************
    //使用配方进行铸造法宝
    private void startFabaoHandler(int castingMapId, CastingNeedVO castingNeedVO, Dictionary<int, int> proDic)
    {
        for(int i=0;i < fabaoListLen; i++)
        {
            if(fabaoList[i] != null)
            {
                ((ICasting_FabaoBackHandlerToUI)fabaoList[i]).startFabao(castingMapId, castingNeedVO, proDic);
            }
        }
    }
    //法宝锻造完成
    private void fabaoCompleteHandler(bool isSucc, int castingMapId, ItemVO itemVO)
    {
        for(int i = 0; i < fabaoListLen; i++)
        {
            if(fabaoList[i] != null)
            {
                ((ICasting_FabaoBackHandlerToUI)fabaoList[i]).fabaoCompleteHandler(isSucc, castingMapId, itemVO);
            }
        }

        var achievementService = ILRuntimeMVCS.MVCSBaseData.serviceDic[AchievementService.NAME] as AchievementService;
        // A failed treasure fires its own event, and a success sends analytics and a collection
        // achievement.
        if (isSucc)
        {
            mdService.sendMDLianqi(itemVO.itemId, itemVO.lv);
            achievementService.CollectAchievement(itemVO);
        }
        else {
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20019);
        }
    }


    //***********************************************************
    //                      符箓系统
    //***********************************************************
    //使用配方进行铸造符箓
    private void startFuluHandler(int castingMapId, CastingNeedVO castingNeedVO, Dictionary<int, int> proDic)
    {
        // Saved before listeners react, so the server already has the updated daily counters.
        sendBuildMsg();
        for (int i = 0; i < fuluListLen; i++)
        {
            if (fuluList[i] != null)
            {
                ((ICasting_FuluBackHandlerToUI)fuluList[i]).startFulu(castingMapId, castingNeedVO, proDic);
            }
        }
    }
    //符箓铸造完成
    private void fuluCompleteHandler(bool isSucc, int castingMapId, ItemVO itemVO)
    {
        // Saved again on completion, so each talisman crafted sends two save messages.
        sendBuildMsg();
        for (int i = 0; i < fuluListLen; i++)
        {
            if (fuluList[i] != null)
            {
                ((ICasting_FuluBackHandlerToUI)fuluList[i]).fuluCompleteHandler(isSucc, castingMapId, itemVO);
            }
        }
        if (isSucc)
        {
            mdService.sendMDLianqi(itemVO.itemId, itemVO.lv);
            dispatchEvent(GlobalEvent.CJ_INFO_SEND, 20022);
        }
        
    }



    //***********************************************************
    //                      附魔系统
    //***********************************************************
    //使用配方进行附魔
    private void startFuMoHandler(int id, int kongIndex)
    {
        for (int i = 0; i < fumoListLen; i++)
        {
            if (fumoList[i] != null)
            {
                ((ICasting_FuMoBackHandlerToUI)fumoList[i]).startFuMo(id, kongIndex);
            }
        }
    }
    //附魔铸造完成
    private void fumoCompleteHandler(int itemId, int kongIndex)
    {
        // The toast is shown before listeners update.
        dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,"附魔完成");

        for (int i = 0; i < fumoListLen; i++)
        {
            if (fumoList[i] != null)
            {
                ((ICasting_FuMoBackHandlerToUI)fumoList[i]).fumoCompleteHandler(itemId, kongIndex);
            }
        }

        // Looks up the first inventory item with this itemId under the "-10000" key, not
        // necessarily the enchanted instance; only its itemId, level and equip key are used.
        ItemVO itemVO = _newItemService.GetFirstItemVoByItemId(itemId, "-10000");
        mdService.sendMDFumo(itemVO.itemId,itemVO.lv);
        dispatchEvent(GlobalEvent.CJ_INFO_SEND,20024);
        dispatchEvent(GlobalEvent.CJ_SPECIZL_INFO_SEND, (20023, itemVO.itemId.ToString()));
        dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND,50003);
        string key = _newItemService.GetTypeIdEquip(itemVO);
        // Hole 2 counts toward the special-enchant task and every other hole toward the common
        // one.
        if (GetEnchantType(kongIndex) == EnchantType.Common)
        {
            _affairTaskService.UpdateCount(TargetType.CommonEnchant,key,Num_Enum.num_1);
        }
        else if (GetEnchantType(kongIndex) == EnchantType.Special)
        {
            _affairTaskService.UpdateCount(TargetType.SpecialEnchant,key,Num_Enum.num_1);
        }
    }


    //*********************************************************

    //使用配方进行重铸
    private void startReCastingHandler(string itemId, CastingNeedVO castingNeedVO)
    {
        // Recast listeners receive the item's database id, which is a string, along with the cost.
        for (int i = 0; i < reCastingListLen; i++)
        {
            if (reCastingList[i] != null)
            {
                ((ICasting_ReCastingBackHandlerToUI)reCastingList[i]).startReCasting(itemId, castingNeedVO);
            }
        }
    }
    //重铸完成
    private void reCastingCompleteHandler(string dbId)
    {
        for (int i = 0; i < reCastingListLen; i++)
        {
            if (reCastingList[i] != null)
            {
                ((ICasting_ReCastingBackHandlerToUI)reCastingList[i]).reCastingCompleteHandler(dbId);
            }
        }

        // AllItemVos is keyed by database id, so this finds the exact recast instance, unlike the
        // enchant path above.
        ItemVO itemVO = _newItemModel.AllItemVos[dbId];
       mdService.sendMDChongzhu(itemVO.itemId,itemVO.lv);
        

        dispatchEvent(GlobalEvent.CJ_INFO_SEND,20021);

        dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40006);
    }

    /// <summary>
    /// 根据下标判断附魔类型 永久:Common  特殊:Special
    /// </summary>
    /// <param name="kongIndex"></param>
    /// <returns></returns>
    private EnchantType GetEnchantType(int kongIndex)
    {
        // Only hole 2 maps to Special and every other id maps to Common, including ids with no
        // matching hole.
        EnchantType enchantType;
        switch (kongIndex)
        {
            case 2:
                enchantType = EnchantType.Special;
                break;
            default:
                enchantType = EnchantType.Common;
                break;

        }

        return enchantType;
    }
}
}
