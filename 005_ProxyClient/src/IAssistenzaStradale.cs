using Mivora.Common.CommonObject;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://Mivora.Common", ConfigurationName="IAssistenzaStradale")]
public interface IAssistenzaStradale {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAssistenzaStradale/CanCreateContract", ReplyAction="http://Mivora.Common/IAssistenzaStradale/CanCreateContractResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IAssistenzaStradale/CanCreateContractBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    bool CanCreateContract();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAssistenzaStradale/CanCreateContract", ReplyAction="http://Mivora.Common/IAssistenzaStradale/CanCreateContractResponse")]
    System.IAsyncResult BeginCanCreateContract(System.AsyncCallback callback, object asyncState);
    
    bool EndCanCreateContract(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAssistenzaStradale/CountContracts", ReplyAction="http://Mivora.Common/IAssistenzaStradale/CountContractsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IAssistenzaStradale/CountContractsBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    int CountContracts();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAssistenzaStradale/CountContracts", ReplyAction="http://Mivora.Common/IAssistenzaStradale/CountContractsResponse")]
    System.IAsyncResult BeginCountContracts(System.AsyncCallback callback, object asyncState);
    
    int EndCountContracts(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAssistenzaStradale/GetDataReset", ReplyAction="http://Mivora.Common/IAssistenzaStradale/GetDataResetResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IAssistenzaStradale/GetDataResetBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    string GetDataReset();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAssistenzaStradale/GetDataReset", ReplyAction="http://Mivora.Common/IAssistenzaStradale/GetDataResetResponse")]
    System.IAsyncResult BeginGetDataReset(System.AsyncCallback callback, object asyncState);
    
    string EndGetDataReset(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAssistenzaStradale/ExistContract", ReplyAction="http://Mivora.Common/IAssistenzaStradale/ExistContractResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IAssistenzaStradale/ExistContractBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    bool ExistContract(string targa);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAssistenzaStradale/ExistContract", ReplyAction="http://Mivora.Common/IAssistenzaStradale/ExistContractResponse")]
    System.IAsyncResult BeginExistContract(string targa, System.AsyncCallback callback, object asyncState);
    
    bool EndExistContract(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAssistenzaStradale/GetContract", ReplyAction="http://Mivora.Common/IAssistenzaStradale/GetContractResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IAssistenzaStradale/GetContractBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.AssistenzaStradaleContract GetContract(string targa);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAssistenzaStradale/GetContract", ReplyAction="http://Mivora.Common/IAssistenzaStradale/GetContractResponse")]
    System.IAsyncResult BeginGetContract(string targa, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.AssistenzaStradaleContract EndGetContract(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAssistenzaStradale/CreateContract", ReplyAction="http://Mivora.Common/IAssistenzaStradale/CreateContractResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IAssistenzaStradale/CreateContractBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.AssistenzaStradaleContract CreateContract(Mivora.Common.CommonObject.AssistenzaStradaleContract contract);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAssistenzaStradale/CreateContract", ReplyAction="http://Mivora.Common/IAssistenzaStradale/CreateContractResponse")]
    System.IAsyncResult BeginCreateContract(Mivora.Common.CommonObject.AssistenzaStradaleContract contract, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.AssistenzaStradaleContract EndCreateContract(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAssistenzaStradale/GetContracts", ReplyAction="http://Mivora.Common/IAssistenzaStradale/GetContractsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IAssistenzaStradale/GetContractsBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.AssistenzaStradaleContract[] GetContracts();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAssistenzaStradale/GetContracts", ReplyAction="http://Mivora.Common/IAssistenzaStradale/GetContractsResponse")]
    System.IAsyncResult BeginGetContracts(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.AssistenzaStradaleContract[] EndGetContracts(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAssistenzaStradale/GetLimitOfContracts", ReplyAction="http://Mivora.Common/IAssistenzaStradale/GetLimitOfContractsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IAssistenzaStradale/GetLimitOfContractsBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    int GetLimitOfContracts();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAssistenzaStradale/GetLimitOfContracts", ReplyAction="http://Mivora.Common/IAssistenzaStradale/GetLimitOfContractsResponse")]
    System.IAsyncResult BeginGetLimitOfContracts(System.AsyncCallback callback, object asyncState);
    
    int EndGetLimitOfContracts(System.IAsyncResult result);
}
