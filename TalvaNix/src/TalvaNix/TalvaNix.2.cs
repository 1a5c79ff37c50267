namespace TalvaNix {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ShowDBUsersEditHostingData", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ShowDBUsersEditHostingDataRequest {
        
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
        
        public ShowDBUsersEditHostingDataRequest() {
        }
        
        public ShowDBUsersEditHostingDataRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ShowDBUsersEditHostingDataResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ShowDBUsersEditHostingDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement ShowDBUsersEditHostingDataResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;

        public ShowDBUsersEditHostingDataResponse() {
        }
        
        public ShowDBUsersEditHostingDataResponse(ArrayOfXElement ShowDBUsersEditHostingDataResult, string exc) {
            this.ShowDBUsersEditHostingDataResult = ShowDBUsersEditHostingDataResult;
            this.exc = exc;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateDBUsersData", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UpdateDBUsersDataRequest {
        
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
        public string acUserIdNew;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string DBID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string acUserIdOld;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string anUserChg;
        
        public UpdateDBUsersDataRequest() {
        }
        
        public UpdateDBUsersDataRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, string acUserIdNew, string DBID, string acUserIdOld, string anUserChg) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.acUserIdNew = acUserIdNew;
            this.DBID = DBID;
            this.acUserIdOld = acUserIdOld;
            this.anUserChg = anUserChg;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateDBUsersDataResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UpdateDBUsersDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement UpdateDBUsersDataResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;

        public UpdateDBUsersDataResponse() {
        }
        
        public UpdateDBUsersDataResponse(ArrayOfXElement UpdateDBUsersDataResult, string exc) {
            this.UpdateDBUsersDataResult = UpdateDBUsersDataResult;
            this.exc = exc;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InsertNewDBUser", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class InsertNewDBUserRequest {
        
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
        public string DBID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string acUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string anUserIns;
        
        public InsertNewDBUserRequest() {
        }
        
        public InsertNewDBUserRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, string DBID, string acUserId, string anUserIns) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.DBID = DBID;
            this.acUserId = acUserId;
            this.anUserIns = anUserIns;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InsertNewDBUserResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class InsertNewDBUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement InsertNewDBUserResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;

        public InsertNewDBUserResponse() {
        }
        
        public InsertNewDBUserResponse(ArrayOfXElement InsertNewDBUserResult, string exc) {
            this.InsertNewDBUserResult = InsertNewDBUserResult;
            this.exc = exc;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteDBUsers", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DeleteDBUsersRequest {
        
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
        public string DBID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string acUserId;
        
        public DeleteDBUsersRequest() {
        }
        
        public DeleteDBUsersRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, string DBID, string acUserId) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.DBID = DBID;
            this.acUserId = acUserId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteDBUsersResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DeleteDBUsersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement DeleteDBUsersResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;

        public DeleteDBUsersResponse() {
        }
        
        public DeleteDBUsersResponse(ArrayOfXElement DeleteDBUsersResult, string exc) {
            this.DeleteDBUsersResult = DeleteDBUsersResult;
            this.exc = exc;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetDatabasesForUserID", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SetDatabasesForUserIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string HostServerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Active;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Inactive;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string nUserID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string UserID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string seltatixUser;
        
        public SetDatabasesForUserIDRequest() {
        }
        
        public SetDatabasesForUserIDRequest(string HostServerId, string Active, string Inactive, string nUserID, string UserID, string seltatixUser) {
            this.HostServerId = HostServerId;
            this.Active = Active;
            this.Inactive = Inactive;
            this.nUserID = nUserID;
            this.UserID = UserID;
            this.seltatixUser = seltatixUser;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetDatabasesForUserIDResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SetDatabasesForUserIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement SetDatabasesForUserIDResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;

        public SetDatabasesForUserIDResponse() {
        }
        
        public SetDatabasesForUserIDResponse(ArrayOfXElement SetDatabasesForUserIDResult, string exc) {
            this.SetDatabasesForUserIDResult = SetDatabasesForUserIDResult;
            this.exc = exc;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ShowDatabasesOwnerDifferences", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ShowDatabasesOwnerDifferencesRequest {
        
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
        
        public ShowDatabasesOwnerDifferencesRequest() {
        }
        
        public ShowDatabasesOwnerDifferencesRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ShowDatabasesOwnerDifferencesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ShowDatabasesOwnerDifferencesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement ShowDatabasesOwnerDifferencesResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public ShowDatabasesOwnerDifferencesResponse() {
        }
        
        public ShowDatabasesOwnerDifferencesResponse(ArrayOfXElement ShowDatabasesOwnerDifferencesResult, string exc) {
            this.ShowDatabasesOwnerDifferencesResult = ShowDatabasesOwnerDifferencesResult;
            this.exc = exc;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNewDatabaseName", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetNewDatabaseNameRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string hostID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string WSPassword;
        
        public GetNewDatabaseNameRequest() {
        }
        
        public GetNewDatabaseNameRequest(string hostID, string cSerialNo, string WSUsername, string WSPassword) {
            this.hostID = hostID;
            this.cSerialNo = cSerialNo;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNewDatabaseNameResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetNewDatabaseNameResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GetNewDatabaseNameResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public GetNewDatabaseNameResponse() {
        }
        
        public GetNewDatabaseNameResponse(string GetNewDatabaseNameResult, string exc) {
            this.GetNewDatabaseNameResult = GetNewDatabaseNameResult;
            this.exc = exc;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DuplicateDatabase", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DuplicateDatabaseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string hostID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string cDBName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string cNewDBName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string checkPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string checkUserId;
        
        public DuplicateDatabaseRequest() {
        }
        
        public DuplicateDatabaseRequest(string hostID, string cSerialNo, string WSUsername, string WSPassword, string cDBName, string cNewDBName, string checkPassword, string checkUserId) {
            this.hostID = hostID;
            this.cSerialNo = cSerialNo;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.cDBName = cDBName;
            this.cNewDBName = cNewDBName;
            this.checkPassword = checkPassword;
            this.checkUserId = checkUserId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DuplicateDatabaseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DuplicateDatabaseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string DuplicateDatabaseResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public DuplicateDatabaseResponse() {
        }
        
        public DuplicateDatabaseResponse(string DuplicateDatabaseResult, string exc) {
            this.DuplicateDatabaseResult = DuplicateDatabaseResult;
            this.exc = exc;
        }
    }
}
