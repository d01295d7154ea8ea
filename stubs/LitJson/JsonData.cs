// Stands for LitJson's JsonData: a JSON value (object, array, string, number, bool) that the code
// builds and reads by key and index. Only the members the project calls; parsing and writing hand on to Newtonsoft.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
    public enum JsonType
    {
        None,
        Object,
        Array,
        String,
        Int,
        Long,
        Double,
        Boolean
    }

    public class JsonData : IEnumerable
    {
        private JsonType type;
        private object value;
        private Dictionary<string, JsonData> objectValues;
        private List<string> keyOrder;
        private List<JsonData> arrayValues;

        public JsonData() { }
        public JsonData(bool b) { type = JsonType.Boolean; value = b; }
        public JsonData(double d) { type = JsonType.Double; value = d; }
        public JsonData(int i) { type = JsonType.Int; value = i; }
        public JsonData(long l) { type = JsonType.Long; value = l; }
        public JsonData(string s) { type = JsonType.String; value = s; }

        public JsonData(object obj)
        {
            if (obj == null) return;
            JsonData data = obj as JsonData ?? FromToken(JToken.FromObject(obj));
            type = data.type;
            value = data.value;
            objectValues = data.objectValues;
            keyOrder = data.keyOrder;
            arrayValues = data.arrayValues;
        }

        public bool IsArray { get { return type == JsonType.Array; } }
        public bool IsObject { get { return type == JsonType.Object; } }
        public bool IsString { get { return type == JsonType.String; } }
        public bool IsInt { get { return type == JsonType.Int; } }
        public bool IsLong { get { return type == JsonType.Long; } }
        public bool IsDouble { get { return type == JsonType.Double; } }
        public bool IsBoolean { get { return type == JsonType.Boolean; } }

        public JsonType GetJsonType() { return type; }

        public void SetJsonType(JsonType t)
        {
            if (type == t) return;
            type = t;
            value = null;
            objectValues = null;
            keyOrder = null;
            arrayValues = null;
            if (t == JsonType.Object) EnsureObject();
            if (t == JsonType.Array) EnsureArray();
        }

        public int Count
        {
            get
            {
                if (type == JsonType.Array) return arrayValues.Count;
                if (type == JsonType.Object) return keyOrder.Count;
                throw new InvalidOperationException("Instance of JsonData is not a collection");
            }
        }

        public ICollection<string> Keys
        {
            get { EnsureObject(); return keyOrder; }
        }

        public bool ContainsKey(string key)
        {
            EnsureObject();
            return objectValues.ContainsKey(key);
        }

        public JsonData this[string key]
        {
            get { EnsureObject(); return objectValues[key]; }
            set
            {
                EnsureObject();
                if (!objectValues.ContainsKey(key)) keyOrder.Add(key);
                objectValues[key] = value;
            }
        }

        public JsonData this[int index]
        {
            get
            {
                if (type == JsonType.Object) return objectValues[keyOrder[index]];
                EnsureArray();
                return arrayValues[index];
            }
            set
            {
                if (type == JsonType.Object) { objectValues[keyOrder[index]] = value; return; }
                EnsureArray();
                arrayValues[index] = value;
            }
        }

        public int Add(object item)
        {
            EnsureArray();
            arrayValues.Add(item as JsonData ?? new JsonData(item));
            return arrayValues.Count - 1;
        }

        public bool Remove(object item)
        {
            if (type == JsonType.Object && item is string key)
            {
                keyOrder.Remove(key);
                return objectValues.Remove(key);
            }
            EnsureArray();
            return arrayValues.Remove(item as JsonData);
        }

        public void Clear()
        {
            if (type == JsonType.Object) { objectValues.Clear(); keyOrder.Clear(); }
            else if (type == JsonType.Array) arrayValues.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            if (type == JsonType.Object)
            {
                List<KeyValuePair<string, JsonData>> pairs = new List<KeyValuePair<string, JsonData>>();
                foreach (string key in keyOrder) pairs.Add(new KeyValuePair<string, JsonData>(key, objectValues[key]));
                return pairs.GetEnumerator();
            }
            EnsureArray();
            return arrayValues.GetEnumerator();
        }

        private void EnsureObject()
        {
            if (type == JsonType.None) type = JsonType.Object;
            if (type != JsonType.Object) throw new InvalidOperationException("Instance of JsonData is not a dictionary");
            if (objectValues == null)
            {
                objectValues = new Dictionary<string, JsonData>();
                keyOrder = new List<string>();
            }
        }

        private void EnsureArray()
        {
            if (type == JsonType.None) type = JsonType.Array;
            if (type != JsonType.Array) throw new InvalidOperationException("Instance of JsonData is not a list");
            if (arrayValues == null) arrayValues = new List<JsonData>();
        }

        public static implicit operator JsonData(bool data) { return new JsonData(data); }
        public static implicit operator JsonData(double data) { return new JsonData(data); }
        public static implicit operator JsonData(int data) { return new JsonData(data); }
        public static implicit operator JsonData(long data) { return new JsonData(data); }
        public static implicit operator JsonData(string data) { return new JsonData(data); }

        public static explicit operator bool(JsonData data)
        {
            if (data.type != JsonType.Boolean) throw new InvalidCastException("Instance of JsonData doesn't hold a boolean");
            return (bool)data.value;
        }

        public static explicit operator double(JsonData data) { return Convert.ToDouble(data.Number(), CultureInfo.InvariantCulture); }
        public static explicit operator int(JsonData data) { return Convert.ToInt32(data.Number(), CultureInfo.InvariantCulture); }
        public static explicit operator long(JsonData data) { return Convert.ToInt64(data.Number(), CultureInfo.InvariantCulture); }

        public static explicit operator string(JsonData data)
        {
            if (data == null) return null;
            if (data.type != JsonType.String) throw new InvalidCastException("Instance of JsonData doesn't hold a string");
            return (string)data.value;
        }

        private object Number()
        {
            if (type != JsonType.Int && type != JsonType.Long && type != JsonType.Double)
                throw new InvalidCastException("Instance of JsonData doesn't hold a number");
            return value;
        }

        public string ToJson()
        {
            return ToToken().ToString(Formatting.None);
        }

        public override string ToString()
        {
            switch (type)
            {
                case JsonType.Object: return "JsonData object";
                case JsonType.Array: return "JsonData array";
                case JsonType.None: return "Uninitialized JsonData";
                case JsonType.Boolean: return (bool)value ? "True" : "False";
                case JsonType.Double: return ((double)value).ToString(CultureInfo.InvariantCulture);
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        internal JToken ToToken()
        {
            switch (type)
            {
                case JsonType.Object:
                    JObject obj = new JObject();
                    foreach (string key in keyOrder) obj[key] = objectValues[key] == null ? JValue.CreateNull() : objectValues[key].ToToken();
                    return obj;
                case JsonType.Array:
                    JArray arr = new JArray();
                    foreach (JsonData item in arrayValues) arr.Add(item == null ? JValue.CreateNull() : item.ToToken());
                    return arr;
                case JsonType.None:
                    return JValue.CreateNull();
                default:
                    return new JValue(value);
            }
        }

        internal static JsonData FromToken(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    JsonData obj = new JsonData();
                    obj.EnsureObject();
                    foreach (JProperty p in ((JObject)token).Properties()) obj[p.Name] = FromToken(p.Value);
                    return obj;
                case JTokenType.Array:
                    JsonData arr = new JsonData();
                    arr.EnsureArray();
                    foreach (JToken t in (JArray)token) arr.arrayValues.Add(FromToken(t));
                    return arr;
                case JTokenType.Integer:
                    long l = token.Value<long>();
                    if (l >= int.MinValue && l <= int.MaxValue) return new JsonData((int)l);
                    return new JsonData(l);
                case JTokenType.Float:
                    return new JsonData(token.Value<double>());
                case JTokenType.Boolean:
                    return new JsonData(token.Value<bool>());
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return new JsonData(token.ToString());
            }
        }
    }
}
