/*
 * Edits the fixed interaction point of one map grid cell, chosen by its "x_y" key. A row of
 * toggles picks the point type, and two inputs set its id and its extra text. Every edit is
 * written straight into the shared grid dictionary of MapDataManager, and selecting or clearing a
 * type is also broadcast through MsgManager. OnEnable builds, colors and clears the toggle row, so
 * InitData must run after enabling for its selection to show. OnDisable removes the input handlers
 * that OnEnable adds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Map
{
    public class FixedPointNode : MonoBehaviour
    {
        [SerializeField] private UILabel gridPosLabel;

        [SerializeField] private Transform toggleContent;

        [SerializeField] private UIInput idInput;
        [SerializeField] private UIInput extraInput;
        [SerializeField] private GameObject cleanButton;
        /// <summary>
        /// Key of the cell being edited. InitData sets it, and every handler must fire only after
        /// that.
        /// </summary>
        private string posKey;

        public void InitData(string key)
        {
            posKey = key;
            // Example: key "3_7" shows 方格位置(3,7). Both parts must be integers, or int.Parse
            // throws.
            string[] strs = key.Split('_');
            int x = int.Parse(strs[0]);
            int y = int.Parse(strs[1]);
            gridPosLabel.text = "方格位置(" + x + "," + y + ")";
            int point = Singleton<MapDataManager>.Instance.GridDataDictionary[key].Touch;
            int touchId = Singleton<MapDataManager>.Instance.GridDataDictionary[key].TouchId;
            string extra = Singleton<MapDataManager>.Instance.GridDataDictionary[key].Extra;
            // Touch is used directly as the toggle child index, so Touch 2 checks the third
            // toggle. A Touch value at or past the row length makes GetChild throw.
            toggleContent.GetChild(point).GetChild(0).GetComponent<UIToggle>().value = true;
            idInput.value = touchId.ToString();
            Debug.Log("--------------------------------------:"+extra);
            extraInput.value = extra;
        }

        private void OnIdChange()
        {
            // Clearing the field is treated as "0", so TouchId becomes 0. Any other non-numeric
            // text makes int.Parse throw.
            if (idInput.value == string.Empty)
            {
                idInput.value = "0";
            }

            Singleton<MapDataManager>.Instance.GridDataDictionary[posKey].TouchId = int.Parse(idInput.value);
        }

        private void OnExtarChange()
        {
            if (extraInput.value == string.Empty)
            {
                extraInput.value = "";
            }

            Singleton<MapDataManager>.Instance.GridDataDictionary[posKey].Extra = extraInput.value;
        }

        private void OnDisable()
        {
            // Each Remove matches the Add in OnEnable, so enabling the node again doesn't attach a
            // handler twice.
            EventDelegate.Remove(idInput.onChange, OnIdChange);
            EventDelegate.Remove(extraInput.onChange, OnExtarChange);
        }

        private void OnEnable()
        {
            EventDelegate.Add(idInput.onChange, OnIdChange);
            EventDelegate.Add(extraInput.onChange, OnExtarChange);
            UIEventListener.Get(cleanButton).onClick = OnCleanAll;
            // Clones the first toggle until there is one per FixedTouchDescribe entry; for
            // example, 3 children and 5 descriptions add 2 clones. The row is never shrunk, and
            // surplus children are hidden below.
            for (int i = toggleContent.childCount; i < Singleton<MapDataManager>.Instance.FixedTouchDescribe.Length; i++)
            {
                Instantiate(toggleContent.GetChild(0), toggleContent, false);
                toggleContent.GetComponent<UIGrid>().Reposition();
            }

            for (int i = 0; i < toggleContent.childCount; i++)
            {
                // Per-iteration copy for the closure, so each toggle reports its own index instead
                // of the loop's final value.
                int childTag = i;
                var child = toggleContent.GetChild(i);
                bool hasTouch = i < Singleton<MapDataManager>.Instance.FixedTouchDescribe.Length;
                child.gameObject.SetActive(hasTouch);
                if (!hasTouch)
                {
                    continue;
                }

                Color color = Singleton<MapDataManager>.Instance.GetColorByFixedPoint(i);
                UISprite[] sprites = child.GetComponentsInChildren<UISprite>();
                UISprite border = sprites.Last();
                UIEventListener.Get(child.GetChild(0).gameObject).onClick = go => { OnChangeSelect(childTag); };
                // Every toggle is cleared on enable; InitData then checks the stored one.
                child.GetChild(0).GetComponent<UIToggle>().value = false;
                var desc = Singleton<MapDataManager>.Instance.FixedTouchDescribe[i];
                // A fully transparent color is made opaque so the toggle stays visible.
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
            Dictionary<string, GridData> gridDatas = Singleton<MapDataManager>.Instance.GridDataDictionary;
            foreach (KeyValuePair<string, GridData> pair in gridDatas)
            {
                // Only cells that had a point type send FixedPointClear with their key. TouchId is
                // zeroed without a message, Extra is left as it is, and this node's own toggles
                // and inputs aren't refreshed.
                if (pair.Value.Touch != 0)
                {
                    pair.Value.Touch = 0;
                    Singleton<MsgManager>.Instance.Send(MsgName.FixedPointClear, pair.Key);
                }

                if (pair.Value.TouchId != 0)
                {
                    pair.Value.TouchId = 0;
                }
            }
        }

        private void OnChangeSelect(int tag)
        {
            // Stores the index for the cell being edited, then broadcasts the same index through
            // FixedPointSelect.
            Singleton<MapDataManager>.Instance.GridDataDictionary[posKey].Touch = tag;
            Singleton<MsgManager>.Instance.Send(MsgName.FixedPointSelect, tag);
        }
    }
}
