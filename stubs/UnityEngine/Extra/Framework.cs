// Members the main-side framework classes (001_Assets/Scripts) call that the engine and NGUI stand-ins lack:
// Unity's AssetBundleManifest (the dependency list of asset bundles) and NGUI's UICamera.hoveredObject
// (the object under the touch, where a drag is released).
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class AssetBundleManifest : Object
    {
        private readonly Dictionary<string, string[]> dependencies = new Dictionary<string, string[]>();

        public string[] GetDirectDependencies(string assetBundleName)
        {
            string[] names;
            return dependencies.TryGetValue(assetBundleName, out names) ? names : new string[0];
        }
    }
}

public partial class UICamera
{
    public static UnityEngine.GameObject hoveredObject;
}
