// The project's JSON helper, over LitJson.
using LitJson;

namespace Json
{
    public static class JSONHelper
    {
        static JSONHelper()
        {
            // LitJson reads numbers past int as long and has no long -> ulong importer
            JsonMapper.RegisterImporter<long, ulong>(v => (ulong)v);
        }

        public static string Serialize<T>(T obj)
        {
            return JsonMapper.ToJson(obj);
        }

        public static T Deserialize<T>(string json)
        {
            return JsonMapper.ToObject<T>(json);
        }
    }
}
