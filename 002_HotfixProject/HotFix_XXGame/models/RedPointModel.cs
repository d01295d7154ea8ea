/*
 * Keeps the current red-point nodes keyed by ID and answers tree questions about them by splitting
 * each node's dot-separated Path into segments. init must run first: it fetches ConfigModel from
 * the model registry and creates the empty CurRedPointDatas that every query reads. Parent, child
 * and sibling lookups all scan these segment arrays, so a node counts as related to a key when
 * that key appears anywhere in its path, not only one level up.
 */
using ILRuntimeMVCS;
using System;
using System.Collections.Generic;
using System.Linq;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;

namespace HotFix_XXGame.models {
    public class RedPointModel : MVCSModel {
        public new static string NAME = "RedPointModel";

        private ConfigModel _configModel;

        /// <summary>
        /// Reads through to ConfigModel on each access, so it needs init to have run.
        /// </summary>
        public Dictionary<string, RedPointVo> RedPointVoDic {
            get => _configModel.RedPointVoDic;
        }

        /// <summary>
        /// 当前红点数据
        /// key为ID
        /// </summary>
        public Dictionary<string, RedPointData> CurRedPointDatas { get; private set; }

        /// <summary>
        /// Starts CurRedPointDatas empty; nodes must be added to it before any query finds them.
        /// </summary>
        public override void init() {
            _configModel = (ConfigModel) getModel(ConfigModel.NAME);
            CurRedPointDatas = new Dictionary<string, RedPointData>();
        }

        private void LoadData() {
            CurRedPointDatas = null;
        }

        private void SaveData() {

        }
        /// <summary>
        /// Returns null for a blank Path, unlike the public overload, which returns an empty array
        /// for an unknown key; callers must handle both.
        /// </summary>
        private String[] GetAllParent(RedPointData redPointData)
        {
            if (string.IsNullOrWhiteSpace(redPointData.Path))
            {
                return null;
            }
            return redPointData.Path.Split('.');
        }

        /// <summary>
        /// 获得某个节点的所有父级路径，最后本身不算
        /// </summary>
        public String[] GetAllParent(string key) {
            // Unknown keys give an empty array instead of throwing. For Path "a.b.c" the result is
            // ["a","b","c"].
            if (!CurRedPointDatas.ContainsKey(key)) {
                return Array.Empty<String>();
            }

            var data = CurRedPointDatas[key];
            return GetAllParent(data);
        }
        /// <summary>
        /// 获得某个节点的所有子节点key
        /// </summary>
        public List<String> GetAllChildren(string key)
        {
            // Matches descendants at any depth. For key "b", entries with Path "a.b" and "a.b.c"
            // both match. The ?. lets entries with a blank Path, which give null, fall through as
            // non-matches.
            var items = new List<String>();
            foreach (var data in CurRedPointDatas)
            {
                if (GetAllParent(data.Value)?.Contains(key) == true)
                {
                    items.Add(data.Key);
                }
            }

            return items;
        }

        /// <summary>
        /// 此节点的父节点，是否有其他儿子 就是我的兄弟集合数量 = myBros.count - 1 > 0
        /// </summary>
        public bool IsHasOtherBrother(string key)
        {
            // Only blank keys are rejected here; a non-blank key must already be in
            // CurRedPointDatas, or the indexer below throws.
            if (string.IsNullOrWhiteSpace(key))
            {
                DebugTest.Error("红点判断兄弟节点错误,"+key);
                return false;
            }
            var path = CurRedPointDatas[key].Path.Split('.');
            if (path.Length < 2)
            {
                return false;
            }

            // Takes the second-to-last segment. For Path "a.b.c" this is "b", and the method
            // returns true if any other entry's path contains "b", at any depth.
            var parent = path[path.Length-2]; 
            foreach (var data in CurRedPointDatas)
            {
                if (data.Key != key)
                {
                    if (data.Value.Path.Split('.').Contains(parent))
                    {
                        return true;
                    }
                }

            }

            return false;
        }

        /// <summary>
        /// 此节点的某个父级，是否有其他儿子
        /// </summary>
        /// <param name="key"></param>
        /// <param name="rank">父级第几级</param>
        /// <returns></returns>
        public bool IsHasOtherNode(string key,int rank)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                DebugTest.Error("红点此节点的某个父级是否含有其他节点错误,"+key);
                return false;
            }
            var path = CurRedPointDatas[key].Path.Split('.');
            
            // rank is a zero-based index into the path segments, so for "a.b.c" rank 0 is "a".
            // rank must be below the segment count.
            var parent = path[rank];

            foreach (var data in CurRedPointDatas)
            {
                if (data.Key != key)
                {
                    if (data.Value.Path.Split('.').Contains(parent))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 获取某个父级节点的ID
        /// </summary>
        /// <param name="key"></param>
        /// <param name="rank">排名</param>
        /// <returns></returns>
        public String GetParentByRank(string key, int rank) {
            if (!CurRedPointDatas.ContainsKey(key)) {
                return string.Empty;
            }

            var data = CurRedPointDatas[key];
            // Same zero-based indexing as IsHasOtherNode. rank must fall within the segments.
            return GetAllParent(data)[rank];
        }

    }
}
