namespace LanreVex.BackOffice.CompRegServiceReference {
    using System.Data;
    using System.Threading.Tasks;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServiceSoapClient : System.ServiceModel.ClientBase<ServiceSoap>, ServiceSoap {
        
        #region "Constructors"
        public ServiceSoapClient() {}
        public ServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {}
        
        public ServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {}
        
        public ServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {}
        
        public ServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {}
        #endregion
        
        #region "Methods"
        public System.Data.DataSet getCompRegUnit(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnit(cRegNo, cVATCode, cName, cStreet, cHouseNo, cCity, cMunicip, cPostCode, cPost, cBnkAcctNo, cPhone, cFax, cLocalization, nMaxRec, nPage, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegUnitAsync(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnitAsync(cRegNo, cVATCode, cName, cStreet, cHouseNo, cCity, cMunicip, cPostCode, cPost, cBnkAcctNo, cPhone, cFax, cLocalization, nMaxRec, nPage, sUsername, sPassword, cSerialNo);
        }
        
        public System.Data.DataSet getCompRegUnit2(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch) {
            return base.Channel.getCompRegUnit2(cRegNo, cVATCode, cName, cStreet, cHouseNo, cCity, cMunicip, cPostCode, cPost, cBnkAcctNo, cPhone, cFax, cLocalization, nMaxRec, nPage, sUsername, sPassword, cSerialNo, cBranch);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegUnit2Async(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch) {
            return base.Channel.getCompRegUnit2Async(cRegNo, cVATCode, cName, cStreet, cHouseNo, cCity, cMunicip, cPostCode, cPost, cBnkAcctNo, cPhone, cFax, cLocalization, nMaxRec, nPage, sUsername, sPassword, cSerialNo, cBranch);
        }
        
        public System.Data.DataSet getCompRegUnit3(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch) {
            return base.Channel.getCompRegUnit3(cRegNo, cVATCode, cName, cStreet, cHouseNo, cCity, cMunicip, cPostCode, cPost, cBnkAcctNo, cPhone, cFax, cLocalization, nMaxRec, nPage, sUsername, sPassword, cSerialNo, cBranch);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegUnit3Async(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch) {
            return base.Channel.getCompRegUnit3Async(cRegNo, cVATCode, cName, cStreet, cHouseNo, cCity, cMunicip, cPostCode, cPost, cBnkAcctNo, cPhone, cFax, cLocalization, nMaxRec, nPage, sUsername, sPassword, cSerialNo, cBranch);
        }
        
        public System.Data.DataSet getCompRegUnit4(string cRegNo, string cVATCode, string cBranch, string cLocalization, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnit4(cRegNo, cVATCode, cBranch, cLocalization, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegUnit4Async(string cRegNo, string cVATCode, string cBranch, string cLocalization, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnit4Async(cRegNo, cVATCode, cBranch, cLocalization, sUsername, sPassword, cSerialNo);
        }
        
        public System.Data.DataSet getCompRegBankAcct(string cLocalization, string cRegNo, string cBnkAcctNo, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegBankAcct(cLocalization, cRegNo, cBnkAcctNo, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegBankAcctAsync(string cLocalization, string cRegNo, string cBnkAcctNo, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegBankAcctAsync(cLocalization, cRegNo, cBnkAcctNo, sUsername, sPassword, cSerialNo);
        }
        
        public System.Data.DataSet getCompRegCapitalSrc(string cLocalization, int nUnit, string cCapitalCountryCode, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegCapitalSrc(cLocalization, nUnit, cCapitalCountryCode, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegCapitalSrcAsync(string cLocalization, int nUnit, string cCapitalCountryCode, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegCapitalSrcAsync(cLocalization, nUnit, cCapitalCountryCode, sUsername, sPassword, cSerialNo);
        }
        
        public System.Data.DataSet getCompRegContact(string cLocalization, int nUnit, string cType, string cPhone, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegContact(cLocalization, nUnit, cType, cPhone, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegContactAsync(string cLocalization, int nUnit, string cType, string cPhone, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegContactAsync(cLocalization, nUnit, cType, cPhone, sUsername, sPassword, cSerialNo);
        }
        
        public System.Data.DataSet getCompRegDecisions(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegDecisions(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegDecisionsAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegDecisionsAsync(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public System.Data.DataSet getCompRegFounders(string cLocalization, int nUnit, int nSeqNo, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegFounders(cLocalization, nUnit, nSeqNo, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegFoundersAsync(string cLocalization, int nUnit, int nSeqNo, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegFoundersAsync(cLocalization, nUnit, nSeqNo, sUsername, sPassword, cSerialNo);
        }
        
        public System.Data.DataSet getCompRegOtherActivity(string cLocalization, int nUnit, string cActivityCode, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegOtherActivity(cLocalization, nUnit, cActivityCode, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegOtherActivityAsync(string cLocalization, int nUnit, string cActivityCode, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegOtherActivityAsync(cLocalization, nUnit, cActivityCode, sUsername, sPassword, cSerialNo);
        }
        
        public System.Data.DataSet getCompRegRepresent(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegRepresent(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegRepresentAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegRepresentAsync(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public System.Data.DataSet getCompRegShare(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegShare(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegShareAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegShareAsync(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public System.Data.DataSet getCompRegShareOfOwner(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegShareOfOwner(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegShareOfOwnerAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegShareOfOwnerAsync(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public System.Data.DataSet getCompRegSubj(string cLocalization, int nUnit, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegSubj(cLocalization, nUnit, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegSubjAsync(string cLocalization, int nUnit, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegSubjAsync(cLocalization, nUnit, sUsername, sPassword, cSerialNo);
        }
        
        public System.Data.DataSet getCompRegSubjSupervBoard(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegSubjSupervBoard(cLocalization, nUnit, nId, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegSubjSupervBoardAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo) {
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
        
        public System.Data.DataSet getCompRegUnitChangeLog(string cLocalization, System.DateTime dDateBegin, System.DateTime dDateEnd, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnitChangeLog(cLocalization, dDateBegin, dDateEnd, sUsername, sPassword, cSerialNo);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getCompRegUnitChangeLogAsync(string cLocalization, System.DateTime dDateBegin, System.DateTime dDateEnd, string sUsername, string sPassword, string cSerialNo) {
            return base.Channel.getCompRegUnitChangeLogAsync(cLocalization, dDateBegin, dDateEnd, sUsername, sPassword, cSerialNo);
        }
        #endregion
    }
}
