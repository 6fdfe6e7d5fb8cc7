namespace ProxyClient.ServiceReferenceVivid {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class VividClient : System.ServiceModel.ClientBase<IVivid>, IVivid {
        
        public VividClient() {
        }
        
        public VividClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public VividClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VividClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VividClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool Ping() {
            return base.Channel.Ping();
        }
        
        public System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPing(callback, asyncState);
        }
        
        public bool EndPing(System.IAsyncResult result) {
            return base.Channel.EndPing(result);
        }
        
        public Mivora.Common.CommonObject.Tagliando[] GetTagliandi(string codOfficina, int tecDocNumber, string descriptionLanguage) {
            return base.Channel.GetTagliandi(codOfficina, tecDocNumber, descriptionLanguage);
        }
        
        public System.IAsyncResult BeginGetTagliandi(string codOfficina, int tecDocNumber, string descriptionLanguage, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTagliandi(codOfficina, tecDocNumber, descriptionLanguage, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Tagliando[] EndGetTagliandi(System.IAsyncResult result) {
            return base.Channel.EndGetTagliandi(result);
        }
        
        public Mivora.Common.CommonObject.OperazioneTagliando[] GetTask(string codOfficina, int tecDocNumber, string descriptionLanguage, int periodId) {
            return base.Channel.GetTask(codOfficina, tecDocNumber, descriptionLanguage, periodId);
        }
        
        public System.IAsyncResult BeginGetTask(string codOfficina, int tecDocNumber, string descriptionLanguage, int periodId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTask(codOfficina, tecDocNumber, descriptionLanguage, periodId, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.OperazioneTagliando[] EndGetTask(System.IAsyncResult result) {
            return base.Channel.EndGetTask(result);
        }
    }
}
