/*
 * Popup for starting a new map: it takes a tile width and a background image file and validates
 * both. It then writes them into the map data manager and broadcasts CreatePopEnd before closing.
 */
using System.IO;
using CoolFramework;
using Map;
using UnityEngine;

namespace Map
{
    public class CreatePop : UIBase
    {
        public override UILayer UILayer
        {
            get => UILayer.Pop;
        }

        [SerializeField] private UIInput widthInput;

        [SerializeField] private GameObject bgSelectBtn;
        [SerializeField] private UILabel pathLabel;

        [SerializeField] private GameObject cancelBtn;

        [SerializeField] private GameObject sureBtn;

        private string bgFilePath;

        /// <summary>
        /// Inclusive bounds for the width field; the default 80 set in OnEnable lies inside them.
        /// </summary>
        private int minWidth = 40;
        private int maxWidth = 200;

        private void OnEnable()
        {
            pathLabel.text = string.Empty;
            widthInput.value = "80";
            UIEventListener.Get(bgSelectBtn).onClick = OnBgSelectClicked;
            UIEventListener.Get(cancelBtn).onClick = OnCancelClicked;
            UIEventListener.Get(sureBtn).onClick = OnSureClicked;
        }

        private void OnBgSelectClicked(GameObject go)
        {
            // The chosen path is shown as-is in the label and checked for existence only on
            // confirm.
            bgFilePath = OpenFileDialog.OpenFile(Application.persistentDataPath, "png_jpg");
            pathLabel.text = bgFilePath;
        }

        private void OnCancelClicked(GameObject go)
        {
            CloseSelf();
        }

        private void OnSureClicked(GameObject go)
        {
            string warningInfo = string.Empty;
            if (widthInput.value == string.Empty || int.Parse(widthInput.value) < minWidth ||
                int.Parse(widthInput.value) > maxWidth)
            {
                warningInfo = "方块的宽度不得小于" + minWidth + "且不得大于" + maxWidth;
            }

            // Checked after the width, so when both are wrong the toast names the missing
            // background; a null path also fails because File.Exists returns false for it.
            if (bgFilePath == string.Empty || !File.Exists(bgFilePath))
            {
                warningInfo = "未选择背景图";
            }

            if (warningInfo != string.Empty)
            {
                UIManager.Instance.OpenUI<Toast>(warningInfo);
                return;
            }

            Singleton<MapDataManager>.Instance.GridWidth = int.Parse(widthInput.value);
            // Height is half the width with integer division: 80 gives 40, and 81 also gives 40.
            Singleton<MapDataManager>.Instance.GridHeight = Singleton<MapDataManager>.Instance.GridWidth / 2;
            Singleton<MapDataManager>.Instance.BgFilePath = bgFilePath;
            // Broadcast after width, height and path are stored, so listeners read the finished
            // settings.
            Singleton<MsgManager>.Instance.Send(MsgName.CreatePopEnd);
            CloseSelf();
        }
    }
}
