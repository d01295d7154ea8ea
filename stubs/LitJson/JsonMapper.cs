// Stands for LitJson's JsonMapper: turns objects into JSON text and back. Hands on to Newtonsoft.Json
// (public fields and properties, as LitJson maps them). Only the members the project calls.
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
    public class JsonMapper
    {
        /// <summary>
        /// A reference that loops back to an object still being written is left out here. LitJson's
        /// mapper instead throws a JsonException once nesting passes its depth limit.
        /// </summary>
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            Converters = { new JsonDataConverter() },
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        };

        public static string ToJson(object obj)
        {
            if (obj is JsonData data) return data.ToJson();
            return JsonConvert.SerializeObject(obj, Formatting.None, settings);
        }

        public static JsonData ToObject(string json)
        {
            JToken token = JToken.Parse(json);
            return JsonData.FromToken(token);
        }

        public static T ToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }

        private class JsonDataConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return objectType == typeof(JsonData);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                return JsonData.FromToken(JToken.Load(reader));
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                ((JsonData)value).ToToken().WriteTo(writer);
            }
        }
    }
}
