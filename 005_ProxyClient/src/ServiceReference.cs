using Mivora.Common.PrintService;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="INetwork", Namespace="http://mivora.com/CarService/2010/v0.1")]
public interface INetwork {
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/INetwork/PingLocalNetwork", ReplyAction="http://mivora.com/CarService/2010/v0.1/INetwork/PingLocalNetworkResponse")]
    bool PingLocalNetwork();
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/INetwork/PingLocalNetwork", ReplyAction="http://mivora.com/CarService/2010/v0.1/INetwork/PingLocalNetworkResponse")]
    System.IAsyncResult BeginPingLocalNetwork(System.AsyncCallback callback, object asyncState);
    
    bool EndPingLocalNetwork(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/INetwork/PingInternetConnection", ReplyAction="http://mivora.com/CarService/2010/v0.1/INetwork/PingInternetConnectionResponse")]
    bool PingInternetConnection();
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/INetwork/PingInternetConnection", ReplyAction="http://mivora.com/CarService/2010/v0.1/INetwork/PingInternetConnectionResponse")]
    System.IAsyncResult BeginPingInternetConnection(System.AsyncCallback callback, object asyncState);
    
    bool EndPingInternetConnection(System.IAsyncResult result);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="INetwork2", Namespace="http://Mivora.Common")]
public interface INetwork2 {
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/INetwork2/Ping", ReplyAction="http://Mivora.Common/INetwork2/PingResponse")]
    bool Ping();
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/INetwork2/Ping", ReplyAction="http://Mivora.Common/INetwork2/PingResponse")]
    System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
    
    bool EndPing(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/INetwork2/LogMessage2Mivora", ReplyAction="http://Mivora.Common/INetwork2/LogMessage2MivoraResponse")]
    void LogMessage2Mivora(string message, ProxyClient.InfoType severity);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/INetwork2/LogMessage2Mivora", ReplyAction="http://Mivora.Common/INetwork2/LogMessage2MivoraResponse")]
    System.IAsyncResult BeginLogMessage2Mivora(string message, ProxyClient.InfoType severity, System.AsyncCallback callback, object asyncState);
    
    void EndLogMessage2Mivora(System.IAsyncResult result);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="IPrinter", Namespace="http://Mivora.Common")]
public interface IPrinter {
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/Ping", ReplyAction="http://Mivora.Common/IPrinter/PingResponse")]
    bool Ping();
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/Ping", ReplyAction="http://Mivora.Common/IPrinter/PingResponse")]
    System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
    
    bool EndPing(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/GetReportStream", ReplyAction="http://Mivora.Common/IPrinter/GetReportStreamResponse")]
    System.IO.Stream GetReportStream(string reportName);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/GetReportStream", ReplyAction="http://Mivora.Common/IPrinter/GetReportStreamResponse")]
    System.IAsyncResult BeginGetReportStream(string reportName, System.AsyncCallback callback, object asyncState);
    
    System.IO.Stream EndGetReportStream(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/GetDotElenco", ReplyAction="http://Mivora.Common/IPrinter/GetDotElencoResponse")]
    Mivora.Common.CommonObject.FileDot[] GetDotElenco();
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/GetDotElenco", ReplyAction="http://Mivora.Common/IPrinter/GetDotElencoResponse")]
    System.IAsyncResult BeginGetDotElenco(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.FileDot[] EndGetDotElenco(System.IAsyncResult result);

    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/GetDocXElenco", ReplyAction="http://Mivora.Common/IPrinter/GetDocXElencoResponse")]
    Mivora.Common.CommonObject.FileDocX[] GetDocXElenco();
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/GetDocXElenco", ReplyAction="http://Mivora.Common/IPrinter/GetDocXElencoResponse")]
    System.IAsyncResult BeginGetDocXElenco(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.FileDocX[] EndGetDocXElenco(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/GetDotStream", ReplyAction="http://Mivora.Common/IPrinter/GetDotStreamResponse")]
    byte[] GetDotStream(string dotName);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/GetDotStream", ReplyAction="http://Mivora.Common/IPrinter/GetDotStreamResponse")]
    System.IAsyncResult BeginGetDotStream(string dotName, System.AsyncCallback callback, object asyncState);
    
    byte[] EndGetDotStream(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://Mivora.Common/IPrinter/SetDotStream")]
    void SetDotStream(StreamFile request);
    
    [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, AsyncPattern=true, Action="http://Mivora.Common/IPrinter/SetDotStream")]
    System.IAsyncResult BeginSetDotStream(StreamFile request, System.AsyncCallback callback, object asyncState);
    
    void EndSetDotStream(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/CreateTxt", ReplyAction="http://Mivora.Common/IPrinter/CreateTxtResponse")]
    void CreateTxt(Mivora.Common.CommonObject.FileDot fd);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/CreateTxt", ReplyAction="http://Mivora.Common/IPrinter/CreateTxtResponse")]
    System.IAsyncResult BeginCreateTxt(Mivora.Common.CommonObject.FileDot fd, System.AsyncCallback callback, object asyncState);
    
    void EndCreateTxt(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/RemoveDoc", ReplyAction="http://Mivora.Common/IPrinter/RemoveDocResponse")]
    void RemoveDoc(string name);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/RemoveDoc", ReplyAction="http://Mivora.Common/IPrinter/RemoveDocResponse")]
    System.IAsyncResult BeginRemoveDoc(string name, System.AsyncCallback callback, object asyncState);
    
    void EndRemoveDoc(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/DotChiusure", ReplyAction="http://Mivora.Common/IPrinter/DotChiusureResponse")]
    System.IO.Stream DotChiusure(Mivora.Common.CommonObject.FileDot fd, Mivora.Common.CommonObject.Anagrafica[] PbLista);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/DotChiusure", ReplyAction="http://Mivora.Common/IPrinter/DotChiusureResponse")]
    System.IAsyncResult BeginDotChiusure(Mivora.Common.CommonObject.FileDot fd, Mivora.Common.CommonObject.Anagrafica[] PbLista, System.AsyncCallback callback, object asyncState);
    
    System.IO.Stream EndDotChiusure(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/DotChiusureVeicoloCliente", ReplyAction="http://Mivora.Common/IPrinter/DotChiusureVeicoloClienteResponse")]
    System.IO.Stream DotChiusureVeicoloCliente(Mivora.Common.CommonObject.FileDot fd, Mivora.Common.CommonObject.VeicoloCliente[] PbListaClienti);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/DotChiusureVeicoloCliente", ReplyAction="http://Mivora.Common/IPrinter/DotChiusureVeicoloClienteResponse")]
    System.IAsyncResult BeginDotChiusureVeicoloCliente(Mivora.Common.CommonObject.FileDot fd, Mivora.Common.CommonObject.VeicoloCliente[] PbListaClienti, System.AsyncCallback callback, object asyncState);
    
    System.IO.Stream EndDotChiusureVeicoloCliente(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/RemoveDot", ReplyAction="http://Mivora.Common/IPrinter/RemoveDotResponse")]
    void RemoveDot(string name);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/RemoveDot", ReplyAction="http://Mivora.Common/IPrinter/RemoveDotResponse")]
    System.IAsyncResult BeginRemoveDot(string name, System.AsyncCallback callback, object asyncState);
    
    void EndRemoveDot(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/GenerateExportZip", ReplyAction="http://Mivora.Common/IPrinter/GenerateExportZipResponse")]
    System.IO.Stream GenerateExportZip(string ZipName);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/GenerateExportZip", ReplyAction="http://Mivora.Common/IPrinter/GenerateExportZipResponse")]
    System.IAsyncResult BeginGenerateExportZip(string ZipName, System.AsyncCallback callback, object asyncState);
    
    System.IO.Stream EndGenerateExportZip(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/RemoveExportZip", ReplyAction="http://Mivora.Common/IPrinter/RemoveExportZipResponse")]
    void RemoveExportZip(string zipName);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/RemoveExportZip", ReplyAction="http://Mivora.Common/IPrinter/RemoveExportZipResponse")]
    System.IAsyncResult BeginRemoveExportZip(string zipName, System.AsyncCallback callback, object asyncState);
    
    void EndRemoveExportZip(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/SetImportZip", ReplyAction="http://Mivora.Common/IPrinter/SetImportZipResponse")]
    string SetImportZip(byte[] ZipByte);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/SetImportZip", ReplyAction="http://Mivora.Common/IPrinter/SetImportZipResponse")]
    System.IAsyncResult BeginSetImportZip(byte[] ZipByte, System.AsyncCallback callback, object asyncState);
    
    string EndSetImportZip(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/ProcessBackup", ReplyAction="http://Mivora.Common/IPrinter/ProcessBackupResponse")]
    void ProcessBackup(string zipFileName, bool isSourceOldVersion);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/ProcessBackup", ReplyAction="http://Mivora.Common/IPrinter/ProcessBackupResponse")]
    System.IAsyncResult BeginProcessBackup(string zipFileName, bool isSourceOldVersion, System.AsyncCallback callback, object asyncState);
    
    void EndProcessBackup(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/GetDbTablesList", ReplyAction="http://Mivora.Common/IPrinter/GetDbTablesListResponse")]
    string[] GetDbTablesList();
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/GetDbTablesList", ReplyAction="http://Mivora.Common/IPrinter/GetDbTablesListResponse")]
    System.IAsyncResult BeginGetDbTablesList(System.AsyncCallback callback, object asyncState);
    
    string[] EndGetDbTablesList(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/InitializeBackup", ReplyAction="http://Mivora.Common/IPrinter/InitializeBackupResponse")]
    string[] InitializeBackup();
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/InitializeBackup", ReplyAction="http://Mivora.Common/IPrinter/InitializeBackupResponse")]
    System.IAsyncResult BeginInitializeBackup(System.AsyncCallback callback, object asyncState);
    
    string[] EndInitializeBackup(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/GenerateFilesExportForSingleTable", ReplyAction="http://Mivora.Common/IPrinter/GenerateFilesExportForSingleTableResponse")]
    void GenerateFilesExportForSingleTable(string table);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/GenerateFilesExportForSingleTable", ReplyAction="http://Mivora.Common/IPrinter/GenerateFilesExportForSingleTableResponse")]
    System.IAsyncResult BeginGenerateFilesExportForSingleTable(string table, System.AsyncCallback callback, object asyncState);
    
    void EndGenerateFilesExportForSingleTable(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/DownloadExportZip", ReplyAction="http://Mivora.Common/IPrinter/DownloadExportZipResponse")]
    System.IO.Stream DownloadExportZip(string ZipName);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/DownloadExportZip", ReplyAction="http://Mivora.Common/IPrinter/DownloadExportZipResponse")]
    System.IAsyncResult BeginDownloadExportZip(string ZipName, System.AsyncCallback callback, object asyncState);
    
    System.IO.Stream EndDownloadExportZip(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/SaveCertificatoConformitaIMG", ReplyAction="http://Mivora.Common/IPrinter/SaveCertificatoConformitaIMGResponse")]
    SaveCertificatoConformitaIMGResponse SaveCertificatoConformitaIMG(StreamFile request);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/SaveCertificatoConformitaIMG", ReplyAction="http://Mivora.Common/IPrinter/SaveCertificatoConformitaIMGResponse")]
    System.IAsyncResult BeginSaveCertificatoConformitaIMG(StreamFile request, System.AsyncCallback callback, object asyncState);
    
    SaveCertificatoConformitaIMGResponse EndSaveCertificatoConformitaIMG(System.IAsyncResult result);
    
    [global::System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IPrinter/GetCertificatoConformitaIMGBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/GetCertificatoConformitaIMG", ReplyAction="http://Mivora.Common/IPrinter/GetCertificatoConformitaIMGResponse")]
    System.IO.Stream GetCertificatoConformitaIMG(int idCertificato);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/GetCertificatoConformitaIMG", ReplyAction="http://Mivora.Common/IPrinter/GetCertificatoConformitaIMGResponse")]
    System.IAsyncResult BeginGetCertificatoConformitaIMG(int idCertificato, System.AsyncCallback callback, object asyncState);
    
    System.IO.Stream EndGetCertificatoConformitaIMG(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/SaveCertificatoConformitaByteArray", ReplyAction="http://Mivora.Common/IPrinter/SaveCertificatoConformitaByteArrayResponse")]
    void SaveCertificatoConformitaByteArray(byte[] fileBytes, string codeCertificato);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/SaveCertificatoConformitaByteArray", ReplyAction="http://Mivora.Common/IPrinter/SaveCertificatoConformitaByteArrayResponse")]
    System.IAsyncResult BeginSaveCertificatoConformitaByteArray(byte[] fileBytes, string codeCertificato, System.AsyncCallback callback, object asyncState);
    
    void EndSaveCertificatoConformitaByteArray(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/RemovePreviousBcp", ReplyAction="http://Mivora.Common/IPrinter/RemovePreviousBcpResponse")]
    bool RemovePreviousBcp();
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/RemovePreviousBcp", ReplyAction="http://Mivora.Common/IPrinter/RemovePreviousBcpResponse")]
    System.IAsyncResult BeginRemovePreviousBcp(System.AsyncCallback callback, object asyncState);
    
    bool EndRemovePreviousBcp(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/SendBcpFile", ReplyAction="http://Mivora.Common/IPrinter/SendBcpFileResponse")]
    string SendBcpFile(string fileName, byte[] fileByte);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/SendBcpFile", ReplyAction="http://Mivora.Common/IPrinter/SendBcpFileResponse")]
    System.IAsyncResult BeginSendBcpFile(string fileName, byte[] fileByte, System.AsyncCallback callback, object asyncState);
    
    string EndSendBcpFile(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/ProcessOldBackup", ReplyAction="http://Mivora.Common/IPrinter/ProcessOldBackupResponse")]
    void ProcessOldBackup();
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/ProcessOldBackup", ReplyAction="http://Mivora.Common/IPrinter/ProcessOldBackupResponse")]
    System.IAsyncResult BeginProcessOldBackup(System.AsyncCallback callback, object asyncState);
    
    void EndProcessOldBackup(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/GetExcelExport", ReplyAction="http://Mivora.Common/IPrinter/GetExcelExportResponse")]
    System.IO.Stream GetExcelExport();
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/GetExcelExport", ReplyAction="http://Mivora.Common/IPrinter/GetExcelExportResponse")]
    System.IAsyncResult BeginGetExcelExport(System.AsyncCallback callback, object asyncState);
    
    System.IO.Stream EndGetExcelExport(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/SaveHeaderImage", ReplyAction="http://Mivora.Common/IPrinter/SaveHeaderImageResponse")]
    SaveHeaderImageResponse SaveHeaderImage(StreamFile request);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/SaveHeaderImage", ReplyAction="http://Mivora.Common/IPrinter/SaveHeaderImageResponse")]
    System.IAsyncResult BeginSaveHeaderImage(StreamFile request, System.AsyncCallback callback, object asyncState);
    
    SaveHeaderImageResponse EndSaveHeaderImage(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/GetHeaderImage", ReplyAction="http://Mivora.Common/IPrinter/GetHeaderImageResponse")]
    [global::System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IPrinter/GetHeaderImageBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    System.IO.Stream GetHeaderImage(Mivora.Common.CommonObject.HeaderImage headerImage);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/GetHeaderImage", ReplyAction="http://Mivora.Common/IPrinter/GetHeaderImageResponse")]
    System.IAsyncResult BeginGetHeaderImage(Mivora.Common.CommonObject.HeaderImage headerImage, System.AsyncCallback callback, object asyncState);
    
    System.IO.Stream EndGetHeaderImage(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/RemoveAllHeaderImage", ReplyAction="http://Mivora.Common/IPrinter/RemoveAllHeaderImageResponse")]
    void RemoveAllHeaderImage();
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/RemoveAllHeaderImage", ReplyAction="http://Mivora.Common/IPrinter/RemoveAllHeaderImageResponse")]
    System.IAsyncResult BeginRemoveAllHeaderImage(System.AsyncCallback callback, object asyncState);
    
    void EndRemoveAllHeaderImage(System.IAsyncResult result);
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IPrinter/BackupHeaderImage", ReplyAction="http://Mivora.Common/IPrinter/BackupHeaderImageResponse")]
    void BackupHeaderImage(Mivora.Common.CommonObject.HeaderImage headerImage);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IPrinter/BackupHeaderImage", ReplyAction="http://Mivora.Common/IPrinter/BackupHeaderImageResponse")]
    System.IAsyncResult BeginBackupHeaderImage(Mivora.Common.CommonObject.HeaderImage headerImage, System.AsyncCallback callback, object asyncState);
    
    void EndBackupHeaderImage(System.IAsyncResult result);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="IMivora", Namespace="http://Mivora.Common")]
public interface IMivora {
    
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IMivora/Ping", ReplyAction="http://Mivora.Common/IMivora/PingResponse")]
    bool Ping();
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IMivora/Ping", ReplyAction="http://Mivora.Common/IMivora/PingResponse")]
    System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
    
    bool EndPing(System.IAsyncResult result);
    
    [global::System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IMivora/SendOrdineBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IMivora/SendOrdine", ReplyAction="http://Mivora.Common/IMivora/SendOrdineResponse")]
    bool SendOrdine(Mivora.Common.CommonObject.MivoraOrdine o);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IMivora/SendOrdine", ReplyAction="http://Mivora.Common/IMivora/SendOrdineResponse")]
    System.IAsyncResult BeginSendOrdine(Mivora.Common.CommonObject.MivoraOrdine o, System.AsyncCallback callback, object asyncState);
    
    bool EndSendOrdine(System.IAsyncResult result);

    [global::System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IMivora/GetOrdiniListBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IMivora/GetOrdiniList", ReplyAction="http://Mivora.Common/IMivora/GetOrdiniListResponse")]
    Mivora.Common.CommonObject.MivoraOrdine[] GetOrdiniList(Mivora.Common.CommonObject.PeriodoEnum p, string codOff);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IMivora/GetOrdiniList", ReplyAction="http://Mivora.Common/IMivora/GetOrdiniListResponse")]
    System.IAsyncResult BeginGetOrdiniList(Mivora.Common.CommonObject.PeriodoEnum p, string codOff, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.MivoraOrdine[] EndGetOrdiniList(System.IAsyncResult result);
    
    [global::System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IMivora/GetOrdineBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IMivora/GetOrdine", ReplyAction="http://Mivora.Common/IMivora/GetOrdineResponse")]
    Mivora.Common.CommonObject.MivoraOrdine GetOrdine(string numOrdine);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IMivora/GetOrdine", ReplyAction="http://Mivora.Common/IMivora/GetOrdineResponse")]
    System.IAsyncResult BeginGetOrdine(string numOrdine, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.MivoraOrdine EndGetOrdine(System.IAsyncResult result);
    
    [global::System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://Mivora.Common/IMivora/CompletedOrderQuantityForArticlesBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    [global::System.ServiceModel.OperationContractAttribute(Action="http://Mivora.Common/IMivora/CompletedOrderQuantityForArticles", ReplyAction="http://Mivora.Common/IMivora/CompletedOrderQuantityForArticlesResponse")]
    Mivora.Common.CommonObject.MivoraArticolo[] CompletedOrderQuantityForArticles(Mivora.Common.CommonObject.MivoraArticolo[] articoli, string numPreventivo, string codOff);
    
    [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://Mivora.Common/IMivora/CompletedOrderQuantityForArticles", ReplyAction="http://Mivora.Common/IMivora/CompletedOrderQuantityForArticlesResponse")]
    System.IAsyncResult BeginCompletedOrderQuantityForArticles(Mivora.Common.CommonObject.MivoraArticolo[] articoli, string numPreventivo, string codOff, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.MivoraArticolo[] EndCompletedOrderQuantityForArticles(System.IAsyncResult result);
}
