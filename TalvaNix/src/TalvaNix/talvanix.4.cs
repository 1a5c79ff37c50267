namespace TalvaNix {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateUser", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CreateUserRequest {
        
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
        public string acCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string cDBName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public int hostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string acUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public int nUserIns;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string cUserIDold;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public string acPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
        public string ConvertPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=15)]
        public string cName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=16)]
        public string cSurname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=17)]
        public string email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=18)]
        public string acPhone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=19)]
        public string UID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=20)]
        public string iMode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=21)]
        public int anUserID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=22)]
        public int dbID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=23)]
        public string seltatixUser;
        
        public CreateUserRequest() {
        }
        
        public CreateUserRequest(
                    string cSerialNo, 
                    string UserSiteUsername, 
                    string UserSitePassword, 
                    string UserCompanyName, 
                    string pantheon_uid, 
                    string WSUsername, 
                    string WSPassword, 
                    string acCompanyName, 
                    string cDBName, 
                    int hostServerID, 
                    string acUserId, 
                    int nUserIns, 
                    string cUserIDold, 
                    string acPassword, 
                    string ConvertPassword, 
                    string cName, 
                    string cSurname, 
                    string email, 
                    string acPhone, 
                    string UID, 
                    string iMode, 
                    int anUserID, 
                    int dbID, 
                    string seltatixUser) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.acCompanyName = acCompanyName;
            this.cDBName = cDBName;
            this.hostServerID = hostServerID;
            this.acUserId = acUserId;
            this.nUserIns = nUserIns;
            this.cUserIDold = cUserIDold;
            this.acPassword = acPassword;
            this.ConvertPassword = ConvertPassword;
            this.cName = cName;
            this.cSurname = cSurname;
            this.email = email;
            this.acPhone = acPhone;
            this.UID = UID;
            this.iMode = iMode;
            this.anUserID = anUserID;
            this.dbID = dbID;
            this.seltatixUser = seltatixUser;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateUserResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CreateUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string CreateUserResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public CreateUserResponse() {
        }
        
        public CreateUserResponse(string CreateUserResult, string exc) {
            this.CreateUserResult = CreateUserResult;
            this.exc = exc;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PACreateUser2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PACreateUser2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string cDBName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int hostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string acUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string acUserIdOld;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string acPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string cName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string cSurname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public string email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string acPhone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public string checkPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
        public string checkUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=15)]
        public string acCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=16)]
        public string acAdditPersonMark;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=17)]
        public string acPin;
        
        public PACreateUser2Request() {
        }
        
        public PACreateUser2Request(
                    string cSerialNo, 
                    string pantheon_uid, 
                    string WSUsername, 
                    string WSPassword, 
                    string cDBName, 
                    int hostServerID, 
                    string acUserId, 
                    string acUserIdOld, 
                    string acPassword, 
                    string cName, 
                    string cSurname, 
                    string email, 
                    string acPhone, 
                    string checkPassword, 
                    string checkUserId, 
                    string acCode, 
                    string acAdditPersonMark, 
                    string acPin) {
            this.cSerialNo = cSerialNo;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.cDBName = cDBName;
            this.hostServerID = hostServerID;
            this.acUserId = acUserId;
            this.acUserIdOld = acUserIdOld;
            this.acPassword = acPassword;
            this.cName = cName;
            this.cSurname = cSurname;
            this.email = email;
            this.acPhone = acPhone;
            this.checkPassword = checkPassword;
            this.checkUserId = checkUserId;
            this.acCode = acCode;
            this.acAdditPersonMark = acAdditPersonMark;
            this.acPin = acPin;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PACreateUser2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PACreateUser2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string PACreateUser2Result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public PACreateUser2Response() {
        }
        
        public PACreateUser2Response(string PACreateUser2Result, string exc) {
            this.PACreateUser2Result = PACreateUser2Result;
            this.exc = exc;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PACreateUser", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PACreateUserRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string cDBName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int hostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string acUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string acUserIdOld;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string acPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string cName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string cSurname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public string email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string acPhone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public string checkPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
        public string checkUserId;
        
        public PACreateUserRequest() {
        }
        
        public PACreateUserRequest(
                    string cSerialNo, 
                    string pantheon_uid, 
                    string WSUsername, 
                    string WSPassword, 
                    string cDBName, 
                    int hostServerID, 
                    string acUserId, 
                    string acUserIdOld, 
                    string acPassword, 
                    string cName, 
                    string cSurname, 
                    string email, 
                    string acPhone, 
                    string checkPassword, 
                    string checkUserId) {
            this.cSerialNo = cSerialNo;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.cDBName = cDBName;
            this.hostServerID = hostServerID;
            this.acUserId = acUserId;
            this.acUserIdOld = acUserIdOld;
            this.acPassword = acPassword;
            this.cName = cName;
            this.cSurname = cSurname;
            this.email = email;
            this.acPhone = acPhone;
            this.checkPassword = checkPassword;
            this.checkUserId = checkUserId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PACreateUserResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PACreateUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string PACreateUserResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public PACreateUserResponse() {
        }
        
        public PACreateUserResponse(string PACreateUserResult, string exc) {
            this.PACreateUserResult = PACreateUserResult;
            this.exc = exc;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IsHostAdmin", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class IsHostAdminRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int anUserId;
        
        public IsHostAdminRequest() {
        }
        
        public IsHostAdminRequest(int anUserId) {
            this.anUserId = anUserId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IsHostAdminResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class IsHostAdminResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string IsHostAdminResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public IsHostAdminResponse() {
        }
        
        public IsHostAdminResponse(string IsHostAdminResult, string exc) {
            this.IsHostAdminResult = IsHostAdminResult;
            this.exc = exc;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PAIsHostAdmin", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PAIsHostAdminRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string acUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int hostId;
        
        public PAIsHostAdminRequest() {
        }
        
        public PAIsHostAdminRequest(string cSerialNo, string acUserId, int hostId) {
            this.cSerialNo = cSerialNo;
            this.acUserId = acUserId;
            this.hostId = hostId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PAIsHostAdminResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PAIsHostAdminResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string PAIsHostAdminResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public PAIsHostAdminResponse() {
        }
        
        public PAIsHostAdminResponse(string PAIsHostAdminResult, string exc) {
            this.PAIsHostAdminResult = PAIsHostAdminResult;
            this.exc = exc;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PASetHostAdmin", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PASetHostAdminRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string acUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int hostId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int isAdmin01;
        
        public PASetHostAdminRequest() {
        }
        
        public PASetHostAdminRequest(string cSerialNo, string acUserId, int hostId, int isAdmin01) {
            this.cSerialNo = cSerialNo;
            this.acUserId = acUserId;
            this.hostId = hostId;
            this.isAdmin01 = isAdmin01;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PASetHostAdminResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PASetHostAdminResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string PASetHostAdminResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public PASetHostAdminResponse() {
        }
        
        public PASetHostAdminResponse(string PASetHostAdminResult, string exc) {
            this.PASetHostAdminResult = PASetHostAdminResult;
            this.exc = exc;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PAUsernamePrefix", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PAUsernamePrefixRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        public PAUsernamePrefixRequest() {
        }
        
        public PAUsernamePrefixRequest(string cSerialNo) {
            this.cSerialNo = cSerialNo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PAUsernamePrefixResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PAUsernamePrefixResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string PAUsernamePrefixResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public PAUsernamePrefixResponse() {
        }
        
        public PAUsernamePrefixResponse(string PAUsernamePrefixResult, string exc) {
            this.PAUsernamePrefixResult = PAUsernamePrefixResult;
            this.exc = exc;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PAChangeUser", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PAChangeUserRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cUserID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string newPasword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int hostID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string checkPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string checkUserId;
        
        public PAChangeUserRequest() {
        }
        
        public PAChangeUserRequest(
                    string cUserID, 
                    string newPasword, 
                    int hostID, 
                    string cSerialNo, 
                    string pantheon_uid, 
                    string WSUsername, 
                    string WSPassword, 
                    string checkPassword, 
                    string checkUserId) {
            this.cUserID = cUserID;
            this.newPasword = newPasword;
            this.hostID = hostID;
            this.cSerialNo = cSerialNo;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.checkPassword = checkPassword;
            this.checkUserId = checkUserId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PAChangeUserResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PAChangeUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string PAChangeUserResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public PAChangeUserResponse() {
        }
        
        public PAChangeUserResponse(string PAChangeUserResult, string exc) {
            this.PAChangeUserResult = PAChangeUserResult;
            this.exc = exc;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PADeleteLogin", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PADeleteLoginRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string HostID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string acUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string checkPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string checkUserId;
        
        public PADeleteLoginRequest() {
        }
        
        public PADeleteLoginRequest(
                    string cSerialNo, 
                    string HostID, 
                    string acUserId, 
                    string pantheon_uid, 
                    string WSUsername, 
                    string WSPassword, 
                    string checkPassword, 
                    string checkUserId) {
            this.cSerialNo = cSerialNo;
            this.HostID = HostID;
            this.acUserId = acUserId;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.checkPassword = checkPassword;
            this.checkUserId = checkUserId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PADeleteLoginResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PADeleteLoginResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string PADeleteLoginResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public PADeleteLoginResponse() {
        }
        
        public PADeleteLoginResponse(string PADeleteLoginResult, string exc) {
            this.PADeleteLoginResult = PADeleteLoginResult;
            this.exc = exc;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PADeleteDBUser", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PADeleteDBUserRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int sHostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string DBName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string acUserID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string pantheon_uid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string checkPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string checkUserId;
        
        public PADeleteDBUserRequest() {
        }
        
        public PADeleteDBUserRequest(
                    string cSerialNo, 
                    int sHostServerID, 
                    string DBName, 
                    string acUserID, 
                    string pantheon_uid, 
                    string WSUsername, 
                    string WSPassword, 
                    string checkPassword, 
                    string checkUserId) {
            this.cSerialNo = cSerialNo;
            this.sHostServerID = sHostServerID;
            this.DBName = DBName;
            this.acUserID = acUserID;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.checkPassword = checkPassword;
            this.checkUserId = checkUserId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PADeleteDBUserResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PADeleteDBUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string PADeleteDBUserResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public PADeleteDBUserResponse() {
        }
        
        public PADeleteDBUserResponse(string PADeleteDBUserResult, string exc) {
            this.PADeleteDBUserResult = PADeleteDBUserResult;
            this.exc = exc;
        }
    }
}
