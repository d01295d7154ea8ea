/*
 * Saves plain objects to local key-value storage and loads them back by reflecting over their
 * public properties. Each int, float, string, bool or Sex property is written under a key made
 * from the caller's key, a dictionary key or list position, and the property name. SaveSingle and
 * LoadSingle handle one object. SaveDic writes each entry and then a "_"-joined list of dictionary
 * keys, which LoadDic splits to rebuild the entries. All storage goes through the Set/Get helpers
 * to LocalData, and the save methods then call PlayerPrefs.Save. Properties of other types are
 * ignored on both save and load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using HotFix_XXGame.globals;
using HotFix_XXGame.models;
using HotFix_XXGame.unitls;
using ILRuntimeMVCS;

using UnityEngine;
using Object = UnityEngine.Object;

namespace HotFix_XXGame
{
    public class PlayerPrefsDataManager
    {
        #region 保存数据（单个对象，对象集合，对象集合的集合）
        // 泛型类方法：保存单个对象（每个对象都有一个key值）
        public static void SaveSingle<T>(string key, T data) where T : class
        {
            // 解析类的每个属性，并根据key值和属性名组合作为保存数据的key值，属性值作为保存数据的值
            foreach (var prop in typeof(T).GetProperties())
            {
                // If data is null, this instance property read throws.
                var value = prop.GetValue(data);
                var propType = prop.PropertyType;
                // Types are matched exactly, so properties such as int? or long fall through every
                // branch and are not saved.
                if (propType == typeof(int))
                {
                    // Example: key "user" and property Level give the stored key user_Level.
                    SetInt(key + "_" + prop.Name, (int)value);
                }
                else if (propType == typeof(float))
                {
                    SetFloat(key + "_" + prop.Name, (float)value);
                }
                else if (propType == typeof(string))
                {
                    // The as cast passes a null string property on as null instead of throwing.
                    SetString(key + "_" + prop.Name, value as string);
                }
                else if (propType == typeof(bool))
                {
                    SetBool(key + "_" + prop.Name, (bool)value);
                }
                else if (propType== typeof(Xiuxian.Zhangmen.Road.Sex))
                {
                    // The Sex enum is stored as an int, and LoadSingle casts it back.
                    SetInt(key + "_" + prop.Name, (int)value);
                }
            }
            UnityEngine.PlayerPrefs.Save(); // 只有当PlayerPrefs.Save被调用的时候，数据才真正被写入到磁盘
        }

        // 泛型类方法：保存对象集合（每个对象都有一个key值）
        public static void SaveDic<T>(string key, Dictionary<int, T> data) where T : class
        {
            // Collects the dictionary keys in enumeration order, so the load side knows which
            // entries to rebuild.
            List<int> dicKeys = new List<int>();
            // The property list is read once and reused for every entry.
            var dicProps = typeof(T).GetProperties();
            foreach (var keyValue in data)
            {
                dicKeys.Add(keyValue.Key);
                foreach (var prop in dicProps)
                {
                    object value = prop.GetValue(keyValue.Value);
                    var propType = prop.PropertyType;

                    if (propType == typeof(int))
                    {
                        // Example: key "chat", entry 7 and property Name give chat_7_Name.
                        SetInt($"{key}_{keyValue.Key}_{prop.Name}", (int)value);
                    }
                    else if (propType == typeof(float))
                    {
                        SetFloat($"{key}_{keyValue.Key}_{prop.Name}", (float)value);
                    }
                    else if (propType == typeof(string))
                    {
                        SetString($"{key}_{keyValue.Key}_{prop.Name}", value as string);
                    }
                    else if (propType == typeof(bool))
                    {
                        SetBool($"{key}_{keyValue.Key}_{prop.Name}", (bool)value);
                    }
                    else if (propType == typeof(Xiuxian.Zhangmen.Road.Sex))
                    {
                        SetInt($"{key}_{keyValue.Key}_{prop.Name}", (int)value);
                    }
                }
            }
            // Keys 3, 7 and 12 give "3_7_12". An empty dictionary gives an empty string, which
            // LoadDic treats as no data. Entries dropped since an earlier save keep their values
            // in storage but are no longer listed, so LoadDic does not read them.
            string strKeys = string.Join("_", dicKeys);
            SetString(key + "_dicKeys", strKeys); // 只保存了value的所有类属性,但是没有保存字典的key,通过这里保存key
            PlayerPrefs.Save();
        }

        // 字典的值是一个List<T>的泛型类方法：保存对象集合（每个对象都有一个key值）
        [Obsolete]
        public static void SaveDicList<T>(string key, Dictionary<int, List<T>> data) where T : class
        {
            // Besides the key list, this records each list's length in the same order; lists of 2
            // and 0 items give "2_0". Only int, float and string properties are written here.
            List<int> dicKeys = new List<int>();
            List<int> dicListCountInts = new List<int>();
            var dicProps = typeof(T).GetProperties();
            foreach (var dicKeyValue in data)
            {
                dicKeys.Add(dicKeyValue.Key);
                dicListCountInts.Add(dicKeyValue.Value.Count);
                for (int i = 0; i < dicKeyValue.Value.Count; i++)
                {
                    foreach (var prop in dicProps)
                    {
                        object value = prop.GetValue(dicKeyValue.Value[i]);
                        var propType = prop.PropertyType;

                        if (propType == typeof(int))
                        {
                            // Example: key "k", entry 4, list position 1 and property Id give
                            // k_4_1_Id.
                            SetInt($"{key}_{dicKeyValue.Key}_{i}_{prop.Name}", (int)value);
                        }
                        else if (propType == typeof(float))
                        {
                            SetFloat($"{key}_{dicKeyValue.Key}_{i}_{prop.Name}", (float)value);
                        }
                        else if (propType == typeof(string))
                        {
                            SetString($"{key}_{dicKeyValue.Key}_{i}_{prop.Name}", value as string);
                        }
                    }
                }
            }
            string strKeys = String.Join("_", dicKeys);
            SetString(key + "_dicKeys", strKeys);
            string strListCounts = String.Join("_", dicListCountInts);
            SetString(key + "_dicListCountString", strListCounts);
            PlayerPrefs.Save();
        }
        #endregion

        #region 加载数据（单个对象，对象集合，对象集合的集合）
        // 泛型类方法：取出单个对象（键值和保存的时候传入相同的键值，对应的T类型也传入相同类型）
        public static T LoadSingle<T>(string key)
        {
            Type type = typeof(T);
            // CreateInstance<T> needs a public parameterless constructor and throws without one.
            T data = Activator.CreateInstance<T>();
            foreach (var prop in type.GetProperties())
            {
                var propType = prop.PropertyType;
                if (propType == typeof(int))
                {
                    // Missing keys read back as 0 or an empty string because of the defaults
                    // passed here, so an object that was never saved comes back filled with
                    // defaults, not null. A handled property with no setter makes SetValue throw.
                    prop.SetValue(data, GetInt($"{key}_{prop.Name}", 0), null);
                }
                else if (propType == typeof(float))
                {
                    prop.SetValue(data, GetFloat($"{key}_{prop.Name}", 0), null);
                }
                else if (propType == typeof(string))
                {
                    prop.SetValue(data, GetString($"{key}_{prop.Name}", ""), null);
                }
                else if (propType == typeof(bool))
                {
                    prop.SetValue(data, GetBool($"{key}_{prop.Name}"), null);
                }
                else if (propType == typeof(Xiuxian.Zhangmen.Road.Sex))
                {
                    // Reads the int saved by SaveSingle and casts it back to Sex.
                    prop.SetValue(data, (Xiuxian.Zhangmen.Road.Sex)GetInt($"{key}_{prop.Name}", 0), null);
                }
            }
            return data;
        }

        // 泛型类方法：取出对象集合
        public static Dictionary<int, T> LoadDic<T>(string key) where T : class
        {
            Dictionary<int, T> res = new Dictionary<int, T>();
  
            string value = GetString(key + "_dicKeys", "");
            // A missing or empty key list returns null rather than an empty dictionary, so callers
            // must check for null.
            if (string.IsNullOrEmpty(value))
            {
                Debug.LogWarning("未加载到本地数据，字典的key集合为空!");
                return null;
            }
            string[] dicKeyStrArray = value.Split('_');
            
            // Select is lazy, so int.Parse runs as the foreach reaches each key and throws at the
            // first piece that is not a number.
            var dicKeyIntArray = dicKeyStrArray.Select(int.Parse);
            var dicProps = typeof(T).GetProperties();

            foreach (var dicKey in dicKeyIntArray)
            {
                T data = Activator.CreateInstance<T>();
                
                foreach (var prop in dicProps)
                {
                    var propType = prop.PropertyType;
                    if (propType == typeof(int))
                    {
                        prop.SetValue(data, GetInt($"{key}_{dicKey}_{prop.Name}", 0), null);
                    }
                    else if (propType == typeof(float))
                    {
                        prop.SetValue(data, GetFloat($"{key}_{dicKey}_{prop.Name}", 0), null);
                    }
                    else if (propType == typeof(string))
                    {
                        prop.SetValue(data, GetString($"{key}_{dicKey}_{prop.Name}", ""), null);
                    }
                    else if (propType == typeof(bool))
                    {
                        prop.SetValue(data, GetBool($"{key}_{dicKey}_{prop.Name}"), null);
                    }
                    else if (propType == typeof(Xiuxian.Zhangmen.Road.Sex))
                    {
                        prop.SetValue(data, GetInt($"{key}_{dicKey}_{prop.Name}", 0), null);
                    }
                }

                // A key listed twice is overwritten instead of making Add throw; both passes read
                // the same stored values.
                if(res.ContainsKey(dicKey))
                {
                    res[dicKey] = data;
                }
                else
                {
                    res.Add(dicKey, data);
                }
            }
            return res;
        }
        #endregion
        #region 辅助方法
        // 保存数据
        public static void SetInt(string key, int value)
        {
            // Each Set and Get helper forwards its key and value unchanged to the matching
            // LocalData method.
            LocalData.SetInt(key, value);
        }
        public static void SetFloat(string key, float value)
        {
            LocalData.SetFloat(key, value);
        }
        public static void SetString(string key, string value)
        {
            LocalData.SetString(key, value);
        }
        public static void SetBool(string key, bool value)
        {
            LocalData.SetBool(key, value);
        }

        // 取出数据
        public static int GetInt(string key, int value = 0)
        {
            return LocalData.GetInt(key, value);
        }
        public static float GetFloat(string key, float value = 0f)
        {
            return LocalData.GetFloat(key, value);
        }
        public static string GetString(string key, string value = "")
        {
            return LocalData.GetString(key, value);
        }
        public static bool GetBool(string key)
        {
            return LocalData.GetBool(key);
        }
        
        /// <summary>
        /// Logs every public property of model with its type name and value. For each generic
        /// enumerable property it also logs each element's properties. Decimal properties of those
        /// elements are rounded in place: to 2 places when the lower-cased name contains price or
        /// amount, otherwise to 4, with halves rounded away from zero, so 1.005 becomes 1.01.
        /// </summary>
        public static void GetClassInfo<T>(T model)
        {
            // GetType uses the runtime type, so a derived object's extra properties are logged
            // too, unlike the typeof(T) used by the save and load methods.
            var props = model.GetType().GetProperties();
            foreach (var prop in props)
            {
                var type = prop.PropertyType.Name;
                Debug.Log($"属性名称：{prop.Name}，类型：{type}，值：{prop.GetValue(model)}");

                var isGenericType = prop.PropertyType.IsGenericType;//是否是泛型类型
                var isIEnumerableType = prop.PropertyType.GetInterface("IEnumerable", false) != null;//是否纯在IEnumerable的接口类型
                if (isGenericType && isIEnumerableType)
                {
                    // The cast to IEnumerable<object> works only for collections of reference
                    // types, through covariance. A List<int> gives null, and its elements are
                    // skipped.
                    var objIList = prop.GetValue(model) as IEnumerable<object>;//泛型IEnumerable<object>是IEnumerable的子测元素
                    if (objIList != null)
                    {
                        foreach (var o in objIList)
                        {
                            var childProps = o.GetType().GetProperties();
                            foreach (var childProp in childProps)
                            {
                                var propName = childProp.Name.ToLower();
                                var propTypeName = childProp.PropertyType.Name;
                                var val = childProp.GetValue(o);

                                if (propTypeName == "Decimal")//小数类型
                                {
                                    var precision = 4;
                                    if (propName.Contains("price") || propName.Contains("amount"))
                                    {
                                        precision = 2;
                                    }
                                    ////小数的四舍五入
                                    childProp.SetValue(o, Math.Round(Convert.ToDecimal(val), precision, MidpointRounding.AwayFromZero));
                                }

                                // val was read before rounding, so a rounded Decimal still logs
                                // its original value.
                                Debug.Log($"子级属性名称：{propName}，类型：{propTypeName}，值：{val}");
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }


    #region 本地数据调用Key和Value类型枚举
    // PlayerPrefs支持的类型有：string、float、int。存储bool类型时须要先转换
    public static class PlayerPrefsKeyToType
    {
        /// <summary>
        /// These are base keys for the methods above; for example, LoadDic&lt;T&gt;(ChatUserData)
        /// reads ChatUserData_dicKeys.
        /// </summary>
        public static readonly string ChatUserData = "ChatUserData";
        public static readonly string ChatVoData = "ChatVoData";
    }
    #endregion
}
