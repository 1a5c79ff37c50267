/*
 * Defines the request, result and error types for fiscal certificate lookups. The request names an
 * upload root path, a domain and a country code, and the result gives the certificate's expiry and
 * serial number. BaseResponseWithErrorSupport carries its own error flag and message.
 */
using System;
using System.Runtime.Serialization;

namespace LanreVex.Contracts.DataContracts
{
    [DataContract]
    public class GetFicscalCertificateInfoRequest
    {
        [DataMember]
        public string RootFileUploadDirectoryPath { get; set; }

        [DataMember]
        public string DomainName { get; set; }

        [DataMember]
        public string CountryCode { get; set; }
    }

    [DataContract]
    public class FiscalCertificateInfo
    {
        [DataMember]
        public DateTime Expiry { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }
    }

    [DataContract]
    public class BaseResponseWithErrorSupport
    {
        [DataMember]
        public bool HasErrors { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
