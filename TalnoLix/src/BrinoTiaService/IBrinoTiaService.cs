namespace TalnoLix.BrinoTiaService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="BrinoTiaService.IBrinoTiaService")]
    public interface IBrinoTiaService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrinoTiaService/UploadReport", ReplyAction="http://tempuri.org/IBrinoTiaService/UploadReportResponse")]
        bool UploadReport(string xml, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrinoTiaService/UpdateInstallationCounter", ReplyAction="http://tempuri.org/IBrinoTiaService/UpdateInstallationCounterResponse")]
        void UpdateInstallationCounter(string machinekey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrinoTiaService/GetConfiguration", ReplyAction="http://tempuri.org/IBrinoTiaService/GetConfigurationResponse")]
        string GetConfiguration(string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrinoTiaService/UpdateTestCounterForTalnoLix", ReplyAction="http://tempuri.org/IBrinoTiaService/UpdateTestCounterForTalnoLixResponse")]
        void UpdateTestCounterForTalnoLix(string licenseKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrinoTiaService/UpdateChatCounterForTalnoLix", ReplyAction="http://tempuri.org/IBrinoTiaService/UpdateChatCounterForTalnoLixResponse")]
        void UpdateChatCounterForTalnoLix(string licenseKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrinoTiaService/GetConfigAndUpdateTestCounter", ReplyAction="http://tempuri.org/IBrinoTiaService/GetConfigAndUpdateTestCounterResponse")]
        string GetConfigAndUpdateTestCounter(string version, string licenseKey);
    }
}
