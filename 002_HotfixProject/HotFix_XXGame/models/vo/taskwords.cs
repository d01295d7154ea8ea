/*
 * Plain row that holds an id, a mapid and a words string.
 */
using UnityEngine;
using HotFix_XXGame.globals;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 任务聊天内容表
    /// </summary>
    public class TaskWords
    {
        public int id;
        public int mapid;
        public string words;
    }
}
