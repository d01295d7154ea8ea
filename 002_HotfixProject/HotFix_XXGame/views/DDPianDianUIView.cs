/*
 * Builds the MenPai relationship chart. init queues one entry for each non-null MenPaiVO in
 * DaDianModel, marked with whether DDWoDiService lists it. Each gameUpdate call then takes the
 * oldest queued entry, requests a DDPianDianItem under obj_sp_menpai and sizes that MenPai's
 * connecting line, which spreads creation over successive updates instead of creating every item
 * at once. The tip button shows a fixed text of relation ranges.
 */
using System;
using System.Collections.Generic;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.views;
using HotFix_XXGame.views.dadian;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;
using UnityEngine;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
    public class DDPianDianUIView : MVCSView
    {
        public static string NAME = "DDPianDianUIView";
        DaDianModel m_ddModel;
        GameModel m_gameModel;
        private DDWoDiService _woDiService = null;
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DDPianDianUIView>();
        }

        /// <summary>
        /// Holds the arguments of one pending creatItem call until gameUpdate consumes it.
        /// </summary>
        private class CreateItemVO
        {
            public Transform parent;
            public int id;
            public bool hasWd;
            public CreateItemVO(Transform parent, int id, bool hasWd)
            {
                this.parent = parent;
                this.id = id;
                this.hasWd = hasWd;
            }
        }

        /// <summary>
        /// A queue that initUI fills and gameUpdate drains one entry at a time from the front.
        /// </summary>
        private List<CreateItemVO> m_CreateItemVOList;
        public override void init()
        {
            m_ddModel = getModel(DaDianModel.NAME) as DaDianModel;
            m_gameModel = getModel(GameModel.NAME) as GameModel;
            _woDiService = getService(DDWoDiService.NAME) as DDWoDiService;
            m_CreateItemVOList = new List<CreateItemVO>();

            initUI();
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_tip"]).onClick = onTip;
        }

        public override void OnRemove()
        {
        }
        public override int depth()
        {
            return 5;
        }

        protected override void gameUpdate()
        {
            // Takes index 0 and removes it only after creating, so items appear in the order
            // MPVODic enumerated them; if creatItem throws, the entry stays and is tried again on
            // the next update.
            if (m_CreateItemVOList != null && m_CreateItemVOList.Count > 0)
            {
                CreateItemVO tempData = m_CreateItemVOList[0];
                creatItem(tempData.parent, tempData.id, tempData.hasWd);
                m_CreateItemVOList.RemoveAt(0);
            }
        }

        void onTuJian(GameObject go)
        {
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui/dadian/piandian/DDTuJianUI", uiCanvas.transform, DDTuJianUIView.NAME, null));
        }

        void onTip(GameObject btn)
        {
            // The text lists relation bands with their value ranges, and the \n separators put
            // each band on its own line.
            string tipStr = "门派关系值具体如下:\n休戚与共90-100\n唇齿相依70-89\n和睦亲善60-69\n泛泛之交40-59\n不相往来20-39\n视同水火10-19\n不共戴天0-9";

            dispatchEvent(GlobalEvent.SHOW_TIP_MSG, tipStr);
        }

        void initUI()
        {
            objDic["obj_lab_mpName"].GetComponent<UILabel>().text = m_gameModel.mpName;
            Transform pianPiandianPnt = objDic["obj_sp_menpai"].transform;
            // The wodi id list is fetched once and checked with Contains for every MenPaiVO.
            List<int> wDMenpaiList = _woDiService.GetWDMenpai();
            foreach (MenPaiVO model in m_ddModel.MPVODic.Values)
            {
                if (model != null)
                {
                    // model.Key is the id, so it must also be a key in MPVODic and have a matching
                    // obj_sp_xian{id} object for setLine.
                    m_CreateItemVOList.Add(new CreateItemVO(pianPiandianPnt, model.Key, wDMenpaiList.Contains(model.Key)));
                }
            }
        }

        void creatItem(Transform parent, int mpId, bool hasWD)
        {
            // A null parent drops the entry without error: no item is created and its line is left
            // as it was.
            if (parent != null)
            {
                PianDianItemData data = new PianDianItemData();
                data.mpid = mpId;
                data.hasWodi = hasWD;
                dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/dadian/piandian/DDPianDianItem", parent, DDPianDianItem.NAME, data));

                setLine(mpId);
            }
        }

        void setLine(int mpId)
        {
            // curGx is not clamped here, so the height stays within 90 to 246 only for values from
            // 0 to 100.
            int curGx = m_ddModel.MPVODic[mpId].curRs;
            int gxdj = Utils.GetGxdj(curGx);

            UISprite line = objDic[string.Format("obj_sp_xian{0}", mpId)].GetComponent<UISprite>();
            line.spriteName = string.Format("xian{0}", gxdj);
            // MakePixelPerfect first sets the sprite's natural size; the height is then
            // overwritten from the value while that width is kept.
            line.MakePixelPerfect();

            float minGx = 90;
            float maxGx = 246;
            float p = curGx / 100f;
            // Line length falls as the value rises: 0 gives 246, 50 gives 156 * 0.5 + 90 = 168,
            // and 100 gives 90. Adding 0.5 before the int cast rounds to the nearest whole number,
            // so 168.6 becomes 169.
            float gx = (maxGx - minGx) * (1 - p) + minGx;
            line.height = (int)(gx + 0.5);

            // The line is activated only here, after its sprite and height are set.
            objDic[string.Format("obj_sp_xian{0}", mpId)].SetActive(true);
        }
    }
}
