/*
 * Reads the public field and property values of a model by reflection into a dictionary keyed by
 * member name.
 */
using System.Collections.Generic;
using System.Reflection;

namespace HotFix_XXGame.unitls
{
    public class ForeachClass
    {
        /// <param name="model">传入类</param>
        /// <typeparam name="T">类的类型</typeparam>
        /// <returns>里面所有的值</returns>
        public static Dictionary<object, object> ForeachClassProperties<T>(T model)
        {
            Dictionary<object, object> dic=new Dictionary<object, object>();
            //创建实体类的类型Type
            System.Type t = typeof(T);
            //获得所有字段
            FieldInfo[] fi = t.GetFields();
            //获得所有属性
            PropertyInfo[] pi = t.GetProperties();

            // Fields are collected only inside this branch, so a type whose BaseType is null
            // contributes no fields. Base-type properties are written after the fields.
            if (t.BaseType != null)
            {
                PropertyInfo[] pt = t.BaseType.GetProperties();
                foreach (var field in fi)
                {
                    string name= field.Name;
                    object value = field.GetValue(model);
                    dic[name] = value;
                }
                foreach (var property in pt)
                {
                    string name= property.Name;
                    object value = property.GetValue(model);
                    dic[name] = value;
                }
            }

            // The type's own properties are written last, so a name already present from a field
            // or a base property gets this value in place of the earlier entry.
            foreach (var property in pi)
            {
                string name= property.Name;
                object value = property.GetValue(model);
                dic[name] = value;
            }
           
            return dic;
        }
    }
}
