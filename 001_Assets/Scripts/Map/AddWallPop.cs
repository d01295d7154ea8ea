/*
 * Popup that collects two non-negative counts, stores the first as the map data's RowCount and the
 * second as its ColCount, then broadcasts AddWallMSG and closes.
 */
using UnityEngine;

namespace Map
{
    public class AddWallPop : UIBase
    {
        public override UILayer UILayer
        {
            get => UILayer.Pop;
        }

        [SerializeField] private UIInput mainLevelInput;

        [SerializeField] private UIInput secondLevelInput;

        [SerializeField] private GameObject cancelBtn;

        [SerializeField] private GameObject sureBtn;

        private void OnEnable()
        {
            // Both fields reset to -1 on each opening, which fails the check below until real
            // values are typed.
            mainLevelInput.value = "-1";
            secondLevelInput.value = "-1";
            UIEventListener.Get(cancelBtn).onClick = OnCancelClicked;
            UIEventListener.Get(sureBtn).onClick = OnSureClicked;
        }

        private void OnCancelClicked(GameObject go)
        {
            CloseSelf();
        }

        private void OnSureClicked(GameObject go)
        {
            string warningInfo = string.Empty;
            // Empty text or a negative number in either field blocks the confirm with a toast;
            // zero is accepted.
            if (mainLevelInput.value == string.Empty || int.Parse(mainLevelInput.value) < 0 ||
                secondLevelInput.value == string.Empty || int.Parse(secondLevelInput.value) < 0)
            {
                warningInfo = "请输入宽高数量";
            }

            if (warningInfo != string.Empty)
            {
                UIManager.Instance.OpenUI<Toast>(warningInfo);
                return;
            }

            Singleton<MapDataManager>.Instance.RowCount = int.Parse(mainLevelInput.value);
            Singleton<MapDataManager>.Instance.ColCount = int.Parse(secondLevelInput.value);
            // Sent only after both counts are stored, so receivers can read the new values from
            // the map data manager.
            Singleton<MsgManager>.Instance.Send(MsgName.AddWallMSG);
            CloseSelf();
        }
    }
}
