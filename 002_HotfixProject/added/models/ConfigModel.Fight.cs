using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace HotFix_XXGame.models
{
    /// <summary>
    /// 战斗用的配置表：境界系数 jjxs（jjxsDic[Key][境界]，FightingRunService 的命中、减伤、暴击公式取用）；
    /// 站位 fightPos（RolesPos[站位]，战斗界面摆放角色、技能飞行的起止点）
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

        public void InitData_fightPos()
        {
            List<XmlElement> rows = ReadTable("fightPos");
            RolesPos = new Vector3[rows.Count];
            foreach (XmlElement xe in rows)
            {
                RolesPos[int.Parse(xe.GetAttribute("Key"))] = new Vector3((float)ParseValue(xe.GetAttribute("x"), typeof(float), '_'), (float)ParseValue(xe.GetAttribute("y"), typeof(float), '_'), 0);
            }
        }
    }
}
