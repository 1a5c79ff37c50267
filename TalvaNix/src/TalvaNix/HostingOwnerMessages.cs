// Message contracts of three OBVOVOHosting operations that the client passes through but whose
// generated classes are not part of the sources. ListTemplateDBPAW's members follow ListTemplateDB's
// (the site user's name and password, the result as <operation>Result) and the localization its caller
// passes, the result in the XmlSerializer form (with Nodes) that this operation's format reads;
// the others are set and read by nothing.
namespace TalvaNix {

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListTemplateDBPAW", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListTemplateDBPAWRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string UserSiteUsername;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string UserSitePassword;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string localization;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListTemplateDBPAWResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListTemplateDBPAWResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public PaNewsReference.ArrayOfXElement ListTemplateDBPAWResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserLicenceForOwner", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateUserLicenceForOwnerRequest { }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserLicenceForOwnerResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateUserLicenceForOwnerResponse { }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserLicenceInHermesForOwner", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateUserLicenceInHermesForOwnerRequest { }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserLicenceInHermesForOwnerResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateUserLicenceInHermesForOwnerResponse { }
}
