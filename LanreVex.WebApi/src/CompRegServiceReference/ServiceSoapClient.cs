namespace CompRegServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    public partial class ServiceSoapClient : System.ServiceModel.ClientBase<ServiceSoap>, ServiceSoap {
        
        /// <summary>
        /// Implement this partial method to configure the service endpoint.
        /// </summary>
        /// <param name="serviceEndpoint">The endpoint to configure</param>
        /// <param name="clientCredentials">The client credentials</param>
        static partial void ConfigureEndpoint(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Description.ClientCredentials clientCredentials);
        
        public ServiceSoapClient(EndpointConfiguration endpointConfiguration) : 
                base(ServiceSoapClient.GetBindingForEndpoint(endpointConfiguration), ServiceSoapClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        public ServiceSoapClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(ServiceSoapClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        public ServiceSoapClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(ServiceSoapClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        public ServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ArrayOfXElement getCompRegUnit(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnit(cRegNo, cVATCode, cName, cStreet, cHouseNo, cCity, cMunicip, cPostCode, cPost, cBnkAcctNo, cPhone, cFax, cLocalization, nMaxRec, nPage, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegUnitAsync(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnitAsync(cRegNo, cVATCode, cName, cStreet, cHouseNo, cCity, cMunicip, cPostCode, cPost, cBnkAcctNo, cPhone, cFax, cLocalization, nMaxRec, nPage, sUsername, sPassword, cSerialNo);
        }
        
        public ArrayOfXElement getCompRegUnit2(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch) {
            return base.Channel.getCompRegUnit2(cRegNo, cVATCode, cName, cStreet, cHouseNo, cCity, cMunicip, cPostCode, cPost, cBnkAcctNo, cPhone, cFax, cLocalization, nMaxRec, nPage, sUsername, sPassword, cSerialNo, cBranch);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegUnit2Async(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch) {
            return base.Channel.getCompRegUnit2Async(cRegNo, cVATCode, cName, cStreet, cHouseNo, cCity, cMunicip, cPostCode, cPost, cBnkAcctNo, cPhone, cFax, cLocalization, nMaxRec, nPage, sUsername, sPassword, cSerialNo, cBranch);
        }
        
        public ArrayOfXElement getCompRegUnit3(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch) {
            return base.Channel.getCompRegUnit3(cRegNo, cVATCode, cName, cStreet, cHouseNo, cCity, cMunicip, cPostCode, cPost, cBnkAcctNo, cPhone, cFax, cLocalization, nMaxRec, nPage, sUsername, sPassword, cSerialNo, cBranch);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegUnit3Async(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch) {
            return base.Channel.getCompRegUnit3Async(cRegNo, cVATCode, cName, cStreet, cHouseNo, cCity, cMunicip, cPostCode, cPost, cBnkAcctNo, cPhone, cFax, cLocalization, nMaxRec, nPage, sUsername, sPassword, cSerialNo, cBranch);
        }

        public ArrayOfXElement getCompRegUnit4(string cRegNo, string cVATCode, string cBranch, string cLocalization, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnit4(cRegNo, cVATCode, cBranch, cLocalization, sUsername, sPassword, cSerialNo);
        }

        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegUnit4Async(string cRegNo, string cVATCode, string cBranch, string cLocalization, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnit4Async(cRegNo, cVATCode, cBranch, cLocalization, sUsername, sPassword, cSerialNo);
        }
        
        public ArrayOfXElement getCompRegBankAcct(string cLocalization, string cRegNo, string cBnkAcctNo, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegBankAcct(cLocalization, cRegNo, cBnkAcctNo, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegBankAcctAsync(string cLocalization, string cRegNo, string cBnkAcctNo, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegBankAcctAsync(cLocalization, cRegNo, cBnkAcctNo, sUsername, sPassword, cSerialNo);
        }
        
        public ArrayOfXElement getCompRegBankAcctStatus(string cLocalization, string cRegNo, string cBnkAcctNo, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegBankAcctStatus(cLocalization, cRegNo, cBnkAcctNo, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegBankAcctStatusAsync(string cLocalization, string cRegNo, string cBnkAcctNo, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegBankAcctStatusAsync(cLocalization, cRegNo, cBnkAcctNo, sUsername, sPassword, cSerialNo);
        }
        
        public ArrayOfXElement getCompRegCapitalSrc(string cLocalization, int nUnit, string cCapitalCountryCode, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegCapitalSrc(cLocalization, nUnit, cCapitalCountryCode, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegCapitalSrcAsync(string cLocalization, int nUnit, string cCapitalCountryCode, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegCapitalSrcAsync(cLocalization, nUnit, cCapitalCountryCode, sUsername, sPassword, cSerialNo);
        }
        
        public ArrayOfXElement getCompRegContact(string cLocalization, int nUnit, string cType, string cPhone, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegContact(cLocalization, nUnit, cType, cPhone, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegContactAsync(string cLocalization, int nUnit, string cType, string cPhone, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegContactAsync(cLocalization, nUnit, cType, cPhone, sUsername, sPassword, cSerialNo);
        }
        
        public ArrayOfXElement getCompRegDecisions(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegDecisions(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegDecisionsAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegDecisionsAsync(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public ArrayOfXElement getCompRegFounders(string cLocalization, int nUnit, int nSeqNo, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegFounders(cLocalization, nUnit, nSeqNo, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegFoundersAsync(string cLocalization, int nUnit, int nSeqNo, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegFoundersAsync(cLocalization, nUnit, nSeqNo, sUsername, sPassword, cSerialNo);
        }
        
        public ArrayOfXElement getCompRegOtherActivity(string cLocalization, int nUnit, string cActivityCode, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegOtherActivity(cLocalization, nUnit, cActivityCode, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegOtherActivityAsync(string cLocalization, int nUnit, string cActivityCode, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegOtherActivityAsync(cLocalization, nUnit, cActivityCode, sUsername, sPassword, cSerialNo);
        }
        
        public ArrayOfXElement getCompRegRepresent(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegRepresent(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegRepresentAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegRepresentAsync(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public ArrayOfXElement getCompRegShare(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegShare(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegShareAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegShareAsync(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public ArrayOfXElement getCompRegShareOfOwner(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegShareOfOwner(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegShareOfOwnerAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegShareOfOwnerAsync(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public ArrayOfXElement getCompRegSubj(string cLocalization, int nUnit, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegSubj(cLocalization, nUnit, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegSubjAsync(string cLocalization, int nUnit, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegSubjAsync(cLocalization, nUnit, sUsername, sPassword, cSerialNo);
        }
        
        public ArrayOfXElement getCompRegSubjSupervBoard(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegSubjSupervBoard(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegSubjSupervBoardAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegSubjSupervBoardAsync(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public string getCompRegUnit_RegNo(string cLocalization, string cVATCode, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnit_RegNo(cLocalization, cVATCode, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<string> getCompRegUnit_RegNoAsync(string cLocalization, string cVATCode, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnit_RegNoAsync(cLocalization, cVATCode, sUsername, sPassword, cSerialNo);
        }
        
        public string getCompRegUnit_ActivityCode(string cLocalization, string cVATCode, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnit_ActivityCode(cLocalization, cVATCode, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<string> getCompRegUnit_ActivityCodeAsync(string cLocalization, string cVATCode, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnit_ActivityCodeAsync(cLocalization, cVATCode, sUsername, sPassword, cSerialNo);
        }
        
        public string getCompRegUnit_SKIS(string cLocalization, string cVATCode, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnit_SKIS(cLocalization, cVATCode, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<string> getCompRegUnit_SKISAsync(string cLocalization, string cVATCode, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnit_SKISAsync(cLocalization, cVATCode, sUsername, sPassword, cSerialNo);
        }
        
        public ArrayOfXElement getCompRegUnitChangeLog(string cLocalization, System.DateTime dDateBegin, System.DateTime dDateEnd, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnitChangeLog(cLocalization, dDateBegin, dDateEnd, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<ArrayOfXElement> getCompRegUnitChangeLogAsync(string cLocalization, System.DateTime dDateBegin, System.DateTime dDateEnd, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnitChangeLogAsync(cLocalization, dDateBegin, dDateEnd, sUsername, sPassword, cSerialNo);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.ServiceSoap)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.ServiceSoap12)) {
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
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.ServiceSoap)) {
                return new System.ServiceModel.EndpointAddress("https://compreg.example/WSPrs/CompReg.asmx");
            }
            if ((endpointConfiguration == EndpointConfiguration.ServiceSoap12)) {
                return new System.ServiceModel.EndpointAddress("https://compreg.example/WSPrs/CompReg.asmx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        public enum EndpointConfiguration {
            
            ServiceSoap,
            
            ServiceSoap12,
        }
    }
}
