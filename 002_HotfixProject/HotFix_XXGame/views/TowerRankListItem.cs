/*
 * Fills one row of a tower ranking list from the TowerRankData passed as data: the rank number,
 * the Menpai text and the floor reached with a 层 suffix, such as 12层.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.models;

namespace HotFix_XXGame.views
{
    public class TowerRankListItem : MVCSView
    {
        public static string NAME = "TowerRankListItem";

        private TowerRankData _towerRankData;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<TowerRankListItem>();
        }

        public override void init()
        {
            // With any other data type the as-cast yields null, and updateUI then throws on its
            // first field access.
            _towerRankData = data as TowerRankData;

            updateUI();
        }

        public override void OnRegister()
        {

        }

        public override void OnRemove()
        {
        }

        public override int depth()
        {
            return 60;
        }

        private void updateUI()
        {
            objDic["obj_paiming"].GetComponent<UILabel>().text = string.Format("{0}", _towerRankData.RankId);
            objDic["obj_name"].GetComponent<UILabel>().text = _towerRankData.Menpai;
            objDic["obj_level"].GetComponent<UILabel>().text = string.Format("{0}层", _towerRankData.Floor);

        }
    }
}
