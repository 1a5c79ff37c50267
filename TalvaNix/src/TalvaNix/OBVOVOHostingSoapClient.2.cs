namespace TalvaNix
{
    using System;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using System.Xml.Linq;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    public partial class OBVOVOHostingSoapClient : System.ServiceModel.ClientBase<OBVOVOHostingSoap>, OBVOVOHostingSoap
    {
        /// <summary>
        /// Implement this partial method to configure the service endpoint.
        /// </summary>
        /// <param name="serviceEndpoint">The endpoint to configure</param>
        /// <param name="clientCredentials">The client credentials</param>
        static partial void ConfigureEndpoint(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Description.ClientCredentials clientCredentials);
        
        public OBVOVOHostingSoapClient(EndpointConfiguration endpointConfiguration) : 
                base(GetBindingForEndpoint(endpointConfiguration), GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        public OBVOVOHostingSoapClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        public OBVOVOHostingSoapClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        public OBVOVOHostingSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public System.Threading.Tasks.Task<GetHostServersResponse> GetHostServersAsync(GetHostServersRequest request)
        {
            return base.Channel.GetHostServersAsync(request);
        }
        
        public System.Threading.Tasks.Task<StartUploadResponse> StartUploadAsync(StartUploadRequest request)
        {
            return base.Channel.StartUploadAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddUserResponse> AddUserAsync(AddUserRequest request)
        {
            return base.Channel.AddUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<UploadFileFromPAResponse> UploadFileFromPAAsync(UploadFileFromPARequest request)
        {
            return base.Channel.UploadFileFromPAAsync(request);
        }
        
        public System.Threading.Tasks.Task<UploadFileResponse> UploadFileAsync(UploadFileRequest request)
        {
            return base.Channel.UploadFileAsync(request);
        }
        
        public System.Threading.Tasks.Task<FinishUploadResponse> FinishUploadAsync(FinishUploadRequest request)
        {
            return base.Channel.FinishUploadAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetUploadedDBsResponse> GetUploadedDBsAsync(GetUploadedDBsRequest request)
        {
            return base.Channel.GetUploadedDBsAsync(request);
        }
        
        public System.Threading.Tasks.Task<ListLogRequestResponse> ListLogRequestAsync(ListLogRequestRequest request)
        {
            return base.Channel.ListLogRequestAsync(request);
        }
        
        public System.Threading.Tasks.Task<ListLogRequest2Response> ListLogRequest2Async(ListLogRequest2Request request)
        {
            return base.Channel.ListLogRequest2Async(request);
        }
        
        public System.Threading.Tasks.Task<setUsersPasswordsResponse> setUsersPasswordsAsync(setUsersPasswordsRequest request)
        {
            return base.Channel.setUsersPasswordsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetUsersInDatabaseResponse> GetUsersInDatabaseAsync(GetUsersInDatabaseRequest request)
        {
            return base.Channel.GetUsersInDatabaseAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetUsersInDatabase2Response> GetUsersInDatabase2Async(GetUsersInDatabase2Request request)
        {
            return base.Channel.GetUsersInDatabase2Async(request);
        }
        
        public System.Threading.Tasks.Task<GetConnectedUsersResponse> GetConnectedUsersAsync(GetConnectedUsersRequest request)
        {
            return base.Channel.GetConnectedUsersAsync(request);
        }
        
        public System.Threading.Tasks.Task<KillUsersResponse> KillUsersAsync(KillUsersRequest request)
        {
            return base.Channel.KillUsersAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetDownloadURLResponse> GetDownloadURLAsync(GetDownloadURLRequest request)
        {
            return base.Channel.GetDownloadURLAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetDownloadURL2Response> GetDownloadURL2Async(GetDownloadURL2Request request)
        {
            return base.Channel.GetDownloadURL2Async(request);
        }
        
        public System.Threading.Tasks.Task<string> checkGuidAsync(string guid)
        {
            return base.Channel.checkGuidAsync(guid);
        }
        
        public System.Threading.Tasks.Task<DetachDBResponse> DetachDBAsync(DetachDBRequest request)
        {
            return base.Channel.DetachDBAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetNewSerialAfterDownloadResponse> GetNewSerialAfterDownloadAsync(GetNewSerialAfterDownloadRequest request)
        {
            return base.Channel.GetNewSerialAfterDownloadAsync(request);
        }
        
        public System.Threading.Tasks.Task<CheckSerialBeforeUploadResponse> CheckSerialBeforeUploadAsync(CheckSerialBeforeUploadRequest request)
        {
            return base.Channel.CheckSerialBeforeUploadAsync(request);
        }
        
        public System.Threading.Tasks.Task<CheckSerialBeforeDownloadResponse> CheckSerialBeforeDownloadAsync(CheckSerialBeforeDownloadRequest request)
        {
            return base.Channel.CheckSerialBeforeDownloadAsync(request);
        }
        
        public System.Threading.Tasks.Task<string> SetNewSerialAfterUploadAsync(string cSerialNo, string dbName, int hostServerID, string subjekt)
        {
            return base.Channel.SetNewSerialAfterUploadAsync(cSerialNo, dbName, hostServerID, subjekt);
        }
        
        public System.Threading.Tasks.Task<string> SetNewSerialAfterUpload2Async(string cSerialNo, string dbName, int hostServerID, string subjekt, string owner)
        {
            return base.Channel.SetNewSerialAfterUpload2Async(cSerialNo, dbName, hostServerID, subjekt, owner);
        }
        
        public System.Threading.Tasks.Task<string> changePassAsync(string pass)
        {
            return base.Channel.changePassAsync(pass);
        }
        
        public System.Threading.Tasks.Task<UsernameReservationResponse> UsernameReservationAsync(UsernameReservationRequest request)
        {
            return base.Channel.UsernameReservationAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdatePAWdatabaseResponse> UpdatePAWdatabaseAsync(UpdatePAWdatabaseRequest request)
        {
            return base.Channel.UpdatePAWdatabaseAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateSELTATIXNewdatabaseResponse> UpdateSELTATIXNewdatabaseAsync(UpdateSELTATIXNewdatabaseRequest request)
        {
            return base.Channel.UpdateSELTATIXNewdatabaseAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateSELTATIXSerialNoResponse> UpdateSELTATIXSerialNoAsync(UpdateSELTATIXSerialNoRequest request)
        {
            return base.Channel.UpdateSELTATIXSerialNoAsync(request);
        }
        
        public System.Threading.Tasks.Task<RestoreDatabaseFromNewSerialResponse> RestoreDatabaseFromNewSerialAsync(RestoreDatabaseFromNewSerialRequest request)
        {
            return base.Channel.RestoreDatabaseFromNewSerialAsync(request);
        }
        
        public System.Threading.Tasks.Task<RestoreDatabaseForProviderResponse> RestoreDatabaseForProviderAsync(RestoreDatabaseForProviderRequest request)
        {
            return base.Channel.RestoreDatabaseForProviderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CreateUserResponse> CreateUserAsync(CreateUserRequest request)
        {
            return base.Channel.CreateUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<PACreateUser2Response> PACreateUser2Async(PACreateUser2Request request)
        {
            return base.Channel.PACreateUser2Async(request);
        }
        
        public System.Threading.Tasks.Task<PACreateUserResponse> PACreateUserAsync(PACreateUserRequest request)
        {
            return base.Channel.PACreateUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<IsHostAdminResponse> IsHostAdminAsync(IsHostAdminRequest request)
        {
            return base.Channel.IsHostAdminAsync(request);
        }
        
        public System.Threading.Tasks.Task<PAIsHostAdminResponse> PAIsHostAdminAsync(PAIsHostAdminRequest request)
        {
            return base.Channel.PAIsHostAdminAsync(request);
        }
        
        public System.Threading.Tasks.Task<PASetHostAdminResponse> PASetHostAdminAsync(PASetHostAdminRequest request)
        {
            return base.Channel.PASetHostAdminAsync(request);
        }
        
        public System.Threading.Tasks.Task<PAUsernamePrefixResponse> PAUsernamePrefixAsync(PAUsernamePrefixRequest request)
        {
            return base.Channel.PAUsernamePrefixAsync(request);
        }
        
        public System.Threading.Tasks.Task<PAChangeUserResponse> PAChangeUserAsync(PAChangeUserRequest request)
        {
            return base.Channel.PAChangeUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<PADeleteLoginResponse> PADeleteLoginAsync(PADeleteLoginRequest request)
        {
            return base.Channel.PADeleteLoginAsync(request);
        }
        
        public System.Threading.Tasks.Task<PADeleteDBUserResponse> PADeleteDBUserAsync(PADeleteDBUserRequest request)
        {
            return base.Channel.PADeleteDBUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<StartRestoreDatabaseResponse> StartRestoreDatabaseAsync(StartRestoreDatabaseRequest request)
        {
            return base.Channel.StartRestoreDatabaseAsync(request);
        }
        
        public System.Threading.Tasks.Task<RestoreDatabaseResponse> RestoreDatabaseAsync(RestoreDatabaseRequest request)
        {
            return base.Channel.RestoreDatabaseAsync(request);
        }
        
        public System.Threading.Tasks.Task SyncDbStorageConsumptionAsync()
        {
            return base.Channel.SyncDbStorageConsumptionAsync();
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> ListAllAsync(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, string exc)
        {
            return base.Channel.ListAllAsync(cSerialNo, UserSiteUsername, UserSitePassword, UserCompanyName, pantheon_uid, WSUsername, WSPassword, exc);
        }
        
        public System.Threading.Tasks.Task<DownloadFileResponse> DownloadFileAsync(DownloadFileRequest request)
        {
            return base.Channel.DownloadFileAsync(request);
        }
        
        public System.Threading.Tasks.Task<CheckContactHostingLicencesResponse> CheckContactHostingLicencesAsync(CheckContactHostingLicencesRequest request)
        {
            return base.Channel.CheckContactHostingLicencesAsync(request);
        }
        
        public System.Threading.Tasks.Task<ListDatabasesResponse> ListDatabasesAsync(ListDatabasesRequest request)
        {
            return base.Channel.ListDatabasesAsync(request);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> ListDatabases2Async(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, string exc, int anuserid)
        {
            return base.Channel.ListDatabases2Async(cSerialNo, UserSiteUsername, UserSitePassword, UserCompanyName, pantheon_uid, WSUsername, WSPassword, exc, anuserid);
        }
        
        public System.Threading.Tasks.Task<ListLicenceResponse> ListLicenceAsync(ListLicenceRequest request)
        {
            return base.Channel.ListLicenceAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateTemplateResponse> UpdateTemplateAsync(UpdateTemplateRequest request)
        {
            return base.Channel.UpdateTemplateAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetUserFromDBResponse> GetUserFromDBAsync(GetUserFromDBRequest request)
        {
            return base.Channel.GetUserFromDBAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetDatabaseForDBIDResponse> GetDatabaseForDBIDAsync(GetDatabaseForDBIDRequest request)
        {
            return base.Channel.GetDatabaseForDBIDAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetUsersForServerResponse> GetUsersForServerAsync(GetUsersForServerRequest request)
        {
            return base.Channel.GetUsersForServerAsync(request);
        }
        
        public System.Threading.Tasks.Task<PAGetUsersForServerResponse> PAGetUsersForServerAsync(PAGetUsersForServerRequest request)
        {
            return base.Channel.PAGetUsersForServerAsync(request);
        }
        
        public System.Threading.Tasks.Task<ListServersResponse> ListServersAsync(ListServersRequest request)
        {
            return base.Channel.ListServersAsync(request);
        }
        
        public System.Threading.Tasks.Task<CheckUserNameResponse> CheckUserNameAsync(CheckUserNameRequest request)
        {
            return base.Channel.CheckUserNameAsync(request);
        }
        
        public System.Threading.Tasks.Task<CheckUserNameGetNewResponse> CheckUserNameGetNewAsync(CheckUserNameGetNewRequest request)
        {
            return base.Channel.CheckUserNameGetNewAsync(request);
        }
        
        public System.Threading.Tasks.Task<CheckStatusForRequestResponse> CheckStatusForRequestAsync(CheckStatusForRequestRequest request)
        {
            return base.Channel.CheckStatusForRequestAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetSerialnosForCompanyResponse> GetSerialnosForCompanyAsync(GetSerialnosForCompanyRequest request)
        {
            return base.Channel.GetSerialnosForCompanyAsync(request);
        }
        
        public System.Threading.Tasks.Task<CheckIfUserExistsOnServerResponse> CheckIfUserExistsOnServerAsync(CheckIfUserExistsOnServerRequest request)
        {
            return base.Channel.CheckIfUserExistsOnServerAsync(request);
        }
        
        public System.Threading.Tasks.Task<CheckCompanyAndDBName1Response> CheckCompanyAndDBName1Async(CheckCompanyAndDBName1Request request)
        {
            return base.Channel.CheckCompanyAndDBName1Async(request);
        }
        
        public System.Threading.Tasks.Task<GetRandomPasswordsResponse> GetRandomPasswordsAsync(GetRandomPasswordsRequest request)
        {
            return base.Channel.GetRandomPasswordsAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddUserToServerBasicResponse> AddUserToServerBasicAsync(AddUserToServerBasicRequest request)
        {
            return base.Channel.AddUserToServerBasicAsync(request);
        }
        
        public System.Threading.Tasks.Task<ResetPasswordForHostDatabaseUserResponse> ResetPasswordForHostDatabaseUserAsync(ResetPasswordForHostDatabaseUserRequest request)
        {
            return base.Channel.ResetPasswordForHostDatabaseUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<ListTemplateDBResponse> ListTemplateDBAsync(ListTemplateDBRequest request)
        {
            return base.Channel.ListTemplateDBAsync(request);
        }
        
        public System.Threading.Tasks.Task HostServersDataSyncOldAsync()
        {
            return base.Channel.HostServersDataSyncOldAsync();
        }
        
        public System.Threading.Tasks.Task<int> FromToMaxAsync()
        {
            return base.Channel.FromToMaxAsync();
        }
        
        public System.Threading.Tasks.Task<string> HostSyncHostDBUsersAsync()
        {
            return base.Channel.HostSyncHostDBUsersAsync();
        }
        
        public System.Threading.Tasks.Task<string> SyncHostDatabasesAsync()
        {
            return base.Channel.SyncHostDatabasesAsync();
        }
        
        public System.Threading.Tasks.Task<string> HostServersDataSync2Async(int from, int to)
        {
            return base.Channel.HostServersDataSync2Async(from, to);
        }
        
        public System.Threading.Tasks.Task<DropDBUserResponse> DropDBUserAsync(DropDBUserRequest request)
        {
            return base.Channel.DropDBUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<CheckConnectionToServerResponse> CheckConnectionToServerAsync(CheckConnectionToServerRequest request)
        {
            return base.Channel.CheckConnectionToServerAsync(request);
        }
        
        public System.Threading.Tasks.Task<CheckIfUserExistsOnServerByUsernameResponse> CheckIfUserExistsOnServerByUsernameAsync(CheckIfUserExistsOnServerByUsernameRequest request)
        {
            return base.Channel.CheckIfUserExistsOnServerByUsernameAsync(request);
        }
        
        public System.Threading.Tasks.Task<MergeUsersResponse> MergeUsersAsync(MergeUsersRequest request)
        {
            return base.Channel.MergeUsersAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetUsersFromMailResponse> GetUsersFromMailAsync(GetUsersFromMailRequest request)
        {
            return base.Channel.GetUsersFromMailAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateUserLicenceResponse> UpdateUserLicenceAsync(UpdateUserLicenceRequest request)
        {
            return base.Channel.UpdateUserLicenceAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetLicenceForUsernameResponse> GetLicenceForUsernameAsync(GetLicenceForUsernameRequest request)
        {
            return base.Channel.GetLicenceForUsernameAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateUserLicenceInHermesResponse> UpdateUserLicenceInHermesAsync(UpdateUserLicenceInHermesRequest request)
        {
            return base.Channel.UpdateUserLicenceInHermesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetDatabaseResponse> GetDatabaseAsync(GetDatabaseRequest request)
        {
            return base.Channel.GetDatabaseAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetSUBContactResponse> GetSUBContactAsync(GetSUBContactRequest request)
        {
            return base.Channel.GetSUBContactAsync(request);
        }
        
        public System.Threading.Tasks.Task<ShowDatabasesEditHostingDataResponse> ShowDatabasesEditHostingDataAsync(ShowDatabasesEditHostingDataRequest request)
        {
            return base.Channel.ShowDatabasesEditHostingDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetDataFromSelectedDatabaseResponse> GetDataFromSelectedDatabaseAsync(GetDataFromSelectedDatabaseRequest request)
        {
            return base.Channel.GetDataFromSelectedDatabaseAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateDatabaseDataResponse> UpdateDatabaseDataAsync(UpdateDatabaseDataRequest request)
        {
            return base.Channel.UpdateDatabaseDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateDatabaseOnServerResponse> UpdateDatabaseOnServerAsync(UpdateDatabaseOnServerRequest request)
        {
            return base.Channel.UpdateDatabaseOnServerAsync(request);
        }
        
        public System.Threading.Tasks.Task<InsertNewDatabaseResponse> InsertNewDatabaseAsync(InsertNewDatabaseRequest request)
        {
            return base.Channel.InsertNewDatabaseAsync(request);
        }
        
        public System.Threading.Tasks.Task<DeleteDatebaseResponse> DeleteDatebaseAsync(DeleteDatebaseRequest request)
        {
            return base.Channel.DeleteDatebaseAsync(request);
        }
        
        public System.Threading.Tasks.Task<ShowUsersEditHostingDataResponse> ShowUsersEditHostingDataAsync(ShowUsersEditHostingDataRequest request)
        {
            return base.Channel.ShowUsersEditHostingDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateHostusersIsDisabledResponse> UpdateHostusersIsDisabledAsync(UpdateHostusersIsDisabledRequest request)
        {
            return base.Channel.UpdateHostusersIsDisabledAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetDataForSelectedUserResponse> GetDataForSelectedUserAsync(GetDataForSelectedUserRequest request)
        {
            return base.Channel.GetDataForSelectedUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateUsersDataResponse> UpdateUsersDataAsync(UpdateUsersDataRequest request)
        {
            return base.Channel.UpdateUsersDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<InsertNewUserResponse> InsertNewUserAsync(InsertNewUserRequest request)
        {
            return base.Channel.InsertNewUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<DeleteUserResponse> DeleteUserAsync(DeleteUserRequest request)
        {
            return base.Channel.DeleteUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<ShowDBUsersEditHostingDataResponse> ShowDBUsersEditHostingDataAsync(ShowDBUsersEditHostingDataRequest request)
        {
            return base.Channel.ShowDBUsersEditHostingDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateDBUsersDataResponse> UpdateDBUsersDataAsync(UpdateDBUsersDataRequest request)
        {
            return base.Channel.UpdateDBUsersDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<InsertNewDBUserResponse> InsertNewDBUserAsync(InsertNewDBUserRequest request)
        {
            return base.Channel.InsertNewDBUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<DeleteDBUsersResponse> DeleteDBUsersAsync(DeleteDBUsersRequest request)
        {
            return base.Channel.DeleteDBUsersAsync(request);
        }
        
        public System.Threading.Tasks.Task<SetDatabasesForUserIDResponse> SetDatabasesForUserIDAsync(SetDatabasesForUserIDRequest request)
        {
            return base.Channel.SetDatabasesForUserIDAsync(request);
        }
        
        public System.Threading.Tasks.Task<ShowDatabasesOwnerDifferencesResponse> ShowDatabasesOwnerDifferencesAsync(ShowDatabasesOwnerDifferencesRequest request)
        {
            return base.Channel.ShowDatabasesOwnerDifferencesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetNewDatabaseNameResponse> GetNewDatabaseNameAsync(GetNewDatabaseNameRequest request)
        {
            return base.Channel.GetNewDatabaseNameAsync(request);
        }
        
        public System.Threading.Tasks.Task<DuplicateDatabaseResponse> DuplicateDatabaseAsync(DuplicateDatabaseRequest request)
        {
            return base.Channel.DuplicateDatabaseAsync(request);
        }
        
        public System.Threading.Tasks.Task testLukaAsync()
        {
            return base.Channel.testLukaAsync();
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> DatabaseMigrationAsync(string IDDatabase, string NameDatabase, string ToServer, string FromServer, int UserIns, int idMigration, string sendMail, string WSUsername, string WSPassword)
        {
            return base.Channel.DatabaseMigrationAsync(IDDatabase, NameDatabase, ToServer, FromServer, UserIns, idMigration, sendMail, WSUsername, WSPassword);
        }
        
        public System.Threading.Tasks.Task<string> test123Async()
        {
            return base.Channel.test123Async();
        }
        
        public System.Threading.Tasks.Task RestoreDatabase2Async(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, int nHostServerID, int iUserId, string UID, string sDatabase, string sTemplateDB, string sCompanyName, string acUserId, string acPassword, string cName, string cSurname, string email, string userlangid, string exc, string fileName)
        {
            return base.Channel.RestoreDatabase2Async(cSerialNo, UserSiteUsername, UserSitePassword, UserCompanyName, pantheon_uid, WSUsername, WSPassword, nHostServerID, iUserId, UID, sDatabase, sTemplateDB, sCompanyName, acUserId, acPassword, cName, cSurname, email, userlangid, exc, fileName);
        }
        
        public System.Threading.Tasks.Task<SetMasterShareCBResponse> SetMasterShareCBAsync(SetMasterShareCBRequest request)
        {
            return base.Channel.SetMasterShareCBAsync(request);
        }
        
        public System.Threading.Tasks.Task<ListDatabasesByTypeResponse> ListDatabasesByTypeAsync(ListDatabasesByTypeRequest request)
        {
            return base.Channel.ListDatabasesByTypeAsync(request);
        }
        
        public System.Threading.Tasks.Task<CreateUserAllDBResponse> CreateUserAllDBAsync(CreateUserAllDBRequest request)
        {
            return base.Channel.CreateUserAllDBAsync(request);
        }
        
        public System.Threading.Tasks.Task<string> GetDatabaseUserAsync(string acDatabase)
        {
            return base.Channel.GetDatabaseUserAsync(acDatabase);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.OBVOVOHostingSoap))
            {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.OBVOVOHostingSoap12))
            {
                System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
                System.ServiceModel.Channels.TextMessageEncodingBindingElement textBindingElement = new System.ServiceModel.Channels.TextMessageEncodingBindingElement();
                textBindingElement.MessageVersion = System.ServiceModel.Channels.MessageVersion.CreateVersion(System.ServiceModel.EnvelopeVersion.Soap12, System.ServiceModel.Channels.AddressingVersion.None);
                result.Elements.Add(textBindingElement);
                System.ServiceModel.Channels.HttpsTransportBindingElement httpsBindingElement = new System.ServiceModel.Channels.HttpsTransportBindingElement();
                httpsBindingElement.AllowCookies = true;
                httpsBindingElement.MaxBufferSize = int.MaxValue;
                httpsBindingElement.MaxReceivedMessageSize = 2147483647;
                result.Elements.Add(httpsBindingElement);
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.OBVOVOHostingSoap))
            {
                return new System.ServiceModel.EndpointAddress("https://hosting.vendor.example/wstalvanix/OBVOVOHosting.asmx");
            }
            if ((endpointConfiguration == EndpointConfiguration.OBVOVOHostingSoap12))
            {
                return new System.ServiceModel.EndpointAddress("https://hosting.vendor.example/wstalvanix/OBVOVOHosting.asmx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        public enum EndpointConfiguration
        {
            OBVOVOHostingSoap,
            OBVOVOHostingSoap12,
        }
    }

    [System.Xml.Serialization.XmlSchemaProviderAttribute(null, IsAny = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil-lib", "2.0.0.2")]
    public partial class ArrayOfXElement : System.Xml.Serialization.IXmlSerializable
    {
        private System.Collections.Generic.List<System.Xml.Linq.XElement> nodesList = new System.Collections.Generic.List<System.Xml.Linq.XElement>();
        
        public ArrayOfXElement()
        {
        }
        
        public virtual System.Collections.Generic.List<System.Xml.Linq.XElement> Nodes
        {
            get
            {
                return this.nodesList;
            }
        }
        
        public virtual System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new System.NotImplementedException();
        }
        
        public virtual void WriteXml(System.Xml.XmlWriter writer)
        {
            System.Collections.Generic.IEnumerator<System.Xml.Linq.XElement> enumerator = this.nodesList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ((System.Xml.Serialization.IXmlSerializable)(enumerator.Current)).WriteXml(writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        
        public virtual void ReadXml(System.Xml.XmlReader reader)
        {
            while ((reader.NodeType != System.Xml.XmlNodeType.EndElement))
            {
                if ((reader.NodeType == System.Xml.XmlNodeType.Element))
                {
                    System.Xml.Linq.XElement elem = new System.Xml.Linq.XElement("default");
                    ((System.Xml.Serialization.IXmlSerializable)(elem)).ReadXml(reader);
                    this.Nodes.Add(elem);
                }
                else
                {
                    reader.Skip();
                }
            }
        }
    }
}
