using Mivora.Common.CommonObject;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://Mivora.Common", ConfigurationName="ICE")]
public interface ICE {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/ICE/Ping", ReplyAction="http://Mivora.Common/ICE/PingResponse")]
    bool Ping();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/ICE/Ping", ReplyAction="http://Mivora.Common/ICE/PingResponse")]
    System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
    
    bool EndPing(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/ICE/GetInfobyTarga", ReplyAction="http://Mivora.Common/ICE/GetInfobyTargaResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/ICE/GetInfobyTargaBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.CEInfoTarga GetInfobyTarga(string targa);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/ICE/GetInfobyTarga", ReplyAction="http://Mivora.Common/ICE/GetInfobyTargaResponse")]
    System.IAsyncResult BeginGetInfobyTarga(string targa, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.CEInfoTarga EndGetInfobyTarga(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/ICE/GetTokenForCatalog", ReplyAction="http://Mivora.Common/ICE/GetTokenForCatalogResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/ICE/GetTokenForCatalogBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    string GetTokenForCatalog(string codiceUtente, string piva, int tipoCodice, int brand, int model, int version, string aziende, bool canOrder);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/ICE/GetTokenForCatalog", ReplyAction="http://Mivora.Common/ICE/GetTokenForCatalogResponse")]
    System.IAsyncResult BeginGetTokenForCatalog(string codiceUtente, string piva, int tipoCodice, int brand, int model, int version, string aziende, bool canOrder, System.AsyncCallback callback, object asyncState);
    
    string EndGetTokenForCatalog(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/ICE/GetTokenForCatalogFree", ReplyAction="http://Mivora.Common/ICE/GetTokenForCatalogFreeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/ICE/GetTokenForCatalogFreeBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    string GetTokenForCatalogFree(string codiceUtente, string piva, int tipoVeicolo, string aziende, bool canOrder);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/ICE/GetTokenForCatalogFree", ReplyAction="http://Mivora.Common/ICE/GetTokenForCatalogFreeResponse")]
    System.IAsyncResult BeginGetTokenForCatalogFree(string codiceUtente, string piva, int tipoVeicolo, string aziende, bool canOrder, System.AsyncCallback callback, object asyncState);
    
    string EndGetTokenForCatalogFree(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/ICE/GetURL", ReplyAction="http://Mivora.Common/ICE/GetURLResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/ICE/GetURLBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    string GetURL(string token);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/ICE/GetURL", ReplyAction="http://Mivora.Common/ICE/GetURLResponse")]
    System.IAsyncResult BeginGetURL(string token, System.AsyncCallback callback, object asyncState);
    
    string EndGetURL(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/ICE/GetArticles", ReplyAction="http://Mivora.Common/ICE/GetArticlesResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/ICE/GetArticlesBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.CEArticolo[] GetArticles(string token);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/ICE/GetArticles", ReplyAction="http://Mivora.Common/ICE/GetArticlesResponse")]
    System.IAsyncResult BeginGetArticles(string token, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.CEArticolo[] EndGetArticles(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/ICE/GetArticlesSelected", ReplyAction="http://Mivora.Common/ICE/GetArticlesSelectedResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/ICE/GetArticlesSelectedBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.DettaglioDocumento[] GetArticlesSelected(string token, int brand, int model, int version, bool isFreeSearch);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/ICE/GetArticlesSelected", ReplyAction="http://Mivora.Common/ICE/GetArticlesSelectedResponse")]
    System.IAsyncResult BeginGetArticlesSelected(string token, int brand, int model, int version, bool isFreeSearch, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DettaglioDocumento[] EndGetArticlesSelected(System.IAsyncResult result);
}
