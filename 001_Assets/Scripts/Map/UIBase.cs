using UnityEngine;

namespace Map
{
    /// <summary>
    /// 地图编辑器界面所在的层
    /// </summary>
    public enum UILayer
    {
        View,
        Pop
    }

    /// <summary>
    /// 地图编辑器界面基类：由 UIManager 打开，CloseSelf 关闭
    /// </summary>
    public abstract class UIBase : MonoBehaviour
    {
        public abstract UILayer UILayer { get; }

        /// <summary>
        /// 打开时传入的数据
        /// </summary>
        public virtual void OnOpen(object data)
        {
        }

        protected void CloseSelf()
        {
            gameObject.SetActive(false);
        }
    }
}
