[System.ServiceModel.ServiceContractAttribute(Namespace="http://Mivora.Common", ConfigurationName="IAutoData")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public interface IAutoData {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAutoData/GetRepairTime", ReplyAction="http://Mivora.Common/IAutoData/GetRepairTimeResponse")]
    double GetRepairTime(int idBrand, int idModel, int idVersion, string idPar);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAutoData/GetRepairTime", ReplyAction="http://Mivora.Common/IAutoData/GetRepairTimeResponse")]
    System.IAsyncResult BeginGetRepairTime(int idBrand, int idModel, int idVersion, string idPar, System.AsyncCallback callback, object asyncState);
    
    double EndGetRepairTime(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAutoData/GetRepairTimes", ReplyAction="http://Mivora.Common/IAutoData/GetRepairTimesResponse")]
    System.Collections.Generic.Dictionary<int, double> GetRepairTimes(int idBrand, int idModel, int idVersion, string[] idPar);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAutoData/GetRepairTimes", ReplyAction="http://Mivora.Common/IAutoData/GetRepairTimesResponse")]
    System.IAsyncResult BeginGetRepairTimes(int idBrand, int idModel, int idVersion, string[] idPar, System.AsyncCallback callback, object asyncState);
    
    System.Collections.Generic.Dictionary<int, double> EndGetRepairTimes(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAutoData/AuthenticationTagliando", ReplyAction="http://Mivora.Common/IAutoData/AuthenticationTagliandoResponse")]
    Mivora.Common.CommonObject.AuthTagliando AuthenticationTagliando(Mivora.Common.CommonObject.RequestTagliando request);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAutoData/AuthenticationTagliando", ReplyAction="http://Mivora.Common/IAutoData/AuthenticationTagliandoResponse")]
    System.IAsyncResult BeginAuthenticationTagliando(Mivora.Common.CommonObject.RequestTagliando request, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.AuthTagliando EndAuthenticationTagliando(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAutoData/GetUrlTagliandi", ReplyAction="http://Mivora.Common/IAutoData/GetUrlTagliandiResponse")]
    string GetUrlTagliandi(string token);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAutoData/GetUrlTagliandi", ReplyAction="http://Mivora.Common/IAutoData/GetUrlTagliandiResponse")]
    System.IAsyncResult BeginGetUrlTagliandi(string token, System.AsyncCallback callback, object asyncState);
    
    string EndGetUrlTagliandi(System.IAsyncResult result);
}
