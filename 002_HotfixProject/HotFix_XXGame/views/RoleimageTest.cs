/*
 * Builds the test-arena popup that lists role appearance items for the role id carried in the
 * incoming message, and handles its three buttons. When isgy is 2, it creates one item for each
 * configured role whose data id is 1008 or above; otherwise it creates items for roles 1 to 17.
 * Confirm, close and cancel all reopen RoleFightView with the same id and destroy this popup.
 * Cancel always calls fightModel.removeid for the id, while confirm does so only when isgy is 2.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
namespace HotFix_XXGame.views
{
/// <summary>
/// 试验场形象更改
/// </summary>
class RoleimageTest : MVCSView
{
public static string NAME = "RoleimageTest";
private Fightingtestmsg fightingtestmsg;
private ConfigModel configModel;
private FightModel fightModel;

public override void addComponent(GameObject obj)
{
obj.AddComponent<RoleimageTest>();
}
public override void init()
{
    // The view data must be a Fightingtestmsg; any other type makes the cast throw.
    fightingtestmsg = (Fightingtestmsg)data;           
    fightModel = getModel(FightModel.NAME) as FightModel;
    configModel = getModel(ConfigModel.NAME) as ConfigModel;
    UIEventListener.Get(objDic["obj_qr_btn"]).onClick = btnqr;
    UIEventListener.Get(objDic["obj_Close"]).onClick = CloseUI;
    UIEventListener.Get(objDic["obj_qx"]).onClick = Qxshose;
    initUI();
}
/// <summary>
/// 创建界面
/// </summary>
private void initUI()
{
    if (fightingtestmsg.isgy == 2) {
        // The roles are copied out of the dictionary's values so they can be walked by index.
        List<RoleVO> alist = new List<RoleVO>(configModel.RoleVoDic.Values);
        for (int i = 0; i < alist.Count; i++)
        {
            if (alist[i]._roleDataId >= 1008)
            {
                // Each item gets its own message, which keeps the parent's id and isgy; roleId and
                // item are both set to the role's data id, and pcname takes an "n_" prefix.
                Fightingtestmsg msg = new Fightingtestmsg();
                msg.id = fightingtestmsg.id;
                msg.roleId = alist[i]._roleDataId;
                msg.item = alist[i]._roleDataId;
                msg.pcname = "n_" + alist[i]._roleDataId;
                msg.isgy = fightingtestmsg.isgy;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/fightTextItem/tx_item",
                    objDic["obj_gjg_grid"].transform, FighttestItem.NAME, msg));
            }
        }       
    }
    else
    {
        // Running i from 1 while below 18 gives 17 items, with pcname running from "r_1" to
        // "r_17".
        for (int i = 1; i < 18; i++)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = fightingtestmsg.id;
            msg.roleId = i;
            msg.item = i;
            msg.pcname = "r_" + i;
            msg.isgy = fightingtestmsg.isgy;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/fightTextItem/tx_item",
                objDic["obj_gjg_grid"].transform, FighttestItem.NAME, msg));
        }
    }
    // The grid is laid out once, after every item request has been dispatched.
    objDic["obj_gjg_grid"].GetComponent<UIGrid>().Reposition();
}
/// <summary>
/// 点击确定
/// </summary>
/// <param name="go"></param>
void btnqr(GameObject go)
{
    // The skin id is removed on confirm only in the isgy 2 mode.
    if (fightingtestmsg.isgy == 2) {
        removeid();
    }
    dispatchEvent(GlobalEvent.FIF_XRQD);
    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView",
        uiCanvas.transform, RoleFightTest.NAME, fightingtestmsg.id));
    Object.Destroy(gameObject);
}
/// <summary>
/// 删除皮肤ID
/// </summary>
private void removeid() {
    fightModel.removeid(fightingtestmsg.id);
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
    fightModel.removeid(fightingtestmsg.id);
    // Passing null is harmless because CloseUI never reads its argument.
    CloseUI(null);
}
public override int depth()
{
    return 200;
}
}
}
