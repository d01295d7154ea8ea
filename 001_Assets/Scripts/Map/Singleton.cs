/*
 * Gives each type T one shared instance, created on the first read of Instance through Activator,
 * which may call a private constructor.
 */
using System;

namespace Map
{
    /// <summary>
    /// 单例：第一次取用时创建（可为私有构造）
    /// </summary>
    public class Singleton<T> where T : class
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = (T)Activator.CreateInstance(typeof(T), true);
                }
                return instance;
            }
        }
    }
}
