// Message contracts of the Upgrade55 (WSTaldalix) service, written from the calls that
// Upgrade55SoapClient and TaldalixLicenses make; the generated file that held them is not part
// of the sources. Response bodies hold only the results that callers read.
namespace WSTaldalix {

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class HelloWorldRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="HelloWorld", Namespace="http://taldalix.vendor.example/", Order=0)] public HelloWorldRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class HelloWorldRequestBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class HelloWorldResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="HelloWorldResponse", Namespace="http://taldalix.vendor.example/", Order=0)] public HelloWorldResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class HelloWorldResponseBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsValidUCRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsValidUC", Namespace="http://taldalix.vendor.example/", Order=0)] public IsValidUCRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class IsValidUCRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string cSerialNo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string cServer;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class IsValidUCResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsValidUCResponse", Namespace="http://taldalix.vendor.example/", Order=0)] public IsValidUCResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class IsValidUCResponseBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAuthorisationCodeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAuthorisationCode", Namespace="http://taldalix.vendor.example/", Order=0)] public GetAuthorisationCodeRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetAuthorisationCodeRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string cSerialNo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public ArrayOfString cParams;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)] public string cServer;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAuthorisationCodeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAuthorisationCodeResponse", Namespace="http://taldalix.vendor.example/", Order=0)] public GetAuthorisationCodeResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetAuthorisationCodeResponseBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUpgradeFilesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUpgradeFiles", Namespace="http://taldalix.vendor.example/", Order=0)] public GetUpgradeFilesRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetUpgradeFilesRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public ArrayOfString cParams;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string cServer;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUpgradeFilesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUpgradeFilesResponse", Namespace="http://taldalix.vendor.example/", Order=0)] public GetUpgradeFilesResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetUpgradeFilesResponseBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ConfirmActionRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmAction", Namespace="http://taldalix.vendor.example/", Order=0)] public ConfirmActionRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class ConfirmActionRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string cSerialNo;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)] public int nLogId;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)] public string cStatus;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)] public string cServer;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)] public string cNewBuild;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ConfirmActionResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmActionResponse", Namespace="http://taldalix.vendor.example/", Order=0)] public ConfirmActionResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class ConfirmActionResponseBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getHostStatusRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getHostStatus", Namespace="http://taldalix.vendor.example/", Order=0)] public getHostStatusRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class getHostStatusRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string cUserId;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string cServer;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getHostStatusResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getHostStatusResponse", Namespace="http://taldalix.vendor.example/", Order=0)] public getHostStatusResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class getHostStatusResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string getHostStatusResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetLicenceCountRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLicenceCount", Namespace="http://taldalix.vendor.example/", Order=0)] public GetLicenceCountRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetLicenceCountRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string SerialNo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string Program;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)] public string Licence;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)] public string cServer;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetLicenceCountResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLicenceCountResponse", Namespace="http://taldalix.vendor.example/", Order=0)] public GetLicenceCountResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetLicenceCountResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)] public int GetLicenceCountResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetLicencesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLicences", Namespace="http://taldalix.vendor.example/", Order=0)] public GetLicencesRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetLicencesRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string SerialNo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string Program;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)] public string cServer;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetLicencesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLicencesResponse", Namespace="http://taldalix.vendor.example/", Order=0)] public GetLicencesResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetLicencesResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string GetLicencesResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDMSCloudRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDMSCloud", Namespace="http://taldalix.vendor.example/", Order=0)] public GetDMSCloudRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetDMSCloudRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string ENC;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string cServer;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)] public string DocumentNo;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)] public string DocumentSize;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)] public string DocumentLinked;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)] public string Program;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDMSCloudResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDMSCloudResponse", Namespace="http://taldalix.vendor.example/", Order=0)] public GetDMSCloudResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetDMSCloudResponseBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDMSLicenceRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDMSLicence", Namespace="http://taldalix.vendor.example/", Order=0)] public GetDMSLicenceRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetDMSLicenceRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string ENC;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string cServer;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)] public string Program;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetDMSLicenceResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDMSLicenceResponse", Namespace="http://taldalix.vendor.example/", Order=0)] public GetDMSLicenceResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetDMSLicenceResponseBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGranulesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetGranules", Namespace="http://taldalix.vendor.example/", Order=0)] public GetGranulesRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetGranulesRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string ENC;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string cServer;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGranulesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetGranulesResponse", Namespace="http://taldalix.vendor.example/", Order=0)] public GetGranulesResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetGranulesResponseBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGranulesOrderRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetGranulesOrder", Namespace="http://taldalix.vendor.example/", Order=0)] public GetGranulesOrderRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetGranulesOrderRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string ENC;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string cServer;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGranulesOrderResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetGranulesOrderResponse", Namespace="http://taldalix.vendor.example/", Order=0)] public GetGranulesOrderResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetGranulesOrderResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)] public bool GetGranulesOrderResult;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string cError;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)] public string LicenceType;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGranulesListRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetGranulesList", Namespace="http://taldalix.vendor.example/", Order=0)] public GetGranulesListRequestBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetGranulesListRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)] public string ENC;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)] public string cServer;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGranulesListResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetGranulesListResponse", Namespace="http://taldalix.vendor.example/", Order=0)] public GetGranulesListResponseBody Body;
    }
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://taldalix.vendor.example/")]
    public partial class GetGranulesListResponseBody {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://taldalix.vendor.example/", ItemName="string")]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }
}
