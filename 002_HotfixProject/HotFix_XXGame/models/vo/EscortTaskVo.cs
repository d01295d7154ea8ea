/*
 * Holds escort task data: EscortTaskVo is one row of the escort config table, and EscortTaskData
 * carries the changed task state the server pushes, which ToString writes out property by
 * property.
 */
using System;
using System.Text;
using System.Reflection;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 押镖配置表格vo
    /// </summary>
    public class EscortTaskVo
    {
        public int Key;
        public String Award;
        public int ReceiveNpc;
        public String ReceiveDescription;
        public Int32[] Lvs;
    }

    /// <summary>
    /// 押镖服务器推送的有变化的数据
    /// </summary>
    public class EscortTaskData
    {
        public string Id { get; set; }
        public int VoId { get; set; }
        // 0银 1 金 2 紫 3 红
        public Lv Lv { get; set; }

        public int ReceiveNpc { get; set; }
        public int Status { get; set; }
        public int ReceiveTime { get; set; }
        public int NextRefreshTime { get; set; }

        public override string ToString()
        {
            var s = new StringBuilder();
            // Reflection lists the public properties of EscortTaskData, so added properties appear
            // in the output too; each one is written as Name:Value, and the last is also followed
            // by a comma.
            var propertyInfos = typeof(EscortTaskData).GetProperties();
            foreach (PropertyInfo propertyInfo in propertyInfos)
            {
                s.Append(string.Format("{0}:{1},", propertyInfo.Name, propertyInfo.GetValue(this)));
            }

            return s.ToString();
        }
    }
}
