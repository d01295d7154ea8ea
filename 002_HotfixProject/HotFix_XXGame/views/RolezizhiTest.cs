/*
 * Builds the test-arena popup that lists aptitude items for the role id carried in the incoming
 * message, and handles its three buttons. It creates five items, numbered 1 to 5, in the grid.
 * Confirm dispatches FIF_XRQD before reopening RoleFightView with the same id, and close only
 * reopens that view; both then destroy this popup. Cancel first stores a new default
 * RoleFightDataVo for the id through fightModel, passing -2, and then closes.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using System;
using UnityEngine;
using Object = UnityEngine.Object;
namespace HotFix_XXGame.views
{
/// <summary>
/// 试验场资质试验组件
/// </summary>
class RolezizhiTest : MVCSView
{
public static string NAME = "RolezizhiTest";
private Fightingtestmsg fightingtestmsg;
private FightModel fightModel;

public override void addComponent(GameObject obj)
{
obj.AddComponent<RolezizhiTest>();
}
public override void init()
{
    // The view data must be a Fightingtestmsg, or the cast throws.
    fightingtestmsg = (Fightingtestmsg)data;           
    fightModel = getModel(FightModel.NAME) as FightModel;
    UIEventListener.Get(objDic["obj_qr_btn"]).onClick = btnqr;
    UIEventListener.Get(objDic["obj_Close"]).onClick = CloseUI;
    UIEventListener.Get(objDic["obj_qx"]).onClick = Qxshose;
    initUI();
}
/// <summary>
/// 刷新UI
/// </summary>
private void initUI()
{
    // Indices 1 through 5 become the item value of each zizhi_item; only the id is copied from the
    // parent message.
    for (int i = 1; i < 6; i++)
    {
        Fightingtestmsg msg = new Fightingtestmsg();
        msg.id = fightingtestmsg.id;
        msg.item = i;
        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/fightTextItem/zizhi_item",
            objDic["obj_gjg_grid"].transform, FightzizhiItem.NAME, msg));
    }
    // The grid is laid out once, after all five item requests have been dispatched.
    objDic["obj_gjg_grid"].GetComponent<UIGrid>().Reposition();
}
/// <summary>
/// 点击确定
/// </summary>
/// <param name="go"></param>
void btnqr(GameObject go)
{
    // FIF_XRQD is sent before the fight view is recreated, and confirm alone sends it.
    dispatchEvent(GlobalEvent.FIF_XRQD);
    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView",
        uiCanvas.transform, RoleFightTest.NAME, fightingtestmsg.id));
    Object.Destroy(gameObject);
}
/// <summary>
/// 关闭界面
/// </summary>
/// <param name="go"></param>
private void CloseUI(GameObject go)
{
    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView",
        uiCanvas.transform, RoleFightTest.NAME, fightingtestmsg.id));
    Object.Destroy(gameObject);
}
/// <summary>
/// 取消
/// </summary>
/// <param name="go"></param>
private void Qxshose(GameObject go)
{
    RoleFightDataVo roleFight = new RoleFightDataVo();
    // A fresh RoleFightDataVo is passed with -2 for this id, and then the popup closes through
    // CloseUI.
    fightModel.roleFightDataVoDicAdd(fightingtestmsg.id, roleFight, -2);
    CloseUI(null);
}
public override int depth()
{
    return 200;
}
}
}
