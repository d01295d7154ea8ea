using SimpleJson;
using UnityEngine;
using DG.Tweening;
using ProtoBuf;
using HotFix_XXGame.globals;
using HotFix_XXGame.GenerateProtoc;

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
