[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://mivora.com/CarService/2010/v0.1", ConfigurationName="IGoManagement")]
public interface IGoManagement {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRepartiRTList", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRepartiRTListResponse")]
    Mivora.Common.CommonObject.Pair[] GetRepartiRTList();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRepartiRTList", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRepartiRTListResponse")]
    System.IAsyncResult BeginGetRepartiRTList(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Pair[] EndGetRepartiRTList(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPagamentiRTList", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPagamentiRTListResponse")]
    Mivora.Common.CommonObject.ModalitaPagamentoRT[] GetPagamentiRTList();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPagamentiRTList", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPagamentiRTListResponse")]
    System.IAsyncResult BeginGetPagamentiRTList(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.ModalitaPagamentoRT[] EndGetPagamentiRTList(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDettaglioDocumento", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDettaglioDocumentoResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDettaglioDocumentoBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.DettaglioDocumento InsertDettaglioDocumento(Mivora.Common.CommonObject.DettaglioDocumento dettaglioDocumento, int idPrev, int idFLav, int idDocumento);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDettaglioDocumento", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDettaglioDocumentoResponse")]
    System.IAsyncResult BeginInsertDettaglioDocumento(Mivora.Common.CommonObject.DettaglioDocumento dettaglioDocumento, int idPrev, int idFLav, int idDocumento, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DettaglioDocumento EndInsertDettaglioDocumento(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDettagliDocumento", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDettagliDocumentoResponse")]
    int DeleteDettagliDocumento(int idPrev, int idFLav, int idDocumento, int idDdt, bool isAtomicOperation);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDettagliDocumento", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDettagliDocumentoResponse")]
    System.IAsyncResult BeginDeleteDettagliDocumento(int idPrev, int idFLav, int idDocumento, int idDdt, bool isAtomicOperation, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteDettagliDocumento(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentiPerStampaRiepilogativa", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentiPerStampaRiepilogativaResponse")]
    Mivora.Common.CommonObject.DocumentoEmessoPerStampa[] GetDocumentiPerStampaRiepilogativa(System.DateTime startRange, System.DateTime endRange, int stato, bool isDocElettronico, bool isVendita, byte tipoFattElettronica);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentiPerStampaRiepilogativa", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentiPerStampaRiepilogativaResponse")]
    System.IAsyncResult BeginGetDocumentiPerStampaRiepilogativa(System.DateTime startRange, System.DateTime endRange, int stato, bool isDocElettronico, bool isVendita, byte tipoFattElettronica, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoEmessoPerStampa[] EndGetDocumentiPerStampaRiepilogativa(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenze", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzeResponse")]
    Mivora.Common.CommonObject.Scadenziario[] GetScadenze(string pCliFor, System.DateTime dtInizio, System.DateTime dtFine, System.DateTime dtInizioScadenza, System.DateTime dtFineScadenza);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenze", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzeResponse")]
    System.IAsyncResult BeginGetScadenze(string pCliFor, System.DateTime dtInizio, System.DateTime dtFine, System.DateTime dtInizioScadenza, System.DateTime dtFineScadenza, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Scadenziario[] EndGetScadenze(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzeClienti", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzeClientiResponse")]
    Mivora.Common.CommonObject.Scadenziario[] GetScadenzeClienti(System.DateTime dtInizio, System.DateTime dtFine, System.DateTime dtInizioScadenza, System.DateTime dtFineScadenza);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzeClienti", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzeClientiResponse")]
    System.IAsyncResult BeginGetScadenzeClienti(System.DateTime dtInizio, System.DateTime dtFine, System.DateTime dtInizioScadenza, System.DateTime dtFineScadenza, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Scadenziario[] EndGetScadenzeClienti(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzeFornitori", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzeFornitoriResponse")]
    Mivora.Common.CommonObject.Scadenziario[] GetScadenzeFornitori(System.DateTime dtInizio, System.DateTime dtFine, System.DateTime dtInizioScadenza, System.DateTime dtFineScadenza);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzeFornitori", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzeFornitoriResponse")]
    System.IAsyncResult BeginGetScadenzeFornitori(System.DateTime dtInizio, System.DateTime dtFine, System.DateTime dtInizioScadenza, System.DateTime dtFineScadenza, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Scadenziario[] EndGetScadenzeFornitori(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenza", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzaResponse")]
    Mivora.Common.CommonObject.Scadenziario GetScadenza(int scadenzaId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenza", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzaResponse")]
    System.IAsyncResult BeginGetScadenza(int scadenzaId, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Scadenziario EndGetScadenza(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateImpPagato", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateImpPagatoResponse")]
    int UpdateImpPagato(int scaId, decimal scaImpPagato, bool scaSaldato);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateImpPagato", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateImpPagatoResponse")]
    System.IAsyncResult BeginUpdateImpPagato(int scaId, decimal scaImpPagato, bool scaSaldato, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateImpPagato(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzePag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzePagResponse")]
    Mivora.Common.CommonObject.ScadenziarioPag[] GetScadenzePag(int idScadenziario);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzePag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetScadenzePagResponse")]
    System.IAsyncResult BeginGetScadenzePag(int idScadenziario, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.ScadenziarioPag[] EndGetScadenzePag(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteScadenziarioPag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteScadenziarioPagResponse")]
    int DeleteScadenziarioPag(int pIdScadenziarioPag);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteScadenziarioPag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteScadenziarioPagResponse")]
    System.IAsyncResult BeginDeleteScadenziarioPag(int pIdScadenziarioPag, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteScadenziarioPag(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertScadenziarioPag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertScadenziarioPagResponse")]
    int InsertScadenziarioPag(Mivora.Common.CommonObject.ScadenziarioPag pScadenziarioPag);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertScadenziarioPag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertScadenziarioPagResponse")]
    System.IAsyncResult BeginInsertScadenziarioPag(Mivora.Common.CommonObject.ScadenziarioPag pScadenziarioPag, System.AsyncCallback callback, object asyncState);
    
    int EndInsertScadenziarioPag(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDettagliDocumentoWithTestataFromVeicoloCliente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDettagliDocumentoWithTestataFromVeicoloClienteResponse")]
    Mivora.Common.CommonObject.AbstractDettaglioDocumento[] GetDettagliDocumentoWithTestataFromVeicoloCliente(int idVeicoloCliente, bool isPreventivi, bool isFogliDiLavoro, bool isDocumenti);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDettagliDocumentoWithTestataFromVeicoloCliente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDettagliDocumentoWithTestataFromVeicoloClienteResponse")]
    System.IAsyncResult BeginGetDettagliDocumentoWithTestataFromVeicoloCliente(int idVeicoloCliente, bool isPreventivi, bool isFogliDiLavoro, bool isDocumenti, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.AbstractDettaglioDocumento[] EndGetDettagliDocumentoWithTestataFromVeicoloCliente(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/ExistDettaglioConIva", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/ExistDettaglioConIvaResponse")]
    bool ExistDettaglioConIva(int idAliqIva);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/ExistDettaglioConIva", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/ExistDettaglioConIvaResponse")]
    System.IAsyncResult BeginExistDettaglioConIva(int idAliqIva, System.AsyncCallback callback, object asyncState);
    
    bool EndExistDettaglioConIva(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListaOperazioniMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListaOperazioniMagazzinoResponse")]
    Mivora.Common.CommonObject.OperazioneMagazzinoWithDettaglio[] GetListaOperazioniMagazzino(System.DateTime fromDate, System.DateTime toDate, bool hasGeneratedAuto, int idAnagrafica);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListaOperazioniMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListaOperazioniMagazzinoResponse")]
    System.IAsyncResult BeginGetListaOperazioniMagazzino(System.DateTime fromDate, System.DateTime toDate, bool hasGeneratedAuto, int idAnagrafica, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.OperazioneMagazzinoWithDettaglio[] EndGetListaOperazioniMagazzino(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliInMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliInMagazzinoResponse")]
    Mivora.Common.CommonObject.ArticoloWithPrezzoAcq[] GetArticoliInMagazzino();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliInMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliInMagazzinoResponse")]
    System.IAsyncResult BeginGetArticoliInMagazzino(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.ArticoloWithPrezzoAcq[] EndGetArticoliInMagazzino(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliInMagazzinoInData", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliInMagazzinoInDataResponse")]
    Mivora.Common.CommonObject.ArticoloWithPrezzoAcq[] GetArticoliInMagazzinoInData(System.DateTime dataInventario, bool HasGiacenza);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliInMagazzinoInData", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliInMagazzinoInDataResponse")]
    System.IAsyncResult BeginGetArticoliInMagazzinoInData(System.DateTime dataInventario, bool HasGiacenza, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.ArticoloWithPrezzoAcq[] EndGetArticoliInMagazzinoInData(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertOperazioneMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertOperazioneMagazzinoResponse")]
    Mivora.Common.CommonObject.OperazioneMagazzino InsertOperazioneMagazzino(Mivora.Common.CommonObject.OperazioneMagazzino _operMagazzino);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertOperazioneMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertOperazioneMagazzinoResponse")]
    System.IAsyncResult BeginInsertOperazioneMagazzino(Mivora.Common.CommonObject.OperazioneMagazzino _operMagazzino, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.OperazioneMagazzino EndInsertOperazioneMagazzino(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateOperazioneMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateOperazioneMagazzinoResponse")]
    Mivora.Common.CommonObject.OperazioneMagazzino UpdateOperazioneMagazzino(Mivora.Common.CommonObject.OperazioneMagazzino _operMagazzino, int[] idDettagliDaEliminare);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateOperazioneMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateOperazioneMagazzinoResponse")]
    System.IAsyncResult BeginUpdateOperazioneMagazzino(Mivora.Common.CommonObject.OperazioneMagazzino _operMagazzino, int[] idDettagliDaEliminare, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.OperazioneMagazzino EndUpdateOperazioneMagazzino(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteOperazioneMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteOperazioneMagazzinoResponse")]
    int DeleteOperazioneMagazzino(int idOperazioneMagazzino);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteOperazioneMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteOperazioneMagazzinoResponse")]
    System.IAsyncResult BeginDeleteOperazioneMagazzino(int idOperazioneMagazzino, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteOperazioneMagazzino(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOperazioneMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOperazioneMagazzinoResponse")]
    Mivora.Common.CommonObject.OperazioneMagazzino GetOperazioneMagazzino(int idOperazioneMagazzino);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOperazioneMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOperazioneMagazzinoResponse")]
    System.IAsyncResult BeginGetOperazioneMagazzino(int idOperazioneMagazzino, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.OperazioneMagazzino EndGetOperazioneMagazzino(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOperazioneMagazzinoWithScadenziario", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOperazioneMagazzinoWithScadenziarioResponse")]
    Mivora.Common.CommonObject.OperazioneMagazzinoWithScadenziario GetOperazioneMagazzinoWithScadenziario(int idOperazioneMagazzino);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOperazioneMagazzinoWithScadenziario", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOperazioneMagazzinoWithScadenziarioResponse")]
    System.IAsyncResult BeginGetOperazioneMagazzinoWithScadenziario(int idOperazioneMagazzino, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.OperazioneMagazzinoWithScadenziario EndGetOperazioneMagazzinoWithScadenziario(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDettagliOperazioneMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDettagliOperazioneMagazzinoResponse")]
    Mivora.Common.CommonObject.DettaglioOperazioneMagazzino[] GetDettagliOperazioneMagazzino(int idOperazioneMagazzino);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDettagliOperazioneMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDettagliOperazioneMagazzinoResponse")]
    System.IAsyncResult BeginGetDettagliOperazioneMagazzino(int idOperazioneMagazzino, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DettaglioOperazioneMagazzino[] EndGetDettagliOperazioneMagazzino(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliFromCodProduttore", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliFromCodProduttoreResponse")]
    Mivora.Common.CommonObject.Articolo[] GetArticoliFromCodProduttore(string codiceProduttore, bool checkOnWeb);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliFromCodProduttore", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliFromCodProduttoreResponse")]
    System.IAsyncResult BeginGetArticoliFromCodProduttore(string codiceProduttore, bool checkOnWeb, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Articolo[] EndGetArticoliFromCodProduttore(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/RefreshListaArticoliFromFiltro", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/RefreshListaArticoliFromFiltroResponse")]
    Mivora.Common.CommonObject.Articolo[] RefreshListaArticoliFromFiltro(string filtro);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/RefreshListaArticoliFromFiltro", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/RefreshListaArticoliFromFiltroResponse")]
    System.IAsyncResult BeginRefreshListaArticoliFromFiltro(string filtro, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Articolo[] EndRefreshListaArticoliFromFiltro(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliFromCodice", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliFromCodiceResponse")]
    Mivora.Common.CommonObject.Articolo[] GetArticoliFromCodice(string codice, bool checkOnWeb, bool overwritePrice);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliFromCodice", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoliFromCodiceResponse")]
    System.IAsyncResult BeginGetArticoliFromCodice(string codice, bool checkOnWeb, bool overwritePrice, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Articolo[] EndGetArticoliFromCodice(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRicambiInMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRicambiInMagazzinoResponse")]
    Mivora.Common.CommonObject.Articolo[] GetRicambiInMagazzino();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRicambiInMagazzino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRicambiInMagazzinoResponse")]
    System.IAsyncResult BeginGetRicambiInMagazzino(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Articolo[] EndGetRicambiInMagazzino(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoloWithStoricoPrezziAcq", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoloWithStoricoPrezziAcqResponse")]
    Mivora.Common.CommonObject.ArticoloWithStoricoPrezziAcq GetArticoloWithStoricoPrezziAcq(int idArticolo);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoloWithStoricoPrezziAcq", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetArticoloWithStoricoPrezziAcqResponse")]
    System.IAsyncResult BeginGetArticoloWithStoricoPrezziAcq(int idArticolo, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.ArticoloWithStoricoPrezziAcq EndGetArticoloWithStoricoPrezziAcq(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertArticolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertArticoloResponse")]
    int InsertArticolo(Mivora.Common.CommonObject.Articolo _articolo);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertArticolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertArticoloResponse")]
    System.IAsyncResult BeginInsertArticolo(Mivora.Common.CommonObject.Articolo _articolo, System.AsyncCallback callback, object asyncState);
    
    int EndInsertArticolo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateArticolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateArticoloResponse")]
    int UpdateArticolo(Mivora.Common.CommonObject.Articolo _articolo);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateArticolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateArticoloResponse")]
    System.IAsyncResult BeginUpdateArticolo(Mivora.Common.CommonObject.Articolo _articolo, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateArticolo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteArticolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteArticoloResponse")]
    int DeleteArticolo(int idArticolo);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteArticolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteArticoloResponse")]
    System.IAsyncResult BeginDeleteArticolo(int idArticolo, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteArticolo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetCertificato", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetCertificatoResponse")]
    Mivora.Common.CommonObject.Certificato GetCertificato(int idCertificato);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetCertificato", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetCertificatoResponse")]
    System.IAsyncResult BeginGetCertificato(int idCertificato, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Certificato EndGetCertificato(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertCertificato", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertCertificatoResponse")]
    Mivora.Common.CommonObject.Certificato InsertCertificato(Mivora.Common.CommonObject.Certificato cert);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertCertificato", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertCertificatoResponse")]
    System.IAsyncResult BeginInsertCertificato(Mivora.Common.CommonObject.Certificato cert, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Certificato EndInsertCertificato(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateCertificato", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateCertificatoResponse")]
    Mivora.Common.CommonObject.Certificato UpdateCertificato(Mivora.Common.CommonObject.Certificato cert, int[] listaDaEliminare);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateCertificato", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateCertificatoResponse")]
    System.IAsyncResult BeginUpdateCertificato(Mivora.Common.CommonObject.Certificato cert, int[] listaDaEliminare, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Certificato EndUpdateCertificato(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeleted", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedResponse")]
    Mivora.Common.CommonObject.Pair[] GetListNumerazioniDeleted(int statoDoc, int year);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeleted", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedResponse")]
    System.IAsyncResult BeginGetListNumerazioniDeleted(int statoDoc, int year, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Pair[] EndGetListNumerazioniDeleted(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedPA", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedPAResponse")]
    Mivora.Common.CommonObject.Pair[] GetListNumerazioniDeletedPA(int statoDoc, int year);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedPA", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedPAResponse")]
    System.IAsyncResult BeginGetListNumerazioniDeletedPA(int statoDoc, int year, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Pair[] EndGetListNumerazioniDeletedPA(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedDocElettronici", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedDocElettroniciResponse")]
    Mivora.Common.CommonObject.Pair[] GetListNumerazioniDeletedDocElettronici(int statoDoc, int year, byte tipoFattElettronica);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedDocElettronici", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedDocElettroniciResponse")]
    System.IAsyncResult BeginGetListNumerazioniDeletedDocElettronici(int statoDoc, int year, byte tipoFattElettronica, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Pair[] EndGetListNumerazioniDeletedDocElettronici(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedVendita", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedVenditaResponse")]
    Mivora.Common.CommonObject.Pair[] GetListNumerazioniDeletedVendita(int statoDoc, int year);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedVendita", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedVenditaResponse")]
    System.IAsyncResult BeginGetListNumerazioniDeletedVendita(int statoDoc, int year, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Pair[] EndGetListNumerazioniDeletedVendita(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRangeOfDatesForDocumentCode", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRangeOfDatesForDocumentCodeResponse")]
    System.Nullable<System.DateTime>[] GetRangeOfDatesForDocumentCode(int statoDoc, int idCode, string code, System.DateTime dataRiferimento, bool isDocElettronico, bool isVendita, byte tipoFattElettronica);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRangeOfDatesForDocumentCode", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRangeOfDatesForDocumentCodeResponse")]
    System.IAsyncResult BeginGetRangeOfDatesForDocumentCode(int statoDoc, int idCode, string code, System.DateTime dataRiferimento, bool isDocElettronico, bool isVendita, byte tipoFattElettronica, System.AsyncCallback callback, object asyncState);
    
    System.Nullable<System.DateTime>[] EndGetRangeOfDatesForDocumentCode(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/RinnovaLicenza", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/RinnovaLicenzaResponse")]
    string RinnovaLicenza();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/RinnovaLicenza", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/RinnovaLicenzaResponse")]
    System.IAsyncResult BeginRinnovaLicenza(System.AsyncCallback callback, object asyncState);
    
    string EndRinnovaLicenza(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetStatoLicenza", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetStatoLicenzaResponse")]
    int GetStatoLicenza(string codOff, string piva);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetStatoLicenza", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetStatoLicenzaResponse")]
    System.IAsyncResult BeginGetStatoLicenza(string codOff, string piva, System.AsyncCallback callback, object asyncState);
    
    int EndGetStatoLicenza(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetStatoLicenzaDemo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetStatoLicenzaDemoResponse")]
    int GetStatoLicenzaDemo(string piva);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetStatoLicenzaDemo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetStatoLicenzaDemoResponse")]
    System.IAsyncResult BeginGetStatoLicenzaDemo(string piva, System.AsyncCallback callback, object asyncState);
    
    int EndGetStatoLicenzaDemo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/ConvertE2W", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/ConvertE2WResponse")]
    Mivora.Common.CommonObject.Versione ConvertE2W(Mivora.Common.CommonObject.Versione versioneE, Mivora.Common.CommonObject.Versione versioneW);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/ConvertE2W", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/ConvertE2WResponse")]
    System.IAsyncResult BeginConvertE2W(Mivora.Common.CommonObject.Versione versioneE, Mivora.Common.CommonObject.Versione versioneW, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Versione EndConvertE2W(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFatturato", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFatturatoResponse")]
    Mivora.Common.CommonObject.Pair[] GetFatturato(System.DateTime startDate, System.DateTime endDate);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFatturato", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFatturatoResponse")]
    System.IAsyncResult BeginGetFatturato(System.DateTime startDate, System.DateTime endDate, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Pair[] EndGetFatturato(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFatturatoWithNC", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFatturatoWithNCResponse")]
    Mivora.Common.CommonObject.Pair[] GetFatturatoWithNC(System.DateTime startDate, System.DateTime endDate);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFatturatoWithNC", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFatturatoWithNCResponse")]
    System.IAsyncResult BeginGetFatturatoWithNC(System.DateTime startDate, System.DateTime endDate, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Pair[] EndGetFatturatoWithNC(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/RecoveryOperazioniMagazzinoWithMultipleQuantity", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/RecoveryOperazioniMagazzinoWithMultipleQuantityResponse")]
    void RecoveryOperazioniMagazzinoWithMultipleQuantity(int idArticolo, int idTestataExcluded);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/RecoveryOperazioniMagazzinoWithMultipleQuantity", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/RecoveryOperazioniMagazzinoWithMultipleQuantityResponse")]
    System.IAsyncResult BeginRecoveryOperazioniMagazzinoWithMultipleQuantity(int idArticolo, int idTestataExcluded, System.AsyncCallback callback, object asyncState);
    
    void EndRecoveryOperazioniMagazzinoWithMultipleQuantity(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetReprintDocs", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetReprintDocsResponse")]
    Mivora.Common.CommonObject.DocumentoEmesso[] GetReprintDocs(System.DateTime startDate, System.DateTime endDate, byte doc2Reprint, bool isDocElettronico, bool isVendita, byte tipoFattElettronica);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetReprintDocs", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetReprintDocsResponse")]
    System.IAsyncResult BeginGetReprintDocs(System.DateTime startDate, System.DateTime endDate, byte doc2Reprint, bool isDocElettronico, bool isVendita, byte tipoFattElettronica, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoEmesso[] EndGetReprintDocs(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/SiglaExportData", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/SiglaExportDataResponse")]
    bool SiglaExportData(int year);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/SiglaExportData", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/SiglaExportDataResponse")]
    System.IAsyncResult BeginSiglaExportData(int year, System.AsyncCallback callback, object asyncState);
    
    bool EndSiglaExportData(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/SiglaExportDataStatistics", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/SiglaExportDataStatisticsResponse")]
    int[] SiglaExportDataStatistics(int year);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/SiglaExportDataStatistics", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/SiglaExportDataStatisticsResponse")]
    System.IAsyncResult BeginSiglaExportDataStatistics(int year, System.AsyncCallback callback, object asyncState);
    
    int[] EndSiglaExportDataStatistics(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/EsportaDocumentoPA", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/EsportaDocumentoPAResponse")]
    System.IO.Stream EsportaDocumentoPA(Mivora.Common.CommonObject.TipoDocumentoEmesso t, int idTestata, decimal percMatCons);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/EsportaDocumentoPA", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/EsportaDocumentoPAResponse")]
    System.IAsyncResult BeginEsportaDocumentoPA(Mivora.Common.CommonObject.TipoDocumentoEmesso t, int idTestata, decimal percMatCons, System.AsyncCallback callback, object asyncState);
    
    System.IO.Stream EndEsportaDocumentoPA(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/ExtractDocumentoElettronicoNameFile", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/ExtractDocumentoElettronicoNameFileResponse")]
    string ExtractDocumentoElettronicoNameFile(Mivora.Common.CommonObject.TipoDocumentoEmesso t, int idTestata, string sequenceNum);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/ExtractDocumentoElettronicoNameFile", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/ExtractDocumentoElettronicoNameFileResponse")]
    System.IAsyncResult BeginExtractDocumentoElettronicoNameFile(Mivora.Common.CommonObject.TipoDocumentoEmesso t, int idTestata, string sequenceNum, System.AsyncCallback callback, object asyncState);
    
    string EndExtractDocumentoElettronicoNameFile(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/EsportaScontrino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/EsportaScontrinoResponse")]
    void EsportaScontrino(Mivora.Common.CommonObject.TipoDocumentoEmesso t, int idTestata, Mivora.Common.CommonObject.Pair[] parameters, decimal percMatCons);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/EsportaScontrino", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/EsportaScontrinoResponse")]
    System.IAsyncResult BeginEsportaScontrino(Mivora.Common.CommonObject.TipoDocumentoEmesso t, int idTestata, Mivora.Common.CommonObject.Pair[] parameters, decimal percMatCons, System.AsyncCallback callback, object asyncState);
    
    void EndEsportaScontrino(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckPartitaIva", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckPartitaIvaResponse")]
    bool CheckPartitaIva(string partitaIva, string typeControl);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckPartitaIva", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckPartitaIvaResponse")]
    System.IAsyncResult BeginCheckPartitaIva(string partitaIva, string typeControl, System.AsyncCallback callback, object asyncState);
    
    bool EndCheckPartitaIva(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckCodiceFiscale", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckCodiceFiscaleResponse")]
    bool CheckCodiceFiscale(string codiceFiscale, string typeControl);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckCodiceFiscale", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckCodiceFiscaleResponse")]
    System.IAsyncResult BeginCheckCodiceFiscale(string codiceFiscale, string typeControl, System.AsyncCallback callback, object asyncState);
    
    bool EndCheckCodiceFiscale(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UnisciAnagrafiche", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UnisciAnagraficheResponse")]
    void UnisciAnagrafiche(Mivora.Common.CommonObject.Anagrafica anaPrincipale, Mivora.Common.CommonObject.Anagrafica anaSecondaria);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UnisciAnagrafiche", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UnisciAnagraficheResponse")]
    System.IAsyncResult BeginUnisciAnagrafiche(Mivora.Common.CommonObject.Anagrafica anaPrincipale, Mivora.Common.CommonObject.Anagrafica anaSecondaria, System.AsyncCallback callback, object asyncState);
    
    void EndUnisciAnagrafiche(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficheClientiFornitoriAttivi", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficheClientiFornitoriAttiviResponse")]
    Mivora.Common.CommonObject.Anagrafica[] GetAnagraficheClientiFornitoriAttivi();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficheClientiFornitoriAttivi", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficheClientiFornitoriAttiviResponse")]
    System.IAsyncResult BeginGetAnagraficheClientiFornitoriAttivi(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Anagrafica[] EndGetAnagraficheClientiFornitoriAttivi(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDocumentoTrasporto", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDocumentoTrasportoResponse")]
    Mivora.Common.CommonObject.DocumentoTrasporto InsertDocumentoTrasporto(Mivora.Common.CommonObject.DocumentoTrasporto dtt);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDocumentoTrasporto", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDocumentoTrasportoResponse")]
    System.IAsyncResult BeginInsertDocumentoTrasporto(Mivora.Common.CommonObject.DocumentoTrasporto dtt, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoTrasporto EndInsertDocumentoTrasporto(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateDocumentoTrasporto", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateDocumentoTrasportoResponse")]
    Mivora.Common.CommonObject.DocumentoTrasporto UpdateDocumentoTrasporto(Mivora.Common.CommonObject.DocumentoTrasporto documentoTrasporto);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateDocumentoTrasporto", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateDocumentoTrasportoResponse")]
    System.IAsyncResult BeginUpdateDocumentoTrasporto(Mivora.Common.CommonObject.DocumentoTrasporto documentoTrasporto, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoTrasporto EndUpdateDocumentoTrasporto(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDocumentoTrasporto", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDocumentoTrasportoResponse")]
    int DeleteDocumentoTrasporto(int idDocumentoTrasporto);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDocumentoTrasporto", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDocumentoTrasportoResponse")]
    System.IAsyncResult BeginDeleteDocumentoTrasporto(int idDocumentoTrasporto, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteDocumentoTrasporto(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentoTrasporto", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentoTrasportoResponse")]
    Mivora.Common.CommonObject.DocumentoTrasporto GetDocumentoTrasporto(int idDdt);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentoTrasporto", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentoTrasportoResponse")]
    System.IAsyncResult BeginGetDocumentoTrasporto(int idDdt, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoTrasporto EndGetDocumentoTrasporto(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestateDocTrasporto", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestateDocTrasportoResponse")]
    Mivora.Common.CommonObject.DocumentoTrasporto[] GetTestateDocTrasporto(System.DateTime dtInizio, System.DateTime dtFine, Mivora.Common.CommonObject.TipoDocumentoTrasporto tipoDocTrasporto);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestateDocTrasporto", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestateDocTrasportoResponse")]
    System.IAsyncResult BeginGetTestateDocTrasporto(System.DateTime dtInizio, System.DateTime dtFine, Mivora.Common.CommonObject.TipoDocumentoTrasporto tipoDocTrasporto, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoTrasporto[] EndGetTestateDocTrasporto(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpgradeStatus2DocumentoTrasporto", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpgradeStatus2DocumentoTrasportoResponse")]
    Mivora.Common.CommonObject.DocumentoTrasporto UpgradeStatus2DocumentoTrasporto(Mivora.Common.CommonObject.DocumentoTrasporto d, int s, Mivora.Common.CommonObject.Anagrafica destinatario, string iban);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpgradeStatus2DocumentoTrasporto", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpgradeStatus2DocumentoTrasportoResponse")]
    System.IAsyncResult BeginUpgradeStatus2DocumentoTrasporto(Mivora.Common.CommonObject.DocumentoTrasporto d, int s, Mivora.Common.CommonObject.Anagrafica destinatario, string iban, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoTrasporto EndUpgradeStatus2DocumentoTrasporto(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedDdt", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedDdtResponse")]
    Mivora.Common.CommonObject.Pair[] GetListNumerazioniDeletedDdt(int statoDoc, int year);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedDdt", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetListNumerazioniDeletedDdtResponse")]
    System.IAsyncResult BeginGetListNumerazioniDeletedDdt(int statoDoc, int year, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Pair[] EndGetListNumerazioniDeletedDdt(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetCausalePagamentoList", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetCausalePagamentoListResponse")]
    Mivora.Common.CommonObject.Pair[] GetCausalePagamentoList();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetCausalePagamentoList", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetCausalePagamentoListResponse")]
    System.IAsyncResult BeginGetCausalePagamentoList(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Pair[] EndGetCausalePagamentoList(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/ExistPreviousMailing", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/ExistPreviousMailingResponse")]
    Mivora.Common.CommonObject.Mailing ExistPreviousMailing(Mivora.Common.CommonObject.Mailing mailing);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/ExistPreviousMailing", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/ExistPreviousMailingResponse")]
    System.IAsyncResult BeginExistPreviousMailing(Mivora.Common.CommonObject.Mailing mailing, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Mailing EndExistPreviousMailing(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOpzioni", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOpzioniResponse")]
    Mivora.Common.CommonObject.Opzione[] GetOpzioni();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOpzioni", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOpzioniResponse")]
    System.IAsyncResult BeginGetOpzioni(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Opzione[] EndGetOpzioni(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOpzione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOpzioneResponse")]
    Mivora.Common.CommonObject.Opzione GetOpzione(string sOpzione);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOpzione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOpzioneResponse")]
    System.IAsyncResult BeginGetOpzione(string sOpzione, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Opzione EndGetOpzione(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/SetDataInConfig", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/SetDataInConfigResponse")]
    void SetDataInConfig(string sKey, string sValue);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/SetDataInConfig", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/SetDataInConfigResponse")]
    System.IAsyncResult BeginSetDataInConfig(string sKey, string sValue, System.AsyncCallback callback, object asyncState);
    
    void EndSetDataInConfig(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateOpzioni", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateOpzioniResponse")]
    bool UpdateOpzioni(Mivora.Common.CommonObject.Opzione[] pOpzione);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateOpzioni", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateOpzioniResponse")]
    System.IAsyncResult BeginUpdateOpzioni(Mivora.Common.CommonObject.Opzione[] pOpzione, System.AsyncCallback callback, object asyncState);
    
    bool EndUpdateOpzioni(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagrafiche", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficheResponse")]
    Mivora.Common.CommonObject.Anagrafica[] GetAnagrafiche(string pRagioneSociale, string pIndirizzo, string pCap, string pComune, bool bNAttivi, int pCode, int pAnagId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagrafiche", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficheResponse")]
    System.IAsyncResult BeginGetAnagrafiche(string pRagioneSociale, string pIndirizzo, string pCap, string pComune, bool bNAttivi, int pCode, int pAnagId, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Anagrafica[] EndGetAnagrafiche(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficheByFilters", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficheByFiltersResponse")]
    Mivora.Common.CommonObject.Anagrafica[] GetAnagraficheByFilters(string filterRagSoc, sbyte isAttivo, sbyte isCliente, sbyte isFornitore);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficheByFilters", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficheByFiltersResponse")]
    System.IAsyncResult BeginGetAnagraficheByFilters(string filterRagSoc, sbyte isAttivo, sbyte isCliente, sbyte isFornitore, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Anagrafica[] EndGetAnagraficheByFilters(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPartialAnagrafiche", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPartialAnagraficheResponse")]
    Mivora.Common.CommonObject.Anagrafica[] GetPartialAnagrafiche(sbyte isAttivo, sbyte isCliente, sbyte isFornitore);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPartialAnagrafiche", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPartialAnagraficheResponse")]
    System.IAsyncResult BeginGetPartialAnagrafiche(sbyte isAttivo, sbyte isCliente, sbyte isFornitore, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Anagrafica[] EndGetPartialAnagrafiche(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagrafica", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficaResponse")]
    Mivora.Common.CommonObject.Anagrafica GetAnagrafica(int pIdAnagrafica);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagrafica", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficaResponse")]
    System.IAsyncResult BeginGetAnagrafica(int pIdAnagrafica, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Anagrafica EndGetAnagrafica(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertAnagrafica", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertAnagraficaResponse")]
    Mivora.Common.CommonObject.Anagrafica InsertAnagrafica(Mivora.Common.CommonObject.Anagrafica pClassAnagrafica);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertAnagrafica", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertAnagraficaResponse")]
    System.IAsyncResult BeginInsertAnagrafica(Mivora.Common.CommonObject.Anagrafica pClassAnagrafica, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Anagrafica EndInsertAnagrafica(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateAnagrafica", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateAnagraficaResponse")]
    int UpdateAnagrafica(Mivora.Common.CommonObject.Anagrafica pClassAnagrafica);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateAnagrafica", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateAnagraficaResponse")]
    System.IAsyncResult BeginUpdateAnagrafica(Mivora.Common.CommonObject.Anagrafica pClassAnagrafica, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateAnagrafica(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteAnagrafica", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteAnagraficaResponse")]
    int DeleteAnagrafica(int pIdAnagrafica);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteAnagrafica", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteAnagraficaResponse")]
    System.IAsyncResult BeginDeleteAnagrafica(int pIdAnagrafica, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteAnagrafica(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficaFattura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficaFatturaResponse")]
    Mivora.Common.CommonObject.AnagraficaFattura GetAnagraficaFattura(int pAnagraficaId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficaFattura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficaFatturaResponse")]
    System.IAsyncResult BeginGetAnagraficaFattura(int pAnagraficaId, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.AnagraficaFattura EndGetAnagraficaFattura(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficheFattura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficheFatturaResponse")]
    Mivora.Common.CommonObject.AnagraficaFattura[] GetAnagraficheFattura(int pAnagraficaId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficheFattura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAnagraficheFatturaResponse")]
    System.IAsyncResult BeginGetAnagraficheFattura(int pAnagraficaId, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.AnagraficaFattura[] EndGetAnagraficheFattura(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertAnagraficaFattura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertAnagraficaFatturaResponse")]
    Mivora.Common.CommonObject.AnagraficaFattura InsertAnagraficaFattura(Mivora.Common.CommonObject.AnagraficaFattura pClassAnagraficaFattura, int pAnaId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertAnagraficaFattura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertAnagraficaFatturaResponse")]
    System.IAsyncResult BeginInsertAnagraficaFattura(Mivora.Common.CommonObject.AnagraficaFattura pClassAnagraficaFattura, int pAnaId, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.AnagraficaFattura EndInsertAnagraficaFattura(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateAnagraficaFattura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateAnagraficaFatturaResponse")]
    int UpdateAnagraficaFattura(Mivora.Common.CommonObject.AnagraficaFattura pClassAnagrafica);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateAnagraficaFattura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateAnagraficaFatturaResponse")]
    System.IAsyncResult BeginUpdateAnagraficaFattura(Mivora.Common.CommonObject.AnagraficaFattura pClassAnagrafica, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateAnagraficaFattura(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteAnagraficaFattura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteAnagraficaFatturaResponse")]
    int DeleteAnagraficaFattura(int pIdAnagraficaFattura, int pIdAnagrafica);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteAnagraficaFattura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteAnagraficaFatturaResponse")]
    System.IAsyncResult BeginDeleteAnagraficaFattura(int pIdAnagraficaFattura, int pIdAnagrafica, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteAnagraficaFattura(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetManodoperaList", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetManodoperaListResponse")]
    Mivora.Common.CommonObject.Manodopera[] GetManodoperaList();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetManodoperaList", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetManodoperaListResponse")]
    System.IAsyncResult BeginGetManodoperaList(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Manodopera[] EndGetManodoperaList(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateManodopera", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateManodoperaResponse")]
    int UpdateManodopera(Mivora.Common.CommonObject.Manodopera pManodopera);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateManodopera", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateManodoperaResponse")]
    System.IAsyncResult BeginUpdateManodopera(Mivora.Common.CommonObject.Manodopera pManodopera, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateManodopera(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliCliente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteResponse")]
    Mivora.Common.CommonObject.VeicoloCliente[] GetVeicoliCliente();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliCliente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteResponse")]
    System.IAsyncResult BeginGetVeicoliCliente(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.VeicoloCliente[] EndGetVeicoliCliente(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteWithCheck", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteWithCheckResponse")]
    Mivora.Common.CommonObject.VeicoloCliente[] GetVeicoliClienteWithCheck(bool tryRetriveDataFromWS);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteWithCheck", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteWithCheckResponse")]
    System.IAsyncResult BeginGetVeicoliClienteWithCheck(bool tryRetriveDataFromWS, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.VeicoloCliente[] EndGetVeicoliClienteWithCheck(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPartialVeicoliCliente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPartialVeicoliClienteResponse")]
    Mivora.Common.CommonObject.VeicoloCliente[] GetPartialVeicoliCliente();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPartialVeicoliCliente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPartialVeicoliClienteResponse")]
    System.IAsyncResult BeginGetPartialVeicoliCliente(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.VeicoloCliente[] EndGetPartialVeicoliCliente(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteFromVeicolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteFromVeicoloResponse")]
    Mivora.Common.CommonObject.VeicoloCliente[] GetVeicoliClienteFromVeicolo(int idVeicolo);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteFromVeicolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteFromVeicoloResponse")]
    System.IAsyncResult BeginGetVeicoliClienteFromVeicolo(int idVeicolo, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.VeicoloCliente[] EndGetVeicoliClienteFromVeicolo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteFromAnag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteFromAnagResponse")]
    Mivora.Common.CommonObject.VeicoloCliente[] GetVeicoliClienteFromAnag(int idAnagrafica);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteFromAnag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteFromAnagResponse")]
    System.IAsyncResult BeginGetVeicoliClienteFromAnag(int idAnagrafica, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.VeicoloCliente[] EndGetVeicoliClienteFromAnag(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertVeicoloCliente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertVeicoloClienteResponse")]
    int InsertVeicoloCliente(Mivora.Common.CommonObject.VeicoloCliente v);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertVeicoloCliente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertVeicoloClienteResponse")]
    System.IAsyncResult BeginInsertVeicoloCliente(Mivora.Common.CommonObject.VeicoloCliente v, System.AsyncCallback callback, object asyncState);
    
    int EndInsertVeicoloCliente(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteVeicoloCliente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteVeicoloClienteResponse")]
    int DeleteVeicoloCliente(int id);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteVeicoloCliente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteVeicoloClienteResponse")]
    System.IAsyncResult BeginDeleteVeicoloCliente(int id, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteVeicoloCliente(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteVeicoloAnagraficheClienti", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteVeicoloAnagraficheClientiResponse")]
    bool DeleteVeicoloAnagraficheClienti(int idVeicolo);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteVeicoloAnagraficheClienti", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteVeicoloAnagraficheClientiResponse")]
    System.IAsyncResult BeginDeleteVeicoloAnagraficheClienti(int idVeicolo, System.AsyncCallback callback, object asyncState);
    
    bool EndDeleteVeicoloAnagraficheClienti(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteFromAnagrafiche", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteFromAnagraficheResponse")]
    Mivora.Common.CommonObject.VeicoloCliente[] GetVeicoliClienteFromAnagrafiche(int[] anagId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteFromAnagrafiche", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClienteFromAnagraficheResponse")]
    System.IAsyncResult BeginGetVeicoliClienteFromAnagrafiche(int[] anagId, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.VeicoloCliente[] EndGetVeicoliClienteFromAnagrafiche(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClientiByFilters", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClientiByFiltersResponse")]
    Mivora.Common.CommonObject.VeicoloCliente[] GetVeicoliClientiByFilters(string filterRagSoc, string filterTarga, Mivora.Common.CommonObject.VeicoloClienteSearch typeSearch);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClientiByFilters", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliClientiByFiltersResponse")]
    System.IAsyncResult BeginGetVeicoliClientiByFilters(string filterRagSoc, string filterTarga, Mivora.Common.CommonObject.VeicoloClienteSearch typeSearch, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.VeicoloCliente[] EndGetVeicoliClientiByFilters(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoli", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliResponse")]
    Mivora.Common.CommonObject.Veicolo[] GetVeicoli(int idAnagrafica);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoli", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliResponse")]
    System.IAsyncResult BeginGetVeicoli(int idAnagrafica, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Veicolo[] EndGetVeicoli(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoloResponse")]
    Mivora.Common.CommonObject.Veicolo GetVeicolo(int idVeicolo);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoloResponse")]
    System.IAsyncResult BeginGetVeicolo(int idVeicolo, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Veicolo EndGetVeicolo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoloByTarga", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoloByTargaResponse")]
    Mivora.Common.CommonObject.Veicolo GetVeicoloByTarga(string filterTarga);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoloByTarga", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoloByTargaResponse")]
    System.IAsyncResult BeginGetVeicoloByTarga(string filterTarga, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Veicolo EndGetVeicoloByTarga(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertVeicolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertVeicoloResponse")]
    int InsertVeicolo(Mivora.Common.CommonObject.Veicolo v);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertVeicolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertVeicoloResponse")]
    System.IAsyncResult BeginInsertVeicolo(Mivora.Common.CommonObject.Veicolo v, System.AsyncCallback callback, object asyncState);
    
    int EndInsertVeicolo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateVeicolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateVeicoloResponse")]
    int UpdateVeicolo(Mivora.Common.CommonObject.Veicolo v);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateVeicolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateVeicoloResponse")]
    System.IAsyncResult BeginUpdateVeicolo(Mivora.Common.CommonObject.Veicolo v, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateVeicolo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteVeicolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteVeicoloResponse")]
    int DeleteVeicolo(int id);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteVeicolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteVeicoloResponse")]
    System.IAsyncResult BeginDeleteVeicolo(int id, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteVeicolo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckTarga", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckTargaResponse")]
    int CheckTarga(string targa);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckTarga", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckTargaResponse")]
    System.IAsyncResult BeginCheckTarga(string targa, System.AsyncCallback callback, object asyncState);
    
    int EndCheckTarga(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckRagioneSociale", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckRagioneSocialeResponse")]
    int CheckRagioneSociale(string ragSoc);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckRagioneSociale", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/CheckRagioneSocialeResponse")]
    System.IAsyncResult BeginCheckRagioneSociale(string ragSoc, System.AsyncCallback callback, object asyncState);
    
    int EndCheckRagioneSociale(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliElenco", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliElencoResponse")]
    Mivora.Common.CommonObject.Veicolo[] GetVeicoliElenco();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliElenco", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetVeicoliElencoResponse")]
    System.IAsyncResult BeginGetVeicoliElenco(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Veicolo[] EndGetVeicoliElenco(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateVeicoloClienteCessione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateVeicoloClienteCessioneResponse")]
    bool UpdateVeicoloClienteCessione(int idVeiCli, System.Nullable<System.DateTime> end, bool isCeduto);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateVeicoloClienteCessione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateVeicoloClienteCessioneResponse")]
    System.IAsyncResult BeginUpdateVeicoloClienteCessione(int idVeiCli, System.Nullable<System.DateTime> end, bool isCeduto, System.AsyncCallback callback, object asyncState);
    
    bool EndUpdateVeicoloClienteCessione(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetNumerazioniDoc", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetNumerazioniDocResponse")]
    Mivora.Common.CommonObject.NumerazioneDoc[] GetNumerazioniDoc();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetNumerazioniDoc", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetNumerazioniDocResponse")]
    System.IAsyncResult BeginGetNumerazioniDoc(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.NumerazioneDoc[] EndGetNumerazioniDoc(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDettagliNumerazione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDettagliNumerazioneResponse")]
    Mivora.Common.CommonObject.NumerazioneDoc[] GetDettagliNumerazione(string pCodi);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDettagliNumerazione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDettagliNumerazioneResponse")]
    System.IAsyncResult BeginGetDettagliNumerazione(string pCodi, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.NumerazioneDoc[] EndGetDettagliNumerazione(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertRangeNumerazione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertRangeNumerazioneResponse")]
    int InsertRangeNumerazione(Mivora.Common.CommonObject.NumerazioneDoc pClsNumDoc);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertRangeNumerazione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertRangeNumerazioneResponse")]
    System.IAsyncResult BeginInsertRangeNumerazione(Mivora.Common.CommonObject.NumerazioneDoc pClsNumDoc, System.AsyncCallback callback, object asyncState);
    
    int EndInsertRangeNumerazione(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateRangeNumerazione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateRangeNumerazioneResponse")]
    int UpdateRangeNumerazione(Mivora.Common.CommonObject.NumerazioneDoc pClsNumDoc);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateRangeNumerazione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateRangeNumerazioneResponse")]
    System.IAsyncResult BeginUpdateRangeNumerazione(Mivora.Common.CommonObject.NumerazioneDoc pClsNumDoc, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateRangeNumerazione(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteRangeNumerazione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteRangeNumerazioneResponse")]
    int DeleteRangeNumerazione(int idRecord);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteRangeNumerazione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteRangeNumerazioneResponse")]
    System.IAsyncResult BeginDeleteRangeNumerazione(int idRecord, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteRangeNumerazione(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestatePreventivi", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestatePreventiviResponse")]
    Mivora.Common.CommonObject.Preventivo[] GetTestatePreventivi(System.DateTime dtInizio, System.DateTime dtFine);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestatePreventivi", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestatePreventiviResponse")]
    System.IAsyncResult BeginGetTestatePreventivi(System.DateTime dtInizio, System.DateTime dtFine, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Preventivo[] EndGetTestatePreventivi(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPreventivo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPreventivoResponse")]
    Mivora.Common.CommonObject.Preventivo GetPreventivo(int idPreventivo);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPreventivo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPreventivoResponse")]
    System.IAsyncResult BeginGetPreventivo(int idPreventivo, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Preventivo EndGetPreventivo(System.IAsyncResult result);
    
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertPreventivoBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertPreventivo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertPreventivoResponse")]
    Mivora.Common.CommonObject.Preventivo InsertPreventivo(Mivora.Common.CommonObject.Preventivo p);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertPreventivo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertPreventivoResponse")]
    System.IAsyncResult BeginInsertPreventivo(Mivora.Common.CommonObject.Preventivo p, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Preventivo EndInsertPreventivo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePreventivo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePreventivoResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePreventivoBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.Preventivo UpdatePreventivo(Mivora.Common.CommonObject.Preventivo p);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePreventivo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePreventivoResponse")]
    System.IAsyncResult BeginUpdatePreventivo(Mivora.Common.CommonObject.Preventivo p, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Preventivo EndUpdatePreventivo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletePreventivo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletePreventivoResponse")]
    int DeletePreventivo(int idPreventivo);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletePreventivo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletePreventivoResponse")]
    System.IAsyncResult BeginDeletePreventivo(int idPreventivo, System.AsyncCallback callback, object asyncState);
    
    int EndDeletePreventivo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestateFogliDiLavoro", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestateFogliDiLavoroResponse")]
    Mivora.Common.CommonObject.DocumentoEmesso[] GetTestateFogliDiLavoro(System.DateTime dtInizio, System.DateTime dtFine);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestateFogliDiLavoro", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestateFogliDiLavoroResponse")]
    System.IAsyncResult BeginGetTestateFogliDiLavoro(System.DateTime dtInizio, System.DateTime dtFine, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoEmesso[] EndGetTestateFogliDiLavoro(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFoglioDiLavoro", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFoglioDiLavoroResponse")]
    Mivora.Common.CommonObject.DocumentoEmesso GetFoglioDiLavoro(int idFoglioDiLavoro);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFoglioDiLavoro", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFoglioDiLavoroResponse")]
    System.IAsyncResult BeginGetFoglioDiLavoro(int idFoglioDiLavoro, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoEmesso EndGetFoglioDiLavoro(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertFoglioDiLavoro", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertFoglioDiLavoroResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertFoglioDiLavoroBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.DocumentoEmesso InsertFoglioDiLavoro(Mivora.Common.CommonObject.DocumentoEmesso fdl);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertFoglioDiLavoro", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertFoglioDiLavoroResponse")]
    System.IAsyncResult BeginInsertFoglioDiLavoro(Mivora.Common.CommonObject.DocumentoEmesso fdl, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoEmesso EndInsertFoglioDiLavoro(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateFoglioDiLavoro", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateFoglioDiLavoroResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateFoglioDiLavoroBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.DocumentoEmesso UpdateFoglioDiLavoro(Mivora.Common.CommonObject.DocumentoEmesso foglioDiLavoro);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateFoglioDiLavoro", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateFoglioDiLavoroResponse")]
    System.IAsyncResult BeginUpdateFoglioDiLavoro(Mivora.Common.CommonObject.DocumentoEmesso foglioDiLavoro, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoEmesso EndUpdateFoglioDiLavoro(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteFoglioDiLavoro", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteFoglioDiLavoroResponse")]
    int DeleteFoglioDiLavoro(int idFoglioDiLavoro);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteFoglioDiLavoro", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteFoglioDiLavoroResponse")]
    System.IAsyncResult BeginDeleteFoglioDiLavoro(int idFoglioDiLavoro, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteFoglioDiLavoro(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAllDataForAnagrafica", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAllDataForAnagraficaResponse")]
    Mivora.Common.CommonObject.Anagrafica GetAllDataForAnagrafica(Mivora.Common.CommonObject.Anagrafica anag);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAllDataForAnagrafica", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAllDataForAnagraficaResponse")]
    System.IAsyncResult BeginGetAllDataForAnagrafica(Mivora.Common.CommonObject.Anagrafica anag, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Anagrafica EndGetAllDataForAnagrafica(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFatturatoCliente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFatturatoClienteResponse")]
    Mivora.Common.CommonObject.DocumentoEmesso[] GetFatturatoCliente(System.DateTime dtInizio, System.DateTime dtFine, int idCliente);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFatturatoCliente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetFatturatoClienteResponse")]
    System.IAsyncResult BeginGetFatturatoCliente(System.DateTime dtInizio, System.DateTime dtFine, int idCliente, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoEmesso[] EndGetFatturatoCliente(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestateDocs", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestateDocsResponse")]
    Mivora.Common.CommonObject.DocumentoEmesso[] GetTestateDocs(System.DateTime dtInizio, System.DateTime dtFine, bool estraeFatt, bool estraeLavEs, bool estraeRicFisc, bool estraeRFNoPag, bool estraeNotaCred, bool estraeFattCartGenerica, bool estraeFattCartVendita, bool estraeFattElettrPA, bool estraeFattElettrB2B, bool estraeFattElettrB2BVendita);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestateDocs", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTestateDocsResponse")]
    System.IAsyncResult BeginGetTestateDocs(System.DateTime dtInizio, System.DateTime dtFine, bool estraeFatt, bool estraeLavEs, bool estraeRicFisc, bool estraeRFNoPag, bool estraeNotaCred, bool estraeFattCartGenerica, bool estraeFattCartVendita, bool estraeFattElettrPA, bool estraeFattElettrB2B, bool estraeFattElettrB2BVendita, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoEmesso[] EndGetTestateDocs(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentoEmesso", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentoEmessoResponse")]
    Mivora.Common.CommonObject.DocumentoEmesso GetDocumentoEmesso(int idDocumento);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentoEmesso", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentoEmessoResponse")]
    System.IAsyncResult BeginGetDocumentoEmesso(int idDocumento, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoEmesso EndGetDocumentoEmesso(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentoEmessoPerFatturaRiepilogativa", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentoEmessoPerFatturaRiepilogativaResponse")]
    Mivora.Common.CommonObject.DocumentoEmessoPerRiepilogativa GetDocumentoEmessoPerFatturaRiepilogativa(System.DateTime fineDataLavorazione, int idCliente);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentoEmessoPerFatturaRiepilogativa", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentoEmessoPerFatturaRiepilogativaResponse")]
    System.IAsyncResult BeginGetDocumentoEmessoPerFatturaRiepilogativa(System.DateTime fineDataLavorazione, int idCliente, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoEmessoPerRiepilogativa EndGetDocumentoEmessoPerFatturaRiepilogativa(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentiEmessoListPerFatturaRiepilogativa", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentiEmessoListPerFatturaRiepilogativaResponse")]
    Mivora.Common.CommonObject.AnagraficaPerFatturaRiepilogativa[] GetDocumentiEmessoListPerFatturaRiepilogativa(System.DateTime fineDataLavorazione);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentiEmessoListPerFatturaRiepilogativa", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDocumentiEmessoListPerFatturaRiepilogativaResponse")]
    System.IAsyncResult BeginGetDocumentiEmessoListPerFatturaRiepilogativa(System.DateTime fineDataLavorazione, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.AnagraficaPerFatturaRiepilogativa[] EndGetDocumentiEmessoListPerFatturaRiepilogativa(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDocumentoEmesso", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDocumentoEmessoResponse")]
    Mivora.Common.CommonObject.DocumentoEmesso InsertDocumentoEmesso(Mivora.Common.CommonObject.DocumentoEmesso docem);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDocumentoEmesso", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDocumentoEmessoResponse")]
    System.IAsyncResult BeginInsertDocumentoEmesso(Mivora.Common.CommonObject.DocumentoEmesso docem, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoEmesso EndInsertDocumentoEmesso(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDocumentoEmesso", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDocumentoEmessoResponse")]
    int DeleteDocumentoEmesso(string codice, string tipoDoc, System.DateTime dataDoc);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDocumentoEmesso", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDocumentoEmessoResponse")]
    System.IAsyncResult BeginDeleteDocumentoEmesso(string codice, string tipoDoc, System.DateTime dataDoc, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteDocumentoEmesso(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpgradeStatus2DocumentoEmesso", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpgradeStatus2DocumentoEmessoResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpgradeStatus2DocumentoEmessoBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.DocumentoEmesso UpgradeStatus2DocumentoEmesso(Mivora.Common.CommonObject.DocumentoEmesso d, int s, Mivora.Common.CommonObject.AnagraficaFattura intestatario, string iban);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpgradeStatus2DocumentoEmesso", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpgradeStatus2DocumentoEmessoResponse")]
    System.IAsyncResult BeginUpgradeStatus2DocumentoEmesso(Mivora.Common.CommonObject.DocumentoEmesso d, int s, Mivora.Common.CommonObject.AnagraficaFattura intestatario, string iban, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoEmesso EndUpgradeStatus2DocumentoEmesso(System.IAsyncResult result);
    
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpgradeStatus2DocumentoEmessoMultipleBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpgradeStatus2DocumentoEmessoMultiple", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpgradeStatus2DocumentoEmessoMultipleResponse")]
    Mivora.Common.CommonObject.DocumentoEmesso[] UpgradeStatus2DocumentoEmessoMultiple(Mivora.Common.CommonObject.DocumentoEmesso[] docs, int s, Mivora.Common.CommonObject.AnagraficaFattura intestatario, string iban);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpgradeStatus2DocumentoEmessoMultiple", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpgradeStatus2DocumentoEmessoMultipleResponse")]
    System.IAsyncResult BeginUpgradeStatus2DocumentoEmessoMultiple(Mivora.Common.CommonObject.DocumentoEmesso[] docs, int s, Mivora.Common.CommonObject.AnagraficaFattura intestatario, string iban, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DocumentoEmesso[] EndUpgradeStatus2DocumentoEmessoMultiple(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDettaglioDocumento", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDettaglioDocumentoResponse")]
    int DeleteDettaglioDocumento(int id);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDettaglioDocumento", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDettaglioDocumentoResponse")]
    System.IAsyncResult BeginDeleteDettaglioDocumento(int id, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteDettaglioDocumento(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/StartService", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/StartServiceResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/StartServiceBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    bool StartService();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/StartService", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/StartServiceResponse")]
    System.IAsyncResult BeginStartService(System.AsyncCallback callback, object asyncState);
    
    bool EndStartService(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/Ping", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/PingResponse")]
    bool Ping();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/Ping", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/PingResponse")]
    System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
    
    bool EndPing(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetProvince", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetProvinceResponse")]
    Mivora.Common.CommonObject.Provincia[] GetProvince(string filterSigla, string filterDescr);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetProvince", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetProvinceResponse")]
    System.IAsyncResult BeginGetProvince(string filterSigla, string filterDescr, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Provincia[] EndGetProvince(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertProvincia", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertProvinciaResponse")]
    int InsertProvincia(Mivora.Common.CommonObject.Provincia p);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertProvincia", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertProvinciaResponse")]
    System.IAsyncResult BeginInsertProvincia(Mivora.Common.CommonObject.Provincia p, System.AsyncCallback callback, object asyncState);
    
    int EndInsertProvincia(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateProvincia", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateProvinciaResponse")]
    int UpdateProvincia(Mivora.Common.CommonObject.Provincia p);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateProvincia", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateProvinciaResponse")]
    System.IAsyncResult BeginUpdateProvincia(Mivora.Common.CommonObject.Provincia p, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateProvincia(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteProvincia", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteProvinciaResponse")]
    int DeleteProvincia(int idProvincia);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteProvincia", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteProvinciaResponse")]
    System.IAsyncResult BeginDeleteProvincia(int idProvincia, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteProvincia(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRuoli", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRuoliResponse")]
    Mivora.Common.CommonObject.Ruolo[] GetRuoli();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRuoli", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRuoliResponse")]
    System.IAsyncResult BeginGetRuoli(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Ruolo[] EndGetRuoli(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetUtentiRuoli", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetUtentiRuoliResponse")]
    Mivora.Common.CommonObject.Utente[] GetUtentiRuoli(string pUser, string pIdRuolo, string pFlagAttivo);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetUtentiRuoli", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetUtentiRuoliResponse")]
    System.IAsyncResult BeginGetUtentiRuoli(string pUser, string pIdRuolo, string pFlagAttivo, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Utente[] EndGetUtentiRuoli(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertUtente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertUtenteResponse")]
    int InsertUtente(Mivora.Common.CommonObject.Utente pClsUte);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertUtente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertUtenteResponse")]
    System.IAsyncResult BeginInsertUtente(Mivora.Common.CommonObject.Utente pClsUte, System.AsyncCallback callback, object asyncState);
    
    int EndInsertUtente(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatetUtente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatetUtenteResponse")]
    int UpdatetUtente(Mivora.Common.CommonObject.Utente pClsUte);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatetUtente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatetUtenteResponse")]
    System.IAsyncResult BeginUpdatetUtente(Mivora.Common.CommonObject.Utente pClsUte, System.AsyncCallback callback, object asyncState);
    
    int EndUpdatetUtente(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletetUtente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletetUtenteResponse")]
    int DeletetUtente(int pIdUtente);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletetUtente", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletetUtenteResponse")]
    System.IAsyncResult BeginDeletetUtente(int pIdUtente, System.AsyncCallback callback, object asyncState);
    
    int EndDeletetUtente(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetGoUser", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetGoUserResponse")]
    Mivora.Common.CommonObject.GoUser GetGoUser(string username, string encryptedPassword);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetGoUser", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetGoUserResponse")]
    System.IAsyncResult BeginGetGoUser(string username, string encryptedPassword, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.GoUser EndGetGoUser(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAutorizzazioniPerRuolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAutorizzazioniPerRuoloResponse")]
    Mivora.Common.CommonObject.Autorizazzione[] GetAutorizzazioniPerRuolo(int idRuolo);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAutorizzazioniPerRuolo", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAutorizzazioniPerRuoloResponse")]
    System.IAsyncResult BeginGetAutorizzazioniPerRuolo(int idRuolo, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Autorizazzione[] EndGetAutorizzazioniPerRuolo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetComuni", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetComuniResponse")]
    Mivora.Common.CommonObject.Comune[] GetComuni(string pCitta, string pCap, string pProv);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetComuni", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetComuniResponse")]
    System.IAsyncResult BeginGetComuni(string pCitta, string pCap, string pProv, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Comune[] EndGetComuni(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOnlyComuni", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOnlyComuniResponse")]
    string[] GetOnlyComuni();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOnlyComuni", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOnlyComuniResponse")]
    System.IAsyncResult BeginGetOnlyComuni(System.AsyncCallback callback, object asyncState);
    
    string[] EndGetOnlyComuni(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertComune", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertComuneResponse")]
    int InsertComune(Mivora.Common.CommonObject.Comune pClassCatMag);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertComune", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertComuneResponse")]
    System.IAsyncResult BeginInsertComune(Mivora.Common.CommonObject.Comune pClassCatMag, System.AsyncCallback callback, object asyncState);
    
    int EndInsertComune(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateComune", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateComuneResponse")]
    int UpdateComune(Mivora.Common.CommonObject.Comune pClassCatMag);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateComune", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateComuneResponse")]
    System.IAsyncResult BeginUpdateComune(Mivora.Common.CommonObject.Comune pClassCatMag, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateComune(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteComune", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteComuneResponse")]
    int DeleteComune(int pIdComune);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteComune", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteComuneResponse")]
    System.IAsyncResult BeginDeleteComune(int pIdComune, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteComune(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDescInterv", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDescIntervResponse")]
    Mivora.Common.CommonObject.DescInterv[] GetDescInterv(string pDesc, string pLang);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDescInterv", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDescIntervResponse")]
    System.IAsyncResult BeginGetDescInterv(string pDesc, string pLang, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DescInterv[] EndGetDescInterv(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDescInterv", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDescIntervResponse")]
    int InsertDescInterv(Mivora.Common.CommonObject.DescInterv pClsDescInt);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDescInterv", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertDescIntervResponse")]
    System.IAsyncResult BeginInsertDescInterv(Mivora.Common.CommonObject.DescInterv pClsDescInt, System.AsyncCallback callback, object asyncState);
    
    int EndInsertDescInterv(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateDescInterv", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateDescIntervResponse")]
    int UpdateDescInterv(Mivora.Common.CommonObject.DescInterv pClsDescInt);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateDescInterv", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateDescIntervResponse")]
    System.IAsyncResult BeginUpdateDescInterv(Mivora.Common.CommonObject.DescInterv pClsDescInt, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateDescInterv(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDescInterv", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDescIntervResponse")]
    int DeleteDescInterv(string pStrIdMsg);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDescInterv", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteDescIntervResponse")]
    System.IAsyncResult BeginDeleteDescInterv(string pStrIdMsg, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteDescInterv(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetUnitaMisure", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetUnitaMisureResponse")]
    Mivora.Common.CommonObject.UnitaMisura[] GetUnitaMisure(string umCodice, string umDescr);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetUnitaMisure", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetUnitaMisureResponse")]
    System.IAsyncResult BeginGetUnitaMisure(string umCodice, string umDescr, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.UnitaMisura[] EndGetUnitaMisure(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertUnitaMisura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertUnitaMisuraResponse")]
    int InsertUnitaMisura(Mivora.Common.CommonObject.UnitaMisura pUM);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertUnitaMisura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertUnitaMisuraResponse")]
    System.IAsyncResult BeginInsertUnitaMisura(Mivora.Common.CommonObject.UnitaMisura pUM, System.AsyncCallback callback, object asyncState);
    
    int EndInsertUnitaMisura(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateUnitaMisura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateUnitaMisuraResponse")]
    int UpdateUnitaMisura(Mivora.Common.CommonObject.UnitaMisura pUM);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateUnitaMisura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateUnitaMisuraResponse")]
    System.IAsyncResult BeginUpdateUnitaMisura(Mivora.Common.CommonObject.UnitaMisura pUM, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateUnitaMisura(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteUnitaMisura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteUnitaMisuraResponse")]
    int DeleteUnitaMisura(int idUM);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteUnitaMisura", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteUnitaMisuraResponse")]
    System.IAsyncResult BeginDeleteUnitaMisura(int idUM, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteUnitaMisura(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDatiBanca", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDatiBancaResponse")]
    Mivora.Common.CommonObject.DatiBanca[] GetDatiBanca(string pDesc, string pAgenz, string pAbi, string pCab, string pCitta);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDatiBanca", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetDatiBancaResponse")]
    System.IAsyncResult BeginGetDatiBanca(string pDesc, string pAgenz, string pAbi, string pCab, string pCitta, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DatiBanca[] EndGetDatiBanca(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertBanca", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertBancaResponse")]
    int InsertBanca(Mivora.Common.CommonObject.DatiBanca pClassBanca);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertBanca", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertBancaResponse")]
    System.IAsyncResult BeginInsertBanca(Mivora.Common.CommonObject.DatiBanca pClassBanca, System.AsyncCallback callback, object asyncState);
    
    int EndInsertBanca(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateBanca", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateBancaResponse")]
    int UpdateBanca(Mivora.Common.CommonObject.DatiBanca pClassBanca);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateBanca", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateBancaResponse")]
    System.IAsyncResult BeginUpdateBanca(Mivora.Common.CommonObject.DatiBanca pClassBanca, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateBanca(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteBanca", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteBancaResponse")]
    int DeleteBanca(int pIdBanca);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteBanca", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteBancaResponse")]
    System.IAsyncResult BeginDeleteBanca(int pIdBanca, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteBanca(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetModalitaPagamento", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetModalitaPagamentoResponse")]
    Mivora.Common.CommonObject.ModalitaPagamento[] GetModalitaPagamento(string pDesc);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetModalitaPagamento", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetModalitaPagamentoResponse")]
    System.IAsyncResult BeginGetModalitaPagamento(string pDesc, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.ModalitaPagamento[] EndGetModalitaPagamento(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertPagamento", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertPagamentoResponse")]
    int InsertPagamento(Mivora.Common.CommonObject.ModalitaPagamento pClassPagam);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertPagamento", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertPagamentoResponse")]
    System.IAsyncResult BeginInsertPagamento(Mivora.Common.CommonObject.ModalitaPagamento pClassPagam, System.AsyncCallback callback, object asyncState);
    
    int EndInsertPagamento(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePagamento", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePagamentoResponse")]
    int UpdatePagamento(Mivora.Common.CommonObject.ModalitaPagamento pClassPagam);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePagamento", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePagamentoResponse")]
    System.IAsyncResult BeginUpdatePagamento(Mivora.Common.CommonObject.ModalitaPagamento pClassPagam, System.AsyncCallback callback, object asyncState);
    
    int EndUpdatePagamento(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletePagamento", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletePagamentoResponse")]
    int DeletePagamento(int pIdPagam);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletePagamento", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletePagamentoResponse")]
    System.IAsyncResult BeginDeletePagamento(int pIdPagam, System.AsyncCallback callback, object asyncState);
    
    int EndDeletePagamento(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPagamentoFattElettronicaList", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPagamentoFattElettronicaListResponse")]
    Mivora.Common.CommonObject.Pair[] GetPagamentoFattElettronicaList();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPagamentoFattElettronicaList", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetPagamentoFattElettronicaListResponse")]
    System.IAsyncResult BeginGetPagamentoFattElettronicaList(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Pair[] EndGetPagamentoFattElettronicaList(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetCategorieMag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetCategorieMagResponse")]
    Mivora.Common.CommonObject.Categoria[] GetCategorieMag(string pCod, string pDesc);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetCategorieMag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetCategorieMagResponse")]
    System.IAsyncResult BeginGetCategorieMag(string pCod, string pDesc, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Categoria[] EndGetCategorieMag(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertCategoriaMag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertCategoriaMagResponse")]
    int InsertCategoriaMag(Mivora.Common.CommonObject.Categoria pCateg);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertCategoriaMag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertCategoriaMagResponse")]
    System.IAsyncResult BeginInsertCategoriaMag(Mivora.Common.CommonObject.Categoria pCateg, System.AsyncCallback callback, object asyncState);
    
    int EndInsertCategoriaMag(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateCategoriaMag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateCategoriaMagResponse")]
    int UpdateCategoriaMag(Mivora.Common.CommonObject.Categoria pCateg);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateCategoriaMag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateCategoriaMagResponse")]
    System.IAsyncResult BeginUpdateCategoriaMag(Mivora.Common.CommonObject.Categoria pCateg, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateCategoriaMag(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteCategoriaMag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteCategoriaMagResponse")]
    int DeleteCategoriaMag(int idRecord);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteCategoriaMag", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteCategoriaMagResponse")]
    System.IAsyncResult BeginDeleteCategoriaMag(int idRecord, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteCategoriaMag(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAliquoteIva", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAliquoteIvaResponse")]
    Mivora.Common.CommonObject.Iva[] GetAliquoteIva(string pDesc);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAliquoteIva", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAliquoteIvaResponse")]
    System.IAsyncResult BeginGetAliquoteIva(string pDesc, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Iva[] EndGetAliquoteIva(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertIva", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertIvaResponse")]
    int InsertIva(Mivora.Common.CommonObject.Iva pIva);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertIva", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertIvaResponse")]
    System.IAsyncResult BeginInsertIva(Mivora.Common.CommonObject.Iva pIva, System.AsyncCallback callback, object asyncState);
    
    int EndInsertIva(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateIva", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateIvaResponse")]
    int UpdateIva(Mivora.Common.CommonObject.Iva pIva);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateIva", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateIvaResponse")]
    System.IAsyncResult BeginUpdateIva(Mivora.Common.CommonObject.Iva pIva, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateIva(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteIva", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteIvaResponse")]
    int DeleteIva(int idRecord);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteIva", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteIvaResponse")]
    System.IAsyncResult BeginDeleteIva(int idRecord, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteIva(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetNaturaFattElettronicaList", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetNaturaFattElettronicaListResponse")]
    Mivora.Common.CommonObject.Pair[] GetNaturaFattElettronicaList();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetNaturaFattElettronicaList", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetNaturaFattElettronicaListResponse")]
    System.IAsyncResult BeginGetNaturaFattElettronicaList(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Pair[] EndGetNaturaFattElettronicaList(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRegimeFiscaleList", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRegimeFiscaleListResponse")]
    Mivora.Common.CommonObject.Pair[] GetRegimeFiscaleList();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRegimeFiscaleList", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRegimeFiscaleListResponse")]
    System.IAsyncResult BeginGetRegimeFiscaleList(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Pair[] EndGetRegimeFiscaleList(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOperazioniLav", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOperazioniLavResponse")]
    Mivora.Common.CommonObject.OperazioniLav[] GetOperazioniLav(string pDesc);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOperazioniLav", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetOperazioniLavResponse")]
    System.IAsyncResult BeginGetOperazioniLav(string pDesc, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.OperazioniLav[] EndGetOperazioniLav(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertOperazioniLav", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertOperazioniLavResponse")]
    int InsertOperazioniLav(Mivora.Common.CommonObject.OperazioniLav pClassOpe);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertOperazioniLav", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertOperazioniLavResponse")]
    System.IAsyncResult BeginInsertOperazioniLav(Mivora.Common.CommonObject.OperazioniLav pClassOpe, System.AsyncCallback callback, object asyncState);
    
    int EndInsertOperazioniLav(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateOperazioniLav", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateOperazioniLavResponse")]
    int UpdateOperazioniLav(Mivora.Common.CommonObject.OperazioniLav pClassOpe);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateOperazioniLav", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateOperazioniLavResponse")]
    System.IAsyncResult BeginUpdateOperazioniLav(Mivora.Common.CommonObject.OperazioniLav pClassOpe, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateOperazioniLav(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteOperazioniLav", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteOperazioniLavResponse")]
    int DeleteOperazioniLav(int idRecord);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteOperazioniLav", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteOperazioniLavResponse")]
    System.IAsyncResult BeginDeleteOperazioniLav(int idRecord, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteOperazioniLav(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTipiAnagr", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTipiAnagrResponse")]
    Mivora.Common.CommonObject.TipologiaAnagraf[] GetTipiAnagr(string pDesc);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTipiAnagr", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetTipiAnagrResponse")]
    System.IAsyncResult BeginGetTipiAnagr(string pDesc, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.TipologiaAnagraf[] EndGetTipiAnagr(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertTipoAnagr", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertTipoAnagrResponse")]
    int InsertTipoAnagr(Mivora.Common.CommonObject.TipologiaAnagraf pClsTipAn);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertTipoAnagr", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertTipoAnagrResponse")]
    System.IAsyncResult BeginInsertTipoAnagr(Mivora.Common.CommonObject.TipologiaAnagraf pClsTipAn, System.AsyncCallback callback, object asyncState);
    
    int EndInsertTipoAnagr(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateTipoAnagr", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateTipoAnagrResponse")]
    int UpdateTipoAnagr(Mivora.Common.CommonObject.TipologiaAnagraf pClsTipAn);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateTipoAnagr", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateTipoAnagrResponse")]
    System.IAsyncResult BeginUpdateTipoAnagr(Mivora.Common.CommonObject.TipologiaAnagraf pClsTipAn, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateTipoAnagr(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteTipoAnagr", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteTipoAnagrResponse")]
    int DeleteTipoAnagr(int idRecord);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteTipoAnagr", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteTipoAnagrResponse")]
    System.IAsyncResult BeginDeleteTipoAnagr(int idRecord, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteTipoAnagr(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAppointments", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAppointmentsResponse")]
    Mivora.Common.CommonObject.Prenotazione[] GetAppointments(System.DateTime startDate, System.DateTime endDate, int idRisorsa);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAppointments", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAppointmentsResponse")]
    System.IAsyncResult BeginGetAppointments(System.DateTime startDate, System.DateTime endDate, int idRisorsa, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Prenotazione[] EndGetAppointments(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAppointment", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAppointmentResponse")]
    Mivora.Common.CommonObject.Prenotazione GetAppointment(int idPrenotazione);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAppointment", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetAppointmentResponse")]
    System.IAsyncResult BeginGetAppointment(int idPrenotazione, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Prenotazione EndGetAppointment(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertPrenotazione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertPrenotazioneResponse")]
    Mivora.Common.CommonObject.Prenotazione InsertPrenotazione(Mivora.Common.CommonObject.Prenotazione p);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertPrenotazione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertPrenotazioneResponse")]
    System.IAsyncResult BeginInsertPrenotazione(Mivora.Common.CommonObject.Prenotazione p, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Prenotazione EndInsertPrenotazione(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePrenotazione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePrenotazioneResponse")]
    Mivora.Common.CommonObject.Prenotazione UpdatePrenotazione(Mivora.Common.CommonObject.Prenotazione p);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePrenotazione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePrenotazioneResponse")]
    System.IAsyncResult BeginUpdatePrenotazione(Mivora.Common.CommonObject.Prenotazione p, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Prenotazione EndUpdatePrenotazione(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePrenotazioneDate", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePrenotazioneDateResponse")]
    int UpdatePrenotazioneDate(int id, System.DateTime startDate, System.DateTime endDate);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePrenotazioneDate", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdatePrenotazioneDateResponse")]
    System.IAsyncResult BeginUpdatePrenotazioneDate(int id, System.DateTime startDate, System.DateTime endDate, System.AsyncCallback callback, object asyncState);
    
    int EndUpdatePrenotazioneDate(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletePrenotazione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletePrenotazioneResponse")]
    int DeletePrenotazione(int idPrenotazione);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletePrenotazione", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeletePrenotazioneResponse")]
    System.IAsyncResult BeginDeletePrenotazione(int idPrenotazione, System.AsyncCallback callback, object asyncState);
    
    int EndDeletePrenotazione(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRisorseOfficina", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRisorseOfficinaResponse")]
    Mivora.Common.CommonObject.RisorsaOfficina[] GetRisorseOfficina(string tipo);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRisorseOfficina", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetRisorseOfficinaResponse")]
    System.IAsyncResult BeginGetRisorseOfficina(string tipo, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.RisorsaOfficina[] EndGetRisorseOfficina(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetElencoRisorse", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetElencoRisorseResponse")]
    Mivora.Common.CommonObject.RisorsaOfficina[] GetElencoRisorse(string pDesc, int pTipo);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetElencoRisorse", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/GetElencoRisorseResponse")]
    System.IAsyncResult BeginGetElencoRisorse(string pDesc, int pTipo, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.RisorsaOfficina[] EndGetElencoRisorse(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertRisorsa", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertRisorsaResponse")]
    int InsertRisorsa(Mivora.Common.CommonObject.RisorsaOfficina pClsRisOff);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertRisorsa", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/InsertRisorsaResponse")]
    System.IAsyncResult BeginInsertRisorsa(Mivora.Common.CommonObject.RisorsaOfficina pClsRisOff, System.AsyncCallback callback, object asyncState);
    
    int EndInsertRisorsa(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateRisorsa", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateRisorsaResponse")]
    int UpdateRisorsa(Mivora.Common.CommonObject.RisorsaOfficina pClsRisOff);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateRisorsa", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/UpdateRisorsaResponse")]
    System.IAsyncResult BeginUpdateRisorsa(Mivora.Common.CommonObject.RisorsaOfficina pClsRisOff, System.AsyncCallback callback, object asyncState);
    
    int EndUpdateRisorsa(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteRisorsa", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteRisorsaResponse")]
    int DeleteRisorsa(int pIdRec);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteRisorsa", ReplyAction="http://mivora.com/CarService/2010/v0.1/IGoManagement/DeleteRisorsaResponse")]
    System.IAsyncResult BeginDeleteRisorsa(int pIdRec, System.AsyncCallback callback, object asyncState);
    
    int EndDeleteRisorsa(System.IAsyncResult result);
}
