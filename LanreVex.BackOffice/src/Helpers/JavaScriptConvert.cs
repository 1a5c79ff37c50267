using System.IO;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace LanreVex.BackOffice.Helpers
{
    public static class JavaScriptConvert
    {
        public static IHtmlString SerializeObject(object value)
        {
            using (var writer = new StringWriter())
            {
                using (var jsonWriter = new JsonTextWriter(writer))
                {
                    var serializer = new JsonSerializer();
                    serializer.ContractResolver = new CamelCasePropertyNamesContractResolver();
                    serializer.Formatting = Formatting.None;
                    serializer.StringEscapeHandling = StringEscapeHandling.EscapeHtml;
                    serializer.Serialize(jsonWriter, value);
                    return new HtmlString(writer.ToString());
                }
            }
        }
    }
}
