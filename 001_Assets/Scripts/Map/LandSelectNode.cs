/*
 * Shows one toggle per land type from MapDataManager.LandDescribe and reports choices as messages
 * instead of editing map data. Picking a land sends LandChange with its index, and the clean
 * button sends CleanAllLand. The toggles are built and colored as in the fixed-point editor, and
 * the first one is selected each time the node is enabled.
 */
using System.Linq;
using UnityEngine;

namespace Map
{
    public class LandSelectNode : MonoBehaviour
    {
        [SerializeField] private Transform toggleContent;

        [SerializeField] private GameObject cleanButton;

        private void OnEnable()
        {
            UIEventListener.Get(cleanButton).onClick = OnCleanAll;
            // Clones the first child until there is one per description. The row never shrinks,
            // and surplus children are hidden below.
            for (int i = toggleContent.childCount; i < Singleton<MapDataManager>.Instance.LandDescribe.Length; i++)
            {
                Instantiate(toggleContent.GetChild(0), toggleContent, false);
                toggleContent.GetComponent<UIGrid>().Reposition();
            }

            for (int i = 0; i < toggleContent.childCount; i++)
            {
                // Per-iteration copy, so each click handler sends its own index.
                int childTag = i;
                var child = toggleContent.GetChild(i);
                bool hasLand = i < Singleton<MapDataManager>.Instance.LandDescribe.Length;
                child.gameObject.SetActive(hasLand);
                if (!hasLand)
                {
                    continue;
                }

                Color color = Singleton<MapDataManager>.Instance.GetColorByLand(i);
                UISprite[] sprites = child.GetComponentsInChildren<UISprite>();
                UISprite border = sprites.Last();
                UIEventListener.Get(child.GetChild(0).gameObject).onClick = go => { OnChangeSelect(childTag); };
                // Index 0 is selected on every enable, so the previous choice isn't kept.
                child.GetChild(0).GetComponent<UIToggle>().Set(i == 0);
                var desc = Singleton<MapDataManager>.Instance.LandDescribe[i];
                // A zero alpha is raised to 1 so land colors without alpha still show.
                color.a = color.a == 0 ? 1 : color.a;
                border.color = color;
                foreach (UISprite sprite in sprites)
                {
                    sprite.color = color;
                }

                child.GetComponentInChildren<UILabel>().color = color;
                child.GetComponentInChildren<UILabel>().text = desc;
            }
        }

        private void OnCleanAll(GameObject go)
        {
            Singleton<MsgManager>.Instance.Send(MsgName.CleanAllLand);
        }

        private void OnChangeSelect(int tag)
        {
            Singleton<MsgManager>.Instance.Send(MsgName.LandChange, tag);
        }

        private void OnChangeColor(int tag)
        {
        }
    }
}
