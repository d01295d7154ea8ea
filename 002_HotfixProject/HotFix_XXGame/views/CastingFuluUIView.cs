/*
 * Runs the Fulu crafting screen: the player picks a role and a blueprint, the screen lists the
 * required materials against held counts, and the craft button sends the request to the casting
 * service. init fetches the models and service and draws the role area. OnRegister wires the
 * buttons, the service callbacks and two global events, and OnRemove undoes them. Choosing a
 * blueprint makes the model compute the bonus, then rebuilds the material grid and the role area.
 * lantuId and isCanCasting are shared by the grid rebuild, the craft button and the completion
 * handler. Each material row is a CastingNeedItem fed a CastingNeedData.
 */
using System.Collections.Generic;
using UnityEngine;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using HotFix_XXGame.services;
using HotFix_XXGame.models;
using Spine.Unity;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
namespace HotFix_XXGame.views
{
    /**
    * 炼制符录界面
    */
    public class CastingFuluUIView : MVCSView, ICasting_FuluBackHandlerToUI
    {
        public static string NAME = "CastingFuluUIView";
        CastingModel castingModel;
        ConfigModel configModel;
        CastingService castingService;
        GameModel gameModel;



        private NewRoleModel _newRoleModel;

        UISprite settleInChiefSprite;//躺着的那个人，地仙




        List<RoleVO> roleVOs;


        //值表
        public bool isCanCasting;

        //状态变量
        public int lantuId;//保存选中的蓝图Id，主要用来确认



        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<CastingFuluUIView>();
        }

        public override void init()
        {
            // Zero means no blueprint is chosen; settleInHandler also resets it to zero when the
            // role is cleared.
            lantuId = 0;

            castingModel = getModel(CastingModel.NAME) as CastingModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;

            _newRoleModel = getModel(NewRoleModel.NAME) as NewRoleModel;

            castingService = getService(CastingService.NAME) as CastingService;
            gameModel = getModel(GameModel.NAME) as GameModel;
            roleVOs = _newRoleModel.GetAllRoleList();

            // Cached because updateRoleUI swaps its sprite name on every refresh; the same object
            // is also the click target that opens role selection.
            settleInChiefSprite = objDic["obj_sprite_role"].GetComponent<UISprite>();
            //一些加工过程中不会变的界面数据
            objDic["obj_tip_name"].GetComponent<UISprite>().spriteName = "tip_fululianzhi";
            // Draws from whatever role the casting model already holds, so a role set earlier
            // shows when the screen opens.
            updateRoleUI();


        }

        public override void OnRegister()
        {
            // Lets the service call fuluCompleteHandler and FuLuRoleHandler on this view; it is
            // paired with logoutFulu in OnRemove.
            castingService.registerFulu(this);
            UIEventListener.Get(objDic["obj_btn_close"]).onClick = onClose;
            UIEventListener.Get(objDic["obj_sprite_role"]).onClick = onSettleIn;//人
            UIEventListener.Get(objDic["obj_mapList_btn"]).onClick = onToggleBtnMap;
            UIEventListener.Get(objDic["obj_btn_Casting"]).onClick = onCasting;

            // Both listeners are removed again in OnRemove.
            this.addEventListener(GlobalEvent.IN_DISCIPLE, settleInHandler);
            this.addEventListener(GlobalEvent.CASTING_MAP_SUREPICK, castingMapReceive);

        }


        public override void OnRemove()
        {
            castingService.logoutFulu(this);
            this.removeEventListener(GlobalEvent.CASTING_MAP_SUREPICK, castingMapReceive);
            this.removeEventListener(GlobalEvent.IN_DISCIPLE, settleInHandler);
        }

        public override int depth()
        {
            return (int)UICanvasSortDepth.UI;
        }

        //锻造部分

        public void startFulu(int fuluMapId, CastingNeedVO castingNeedVO/*符录所需要的蓝图加成等*/, Dictionary<int, int> proDic)
        {

        }

        /**
         * 符录成功失败后
         */
        public void fuluCompleteHandler(bool isSucc, int fuluMapId, ItemVO itemVO)
        {
            // On success a gain popup is spawned with the produced item; on failure only a log
            // line is written.
            if (isSucc)
            {
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
             "ui_4/cast/CastingGainUI",
             uiCanvas.transform,
             CastingGainUIView.NAME, itemVO));
            }
            else
            {
                Debug.Log("炼制不成功:id = " + fuluMapId);
            }

            // In both cases the grid is hidden and the flag cleared, so further craft clicks do
            // nothing until updateMapUI runs again. The button's enabled state is left as it was.
            objDic["obj_cailiao_grid"].SetActive(false);
            isCanCasting = false;

        }





        //服务层调用
        /**
         * 有角色处理接受消息
         * 更新人物图片和地仙属性上升展示
         */
        public void FuLuRoleHandler(RoleVO firstRole, float add)
        {
            // The arguments are not used; updateRoleUI re-reads fuluRole and addFuLu from the
            // casting model.
            updateRoleUI();
        }

        /**
        * 接受蓝图选中的id
        **/
        private void castingMapReceive(GEvent evt)
        {

            // evt.data must be a boxed int, or the cast throws InvalidCastException.
            lantuId = (int)evt.data;
            Debug.Log("接收到了蓝图lantuId" + lantuId);

            // updateRoleUI prints castingModel.addFuLu, so this call must come first for the label
            // to show the new blueprint's bonus.
            castingModel.calFuLuAdd(lantuId);//不能放到castingService.setRole那一部分后面,因为他计算的不是居中显示的人物属性，而是生产需要的道具的属性
            updateMapUI();
            updateRoleUI();

        }
        /**
         * 收到人物选择的消息
         */
        private void settleInHandler(GEvent evt)
        {
            // A null payload means the role was removed.
            RoleVO roleResult = (RoleVO)evt.data;

            //广播发出
            castingService.setRole(roleResult, 102, lantuId);
            //处理界面显示
            if (roleResult == null)//解除
            {
                // Clearing the role also drops the blueprint. updateMapUI then runs with id 0, so
                // the grid is shown again and filled from needFulu(0, 0).
                lantuId = 0;
                updateMapUI();
                updateRoleUI();

            }



        }



        //按钮事件
        private void onClose(GameObject btn)
        {
            Destroy(this.gameObject);

        }

        //人物设定
        private void onSettleIn(GameObject btn)
        {

            //创建界面，并且传递参数到选人界面
            SelectInfo selectInfo = new SelectInfo();
            selectInfo.buildIndex = GlobalBuildIndex.CASTING;
            selectInfo.workType = 4;
            // This same 102 is passed to castingService.setRole when the pick comes back.
            selectInfo.workChildType = 102;
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                    "ui_4/Selectdisciple/SelectdiscipleUI",
                    uiCanvas.transform,
                    SetInSelectRoleUIView.NAME, selectInfo));



        }
        //材料情况（点击材料，可以弹出选择，有蓝图）
        //点击更换蓝图
        private void onToggleBtnMap(GameObject btn)
        {
            // Hidden while the blueprint list is open; updateMapUI shows it again once a blueprint
            // is picked.
            objDic["obj_cailiao_grid"].SetActive(false);
            CastingMapListInPosData castingMapListInPosData = new CastingMapListInPosData();
            castingMapListInPosData.castingType = 6;
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
                    "ui/casting/CastingMapListUI",
                    uiCanvas.transform,
                    CastingMapListUIView.NAME, castingMapListInPosData));
        }

        //锻造点击
        private void onCasting(GameObject btn)
        {
            // A role is required; the toast text comes from the language key.
            if (castingModel.fuluRole == null)
            {
                this.dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, getLanguage("NULLROLE"));
                return;
            }

            // True only after updateMapUI found no shortfall and no completion has happened since.
            if (isCanCasting)
            {

                castingService.startFulu(lantuId);//传递锻造Panel中用到的已选蓝图id即可

            }

        }



        /**
       * 更新中间那块表的界面
       * 1.要让那个Dui框框显示
       * 2.在Dui框框里刷新需要的物品
       */
        private void updateMapUI()
        {

            // The flag starts true, and any shortfall below turns it false.
            objDic["obj_cailiao_grid"].SetActive(true);
            isCanCasting = true;
            Transform grid = objDic["obj_cailiao_grid"].transform;
            // Old rows are destroyed first so that rows do not pile up across blueprint changes.
            NGUITools.DestroyChildren(grid);
            // This instance is replaced at once by the result of needFulu.
            CastingNeedVO castingNeedVO = new CastingNeedVO();
            //获得，修改Model()

            castingNeedVO = castingModel.needFulu(lantuId, 0);//lanTuPosId没有意义
            // itemIdArr drives the loop, so itemNumArr and hasItemNumArr must be at least as long.
            for (int i = 0; i < castingNeedVO.itemIdArr.Length; i++)
            {
                CastingNeedData castingNeedData = new CastingNeedData();
                castingNeedData.itemId = castingNeedVO.itemIdArr[i];
                castingNeedData.itemNum = castingNeedVO.itemNumArr[i];
                castingNeedData.hasItemNum = castingNeedVO.hasItemNumArr[i];


                // Example: needs [3,2] and has [5,1]; the second row has 2 > 1, so crafting is
                // blocked and the button is disabled.
                if (castingNeedVO.itemNumArr[i] > castingNeedVO.hasItemNumArr[i])
                {
                    isCanCasting = false;
                }

                // Each row is created under the grid with its data; CastingNeedItem.init reads the
                // data back.
                this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/casting/CastingNeedItem",
                     grid,
                    CastingNeedItem.NAME, castingNeedData));

            }

            // Lays out the newly added rows.
            grid.GetComponent<UIGrid>().Reposition();
            if (!isCanCasting)
            {
                objDic["obj_btn_Casting"].GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                objDic["obj_btn_Casting"].GetComponent<UIButton>().isEnabled = true;
            }
        }

        private void updateRoleUI()
        {




            ///地仙的人
            if (castingModel.fuluRole != null && castingModel.fuluRole.inBUILDPos == 0)
            {
                settleInChiefSprite.spriteName = castingModel.fuluRole.pic;
                objDic["obj_dizishuxing_add"].SetActive(true);
                // The "00%" format multiplies by 100 with at least two digits: 0.25 gives "25%"
                // and 0.05 gives "05%".
                objDic["obj_add_lab"].GetComponent<UILabel>().text = castingModel.addFuLu.ToString("00%");//使用蓝图时计算加成系数


            }
            else//符录没有地仙角色
            {
                objDic["obj_dizishuxing_add"].SetActive(false);
                settleInChiefSprite.spriteName = "nullRole";//躺着的人物

            }
        }
    }


    /**
     * 单条需求材料的数据模型
     */
    public class CastingNeedData
    {
        /// <summary>
        /// itemNum is the required count and hasItemNum the held count. The row and updateMapUI
        /// both treat itemNum &gt; hasItemNum as a shortfall.
        /// </summary>
        public int itemId;
        public int itemNum;
        public int hasItemNum;
        public CastingNeedData() { }


    }


    /**
     * 单条需求材料的控制器
     */
    public class CastingNeedItem : MVCSView
    {
        public static string NAME = "CastingNeedItem";

        ConfigModel configModel;
        CastingNeedData itemData;

        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<CastingNeedItem>();
        }

        public override void init()
        {
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            // data must be a CastingNeedData; otherwise itemData is null and the next line throws
            // NullReferenceException.
            this.itemData = this.data as CastingNeedData;
            Debug.Log("鍛造需要的材料ID：" + itemData.itemId);
            ChangeAtlasAndSprite.ChangeItemVOIcon(
                        objDic["obj_sprite_icon"],
                        configModel.ItemVODic[itemData.itemId]);

            // Shown as held/needed, for example "1/2".
            objDic["obj_label_needNum"].GetComponent<UILabel>().text = itemData.hasItemNum + "/" + itemData.itemNum;

            Color newColor = Color.white;
            // Short rows are coloured red-orange and sufficient ones green. The fixed hex strings
            // always parse, so the white default is overwritten.
            if (itemData.itemNum > itemData.hasItemNum)
            {
                ColorUtility.TryParseHtmlString("#ff5a39", out newColor);
            }
            else
            {
                ColorUtility.TryParseHtmlString("#22ec6e", out newColor);
            }
            objDic["obj_label_needNum"].GetComponent<UILabel>().color = newColor;
        }

        public override void OnRegister()
        {
            //点击之后，打开页面
            UIEventListener.Get(objDic["obj_itemBg_small"]).onClick = this.itemFromTo;
        }

        /**
        * 物品来源的跳转
        */
        private void itemFromTo(GameObject btn)
        {
            ItemFromData itemFromData = new ItemFromData();
            itemFromData.m_itemVO = configModel.ItemVODic[itemData.itemId];
            // Looks up the source ids by the item's own itemId from the item record.
            itemFromData.fromID = configModel.ItemFromCfgDic[itemFromData.m_itemVO.itemId].fromIDs;
            // A null list, or a single 0 entry, means the item has no source; a message is logged
            // and no popup opens.
            if (itemFromData.fromID == null || (itemFromData.fromID.Length == 1 && itemFromData.fromID[0] == 0))
            {
                DebugTest.Print(string.Format("道具来源表里没有{0}{1}", itemFromData.m_itemVO.name, itemFromData.m_itemVO.itemId));
                return;//没有跳转功能
            }
            this.dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO(
             "ui/other/ItemFormPopup",
             uiCanvas.transform,
              ItemFromView.NAME, itemFromData));

        }

        /// <summary>
        /// Nothing to undo here: registration only set a click delegate.
        /// </summary>
        public override void OnRemove()
        {

        }

        public override int depth()
        {
            return (int)UICanvasSortDepth.TOP;//由于loding层级过高，所以盖tip所以不应该用TOOTIPS而应该用TOP
        }



    }

}
