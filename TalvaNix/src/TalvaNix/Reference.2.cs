namespace TalvaNix {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNewSerialAfterDownload", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetNewSerialAfterDownloadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string hostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string dbName;
        
        public GetNewSerialAfterDownloadRequest() {
        }
        
        public GetNewSerialAfterDownloadRequest(string cSerialNo, string hostServerID, string dbName) {
            this.cSerialNo = cSerialNo;
            this.hostServerID = hostServerID;
            this.dbName = dbName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNewSerialAfterDownloadResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetNewSerialAfterDownloadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GetNewSerialAfterDownloadResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string subjekt;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string serial;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string isNew;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string exc;
        
        public GetNewSerialAfterDownloadResponse() {
        }
        
        public GetNewSerialAfterDownloadResponse(string GetNewSerialAfterDownloadResult, string subjekt, string serial, string isNew, string exc) {
            this.GetNewSerialAfterDownloadResult = GetNewSerialAfterDownloadResult;
            this.subjekt = subjekt;
            this.serial = serial;
            this.isNew = isNew;
            this.exc = exc;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckSerialBeforeUpload", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CheckSerialBeforeUploadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        public CheckSerialBeforeUploadRequest() {
        }
        
        public CheckSerialBeforeUploadRequest(string cSerialNo) {
            this.cSerialNo = cSerialNo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckSerialBeforeUploadResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CheckSerialBeforeUploadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string CheckSerialBeforeUploadResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public CheckSerialBeforeUploadResponse() {
        }
        
        public CheckSerialBeforeUploadResponse(string CheckSerialBeforeUploadResult, string exc) {
            this.CheckSerialBeforeUploadResult = CheckSerialBeforeUploadResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckSerialBeforeDownload", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CheckSerialBeforeDownloadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        public CheckSerialBeforeDownloadRequest() {
        }
        
        public CheckSerialBeforeDownloadRequest(string cSerialNo) {
            this.cSerialNo = cSerialNo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckSerialBeforeDownloadResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CheckSerialBeforeDownloadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string CheckSerialBeforeDownloadResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public CheckSerialBeforeDownloadResponse() {
        }
        
        public CheckSerialBeforeDownloadResponse(string CheckSerialBeforeDownloadResult, string exc) {
            this.CheckSerialBeforeDownloadResult = CheckSerialBeforeDownloadResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UsernameReservation", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class UsernameReservationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string UserSiteUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string UserSitePassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string UserCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public int nUserid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string cIdent;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string company;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public int Session_anUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public string Session_GUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string Session_User;
        
        public UsernameReservationRequest() {
        }
        
        public UsernameReservationRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, int nUserid, string cIdent, string company, int Session_anUserId, string Session_GUID, string Session_User) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.nUserid = nUserid;
            this.cIdent = cIdent;
            this.company = company;
            this.Session_anUserId = Session_anUserId;
            this.Session_GUID = Session_GUID;
            this.Session_User = Session_User;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UsernameReservationResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class UsernameReservationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string UsernameReservationResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public UsernameReservationResponse() {
        }
        
        public UsernameReservationResponse(string UsernameReservationResult, string exc) {
            this.UsernameReservationResult = UsernameReservationResult;
            this.exc = exc;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdatePAWdatabase", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class UpdatePAWdatabaseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string databases;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string WSPassword;
        
        public UpdatePAWdatabaseRequest() {
        }
        
        public UpdatePAWdatabaseRequest(string databases, string WSUsername, string WSPassword) {
            this.databases = databases;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdatePAWdatabaseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class UpdatePAWdatabaseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string UpdatePAWdatabaseResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public UpdatePAWdatabaseResponse() {
        }
        
        public UpdatePAWdatabaseResponse(string UpdatePAWdatabaseResult, string exc) {
            this.UpdatePAWdatabaseResult = UpdatePAWdatabaseResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateSELTATIXNewdatabase", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class UpdateSELTATIXNewdatabaseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string orderKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string WSPassword;
        
        public UpdateSELTATIXNewdatabaseRequest() {
        }
        
        public UpdateSELTATIXNewdatabaseRequest(string orderKey, string WSUsername, string WSPassword) {
            this.orderKey = orderKey;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateSELTATIXNewdatabaseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class UpdateSELTATIXNewdatabaseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string UpdateSELTATIXNewdatabaseResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public UpdateSELTATIXNewdatabaseResponse() {
        }
        
        public UpdateSELTATIXNewdatabaseResponse(string UpdateSELTATIXNewdatabaseResult, string exc) {
            this.UpdateSELTATIXNewdatabaseResult = UpdateSELTATIXNewdatabaseResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateSELTATIXSerialNo", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class UpdateSELTATIXSerialNoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string serialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string WSPassword;
        
        public UpdateSELTATIXSerialNoRequest() {
        }
        
        public UpdateSELTATIXSerialNoRequest(string serialNo, string WSUsername, string WSPassword) {
            this.serialNo = serialNo;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateSELTATIXSerialNoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class UpdateSELTATIXSerialNoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string UpdateSELTATIXSerialNoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public UpdateSELTATIXSerialNoResponse() {
        }
        
        public UpdateSELTATIXSerialNoResponse(string UpdateSELTATIXSerialNoResult, string exc) {
            this.UpdateSELTATIXSerialNoResult = UpdateSELTATIXSerialNoResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RestoreDatabaseFromNewSerial", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RestoreDatabaseFromNewSerialRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string UserSiteUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string UserSitePassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string UserCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public int nUserid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string cIdent;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string company;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string invoice;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public string existingDBName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string RegUser;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public int nReservedUserid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
        public string sFAContract;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=15)]
        public int Session_anUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=16)]
        public string Session_GUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=17)]
        public string Session_User;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=18)]
        public string ssHostServerID;
        
        public RestoreDatabaseFromNewSerialRequest() {
        }
        
        public RestoreDatabaseFromNewSerialRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, int nUserid, string cIdent, string company, string invoice, string existingDBName, string RegUser, int nReservedUserid, string sFAContract, int Session_anUserId, string Session_GUID, string Session_User, string ssHostServerID) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.nUserid = nUserid;
            this.cIdent = cIdent;
            this.company = company;
            this.invoice = invoice;
            this.existingDBName = existingDBName;
            this.RegUser = RegUser;
            this.nReservedUserid = nReservedUserid;
            this.sFAContract = sFAContract;
            this.Session_anUserId = Session_anUserId;
            this.Session_GUID = Session_GUID;
            this.Session_User = Session_User;
            this.ssHostServerID = ssHostServerID;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RestoreDatabaseFromNewSerialResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RestoreDatabaseFromNewSerialResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement RestoreDatabaseFromNewSerialResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public RestoreDatabaseFromNewSerialResponse() {
        }
        
        public RestoreDatabaseFromNewSerialResponse(ArrayOfXElement RestoreDatabaseFromNewSerialResult, string exc) {
            this.RestoreDatabaseFromNewSerialResult = RestoreDatabaseFromNewSerialResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RestoreDatabaseForProvider", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RestoreDatabaseForProviderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string UserSiteUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string UserSitePassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string UserCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public int nUserid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string cIdent;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string company;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string invoice;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public string existingDBName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string RegUser;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public int nReservedUserid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
        public string sFAContract;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=15)]
        public int Session_anUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=16)]
        public string Session_GUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=17)]
        public string Session_User;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=18)]
        public string sHostServerID;
        
        public RestoreDatabaseForProviderRequest() {
        }
        
        public RestoreDatabaseForProviderRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, int nUserid, string cIdent, string company, string invoice, string existingDBName, string RegUser, int nReservedUserid, string sFAContract, int Session_anUserId, string Session_GUID, string Session_User, string sHostServerID) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.nUserid = nUserid;
            this.cIdent = cIdent;
            this.company = company;
            this.invoice = invoice;
            this.existingDBName = existingDBName;
            this.RegUser = RegUser;
            this.nReservedUserid = nReservedUserid;
            this.sFAContract = sFAContract;
            this.Session_anUserId = Session_anUserId;
            this.Session_GUID = Session_GUID;
            this.Session_User = Session_User;
            this.sHostServerID = sHostServerID;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RestoreDatabaseForProviderResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RestoreDatabaseForProviderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement RestoreDatabaseForProviderResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public RestoreDatabaseForProviderResponse() {
        }
        
        public RestoreDatabaseForProviderResponse(ArrayOfXElement RestoreDatabaseForProviderResult, string exc) {
            this.RestoreDatabaseForProviderResult = RestoreDatabaseForProviderResult;
            this.exc = exc;
        }
    }
}
