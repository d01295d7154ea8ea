/*
 * Popup on the Pop layer that asks for the main and sub level before saving a map. Each time it is
 * enabled, it clears both inputs and binds the two buttons. Confirm accepts only two non-negative
 * integers; on success it sends SavePopEnd with a SavePopData and closes, otherwise it shows a
 * toast and stays open. Cancel just closes.
 */
using UnityEngine;

namespace Map
{
    /// <summary>
    /// 保存地图弹窗：填写主关卡与子关卡
    /// </summary>
    public class SavePop : UIBase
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
            mainLevelInput.value = "";
            secondLevelInput.value = "";
            UIEventListener.Get(cancelBtn).onClick = OnCancelClicked;
            // onClick is assigned, not added to, so reopening the popup does not stack handlers.
            UIEventListener.Get(sureBtn).onClick = OnSureClicked;
        }

        private void OnCancelClicked(GameObject go)
        {
            CloseSelf();
        }

        private void OnSureClicked(GameObject go)
        {
            int mainLevel;
            int secondLevel;
            // For example, "3" and "0" are accepted, while "-1", "a" or an empty field shows the
            // "请输入关卡" toast and keeps the popup open.
            if (!int.TryParse(mainLevelInput.value, out mainLevel) || mainLevel < 0 ||
                !int.TryParse(secondLevelInput.value, out secondLevel) || secondLevel < 0)
            {
                UIManager.Instance.OpenUI<Toast>("请输入关卡");
                return;
            }

            // Listeners get the levels before the popup closes.
            Singleton<MsgManager>.Instance.Send(MsgName.SavePopEnd, new SavePopData
            {
                MainLevel = mainLevel,
                SecondLevel = secondLevel
            });
            CloseSelf();
        }
    }
}
