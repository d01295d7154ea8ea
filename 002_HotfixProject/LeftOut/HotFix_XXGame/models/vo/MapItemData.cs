/*
 * Holds one custom map item's name, map, local position, type, id, status and display flags, with
 * defaults of type -1, id 10000 and shown.
 */
using System;
using HotFix_XXGame.models;
using UnityEngine;

namespace HotFix_XXGame.models.vo
{
    /// <summary>
    /// 自定义的地图数据结构vo
    /// </summary>
    public class MapItemData
    {
        public string itemName = String.Empty;
        public Vector2 localPosition;
        public int mapId;
        public int type = -1;
        public int id = 10000;
        public int status = 0;
        public bool isCreateLater = false;//是否是隐藏在迷雾中延时创建，为了处理传送状态
        public bool isShow = true;
        public string extraInfo = "";
    }
}
