// Stands in for the fastJSON library: hands on to System.Text.Json, fields included.
using System.Text.Json;

namespace fastJSON
{
    public static class JSON
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJSON(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T ToObject<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}
