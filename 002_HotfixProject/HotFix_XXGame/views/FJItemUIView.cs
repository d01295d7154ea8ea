/*
 * Shows one FJ item entry: a count, the item name and an icon, built from the FJItemBaseDataVO
 * passed as data and the item config in ConfigModel. The entry is destroyed when DELETE_ALL_FJITEM
 * is dispatched.
 */
using UnityEngine;
using ILRuntimeMVCS;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.models;
using HotFix_XXGame.globals;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.views
{
    public class FJItemUIView : MVCSView
    {
        //UI的名称
        public new static string NAME = "FJItemUIView";

        ConfigModel configModel;
        public override void addComponent(GameObject view)
        {
            view.AddComponent<FJItemUIView>();
        }

        /// <summary>
        /// 初始化view
        /// </summary>
        public override void init()
        {
            configModel = getModel(ConfigModel.NAME) as ConfigModel;

            FJItemBaseDataVO fjItemVO = ((FJItemBaseDataVO)data);
            objDic["obj_num_text"].GetComponent<UILabel>().text = "×" + fjItemVO.num;
            // itemId must be a key of ItemVODic, or the lookup throws.
            ItemVO item = configModel.ItemVODic[fjItemVO.itemId];
            objDic["obj_name_text"].GetComponent<UILabel>().text = item.name;
            // type / 1000 == 1 covers types 1000 to 1999. Within that range, 1000 and 1300 take a
            // gt icon via gtId, 1100 and 1200 take a skill icon via gfId, and other types leave
            // the icon unset. Every type outside that range, 102 included, uses the ItemVO icon.
            if (item.type / 1000 == 1)
            {
                if (item.type == 1000 || item.type == 1300)
                {
                    gt gtVo = configModel.gtDic[item.gtId];
                    ChangeAtlasAndSprite.ChangeGtIcon(objDic["obj_icon"], gtVo, false);

                }
                else if (item.type == 1100 || item.type == 1200)
                {
                    skill fajue = configModel.skillDic[item.gfId];
                    ChangeAtlasAndSprite.ChangeFajueIcon(objDic["obj_icon"], fajue, false);
                }
            }
            else
            {
                if (item.type == 102)
                {
                    ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon"], item);
                }
                else
                {
                    ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_icon"], item);
                }

            }


        }

        //======================================================逻辑======================================================
        /// <summary>
        /// 按键注册
        /// </summary>
        public override void OnRegister()
        {
            addEventListener(GlobalEvent.DELETE_ALL_FJITEM, deleteHandler);
        }

        /// <summary>
        /// 移除事件
        /// </summary>
        public override void OnRemove()
        {
            removeEventListener(GlobalEvent.DELETE_ALL_FJITEM, deleteHandler);
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void deleteHandler(GEvent gEvent)
        {
            Destroy(this.gameObject);
        }

        /// <summary>
        /// Raises the update event.
        /// </summary>
        protected override void gameUpdate()
        {
        }

        public override int depth()
        {
            return 42;
        }
    }
}
