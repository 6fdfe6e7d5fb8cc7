namespace ProxyClient.ServiceReferenceVivid {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://Mivora.Common", ConfigurationName="IVivid")]
    public interface IVivid {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IVivid/Ping", ReplyAction="http://Mivora.Common/IVivid/PingResponse")]
        bool Ping();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IVivid/Ping", ReplyAction="http://Mivora.Common/IVivid/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        bool EndPing(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IVivid/GetTagliandi", ReplyAction="http://Mivora.Common/IVivid/GetTagliandiResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IVivid/GetTagliandiBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
        Mivora.Common.CommonObject.Tagliando[] GetTagliandi(string codOfficina, int tecDocNumber, string descriptionLanguage);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IVivid/GetTagliandi", ReplyAction="http://Mivora.Common/IVivid/GetTagliandiResponse")]
        System.IAsyncResult BeginGetTagliandi(string codOfficina, int tecDocNumber, string descriptionLanguage, System.AsyncCallback callback, object asyncState);
        
        Mivora.Common.CommonObject.Tagliando[] EndGetTagliandi(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IVivid/GetTask", ReplyAction="http://Mivora.Common/IVivid/GetTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IVivid/GetTaskBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
        Mivora.Common.CommonObject.OperazioneTagliando[] GetTask(string codOfficina, int tecDocNumber, string descriptionLanguage, int periodId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IVivid/GetTask", ReplyAction="http://Mivora.Common/IVivid/GetTaskResponse")]
        System.IAsyncResult BeginGetTask(string codOfficina, int tecDocNumber, string descriptionLanguage, int periodId, System.AsyncCallback callback, object asyncState);
        
        Mivora.Common.CommonObject.OperazioneTagliando[] EndGetTask(System.IAsyncResult result);
    }
}
