/*
 * Builds a new T through its parameterless constructor and assigns each public property value read
 * from obj. Properties whose get or set throws are skipped silently, and fields are not copied.
 */
using System;

namespace HotFix_XXGame.unitls
{
    public class DeepCopyClass
    {
        public static T DeepCopy<T>(T obj)
        {
            Object o = Activator.CreateInstance(typeof(T));
            foreach (var item in typeof(T).GetProperties())
            {
                try
                {
                    item.SetValue(o, item.GetValue(obj, null), null);
                }
                catch
                {
                    continue;
                }
            }
            return (T) o;
        }
    }
}
