/*
 * Tower leaderboard screen. init fills the player name and picks the background and title sprites
 * by tower type. Rank rows arrive through the TOWER_RANK_UPDATE event, which RefreshRankHandler
 * turns into the player's own ranking and floor, three fixed top slots, and one spawned grid row
 * for each other entry. The three top-slot buttons share OnMobai, which finds the rank entry by
 * the last digit of the clicked button's name, pays a fixed reward, counts a daily like and sends
 * it through MDService. Once the count reaches MaxLike, the buttons lose their colliders and are
 * grayed. OnRemove removes the listener that OnRegister adds.
 */
using System;
using System.Linq;
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.services;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class TowerRankListUI : MVCSView
    {

        public static string NAME = "TowerRankListUI";
        TowerClimbingModel _towerModel;
        GameModel _gameModel;

        public override void addComponent(GameObject view)
        {
            view.AddComponent<TowerRankListUI>();
        }
        public override void init()
        {
            _towerModel = getModel(TowerClimbingModel.NAME) as TowerClimbingModel;
            _gameModel = getModel(GameModel.NAME) as GameModel;
            updateUI();
        }
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_btn_back"]).onClick = OnClose;
            UIEventListener.Get(objDic["obj_btn_1"]).onClick = OnMobai;
            UIEventListener.Get(objDic["obj_btn_2"]).onClick = OnMobai;
            UIEventListener.Get(objDic["obj_btn_3"]).onClick = OnMobai;
            addEventListener(GlobalEvent.TOWER_RANK_UPDATE, RefreshRankHandler);
        }
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.TOWER_RANK_UPDATE, RefreshRankHandler);
        }
        public override int depth()
        {
            return 50;
        }
        void RefreshRankHandler(GEvent obj)
        {
            DebugTest.Print("刷新排行榜数据");
            // A MyRankIng of 0 shows a fixed label text instead of the number.
            if (_towerModel.MyRankIng == 0)
            {
                objDic["obj_player_ranking"].GetComponent<UILabel>().text = "未上榜";
            }
            else
            {
                objDic["obj_player_ranking"].GetComponent<UILabel>().text = _towerModel.MyRankIng.ToString();
            }
            objDic["obj_player_level"].GetComponent<UILabel>().text = string.Format("{0}层", _towerModel.MyLevle);
            Debug.Log(string.Format("排行榜数量：{0}", _towerModel.towerRankList.Count));
            // RankIds 1 to 3 fill the fixed slots. Every other RankId, including 0 or negative
            // values, spawns a TowerRankListItem row under obj_grid by way of a creation event.
            foreach (TowerRankData rankData in _towerModel.towerRankList)
            {
                switch (rankData.RankId)
                {
                    case 1:
                    case 2:
                    case 3:
                        RefreshTopThree(rankData);
                        break;
                    default:
                        dispatchEvent(GlobalEvent.CREAT_GAME_OBJ, new CreatObjVO("ui_4/tower/rankLIst/" + "TowerRankListItem", objDic["obj_grid"].transform, TowerRankListItem.NAME, rankData));
                        break;
                }
            }
            // Reposition runs once, after all row requests have been dispatched.
            objDic["obj_grid"].GetComponent<UIGrid>().Reposition();
        }

        void OnClose(GameObject go)
        {
            DestroyService _destroyService = getService(DestroyService.NAME) as DestroyService;
            _destroyService.DestroyObj(gameObject);
        }
        void OnMobai(GameObject go)
        {
            // The rank index is the last character of the button's name, so obj_btn_2 gives 2.
            // Convert.ToInt32 throws a FormatException if that character is not a digit.
            var idx = Convert.ToInt32(go.name.Last().ToString());
            // At the daily limit the click does nothing; for example, with MaxLike 3 and
            // Today_Likes 3 the method returns here.
            if (_towerModel.Today_Likes >= _towerModel.MaxLike)
            {
                return;
            }
            var _data = _towerModel.towerRankList.FirstOrDefault(q => q.RankId == idx);
            // If no entry has that RankId, for example when fewer than three players are ranked,
            // no reward is paid and no like is counted.
            if (_data!=null)
            {
                // The reward is a fixed 100, given through addMoney and shown in a toast before
                // the like is sent.
                int _money = 100;
                _gameModel.addMoney(_money);
                dispatchEvent(GlobalEvent.SHOW_TOAST_MSG, string.Format("灵石  +{0}", _money));
                // The counter is increased before sendTowerLike and mobaiUpdateUI, so the like
                // that reaches the limit disables the buttons at once.
                _towerModel.Today_Likes++;
                MDService _mdService = getService(MDService.NAME) as MDService;
                _mdService.sendTowerLike(_towerModel.CurTowerType, _data.Uid);
                mobaiUpdateUI();

            }
        }

        public void mobaiUpdateUI()
        {
            // This only ever disables the buttons; below the limit nothing is restored.
            if (_towerModel.Today_Likes >= _towerModel.MaxLike)
            {
                for (int i = 1; i <= 3; i++)
                {
                    // Turning off the BoxCollider stops the button from receiving clicks.
                    objDic[string.Format("obj_btn_{0}", i)].GetComponent<BoxCollider>().enabled = false;
                }
                setGray(true);
            }
        }

        void setGray(bool isGray)
        {
            if (isGray)
            {
                // The shader is looked up by name, and one new Material is shared by all three
                // button sprites.
                var shader = UnityEngine.Shader.Find("Custom/MaskGray2");
                Material material = new Material(shader);
                objDic["obj_btn_1"].GetComponent<UISprite>().material = material;
                objDic["obj_btn_2"].GetComponent<UISprite>().material = material;
                objDic["obj_btn_3"].GetComponent<UISprite>().material = material;
            }
            else
            {
                objDic["obj_btn_1"].GetComponent<UISprite>().material = null;
                objDic["obj_btn_2"].GetComponent<UISprite>().material = null;
                objDic["obj_btn_3"].GetComponent<UISprite>().material = null;
            }
        }
        void updateUI()
        {
            objDic["obj_player_name"].GetComponent<UILabel>().text = _gameModel.mpName;
            // Tower type 1 uses the baku sprites; any other value uses the wuyu sprites.
            if (_towerModel.CurTowerType==1)
            {
                objDic["obj_zsy_bl_bg"].GetComponent<UISprite>().spriteName = "baku_bg";
                objDic["obj_top_name"].GetComponent<UISprite>().spriteName = "baku_titou1";
                
            }
            else
            {
                objDic["obj_zsy_bl_bg"].GetComponent<UISprite>().spriteName = "wuyu_bg";
                objDic["obj_top_name"].GetComponent<UISprite>().spriteName = "wuyu_titou1";
            }
        }
        void RefreshTopThree(TowerRankData rankData)
        {
            Debug.Log(rankData.RankId + "--" + rankData.Menpai + "--" + rankData.Floor);
            switch (rankData.RankId)
            {
                case 1:
                    objDic["obj_first_name"].GetComponent<UILabel>().text = rankData.Menpai;
                    objDic["obj_first_level"].GetComponent<UILabel>().text = rankData.Floor + "层";
                    objDic["obj_first_mobaiCount"].GetComponent<UILabel>().text = rankData.Likes.ToString();
                    break;
                case 2:
                    objDic["obj_second_name"].GetComponent<UILabel>().text = rankData.Menpai;
                    objDic["obj_second_level"].GetComponent<UILabel>().text = rankData.Floor + "层";
                    objDic["obj_second_mobaiCount"].GetComponent<UILabel>().text = rankData.Likes.ToString();
                    break;
                case 3:
                    objDic["obj_third_name"].GetComponent<UILabel>().text = rankData.Menpai;
                    objDic["obj_third_level"].GetComponent<UILabel>().text = rankData.Floor + "层";
                    objDic["obj_third_mobaiCount"].GetComponent<UILabel>().text = rankData.Likes.ToString();
                    break;
            }
            // This runs for each top-three row, so the like-limit state is applied again after
            // every refresh that contains one of them.
            mobaiUpdateUI();
        }
    }
}
