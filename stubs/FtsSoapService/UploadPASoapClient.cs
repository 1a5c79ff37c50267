// Stand-in for the FtsSoapService service reference (the client of the UploadPA SOAP service's
// full-text search), which no part ships: only the two operations FtsController calls, over
// System.ServiceModel; the address comes from the settings (AppSettings.FtsUrl).
using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace FtsSoapService
{
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "FtsSoapService.UploadPASoap")]
    public interface UploadPASoap
    {
        [OperationContract(Action = "http://tempuri.org/GetFTS")]
        Task<string> GetFTSAsync(string encData);

        [OperationContract(Action = "http://tempuri.org/SearchFTS")]
        Task<string> SearchFTSAsync(string encData, string content, string fileSearchPattern, string filter);
    }

    public class UploadPASoapClient : ClientBase<UploadPASoap>, UploadPASoap
    {
        public UploadPASoapClient(string remoteAddress)
            : base(new BasicHttpBinding(new Uri(remoteAddress).Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None) { MaxReceivedMessageSize = int.MaxValue },
                  new EndpointAddress(remoteAddress))
        {
        }

        public Task<string> GetFTSAsync(string encData) => Channel.GetFTSAsync(encData);

        public Task<string> SearchFTSAsync(string encData, string content, string fileSearchPattern, string filter) =>
            Channel.SearchFTSAsync(encData, content, fileSearchPattern, filter);
    }
}
