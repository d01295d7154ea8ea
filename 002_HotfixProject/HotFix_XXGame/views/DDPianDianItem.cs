/*
 * Displays one MenPai entry on a radial relationship chart. On init it reads its id and wodi flag
 * from the data passed in and looks up the matching MenPaiVO in DaDianModel. It then sets the
 * icon, labels and glow from the unlock state and relation level, and places itself at an offset
 * whose direction comes from the id and whose distance shrinks as the relation value grows. It
 * listens for WODI_UPDATE_PIANDIAN to toggle its wodi marker, and a click on the icon either shows
 * a toast or opens the detail UI.
 */
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.views;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using UnityEngine;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class DDPianDianItem : MVCSView
    {
        public static string NAME = "DDPianDianItem";
        DaDianModel m_ddModel;
        GameModel m_gameModel;
        /// <summary>
        /// Starts at 1 but is overwritten in init from the item data; it keys MPVODic, builds the
        /// sprite names and picks the chart direction.
        /// </summary>
        private int mpId = 1;

        private HotFix_XXGame.models.vo.MenPaiVO m_menPaiVo;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDPianDianItem>();
        }

        PianDianItemData pianDianItem;

        public override void init()
        {
            m_ddModel = getModel(DaDianModel.NAME) as DaDianModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            // data is the PianDianItemData built by DDPianDianUIView.creatItem; its mpid and
            // hasWodi drive everything below.
            pianDianItem = data as PianDianItemData;
            mpId = pianDianItem.mpid;

            // pianDianItem.mpid must be a key in MPVODic; a missing key throws here, before any UI
            // is set up.
            m_menPaiVo = m_ddModel.MPVODic[mpId];
            objDic["obj_wodi"].SetActive(pianDianItem.hasWodi);

            initUI();
        }
        public override void OnRegister()
        {
            // OnRemove unregisters the same handler, so events stop reaching this item once it is
            // removed.
            UIEventListener.Get(objDic["obj_sp_icon"]).onClick = onMenPai;

            addEventListener(GlobalEvent.WODI_UPDATE_PIANDIAN, MPstateChange);
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.WODI_UPDATE_PIANDIAN, MPstateChange);
        }
        public override int depth()
        {
            return 12;
        }

        private void MPstateChange(GEvent gEvent)
        {
            // Every live item receives this event, so a null payload is ignored, and below only
            // the item whose mpId matches the payload reacts.
            if (gEvent.data == null) {
                return;
            }

            PianDianItemData eventData = gEvent.data as PianDianItemData;
            if(eventData.mpid == mpId){
                objDic["obj_wodi"].SetActive(eventData.hasWodi);    
            }
        }

        private void onMenPai(GameObject go)
        {
            // Locked entries only show a toast and never open the detail view.
            if(m_menPaiVo.isUnlock == false){
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, "该门派暂未解锁");
                return;
            }

            MenPaiDetailData data = new MenPaiDetailData();
            data.menPaiId = mpId;
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/piandian/DDMenPaiDetailUI", uiCanvas.transform, DDMenPaiDetailUIView.NAME, data));

            // Hides the GameObject five parents up; changing how deeply the item is nested in its
            // prefab changes which object this hides.
            this.gameObject.transform.parent.parent.parent.parent.parent.gameObject.SetActive(false);
        }

        void initUI()
        {
            // curGx is read once and feeds the icon level, the labels and the distance set in
            // initMPPos; it is unclamped here, so the labels show the raw value.
            int curGx = m_ddModel.MPVODic[mpId].curRs;

            
            if (m_menPaiVo.isUnlock)
            {
                // gxdj picks both the sprite suffix (mpId 2 with gxdj 3 gives mp_2_3) and which of
                // the four label and spine pairs is visible.
                int gxdj = Utils.GetGxdj(curGx);
                objDic["obj_sp_icon"].GetComponent<UISprite>().spriteName = string.Format("mp_{0}_{1}", mpId, gxdj);
                objDic["obj_label_mpName"].GetComponent<UILabel>().text = m_ddModel.MPVODic[mpId].mpName;

                objDic["obj_label_mpGx1"].GetComponent<UILabel>().text = curGx.ToString();
                objDic["obj_label_mpGx2"].GetComponent<UILabel>().text = curGx.ToString();
                objDic["obj_label_mpGx3"].GetComponent<UILabel>().text = curGx.ToString();
                objDic["obj_label_mpGx4"].GetComponent<UILabel>().text = curGx.ToString();

                //显示门派背景光
                objDic["obj_menpai_bg"].SetActive(true);
                // Ids 1, 2, 3 and 8 put the glow at x 46; all other ids put it at x -48.
                if(mpId == 1 || mpId == 2 || mpId == 3 || mpId == 8){
                    objDic["obj_menpai_bg"].transform.localPosition = new Vector3(46, 7, 0);
                }else{
                    objDic["obj_menpai_bg"].transform.localPosition = new Vector3(-48, 7, 0);
                }


                //置灰背光隐藏
                objDic["obj_spine_mpIconBg0"].SetActive(false);

                // Only the pair whose index equals gxdj stays active, so a gxdj outside 1 to 4
                // leaves all four hidden.
                for (int i = 1; i <= 4; i++)
                {
                    objDic[string.Format("obj_label_mpGx{0}", i)].SetActive(gxdj == i);
                    objDic[string.Format("obj_spine_mpIconBg{0}", i)].SetActive(gxdj == i);

                }

            }
            else
            {
                // Locked entries always use the level 0 sprite, mp_{id}_0, and show only the grey
                // backlight.
                objDic["obj_sp_icon"].GetComponent<UISprite>().spriteName = string.Format("mp_{0}_0", mpId);
                
                //置灰背光显示
                objDic["obj_spine_mpIconBg0"].SetActive(true);

                //门派背光隐藏
                objDic["obj_menpai_bg"].SetActive(false);

                for (int i = 1; i <= 4; i++)
                {
                    objDic[string.Format("obj_label_mpGx{0}", i)].SetActive(false);
                    objDic[string.Format("obj_spine_mpIconBg{0}", i)].SetActive(false);
                }
            }
            
            // Runs in both branches, so locked entries are still placed at a distance based on
            // their value.
            initMPPos(curGx);
        }

        void initMPPos(int curGx)
        {
            // Clamping to 0 to 100 keeps the distance between 130 and 285.
            if (curGx < 0)
                curGx = 0;
            if (curGx > 100)
                curGx = 100;

            float minGx = 130;
            float maxGx = 285;
            float p = curGx / 100f;
            // Distance falls linearly as the value rises: 100 gives 130, 50 gives 155 * 0.5 + 130
            // = 207.5, and 0 gives 285.
            float gx = (maxGx - minGx) * (1 - p) + minGx;
            Vector3 offset = new Vector3(0, 0, 0);
            // Ids 1 to 8 go clockwise from the upper right: 1 upper right, 2 right, 3 lower right,
            // 4 down, 5 lower left, 6 left, 7 upper left, 8 up. Diagonals scale both axes by
            // sqrt(0.5) so their length still equals gx, and any other id stays at the origin.
            switch (mpId)
            {
                case 1:
                    offset.x = gx * Mathf.Sqrt(0.5f);
                    offset.y = gx * Mathf.Sqrt(0.5f);
                    break;
                case 2:
                    offset.x = gx;
                    break;
                case 3:
                    offset.x = gx * Mathf.Sqrt(0.5f);
                    offset.y = -gx * Mathf.Sqrt(0.5f);
                    break;
                case 4:

                    offset.y = -gx;
                    break;
                case 5:
                    offset.x = -gx * Mathf.Sqrt(0.5f);
                    offset.y = -gx * Mathf.Sqrt(0.5f);
                    break;
                case 6:
                    offset.x = -gx;
                    break;
                case 7:
                    offset.x = -gx * Mathf.Sqrt(0.5f);
                    offset.y = gx * Mathf.Sqrt(0.5f);
                    break;
                case 8:
                    offset.y = gx;
                    break;
            }

            transform.localPosition = offset;
        }
    }
}
