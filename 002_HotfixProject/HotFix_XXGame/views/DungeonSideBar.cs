/*
 * Shows a side panel for one dungeon that lists each boss in that dungeon's config, with a 0/1 or
 * 1/1 kill count, and slides in or out with two toggle buttons. init gets the dungeon service and
 * config model, reads the dungeon id from data, opens the panel and builds the list. OnRegister
 * wires the buttons and two global events: one destroys the panel and the other rebuilds the list.
 * Pressing either button turns map touch off and stops the player, and releasing it turns map
 * touch back on.
 */
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;
using UnityEngine;

namespace HotFix_XXGame.views
{
    public class DungeonSideBar : MVCSView
    {
        public static string NAME = "DungeonSideBar";

        private DungeonService _dungeonService;
        private ConfigModel _configModel;
        private int _dungeonId ;
        
        public override void addComponent(GameObject obj)
        {
            obj.AddComponent<DungeonSideBar>();
        }

        public override void init()
        {
            _dungeonService = getService(DungeonService.NAME) as DungeonService;
            _configModel = getModel(ConfigModel.NAME) as ConfigModel;
            // data must hold a boxed int here, or the cast throws InvalidCastException.
            _dungeonId = (int)data;
            // The panel starts expanded, so only the collapse button is visible.
            ShowSidebar(null);
            updateUI();
        }
        
        public override void OnRegister()
        {
            UIEventListener.Get(objDic["obj_shou_btn"]).onClick = HideSidebar;
            UIEventListener.Get(objDic["obj_tanchu_btn"]).onClick = ShowSidebar;
            UIEventListener.Get(objDic["obj_shou_btn"]).onPress += StopMoving;
            UIEventListener.Get(objDic["obj_tanchu_btn"]).onPress += StopMoving;
            
            addEventListener(GlobalEvent.MAP_REMOVE_DUNGEON_SIDEBAR , removeMine);
            addEventListener(GlobalEvent.MAP_UPDATE_DUNGEON_SIDEBAR , updateUI);
        }

        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.MAP_REMOVE_DUNGEON_SIDEBAR , removeMine);
            removeEventListener(GlobalEvent.MAP_UPDATE_DUNGEON_SIDEBAR , updateUI);
        }

        public override int depth()
        {
            return 6;
        }
        
        private void removeMine(GEvent g = null){

            Object.Destroy(gameObject);
        }

        private void HideSidebar(GameObject g){
            // Only x differs from the shown position (-658 against -360), and the buttons swap so
            // exactly one of them is active at a time.
            transform.localPosition = new Vector3(-658, 390 ,0);
            objDic["obj_tanchu_btn"].SetActive(true);
            objDic["obj_shou_btn"].SetActive(false);
        }

        private void ShowSidebar(GameObject g){
            transform.localPosition = new Vector3(-360,390,0);
            objDic["obj_tanchu_btn"].SetActive(false);
            objDic["obj_shou_btn"].SetActive(true);
        }

        /// <summary>
        /// The press handler is called with true on press and false on release, so map touch stays
        /// disabled for as long as a button is held.
        /// </summary>
        private void StopMoving(GameObject g = null , bool state = false){
            if(state){
                dispatchEvent(GlobalEvent.MAP_TOUCH, false);
                dispatchEvent(GlobalEvent.MAP_STOP_PLAYER_MOVE);
            }else{
                dispatchEvent(GlobalEvent.MAP_TOUCH, true);
            }
        }

        private void updateUI(GEvent g = null){
            SingleDungeonData dungeonState = _dungeonService.GetSingleDungeonData(_dungeonId);
            // The dictionary indexer throws KeyNotFoundException if the dungeon id has no config
            // entry.
            DungeonVO dungeonData = _configModel.DungeonVODic[_dungeonId];


            Transform gridTrans = objDic["obj_grid"].transform;
            // Old rows are cleared first so that repeated update events do not stack duplicate
            // entries.
            NGUITools.DestroyChildren(gridTrans);

            int [] bossList = dungeonData.monList;
            if(bossList.Length == 0){
                DebugTest.Error("boss 数据为空");
                return;
            }

            //遍历 所有的 boss
            foreach (var item in bossList)
            {
                string bossName = _configModel.MapMonsterDic[item].name;
            
                // Bosses not yet killed show 0/1 and killed ones show 1/1 in another colour, using
                // NGUI colour markup.
                string num = "[fcf1dc](0/1)[-]";

                if(dungeonState.DieMonList.Contains(item)){
                    num = "[22ec6e](1/1)[-]";
                }
                bossName = MyString.subString(bossName , 0 , 6 , "...");
                  CreateOneItem(gridTrans , bossName , num);
            }


            // Reposition runs once, after all rows exist, to lay them out in the grid.
            gridTrans.GetComponent<UIGrid>().Reposition();

            //更新背景框  
            int num_h = 124;

            // The background is 124 high for up to three bosses and grows 30 for each extra boss;
            // for example, five bosses give 124 + 2 * 30 = 184.
            if(bossList.Length <= 3){

                objDic["obj_bg"].GetComponent<UISprite>().height = num_h;
            }else{

                //增加的 boss
                int numGrow = bossList.Length - 3; 
                num_h += numGrow * 30;
                objDic["obj_bg"].GetComponent<UISprite>().height = num_h;
            }

        }
        private void CreateOneItem(Transform parent , string boosName , string killDes){
            GameObject oneItem = Object.Instantiate(objDic["obj_item"], Vector3.zero, Quaternion.identity);
            oneItem.GetComponent<UILabel>().text = boosName;
            // Assigning transform.parent later keeps world scale, so this tiny scale is converted
            // relative to the grid's scale.
            oneItem.transform.localScale = new Vector3(0.0003375f , 0.0003375f , 0.0003375f);

            // The template needs a child named "count"; otherwise Find returns null and
            // .gameObject throws.
            GameObject shuzi = oneItem.transform.Find("count").gameObject;
            shuzi.transform.localScale = Vector3.one;
            shuzi.transform.localPosition = new Vector3(700 , 0 , 0);
            shuzi.GetComponent<UILabel>().text = killDes;

            oneItem.transform.parent = parent;
            oneItem.SetActive(true);
        }
    }

}
