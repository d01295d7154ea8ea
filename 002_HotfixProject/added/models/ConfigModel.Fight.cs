using System.Collections.Generic;
using System.Xml;

namespace HotFix_XXGame.models
{
    /// <summary>
    /// 战斗用的配置表：境界系数 jjxs（jjxsDic[Key][境界]，FightingRunService 的命中、减伤、暴击公式取用）
    /// </summary>
    public partial class ConfigModel
    {
        public void InitData_jjxs()
        {
            jjxsDic.Clear();
            foreach (XmlElement xe in ReadTable("jjxs"))
            {
                Dictionary<int, float> xs = new Dictionary<int, float>();
                float[] values = (float[])ParseValue(xe.GetAttribute("xs"), typeof(float[]), '_');
                for (int jj = 0; jj < values.Length; jj++)
                {
                    xs[jj] = values[jj];
                }
                jjxsDic[int.Parse(xe.GetAttribute("Key"))] = xs;
            }
        }
    }
}
