/*
 * Describes one hot-update package. It holds a dotted version string, a package URL, and a map
 * from bundle name to its md5 and size. The three Get*Version methods split the version on dots
 * and return one numeric part each, so versions can be compared numerically.
 */
using System.Collections.Generic;

namespace CoolFramework
{
    /// <summary>
    /// 热更资源清单：版本号与每个资源包的md5、大小
    /// </summary>
    public class Manifest
    {
        public string Version = "1.0.0";
        public string PackageUrl = "";
        public Dictionary<string, ABData> Assets = new Dictionary<string, ABData>();

        public class ABData
        {
            public string MD5 = "";
            public long Size;
        }

        public int GetFirstVersion()
        {
            return GetVersion(0);
        }

        public int GetSecondVersion()
        {
            return GetVersion(1);
        }

        public int GetThirdVersion()
        {
            return GetVersion(2);
        }

        private int GetVersion(int index)
        {
            string[] vers = Version.Split('.');
            int ver;
            // A part that is absent or not an integer yields 0. For example, "1.2" gives 0 for
            // index 2, and "1.x.3" gives 0 for index 1.
            return index < vers.Length && int.TryParse(vers[index], out ver) ? ver : 0;
        }
    }
}
