/*
 * Displays one 灵石 reward whose amount arrives as the view's data, with an icon from the public
 * atlas and a spawned ItemGetSpine effect. OnClick credits that amount to GameModel, zeroes
 * BattleResService.BattleResMoney and reports it with a toast and a REFRESH_BATTLE_RES event.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.services;
namespace HotFix_XXGame.views
{
    public class MoneyItem : MVCSView
    {
        public static string NAME = "MoneyItem";
    
        GameModel _gameModel;
    
        BattleResService _battleResService;
    
        private int _num;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<MoneyItem>();
        }

        public override void init()
        {
            _gameModel = getModel(GameModel.NAME) as GameModel;

            _battleResService = getService(BattleResService.NAME) as BattleResService;

            // data must hold a boxed int, or this cast throws.
            _num = (int)data;
            
            InitUI();
        }

        private void InitUI()
        {
            objDic["obj_label_count"].GetComponent<UILabel>().text = _num.ToString();
            objDic["obj_label_name"].GetComponent<UILabel>().text = "灵石";
            // Dividing by 255 turns 0–255 channel values into Unity's 0–1 range, giving the colour
            // (255, 235, 198).
            objDic["obj_label_name"].GetComponent<UILabel>().color = new Color(255f / 255f, 235f / 255f, 198f / 255f);
            objDic["obj_sprite_icon"].GetComponent<UISprite>().atlas = resLoader.Load<GameObject>("atlas_4/public/public").GetComponent<UIAtlas>();
            objDic["obj_sprite_icon"].GetComponent<UISprite>().spriteName = "lingshi_icon";
            
            // The effect is parented to this item, sized 80×80 and drawn with order 56.
            SpineManageData data = new SpineManageData()
            {
                Size = new Vector3(80,80,1),
                Order = 56
            };
            dispatchEvent(GlobalEvent.CREAT_GAME_OBJ,
                new CreatObjVO("ui_4/uiSpine/ItemGetSpine", gameObject.transform, PublicSpineManage.NAME, data));
        }

        public override void OnRegister()
        {
        }
        
        public override int depth()
        {
            return 1005;
        }

        // 点击后获取灵石
        private void OnClick(GameObject go)
        {
            _gameModel.addMoney(_num);
            // The pending battle money is reset right after the amount is added, and
            // REFRESH_BATTLE_RES is sent with false.
            _battleResService.BattleResMoney = 0;
            string toastMsg = string.Format("获取灵石x{0}", _num);
            dispatchEvent(GlobalEvent.SHOW_TOAST_MSG,toastMsg);
            dispatchEvent(GlobalEvent.REFRESH_BATTLE_RES,false);
        }
    }
}
