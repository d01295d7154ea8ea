/*
 * Shows one running adventure as a list row. init reads the AdventureInfo passed in as data, looks
 * up its display entry by EventId and its runtime util by AdventureId, and fills in the title,
 * content and remaining time. gameUpdate then refreshes the time label every frame and swaps the
 * background sprite when little time is left.
 */
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using HotFix_XXGame.models;
using HotFix_XXGame.services;
using HotFix_XXGame.globals;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class AdventureItem : MVCSView
    {
        public new static string NAME = "AdventureItem";
        private AdventureModel _adventureModel;
        private AdventureInfo _adventureInfo;
        private AdventureVo _adventureVo;
        private AdventureUtil _adventureUtil;
        public override void addComponent(UnityEngine.GameObject view)
        {
            view.AddComponent<AdventureItem>();
        }
        /// <summary>
        /// One above the 100 of AdventureMainUIView, which creates these rows.
        /// </summary>
        public override int depth()
        {
            return 101;
        }
        public override void init()
        {
            _adventureModel = getModel(AdventureModel.NAME) as AdventureModel;
            _adventureInfo  = data  as AdventureInfo;
            // Both lookups use dictionary indexers, so an EventId or AdventureId missing from the
            // model throws here.
            _adventureVo    = _adventureModel.AdventureVoDic[_adventureInfo.EventId];
            _adventureUtil  = _adventureModel.AdventureUtils[_adventureInfo.AdventureId];
            InitUI();
        }

        private void InitUI()
        {
            objDic["obj_title"].GetComponent<UILabel>().text = _adventureVo.Title;
            objDic["obj_content"].GetComponent<UILabel>().text = _adventureUtil.Content;
            objDic["obj_time"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(_adventureUtil.LeftTime,false);
        }

        protected override void gameUpdate()
        {
            objDic["obj_time"].GetComponent<UILabel>().text = TimeNumToStr.getTimeStr(_adventureUtil.LeftTime, false);
            // A LeftTime below 3600 picks shijian-di-2 and anything else picks shijian-di-1; e.g.
            // 1800 gives shijian-di-2.
            objDic["obj_time_bg"].GetComponent<UISprite>().spriteName = string.Format("shijian-di-{0}",_adventureUtil.LeftTime<3600? 2 : 1);
        }
    }
}
