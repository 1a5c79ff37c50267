using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using LanreVex.SelsaVia.Interfaces;
using PaNewsReference;

namespace LanreVex.SelsaVia
{
    /// <summary>
    /// Asks the news service (WSNovosti) at apiUrl. Its lists come as a DataSet: the schema, then
    /// the diffgram whose table rows hold one element per column, read here by PaNews's names.
    /// </summary>
    public class PaNewsClient : IPaNewsClient
    {
        public async Task<List<PaNews>> GetNewsList(string cSerialNo, int nCount, string cServer, string apiUrl)
        {
            return ToNews(await new ServiceSoapClient(ServiceSoapClient.EndpointConfiguration.ServiceSoap, apiUrl).getNewsListAsync(cSerialNo, nCount));
        }

        /// <summary>
        /// The service has no list of its own for host upgrade news: they are read from its news list.
        /// </summary>
        public Task<List<PaNews>> GetHostUpradeNewsList(string cSerialNo, int nCount, string cServer, string apiUrl)
        {
            return GetNewsList(cSerialNo, nCount, cServer, apiUrl);
        }

        public static List<PaNews> ToNews(ArrayOfXElement result)
        {
            return result.Nodes.Last().Elements().Elements().Select(row =>
            {
                string Value(string name) => row.Elements().FirstOrDefault(e => string.Equals(e.Name.LocalName, name, StringComparison.OrdinalIgnoreCase))?.Value;
                return new PaNews
                {
                    Id = Value("Id"),
                    OnTopId = Value("OnTopId"),
                    Description = Value("Description"),
                    Title = Value("Title"),
                    URL = Value("URL"),
                    Message = Value("Message"),
                    Category = Value("Category"),
                    IsColored = int.TryParse(Value("IsColored"), out var colored) ? colored : 0,
                    Date = DateTime.TryParse(Value("Date"), CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : default
                };
            }).ToList();
        }
    }
}
