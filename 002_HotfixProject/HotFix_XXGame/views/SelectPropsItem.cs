/*
 * Shows one selectable item's name and icon and keeps a shared selection highlight in step. A
 * click dispatches SELECT_PROPS for ordinary items or FUMO_CAILIAO_SURE for type 100 items. Every
 * item listens to both events and shows its highlight only when the event's item has its DBId.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
namespace HotFix_XXGame.views
{
	public class SelectPropsItem : MVCSView
	{
		public new static string NAME = "SelectPropsItem";
		ItemVO itemVo;
		
		public override void addComponent(GameObject obj)
		{
			obj.AddComponent<SelectPropsItem>();
		}
		
		public override void init()
		{
			itemVo = data as ItemVO;
            if(itemVo.type == 100 && itemVo.childType == 1)
            {
                transform.GetComponent<UIPanel>().depth = 16;
            }
			objDic["obj_label_name"].GetComponent<UILabel>().text = itemVo.name;
            unitls.ChangeAtlasAndSprite.ChangeItemVOIcon(objDic["obj_sprite_icon"], itemVo);
		}
		
		public override void OnRegister()
		{
            UIEventListener.Get(objDic["obj_itemBg_small"]).onClick = selectHandler;
			addEventListener(GlobalEvent.SELECT_PROPS, selectItemHandler);
            addEventListener(GlobalEvent.FUMO_CAILIAO_SURE, selectItemHandler);
		}
		
		public override void OnRemove()
		{
			// Unsubscribes the same two events added in OnRegister, so a removed item no longer
			// reacts to selections.
			removeEventListener(GlobalEvent.SELECT_PROPS, selectItemHandler);
            removeEventListener(GlobalEvent.FUMO_CAILIAO_SURE, selectItemHandler);
		}
		
		public override int depth()
		{
			return 31;
		}

		private void selectItemHandler(GEvent gEvent)
		{
			// Event data must be an ItemVO, or _itemVo is null and the DBId comparison throws.
			ItemVO _itemVo = gEvent.data as ItemVO;
			objDic["obj_Xuanzhong"].SetActive(itemVo.DBId == _itemVo.DBId);
		}
		private void selectHandler(GameObject btn)
		{
            if (itemVo.type != 100)
            {
                dispatchEvent(GlobalEvent.SELECT_PROPS, itemVo);
            }
            else
            {
                dispatchEvent(GlobalEvent.FUMO_CAILIAO_SURE, itemVo);
            }
        }

	}
}
