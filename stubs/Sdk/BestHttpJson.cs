// Stand-in for BestHTTP's JSON decoder (BestHTTP.JSON.Json): it hands the text on to System.Text.Json and gives BestHTTP's shapes: objects as Dictionary<string, object>, arrays as List<object>, numbers as double, strings, bools and null.
using System.Collections.Generic;
using System.Text.Json;

namespace BestHTTP.JSON
{
    public class Json
    {
        /// <summary>The value that the JSON text holds; null where the text is null or no valid JSON.</summary>
        public static object Decode(string json)
        {
            if (json == null)
            {
                return null;
            }
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                {
                    return ToValue(doc.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static object ToValue(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> table = new Dictionary<string, object>();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        table[property.Name] = ToValue(property.Value);
                    }
                    return table;
                case JsonValueKind.Array:
                    List<object> array = new List<object>();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        array.Add(ToValue(item));
                    }
                    return array;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    return element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
