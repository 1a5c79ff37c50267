namespace TalvaNix {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListLogRequestResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListLogRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement ListLogRequestResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string isRestoring;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string isRestoreFinished;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string exc;
        
        public ListLogRequestResponse() {
        }
        
        public ListLogRequestResponse(ArrayOfXElement ListLogRequestResult, string isRestoring, string isRestoreFinished, string exc) {
            this.ListLogRequestResult = ListLogRequestResult;
            this.isRestoring = isRestoring;
            this.isRestoreFinished = isRestoreFinished;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListLogRequest2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListLogRequest2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string guid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string lang;
        
        public ListLogRequest2Request() {
        }
        
        public ListLogRequest2Request(string cSerialNo, string guid, string lang) {
            this.cSerialNo = cSerialNo;
            this.guid = guid;
            this.lang = lang;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListLogRequest2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListLogRequest2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement ListLogRequest2Result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string isRestoring;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string isRestoreFinished;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string exc;
        
        public ListLogRequest2Response() {
        }
        
        public ListLogRequest2Response(ArrayOfXElement ListLogRequest2Result, string isRestoring, string isRestoreFinished, string exc) {
            this.ListLogRequest2Result = ListLogRequest2Result;
            this.isRestoring = isRestoring;
            this.isRestoreFinished = isRestoreFinished;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setUsersPasswords", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class setUsersPasswordsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string guid;
        
        public setUsersPasswordsRequest() {
        }
        
        public setUsersPasswordsRequest(string guid) {
            this.guid = guid;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="setUsersPasswordsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class setUsersPasswordsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string setUsersPasswordsResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public setUsersPasswordsResponse() {
        }
        
        public setUsersPasswordsResponse(string setUsersPasswordsResult, string exc) {
            this.setUsersPasswordsResult = setUsersPasswordsResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUsersInDatabase", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUsersInDatabaseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string guid;
        
        public GetUsersInDatabaseRequest() {
        }
        
        public GetUsersInDatabaseRequest(string cSerialNo, string guid) {
            this.cSerialNo = cSerialNo;
            this.guid = guid;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUsersInDatabaseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUsersInDatabaseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetUsersInDatabaseResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public GetUsersInDatabaseResponse() {
        }
        
        public GetUsersInDatabaseResponse(ArrayOfXElement GetUsersInDatabaseResult, string exc) {
            this.GetUsersInDatabaseResult = GetUsersInDatabaseResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUsersInDatabase2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUsersInDatabase2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string hostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string dbName;
        
        public GetUsersInDatabase2Request() {
        }
        
        public GetUsersInDatabase2Request(string cSerialNo, string hostServerID, string dbName) {
            this.cSerialNo = cSerialNo;
            this.hostServerID = hostServerID;
            this.dbName = dbName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUsersInDatabase2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUsersInDatabase2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetUsersInDatabase2Result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public GetUsersInDatabase2Response() {
        }
        
        public GetUsersInDatabase2Response(ArrayOfXElement GetUsersInDatabase2Result, string exc) {
            this.GetUsersInDatabase2Result = GetUsersInDatabase2Result;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetConnectedUsers", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetConnectedUsersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string acUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string hostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string dbName;
        
        public GetConnectedUsersRequest() {
        }
        
        public GetConnectedUsersRequest(string cSerialNo, string acUserId, string hostServerID, string dbName) {
            this.cSerialNo = cSerialNo;
            this.acUserId = acUserId;
            this.hostServerID = hostServerID;
            this.dbName = dbName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetConnectedUsersResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetConnectedUsersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetConnectedUsersResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public GetConnectedUsersResponse() {
        }
        
        public GetConnectedUsersResponse(ArrayOfXElement GetConnectedUsersResult, string exc) {
            this.GetConnectedUsersResult = GetConnectedUsersResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="KillUsers", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class KillUsersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string dbName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string hostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string acUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int spid;
        
        public KillUsersRequest() {
        }
        
        public KillUsersRequest(string cSerialNo, string dbName, string hostServerID, string acUserId, int spid) {
            this.cSerialNo = cSerialNo;
            this.dbName = dbName;
            this.hostServerID = hostServerID;
            this.acUserId = acUserId;
            this.spid = spid;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="KillUsersResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class KillUsersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string KillUsersResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public KillUsersResponse() {
        }
        
        public KillUsersResponse(string KillUsersResult, string exc) {
            this.KillUsersResult = KillUsersResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDownloadURL", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDownloadURLRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string DBname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string HostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string acUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string password;
        
        public GetDownloadURLRequest() {
        }
        
        public GetDownloadURLRequest(string cSerialNo, string DBname, string HostServerID, string acUserId, string password) {
            this.cSerialNo = cSerialNo;
            this.DBname = DBname;
            this.HostServerID = HostServerID;
            this.acUserId = acUserId;
            this.password = password;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDownloadURLResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDownloadURLResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GetDownloadURLResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string isZip;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string exc;
        
        public GetDownloadURLResponse() {
        }
        
        public GetDownloadURLResponse(string GetDownloadURLResult, string isZip, string exc) {
            this.GetDownloadURLResult = GetDownloadURLResult;
            this.isZip = isZip;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDownloadURL2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDownloadURL2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string DBname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string HostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string acUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string guid;
        
        public GetDownloadURL2Request() {
        }
        
        public GetDownloadURL2Request(string cSerialNo, string DBname, string HostServerID, string acUserId, string password, string guid) {
            this.cSerialNo = cSerialNo;
            this.DBname = DBname;
            this.HostServerID = HostServerID;
            this.acUserId = acUserId;
            this.password = password;
            this.guid = guid;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDownloadURL2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDownloadURL2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GetDownloadURL2Result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string isZip;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string exc;
        
        public GetDownloadURL2Response() {
        }
        
        public GetDownloadURL2Response(string GetDownloadURL2Result, string isZip, string exc) {
            this.GetDownloadURL2Result = GetDownloadURL2Result;
            this.isZip = isZip;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DetachDB", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class DetachDBRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string dbName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string hostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string acUserId;
        
        public DetachDBRequest() {
        }
        
        public DetachDBRequest(string cSerialNo, string dbName, string hostServerID, string acUserId) {
            this.cSerialNo = cSerialNo;
            this.dbName = dbName;
            this.hostServerID = hostServerID;
            this.acUserId = acUserId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DetachDBResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class DetachDBResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string DetachDBResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public DetachDBResponse() {
        }
        
        public DetachDBResponse(string DetachDBResult, string exc) {
            this.DetachDBResult = DetachDBResult;
            this.exc = exc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNewSerialAfterDownload", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetNewSerialAfterDownloadRequest {
        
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNewSerialAfterDownloadResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetNewSerialAfterDownloadResponse {
        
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckSerialBeforeUpload", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CheckSerialBeforeUploadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        public CheckSerialBeforeUploadRequest() {
        }
        
        public CheckSerialBeforeUploadRequest(string cSerialNo) {
            this.cSerialNo = cSerialNo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckSerialBeforeUploadResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CheckSerialBeforeUploadResponse {
        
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckSerialBeforeDownload", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CheckSerialBeforeDownloadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        public CheckSerialBeforeDownloadRequest() {
        }
        
        public CheckSerialBeforeDownloadRequest(string cSerialNo) {
            this.cSerialNo = cSerialNo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckSerialBeforeDownloadResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CheckSerialBeforeDownloadResponse {
        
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UsernameReservation", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UsernameReservationRequest {
        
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UsernameReservationResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UsernameReservationResponse {
        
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
}
