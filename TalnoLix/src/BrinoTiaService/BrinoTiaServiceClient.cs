namespace TalnoLix.BrinoTiaService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class BrinoTiaServiceClient : System.ServiceModel.ClientBase<IBrinoTiaService>, IBrinoTiaService {
        
        public BrinoTiaServiceClient() {
        }
        
        public BrinoTiaServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public BrinoTiaServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BrinoTiaServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BrinoTiaServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool UploadReport(string xml, string key) {
            return base.Channel.UploadReport(xml, key);
        }
        
        public void UpdateInstallationCounter(string machinekey) {
            base.Channel.UpdateInstallationCounter(machinekey);
        }
        
        public string GetConfiguration(string version) {
            return base.Channel.GetConfiguration(version);
        }
        
        public void UpdateTestCounterForTalnoLix(string licenseKey) {
            base.Channel.UpdateTestCounterForTalnoLix(licenseKey);
        }
        
        public void UpdateChatCounterForTalnoLix(string licenseKey) {
            base.Channel.UpdateChatCounterForTalnoLix(licenseKey);
        }
        
        public string GetConfigAndUpdateTestCounter(string version, string licenseKey) {
            return base.Channel.GetConfigAndUpdateTestCounter(version, licenseKey);
        }
    }
}
