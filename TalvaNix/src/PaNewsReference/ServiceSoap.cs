namespace PaNewsReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PaNewsReference.ServiceSoap")]
    public interface ServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getLawChangesRemarkList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ArrayOfXElement> getLawChangesRemarkListAsync(string cBuildNo, string cSerialNo, int nOffset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getLawChangesRemarkListCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<int> getLawChangesRemarkListCountAsync(string cBuildNo, string cSerialNo, int nOffset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getRemarksList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ArrayOfXElement> getRemarksListAsync(string cOldbuild, string cNewbuild, string cSerialNo, int nUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getBugList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ArrayOfXElement> getBugListAsync(string cOldbuild, string cNewbuild, string cSerialNo, int nUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getRemark", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ArrayOfXElement> getRemarkAsync(int nRemarkId, string cSerialNo, int nUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getPrereleaseVideoListOld", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ArrayOfXElement> getPrereleaseVideoListOldAsync(string cOldbuild, string cNewbuild, string cSerialNo, int nUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getPrereleaseVideoList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ArrayOfXElement> getPrereleaseVideoListAsync(string cOldbuild, string cNewbuild, string cSerialNo, int nUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getVideoList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ArrayOfXElement> getVideoListAsync(string cSerialNo, int nCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getForumList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ArrayOfXElement> getForumListAsync(string cSerialNo, int nCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getNewsList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Threading.Tasks.Task<ArrayOfXElement> getNewsListAsync(string cSerialNo, int nCount);
    }
}
