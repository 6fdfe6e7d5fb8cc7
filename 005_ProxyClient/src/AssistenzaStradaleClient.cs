using Mivora.Common.CommonObject;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class AssistenzaStradaleClient : System.ServiceModel.ClientBase<IAssistenzaStradale>, IAssistenzaStradale {
    
    public AssistenzaStradaleClient() {
    }
    
    public AssistenzaStradaleClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public AssistenzaStradaleClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public AssistenzaStradaleClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public AssistenzaStradaleClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public bool CanCreateContract() {
        return base.Channel.CanCreateContract();
    }
    
    public System.IAsyncResult BeginCanCreateContract(System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginCanCreateContract(callback, asyncState);
    }
    
    public bool EndCanCreateContract(System.IAsyncResult result) {
        return base.Channel.EndCanCreateContract(result);
    }
    
    public int CountContracts() {
        return base.Channel.CountContracts();
    }
    
    public System.IAsyncResult BeginCountContracts(System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginCountContracts(callback, asyncState);
    }
    
    public int EndCountContracts(System.IAsyncResult result) {
        return base.Channel.EndCountContracts(result);
    }
    
    public string GetDataReset() {
        return base.Channel.GetDataReset();
    }
    
    public System.IAsyncResult BeginGetDataReset(System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetDataReset(callback, asyncState);
    }
    
    public string EndGetDataReset(System.IAsyncResult result) {
        return base.Channel.EndGetDataReset(result);
    }
    
    public bool ExistContract(string targa) {
        return base.Channel.ExistContract(targa);
    }
    
    public System.IAsyncResult BeginExistContract(string targa, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginExistContract(targa, callback, asyncState);
    }
    
    public bool EndExistContract(System.IAsyncResult result) {
        return base.Channel.EndExistContract(result);
    }
    
    public Mivora.Common.CommonObject.AssistenzaStradaleContract GetContract(string targa) {
        return base.Channel.GetContract(targa);
    }
    
    public System.IAsyncResult BeginGetContract(string targa, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetContract(targa, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.AssistenzaStradaleContract EndGetContract(System.IAsyncResult result) {
        return base.Channel.EndGetContract(result);
    }
    
    public Mivora.Common.CommonObject.AssistenzaStradaleContract CreateContract(Mivora.Common.CommonObject.AssistenzaStradaleContract contract) {
        return base.Channel.CreateContract(contract);
    }
    
    public System.IAsyncResult BeginCreateContract(Mivora.Common.CommonObject.AssistenzaStradaleContract contract, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginCreateContract(contract, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.AssistenzaStradaleContract EndCreateContract(System.IAsyncResult result) {
        return base.Channel.EndCreateContract(result);
    }
    
    public Mivora.Common.CommonObject.AssistenzaStradaleContract[] GetContracts() {
        return base.Channel.GetContracts();
    }
    
    public System.IAsyncResult BeginGetContracts(System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetContracts(callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.AssistenzaStradaleContract[] EndGetContracts(System.IAsyncResult result) {
        return base.Channel.EndGetContracts(result);
    }
    
    public int GetLimitOfContracts() {
        return base.Channel.GetLimitOfContracts();
    }
    
    public System.IAsyncResult BeginGetLimitOfContracts(System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetLimitOfContracts(callback, asyncState);
    }
    
    public int EndGetLimitOfContracts(System.IAsyncResult result) {
        return base.Channel.EndGetLimitOfContracts(result);
    }
}
