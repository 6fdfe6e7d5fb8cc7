[System.ServiceModel.ServiceContractAttribute(Namespace="http://Mivora.Common", ConfigurationName="IAruba")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public interface IAruba {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAruba/VerifyCredit", ReplyAction="http://Mivora.Common/IAruba/VerifyCreditResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IAruba/VerifyCreditBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    decimal VerifyCredit(string login, string password, string quality, Mivora.Common.CommonObject.ArubaPlatform platform);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAruba/VerifyCredit", ReplyAction="http://Mivora.Common/IAruba/VerifyCreditResponse")]
    System.IAsyncResult BeginVerifyCredit(string login, string password, string quality, Mivora.Common.CommonObject.ArubaPlatform platform, System.AsyncCallback callback, object asyncState);
    
    decimal EndVerifyCredit(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAruba/SendSMS", ReplyAction="http://Mivora.Common/IAruba/SendSMSResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IAruba/SendSMSBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    bool SendSMS(string login, string password, string rcpt, string data, string sender, string quality, Mivora.Common.CommonObject.Mailing mailingInfo, Mivora.Common.CommonObject.ArubaPlatform platform);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAruba/SendSMS", ReplyAction="http://Mivora.Common/IAruba/SendSMSResponse")]
    System.IAsyncResult BeginSendSMS(string login, string password, string rcpt, string data, string sender, string quality, Mivora.Common.CommonObject.Mailing mailingInfo, Mivora.Common.CommonObject.ArubaPlatform platform, System.AsyncCallback callback, object asyncState);
    
    bool EndSendSMS(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAruba/SendMultipleSMS", ReplyAction="http://Mivora.Common/IAruba/SendMultipleSMSResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IAruba/SendMultipleSMSBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    bool SendMultipleSMS(string login, string password, string[] rcpt, string data, string sender, string quality, Mivora.Common.CommonObject.Mailing[] mailingInfos, Mivora.Common.CommonObject.ArubaPlatform platform);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAruba/SendMultipleSMS", ReplyAction="http://Mivora.Common/IAruba/SendMultipleSMSResponse")]
    System.IAsyncResult BeginSendMultipleSMS(string login, string password, string[] rcpt, string data, string sender, string quality, Mivora.Common.CommonObject.Mailing[] mailingInfos, Mivora.Common.CommonObject.ArubaPlatform platform, System.AsyncCallback callback, object asyncState);
    
    bool EndSendMultipleSMS(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAruba/SendMultipleTextSMS", ReplyAction="http://Mivora.Common/IAruba/SendMultipleTextSMSResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IAruba/SendMultipleTextSMSBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    bool SendMultipleTextSMS(string login, string password, string[] rcpt, string[] data, string sender, string quality, Mivora.Common.CommonObject.Mailing[] mailingInfos, Mivora.Common.CommonObject.ArubaPlatform platform);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAruba/SendMultipleTextSMS", ReplyAction="http://Mivora.Common/IAruba/SendMultipleTextSMSResponse")]
    System.IAsyncResult BeginSendMultipleTextSMS(string login, string password, string[] rcpt, string[] data, string sender, string quality, Mivora.Common.CommonObject.Mailing[] mailingInfos, Mivora.Common.CommonObject.ArubaPlatform platform, System.AsyncCallback callback, object asyncState);
    
    bool EndSendMultipleTextSMS(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAruba/InsertMailing", ReplyAction="http://Mivora.Common/IAruba/InsertMailingResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IAruba/InsertMailingBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    int InsertMailing(Mivora.Common.CommonObject.Mailing mailing);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAruba/InsertMailing", ReplyAction="http://Mivora.Common/IAruba/InsertMailingResponse")]
    System.IAsyncResult BeginInsertMailing(Mivora.Common.CommonObject.Mailing mailing, System.AsyncCallback callback, object asyncState);
    
    int EndInsertMailing(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IAruba/ExistPreviousMailing", ReplyAction="http://Mivora.Common/IAruba/ExistPreviousMailingResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IAruba/ExistPreviousMailingBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.Mailing ExistPreviousMailing(Mivora.Common.CommonObject.Mailing mailing);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IAruba/ExistPreviousMailing", ReplyAction="http://Mivora.Common/IAruba/ExistPreviousMailingResponse")]
    System.IAsyncResult BeginExistPreviousMailing(Mivora.Common.CommonObject.Mailing mailing, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Mailing EndExistPreviousMailing(System.IAsyncResult result);
}
