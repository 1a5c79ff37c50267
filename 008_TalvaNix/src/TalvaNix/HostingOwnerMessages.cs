// Message contracts of three OBVOVOHosting operations that the client passes through but whose
// generated classes are not part of the sources; nothing here sets or reads their members.
namespace TalvaNix {

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListTemplateDBPAW", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListTemplateDBPAWRequest { }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListTemplateDBPAWResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListTemplateDBPAWResponse { }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserLicenceForOwner", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateUserLicenceForOwnerRequest { }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserLicenceForOwnerResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateUserLicenceForOwnerResponse { }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserLicenceInHermesForOwner", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateUserLicenceInHermesForOwnerRequest { }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserLicenceInHermesForOwnerResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateUserLicenceInHermesForOwnerResponse { }
}
