/*
 * Defines the request and response messages that a WCF client exchanges with a SOAP service to
 * list servers, create a user, upload file chunks, finish an upload, list uploaded databases and
 * request a log list. Each class is a wrapped message contract. Its public fields become child
 * elements of one wrapper element in a shared XML namespace, written and read in ascending Order.
 * Request classes carry the operation's arguments, and every response class pairs a result member
 * with an exc string. Every request here carries cSerialNo, and the upload and finish requests
 * also share guid, acUserId and hostServerID.
 */
namespace TalvaNix {
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.ServiceModel;

    /// <summary>
    /// Request body for ListServersNotMobile. Because IsWrapped is true, the body is a single
    /// ListServersNotMobile element whose children appear in this order: cSerialNo,
    /// UserSiteUsername, UserSitePassword, UserCompanyName, pantheon_uid, WSUsername, WSPassword
    /// and anuserid, following Order 0 through 7. DebuggerStepThrough makes the debugger step over
    /// this class's members instead of stopping inside them.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListServersNotMobile", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ListServersNotMobileRequest {
        
        /// <summary>
        /// Order fixes this element's position inside the wrapper. Renumbering, renaming or
        /// changing the namespace of any member changes the XML the service receives, so these
        /// values must keep matching the service's contract.
        /// </summary>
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

        /// <summary>
        /// anuserid is an int, so it can never be absent. A request built with the parameterless
        /// constructor sends 0 here unless the field is assigned.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public int anuserid;
        
        /// <summary>
        /// Leaves every string null and anuserid at 0. This lets the serializer create an empty
        /// instance and then fill the fields from the message elements, and it lets callers set
        /// fields one by one.
        /// </summary>
        public ListServersNotMobileRequest() {
        }
        
        /// <summary>
        /// Copies each argument into the field with the same name, in the same order as the Order
        /// values. The first seven parameters are all strings, so two swapped arguments still
        /// compile and only show up as wrong values at the service.
        /// </summary>
        public ListServersNotMobileRequest(string cSerialNo, string UserSiteUsername, string UserSitePassword, string UserCompanyName, string pantheon_uid, string WSUsername, string WSPassword, int anuserid) {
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
    
    /// <summary>
    /// Reply to ListServersNotMobile. It is read from a ListServersNotMobileResponse wrapper
    /// element with the result first and exc second, so both members must keep Order 0 and 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListServersNotMobileResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ListServersNotMobileResponse {
        
        /// <summary>
        /// The result is typed as ArrayOfXElement, so callers receive XML content rather than a
        /// typed list, and they have to read the elements themselves.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement ListServersNotMobileResult;
        
        /// <summary>
        /// A second string returned alongside the result. A caller should check it as well as the
        /// result, since the reply carries both.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public ListServersNotMobileResponse() {
        }
        
        /// <summary>
        /// Sets both members at once. This is mainly useful for building a reply by hand, for
        /// example in tests.
        /// </summary>
        public ListServersNotMobileResponse(ArrayOfXElement ListServersNotMobileResult, string exc) {
            this.ListServersNotMobileResult = ListServersNotMobileResult;
            this.exc = exc;
        }
    }

    

    /// <summary>
    /// Request body for CreateUserSQL, with twenty members in Order 0 through 19. Their sequence
    /// inside the CreateUserSQL wrapper must match the service exactly. Inserting a field anywhere
    /// but the end shifts every later member.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateUserSQL", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateUserSQLRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string WSUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string WSPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string acCompanyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string cDBName;
        
        /// <summary>
        /// hostServerID is an int here, whereas UploadFileRequest, UploadFileFromPARequest and
        /// FinishUploadRequest send a field of the same name as a string. Any value passed between
        /// these calls must be converted.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int hostServerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string acUserId;
        
        /// <summary>
        /// nUserIns is an int, so it is always written and defaults to 0 when not set.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public int nUserIns;
        
        /// <summary>
        /// cUserIDold is a separate string from acUserId (Order 6), and both travel in the same
        /// message.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string cUserIDold;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string acPassword;
        
        /// <summary>
        /// ConvertPassword is sent as its own string member next to acPassword. This code does not
        /// derive one from the other.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string ConvertPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public string cName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string cSurname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public string email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
        public string acPhone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=15)]
        public string UID;
        
        /// <summary>
        /// iMode is a string, not a number, so the caller must supply its textual form.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=16)]
        public string iMode;
        
        /// <summary>
        /// anUserID and dbID are ints, so 0 is sent for either one when it is left unassigned.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=17)]
        public int anUserID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=18)]
        public int dbID;
        
        /// <summary>
        /// allDB is the last member (Order 19). A new member added after it would take Order 20.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=19)]
        public string allDB;
        
        public CreateUserSQLRequest() {
        }
        
        /// <summary>
        /// Assigns all twenty fields in Order sequence. Several runs of adjacent parameters share a
        /// type, for example cName, cSurname, email and acPhone, so argument order must be checked
        /// by name, because the compiler will not catch a swap.
        /// </summary>
        public CreateUserSQLRequest(string cSerialNo, string WSUsername, string WSPassword, string acCompanyName, string cDBName, int hostServerID, string acUserId, int nUserIns, string cUserIDold, string acPassword, string ConvertPassword, string cName, string cSurname, string email, string acPhone, string UID, string iMode, int anUserID, int dbID, string allDB) {
            this.cSerialNo = cSerialNo;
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
            this.allDB = allDB;
        }
    }
    
    /// <summary>
    /// Reply to CreateUserSQL. Unlike the list operations, its result is a plain string, followed
    /// by exc.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateUserSQLResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateUserSQLResponse {
        
        /// <summary>
        /// The string result of CreateUserSQL. Its content is whatever text the service places in
        /// the CreateUserSQLResult element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string CreateUserSQLResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public CreateUserSQLResponse() {
        }
        
        public CreateUserSQLResponse(string CreateUserSQLResult, string exc) {
            this.CreateUserSQLResult = CreateUserSQLResult;
            this.exc = exc;
        }
    }

    
    
    
    
    
    /// <summary>
    /// Reply shape for AddUser, read from an AddUserResponse wrapper. It has a string result at
    /// Order 0 and exc at Order 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class AddUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string AddUserResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public AddUserResponse() {
        }
        
        public AddUserResponse(string AddUserResult, string exc) {
            this.AddUserResult = AddUserResult;
            this.exc = exc;
        }
    }
    
    /// <summary>
    /// Request body for UploadFileFromPA. Its members, types and Order values are identical to
    /// UploadFileRequest. Only the wrapper name differs, and that name is what selects which
    /// operation's element the message forms.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadFileFromPA", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class UploadFileFromPARequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string fileName;
        
        /// <summary>
        /// XmlElement with DataType base64Binary maps the byte array to the XML Schema base64Binary
        /// type, so the chunk travels as base64 text inside the element. The text is roughly four
        /// characters for every three bytes, which inflates message size.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] chunk;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string cSerialNo;
        
        /// <summary>
        /// guid is a string, so the caller chooses its format. The same string value is expected in
        /// the later requests that carry a guid.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string guid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string acUserId;
        
        /// <summary>
        /// hostServerID is a string in this message, unlike the int member of the same name in
        /// CreateUserSQLRequest.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string hostServerID;
        
        public UploadFileFromPARequest() {
        }
        
        /// <summary>
        /// Fills the six members in Order sequence. fileName precedes chunk, and the four
        /// identifier strings follow. Swapping two identifiers compiles without error.
        /// </summary>
        public UploadFileFromPARequest(string fileName, byte[] chunk, string cSerialNo, string guid, string acUserId, string hostServerID) {
            this.fileName = fileName;
            this.chunk = chunk;
            this.cSerialNo = cSerialNo;
            this.guid = guid;
            this.acUserId = acUserId;
            this.hostServerID = hostServerID;
        }
    }
    
    /// <summary>
    /// Reply to UploadFileFromPA, with a string result followed by exc in the
    /// UploadFileFromPAResponse wrapper.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadFileFromPAResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class UploadFileFromPAResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string UploadFileFromPAResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public UploadFileFromPAResponse() {
        }
        
        public UploadFileFromPAResponse(string UploadFileFromPAResult, string exc) {
            this.UploadFileFromPAResult = UploadFileFromPAResult;
            this.exc = exc;
        }
    }
    
    /// <summary>
    /// Request body for UploadFile. Each message carries one chunk together with the file name and
    /// the cSerialNo, guid, acUserId and hostServerID identifiers. It has the same layout as
    /// UploadFileFromPARequest, but it is wrapped in an UploadFile element.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadFile", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class UploadFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string fileName;
        
        /// <summary>
        /// Same base64Binary mapping as in UploadFileFromPARequest. The byte array is written as
        /// base64 text in the chunk element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] chunk;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string guid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string acUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string hostServerID;
        
        public UploadFileRequest() {
        }
        
        /// <summary>
        /// Assigns the file name, chunk bytes and four identifiers in Order sequence. Only the
        /// chunk parameter is not a string.
        /// </summary>
        public UploadFileRequest(string fileName, byte[] chunk, string cSerialNo, string guid, string acUserId, string hostServerID) {
            this.fileName = fileName;
            this.chunk = chunk;
            this.cSerialNo = cSerialNo;
            this.guid = guid;
            this.acUserId = acUserId;
            this.hostServerID = hostServerID;
        }
    }
    
    /// <summary>
    /// Reply to UploadFile, carrying the string result and exc in the UploadFileResponse wrapper.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadFileResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class UploadFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string UploadFileResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public UploadFileResponse() {
        }
        
        public UploadFileResponse(string UploadFileResult, string exc) {
            this.UploadFileResult = UploadFileResult;
            this.exc = exc;
        }
    }
    
    /// <summary>
    /// Request body for FinishUpload. It carries the same four identifiers as the upload requests,
    /// in the same relative order, but has no fileName or chunk member.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FinishUpload", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FinishUploadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string guid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string acUserId;
        
        /// <summary>
        /// Again a string, matching the upload requests rather than CreateUserSQLRequest.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string hostServerID;
        
        public FinishUploadRequest() {
        }
        
        /// <summary>
        /// Sets the four identifiers in Order sequence. All four are strings, so argument order is
        /// not checked by the compiler.
        /// </summary>
        public FinishUploadRequest(string cSerialNo, string guid, string acUserId, string hostServerID) {
            this.cSerialNo = cSerialNo;
            this.guid = guid;
            this.acUserId = acUserId;
            this.hostServerID = hostServerID;
        }
    }
    
    /// <summary>
    /// Reply to FinishUpload, with a string result at Order 0 and exc at Order 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FinishUploadResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FinishUploadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string FinishUploadResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public FinishUploadResponse() {
        }
        
        public FinishUploadResponse(string FinishUploadResult, string exc) {
            this.FinishUploadResult = FinishUploadResult;
            this.exc = exc;
        }
    }
    
    /// <summary>
    /// Request body for GetUploadedDBs, whose wrapper holds a single cSerialNo element. An instance
    /// made with the parameterless constructor leaves it null.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUploadedDBs", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetUploadedDBsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        public GetUploadedDBsRequest() {
        }
        
        public GetUploadedDBsRequest(string cSerialNo) {
            this.cSerialNo = cSerialNo;
        }
    }
    
    /// <summary>
    /// Reply to GetUploadedDBs. Like ListServersNotMobileResponse, it returns ArrayOfXElement
    /// content followed by exc.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUploadedDBsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetUploadedDBsResponse {
        
        /// <summary>
        /// XML content the caller must read itself. Its element names and structure are set by the
        /// service, not by this class.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetUploadedDBsResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string exc;
        
        public GetUploadedDBsResponse() {
        }
        
        public GetUploadedDBsResponse(ArrayOfXElement GetUploadedDBsResult, string exc) {
            this.GetUploadedDBsResult = GetUploadedDBsResult;
            this.exc = exc;
        }
    }

    /// <summary>
    /// Request body for the operation whose wrapper element is named ListLogRequest. The class name
    /// adds a second Request suffix, but the XML element is named by WrapperName, so renaming the
    /// class does not change the message.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListLogRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ListLogRequestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string cSerialNo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string guid;

        public ListLogRequestRequest() {
        }
        
        /// <summary>
        /// Sets cSerialNo (Order 0) and guid (Order 1). Both are strings, so passing them in the
        /// wrong order still compiles.
        /// </summary>
        public ListLogRequestRequest(string cSerialNo, string guid) {
            this.cSerialNo = cSerialNo;
            this.guid = guid;
        }
    }
}
