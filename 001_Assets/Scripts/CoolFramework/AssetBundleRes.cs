/*
 * Exposes one static AssetBundleManifest field that nothing here assigns, so it stays null until
 * other code sets it.
 */
using UnityEngine;

namespace CoolFramework
{
    /// <summary>
    /// 资源包的依赖清单
    /// </summary>
    public static class AssetBundleRes
    {
        public static AssetBundleManifest Manifest;
    }
}
