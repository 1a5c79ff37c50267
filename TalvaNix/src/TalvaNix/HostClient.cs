namespace TalvaNix {
    using System.Runtime.Serialization;
    using System;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ArrayOfXElement", Namespace="http://schemas.datacontract.org/2004/07/System.Xml.Linq")]
    [System.SerializableAttribute()]
    public partial class ArrayOfXElement : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Xml.Linq.XElement[] XElementField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, IsRequired=true)]
        public System.Xml.Linq.XElement?[]? XElement {
            get {
                return this.XElementField;
            }
            set {
                this.XElementField = value;
            }
        }
    }
}


#pragma warning disable 1591

namespace TalvaNix {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="StartRestoreDatabase", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class StartRestoreDatabaseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string? cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string? UserSiteUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string? UserSitePassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string? UserCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string? pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string? WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string? WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public int nHostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public int iUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string? sCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string? sDatabase;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public string? sTemplate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public int iMailOption;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public string? sTemplateDB;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
        public string? sTemplateOwner;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=15)]
        public string? sDBNameOld;
        
        public StartRestoreDatabaseRequest() {
        }
        
        public StartRestoreDatabaseRequest(string? cSerialNo, string? UserSiteUsername, string? UserSitePassword, string? UserCompanyName, string? pantheon_uid, string? WSUsername, string? WSPassword, int nHostServerID, int iUserId, string? sCompanyName, string? sDatabase, string? sTemplate, int iMailOption, string? sTemplateDB, string? sTemplateOwner, string? sDBNameOld) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.nHostServerID = nHostServerID;
            this.iUserId = iUserId;
            this.sCompanyName = sCompanyName;
            this.sDatabase = sDatabase;
            this.sTemplate = sTemplate;
            this.iMailOption = iMailOption;
            this.sTemplateDB = sTemplateDB;
            this.sTemplateOwner = sTemplateOwner;
            this.sDBNameOld = sDBNameOld;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="StartRestoreDatabaseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class StartRestoreDatabaseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string? StartRestoreDatabaseResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string? exc;
        
        public StartRestoreDatabaseResponse() {
        }
        
        public StartRestoreDatabaseResponse(string? StartRestoreDatabaseResult, string? exc) {
            this.StartRestoreDatabaseResult = StartRestoreDatabaseResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RestoreDatabase", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RestoreDatabaseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string? cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string? UserSiteUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string? UserSitePassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string? UserCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string? pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string? WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string? WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public int nHostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public int iUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string? UID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string? sDatabase;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public string? sTemplateDB;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string? sCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public string? acUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
        public string? acPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=15)]
        public string? cName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=16)]
        public string? cSurname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=17)]
        public string? email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=18)]
        public string? userlangid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=19)]
        public string? fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=20)]
        public string? SELTATIX;
        
        public RestoreDatabaseRequest() {
        }
        
        public RestoreDatabaseRequest(string? cSerialNo, string? UserSiteUsername, string? UserSitePassword, string? UserCompanyName, string? pantheon_uid, string? WSUsername, string? WSPassword, int nHostServerID, int iUserId, string? UID, string? sDatabase, string? sTemplateDB, string? sCompanyName, string? acUserId, string? acPassword, string? cName, string? cSurname, string? email, string? userlangid, string? fileName, string? SELTATIX) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.nHostServerID = nHostServerID;
            this.iUserId = iUserId;
            this.UID = UID;
            this.sDatabase = sDatabase;
            this.sTemplateDB = sTemplateDB;
            this.sCompanyName = sCompanyName;
            this.acUserId = acUserId;
            this.acPassword = acPassword;
            this.cName = cName;
            this.cSurname = cSurname;
            this.email = email;
            this.userlangid = userlangid;
            this.fileName = fileName;
            this.SELTATIX = SELTATIX;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RestoreDatabaseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RestoreDatabaseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string? RestoreDatabaseResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string? exc;
        
        public RestoreDatabaseResponse() {
        }
        
        public RestoreDatabaseResponse(string? RestoreDatabaseResult, string? exc) {
            this.RestoreDatabaseResult = RestoreDatabaseResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadFile", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class DownloadFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string? fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string? cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string? acUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string? hostServerID;
        
        public DownloadFileRequest() {
        }
        
        public DownloadFileRequest(string? fileName, string? cSerialNo, string? acUserId, string? hostServerID) {
            this.fileName = fileName;
            this.cSerialNo = cSerialNo;
            this.acUserId = acUserId;
            this.hostServerID = hostServerID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadFileResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class DownloadFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[]? DownloadFileResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string? exc;
        
        public DownloadFileResponse() {
        }
        
        public DownloadFileResponse(byte[]? DownloadFileResult, string? exc) {
            this.DownloadFileResult = DownloadFileResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckContactHostingLicences", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CheckContactHostingLicencesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string? cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string? UserSiteUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string? UserSitePassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string? UserCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string? pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string? WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string? WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string? subjekt;
        
        public CheckContactHostingLicencesRequest() {
        }
        
        public CheckContactHostingLicencesRequest(string? cSerialNo, string? UserSiteUsername, string? UserSitePassword, string? UserCompanyName, string? pantheon_uid, string? WSUsername, string? WSPassword, string? subjekt) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.subjekt = subjekt;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckContactHostingLicencesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CheckContactHostingLicencesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement? CheckContactHostingLicencesResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string? exc;
        
        public CheckContactHostingLicencesResponse() {
        }
        
        public CheckContactHostingLicencesResponse(ArrayOfXElement? CheckContactHostingLicencesResult, string? exc) {
            this.CheckContactHostingLicencesResult = CheckContactHostingLicencesResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListDatabases", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListDatabasesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string? cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string? UserSiteUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string? UserSitePassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string? UserCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string? pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string? WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string? WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public int anuserid;
        
        public ListDatabasesRequest() {
        }
        
        public ListDatabasesRequest(string? cSerialNo, string? UserSiteUsername, string? UserSitePassword, string? UserCompanyName, string? pantheon_uid, string? WSUsername, string? WSPassword, int anuserid) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.anuserid = anuserid;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListDatabasesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListDatabasesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement? ListDatabasesResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string? exc;
        
        public ListDatabasesResponse() {
        }
        
        public ListDatabasesResponse(ArrayOfXElement? ListDatabasesResult, string? exc) {
            this.ListDatabasesResult = ListDatabasesResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListLicence", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListLicenceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string? cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string? UserSiteUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string? UserSitePassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string? UserCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string? pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string? WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string? WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public int anuserid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public int hostID;
        
        public ListLicenceRequest() {
        }
        
        public ListLicenceRequest(string? cSerialNo, string? UserSiteUsername, string? UserSitePassword, string? UserCompanyName, string? pantheon_uid, string? WSUsername, string? WSPassword, int anuserid, int hostID) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.anuserid = anuserid;
            this.hostID = hostID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListLicenceResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListLicenceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement? ListLicenceResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string? exc;
        
        public ListLicenceResponse() {
        }
        
        public ListLicenceResponse(ArrayOfXElement? ListLicenceResult, string? exc) {
            this.ListLicenceResult = ListLicenceResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateTemplate", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateTemplateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string? cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string? UserSiteUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string? UserSitePassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string? UserCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string? pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string? WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string? WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string? sDBID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string? sTemplate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public int iUserID;
        
        public UpdateTemplateRequest() {
        }
        
        public UpdateTemplateRequest(string? cSerialNo, string? UserSiteUsername, string? UserSitePassword, string? UserCompanyName, string? pantheon_uid, string? WSUsername, string? WSPassword, string? sDBID, string? sTemplate, int iUserID) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.sDBID = sDBID;
            this.sTemplate = sTemplate;
            this.iUserID = iUserID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateTemplateResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateTemplateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement? UpdateTemplateResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string? exc;
        
        public UpdateTemplateResponse() {
        }
        
        public UpdateTemplateResponse(ArrayOfXElement? UpdateTemplateResult, string? exc) {
            this.UpdateTemplateResult = UpdateTemplateResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserFromDB", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUserFromDBRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string? dbName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int HostServerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string? cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string? UserSiteUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string? UserSitePassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string? UserCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string? pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string? WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string? WSPassword;
        
        public GetUserFromDBRequest() {
        }
        
        public GetUserFromDBRequest(string? dbName, int HostServerId, string? cSerialNo, string? UserSiteUsername, string? UserSitePassword, string? UserCompanyName, string? pantheon_uid, string? WSUsername, string? WSPassword) {
            this.dbName = dbName;
            this.HostServerId = HostServerId;
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserFromDBResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUserFromDBResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement? GetUserFromDBResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string? exc;
        
        public GetUserFromDBResponse() {
        }
        
        public GetUserFromDBResponse(ArrayOfXElement? GetUserFromDBResult, string? exc) {
            this.GetUserFromDBResult = GetUserFromDBResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDatabaseForDBID", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDatabaseForDBIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string? dbId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int anUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string? cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string? UserSiteUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string? UserSitePassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string? UserCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string? pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string? WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string? WSPassword;
        
        public GetDatabaseForDBIDRequest() {
        }
        
        public GetDatabaseForDBIDRequest(string? dbId, int anUserId, string? cSerialNo, string? UserSiteUsername, string? UserSitePassword, string? UserCompanyName, string? pantheon_uid, string? WSUsername, string? WSPassword) {
            this.dbId = dbId;
            this.anUserId = anUserId;
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
        }
    }
}

#pragma warning restore 1591
