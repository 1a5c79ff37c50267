namespace LanreVex.BackOffice.CompRegServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CompRegServiceReference.ServiceSoap")]
    public interface ServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegUnit(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegUnitAsync(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegUnit2(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit2", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegUnit2Async(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegUnit3(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit3", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegUnit3Async(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit4", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegUnit4(string cRegNo, string cVATCode, string cBranch, string cLocalization, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit4", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegUnit4Async(string cRegNo, string cVATCode, string cBranch, string cLocalization, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegBankAcct", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegBankAcct(string cLocalization, string cRegNo, string cBnkAcctNo, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegBankAcct", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegBankAcctAsync(string cLocalization, string cRegNo, string cBnkAcctNo, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegCapitalSrc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegCapitalSrc(string cLocalization, int nUnit, string cCapitalCountryCode, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegCapitalSrc", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegCapitalSrcAsync(string cLocalization, int nUnit, string cCapitalCountryCode, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegContact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegContact(string cLocalization, int nUnit, string cType, string cPhone, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegContact", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegContactAsync(string cLocalization, int nUnit, string cType, string cPhone, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegDecisions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegDecisions(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegDecisions", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegDecisionsAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegFounders", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegFounders(string cLocalization, int nUnit, int nSeqNo, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegFounders", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegFoundersAsync(string cLocalization, int nUnit, int nSeqNo, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegOtherActivity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegOtherActivity(string cLocalization, int nUnit, string cActivityCode, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegOtherActivity", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegOtherActivityAsync(string cLocalization, int nUnit, string cActivityCode, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegRepresent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegRepresent(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegRepresent", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegRepresentAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegShare", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegShare(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegShare", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegShareAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegShareOfOwner", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegShareOfOwner(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegShareOfOwner", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegShareOfOwnerAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegSubj", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegSubj(string cLocalization, int nUnit, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegSubj", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegSubjAsync(string cLocalization, int nUnit, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegSubjSupervBoard", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegSubjSupervBoard(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegSubjSupervBoard", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegSubjSupervBoardAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit_RegNo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string getCompRegUnit_RegNo(string cLocalization, string cVATCode, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit_RegNo", ReplyAction="*")]
        System.Threading.Tasks.Task<string> getCompRegUnit_RegNoAsync(string cLocalization, string cVATCode, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit_ActivityCode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string getCompRegUnit_ActivityCode(string cLocalization, string cVATCode, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit_ActivityCode", ReplyAction="*")]
        System.Threading.Tasks.Task<string> getCompRegUnit_ActivityCodeAsync(string cLocalization, string cVATCode, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit_SKIS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string getCompRegUnit_SKIS(string cLocalization, string cVATCode, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit_SKIS", ReplyAction="*")]
        System.Threading.Tasks.Task<string> getCompRegUnit_SKISAsync(string cLocalization, string cVATCode, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnitChangeLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getCompRegUnitChangeLog(string cLocalization, System.DateTime dDateBegin, System.DateTime dDateEnd, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnitChangeLog", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getCompRegUnitChangeLogAsync(string cLocalization, System.DateTime dDateBegin, System.DateTime dDateEnd, string sUsername, string sPassword, string cSerialNo);
    }
}
