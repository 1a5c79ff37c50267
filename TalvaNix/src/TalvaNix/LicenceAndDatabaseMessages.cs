namespace TalvaNix {
    #region Messages 'GetUsersFromMail'
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUsersFromMailResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetUsersFromMailResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetUsersFromMailResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public GetUsersFromMailResponse() {
        }
        
        public GetUsersFromMailResponse(ArrayOfXElement GetUsersFromMailResult, string exc) {
            this.GetUsersFromMailResult = GetUsersFromMailResult;
            this.exc = exc;
        }
    }
    #endregion
    
    #region Messages 'UpdateUserLicence'
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserLicence", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateUserLicenceRequest {
        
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
        public int hostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string DBName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string cUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string licence;
        
        public UpdateUserLicenceRequest() {
        }
        
        public UpdateUserLicenceRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, int hostServerID, string DBName, string cUserId, string licence) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.hostServerID = hostServerID;
            this.DBName = DBName;
            this.cUserId = cUserId;
            this.licence = licence;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserLicenceResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateUserLicenceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement UpdateUserLicenceResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public UpdateUserLicenceResponse() {
        }
        
        public UpdateUserLicenceResponse(ArrayOfXElement UpdateUserLicenceResult, string exc) {
            this.UpdateUserLicenceResult = UpdateUserLicenceResult;
            this.exc = exc;
        }
    }
    #endregion
    
    #region Messages 'GetLicenceForUsername'
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenceForUsername", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLicenceForUsernameRequest {
        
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
        public string dbid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string cUserId;
        
        public GetLicenceForUsernameRequest() {
        }
        
        public GetLicenceForUsernameRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, string dbid, string cUserId) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.dbid = dbid;
            this.cUserId = cUserId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenceForUsernameResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLicenceForUsernameResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetLicenceForUsernameResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public GetLicenceForUsernameResponse() {
        }
        
        public GetLicenceForUsernameResponse(ArrayOfXElement GetLicenceForUsernameResult, string exc) {
            this.GetLicenceForUsernameResult = GetLicenceForUsernameResult;
            this.exc = exc;
        }
    }
    #endregion
    
    #region Messages 'UpdateUserLicenceInHermes'
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserLicenceInHermes", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateUserLicenceInHermesRequest {
        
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
        public string dbid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string cUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string licence;
        
        public UpdateUserLicenceInHermesRequest() {
        }
        
        public UpdateUserLicenceInHermesRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, string dbid, string cUserId, string licence) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.dbid = dbid;
            this.cUserId = cUserId;
            this.licence = licence;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserLicenceInHermesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateUserLicenceInHermesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement UpdateUserLicenceInHermesResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public UpdateUserLicenceInHermesResponse() {
        }
        
        public UpdateUserLicenceInHermesResponse(ArrayOfXElement UpdateUserLicenceInHermesResult, string exc) {
            this.UpdateUserLicenceInHermesResult = UpdateUserLicenceInHermesResult;
            this.exc = exc;
        }
    }
    #endregion
    
    #region Messages 'GetDatabase'
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDatabase", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDatabaseRequest {
        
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
        public string VAT;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public int hostID;
        
        public GetDatabaseRequest() {
        }
        
        public GetDatabaseRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, string VAT, int hostID) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.VAT = VAT;
            this.hostID = hostID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDatabaseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDatabaseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetDatabaseResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public GetDatabaseResponse() {
        }
        
        public GetDatabaseResponse(ArrayOfXElement GetDatabaseResult, string exc) {
            this.GetDatabaseResult = GetDatabaseResult;
            this.exc = exc;
        }
    }
    #endregion
    
    #region Messages 'GetSUBContact'
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSUBContact", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSUBContactRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        public GetSUBContactRequest() {
        }
        
        public GetSUBContactRequest(string cSerialNo) {
            this.cSerialNo = cSerialNo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSUBContactResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetSUBContactResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cPhone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string cEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string exc;
        
        public GetSUBContactResponse() {
        }
        
        public GetSUBContactResponse(string cPhone, string cEmail, string exc) {
            this.cPhone = cPhone;
            this.cEmail = cEmail;
            this.exc = exc;
        }
    }
    #endregion
    
    #region Messages 'ShowDatabasesEditHostingData'
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ShowDatabasesEditHostingData", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ShowDatabasesEditHostingDataRequest {
        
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
        
        public ShowDatabasesEditHostingDataRequest() {
        }
        
        public ShowDatabasesEditHostingDataRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ShowDatabasesEditHostingDataResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ShowDatabasesEditHostingDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement ShowDatabasesEditHostingDataResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public ShowDatabasesEditHostingDataResponse() {
        }
        
        public ShowDatabasesEditHostingDataResponse(ArrayOfXElement ShowDatabasesEditHostingDataResult, string exc) {
            this.ShowDatabasesEditHostingDataResult = ShowDatabasesEditHostingDataResult;
            this.exc = exc;
        }
    }
    #endregion
    
    #region Messages 'GetDataFromSelectedDatabase'
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataFromSelectedDatabase", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDataFromSelectedDatabaseRequest {
        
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
        public string ID;
        
        public GetDataFromSelectedDatabaseRequest() {
        }
        
        public GetDataFromSelectedDatabaseRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, string ID) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.ID = ID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataFromSelectedDatabaseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDataFromSelectedDatabaseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetDataFromSelectedDatabaseResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public GetDataFromSelectedDatabaseResponse() {
        }
        
        public GetDataFromSelectedDatabaseResponse(ArrayOfXElement GetDataFromSelectedDatabaseResult, string exc) {
            this.GetDataFromSelectedDatabaseResult = GetDataFromSelectedDatabaseResult;
            this.exc = exc;
        }
    }
    #endregion
    
    #region Messages 'UpdateDatabaseData'
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateDatabaseData", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateDatabaseDataRequest {
        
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
        public string DBName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string CompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string Owner;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string serialno;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public string buildno;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string hostid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public string ID;
        
        public UpdateDatabaseDataRequest() {
        }
        
        public UpdateDatabaseDataRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, string DBName, string CompanyName, string Owner, string serialno, string buildno, string hostid, string ID) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.DBName = DBName;
            this.CompanyName = CompanyName;
            this.Owner = Owner;
            this.serialno = serialno;
            this.buildno = buildno;
            this.hostid = hostid;
            this.ID = ID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateDatabaseDataResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateDatabaseDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement UpdateDatabaseDataResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public UpdateDatabaseDataResponse() {
        }
        
        public UpdateDatabaseDataResponse(ArrayOfXElement UpdateDatabaseDataResult, string exc) {
            this.UpdateDatabaseDataResult = UpdateDatabaseDataResult;
            this.exc = exc;
        }
    }
    #endregion
    
    #region Messages 'UpdateDatabaseOnServer'
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateDatabaseOnServer", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateDatabaseOnServerRequest {
        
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
        public string hostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string DBName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string serialno;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string acGroup;
        
        public UpdateDatabaseOnServerRequest() {
        }
        
        public UpdateDatabaseOnServerRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, string hostServerID, string DBName, string serialno, string acGroup) {
            this.cSerialNo = cSerialNo;
            this.UserSiteUsername = UserSiteUsername;
            this.UserSitePassword = UserSitePassword;
            this.UserCompanyName = UserCompanyName;
            this.pantheon_uid = pantheon_uid;
            this.WSUsername = WSUsername;
            this.WSPassword = WSPassword;
            this.hostServerID = hostServerID;
            this.DBName = DBName;
            this.serialno = serialno;
            this.acGroup = acGroup;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateDatabaseOnServerResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateDatabaseOnServerResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement UpdateDatabaseOnServerResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public UpdateDatabaseOnServerResponse() {
        }
        
        public UpdateDatabaseOnServerResponse(ArrayOfXElement UpdateDatabaseOnServerResult, string exc) {
            this.UpdateDatabaseOnServerResult = UpdateDatabaseOnServerResult;
            this.exc = exc;
        }
    }
    #endregion
}
