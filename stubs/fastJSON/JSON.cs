// Stand-in for fastJSON (JSON serializer): JSONParameters and JSON.ToJSON/ToObject<T>, handing the work on to
// Newtonsoft.Json. A DataSet is written as one property per table holding an array of row objects.
using Newtonsoft.Json;

namespace fastJSON
{
    public sealed class JSONParameters
    {
        /// <summary>
        /// true: characters outside ASCII are written as \uXXXX escapes; false: as they are.
        /// </summary>
        public bool UseEscapedUnicode = true;

        internal JsonSerializerSettings Settings()
        {
            var settings = new JsonSerializerSettings();
            settings.StringEscapeHandling = UseEscapedUnicode ? StringEscapeHandling.EscapeNonAscii : StringEscapeHandling.Default;
            return settings;
        }
    }

    public static class JSON
    {
        public static string ToJSON(object obj, JSONParameters param)
        {
            return JsonConvert.SerializeObject(obj, (param ?? new JSONParameters()).Settings());
        }

        public static T ToObject<T>(string json, JSONParameters param)
        {
            return JsonConvert.DeserializeObject<T>(json, (param ?? new JSONParameters()).Settings());
        }
    }
}
