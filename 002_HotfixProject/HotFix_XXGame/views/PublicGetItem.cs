/*
 * Keeps all of BackpackItem's display and only hides NAME and overrides addComponent, so the
 * attached component is PublicGetItem.
 */
using UnityEngine;

namespace HotFix_XXGame.views
{
    /// <summary>
    /// 获得多个物品公共界面的item：与背包item同一显示（BaseItemData）
    /// </summary>
    public class PublicGetItem : BackpackItem
    {
        public new static string NAME = "PublicGetItem";

        public override void addComponent(GameObject view)
        {
            view.AddComponent<PublicGetItem>();
        }
    }
}
