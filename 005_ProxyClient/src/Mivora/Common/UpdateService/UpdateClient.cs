#pragma warning disable 1591
using ProxyClient.ServiceReferenceCarService;

namespace Mivora.Common.UpdateService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UpdateClient : System.ServiceModel.ClientBase<IUpdate>, IUpdate {
        
        public UpdateClient() {
        }
        
        public UpdateClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UpdateClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UpdateClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UpdateClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
        
        public System.IO.Stream GetRemoteXmlFile(string remoteFilePath) {
            return base.Channel.GetRemoteXmlFile(remoteFilePath);
        }
        
        public System.IAsyncResult BeginGetRemoteXmlFile(string remoteFilePath, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRemoteXmlFile(remoteFilePath, callback, asyncState);
        }
        
        public System.IO.Stream EndGetRemoteXmlFile(System.IAsyncResult result) {
            return base.Channel.EndGetRemoteXmlFile(result);
        }
        
        public System.IO.Stream GetFile(string path) {
            return base.Channel.GetFile(path);
        }
        
        public System.IAsyncResult BeginGetFile(string path, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFile(path, callback, asyncState);
        }
        
        public System.IO.Stream EndGetFile(System.IAsyncResult result) {
            return base.Channel.EndGetFile(result);
        }
        
        public bool CheckUpdate() {
            return base.Channel.CheckUpdate();
        }
        
        public System.IAsyncResult BeginCheckUpdate(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckUpdate(callback, asyncState);
        }
        
        public bool EndCheckUpdate(System.IAsyncResult result) {
            return base.Channel.EndCheckUpdate(result);
        }
    }
}
#pragma warning restore 1591
