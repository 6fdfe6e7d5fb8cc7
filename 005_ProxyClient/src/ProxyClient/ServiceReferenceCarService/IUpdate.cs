namespace ProxyClient.ServiceReferenceCarService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://mivora.com/CarService/2010/v0.1", ConfigurationName="IUpdate")]
    public interface IUpdate {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IUpdate/Ping", ReplyAction="http://mivora.com/CarService/2010/v0.1/IUpdate/PingResponse")]
        bool Ping();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IUpdate/Ping", ReplyAction="http://mivora.com/CarService/2010/v0.1/IUpdate/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        bool EndPing(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IUpdate/GetRemoteXmlFile", ReplyAction="http://mivora.com/CarService/2010/v0.1/IUpdate/GetRemoteXmlFileResponse")]
        System.IO.Stream GetRemoteXmlFile(string remoteFilePath);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IUpdate/GetRemoteXmlFile", ReplyAction="http://mivora.com/CarService/2010/v0.1/IUpdate/GetRemoteXmlFileResponse")]
        System.IAsyncResult BeginGetRemoteXmlFile(string remoteFilePath, System.AsyncCallback callback, object asyncState);
        
        System.IO.Stream EndGetRemoteXmlFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IUpdate/GetFile", ReplyAction="http://mivora.com/CarService/2010/v0.1/IUpdate/GetFileResponse")]
        System.IO.Stream GetFile(string path);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IUpdate/GetFile", ReplyAction="http://mivora.com/CarService/2010/v0.1/IUpdate/GetFileResponse")]
        System.IAsyncResult BeginGetFile(string path, System.AsyncCallback callback, object asyncState);
        
        System.IO.Stream EndGetFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IUpdate/CheckUpdate", ReplyAction="http://mivora.com/CarService/2010/v0.1/IUpdate/CheckUpdateResponse")]
        bool CheckUpdate();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IUpdate/CheckUpdate", ReplyAction="http://mivora.com/CarService/2010/v0.1/IUpdate/CheckUpdateResponse")]
        System.IAsyncResult BeginCheckUpdate(System.AsyncCallback callback, object asyncState);
        
        bool EndCheckUpdate(System.IAsyncResult result);
    }
}
