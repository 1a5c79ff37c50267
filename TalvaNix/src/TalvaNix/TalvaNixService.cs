/*
 * Defines wrapped message contracts for the GetHostServers, StartUpload and AddUser operations.
 * Each request class carries the call's arguments as string body members in a fixed order, and
 * each response class pairs the returned value with a string member named exc. Wrapper names, the
 * namespace and the Order values together set the XML the client sends and expects, so they must
 * match the service. Fields are public and unchecked, and each class keeps a parameterless
 * constructor for the serializer.
 */
namespace TalvaNix {
  /// <summary>
  /// Wrapped contract: both strings are sent as child elements inside a GetHostServers element,
  /// cSerialNo first and then acUserId.
  /// </summary>
  [global::System.Diagnostics.DebuggerStepThroughAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
  [global::System.ServiceModel.MessageContractAttribute(WrapperName="GetHostServers", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
  public class GetHostServersRequest {
    
    /// <summary>
    /// Order fixes the element position inside the wrapper, so changing it changes the wire format.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string cSerialNo;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string acUserId;
    
    /// <summary>
    /// The serializer creates an empty instance with this constructor and then fills the fields.
    /// </summary>
    public GetHostServersRequest() {
    }
    
    /// <summary>
    /// Stores the arguments as given; null values are kept and serialized like any other.
    /// </summary>
    public GetHostServersRequest(string cSerialNo, string acUserId) {
      this.cSerialNo = cSerialNo;
      this.acUserId = acUserId;
    }
  }
  
  /// <summary>
  /// Reply wrapper in which GetHostServersResult comes before exc in the body.
  /// </summary>
  [global::System.Diagnostics.DebuggerStepThroughAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
  [global::System.ServiceModel.MessageContractAttribute(WrapperName="GetHostServersResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
  public class GetHostServersResponse {
    
    /// <summary>
    /// Typed as TalvaNix.ArrayOfXElement, a separate class from the one in the PaNewsReference
    /// namespace.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public TalvaNix.ArrayOfXElement GetHostServersResult;
    
    /// <summary>
    /// A second body member returned alongside the result; nothing in these classes reads or
    /// interprets it.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string exc;
    
    public GetHostServersResponse() {
    }
    
    public GetHostServersResponse(TalvaNix.ArrayOfXElement GetHostServersResult, string exc) {
      this.GetHostServersResult = GetHostServersResult;
      this.exc = exc;
    }
  }
  
  /// <summary>
  /// Eight string members in fixed order 0 to 7. The positional constructor takes them in the same
  /// order, so swapping two arguments still compiles but puts the values in the wrong elements.
  /// </summary>
  [global::System.Diagnostics.DebuggerStepThroughAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
  [global::System.ServiceModel.MessageContractAttribute(WrapperName="StartUpload", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
  public class StartUploadRequest {
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string cSerialNo;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string hostServerID;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public string acUserId;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
    public string sDBNameOld;
    
    /// <summary>
    /// acPassword is an ordinary string body member; these classes apply no encoding to it.
    /// </summary>
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
    public string acPassword;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
    public string cName;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
    public string cSurname;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
    public string email;
    
    public StartUploadRequest() {
    }
    
    public StartUploadRequest(string cSerialNo, string hostServerID, string acUserId, string sDBNameOld, string acPassword, string cName, string cSurname, string email) {
      this.cSerialNo = cSerialNo;
      this.hostServerID = hostServerID;
      this.acUserId = acUserId;
      this.sDBNameOld = sDBNameOld;
      this.acPassword = acPassword;
      this.cName = cName;
      this.cSurname = cSurname;
      this.email = email;
    }
  }
  
  /// <summary>
  /// Reply with StartUploadResult, a plain string here unlike GetHostServersResult, followed by
  /// exc.
  /// </summary>
  [global::System.Diagnostics.DebuggerStepThroughAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
  [global::System.ServiceModel.MessageContractAttribute(WrapperName="StartUploadResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
  public class StartUploadResponse {
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string StartUploadResult;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string exc;
    
    public StartUploadResponse() {
    }
    
    public StartUploadResponse(string StartUploadResult, string exc) {
      this.StartUploadResult = StartUploadResult;
      this.exc = exc;
    }
  }
  
  /// <summary>
  /// Also eight strings, but guid sits at position 1 and there is no sDBNameOld. Its order
  /// therefore differs from StartUploadRequest even though most names repeat.
  /// </summary>
  [global::System.Diagnostics.DebuggerStepThroughAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
  [global::System.ServiceModel.MessageContractAttribute(WrapperName="AddUser", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
  public class AddUserRequest {
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string cSerialNo;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string guid;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public string hostServerID;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
    public string acUserId;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
    public string acPassword;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
    public string cName;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
    public string cSurname;
    
    [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
    public string email;
    
    public AddUserRequest() {
    }
    
    /// <summary>
    /// Fields are filled by position, matching Order 0 to 7 above.
    /// </summary>
    public AddUserRequest(string cSerialNo, string guid, string hostServerID, string acUserId, string acPassword, string cName, string cSurname, string email) {
      this.cSerialNo = cSerialNo;
      this.guid = guid;
      this.hostServerID = hostServerID;
      this.acUserId = acUserId;
      this.acPassword = acPassword;
      this.cName = cName;
      this.cSurname = cSurname;
      this.email = email;
    }
  }
}
