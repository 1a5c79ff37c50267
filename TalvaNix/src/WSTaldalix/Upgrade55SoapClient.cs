/*
 * Client for the Upgrade55Soap contract, built on WCF's ClientBase. Each operation appears twice:
 * an explicit interface method that sends a whole request object through the channel, and a public
 * overload that takes plain arguments. The overload builds the request and its Body, copies the
 * arguments in, and reaches the explicit method by casting this to the interface. Binding and
 * address come from the two static helpers at the end, chosen by the same enum value that also
 * names the endpoint. Open and close are offered as tasks over the begin/end pairs.
 */
namespace WSTaldalix {
  [global::System.Diagnostics.DebuggerStepThroughAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class Upgrade55SoapClient : System.ServiceModel.ClientBase<Upgrade55Soap>, Upgrade55Soap {

    /// <summary>
    /// Upgrade55Soap selects a SOAP 1.1 basic binding and Upgrade55Soap12 a SOAP 1.2 custom
    /// binding; both point at one address.
    /// </summary>
    public enum EndpointConfiguration
    {

      Upgrade55Soap,

      Upgrade55Soap12,
    }

    /// <summary>
    /// The static helpers run inside the base-constructor call, before the instance exists. For a
    /// value outside the two enum members they throw InvalidOperationException, so construction
    /// fails.
    /// </summary>
    public Upgrade55SoapClient(EndpointConfiguration endpointConfiguration) :
      base(Upgrade55SoapClient.GetBindingForEndpoint(endpointConfiguration), Upgrade55SoapClient.GetEndpointAddress(endpointConfiguration))
    {
      this.Endpoint.Name = endpointConfiguration.ToString();
    }

    /// <summary>
    /// The binding follows the enum, while the address comes from the string and is parsed as a
    /// URI. Both bindings use HTTPS transport, so the address must be https.
    /// </summary>
    public Upgrade55SoapClient(EndpointConfiguration endpointConfiguration, string remoteAddress) :
      base(Upgrade55SoapClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
    {
      this.Endpoint.Name = endpointConfiguration.ToString();
    }

    /// <summary>
    /// Same as the string overload, with a ready-made EndpointAddress.
    /// </summary>
    public Upgrade55SoapClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) :
      base(Upgrade55SoapClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress)
    {
      this.Endpoint.Name = endpointConfiguration.ToString();
    }

    /// <summary>
    /// Uses the caller's binding as given and does not set Endpoint.Name.
    /// </summary>
    public Upgrade55SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
      base(binding, remoteAddress)
    {
    }

    /// <summary>
    /// Explicit implementation, reachable only through an Upgrade55Soap reference, and hidden from
    /// normal code completion by the Advanced browsable state. It forwards the request untouched
    /// and returns the channel's task without awaiting, so faults show up when the caller awaits.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<WSTaldalix.HelloWorldResponse> WSTaldalix.Upgrade55Soap.HelloWorldAsync(WSTaldalix.HelloWorldRequest request) {
      return base.Channel.HelloWorldAsync(request);
    }

    /// <summary>
    /// Attaches an empty body because the operation has no arguments. The cast to the interface is
    /// needed because the request-taking method exists only as an explicit implementation.
    /// </summary>
    public global::System.Threading.Tasks.Task<WSTaldalix.HelloWorldResponse> HelloWorldAsync() {
      WSTaldalix.HelloWorldRequest inValue = new WSTaldalix.HelloWorldRequest();
      inValue.Body = new WSTaldalix.HelloWorldRequestBody();
      return ((WSTaldalix.Upgrade55Soap)(this)).HelloWorldAsync(inValue);
    }

    /// <summary>
    /// Same forwarding pattern: the request object reaches the channel unchanged and the task is
    /// returned as is.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<WSTaldalix.IsValidUCResponse> WSTaldalix.Upgrade55Soap.IsValidUCAsync(WSTaldalix.IsValidUCRequest request) {
      return base.Channel.IsValidUCAsync(request);
    }

    /// <summary>
    /// Copies both strings into a new body without checking them, so null values are passed on to
    /// the service.
    /// </summary>
    public global::System.Threading.Tasks.Task<WSTaldalix.IsValidUCResponse> IsValidUCAsync(string cSerialNo, string cServer) {
      WSTaldalix.IsValidUCRequest inValue = new WSTaldalix.IsValidUCRequest();
      inValue.Body = new WSTaldalix.IsValidUCRequestBody();
      inValue.Body.cSerialNo = cSerialNo;
      inValue.Body.cServer = cServer;
      return ((WSTaldalix.Upgrade55Soap)(this)).IsValidUCAsync(inValue);
    }

    /// <summary>
    /// Forwarding only. The response keeps its wrapper, so the caller takes the result out of it.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<WSTaldalix.GetAuthorisationCodeResponse> WSTaldalix.Upgrade55Soap.GetAuthorisationCodeAsync(WSTaldalix.GetAuthorisationCodeRequest request) {
      return base.Channel.GetAuthorisationCodeAsync(request);
    }

    /// <summary>
    /// Puts all three arguments into the body and returns the full response object rather than an
    /// unpacked value.
    /// </summary>
    public global::System.Threading.Tasks.Task<WSTaldalix.GetAuthorisationCodeResponse> GetAuthorisationCodeAsync(string cSerialNo, WSTaldalix.ArrayOfString cParams, string cServer) {
      WSTaldalix.GetAuthorisationCodeRequest inValue = new WSTaldalix.GetAuthorisationCodeRequest();
      inValue.Body = new WSTaldalix.GetAuthorisationCodeRequestBody();
      inValue.Body.cSerialNo = cSerialNo;
      inValue.Body.cParams = cParams;
      inValue.Body.cServer = cServer;
      return ((WSTaldalix.Upgrade55Soap)(this)).GetAuthorisationCodeAsync(inValue);
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<WSTaldalix.GetUpgradeFilesResponse> WSTaldalix.Upgrade55Soap.GetUpgradeFilesAsync(WSTaldalix.GetUpgradeFilesRequest request) {
      return base.Channel.GetUpgradeFilesAsync(request);
    }

    /// <summary>
    /// Unlike GetAuthorisationCodeAsync, sends no serial number: only cParams and cServer go into
    /// the body.
    /// </summary>
    public global::System.Threading.Tasks.Task<WSTaldalix.GetUpgradeFilesResponse> GetUpgradeFilesAsync(WSTaldalix.ArrayOfString cParams, string cServer) {
      WSTaldalix.GetUpgradeFilesRequest inValue = new WSTaldalix.GetUpgradeFilesRequest();
      inValue.Body = new WSTaldalix.GetUpgradeFilesRequestBody();
      inValue.Body.cParams = cParams;
      inValue.Body.cServer = cServer;
      return ((WSTaldalix.Upgrade55Soap)(this)).GetUpgradeFilesAsync(inValue);
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<WSTaldalix.ConfirmActionResponse> WSTaldalix.Upgrade55Soap.ConfirmActionAsync(WSTaldalix.ConfirmActionRequest request) {
      return base.Channel.ConfirmActionAsync(request);
    }

    /// <summary>
    /// Carries one int, nLogId, alongside four strings. The order in which fields are assigned has
    /// no effect on the message, whose element order is fixed by the body type.
    /// </summary>
    public global::System.Threading.Tasks.Task<WSTaldalix.ConfirmActionResponse> ConfirmActionAsync(string cSerialNo, int nLogId, string cStatus, string cServer, string cNewBuild) {
      WSTaldalix.ConfirmActionRequest inValue = new WSTaldalix.ConfirmActionRequest();
      inValue.Body = new WSTaldalix.ConfirmActionRequestBody();
      inValue.Body.cSerialNo = cSerialNo;
      inValue.Body.nLogId = nLogId;
      inValue.Body.cStatus = cStatus;
      inValue.Body.cServer = cServer;
      inValue.Body.cNewBuild = cNewBuild;
      return ((WSTaldalix.Upgrade55Soap)(this)).ConfirmActionAsync(inValue);
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<WSTaldalix.getHostStatusResponse> WSTaldalix.Upgrade55Soap.getHostStatusAsync(WSTaldalix.getHostStatusRequest request) {
      return base.Channel.getHostStatusAsync(request);
    }

    /// <summary>
    /// Takes cUserId instead of a serial number, and keeps the lower-case name the interface
    /// declares.
    /// </summary>
    public global::System.Threading.Tasks.Task<WSTaldalix.getHostStatusResponse> getHostStatusAsync(string cUserId, string cServer) {
      WSTaldalix.getHostStatusRequest inValue = new WSTaldalix.getHostStatusRequest();
      inValue.Body = new WSTaldalix.getHostStatusRequestBody();
      inValue.Body.cUserId = cUserId;
      inValue.Body.cServer = cServer;
      return ((WSTaldalix.Upgrade55Soap)(this)).getHostStatusAsync(inValue);
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<WSTaldalix.GetLicenceCountResponse> WSTaldalix.Upgrade55Soap.GetLicenceCountAsync(WSTaldalix.GetLicenceCountRequest request) {
      return base.Channel.GetLicenceCountAsync(request);
    }

    /// <summary>
    /// Parameter names start with capitals here and are copied to body fields of the same names.
    /// </summary>
    public global::System.Threading.Tasks.Task<WSTaldalix.GetLicenceCountResponse> GetLicenceCountAsync(string SerialNo, string Program, string Licence, string cServer) {
      WSTaldalix.GetLicenceCountRequest inValue = new WSTaldalix.GetLicenceCountRequest();
      inValue.Body = new WSTaldalix.GetLicenceCountRequestBody();
      inValue.Body.SerialNo = SerialNo;
      inValue.Body.Program = Program;
      inValue.Body.Licence = Licence;
      inValue.Body.cServer = cServer;
      return ((WSTaldalix.Upgrade55Soap)(this)).GetLicenceCountAsync(inValue);
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<WSTaldalix.GetLicencesResponse> WSTaldalix.Upgrade55Soap.GetLicencesAsync(WSTaldalix.GetLicencesRequest request) {
      return base.Channel.GetLicencesAsync(request);
    }

    /// <summary>
    /// Same as GetLicenceCountAsync without the Licence argument.
    /// </summary>
    public global::System.Threading.Tasks.Task<WSTaldalix.GetLicencesResponse> GetLicencesAsync(string SerialNo, string Program, string cServer) {
      WSTaldalix.GetLicencesRequest inValue = new WSTaldalix.GetLicencesRequest();
      inValue.Body = new WSTaldalix.GetLicencesRequestBody();
      inValue.Body.SerialNo = SerialNo;
      inValue.Body.Program = Program;
      inValue.Body.cServer = cServer;
      return ((WSTaldalix.Upgrade55Soap)(this)).GetLicencesAsync(inValue);
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<WSTaldalix.GetDMSCloudResponse> WSTaldalix.Upgrade55Soap.GetDMSCloudAsync(WSTaldalix.GetDMSCloudRequest request) {
      return base.Channel.GetDMSCloudAsync(request);
    }

    /// <summary>
    /// The largest body, six strings. DocumentSize is sent as a string, so any number formatting is
    /// left to the caller.
    /// </summary>
    public global::System.Threading.Tasks.Task<WSTaldalix.GetDMSCloudResponse> GetDMSCloudAsync(string ENC, string cServer, string DocumentNo, string DocumentSize, string DocumentLinked, string Program) {
      WSTaldalix.GetDMSCloudRequest inValue = new WSTaldalix.GetDMSCloudRequest();
      inValue.Body = new WSTaldalix.GetDMSCloudRequestBody();
      inValue.Body.ENC = ENC;
      inValue.Body.cServer = cServer;
      inValue.Body.DocumentNo = DocumentNo;
      inValue.Body.DocumentSize = DocumentSize;
      inValue.Body.DocumentLinked = DocumentLinked;
      inValue.Body.Program = Program;
      return ((WSTaldalix.Upgrade55Soap)(this)).GetDMSCloudAsync(inValue);
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<WSTaldalix.GetDMSLicenceResponse> WSTaldalix.Upgrade55Soap.GetDMSLicenceAsync(WSTaldalix.GetDMSLicenceRequest request) {
      return base.Channel.GetDMSLicenceAsync(request);
    }

    /// <summary>
    /// Sends ENC, cServer and Program, a subset of GetDMSCloudAsync's arguments.
    /// </summary>
    public global::System.Threading.Tasks.Task<WSTaldalix.GetDMSLicenceResponse> GetDMSLicenceAsync(string ENC, string cServer, string Program) {
      WSTaldalix.GetDMSLicenceRequest inValue = new WSTaldalix.GetDMSLicenceRequest();
      inValue.Body = new WSTaldalix.GetDMSLicenceRequestBody();
      inValue.Body.ENC = ENC;
      inValue.Body.cServer = cServer;
      inValue.Body.Program = Program;
      return ((WSTaldalix.Upgrade55Soap)(this)).GetDMSLicenceAsync(inValue);
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<WSTaldalix.GetGranulesResponse> WSTaldalix.Upgrade55Soap.GetGranulesAsync(WSTaldalix.GetGranulesRequest request) {
      return base.Channel.GetGranulesAsync(request);
    }

    /// <summary>
    /// GetGranules, GetGranulesOrder and GetGranulesList each send only ENC and cServer; they
    /// differ only in operation and response type.
    /// </summary>
    public global::System.Threading.Tasks.Task<WSTaldalix.GetGranulesResponse> GetGranulesAsync(string ENC, string cServer) {
      WSTaldalix.GetGranulesRequest inValue = new WSTaldalix.GetGranulesRequest();
      inValue.Body = new WSTaldalix.GetGranulesRequestBody();
      inValue.Body.ENC = ENC;
      inValue.Body.cServer = cServer;
      return ((WSTaldalix.Upgrade55Soap)(this)).GetGranulesAsync(inValue);
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<WSTaldalix.GetGranulesOrderResponse> WSTaldalix.Upgrade55Soap.GetGranulesOrderAsync(WSTaldalix.GetGranulesOrderRequest request) {
      return base.Channel.GetGranulesOrderAsync(request);
    }

    /// <summary>
    /// Same two-field body as GetGranulesAsync, sent to the order operation.
    /// </summary>
    public global::System.Threading.Tasks.Task<WSTaldalix.GetGranulesOrderResponse> GetGranulesOrderAsync(string ENC, string cServer) {
      WSTaldalix.GetGranulesOrderRequest inValue = new WSTaldalix.GetGranulesOrderRequest();
      inValue.Body = new WSTaldalix.GetGranulesOrderRequestBody();
      inValue.Body.ENC = ENC;
      inValue.Body.cServer = cServer;
      return ((WSTaldalix.Upgrade55Soap)(this)).GetGranulesOrderAsync(inValue);
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<WSTaldalix.GetGranulesListResponse> WSTaldalix.Upgrade55Soap.GetGranulesListAsync(WSTaldalix.GetGranulesListRequest request) {
      return base.Channel.GetGranulesListAsync(request);
    }

    /// <summary>
    /// Same two-field body again, sent to the list operation.
    /// </summary>
    public global::System.Threading.Tasks.Task<WSTaldalix.GetGranulesListResponse> GetGranulesListAsync(string ENC, string cServer) {
      WSTaldalix.GetGranulesListRequest inValue = new WSTaldalix.GetGranulesListRequest();
      inValue.Body = new WSTaldalix.GetGranulesListRequestBody();
      inValue.Body.ENC = ENC;
      inValue.Body.cServer = cServer;
      return ((WSTaldalix.Upgrade55Soap)(this)).GetGranulesListAsync(inValue);
    }
    
    /// <summary>
    /// Wraps BeginOpen/EndOpen with Task.Factory.FromAsync. BeginOpen starts as soon as this is
    /// called, and any exception from EndOpen surfaces when the task is awaited.
    /// </summary>
    public virtual global::System.Threading.Tasks.Task OpenAsync() {
      return global::System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
    }
    
    /// <summary>
    /// Same adapter over the close pair.
    /// </summary>
    public virtual global::System.Threading.Tasks.Task CloseAsync() {
      return global::System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
    }
    
    /// <summary>
    /// Static so the constructor initialisers can call it, and it returns a fresh binding on every
    /// call.
    /// </summary>
    private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
      if ((endpointConfiguration == EndpointConfiguration.Upgrade55Soap)) {
        System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
        // MaxBufferSize and MaxReceivedMessageSize both equal int.MaxValue (2147483647), keeping
        // them matched as buffered transfer requires. The reader quotas are raised to their
        // maximum so large XML replies are not cut off.
        result.MaxBufferSize = int.MaxValue;
        result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
        result.MaxReceivedMessageSize = 2147483647;
        // Keeps cookies returned by the server and sends them on later calls from this client.
        result.AllowCookies = true;
        // Transport security means HTTPS, and the basic binding rejects an http address.
        result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        return result;
      }
      if ((endpointConfiguration == EndpointConfiguration.Upgrade55Soap12)) {
        // Element order matters: the encoder goes in first and the transport last, because a
        // custom binding must end with its transport element.
        System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
        System.ServiceModel.Channels.TextMessageEncodingBindingElement textBindingElement = new System.ServiceModel.Channels.TextMessageEncodingBindingElement();
        // SOAP 1.2 envelope with AddressingVersion.None, so no WS-Addressing headers are added.
        textBindingElement.MessageVersion = System.ServiceModel.Channels.MessageVersion.CreateVersion(System.ServiceModel.EnvelopeVersion.Soap12, System.ServiceModel.Channels.AddressingVersion.None);
        result.Elements.Add(textBindingElement);
        // HTTPS transport, whose cookie setting and size limits mirror the basic binding.
        System.ServiceModel.Channels.HttpsTransportBindingElement httpsBindingElement = new System.ServiceModel.Channels.HttpsTransportBindingElement();
        httpsBindingElement.AllowCookies = true;
        httpsBindingElement.MaxBufferSize = int.MaxValue;
        httpsBindingElement.MaxReceivedMessageSize = 2147483647;
        result.Elements.Add(httpsBindingElement);
        return result;
      }
      // Reached only for an enum value cast from an integer that matches neither member.
      throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
    }
    
    /// <summary>
    /// Both choices return one shared address, so switching configuration changes the envelope
    /// version but not the destination.
    /// </summary>
    private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
      if ((endpointConfiguration == EndpointConfiguration.Upgrade55Soap)) {
        return new System.ServiceModel.EndpointAddress("https://services.example/Upgrade55alpha/Upgrade55.asmx");
      }
      if ((endpointConfiguration == EndpointConfiguration.Upgrade55Soap12)) {
        return new System.ServiceModel.EndpointAddress("https://services.example/Upgrade55alpha/Upgrade55.asmx");
      }
      throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
    }
  }
}
