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
        public bool IsString { get { return type == JsonType.String; } }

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
        public static implicit operator JsonData(int data) { return new JsonData(data); }
        public static implicit operator JsonData(string data) { return new JsonData(data); }
        /// <summary>
        /// Any number converts here: a long or double goes through Convert.ToInt32, so a double is
        /// rounded to the nearest int with ties to even, and a value outside the int range throws
        /// OverflowException. LitJson's cast accepts only a value held as an int.
        /// </summary>
        public static explicit operator int(JsonData data) { return Convert.ToInt32(data.Number(), CultureInfo.InvariantCulture); }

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

        // a value never set writes nothing, as LitJson's writer does
        public string ToJson()
        {
            return type == JsonType.None ? "" : ToToken().ToString(Formatting.None);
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
