/*
 * Equipment picker panel for one fighting slot in the test arena. init reads the slot message,
 * binds the confirm, close and cancel buttons, and fills a grid with one FightwqItem child per
 * candidate, chosen by zbtype. Each child is requested through CREAT_GAME_OBJ with the slot id
 * plus the item id, sprite, name and zbtype. Leaving by any button re-creates RoleFightView for
 * the same slot id and destroys this panel. Confirm first broadcasts FIF_XRQD, and cancel first
 * stores an empty record.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using ILRuntimeMVCS;
using System.Collections.Generic;
using UnityEngine;
namespace HotFix_XXGame.views
{
/// <summary>
/// 试验场装备选择组件
/// </summary>
class RolewqTest : MVCSView
{
public static string NAME = "RolewqTest";
private Fightingtestmsg fightingtestmsg;
private ConfigModel configModel;
private FightModel fightModel;

public override void addComponent(GameObject obj)
{
obj.AddComponent<RolewqTest>();
}
public override void init()
{
    fightingtestmsg = (Fightingtestmsg)data;           
    configModel = getModel(ConfigModel.NAME) as ConfigModel;
    fightModel = getModel(FightModel.NAME) as FightModel;
    UIEventListener.Get(objDic["obj_qr_btn"]).onClick = btnqr;
    UIEventListener.Get(objDic["obj_Close"]).onClick = closeUI;
    UIEventListener.Get(objDic["obj_qx"]).onClick = Qxshose;
    initUI();
}
/// <summary>
/// 创建UI
/// </summary>
private void initUI()
{
    // zbtype 1 to 5 each fill the grid from one source. 6 runs initfulv, which adds nothing, and
    // any other value leaves the grid empty.
    switch (fightingtestmsg.zbtype)
    {
        case 1:
            initwq();
            break;
        case 2:
            inityf();
            break;
        case 3:
            initxz();
            break;
        case 4:
            initps();
            break;
        case 5:
            initfb();
            break;
        case 6:
            initfulv();
            break;
        default:
            break;
    }
    // Reposition lays out the grid once, after every create request has been dispatched, including
    // when none was.
    objDic["obj_gjg_grid"].GetComponent<UIGrid>().Reposition();
}

/// <summary>
/// 创建武器
/// </summary>
private void initwq()
{
    // The dictionary values are copied into a list so they can be walked by index. Only ids above
    // 200001 and up to 202039 pass, so 200001 itself is excluded.
    List<ItemVO> blist = new List<ItemVO>(configModel.ItemVODic.Values);
    for (int i = 0; i < blist.Count; i++)
    {
        if (blist[i].itemId > 200001 && blist[i].itemId <= 202039)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            // Each child carries this panel's slot id, so all children refer to the same slot.
            msg.id = fightingtestmsg.id;
            msg.item = blist[i].itemId;
            msg.pcname = blist[i].pic;
            msg.mpcname = blist[i].name;
            msg.zbtype = 1;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/fightTextItem/zhangbei_item",
                objDic["obj_gjg_grid"].transform, FightwqItem.NAME, msg));
        }
    }
}
/// <summary>
/// 创建衣服
/// </summary>
private void inityf()
{
    List<ItemVO> blist = new List<ItemVO>(configModel.ItemVODic.Values);
    for (int i = 0; i < blist.Count; i++)
    {
        // Same pattern as initwq, with the range above 203001 up to 203039, tagged zbtype 2.
        if (blist[i].itemId > 203001 && blist[i].itemId <= 203039)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = fightingtestmsg.id;
            msg.item = blist[i].itemId;
            msg.pcname = blist[i].pic;
            msg.mpcname = blist[i].name;
            msg.zbtype = 2;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/fightTextItem/zhangbei_item",
                objDic["obj_gjg_grid"].transform, FightwqItem.NAME, msg));
        }
    }
}
/// <summary>
/// 创建项链
/// </summary>
private void initxz()
{
    List<ItemVO> blist = new List<ItemVO>(configModel.ItemVODic.Values);
    for (int i = 0; i < blist.Count; i++)
    {
        // Range above 204001 up to 204018, tagged zbtype 3.
        if (blist[i].itemId > 204001 && blist[i].itemId <= 204018)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = fightingtestmsg.id;
            msg.item = blist[i].itemId;
            msg.pcname = blist[i].pic;
            msg.mpcname = blist[i].name;
            msg.zbtype = 3;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/fightTextItem/zhangbei_item",
                objDic["obj_gjg_grid"].transform, FightwqItem.NAME, msg));
        }
    }
}
/// <summary>
/// 创建配饰
/// </summary>
private void initps()
{
    List<ItemVO> blist = new List<ItemVO>(configModel.ItemVODic.Values);
    for (int i = 0; i < blist.Count; i++)
    {
        // Range above 205001 up to 205018, tagged zbtype 4.
        if (blist[i].itemId > 205001 && blist[i].itemId <= 205018)
        {
            Fightingtestmsg msg = new Fightingtestmsg();
            msg.id = fightingtestmsg.id;
            msg.item = blist[i].itemId;
            msg.pcname = blist[i].pic;
            msg.mpcname = blist[i].name;
            msg.zbtype = 4;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/fightTextItem/zhangbei_item",
                objDic["obj_gjg_grid"].transform, FightwqItem.NAME, msg));
        }
    }
}
/// <summary>
/// 创建法宝
/// </summary>
private void initfb()
{
    // Not read from config: i runs from 1 to 40, so for i = 3 the item is 500003, the sprite is
    // icon_500003 and the name is fabaoDic[3]. fabaoDic must hold keys 1 to 40.
    for (int i = 1; i < 41; i++)
    {
        Fightingtestmsg msg = new Fightingtestmsg();
        msg.id = fightingtestmsg.id;
        msg.item = 500000 + i;
        msg.pcname = "icon_" + (500000 + i);
        msg.mpcname = fightModel.fabaoDic[i];
        msg.zbtype = 5;
        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/fightTextItem/zhangbei_item",
            objDic["obj_gjg_grid"].transform, FightwqItem.NAME, msg));
    }
}
private void initfulv()
{

}
/// <summary>
/// 点击确定
/// </summary>
/// <param name="go"></param>
void btnqr(GameObject go)
{
    // FIF_XRQD goes out before the role view is re-created and this panel is destroyed, so
    // listeners holding a marked selection commit it to FightModel first.
    dispatchEvent(GlobalEvent.FIF_XRQD);
    dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/fighting/fighttest/RoleFightView",
        uiCanvas.transform, RoleFightTest.NAME, fightingtestmsg.id));
    Object.Destroy(gameObject);
}
/// <summary>
/// 关闭界面
/// </summary>
/// <param name="go"></param>
private void closeUI(GameObject go)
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
    // Cancel stores an empty RoleFightDataVo with zbtype + 2 as the third argument before closing,
    // for example 3 for a weapon and 7 for a magic item.
    fightModel.roleFightDataVoDicAdd(fightingtestmsg.id, roleFight, fightingtestmsg.zbtype + 2);
    closeUI(null);
}
/// <summary>
/// Fixed depth of 200, below the 201 and 220 returned by the item views in this document.
/// </summary>
public override int depth()
{
    return 200;
}
}
}
