namespace Mivora.Common.PrintService
{
	using global::Mivora.Common.CommonObject;
	using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    public class PrinterClient : ClientBase<IPrinter>, IPrinter
    {
        
        public PrinterClient()
        {
        }
        
        public PrinterClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public PrinterClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public PrinterClient(string endpointConfigurationName, EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public PrinterClient(Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public bool Ping()
        {
            return base.Channel.Ping();
        }
        
        public System.IAsyncResult BeginPing(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginPing(callback, asyncState);
        }
        
        public bool EndPing(System.IAsyncResult result)
        {
            return base.Channel.EndPing(result);
        }
        
        public Stream GetReportStream(string reportName)
        {
            return base.Channel.GetReportStream(reportName);
        }
        
        public System.IAsyncResult BeginGetReportStream(string reportName, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetReportStream(reportName, callback, asyncState);
        }
        
        public Stream EndGetReportStream(System.IAsyncResult result)
        {
            return base.Channel.EndGetReportStream(result);
        }
        
        public Mivora.Common.CommonObject.FileDot[] GetDotElenco()
        {
            return base.Channel.GetDotElenco();
        }
        
        public System.IAsyncResult BeginGetDotElenco(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetDotElenco(callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.FileDot[] EndGetDotElenco(System.IAsyncResult result)
        {
            return base.Channel.EndGetDotElenco(result);
        }

        public Mivora.Common.CommonObject.FileDocX[] GetDocXElenco()
        {
            return base.Channel.GetDocXElenco();
        }

        public System.IAsyncResult BeginGetDocXElenco(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetDocXElenco(callback, asyncState);
        }

        public Mivora.Common.CommonObject.FileDocX[] EndGetDocXElenco(System.IAsyncResult result)
        {
            return base.Channel.EndGetDocXElenco(result);
        }
        
        public byte[] GetDotStream(string dotName)
        {
            return base.Channel.GetDotStream(dotName);
        }
        
        public System.IAsyncResult BeginGetDotStream(string dotName, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetDotStream(dotName, callback, asyncState);
        }
        
        public byte[] EndGetDotStream(System.IAsyncResult result)
        {
            return base.Channel.EndGetDotStream(result);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        void IPrinter.SetDotStream(StreamFile request)
        {
            base.Channel.SetDotStream(request);
        }
        
        public void SetDotStream(string FileName, Stream FileStream)
        {
            Mivora.Common.PrintService.StreamFile inValue = new Mivora.Common.PrintService.StreamFile();
            inValue.FileName = FileName;
            inValue.FileStream = FileStream;
            ((IPrinter)(this)).SetDotStream(inValue);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.IAsyncResult IPrinter.BeginSetDotStream(StreamFile request, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSetDotStream(request, callback, asyncState);
        }
        
        public System.IAsyncResult BeginSetDotStream(string FileName, Stream FileStream, AsyncCallback callback, object asyncState)
        {
            Mivora.Common.PrintService.StreamFile inValue = new Mivora.Common.PrintService.StreamFile();
            inValue.FileName = FileName;
            inValue.FileStream = FileStream;
            return ((IPrinter)(this)).BeginSetDotStream(inValue, callback, asyncState);
        }
        
        public void EndSetDotStream(System.IAsyncResult result)
        {
            base.Channel.EndSetDotStream(result);
        }

        public void CreateTxt(Mivora.Common.CommonObject.FileDot fd)
        {
            base.Channel.CreateTxt(fd);
        }

        public System.IAsyncResult BeginCreateTxt(Mivora.Common.CommonObject.FileDot fd, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateTxt(fd, callback, asyncState);
        }

        public void EndCreateTxt(System.IAsyncResult result)
        {
            base.Channel.EndCreateTxt(result);
        }

        public void RemoveDoc(string name)
        {
            base.Channel.RemoveDoc(name);
        }

        public System.IAsyncResult BeginRemoveDoc(string name, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginRemoveDoc(name, callback, asyncState);
        }

        public void EndRemoveDoc(System.IAsyncResult result)
        {
            base.Channel.EndRemoveDoc(result);
        }

        public Stream DotChiusure(Mivora.Common.CommonObject.FileDot fd, Mivora.Common.CommonObject.Anagrafica[] PbLista)
        {
            return base.Channel.DotChiusure(fd, PbLista);
        }

        public System.IAsyncResult BeginDotChiusure(Mivora.Common.CommonObject.FileDot fd, Mivora.Common.CommonObject.Anagrafica[] PbLista, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDotChiusure(fd, PbLista, callback, asyncState);
        }

        public Stream EndDotChiusure(System.IAsyncResult result)
        {
            return base.Channel.EndDotChiusure(result);
        }

        public Stream DotChiusureVeicoloCliente(Mivora.Common.CommonObject.FileDot fd, Mivora.Common.CommonObject.VeicoloCliente[] PbListaClienti)
        {
            return base.Channel.DotChiusureVeicoloCliente(fd, PbListaClienti);
        }

        public System.IAsyncResult BeginDotChiusureVeicoloCliente(Mivora.Common.CommonObject.FileDot fd, Mivora.Common.CommonObject.VeicoloCliente[] PbListaClienti, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDotChiusureVeicoloCliente(fd, PbListaClienti, callback, asyncState);
        }

        public Stream EndDotChiusureVeicoloCliente(System.IAsyncResult result)
        {
            return base.Channel.EndDotChiusureVeicoloCliente(result);
        }

        public void RemoveDot(string name)
        {
            base.Channel.RemoveDot(name);
        }

        public System.IAsyncResult BeginRemoveDot(string name, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginRemoveDot(name, callback, asyncState);
        }

        public void EndRemoveDot(System.IAsyncResult result)
        {
            base.Channel.EndRemoveDot(result);
        }

        public Stream GenerateExportZip(string ZipName)
        {
            return base.Channel.GenerateExportZip(ZipName);
        }

        public System.IAsyncResult BeginGenerateExportZip(string ZipName, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGenerateExportZip(ZipName, callback, asyncState);
        }

        public Stream EndGenerateExportZip(System.IAsyncResult result)
        {
            return base.Channel.EndGenerateExportZip(result);
        }

        public void RemoveExportZip(string zipName)
        {
            base.Channel.RemoveExportZip(zipName);
        }

        public System.IAsyncResult BeginRemoveExportZip(string zipName, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginRemoveExportZip(zipName, callback, asyncState);
        }

        public void EndRemoveExportZip(System.IAsyncResult result)
        {
            base.Channel.EndRemoveExportZip(result);
        }

        public string SetImportZip(byte[] ZipByte)
        {
            return base.Channel.SetImportZip(ZipByte);
        }

        public System.IAsyncResult BeginSetImportZip(byte[] ZipByte, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSetImportZip(ZipByte, callback, asyncState);
        }

        public string EndSetImportZip(System.IAsyncResult result)
        {
            return base.Channel.EndSetImportZip(result);
        }

        public void ProcessBackup(string zipFileName, bool isSourceOldVersion)
        {
            base.Channel.ProcessBackup(zipFileName, isSourceOldVersion);
        }

        public System.IAsyncResult BeginProcessBackup(string zipFileName, bool isSourceOldVersion, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginProcessBackup(zipFileName, isSourceOldVersion, callback, asyncState);
        }

        public void EndProcessBackup(System.IAsyncResult result)
        {
            base.Channel.EndProcessBackup(result);
        }

        public string[] GetDbTablesList()
        {
            return base.Channel.GetDbTablesList();
        }

        public System.IAsyncResult BeginGetDbTablesList(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetDbTablesList(callback, asyncState);
        }

        public string[] EndGetDbTablesList(System.IAsyncResult result)
        {
            return base.Channel.EndGetDbTablesList(result);
        }

        public string[] InitializeBackup()
        {
            return base.Channel.InitializeBackup();
        }

        public System.IAsyncResult BeginInitializeBackup(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginInitializeBackup(callback, asyncState);
        }

        public string[] EndInitializeBackup(System.IAsyncResult result)
        {
            return base.Channel.EndInitializeBackup(result);
        }

        public void GenerateFilesExportForSingleTable(string table)
        {
            base.Channel.GenerateFilesExportForSingleTable(table);
        }

        public System.IAsyncResult BeginGenerateFilesExportForSingleTable(string table, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGenerateFilesExportForSingleTable(table, callback, asyncState);
        }

        public void EndGenerateFilesExportForSingleTable(System.IAsyncResult result)
        {
            base.Channel.EndGenerateFilesExportForSingleTable(result);
        }

        public Stream DownloadExportZip(string ZipName)
        {
            return base.Channel.DownloadExportZip(ZipName);
        }

        public System.IAsyncResult BeginDownloadExportZip(string ZipName, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDownloadExportZip(ZipName, callback, asyncState);
        }

        public Stream EndDownloadExportZip(System.IAsyncResult result)
        {
            return base.Channel.EndDownloadExportZip(result);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SaveCertificatoConformitaIMGResponse IPrinter.SaveCertificatoConformitaIMG(StreamFile request)
        {
            return base.Channel.SaveCertificatoConformitaIMG(request);
        }
        
        public void SaveCertificatoConformitaIMG(string FileName, Stream FileStream)
        {
            Mivora.Common.PrintService.StreamFile inValue = new Mivora.Common.PrintService.StreamFile();
            inValue.FileName = FileName;
            inValue.FileStream = FileStream;
            Mivora.Common.PrintService.SaveCertificatoConformitaIMGResponse retVal = ((IPrinter)(this)).SaveCertificatoConformitaIMG(inValue);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.IAsyncResult IPrinter.BeginSaveCertificatoConformitaIMG(StreamFile request, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSaveCertificatoConformitaIMG(request, callback, asyncState);
        }
        
        public System.IAsyncResult BeginSaveCertificatoConformitaIMG(string FileName, Stream FileStream, AsyncCallback callback, object asyncState)
        {
            Mivora.Common.PrintService.StreamFile inValue = new Mivora.Common.PrintService.StreamFile();
            inValue.FileName = FileName;
            inValue.FileStream = FileStream;
            return ((IPrinter)(this)).BeginSaveCertificatoConformitaIMG(inValue, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SaveCertificatoConformitaIMGResponse IPrinter.EndSaveCertificatoConformitaIMG(System.IAsyncResult result)
        {
            return base.Channel.EndSaveCertificatoConformitaIMG(result);
        }
        
        public void EndSaveCertificatoConformitaIMG(System.IAsyncResult result)
        {
            Mivora.Common.PrintService.SaveCertificatoConformitaIMGResponse retVal = ((IPrinter)(this)).EndSaveCertificatoConformitaIMG(result);
        }

        public Stream GetCertificatoConformitaIMG(int idCertificato)
        {
            return base.Channel.GetCertificatoConformitaIMG(idCertificato);
        }

        public System.IAsyncResult BeginGetCertificatoConformitaIMG(int idCertificato, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetCertificatoConformitaIMG(idCertificato, callback, asyncState);
        }

        public Stream EndGetCertificatoConformitaIMG(System.IAsyncResult result)
        {
            return base.Channel.EndGetCertificatoConformitaIMG(result);
        }

        public void SaveCertificatoConformitaByteArray(byte[] fileBytes, string codeCertificato)
        {
            base.Channel.SaveCertificatoConformitaByteArray(fileBytes, codeCertificato);
        }

        public System.IAsyncResult BeginSaveCertificatoConformitaByteArray(byte[] fileBytes, string codeCertificato, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSaveCertificatoConformitaByteArray(fileBytes, codeCertificato, callback, asyncState);
        }

        public void EndSaveCertificatoConformitaByteArray(System.IAsyncResult result)
        {
            base.Channel.EndSaveCertificatoConformitaByteArray(result);
        }

        public bool RemovePreviousBcp()
        {
            return base.Channel.RemovePreviousBcp();
        }

        public System.IAsyncResult BeginRemovePreviousBcp(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginRemovePreviousBcp(callback, asyncState);
        }

        public bool EndRemovePreviousBcp(System.IAsyncResult result)
        {
            return base.Channel.EndRemovePreviousBcp(result);
        }

        public string SendBcpFile(string fileName, byte[] fileByte)
        {
            return base.Channel.SendBcpFile(fileName, fileByte);
        }

        public System.IAsyncResult BeginSendBcpFile(string fileName, byte[] fileByte, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSendBcpFile(fileName, fileByte, callback, asyncState);
        }

        public string EndSendBcpFile(System.IAsyncResult result)
        {
            return base.Channel.EndSendBcpFile(result);
        }

        public void ProcessOldBackup()
        {
            base.Channel.ProcessOldBackup();
        }

        public System.IAsyncResult BeginProcessOldBackup(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginProcessOldBackup(callback, asyncState);
        }

        public void EndProcessOldBackup(System.IAsyncResult result)
        {
            base.Channel.EndProcessOldBackup(result);
        }

        public Stream GetExcelExport()
        {
            return base.Channel.GetExcelExport();
        }

        public System.IAsyncResult BeginGetExcelExport(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetExcelExport(callback, asyncState);
        }

        public Stream EndGetExcelExport(System.IAsyncResult result)
        {
            return base.Channel.EndGetExcelExport(result);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SaveHeaderImageResponse IPrinter.SaveHeaderImage(StreamFile request)
        {
            return base.Channel.SaveHeaderImage(request);
        }
        
        public void SaveHeaderImage(string FileName, Stream FileStream)
        {
            Mivora.Common.PrintService.StreamFile inValue = new Mivora.Common.PrintService.StreamFile();
            inValue.FileName = FileName;
            inValue.FileStream = FileStream;
            Mivora.Common.PrintService.SaveHeaderImageResponse retVal = ((IPrinter)(this)).SaveHeaderImage(inValue);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.IAsyncResult IPrinter.BeginSaveHeaderImage(StreamFile request, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSaveHeaderImage(request, callback, asyncState);
        }
        
        public System.IAsyncResult BeginSaveHeaderImage(string FileName, Stream FileStream, AsyncCallback callback, object asyncState)
        {
            Mivora.Common.PrintService.StreamFile inValue = new Mivora.Common.PrintService.StreamFile();
            inValue.FileName = FileName;
            inValue.FileStream = FileStream;
            return ((IPrinter)(this)).BeginSaveHeaderImage(inValue, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SaveHeaderImageResponse IPrinter.EndSaveHeaderImage(System.IAsyncResult result)
        {
            return base.Channel.EndSaveHeaderImage(result);
        }
        
        public void EndSaveHeaderImage(System.IAsyncResult result)
        {
            Mivora.Common.PrintService.SaveHeaderImageResponse retVal = ((IPrinter)(this)).EndSaveHeaderImage(result);
        }

        public Stream GetHeaderImage(Mivora.Common.CommonObject.HeaderImage headerImage)
        {
            return base.Channel.GetHeaderImage(headerImage);
        }

        public System.IAsyncResult BeginGetHeaderImage(Mivora.Common.CommonObject.HeaderImage headerImage, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetHeaderImage(headerImage, callback, asyncState);
        }

        public Stream EndGetHeaderImage(System.IAsyncResult result)
        {
            return base.Channel.EndGetHeaderImage(result);
        }

        public void RemoveAllHeaderImage()
        {
            base.Channel.RemoveAllHeaderImage();
        }

        public System.IAsyncResult BeginRemoveAllHeaderImage(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginRemoveAllHeaderImage(callback, asyncState);
        }

        public void EndRemoveAllHeaderImage(System.IAsyncResult result)
        {
            base.Channel.EndRemoveAllHeaderImage(result);
        }

        public void BackupHeaderImage(Mivora.Common.CommonObject.HeaderImage headerImage)
        {
            base.Channel.BackupHeaderImage(headerImage);
        }

        public System.IAsyncResult BeginBackupHeaderImage(Mivora.Common.CommonObject.HeaderImage headerImage, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginBackupHeaderImage(headerImage, callback, asyncState);
        }

        public void EndBackupHeaderImage(System.IAsyncResult result)
        {
            base.Channel.EndBackupHeaderImage(result);
        }
    }
}
