/*
 * Shows one selectable role entry in the test-arena list and writes the chosen role into
 * FightModel when the selection is confirmed. init takes its Fightingtestmsg from the view data,
 * wires the click handler and draws the initial state from FightModel. A click marks this entry
 * and broadcasts FIF_ITEMXZ with its item value, so every other listening entry clears itself. On
 * FIF_XRQD, only an entry still marked as picked commits a RoleFightDataVo for its slot id.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;
namespace HotFix_XXGame.views
{
/// <summary>
/// 试验场组件
/// </summary>
class FighttestItem : MVCSView
{
public static string NAME = "FighttestItem";
private Fightingtestmsg fightingtestmsg;

private FightModel fightModel;
private ConfigModel configModel;
/// <summary>
/// True while this entry is the picked one. A click or the stored data read in changeShow sets it,
/// a pick on another item clears it, and confirm checks it.
/// </summary>
private bool ispitchon;
public override void addComponent(GameObject obj)
{
obj.AddComponent<FighttestItem>();
}
public override void init()
{
    fightingtestmsg = (Fightingtestmsg)data;
    fightModel = (FightModel)getModel(FightModel.NAME);
    configModel = (ConfigModel)getModel(ConfigModel.NAME);
    UIEventListener.Get(objDic["obj_item"]).onClick = pitchon;
    changeShow();
}
public override void OnRegister()
{
    addEventListener(GlobalEvent.FIF_XRQD, confirmpitchon);
    addEventListener(GlobalEvent.FIF_ITEMXZ, otherpitchon);
}
public override void OnRemove()
{
    removeEventListener(GlobalEvent.FIF_XRQD, confirmpitchon);
    removeEventListener(GlobalEvent.FIF_ITEMXZ, otherpitchon);
}
/// <summary>
/// 表现改变
/// </summary>
private void changeShow() {
    objDic["obj_item"].GetComponent<UISprite>().spriteName = fightingtestmsg.pcname;
    // Marks this entry as picked when the slot already stores this role. A stored roleID of 0
    // counts as empty and leaves the entry unmarked.
    if (fightModel.getroleFightDataVoDicvalue(fightingtestmsg.id) != null)
    {
        int a = fightModel.getroleFightDataVoDicvalue(fightingtestmsg.id).roleID;
        if (a == 0)
        {
            return;
        }
        if (a == fightingtestmsg.roleId)
        {
            ispitchon = true;
            objDic["obj_pitchon_text"].GetComponent<UILabel>().color = Color.red;
            objDic["obj_pitchon_text"].GetComponent<UILabel>().text = "选中";
        }
    }  
}
/// <summary>
/// 点击选中
/// </summary>
/// <param name="go"></param>
private void pitchon(GameObject go) {
    ispitchon = true;
    objDic["obj_pitchon_text"].GetComponent<UILabel>().color = Color.red;
    objDic["obj_pitchon_text"].GetComponent<UILabel>().text = "选中";
    dispatchEvent(GlobalEvent.FIF_ITEMXZ, fightingtestmsg.item);
}
/// <summary>
/// 互斥条件
/// </summary>
/// <param name="gEvent"></param>
private void otherpitchon(GEvent gEvent)
{
    // An entry keeps its mark when the broadcast value is its own item, which covers the entry
    // that sent the event.
    if ((int)gEvent.data != fightingtestmsg.item) {
        ispitchon = false;
        objDic["obj_pitchon_text"].GetComponent<UILabel>().color = Color.black;
        objDic["obj_pitchon_text"].GetComponent<UILabel>().text = "未选中";
    }
}
/// <summary>
/// 确认
/// </summary>
/// <param name="gEvent"></param>
private void confirmpitchon(GEvent gEvent)
{
    if (ispitchon) {
        // isgy 2 rebuilds the slot from scratch. The old entry is removed, gt, tf, lv, hp and the
        // gfs array are filled from the config RoleVoDic row for roleId, and the record is stored
        // with 11 as the third argument.
        if (fightingtestmsg.isgy == 2)
        {
            fightModel.removeid(fightingtestmsg.id);
            RoleFightDataVo RoleFightDataVo = new RoleFightDataVo();
            RoleFightDataVo.roleID = fightingtestmsg.roleId;
            RoleFightDataVo.pcname = fightingtestmsg.pcname;
            RoleFightDataVo.roletype = fightingtestmsg.isgy;
            RoleFightDataVo.gt = configModel.RoleVoDic[fightingtestmsg.roleId].mon_gt;
            RoleFightDataVo.tf = configModel.RoleVoDic[fightingtestmsg.roleId].mon_tf;
            RoleFightDataVo.lv = configModel.RoleVoDic[fightingtestmsg.roleId].mon_lv;
            RoleFightDataVo.hp = configModel.RoleVoDic[fightingtestmsg.roleId].mon_hp;
            int[] gjkz = configModel.RoleVoDic[fightingtestmsg.roleId].mon_gfids;
            RoleFightDataVo.gfs = gjkz;
            fightModel.roleFightDataVoDicAdd(fightingtestmsg.id, RoleFightDataVo, 11);
            return;
        }
        // For other role types, an existing entry is dropped only when its roletype differs. Then
        // a record carrying just roleID, pcname and roletype is stored with -1.
        if (fightModel.getroleFightDataVoDicvalue(fightingtestmsg.id) != null) {
            if (fightingtestmsg.isgy != fightModel.getroleFightDataVoDicvalue(fightingtestmsg.id).roletype) {
                fightModel.removeid(fightingtestmsg.id);
            }
        }
        RoleFightDataVo RoleFightDataVo1 = new RoleFightDataVo();
        RoleFightDataVo1.roleID = fightingtestmsg.roleId;
        RoleFightDataVo1.pcname = fightingtestmsg.pcname;
        RoleFightDataVo1.roletype = fightingtestmsg.isgy;
        fightModel.roleFightDataVoDicAdd(fightingtestmsg.id, RoleFightDataVo1, -1);
    }
}

public override int depth() {
    return 220;
}
}
}
