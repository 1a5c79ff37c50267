namespace WSTaldalix {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://taldalix.vendor.example/", ConfigurationName="WSTaldalix.Upgrade55Soap")]
    public interface Upgrade55Soap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://taldalix.vendor.example/HelloWorld", ReplyAction="*")]
        System.Threading.Tasks.Task<HelloWorldResponse> HelloWorldAsync(HelloWorldRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://taldalix.vendor.example/IsValidUC", ReplyAction="*")]
        System.Threading.Tasks.Task<IsValidUCResponse> IsValidUCAsync(IsValidUCRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://taldalix.vendor.example/GetAuthorisationCode", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAuthorisationCodeResponse> GetAuthorisationCodeAsync(GetAuthorisationCodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://taldalix.vendor.example/GetUpgradeFiles", ReplyAction="*")]
        System.Threading.Tasks.Task<GetUpgradeFilesResponse> GetUpgradeFilesAsync(GetUpgradeFilesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://taldalix.vendor.example/ConfirmAction", ReplyAction="*")]
        System.Threading.Tasks.Task<ConfirmActionResponse> ConfirmActionAsync(ConfirmActionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://taldalix.vendor.example/getHostStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<getHostStatusResponse> getHostStatusAsync(getHostStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://taldalix.vendor.example/GetLicenceCount", ReplyAction="*")]
        System.Threading.Tasks.Task<GetLicenceCountResponse> GetLicenceCountAsync(GetLicenceCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://taldalix.vendor.example/GetLicences", ReplyAction="*")]
        System.Threading.Tasks.Task<GetLicencesResponse> GetLicencesAsync(GetLicencesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://taldalix.vendor.example/GetDMSCloud", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDMSCloudResponse> GetDMSCloudAsync(GetDMSCloudRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://taldalix.vendor.example/GetDMSLicence", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDMSLicenceResponse> GetDMSLicenceAsync(GetDMSLicenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://taldalix.vendor.example/GetGranules", ReplyAction="*")]
        System.Threading.Tasks.Task<GetGranulesResponse> GetGranulesAsync(GetGranulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://taldalix.vendor.example/GetGranulesOrder", ReplyAction="*")]
        System.Threading.Tasks.Task<GetGranulesOrderResponse> GetGranulesOrderAsync(GetGranulesOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://taldalix.vendor.example/GetGranulesList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetGranulesListResponse> GetGranulesListAsync(GetGranulesListRequest request);
    }
}
