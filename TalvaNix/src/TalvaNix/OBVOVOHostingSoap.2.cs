using System.CodeDom.Compiler;
using System.ServiceModel;

namespace TalvaNix
{
  [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
  [ServiceContract(ConfigurationName = "TalvaNix.OBVOVOHostingSoap")]
  public interface OBVOVOHostingSoap
  {
    [OperationContract(Action = "http://tempuri.org/GetHostServers", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetHostServersResponse> GetHostServersAsync(GetHostServersRequest request);
    [OperationContract(Action = "http://tempuri.org/StartUpload", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<StartUploadResponse> StartUploadAsync(StartUploadRequest request);
    [OperationContract(Action = "http://tempuri.org/AddUser", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<AddUserResponse> AddUserAsync(AddUserRequest request);
    [OperationContract(Action = "http://tempuri.org/UploadFileFromPA", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<UploadFileFromPAResponse> UploadFileFromPAAsync(UploadFileFromPARequest request);
    [OperationContract(Action = "http://tempuri.org/UploadFile", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<UploadFileResponse> UploadFileAsync(UploadFileRequest request);
    [OperationContract(Action = "http://tempuri.org/FinishUpload", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<FinishUploadResponse> FinishUploadAsync(FinishUploadRequest request);
    [OperationContract(Action = "http://tempuri.org/GetUploadedDBs", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetUploadedDBsResponse> GetUploadedDBsAsync(GetUploadedDBsRequest request);
    [OperationContract(Action = "http://tempuri.org/ListLogRequest", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<ListLogRequestResponse> ListLogRequestAsync(ListLogRequestRequest request);
    [OperationContract(Action = "http://tempuri.org/ListLogRequest2", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<ListLogRequest2Response> ListLogRequest2Async(ListLogRequest2Request request);
    [OperationContract(Action = "http://tempuri.org/setUsersPasswords", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<setUsersPasswordsResponse> setUsersPasswordsAsync(setUsersPasswordsRequest request);
    [OperationContract(Action = "http://tempuri.org/GetUsersInDatabase", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetUsersInDatabaseResponse> GetUsersInDatabaseAsync(GetUsersInDatabaseRequest request);
    [OperationContract(Action = "http://tempuri.org/GetUsersInDatabase2", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetUsersInDatabase2Response> GetUsersInDatabase2Async(GetUsersInDatabase2Request request);
    [OperationContract(Action = "http://tempuri.org/GetConnectedUsers", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetConnectedUsersResponse> GetConnectedUsersAsync(GetConnectedUsersRequest request);
    [OperationContract(Action = "http://tempuri.org/KillUsers", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<KillUsersResponse> KillUsersAsync(KillUsersRequest request);
    [OperationContract(Action = "http://tempuri.org/GetDownloadURL", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetDownloadURLResponse> GetDownloadURLAsync(GetDownloadURLRequest request);
    [OperationContract(Action = "http://tempuri.org/GetDownloadURL2", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetDownloadURL2Response> GetDownloadURL2Async(GetDownloadURL2Request request);
    [OperationContract(Action = "http://tempuri.org/checkGuid", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<string> checkGuidAsync(string guid);
    [OperationContract(Action = "http://tempuri.org/DetachDB", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<DetachDBResponse> DetachDBAsync(DetachDBRequest request);
    [OperationContract(Action = "http://tempuri.org/GetNewSerialAfterDownload", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetNewSerialAfterDownloadResponse> GetNewSerialAfterDownloadAsync(GetNewSerialAfterDownloadRequest request);
    [OperationContract(Action = "http://tempuri.org/CheckSerialBeforeUpload", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<CheckSerialBeforeUploadResponse> CheckSerialBeforeUploadAsync(CheckSerialBeforeUploadRequest request);
    [OperationContract(Action = "http://tempuri.org/CheckSerialBeforeDownload", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<CheckSerialBeforeDownloadResponse> CheckSerialBeforeDownloadAsync(CheckSerialBeforeDownloadRequest request);
    [OperationContract(Action = "http://tempuri.org/SetNewSerialAfterUpload", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<string> SetNewSerialAfterUploadAsync(string cSerialNo, string dbName, int hostServerID, string subjekt);
    [OperationContract(Action = "http://tempuri.org/SetNewSerialAfterUpload2", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<string> SetNewSerialAfterUpload2Async(string cSerialNo, string dbName, int hostServerID, string subjekt, string owner);
    [OperationContract(Action = "http://tempuri.org/changePass", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<string> changePassAsync(string pass);
    [OperationContract(Action = "http://tempuri.org/UsernameReservation", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<UsernameReservationResponse> UsernameReservationAsync(UsernameReservationRequest request);
    [OperationContract(Action = "http://tempuri.org/UpdatePAWdatabase", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<UpdatePAWdatabaseResponse> UpdatePAWdatabaseAsync(UpdatePAWdatabaseRequest request);
    [OperationContract(Action = "http://tempuri.org/UpdateSELTATIXNewdatabase", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<UpdateSELTATIXNewdatabaseResponse> UpdateSELTATIXNewdatabaseAsync(UpdateSELTATIXNewdatabaseRequest request);
    [OperationContract(Action = "http://tempuri.org/UpdateSELTATIXSerialNo", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<UpdateSELTATIXSerialNoResponse> UpdateSELTATIXSerialNoAsync(UpdateSELTATIXSerialNoRequest request);
    [OperationContract(Action = "http://tempuri.org/RestoreDatabaseFromNewSerial", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<RestoreDatabaseFromNewSerialResponse> RestoreDatabaseFromNewSerialAsync(RestoreDatabaseFromNewSerialRequest request);
    [OperationContract(Action = "http://tempuri.org/RestoreDatabaseForProvider", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<RestoreDatabaseForProviderResponse> RestoreDatabaseForProviderAsync(RestoreDatabaseForProviderRequest request);
    [OperationContract(Action = "http://tempuri.org/CreateUser", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<CreateUserResponse> CreateUserAsync(CreateUserRequest request);
    [OperationContract(Action = "http://tempuri.org/PACreateUser2", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<PACreateUser2Response> PACreateUser2Async(PACreateUser2Request request);
    [OperationContract(Action = "http://tempuri.org/PACreateUser", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<PACreateUserResponse> PACreateUserAsync(PACreateUserRequest request);
    [OperationContract(Action = "http://tempuri.org/IsHostAdmin", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<IsHostAdminResponse> IsHostAdminAsync(IsHostAdminRequest request);
    [OperationContract(Action = "http://tempuri.org/PAIsHostAdmin", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<PAIsHostAdminResponse> PAIsHostAdminAsync(PAIsHostAdminRequest request);
    [OperationContract(Action = "http://tempuri.org/PASetHostAdmin", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<PASetHostAdminResponse> PASetHostAdminAsync(PASetHostAdminRequest request);
    [OperationContract(Action = "http://tempuri.org/PAUsernamePrefix", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<PAUsernamePrefixResponse> PAUsernamePrefixAsync(PAUsernamePrefixRequest request);
    [OperationContract(Action = "http://tempuri.org/PAChangeUser", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<PAChangeUserResponse> PAChangeUserAsync(PAChangeUserRequest request);
    [OperationContract(Action = "http://tempuri.org/PADeleteLogin", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<PADeleteLoginResponse> PADeleteLoginAsync(PADeleteLoginRequest request);
    [OperationContract(Action = "http://tempuri.org/PADeleteDBUser", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<PADeleteDBUserResponse> PADeleteDBUserAsync(PADeleteDBUserRequest request);
    [OperationContract(Action = "http://tempuri.org/StartRestoreDatabase", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<StartRestoreDatabaseResponse> StartRestoreDatabaseAsync(StartRestoreDatabaseRequest request);
    [OperationContract(Action = "http://tempuri.org/RestoreDatabase", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<RestoreDatabaseResponse> RestoreDatabaseAsync(RestoreDatabaseRequest request);
    [OperationContract(Action = "http://tempuri.org/SyncDbStorageConsumption", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task SyncDbStorageConsumptionAsync();
    [OperationContract(Action = "http://tempuri.org/ListAll", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<ArrayOfXElement> ListAllAsync(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, string exc);
    [OperationContract(Action = "http://tempuri.org/DownloadFile", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<DownloadFileResponse> DownloadFileAsync(DownloadFileRequest request);
    [OperationContract(Action = "http://tempuri.org/CheckContactHostingLicences", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<CheckContactHostingLicencesResponse> CheckContactHostingLicencesAsync(CheckContactHostingLicencesRequest request);
    [OperationContract(Action = "http://tempuri.org/ListDatabases", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<ListDatabasesResponse> ListDatabasesAsync(ListDatabasesRequest request);
    [OperationContract(Action = "http://tempuri.org/ListDatabases2", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<ArrayOfXElement> ListDatabases2Async(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, string exc, int anuserid);
    [OperationContract(Action = "http://tempuri.org/ListLicence", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<ListLicenceResponse> ListLicenceAsync(ListLicenceRequest request);
    [OperationContract(Action = "http://tempuri.org/UpdateTemplate", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<UpdateTemplateResponse> UpdateTemplateAsync(UpdateTemplateRequest request);
    [OperationContract(Action = "http://tempuri.org/GetUserFromDB", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetUserFromDBResponse> GetUserFromDBAsync(GetUserFromDBRequest request);
    [OperationContract(Action = "http://tempuri.org/GetDatabaseForDBID", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetDatabaseForDBIDResponse> GetDatabaseForDBIDAsync(GetDatabaseForDBIDRequest request);
    [OperationContract(Action = "http://tempuri.org/GetUsersForServer", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetUsersForServerResponse> GetUsersForServerAsync(GetUsersForServerRequest request);
    [OperationContract(Action = "http://tempuri.org/PAGetUsersForServer", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<PAGetUsersForServerResponse> PAGetUsersForServerAsync(PAGetUsersForServerRequest request);
    [OperationContract(Action = "http://tempuri.org/ListServers", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<ListServersResponse> ListServersAsync(ListServersRequest request);
    [OperationContract(Action = "http://tempuri.org/CheckUserName", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<CheckUserNameResponse> CheckUserNameAsync(CheckUserNameRequest request);
    [OperationContract(Action = "http://tempuri.org/CheckUserNameGetNew", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<CheckUserNameGetNewResponse> CheckUserNameGetNewAsync(CheckUserNameGetNewRequest request);
    [OperationContract(Action = "http://tempuri.org/CheckStatusForRequest", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<CheckStatusForRequestResponse> CheckStatusForRequestAsync(CheckStatusForRequestRequest request);
    [OperationContract(Action = "http://tempuri.org/GetSerialnosForCompany", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetSerialnosForCompanyResponse> GetSerialnosForCompanyAsync(GetSerialnosForCompanyRequest request);
    [OperationContract(Action = "http://tempuri.org/CheckIfUserExistsOnServer", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<CheckIfUserExistsOnServerResponse> CheckIfUserExistsOnServerAsync(CheckIfUserExistsOnServerRequest request);
    [OperationContract(Action = "http://tempuri.org/CheckCompanyAndDBName1", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<CheckCompanyAndDBName1Response> CheckCompanyAndDBName1Async(CheckCompanyAndDBName1Request request);
    [OperationContract(Action = "http://tempuri.org/GetRandomPasswords", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetRandomPasswordsResponse> GetRandomPasswordsAsync(GetRandomPasswordsRequest request);
    [OperationContract(Action = "http://tempuri.org/AddUserToServerBasic", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<AddUserToServerBasicResponse> AddUserToServerBasicAsync(AddUserToServerBasicRequest request);
    [OperationContract(Action = "http://tempuri.org/ResetPasswordForHostDatabaseUser", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<ResetPasswordForHostDatabaseUserResponse> ResetPasswordForHostDatabaseUserAsync(ResetPasswordForHostDatabaseUserRequest request);
    [OperationContract(Action = "http://tempuri.org/ListTemplateDB", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<ListTemplateDBResponse> ListTemplateDBAsync(ListTemplateDBRequest request);
    [OperationContract(Action = "http://tempuri.org/HostServersDataSyncOld", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task HostServersDataSyncOldAsync();
    [OperationContract(Action = "http://tempuri.org/FromToMax", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<int> FromToMaxAsync();
    [OperationContract(Action = "http://tempuri.org/HostSyncHostDBUsers", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<string> HostSyncHostDBUsersAsync();
    [OperationContract(Action = "http://tempuri.org/SyncHostDatabases", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<string> SyncHostDatabasesAsync();
    [OperationContract(Action = "http://tempuri.org/HostServersDataSync2", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<string> HostServersDataSync2Async(int from, int to);
    [OperationContract(Action = "http://tempuri.org/DropDBUser", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<DropDBUserResponse> DropDBUserAsync(DropDBUserRequest request);
    [OperationContract(Action = "http://tempuri.org/CheckConnectionToServer", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<CheckConnectionToServerResponse> CheckConnectionToServerAsync(CheckConnectionToServerRequest request);
    [OperationContract(Action = "http://tempuri.org/CheckIfUserExistsOnServerByUsername", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<CheckIfUserExistsOnServerByUsernameResponse> CheckIfUserExistsOnServerByUsernameAsync(CheckIfUserExistsOnServerByUsernameRequest request);
    [OperationContract(Action = "http://tempuri.org/MergeUsers", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<MergeUsersResponse> MergeUsersAsync(MergeUsersRequest request);
    [OperationContract(Action = "http://tempuri.org/GetUsersFromMail", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetUsersFromMailResponse> GetUsersFromMailAsync(GetUsersFromMailRequest request);
    [OperationContract(Action = "http://tempuri.org/UpdateUserLicence", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<UpdateUserLicenceResponse> UpdateUserLicenceAsync(UpdateUserLicenceRequest request);
    [OperationContract(Action = "http://tempuri.org/GetLicenceForUsername", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetLicenceForUsernameResponse> GetLicenceForUsernameAsync(GetLicenceForUsernameRequest request);
    [OperationContract(Action = "http://tempuri.org/UpdateUserLicenceInHermes", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<UpdateUserLicenceInHermesResponse> UpdateUserLicenceInHermesAsync(UpdateUserLicenceInHermesRequest request);
    [OperationContract(Action = "http://tempuri.org/GetDatabase", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetDatabaseResponse> GetDatabaseAsync(GetDatabaseRequest request);
    [OperationContract(Action = "http://tempuri.org/GetSUBContact", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetSUBContactResponse> GetSUBContactAsync(GetSUBContactRequest request);
    [OperationContract(Action = "http://tempuri.org/ShowDatabasesEditHostingData", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<ShowDatabasesEditHostingDataResponse> ShowDatabasesEditHostingDataAsync(ShowDatabasesEditHostingDataRequest request);
    [OperationContract(Action = "http://tempuri.org/GetDataFromSelectedDatabase", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetDataFromSelectedDatabaseResponse> GetDataFromSelectedDatabaseAsync(GetDataFromSelectedDatabaseRequest request);
    [OperationContract(Action = "http://tempuri.org/UpdateDatabaseData", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<UpdateDatabaseDataResponse> UpdateDatabaseDataAsync(UpdateDatabaseDataRequest request);
    [OperationContract(Action = "http://tempuri.org/UpdateDatabaseOnServer", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<UpdateDatabaseOnServerResponse> UpdateDatabaseOnServerAsync(UpdateDatabaseOnServerRequest request);
    [OperationContract(Action = "http://tempuri.org/InsertNewDatabase", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<InsertNewDatabaseResponse> InsertNewDatabaseAsync(InsertNewDatabaseRequest request);
    [OperationContract(Action = "http://tempuri.org/DeleteDatebase", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<DeleteDatebaseResponse> DeleteDatebaseAsync(DeleteDatebaseRequest request);
    [OperationContract(Action = "http://tempuri.org/ShowUsersEditHostingData", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<ShowUsersEditHostingDataResponse> ShowUsersEditHostingDataAsync(ShowUsersEditHostingDataRequest request);
    [OperationContract(Action = "http://tempuri.org/UpdateHostusersIsDisabled", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<UpdateHostusersIsDisabledResponse> UpdateHostusersIsDisabledAsync(UpdateHostusersIsDisabledRequest request);
    [OperationContract(Action = "http://tempuri.org/GetDataForSelectedUser", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetDataForSelectedUserResponse> GetDataForSelectedUserAsync(GetDataForSelectedUserRequest request);
    [OperationContract(Action = "http://tempuri.org/UpdateUsersData", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<UpdateUsersDataResponse> UpdateUsersDataAsync(UpdateUsersDataRequest request);
    [OperationContract(Action = "http://tempuri.org/InsertNewUser", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<InsertNewUserResponse> InsertNewUserAsync(InsertNewUserRequest request);
    [OperationContract(Action = "http://tempuri.org/DeleteUser", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<DeleteUserResponse> DeleteUserAsync(DeleteUserRequest request);
    [OperationContract(Action = "http://tempuri.org/ShowDBUsersEditHostingData", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<ShowDBUsersEditHostingDataResponse> ShowDBUsersEditHostingDataAsync(ShowDBUsersEditHostingDataRequest request);
    [OperationContract(Action = "http://tempuri.org/UpdateDBUsersData", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<UpdateDBUsersDataResponse> UpdateDBUsersDataAsync(UpdateDBUsersDataRequest request);
    [OperationContract(Action = "http://tempuri.org/InsertNewDBUser", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<InsertNewDBUserResponse> InsertNewDBUserAsync(InsertNewDBUserRequest request);
    [OperationContract(Action = "http://tempuri.org/DeleteDBUsers", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<DeleteDBUsersResponse> DeleteDBUsersAsync(DeleteDBUsersRequest request);
    [OperationContract(Action = "http://tempuri.org/SetDatabasesForUserID", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<SetDatabasesForUserIDResponse> SetDatabasesForUserIDAsync(SetDatabasesForUserIDRequest request);
    [OperationContract(Action = "http://tempuri.org/ShowDatabasesOwnerDifferences", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<ShowDatabasesOwnerDifferencesResponse> ShowDatabasesOwnerDifferencesAsync(ShowDatabasesOwnerDifferencesRequest request);
    [OperationContract(Action = "http://tempuri.org/GetNewDatabaseName", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<GetNewDatabaseNameResponse> GetNewDatabaseNameAsync(GetNewDatabaseNameRequest request);
    [OperationContract(Action = "http://tempuri.org/DuplicateDatabase", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<DuplicateDatabaseResponse> DuplicateDatabaseAsync(DuplicateDatabaseRequest request);
    [OperationContract(Action = "http://tempuri.org/testSelnera", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task testSelneraAsync();
    [OperationContract(Action = "http://tempuri.org/DatabaseMigration", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<ArrayOfXElement> DatabaseMigrationAsync(string IDDatabase, string NameDatabase, string ToServer, string FromServer, int UserIns, int idMigration, string sendMail, string WSUsername, string WSPassword);
    [OperationContract(Action = "http://tempuri.org/test123", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<string> test123Async();
    [OperationContract(Action = "http://tempuri.org/RestoreDatabase2", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task RestoreDatabase2Async(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, int nHostServerID, int iUserId, string UID, string sDatabase, string sTemplateDB, string sCompanyName, string acUserId, string acPassword, string cName, string cSurname, string email, string userlangid, string exc, string fileName);
    [OperationContract(Action = "http://tempuri.org/SetMasterShareCB", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<SetMasterShareCBResponse> SetMasterShareCBAsync(SetMasterShareCBRequest request);
    [OperationContract(Action = "http://tempuri.org/ListDatabasesByType", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<ListDatabasesByTypeResponse> ListDatabasesByTypeAsync(ListDatabasesByTypeRequest request);
    [OperationContract(Action = "http://tempuri.org/CreateUserAllDB", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<CreateUserAllDBResponse> CreateUserAllDBAsync(CreateUserAllDBRequest request);
    [OperationContract(Action = "http://tempuri.org/GetDatabaseUser", ReplyAction = "*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
    System.Threading.Tasks.Task<string> GetDatabaseUserAsync(string acDatabase);
  }
}
