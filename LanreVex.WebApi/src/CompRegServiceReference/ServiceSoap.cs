namespace CompRegServiceReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CompRegServiceReference.ServiceSoap")]
    public interface ServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegUnit(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegUnitAsync(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegUnit2(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit2", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegUnit2Async(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegUnit3(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit3", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegUnit3Async(string cRegNo, string cVATCode, string cName, string cStreet, string cHouseNo, string cCity, string cMunicip, string cPostCode, string cPost, string cBnkAcctNo, string cPhone, string cFax, string cLocalization, int nMaxRec, int nPage, string sUsername, string sPassword, string cSerialNo, string cBranch);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit4", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegUnit4(string cRegNo, string cVATCode, string cBranch, string cLocalization, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnit4", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegUnit4Async(string cRegNo, string cVATCode, string cBranch, string cLocalization, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegBankAcct", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegBankAcct(string cLocalization, string cRegNo, string cBnkAcctNo, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegBankAcct", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegBankAcctAsync(string cLocalization, string cRegNo, string cBnkAcctNo, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegBankAcctStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegBankAcctStatus(string cLocalization, string cRegNo, string cBnkAcctNo, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegBankAcctStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegBankAcctStatusAsync(string cLocalization, string cRegNo, string cBnkAcctNo, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegCapitalSrc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegCapitalSrc(string cLocalization, int nUnit, string cCapitalCountryCode, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegCapitalSrc", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegCapitalSrcAsync(string cLocalization, int nUnit, string cCapitalCountryCode, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegContact", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegContact(string cLocalization, int nUnit, string cType, string cPhone, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegContact", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegContactAsync(string cLocalization, int nUnit, string cType, string cPhone, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegDecisions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegDecisions(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegDecisions", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegDecisionsAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegFounders", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegFounders(string cLocalization, int nUnit, int nSeqNo, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegFounders", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegFoundersAsync(string cLocalization, int nUnit, int nSeqNo, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegOtherActivity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegOtherActivity(string cLocalization, int nUnit, string cActivityCode, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegOtherActivity", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegOtherActivityAsync(string cLocalization, int nUnit, string cActivityCode, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegRepresent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegRepresent(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegRepresent", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegRepresentAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegShare", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegShare(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegShare", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegShareAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegShareOfOwner", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegShareOfOwner(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegShareOfOwner", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegShareOfOwnerAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegSubj", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegSubj(string cLocalization, int nUnit, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegSubj", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegSubjAsync(string cLocalization, int nUnit, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegSubjSupervBoard", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ArrayOfXElement getCompRegSubjSupervBoard(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegSubjSupervBoard", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegSubjSupervBoardAsync(string cLocalization, int nUnit, int nId, string sUsername, string sPassword, string cSerialNo);
        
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
        ArrayOfXElement getCompRegUnitChangeLog(string cLocalization, System.DateTime dDateBegin, System.DateTime dDateEnd, string sUsername, string sPassword, string cSerialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getCompRegUnitChangeLog", ReplyAction="*")]
        System.Threading.Tasks.Task<ArrayOfXElement> getCompRegUnitChangeLogAsync(string cLocalization, System.DateTime dDateBegin, System.DateTime dDateEnd, string sUsername, string sPassword, string cSerialNo);
    }
}
