/*
 * Shows one aptitude grade option for a slot and stores the picked grade in FightModel. It follows
 * the same pattern as the role entries: a click on obj_okBtn marks it and broadcasts FIF_ITEMXZ,
 * other options clear themselves, and FIF_XRQD commits the marked option.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using UnityEngine;
namespace HotFix_XXGame.views
{
/// <summary>
/// 试验场施放资质物品
/// </summary>
class FightzizhiItem : MVCSView
{
public static string NAME = "FightzizhiItem";
private Fightingtestmsg fightingtestmsg;
private FightModel fightModel;
private bool ispitchon;
/// <summary>
/// Grade label built in changeShow and reused on confirm as zzhiname.
/// </summary>
private string lvname;

public override void addComponent(GameObject obj)
{
obj.AddComponent<FightzizhiItem>();
}
public override void init()
{
    fightingtestmsg = (Fightingtestmsg)data;
    fightModel = (FightModel)getModel(FightModel.NAME);
    UIEventListener.Get(objDic["obj_okBtn"]).onClick = pitchon;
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
private void changeShow()
{
    lvname = string.Empty;
    // Item values 1 to 5 each pick a label. Any other value leaves lvname empty, so the obj_lv
    // label shows nothing.
    switch (fightingtestmsg.item)
    {
        case 1:
            lvname = "【1凡】";
            break;
        case 2:
            lvname = "【2卓】";
            break;
        case 3:
            lvname = "【3天】";
            break;
        case 4:
            lvname = "【4神】";
            break;
        case 5:
            lvname = "【5绝】";
            break;
    }
    objDic["obj_lv"].GetComponent<UILabel>().text = lvname;
    // The key check runs first, so the value lookup below is made only for a slot that has an
    // entry. The option is marked as picked when the stored zzhi equals its item.
    if (!fightModel.getgetroleFightDataVoDicKey(fightingtestmsg.id))
    {
        return;
    }
    if (fightingtestmsg.item == fightModel.getroleFightDataVoDicvalue(fightingtestmsg.id).zzhi)
    {
        ispitchon = true;
        objDic["obj_Label"].GetComponent<UILabel>().color = Color.red;
        objDic["obj_Label"].GetComponent<UILabel>().text = "选中";
    }

}
/// <summary>
/// 点击选中
/// </summary>
/// <param name="go"></param>
private void pitchon(GameObject go)
{
    ispitchon = true;
    objDic["obj_Label"].GetComponent<UILabel>().color = Color.red;
    objDic["obj_Label"].GetComponent<UILabel>().text = "选中";
    dispatchEvent(GlobalEvent.FIF_ITEMXZ, fightingtestmsg.item);
}
/// <summary>
/// 互斥条件
/// </summary>
/// <param name="gEvent"></param>
private void otherpitchon(GEvent gEvent)
{
    // Same exclusion rule as the role entries: an option is cleared whenever the broadcast item
    // differs from its own.
    if ((int)gEvent.data != fightingtestmsg.item)
    {
        ispitchon = false;
        objDic["obj_Label"].GetComponent<UILabel>().color = Color.black;
        objDic["obj_Label"].GetComponent<UILabel>().text = "未选中";
    }
}
/// <summary>
/// 确认选中
/// </summary>
/// <param name="gEvent"></param>
private void confirmpitchon(GEvent gEvent)
{
    if (ispitchon)
    {
        // Only zzhi and zzhiname are set on a fresh record, which is passed with -2 as the third
        // argument.
        RoleFightDataVo RoleFightDataVo = new RoleFightDataVo();
        RoleFightDataVo.zzhi = fightingtestmsg.item;
        RoleFightDataVo.zzhiname = lvname;
        fightModel.roleFightDataVoDicAdd(fightingtestmsg.id, RoleFightDataVo, -2);
    }
}
public override int depth() {
    return 201;
}
}
}
