using System;
using System.Collections.Generic;
using System.ServiceModel;
using Mivora.Common.CommonObject;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class AutoDataClient : System.ServiceModel.ClientBase<IAutoData>, IAutoData {
    
    public AutoDataClient() {
    }
    
    public AutoDataClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public AutoDataClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public AutoDataClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public AutoDataClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public double GetRepairTime(int idBrand, int idModel, int idVersion, string idPar) {
        return base.Channel.GetRepairTime(idBrand, idModel, idVersion, idPar);
    }
    
    public System.IAsyncResult BeginGetRepairTime(int idBrand, int idModel, int idVersion, string idPar, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetRepairTime(idBrand, idModel, idVersion, idPar, callback, asyncState);
    }
    
    public double EndGetRepairTime(System.IAsyncResult result) {
        return base.Channel.EndGetRepairTime(result);
    }
    
    public System.Collections.Generic.Dictionary<int, double> GetRepairTimes(int idBrand, int idModel, int idVersion, string[] idPar) {
        return base.Channel.GetRepairTimes(idBrand, idModel, idVersion, idPar);
    }
    
    public System.IAsyncResult BeginGetRepairTimes(int idBrand, int idModel, int idVersion, string[] idPar, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetRepairTimes(idBrand, idModel, idVersion, idPar, callback, asyncState);
    }
    
    public System.Collections.Generic.Dictionary<int, double> EndGetRepairTimes(System.IAsyncResult result) {
        return base.Channel.EndGetRepairTimes(result);
    }
    
    public Mivora.Common.CommonObject.AuthTagliando AuthenticationTagliando(Mivora.Common.CommonObject.RequestTagliando request) {
        return base.Channel.AuthenticationTagliando(request);
    }
    
    public System.IAsyncResult BeginAuthenticationTagliando(Mivora.Common.CommonObject.RequestTagliando request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginAuthenticationTagliando(request, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.AuthTagliando EndAuthenticationTagliando(System.IAsyncResult result) {
        return base.Channel.EndAuthenticationTagliando(result);
    }
    
    public string GetUrlTagliandi(string token) {
        return base.Channel.GetUrlTagliandi(token);
    }
    
    public System.IAsyncResult BeginGetUrlTagliandi(string token, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetUrlTagliandi(token, callback, asyncState);
    }
    
    public string EndGetUrlTagliandi(System.IAsyncResult result) {
        return base.Channel.EndGetUrlTagliandi(result);
    }
}
