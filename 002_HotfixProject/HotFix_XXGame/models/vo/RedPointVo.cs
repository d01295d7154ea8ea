/*
 * Turns red point config rows into runtime red point entries: RedPointVo holds one row and works
 * out its Rank from the dotted Path, and each RedPointData constructor fills the row's Key and
 * Path templates with concrete ids, so one row can yield many entries with distinct Ids while VoId
 * keeps the row Key.
 */
using UnityEngine;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 独立的红点vo，过滤了表格工具生成的换行/r
    /// </summary>
    public class RedPointVo : IAnalyzeData
    {
        public string Key;
        public string Name;
        public string Path;
        public int Rank;
        [ArrSplitAttribute('*')] public string[] NoShowParentIds;

        public IAnalyzeData AnalyzeData()
        {
            // Rank is the count of dot-separated segments, e.g. Path "a.b.c" gives 3; an empty
            // Path still gives 1, and a null Path throws.
            Rank = Path.Split('.').Length;
            return this;
        }
    }


    /// <summary>
    /// 游戏中红点数据类
    /// </summary>
    public class RedPointData
    {
        public RedPointData(RedPointVo redPointVo, string id)
        {
            // An id of "-1" means no substitution, so Key and Path are used unchanged; any other
            // id replaces every "@id" occurrence.
            Id = (id == "-1" ? redPointVo.Key : redPointVo.Key.Replace("@id", id));
            VoId = redPointVo.Key;
            Path = (id == "-1" ? redPointVo.Path : redPointVo.Path.Replace("@id", id));
            IsShow = true;
        }

        public RedPointData(RedPointVo redPointVo, int tabId, int id)
        {
            // Placeholders are replaced in sequence, e.g. Key "x_@tabId_@id" with tabId 2 and id 5
            // becomes "x_2_5"; Key and Path must get the same values so Id and Path stay matched.
            Id = redPointVo.Key.Replace("@id", id.ToString()).Replace("@tabId", tabId.ToString());
            VoId = redPointVo.Key;
            Path = redPointVo.Path.Replace("@id", id.ToString()).Replace("@tabId", tabId.ToString());
            IsShow = true;
        }

        public RedPointData(RedPointVo redPointVo, int tabId, string dbId)
        {
            Id = redPointVo.Key.Replace("@id", dbId).Replace("@tabId", tabId.ToString());
            VoId = redPointVo.Key;
            Path = redPointVo.Path.Replace("@id", dbId).Replace("@tabId", tabId.ToString());
            IsShow = true;
        }

        public RedPointData(RedPointVo redPointVo, string typeId, string tabId, int id)
        {
            Id = redPointVo.Key.Replace("@itemId", id.ToString()).Replace("@tabId", tabId)
                .Replace("@typeId", typeId);
            VoId = redPointVo.Key;
            Path = redPointVo.Path.Replace("@itemId", id.ToString()).Replace("@tabId", tabId)
                .Replace("@typeId", typeId);
            IsShow = true;
        }

        public RedPointData(RedPointVo redPointVo, string roleId, int tabId, int posId)
        {
            Id = redPointVo.Key.Replace("@roleId", roleId).Replace("@tabId", tabId.ToString())
                .Replace("@posId", posId.ToString());
            VoId = redPointVo.Key;
            Path = redPointVo.Path.Replace("@roleId", roleId).Replace("@tabId", tabId.ToString())
                .Replace("@posId", posId.ToString());
            IsShow = true;
        }

        public RedPointData(RedPointVo redPointVo, string roleId, int tabId)
        {
            Id = redPointVo.Key.Replace("@roleId", roleId).Replace("@tabId", tabId.ToString());
            VoId = redPointVo.Key;
            Path = redPointVo.Path.Replace("@roleId", roleId).Replace("@tabId", tabId.ToString());
            IsShow = true;
        }

        public string Id { get; set; }
        public string VoId { get; set; }
        public string Path { get; set; }

        /// <summary>
        /// Every constructor creates the entry with IsShow set to true.
        /// </summary>
        public bool IsShow { get; set; }
    }
}
