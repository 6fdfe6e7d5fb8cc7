using System;
using System.ServiceModel;
using Mivora.Common.CommonObject;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class CEClient : System.ServiceModel.ClientBase<ICE>, ICE {
    
    public CEClient() {
    }
    
    public CEClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public CEClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public CEClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public CEClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
    
    public Mivora.Common.CommonObject.CEInfoTarga GetInfobyTarga(string targa) {
        return base.Channel.GetInfobyTarga(targa);
    }
    
    public System.IAsyncResult BeginGetInfobyTarga(string targa, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetInfobyTarga(targa, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.CEInfoTarga EndGetInfobyTarga(System.IAsyncResult result) {
        return base.Channel.EndGetInfobyTarga(result);
    }
    
    public string GetTokenForCatalog(string codiceUtente, string piva, int tipoCodice, int brand, int model, int version, string aziende, bool canOrder) {
        return base.Channel.GetTokenForCatalog(codiceUtente, piva, tipoCodice, brand, model, version, aziende, canOrder);
    }
    
    public System.IAsyncResult BeginGetTokenForCatalog(string codiceUtente, string piva, int tipoCodice, int brand, int model, int version, string aziende, bool canOrder, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetTokenForCatalog(codiceUtente, piva, tipoCodice, brand, model, version, aziende, canOrder, callback, asyncState);
    }
    
    public string EndGetTokenForCatalog(System.IAsyncResult result) {
        return base.Channel.EndGetTokenForCatalog(result);
    }
    
    public string GetTokenForCatalogFree(string codiceUtente, string piva, int tipoVeicolo, string aziende, bool canOrder) {
        return base.Channel.GetTokenForCatalogFree(codiceUtente, piva, tipoVeicolo, aziende, canOrder);
    }
    
    public System.IAsyncResult BeginGetTokenForCatalogFree(string codiceUtente, string piva, int tipoVeicolo, string aziende, bool canOrder, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetTokenForCatalogFree(codiceUtente, piva, tipoVeicolo, aziende, canOrder, callback, asyncState);
    }
    
    public string EndGetTokenForCatalogFree(System.IAsyncResult result) {
        return base.Channel.EndGetTokenForCatalogFree(result);
    }
    
    public string GetURL(string token) {
        return base.Channel.GetURL(token);
    }
    
    public System.IAsyncResult BeginGetURL(string token, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetURL(token, callback, asyncState);
    }
    
    public string EndGetURL(System.IAsyncResult result) {
        return base.Channel.EndGetURL(result);
    }
    
    public Mivora.Common.CommonObject.CEArticolo[] GetArticles(string token) {
        return base.Channel.GetArticles(token);
    }
    
    public System.IAsyncResult BeginGetArticles(string token, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetArticles(token, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.CEArticolo[] EndGetArticles(System.IAsyncResult result) {
        return base.Channel.EndGetArticles(result);
    }
    
    public Mivora.Common.CommonObject.DettaglioDocumento[] GetArticlesSelected(string token, int brand, int model, int version, bool isFreeSearch) {
        return base.Channel.GetArticlesSelected(token, brand, model, version, isFreeSearch);
    }
    
    public System.IAsyncResult BeginGetArticlesSelected(string token, int brand, int model, int version, bool isFreeSearch, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetArticlesSelected(token, brand, model, version, isFreeSearch, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.DettaglioDocumento[] EndGetArticlesSelected(System.IAsyncResult result) {
        return base.Channel.EndGetArticlesSelected(result);
    }
}
