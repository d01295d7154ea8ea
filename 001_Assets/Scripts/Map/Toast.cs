/*
 * A pop-layer UI that shows the string passed on open and hides itself two seconds later.
 */
using UnityEngine;

namespace Map
{
    /// <summary>
    /// 提示：显示传入的文字，2秒后关闭
    /// </summary>
    public class Toast : UIBase
    {
        public override UILayer UILayer
        {
            get => UILayer.Pop;
        }

        [SerializeField] private UILabel msgLabel;

        public override void OnOpen(object data)
        {
            if (msgLabel == null)
            {
                msgLabel = GetComponentInChildren<UILabel>() ?? gameObject.AddComponent<UILabel>();
            }
            msgLabel.text = data as string;
            // Clears any pending close, so opening again within two seconds gets a full two
            // seconds.
            CancelInvoke();
            Invoke("CloseSelf", 2f);
        }
    }
}
