using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// The XDataAdapter converters; Json maps a JSON object's top-level fields to an XTable.
/// </summary>
public static class XDataExchange
{
    public static readonly XDataAdapter Json = new JsonAdapter();

    class JsonAdapter : XDataAdapter
    {
        public string GetString(XTable table)
        {
            var json = new JObject();
            foreach (string key in table.Keys)
                json[key] = table[key] == null ? JValue.CreateNull() : JToken.FromObject(table[key]);
            return json.ToString(Formatting.None);
        }

        /// <summary>
        /// Null when the text is not a JSON object. Scalars are kept as their values, nested
        /// objects and arrays as JSON text.
        /// </summary>
        public XTable GetTable(string str)
        {
            JObject json;
            try { json = JObject.Parse(str); }
            catch (JsonException) { return null; }
            var table = new XTable();
            foreach (KeyValuePair<string, JToken> field in json)
            {
                var value = field.Value as JValue;
                table[field.Key] = value != null ? value.Value : field.Value.ToString(Formatting.None);
            }
            return table;
        }
    }
}
