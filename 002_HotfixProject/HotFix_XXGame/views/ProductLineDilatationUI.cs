/*
 * Shows the materials needed to expand one production line of type Gjg or Yaoyuan, and lets the
 * player expand it with materials or through the diamond level-up window. updateUI reads the
 * requirement from the matching model and the next level's material ids from ConfigModel, then
 * spawns one icon per material. Both buttons reuse that same lvupNeedVO, and each closes this
 * window after dispatching its event.
 */
using System;
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    class ProductLineDilatationUI : MVCSView
    {
        public static string NAME = "ProductLineDilatationUI";

        private ConfigModel configModel;
        private GameModel gameModel;
        private GJGModel gjgModel;
        private YaoyuanModel yyModel;

        private ProductionLineShowData productionData;
        //i获得改建需要的材料
        private LvupNeedVO lvupNeedVO;
        /// <summary>
        /// Material item ids of the next level; index i lines up with proNumArr and hasProNumArr in
        /// lvupNeedVO.
        /// </summary>
        public int[] res;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<ProductLineDilatationUI>();
        }

        public override void init()
        {
            gjgModel = getModel(GJGModel.NAME) as GJGModel;
            yyModel = getModel(YaoyuanModel.NAME) as YaoyuanModel;
            configModel = getModel(ConfigModel.NAME) as ConfigModel;

            productionData = data as ProductionLineShowData;

            // Starts empty, so a line type that updateUI does not handle spawns no icons.
            res = new int[0];
            updateUI();

        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_quxiao"]).onClick = OnClose;
            UIEventListener.Get(objDic["obj_zsy_bl_bg"]).onClick = OnClose;
            UIEventListener.Get(objDic["obj_btn_tisheng"]).onClick = OnUpBtn;
            UIEventListener.Get(objDic["obj_btn_zuanshiTiSheng"]).onClick = OnZuanShiUpBtn;
        }

        public override void OnRemove()
        {

        }

        public override int depth()
        {
            return 6;
        }


        private void OnClose(GameObject btn)
        {
            UnityEngine.Object.Destroy(gameObject);
        }

        private void OnUpBtn(GameObject btn)
        {
            // With enough of every material the expansion request goes out directly with fangshi
            // 0, together with a daily-task event and a sound; otherwise the diamond window opens
            // with type 1 and the same requirement.
            if (IsUpgrade())
            {
                SendLineUpData sendData = new SendLineUpData();
                sendData.fangshi = 0;
                sendData.lineBuild = productionData.lineType;
                sendData.chanxianId = productionData.id;
                dispatchEvent(GlobalEvent.CHANXIAN_KUORONG, sendData);
                dispatchEvent(GlobalEvent.DAILY_TASK_INFO_SEND, 40002);
                dispatchEvent(GlobalEvent.PLAY_UIAUDIO, GlobaRes.AUDIOSCALEADD);
            }
            else
            {
                ZuanshiBtnData zuanshiBtnData = new ZuanshiBtnData();
                zuanshiBtnData.type = 1;
                zuanshiBtnData.lvupNeedVO = lvupNeedVO;
                zuanshiBtnData.upType = 2;
                zuanshiBtnData.LineBuild = productionData.lineType;
                zuanshiBtnData.lineId = productionData.id;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/BuildLvUp/ZuanshiLvUpUI", uiCanvas.transform, ZuanShiLvUpUIView.NAME, zuanshiBtnData));

            }
            UnityEngine.Object.Destroy(gameObject);
        }

        private void OnZuanShiUpBtn(GameObject btn)
        {
            ZuanshiBtnData zuanshiBtnData = new ZuanshiBtnData();
            // This button always opens the diamond window with type 2, whether or not the
            // materials suffice; upType 2 matches the one used in OnUpBtn.
            zuanshiBtnData.type = 2;
            zuanshiBtnData.lvupNeedVO = lvupNeedVO;
            zuanshiBtnData.upType = 2;
            zuanshiBtnData.LineBuild = productionData.lineType;
            zuanshiBtnData.lineId = productionData.id;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/BuildLvUp/ZuanshiLvUpUI", uiCanvas.transform, ZuanShiLvUpUIView.NAME, zuanshiBtnData));
            UnityEngine.Object.Destroy(gameObject);
        }

        /// <summary>
        /// 是否可改建
        /// </summary>
        private bool IsUpgrade()
        {
            // Fails on the first material whose owned count is below the needed count, e.g. 3
            // owned of 5 needed gives false; an empty requirement gives true.
            for (int i = 0; i < lvupNeedVO.proIdArr.Length; i++)
            {
                if (lvupNeedVO.hasProNumArr[i] < lvupNeedVO.proNumArr[i])
                {
                    return false;
                }
            }
            return true;
        }

        private void updateUI()
        {
            switch (productionData.lineType)
            {
                case LineBuild.Gjg:
                    lvupNeedVO = gjgModel.needWhLvup(productionData.id);
                    // The config is keyed by line id and then by level; whLvDic holds the current
                    // level, so +1 reads the next one, e.g. level 2 reads entry 3.
                    res = configModel.GJGWhLvupVODicDic[productionData.id][gjgModel.whLvDic[productionData.id] + 1].proIdArr;
                    break;
                case LineBuild.Yaoyuan:
                    lvupNeedVO = yyModel.needWhLvup(productionData.id);
                    res = configModel.YaoyuanWhLvupVODicDic[productionData.id][yyModel.whLvDic[productionData.id] + 1].proIdArr;
                    break;
            }
            for (int i = 0; i < res.Length; i++)
            {
                BuildLvUpNeedMaterialsData data = new BuildLvUpNeedMaterialsData();
                data.itemVO = configModel.ItemVODic[res[i]];
                data.needNum = lvupNeedVO.proNumArr[i];
                data.haveNum = lvupNeedVO.hasProNumArr[i];
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/BuildLvUp/BuildLvUpNeedIconItem", objDic["obj_Grid"].transform, BuildLvUpResIcon.NAME, data));
            }
            // Repositions once, after every icon has been dispatched.
            objDic["obj_Grid"].GetComponent<UIGrid>().Reposition();

        }
    }
}
