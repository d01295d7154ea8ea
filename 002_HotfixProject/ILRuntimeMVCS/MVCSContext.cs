/*
 * Registers commands, views, models and services into static dictionaries on MVCSBaseData,
 * replacing any entry with the same key. Commands and views are stored as types, while models and
 * services are instantiated and initialised or started at binding time.
 */
using System;
using UnityEngine;
namespace ILRuntimeMVCS
{
    public class MVCSContext : MVCSEvent
    {
        protected void bindingCommand(System.Object s, System.Type typeClass)
        {
            // The unbox throws InvalidCastException unless s holds an int-compatible value.
            int command = (int)s;
            MVCSBaseData.commandDic[command] = typeClass;
        }

        protected void bindingView(string s, System.Type typeClass)
        {
            MVCSBaseData.viewDic[s] = typeClass;
        }

        protected void bindingModel(string s, System.Type typeClass)
        {
            // typeClass needs a parameterless constructor and must implement IModel, or the cast
            // below throws.
            MVCSBaseData.modelDic[s] = Activator.CreateInstance(typeClass);
            ((IModel)MVCSBaseData.modelDic[s]).init();
        }

        protected void bindingService(string s, System.Type typeClass)
        {
            MVCSBaseData.serviceDic[s] = Activator.CreateInstance(typeClass);
            ((IService)MVCSBaseData.serviceDic[s]).Start();
        }

        protected void setUICanvas(GameObject obj)
        {
            MVCSBaseData.UICanvas = obj;

            //提高Nicegui是屏幕适应度
            float nowScale = 0.5625f;
            //获得当前设备真实流分辨率
            float nowDeviceRealScale = (float)Screen.width / Screen.height;
            // Screens narrower than 9:16 (e.g. 1080x2340, ratio about 0.46) keep the NGUI width
            // and stretch the height, while wider screens keep the NGUI height.
            if (nowScale > nowDeviceRealScale)
            {
                MVCSBaseData.screenWidth = MVCSBaseData.nguiWidth;
                MVCSBaseData.screenHeight = MVCSBaseData.nguiWidth / nowDeviceRealScale;
            }
            else
            {
                MVCSBaseData.screenWidth = MVCSBaseData.nguiHeight * nowDeviceRealScale;
                MVCSBaseData.screenHeight = MVCSBaseData.nguiHeight;
            }

            // In each branch, one of the two extras is zero.
            MVCSBaseData.addWidth = MVCSBaseData.screenWidth - MVCSBaseData.nguiWidth;
            MVCSBaseData.addHeight = MVCSBaseData.screenHeight - MVCSBaseData.nguiHeight;
        }
    }
}
