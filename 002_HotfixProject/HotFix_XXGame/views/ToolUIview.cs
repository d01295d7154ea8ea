/*
 * A debug panel whose buttons call DebugTestService helpers or change models directly, then
 * announce the outcome through a SHOW_TOAST_MSG event. init looks up the models and the service by
 * name. OnRegister binds named children in objDic to click handlers, which depend on the fields
 * init filled. A few buttons instead request other UI prefabs under uiCanvas through
 * CREAT_GAME_OBJ. Closing reopens the main UI before this panel destroys itself.
 */
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using UnityEngine;

namespace HotFix_XXGame.views
{
    class ToolUIview:MVCSView
    {        
        public static string NAME = "ToolUIview";
        private GJGModel _gjgGModel ;
        private CastingModel _castingModel;
        private YaoyuanModel  _yaoyuanModel;
        private JLZModel _jlzModel;
        private AlchemyModel _alchemyModel;
        private DaDianModel _daDianModel;
        private ChatModel _chatModel;
        /// <summary>
        /// Source of nearly every test action; looked up by name in init.
        /// </summary>
        private DebugTestService _debugService;
        private GetRoleModel _getRoleModel;
        public override void addComponent(GameObject view)
        {
            (view as GameObject).AddComponent<ToolUIview>();                                        
        }

        /// <summary>
        /// Each lookup is cast directly, so a name registered with another type throws
        /// InvalidCastException here rather than leaving a null field.
        /// </summary>
        public override void init()
        {
    	    _gjgGModel = (GJGModel)getModel(GJGModel.NAME);
    	    _yaoyuanModel = (YaoyuanModel)getModel(YaoyuanModel.NAME);
            _jlzModel = (JLZModel)getModel(JLZModel.NAME);
            _alchemyModel = (AlchemyModel)getModel(AlchemyModel.NAME);
            _daDianModel = (DaDianModel)getModel(DaDianModel.NAME);
	        _castingModel = (CastingModel)getModel(CastingModel.NAME);                 
            _chatModel = (ChatModel)getModel(ChatModel.NAME);
            _debugService = (DebugTestService)getService(DebugTestService.NAME);
        }

        public override void OnRegister()
        {
            // Every key here must exist in objDic. The handlers receive the clicked GameObject but
            // never use it.
            UIEventListener.Get(objDic["obj_AddTianFu"]).onClick = testToolAddTianFu;
            UIEventListener.Get(objDic["obj_test_gaiji"]).onClick = testToolGaoji;
            UIEventListener.Get(objDic["obj_AddGold"]).onClick = testToolAddmoney;
            UIEventListener.Get(objDic["obj_AddDiamond"]).onClick = testToolAddrmb;
            UIEventListener.Get(objDic["obj_Addrole"]).onClick = testToolCreeatCanCloseRoleVO;
            UIEventListener.Get(objDic["obj_Addallmaterial"]).onClick = testToolCreeatUpMateral;
            UIEventListener.Get(objDic["obj_Addprops"]).onClick = testToolCreeatZhangBei;
            UIEventListener.Get(objDic["obj_Dan_medicine"]).onClick = testToolCreeatDanyao;
            UIEventListener.Get(objDic["obj_ofuda"]).onClick = testToolCreatFuLU;
            UIEventListener.Get(objDic["obj_Enchant_material"]).onClick = testToolCreatFMmateral;
            UIEventListener.Get(objDic["obj_Multiplier_blueprint"]).onClick = testToolCreatFQModel;
            UIEventListener.Get(objDic["obj_Ofuda_blueprint"]).onClick = testToolCreatFLModel;
            UIEventListener.Get(objDic["obj_Equipped_blueprint"]).onClick = testToolCreatZBModel;
            UIEventListener.Get(objDic["obj_Close_btn"]).onClick = CloseUI;
            UIEventListener.Get(objDic["obj_All_lv"]).onClick = DownLv;
            UIEventListener.Get(objDic["obj_add_gt2Role"]).onClick = addAllgt;
            UIEventListener.Get(objDic["obj_add_gf2Role"]).onClick = addAllgf;
            UIEventListener.Get(objDic["obj_add_gongti"]).onClick = addGongti;
            UIEventListener.Get(objDic["obj_add_gongfa"]).onClick = addGongfa;
            UIEventListener.Get(objDic["obj_add_gongfaExp"]).onClick = addGongfaExp;
            UIEventListener.Get(objDic["obj_del_roles"]).onClick = delRoles;
            UIEventListener.Get(objDic["obj_del_item"]).onClick = delItems;
            UIEventListener.Get(objDic["obj_add_ItemById"]).onClick = testTooladditem;
            UIEventListener.Get(objDic["obj_add_gtsuipian"]).onClick = addgtsuipian;
            UIEventListener.Get(objDic["obj_add_gfsuipian"]).onClick = addgfsuipian;
            UIEventListener.Get(objDic["obj_clear_message_data"]).onClick = clearMsgData;
            UIEventListener.Get(objDic["obj_test_sgm"]).onClick = GoSgm;

            UIEventListener.Get(objDic["obj_test_dialog"]).onClick = TestDialog;

        }

        /// <summary>
        /// Clears the local chat data held by ChatModel, then passes the toast text as the event
        /// payload.
        /// </summary>
        void clearMsgData(GameObject go)
        {
            _chatModel.ClearData();
            var msg="清除本地聊天数据成功";
            
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,msg);
        }
        
        void addgtsuipian(GameObject go)
        {
            _debugService.testAddGtSuiPian();
            var msg="添加功体碎片成功";
            
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,msg);
        }
        
        void addgfsuipian(GameObject go)
        {
            _debugService.testAddFajueSuiPian();
            var msg="添加法决碎片成功";
            
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,msg);
        }

        public override void OnRemove()
        {

        }

        public void addAllgt(GameObject go)
        {
            _debugService.AddGtToAllRole();
            ShowToast("给角色添加功体成功");
        }

        public void addAllgf(GameObject go)
        {
            _debugService.AddGfToAllRole();
            ShowToast("给角色添加功法成功");
        }

        /// <summary>
        /// Removes all roles and then all items, so this button also empties items; delItems below
        /// does only the second half.
        /// </summary>
        public void delRoles(GameObject go)
        {
            _debugService.delAllRoles();
            _debugService.delAllItems();
            ShowToast("删除所有弟子成功");
        }
        public void delItems(GameObject go)
        {
            _debugService.delAllItems();
            ShowToast("删除所有道具成功");
        }
        public void addGongti(GameObject go)
        {
            _debugService.testAddGt();
            ShowToast("创建成功");
        }

        public void addGongfa(GameObject go)
        {
            _debugService.testAddGf();
            ShowToast("创建成功");
        }
        
        /// <summary>
        /// The toast text names a fixed amount of 10000 per role, but this handler passes no
        /// amount, so the real figure comes from testAddGfExp.
        /// </summary>
        void addGongfaExp(GameObject go)
        {
            _debugService.testAddGfExp();
            ShowToast("已给每个角色添加了 10000 功法经验");
        }

        /// <summary>
        /// Opens another UI rather than changing data: asks for the renwu_list_MainUI prefab under
        /// uiCanvas with DingShiZhaiMainUIView attached. No toast follows.
        /// </summary>
        public void testToolAddTianFu(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/renwu/renwu_list_MainUI", uiCanvas.transform,DingShiZhaiMainUIView.NAME));
        }
        public void testToolGaoji(GameObject go)
        {

            _debugService.TestGaoji();
            ShowToast("创建成功");
        }
        public void testToolAddmoney(GameObject go)
        {
            _debugService.testToolAddmoney();
            ShowToast("创建成功");
        }
        public void testToolAddrmb(GameObject go)
        {
            _debugService.testToolAddrmb();
            ShowToast("创建成功");
        }
        public void testToolCreeatCanCloseRoleVO(GameObject go)
        {
            _debugService.testToolCreeatCanCloseRoleVO();
            ShowToast("创建成功");
        }
        public void testToolCreeatUpMateral(GameObject go)
        {

            _debugService.testToolCreeatUpMateral();
            ShowToast("创建成功");
        }
        public void testToolCreeatZhangBei(GameObject go)
        {

            _debugService.testToolCreeatZhangBei();
            ShowToast("创建成功");
        }
        public void testToolCreeatDanyao(GameObject go)
        {

            _debugService.testToolCreeatDanyao();
            ShowToast("创建成功");
        }
        public void testToolCreatFuLU(GameObject go)
        {
            _debugService.testToolCreatFuLU();
            ShowToast("创建成功");
        }
        /// <summary>
        /// The service returns an IEnumerator that runs as a coroutine on this view. The toast is
        /// raised right after starting it and may show before the coroutine has finished.
        /// </summary>
        public void testToolCreatFMmateral(GameObject go)
        {
            DoStartCoroutine(_debugService.testToolCreatFmMaterial());
            ShowToast("创建成功");
        }
        public void testToolCreatFQModel(GameObject go)
        {
            _debugService.testToolCreatFQModel();
            ShowToast("创建成功");
        }
        public void testToolCreatFLModel(GameObject go)
        {
            _debugService.testToolCreatFLModel();
            ShowToast("创建成功");
        }
        public void testToolCreatZBModel(GameObject go)
        {
            _debugService.testToolCreatZBModel();
            ShowToast("创建成功");
        }
        
        /// <summary>
        /// Opens the separate item tool panel, where items are added by id.
        /// </summary>
        public void testTooladditem (GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/tool/ToolitemUIview", uiCanvas.transform , ToolitemUIview.NAME));
        }
        /// <summary>
        /// Order matters here. The main UI is requested with null data and true as the last
        /// argument, then told to initialize, and only then is this panel destroyed.
        /// </summary>
        public void CloseUI(GameObject go)
        {
                        dispatchEvent(GlobalEvent.CREAT_OPEN_UI, new CreatObjVO("ui_4/mainui/mainUI", uiCanvas.transform, MainUIView.NAME,null, true));
            dispatchEvent(GlobalEvent.MAIN_UI_INIT );
            GameObject.Destroy(gameObject);                        

        }
        /// <summary>
        /// Sets five building models (GJG, Yaoyuan, Alchemy, Casting, DaDian) straight to level 13,
        /// whatever their current level, without any upgrade flow.
        /// </summary>
        public void DownLv(GameObject go)
        {

            _gjgGModel.lv = 13;
            _yaoyuanModel.lv = 13;
            _alchemyModel.lv = 13;
            _castingModel.lv = 13;
            _daDianModel.lv = 13;
            ShowToast("升级成功");
        }
        
        /// <summary>
        /// Shared helper that most handlers use to raise the toast event with their message.
        /// </summary>
        void ShowToast(string msg)
        {
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,msg);
        }


        public void GoSgm(GameObject go)
        {
        }

        public void TestDialog(GameObject go)
        {
            // Raises MAP_EVENT_NODE_ID with a fixed string id as payload; the listeners decide
            // what that node does.
            dispatchEvent(GlobalEvent.MAP_EVENT_NODE_ID,"-100100");
        }
    }
}
