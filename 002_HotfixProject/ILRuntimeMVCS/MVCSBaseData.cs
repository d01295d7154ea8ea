/*
 * Keeps framework-wide state in static fields, so every command and view in the process shares the
 * same dictionaries, UI root and screen sizes. MVCSCommand reads UICanvas and resolves models and
 * services by name here. Nothing in this class fills the dictionaries, so registration must happen
 * before those lookups or they return null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ILRuntimeMVCS
{
    /// <summary>
    /// MVCS框架的公共数据：绑定的命令、界面、模型、服务，UI根节点，屏幕适配尺寸
    /// </summary>
    public class MVCSBaseData
    {
        // 事件类型 -> 命令类
        public static Dictionary<int, Type> commandDic = new Dictionary<int, Type>();
        // 界面名 -> 界面类
        public static Dictionary<string, Type> viewDic = new Dictionary<string, Type>();
        // 模型名 -> 模型实例
        public static Dictionary<string, object> modelDic = new Dictionary<string, object>();
        // 服务名 -> 服务实例
        public static Dictionary<string, object> serviceDic = new Dictionary<string, object>();
        // 界面文字
        public static Dictionary<string, string> uiTextDic = new Dictionary<string, string>();

        // UI根目录
        public static GameObject UICanvas;

        // NGUI设计尺寸（竖屏 9:16）
        public static float nguiWidth = 720;
        public static float nguiHeight = 1280;
        // 适配后的屏幕尺寸
        public static float screenWidth = 720;
        public static float screenHeight = 1280;
        // 适配后比设计尺寸多出的宽高
        public static float addWidth;
        public static float addHeight;
    }
}
