/*
 * Shows one toggle per region number when enabled and reports selections as messages. OnEnable
 * clones the first child of toggleContent until there are RegionCount children. It then colors and
 * labels each child by its index, ticks index 0, and wires each toggle to send RegionChange with
 * that index. The clean button sends CleanAllRegion.
 */
using UnityEngine;

namespace Map
{
    /// <summary>
    /// 地图编辑器的区域界面：每个区域编号一个选项（0 为无区域），清除按钮清除所有区域
    /// </summary>
    public class RegionSelectNode : MonoBehaviour
    {
        [SerializeField] private Transform toggleContent;

        [SerializeField] private GameObject cleanButton;

        //区域个数：无区域与 MapDataManager.GetColorByRegion 分出的14种颜色
        private const int RegionCount = 15;

        private void OnEnable()
        {
            UIEventListener.Get(cleanButton).onClick = OnCleanAll;
            // Counting starts from the current child count, so enabling again adds nothing; at
            // least one child must exist to serve as the template.
            for (int i = toggleContent.childCount; i < RegionCount; i++)
            {
                Instantiate(toggleContent.GetChild(0), toggleContent, false);
                toggleContent.GetComponent<UIGrid>().Reposition();
            }

            for (int i = 0; i < toggleContent.childCount; i++)
            {
                // The loop variable is shared across iterations, so each closure captures its own
                // copy to send the right index.
                int childTag = i;
                var child = toggleContent.GetChild(i);
                Color color = Singleton<MapDataManager>.Instance.GetColorByRegion(i);
                UISprite[] sprites = child.GetComponentsInChildren<UISprite>();
                UIEventListener.Get(child.GetChild(0).gameObject).onClick = go => { OnChangeSelect(childTag); };
                // Only the first toggle starts ticked.
                child.GetChild(0).GetComponent<UIToggle>().Set(i == 0);
                // A color with alpha 0 is shown fully opaque in this list, so its hue stays
                // visible.
                color.a = color.a == 0 ? 1 : color.a;
                foreach (UISprite sprite in sprites)
                {
                    sprite.color = color;
                }

                child.GetComponentInChildren<UILabel>().color = color;
                // Index 0 is labelled "无" (none); every other child shows its number.
                child.GetComponentInChildren<UILabel>().text = i == 0 ? "无" : i.ToString();
            }
        }

        private void OnCleanAll(GameObject go)
        {
            Singleton<MsgManager>.Instance.Send(MsgName.CleanAllRegion);
        }

        private void OnChangeSelect(int tag)
        {
            Singleton<MsgManager>.Instance.Send(MsgName.RegionChange, tag);
        }
    }
}
