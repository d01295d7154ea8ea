/*
 * List entry for one refining material: it receives a jinglian record as data and shows the item
 * icon, the classify name and the item description from ConfigModel. Its button gathers every
 * refining entry with the same classify from GameModel. It then opens JingLianTanchuangUIView with
 * that list and type 2.
 */
using HotFix_XXGame.globals;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using UnityEngine;

namespace HotFix_XXGame.views
{
    class YaoYuanJingLianItem : MVCSView
    {
        public static string NAME = "YaoYuanJingLianItem";
        private ConfigModel configModel;
        private GameModel gameModel;
        private jinglian jinglianData;
        public override void addComponent(GameObject view)
        {
            (view as GameObject).AddComponent<YaoYuanJingLianItem>();
        }

        public override void init()
        {
            configModel = getModel(ConfigModel.NAME) as ConfigModel;
            gameModel = getModel(GameModel.NAME) as GameModel;
            // A non-jinglian data value gives null through as, and updateUI then fails on
            // jinglianData.
            jinglianData = data as jinglian;
            updateUI();
        }

        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_brn_jinglian"]).onClick = OnJinglian;
        }

        public override void OnRemove()
        {

        }

        public override  int depth()
        {
            return 3;
        }

        private void OnJinglian(GameObject btn)
        {
            Debug.Log("点击了精炼");

            // Passes the whole group sharing this entry's classify, not just this record, to the
            // popup.
            var jinglianList = gameModel.GetJinglianDetailByClassify(jinglianData.classify);
            JingLianTanChuangComeType data=new JingLianTanChuangComeType();
            data.type = 2;
            data.listJL = jinglianList;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/gjg/JingLianTanchuangUI", uiCanvas.transform, JingLianTanchuangUIView.NAME, data));

        }

        private void updateUI()
        {
            ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon_jinglian"],configModel.ItemVODic[jinglianData.item_id]);
            // configModel.jinglianName is indexed by classify, so each classify value needs an
            // entry there.
            objDic["obj_jinglianCailao_text"].GetComponent<UILabel>().text = configModel.jinglianName[jinglianData.classify];
            objDic["obj_jianjie"].GetComponent<UILabel>().text = configModel.ItemVODic[jinglianData.item_id].des;
        }
    }
}
