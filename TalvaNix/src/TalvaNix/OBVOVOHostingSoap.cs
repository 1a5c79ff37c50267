#pragma warning disable 1591

namespace TalvaNix {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="TalvaNix.OBVOVOHostingSoap")]
    public interface OBVOVOHostingSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RestoreDatabase2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task RestoreDatabase2Async(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, int nHostServerID, int iUserId, string UID, string sDatabase, string sTemplateDB, string sCompanyName, string acUserId, string acPassword, string cName, string cSurname, string email, string userlangid, string exc, string fileName);
        
        // CODEGEN: Generating message contract since the operation SetMasterShareCB is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetMasterShareCB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<SetMasterShareCBResponse> SetMasterShareCBAsync(SetMasterShareCBRequest request);
        
        // CODEGEN: Generating message contract since the operation ListDatabasesByType is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListDatabasesByType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ListDatabasesByTypeResponse> ListDatabasesByTypeAsync(ListDatabasesByTypeRequest request);
        
        // CODEGEN: Generating message contract since the operation ListServersNotMobile is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListServersNotMobile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ListServersNotMobileResponse> ListServersNotMobileAsync(ListServersNotMobileRequest request);
        
        // CODEGEN: Generating message contract since the operation CreateUserAllDB is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateUserAllDB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CreateUserAllDBResponse> CreateUserAllDBAsync(CreateUserAllDBRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDatabaseUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> GetDatabaseUserAsync(string acDatabase);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserLoginCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<int> GetUserLoginCountAsync(string cSerialNo, string WSUsername, string WSPassword, int hostServerID, string acUserId);
        
        // CODEGEN: Generating message contract since the operation CreateUserSQL is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateUserSQL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CreateUserSQLResponse> CreateUserSQLAsync(CreateUserSQLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAndSendPDFOrder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> GetAndSendPDFOrderAsync(string SFKey, string OrderKey, string UserID, string WSUsername, string WSPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAndSendPDFOrderTESTSI", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> GetAndSendPDFOrderTESTSIAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAndSendPDFOrderTEST", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> GetAndSendPDFOrderTESTAsync(string SFKey, string OrderKey, string UserID, string WSUsername, string WSPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InsertTaskToStartWorkflow", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> InsertTaskToStartWorkflowAsync(string SFKey, string OrderKey, string ReportCode, string UserID, string WSUsername, string WSPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InsertTaskToStartWorkflowTEST", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> InsertTaskToStartWorkflowTESTAsync(string SFKey, string OrderKey, string ReportCode, string UserID, string WSUsername, string WSPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DisableAllUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> DisableAllUsersAsync(string WSUsername, string WSPassword, string acSubject, string status, string sUserId);
        
        // CODEGEN: Generating message contract since the operation GetHostServers is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetHostServers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetHostServersResponse> GetHostServersAsync(GetHostServersRequest request);
        
        // CODEGEN: Generating message contract since the operation StartUpload is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/StartUpload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<StartUploadResponse> StartUploadAsync(StartUploadRequest request);
        
        // CODEGEN: Generating message contract since the operation AddUser is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<AddUserResponse> AddUserAsync(AddUserRequest request);
        
        // CODEGEN: Generating message contract since the operation UploadFileFromPA is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadFileFromPA", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UploadFileFromPAResponse> UploadFileFromPAAsync(UploadFileFromPARequest request);
        
        // CODEGEN: Generating message contract since the operation UploadFile is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UploadFileResponse> UploadFileAsync(UploadFileRequest request);
        
        // CODEGEN: Generating message contract since the operation FinishUpload is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FinishUpload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<FinishUploadResponse> FinishUploadAsync(FinishUploadRequest request);
        
        // CODEGEN: Generating message contract since the operation GetUploadedDBs is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUploadedDBs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetUploadedDBsResponse> GetUploadedDBsAsync(GetUploadedDBsRequest request);
        
        // CODEGEN: Generating message contract since the operation ListLogRequest is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListLogRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ListLogRequestResponse> ListLogRequestAsync(ListLogRequestRequest request);
        
        // CODEGEN: Generating message contract since the operation ListLogRequest2 is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListLogRequest2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ListLogRequest2Response> ListLogRequest2Async(ListLogRequest2Request request);
        
        // CODEGEN: Generating message contract since the operation setUsersPasswords is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/setUsersPasswords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<setUsersPasswordsResponse> setUsersPasswordsAsync(setUsersPasswordsRequest request);
        
        // CODEGEN: Generating message contract since the operation GetUsersInDatabase is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUsersInDatabase", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetUsersInDatabaseResponse> GetUsersInDatabaseAsync(GetUsersInDatabaseRequest request);
        
        // CODEGEN: Generating message contract since the operation GetUsersInDatabase2 is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUsersInDatabase2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetUsersInDatabase2Response> GetUsersInDatabase2Async(GetUsersInDatabase2Request request);
        
        // CODEGEN: Generating message contract since the operation GetConnectedUsers is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetConnectedUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetConnectedUsersResponse> GetConnectedUsersAsync(GetConnectedUsersRequest request);
        
        // CODEGEN: Generating message contract since the operation KillUsers is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/KillUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<KillUsersResponse> KillUsersAsync(KillUsersRequest request);
        
        // CODEGEN: Generating message contract since the operation GetDownloadURL is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDownloadURL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetDownloadURLResponse> GetDownloadURLAsync(GetDownloadURLRequest request);
        
        // CODEGEN: Generating message contract since the operation GetDownloadURL2 is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDownloadURL2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetDownloadURL2Response> GetDownloadURL2Async(GetDownloadURL2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkGuid", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> checkGuidAsync(string guid);
        
        // CODEGEN: Generating message contract since the operation DetachDB is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DetachDB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<DetachDBResponse> DetachDBAsync(DetachDBRequest request);
        
        // CODEGEN: Generating message contract since the operation GetNewSerialAfterDownload is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetNewSerialAfterDownload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetNewSerialAfterDownloadResponse> GetNewSerialAfterDownloadAsync(GetNewSerialAfterDownloadRequest request);
        
        // CODEGEN: Generating message contract since the operation CheckSerialBeforeUpload is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckSerialBeforeUpload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CheckSerialBeforeUploadResponse> CheckSerialBeforeUploadAsync(CheckSerialBeforeUploadRequest request);
        
        // CODEGEN: Generating message contract since the operation CheckSerialBeforeDownload is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckSerialBeforeDownload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CheckSerialBeforeDownloadResponse> CheckSerialBeforeDownloadAsync(CheckSerialBeforeDownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetNewSerialAfterUpload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> SetNewSerialAfterUploadAsync(string cSerialNo, string dbName, int hostServerID, string subjekt);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetNewSerialAfterUpload2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> SetNewSerialAfterUpload2Async(string cSerialNo, string dbName, int hostServerID, string subjekt, string owner);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/changePass", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> changePassAsync(string pass);
        
        // CODEGEN: Generating message contract since the operation UsernameReservation is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UsernameReservation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UsernameReservationResponse> UsernameReservationAsync(UsernameReservationRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdatePAWdatabase is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdatePAWdatabase", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UpdatePAWdatabaseResponse> UpdatePAWdatabaseAsync(UpdatePAWdatabaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdatePAWdatabaseDirectCall", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> UpdatePAWdatabaseDirectCallAsync(string order, string WSUsername, string WSPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateSELTATIXSdatabase", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> UpdateSELTATIXSdatabaseAsync(string TaskKey, string WSUsername, string WSPassword);
        
        // CODEGEN: Generating message contract since the operation RemoveSELTATIXMaster is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RemoveSELTATIXMaster", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<RemoveSELTATIXMasterResponse> RemoveSELTATIXMasterAsync(RemoveSELTATIXMasterRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateSELTATIXNewdatabase is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateSELTATIXNewdatabase", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UpdateSELTATIXNewdatabaseResponse> UpdateSELTATIXNewdatabaseAsync(UpdateSELTATIXNewdatabaseRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateSELTATIXSerialNo is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateSELTATIXSerialNo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UpdateSELTATIXSerialNoResponse> UpdateSELTATIXSerialNoAsync(UpdateSELTATIXSerialNoRequest request);
        
        // CODEGEN: Generating message contract since the operation RestoreDatabaseFromNewSerial is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RestoreDatabaseFromNewSerial", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<RestoreDatabaseFromNewSerialResponse> RestoreDatabaseFromNewSerialAsync(RestoreDatabaseFromNewSerialRequest request);
        
        // CODEGEN: Generating message contract since the operation RestoreDatabaseForProvider is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RestoreDatabaseForProvider", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<RestoreDatabaseForProviderResponse> RestoreDatabaseForProviderAsync(RestoreDatabaseForProviderRequest request);
        
        // CODEGEN: Generating message contract since the operation CreateUser is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CreateUserResponse> CreateUserAsync(CreateUserRequest request);
        
        // CODEGEN: Generating message contract since the operation PACreateUser2 is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PACreateUser2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<PACreateUser2Response> PACreateUser2Async(PACreateUser2Request request);
        
        // CODEGEN: Generating message contract since the operation PACreateUser is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PACreateUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<PACreateUserResponse> PACreateUserAsync(PACreateUserRequest request);
        
        // CODEGEN: Generating message contract since the operation IsHostAdmin is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsHostAdmin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<IsHostAdminResponse> IsHostAdminAsync(IsHostAdminRequest request);
        
        // CODEGEN: Generating message contract since the operation PAIsHostAdmin is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PAIsHostAdmin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<PAIsHostAdminResponse> PAIsHostAdminAsync(PAIsHostAdminRequest request);
        
        // CODEGEN: Generating message contract since the operation PASetHostAdmin is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PASetHostAdmin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<PASetHostAdminResponse> PASetHostAdminAsync(PASetHostAdminRequest request);
        
        // CODEGEN: Generating message contract since the operation PAUsernamePrefix is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PAUsernamePrefix", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<PAUsernamePrefixResponse> PAUsernamePrefixAsync(PAUsernamePrefixRequest request);
        
        // CODEGEN: Generating message contract since the operation PAChangeUser is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PAChangeUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<PAChangeUserResponse> PAChangeUserAsync(PAChangeUserRequest request);
        
        // CODEGEN: Generating message contract since the operation PADeleteLogin is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PADeleteLogin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<PADeleteLoginResponse> PADeleteLoginAsync(PADeleteLoginRequest request);
        
        // CODEGEN: Generating message contract since the operation PADeleteDBUser is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PADeleteDBUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<PADeleteDBUserResponse> PADeleteDBUserAsync(PADeleteDBUserRequest request);
        
        // CODEGEN: Generating message contract since the operation StartRestoreDatabase is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/StartRestoreDatabase", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<StartRestoreDatabaseResponse> StartRestoreDatabaseAsync(StartRestoreDatabaseRequest request);
        
        // CODEGEN: Generating message contract since the operation RestoreDatabase is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RestoreDatabase", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<RestoreDatabaseResponse> RestoreDatabaseAsync(RestoreDatabaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SyncDbStorageConsumption", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task SyncDbStorageConsumptionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ArrayOfXElement> ListAllAsync(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, string exc);
        
        // CODEGEN: Generating message contract since the operation DownloadFile is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DownloadFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<DownloadFileResponse> DownloadFileAsync(DownloadFileRequest request);
        
        // CODEGEN: Generating message contract since the operation CheckContactHostingLicences is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckContactHostingLicences", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CheckContactHostingLicencesResponse> CheckContactHostingLicencesAsync(CheckContactHostingLicencesRequest request);
        
        // CODEGEN: Generating message contract since the operation ListDatabases is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListDatabases", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ListDatabasesResponse> ListDatabasesAsync(ListDatabasesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListDatabases2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ArrayOfXElement> ListDatabases2Async(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, string exc, int anuserid);
        
        // CODEGEN: Generating message contract since the operation ListLicence is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListLicence", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ListLicenceResponse> ListLicenceAsync(ListLicenceRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateTemplate is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateTemplate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UpdateTemplateResponse> UpdateTemplateAsync(UpdateTemplateRequest request);
        
        // CODEGEN: Generating message contract since the operation GetUserFromDB is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserFromDB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetUserFromDBResponse> GetUserFromDBAsync(GetUserFromDBRequest request);
        
        // CODEGEN: Generating message contract since the operation GetDatabaseForDBID is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDatabaseForDBID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetDatabaseForDBIDResponse> GetDatabaseForDBIDAsync(GetDatabaseForDBIDRequest request);
        
        // CODEGEN: Generating message contract since the operation GetUsersForServer is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUsersForServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetUsersForServerResponse> GetUsersForServerAsync(GetUsersForServerRequest request);
        
        // CODEGEN: Generating message contract since the operation PAGetUsersForServer is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PAGetUsersForServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<PAGetUsersForServerResponse> PAGetUsersForServerAsync(PAGetUsersForServerRequest request);
        
        // CODEGEN: Generating message contract since the operation ListServers is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListServers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ListServersResponse> ListServersAsync(ListServersRequest request);
        
        // CODEGEN: Generating message contract since the operation CheckUserName is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckUserName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CheckUserNameResponse> CheckUserNameAsync(CheckUserNameRequest request);
        
        // CODEGEN: Generating message contract since the operation CheckUserNameOwner is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckUserNameOwner", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CheckUserNameOwnerResponse> CheckUserNameOwnerAsync(CheckUserNameOwnerRequest request);
        
        // CODEGEN: Generating message contract since the operation CheckUserNameGetNew is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckUserNameGetNew", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CheckUserNameGetNewResponse> CheckUserNameGetNewAsync(CheckUserNameGetNewRequest request);
        
        // CODEGEN: Generating message contract since the operation CheckStatusForRequest is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckStatusForRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CheckStatusForRequestResponse> CheckStatusForRequestAsync(CheckStatusForRequestRequest request);
        
        // CODEGEN: Generating message contract since the operation GetSerialnosForCompany is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSerialnosForCompany", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetSerialnosForCompanyResponse> GetSerialnosForCompanyAsync(GetSerialnosForCompanyRequest request);
        
        // CODEGEN: Generating message contract since the operation CheckIfUserExistsOnServer is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckIfUserExistsOnServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CheckIfUserExistsOnServerResponse> CheckIfUserExistsOnServerAsync(CheckIfUserExistsOnServerRequest request);
        
        // CODEGEN: Generating message contract since the operation CheckCompanyAndDBName1 is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckCompanyAndDBName1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CheckCompanyAndDBName1Response> CheckCompanyAndDBName1Async(CheckCompanyAndDBName1Request request);
        
        // CODEGEN: Generating message contract since the operation GetRandomPasswords is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRandomPasswords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetRandomPasswordsResponse> GetRandomPasswordsAsync(GetRandomPasswordsRequest request);
        
        // CODEGEN: Generating message contract since the operation AddUserToServerBasic is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUserToServerBasic", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<AddUserToServerBasicResponse> AddUserToServerBasicAsync(AddUserToServerBasicRequest request);
        
        // CODEGEN: Generating message contract since the operation ResetPasswordForHostDatabaseUser is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ResetPasswordForHostDatabaseUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ResetPasswordForHostDatabaseUserResponse> ResetPasswordForHostDatabaseUserAsync(ResetPasswordForHostDatabaseUserRequest request);
        
        // CODEGEN: Generating message contract since the operation ListTemplateDBPAW is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListTemplateDBPAW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ListTemplateDBPAWResponse> ListTemplateDBPAWAsync(ListTemplateDBPAWRequest request);
        
        // CODEGEN: Generating message contract since the operation ListTemplateDB is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ListTemplateDB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ListTemplateDBResponse> ListTemplateDBAsync(ListTemplateDBRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HostServersDataSyncOld", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task HostServersDataSyncOldAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FromToMax", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<int> FromToMaxAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HostSyncHostDBUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> HostSyncHostDBUsersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SyncHostDatabases", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> SyncHostDatabasesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HostServersDataSync2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> HostServersDataSync2Async(int from, int to);
        
        // CODEGEN: Generating message contract since the operation DropDBUser is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DropDBUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<DropDBUserResponse> DropDBUserAsync(DropDBUserRequest request);
        
        // CODEGEN: Generating message contract since the operation CheckConnectionToServer is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckConnectionToServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CheckConnectionToServerResponse> CheckConnectionToServerAsync(CheckConnectionToServerRequest request);
        
        // CODEGEN: Generating message contract since the operation CheckIfUserExistsOnServerByUsername is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckIfUserExistsOnServerByUsername", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<CheckIfUserExistsOnServerByUsernameResponse> CheckIfUserExistsOnServerByUsernameAsync(CheckIfUserExistsOnServerByUsernameRequest request);
        
        // CODEGEN: Generating message contract since the operation MergeUsers is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MergeUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<MergeUsersResponse> MergeUsersAsync(MergeUsersRequest request);
        
        // CODEGEN: Generating message contract since the operation GetUsersFromMail is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUsersFromMail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetUsersFromMailResponse> GetUsersFromMailAsync(GetUsersFromMailRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateUserLicence is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserLicence", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UpdateUserLicenceResponse> UpdateUserLicenceAsync(UpdateUserLicenceRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateUserLicenceForOwner is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserLicenceForOwner", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UpdateUserLicenceForOwnerResponse> UpdateUserLicenceForOwnerAsync(UpdateUserLicenceForOwnerRequest request);
        
        // CODEGEN: Generating message contract since the operation GetLicenceForUsername is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetLicenceForUsername", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetLicenceForUsernameResponse> GetLicenceForUsernameAsync(GetLicenceForUsernameRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateUserLicenceInHermes is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserLicenceInHermes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UpdateUserLicenceInHermesResponse> UpdateUserLicenceInHermesAsync(UpdateUserLicenceInHermesRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateUserLicenceInHermesForOwner is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserLicenceInHermesForOwner", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UpdateUserLicenceInHermesForOwnerResponse> UpdateUserLicenceInHermesForOwnerAsync(UpdateUserLicenceInHermesForOwnerRequest request);
        
        // CODEGEN: Generating message contract since the operation GetDatabase is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDatabase", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetDatabaseResponse> GetDatabaseAsync(GetDatabaseRequest request);
        
        // CODEGEN: Generating message contract since the operation GetSUBContact is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSUBContact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetSUBContactResponse> GetSUBContactAsync(GetSUBContactRequest request);
        
        // CODEGEN: Generating message contract since the operation ShowDatabasesEditHostingData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShowDatabasesEditHostingData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ShowDatabasesEditHostingDataResponse> ShowDatabasesEditHostingDataAsync(ShowDatabasesEditHostingDataRequest request);
        
        // CODEGEN: Generating message contract since the operation GetDataFromSelectedDatabase is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDataFromSelectedDatabase", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetDataFromSelectedDatabaseResponse> GetDataFromSelectedDatabaseAsync(GetDataFromSelectedDatabaseRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateDatabaseData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateDatabaseData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UpdateDatabaseDataResponse> UpdateDatabaseDataAsync(UpdateDatabaseDataRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateDatabaseOnServer is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateDatabaseOnServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UpdateDatabaseOnServerResponse> UpdateDatabaseOnServerAsync(UpdateDatabaseOnServerRequest request);
        
        // CODEGEN: Generating message contract since the operation InsertNewDatabase is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InsertNewDatabase", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<InsertNewDatabaseResponse> InsertNewDatabaseAsync(InsertNewDatabaseRequest request);
        
        // CODEGEN: Generating message contract since the operation DeleteDatebase is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteDatebase", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<DeleteDatebaseResponse> DeleteDatebaseAsync(DeleteDatebaseRequest request);
        
        // CODEGEN: Generating message contract since the operation ShowUsersEditHostingData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShowUsersEditHostingData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ShowUsersEditHostingDataResponse> ShowUsersEditHostingDataAsync(ShowUsersEditHostingDataRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateHostusersIsDisabled is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateHostusersIsDisabled", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UpdateHostusersIsDisabledResponse> UpdateHostusersIsDisabledAsync(UpdateHostusersIsDisabledRequest request);
        
        // CODEGEN: Generating message contract since the operation GetDataForSelectedUser is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDataForSelectedUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetDataForSelectedUserResponse> GetDataForSelectedUserAsync(GetDataForSelectedUserRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateUsersData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUsersData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UpdateUsersDataResponse> UpdateUsersDataAsync(UpdateUsersDataRequest request);
        
        // CODEGEN: Generating message contract since the operation InsertNewUser is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InsertNewUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<InsertNewUserResponse> InsertNewUserAsync(InsertNewUserRequest request);
        
        // CODEGEN: Generating message contract since the operation DeleteUser is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<DeleteUserResponse> DeleteUserAsync(DeleteUserRequest request);
        
        // CODEGEN: Generating message contract since the operation ShowDBUsersEditHostingData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShowDBUsersEditHostingData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ShowDBUsersEditHostingDataResponse> ShowDBUsersEditHostingDataAsync(ShowDBUsersEditHostingDataRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateDBUsersData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateDBUsersData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<UpdateDBUsersDataResponse> UpdateDBUsersDataAsync(UpdateDBUsersDataRequest request);
        
        // CODEGEN: Generating message contract since the operation InsertNewDBUser is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InsertNewDBUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<InsertNewDBUserResponse> InsertNewDBUserAsync(InsertNewDBUserRequest request);
        
        // CODEGEN: Generating message contract since the operation DeleteDBUsers is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteDBUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<DeleteDBUsersResponse> DeleteDBUsersAsync(DeleteDBUsersRequest request);
        
        // CODEGEN: Generating message contract since the operation SetDatabasesForUserID is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetDatabasesForUserID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<SetDatabasesForUserIDResponse> SetDatabasesForUserIDAsync(SetDatabasesForUserIDRequest request);
        
        // CODEGEN: Generating message contract since the operation ShowDatabasesOwnerDifferences is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShowDatabasesOwnerDifferences", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ShowDatabasesOwnerDifferencesResponse> ShowDatabasesOwnerDifferencesAsync(ShowDatabasesOwnerDifferencesRequest request);
        
        // CODEGEN: Generating message contract since the operation GetNewDatabaseName is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetNewDatabaseName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<GetNewDatabaseNameResponse> GetNewDatabaseNameAsync(GetNewDatabaseNameRequest request);
        
        // CODEGEN: Generating message contract since the operation DuplicateDatabase is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DuplicateDatabase", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<DuplicateDatabaseResponse> DuplicateDatabaseAsync(DuplicateDatabaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/testLuka", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task testLukaAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DatabaseMigration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ArrayOfXElement> DatabaseMigrationAsync(string IDDatabase, string NameDatabase, string ToServer, string FromServer, int UserIns, int idMigration, string sendMail, string WSUsername, string WSPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/test123", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<string> test123Async();
    }
}

#pragma warning restore 1591
