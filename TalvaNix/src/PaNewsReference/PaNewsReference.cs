/*
 * Wraps a SOAP service for a WCF client. ServiceSoapClient uses one enum value to choose both a
 * binding and a fixed address, and stores that value's name as the endpoint name. It then hands
 * each service call, with its arguments unchanged, to the channel proxy of the ServiceSoap
 * contract. Most calls return ArrayOfXElement, which reads whatever child elements the reply holds
 * into a list of XElement without a schema, and writes them back out in the same order. Opening
 * and closing are offered as tasks built over the begin/end pairs of the communication object.
 */
namespace PaNewsReference {
  [global::System.Diagnostics.DebuggerStepThroughAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class ServiceSoapClient : System.ServiceModel.ClientBase<ServiceSoap>, ServiceSoap {

    /// <summary>
    /// ServiceSoap selects a SOAP 1.1 basic binding and ServiceSoap12 a SOAP 1.2 custom binding.
    /// Both map to the same address, so only the envelope format differs, and the chosen name also
    /// becomes Endpoint.Name.
    /// </summary>
    public enum EndpointConfiguration
    {
      ServiceSoap,
      ServiceSoap12,
    }

    /// <summary>
    /// Binding and address come from static helpers because they run inside the base-constructor
    /// call, before this instance exists. A value outside the two enum members throws
    /// InvalidOperationException there, so no client is created.
    /// </summary>
    public ServiceSoapClient(EndpointConfiguration endpointConfiguration) :
        base(ServiceSoapClient.GetBindingForEndpoint(endpointConfiguration), ServiceSoapClient.GetEndpointAddress(endpointConfiguration))
    {
      this.Endpoint.Name = endpointConfiguration.ToString();
    }

    /// <summary>
    /// The binding still follows the enum, but messages go to the given string, which
    /// EndpointAddress parses as a URI. Either binding needs an https address.
    /// </summary>
    public ServiceSoapClient(EndpointConfiguration endpointConfiguration, string remoteAddress) :
        base(ServiceSoapClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
    {
      this.Endpoint.Name = endpointConfiguration.ToString();
    }

    /// <summary>
    /// Same as the string overload, with an EndpointAddress the caller has already built.
    /// </summary>
    public ServiceSoapClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) :
        base(ServiceSoapClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress)
    {
      this.Endpoint.Name = endpointConfiguration.ToString();
    }

    /// <summary>
    /// Does not set Endpoint.Name, since no enum value is involved. The caller's binding decides
    /// all size limits and security.
    /// </summary>
    public ServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
        base(binding, remoteAddress)
    {
    }
    
    /// <summary>
    /// Each service method passes its arguments straight to the channel proxy and returns that task
    /// without awaiting it, so SOAP faults and communication errors appear only when the caller
    /// awaits.
    /// </summary>
    public global::System.Threading.Tasks.Task<PaNewsReference.ArrayOfXElement> getLawChangesRemarkListAsync(string cBuildNo, string cSerialNo, int nOffset) {
      return base.Channel.getLawChangesRemarkListAsync(cBuildNo, cSerialNo, nOffset);
    }
    
    /// <summary>
    /// Takes the same three arguments as the list call above but returns an int instead of an
    /// ArrayOfXElement.
    /// </summary>
    public global::System.Threading.Tasks.Task<int> getLawChangesRemarkListCountAsync(string cBuildNo, string cSerialNo, int nOffset) {
      return base.Channel.getLawChangesRemarkListCountAsync(cBuildNo, cSerialNo, nOffset);
    }
    
    public global::System.Threading.Tasks.Task<PaNewsReference.ArrayOfXElement> getRemarksListAsync(string cOldbuild, string cNewbuild, string cSerialNo, int nUserId) {
      return base.Channel.getRemarksListAsync(cOldbuild, cNewbuild, cSerialNo, nUserId);
    }
    
    public global::System.Threading.Tasks.Task<PaNewsReference.ArrayOfXElement> getBugListAsync(string cOldbuild, string cNewbuild, string cSerialNo, int nUserId) {
      return base.Channel.getBugListAsync(cOldbuild, cNewbuild, cSerialNo, nUserId);
    }
    
    public global::System.Threading.Tasks.Task<PaNewsReference.ArrayOfXElement> getRemarkAsync(int nRemarkId, string cSerialNo, int nUserId) {
      return base.Channel.getRemarkAsync(nRemarkId, cSerialNo, nUserId);
    }
    
    public global::System.Threading.Tasks.Task<PaNewsReference.ArrayOfXElement> getPrereleaseVideoListOldAsync(string cOldbuild, string cNewbuild, string cSerialNo, int nUserId) {
      return base.Channel.getPrereleaseVideoListOldAsync(cOldbuild, cNewbuild, cSerialNo, nUserId);
    }
    
    public global::System.Threading.Tasks.Task<PaNewsReference.ArrayOfXElement> getPrereleaseVideoListAsync(string cOldbuild, string cNewbuild, string cSerialNo, int nUserId) {
      return base.Channel.getPrereleaseVideoListAsync(cOldbuild, cNewbuild, cSerialNo, nUserId);
    }
    
    public global::System.Threading.Tasks.Task<PaNewsReference.ArrayOfXElement> getVideoListAsync(string cSerialNo, int nCount) {
      return base.Channel.getVideoListAsync(cSerialNo, nCount);
    }
    
    public global::System.Threading.Tasks.Task<PaNewsReference.ArrayOfXElement> getForumListAsync(string cSerialNo, int nCount) {
      return base.Channel.getForumListAsync(cSerialNo, nCount);
    }
    
    public global::System.Threading.Tasks.Task<PaNewsReference.ArrayOfXElement> getNewsListAsync(string cSerialNo, int nCount) {
      return base.Channel.getNewsListAsync(cSerialNo, nCount);
    }
    
    /// <summary>
    /// Adapts BeginOpen/EndOpen to a Task with FromAsync. BeginOpen starts as soon as this method
    /// is called, and any exception from EndOpen is rethrown when the task is awaited.
    /// </summary>
    public virtual global::System.Threading.Tasks.Task OpenAsync() {
      return global::System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
    }
    
    /// <summary>
    /// Same FromAsync adapter over the close pair, with errors likewise surfacing on await.
    /// </summary>
    public virtual global::System.Threading.Tasks.Task CloseAsync() {
      return global::System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
    }
    
    /// <summary>
    /// Creates a new binding on every call, so two clients never share one binding object.
    /// </summary>
    private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
      if ((endpointConfiguration == EndpointConfiguration.ServiceSoap)) {
        System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
        // MaxBufferSize and MaxReceivedMessageSize are both int.MaxValue (2147483647), which keeps
        // them equal as buffered transfer requires. Together with the maximal reader quotas, this
        // lets replies of up to about 2 GB be read into memory.
        result.MaxBufferSize = int.MaxValue;
        result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
        result.MaxReceivedMessageSize = 2147483647;
        // Cookies set by the service are kept and sent again on later calls through the same
        // channel.
        result.AllowCookies = true;
        // Transport security makes this an HTTPS-only binding, and an http address is rejected
        // when the channel is built.
        result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
        return result;
      }
      if ((endpointConfiguration == EndpointConfiguration.ServiceSoap12)) {
        // SOAP 1.2 needs a custom stack. The text encoder is added first and the HTTPS transport
        // last, because a custom binding must end with its transport element.
        System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
        System.ServiceModel.Channels.TextMessageEncodingBindingElement textBindingElement = new System.ServiceModel.Channels.TextMessageEncodingBindingElement();
        // AddressingVersion.None keeps WS-Addressing headers out of the SOAP 1.2 envelope.
        textBindingElement.MessageVersion = System.ServiceModel.Channels.MessageVersion.CreateVersion(System.ServiceModel.EnvelopeVersion.Soap12, System.ServiceModel.Channels.AddressingVersion.None);
        result.Elements.Add(textBindingElement);
        System.ServiceModel.Channels.HttpsTransportBindingElement httpsBindingElement = new System.ServiceModel.Channels.HttpsTransportBindingElement();
        httpsBindingElement.AllowCookies = true;
        httpsBindingElement.MaxBufferSize = int.MaxValue;
        httpsBindingElement.MaxReceivedMessageSize = 2147483647;
        result.Elements.Add(httpsBindingElement);
        return result;
      }
      // Reached only when the enum holds an integer cast that matches neither member.
      throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
    }
    
    /// <summary>
    /// Both enum values return the same address; only the binding chosen above differs between
    /// them.
    /// </summary>
    private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
      if ((endpointConfiguration == EndpointConfiguration.ServiceSoap)) {
        return new System.ServiceModel.EndpointAddress("https://services.example/WSNovosti/WSNovosti.asmx");
      }
      if ((endpointConfiguration == EndpointConfiguration.ServiceSoap12)) {
        return new System.ServiceModel.EndpointAddress("https://services.example/WSNovosti/WSNovosti.asmx");
      }
      throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
    }
  }
  
  [global::System.Xml.Serialization.XmlSchemaProviderAttribute(null, IsAny=true)]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil-lib", "2.1.0.0")]
  public class ArrayOfXElement : global::System.Xml.Serialization.IXmlSerializable {
    /// <summary>
    /// Backing list, created with the instance and appended to by ReadXml, so it is never null.
    /// </summary>
    private global::System.Collections.Generic.List<global::System.Xml.Linq.XElement> nodesList = new global::System.Collections.Generic.List<global::System.Xml.Linq.XElement>();
    public ArrayOfXElement() {
    }
    /// <summary>
    /// Returns the live list, not a copy, so adding or removing elements here changes what WriteXml
    /// writes.
    /// </summary>
    public virtual global::System.Collections.Generic.List<global::System.Xml.Linq.XElement> Nodes {
      get {
        return nodesList;
      }
    }
    /// <summary>
    /// Throws when called. The class attribute marks the type as accepting any content, so the
    /// schema is not taken from this method.
    /// </summary>
    public virtual global::System.Xml.Schema.XmlSchema GetSchema() {
      throw new global::System.NotImplementedException();
    }
    /// <summary>
    /// Writes each element in list order through XElement's own serializer; an empty list writes
    /// nothing.
    /// </summary>
    public virtual void WriteXml(global::System.Xml.XmlWriter writer) {
      global::System.Collections.Generic.IEnumerator<global::System.Xml.Linq.XElement> enumerator = this.nodesList.GetEnumerator();
      while (enumerator.MoveNext()) {
        ((global::System.Xml.Serialization.IXmlSerializable)enumerator.Current).WriteXml(writer);
      }
    }
    public virtual void ReadXml(global::System.Xml.XmlReader reader) {
      // Loops until the reader stands on an end tag, which is left unread for the caller to
      // consume.
      while (reader.NodeType != global::System.Xml.XmlNodeType.EndElement) {
        if (reader.NodeType == global::System.Xml.XmlNodeType.Element) {
          // The name is a placeholder. XElement's ReadXml replaces it with the element actually
          // read, including attributes and content, and moves the reader past that element.
          global::System.Xml.Linq.XElement item = new global::System.Xml.Linq.XElement("default");
          ((global::System.Xml.Serialization.IXmlSerializable)(item)).ReadXml(reader);
          this.Nodes.Add(item);
        } else {
          // Whitespace, text and other non-element nodes are skipped, so only elements enter the
          // list.
          reader.Skip();
        }
      }
    }
  }
}
