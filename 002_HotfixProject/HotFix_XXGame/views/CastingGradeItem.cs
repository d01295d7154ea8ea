/*
 * Drives one item tile in a casting list. init pulls three models and a CastingGradeData from the
 * view's data, then sets the tile icon from its ItemVO. A click on a tile flagged isTip only shows
 * a toast naming the required build level. Otherwise it broadcasts CASTING_MAP_SELECT with its
 * ItemVO, then CASTING_MAP_PICK with the whole data. Every tile listens for CASTING_MAP_SELECT and
 * highlights itself only when the DBId matches, so selecting one tile unhighlights the rest.
 */
using UnityEngine;
using ILRuntimeMVCS;
namespace HotFix_XXGame.views
{
    public class CastingGradeItem : MVCSView
    {
        public static string NAME = "CastingGradeItem";


        private models.CastingModel castingModel;
        private models.ConfigModel configModel;
        private CastingGradeData sendData;

        private models.GameModel gameModel;

        private models.vo.ItemVO curItemVo;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<CastingGradeItem>();
        }

        public override void init()
        {
            castingModel = getModel(models.CastingModel.NAME) as models.CastingModel;
            configModel = getModel(models.ConfigModel.NAME) as models.ConfigModel;
            gameModel = getModel(models.GameModel.NAME) as models.GameModel;

            // The data must be a CastingGradeData, since a direct cast throws on any other type.
            sendData = (CastingGradeData)data;
            curItemVo = sendData.itemVo;

            initUI();
        }

        public override void OnRegister()
        {
            // The objDic keys used here and below must exist in the prefab, or the lookup throws.
            UIEventListener.Get(objDic["obj_itemBg_small"]).onClick = onCasting;
            addEventListener(globals.GlobalEvent.CASTING_MAP_SELECT, selectItemHandler);
        }

        public override void OnRemove()
        {
            // Unsubscribing here keeps a removed tile from handling later selections.
            removeEventListener(globals.GlobalEvent.CASTING_MAP_SELECT, selectItemHandler);
        }

        public override int depth()
        {
            return 27;
        }

        private void selectItemHandler(ILRuntimeMVCS.GEvent gEvent)
        {
            if (gEvent.data == null)
            {
                return;
            }

            models.vo.ItemVO itemVO = gEvent.data as models.vo.ItemVO;

            if (itemVO == null)
            {
                return;
            }


            // Tiles are matched by DBId rather than by reference.
            objDic["obj_Xuanzhong"].SetActive(this.curItemVo.DBId == itemVO.DBId);
            if (this.curItemVo.DBId == itemVO.DBId)
            {
                //#684D2E
                objDic["obj_label_name"].GetComponent<UILabel>().color = new Color(0.40784314f, 0.3019608f, 0.18039216f);
            }
            else
            {
                //#ffebc6
                objDic["obj_label_name"].GetComponent<UILabel>().color = new Color(1f, 0.92156863f, 0.7764706f);
            }
        }

        private void onCasting(GameObject btn)
        {
            if (sendData.isTip)
            {
                // The build_lv from the data fills the level in the toast.
                string tipWord = string.Format("炼器建筑LV{0}方可炼制", sendData.build_lv.ToString());
                dispatchEvent(globals.GlobalEvent.SHOW_TOAST_MSG, tipWord);
                return;
            }
            // The sending tile also receives this event, so it highlights itself.
            dispatchEvent(globals.GlobalEvent.CASTING_MAP_SELECT, curItemVo);


            dispatchEvent(globals.GlobalEvent.CASTING_MAP_PICK, sendData);

        }

        private void initUI()
        {
            unitls.ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sprite_icon"], curItemVo);
        }



    }



    /// <summary>
    /// This is the per-tile payload that init reads and that the pick event sends.
    /// </summary>
    public class CastingGradeData
    {
        public models.vo.ItemVO itemVo;
        public int castingMapId;
        public bool isTip;
        public int type;
        public int build_lv;
        public CastingGradeData()
        {
        }
    }
}
