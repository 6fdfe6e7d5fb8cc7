    #pragma warning disable 1591

namespace Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GoManagementClient : System.ServiceModel.ClientBase<IGoManagement>, IGoManagement {
        
        public GoManagementClient() {
        }
        
        public GoManagementClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GoManagementClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GoManagementClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GoManagementClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Mivora.Common.CommonObject.Pair[] GetRepartiRTList() {
            return base.Channel.GetRepartiRTList();
        }
        
        public System.IAsyncResult BeginGetRepartiRTList(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRepartiRTList(callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Pair[] EndGetRepartiRTList(System.IAsyncResult result) {
            return base.Channel.EndGetRepartiRTList(result);
        }
        
        public Mivora.Common.CommonObject.ModalitaPagamentoRT[] GetPagamentiRTList() {
            return base.Channel.GetPagamentiRTList();
        }
        
        public System.IAsyncResult BeginGetPagamentiRTList(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPagamentiRTList(callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.ModalitaPagamentoRT[] EndGetPagamentiRTList(System.IAsyncResult result) {
            return base.Channel.EndGetPagamentiRTList(result);
        }
        
        public Mivora.Common.CommonObject.DettaglioDocumento InsertDettaglioDocumento(Mivora.Common.CommonObject.DettaglioDocumento dettaglioDocumento, int idPrev, int idFLav, int idDocumento) {
            return base.Channel.InsertDettaglioDocumento(dettaglioDocumento, idPrev, idFLav, idDocumento);
        }
        
        public System.IAsyncResult BeginInsertDettaglioDocumento(Mivora.Common.CommonObject.DettaglioDocumento dettaglioDocumento, int idPrev, int idFLav, int idDocumento, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertDettaglioDocumento(dettaglioDocumento, idPrev, idFLav, idDocumento, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DettaglioDocumento EndInsertDettaglioDocumento(System.IAsyncResult result) {
            return base.Channel.EndInsertDettaglioDocumento(result);
        }
        
        public int DeleteDettagliDocumento(int idPrev, int idFLav, int idDocumento, int idDdt, bool isAtomicOperation) {
            return base.Channel.DeleteDettagliDocumento(idPrev, idFLav, idDocumento, idDdt, isAtomicOperation);
        }
        
        public System.IAsyncResult BeginDeleteDettagliDocumento(int idPrev, int idFLav, int idDocumento, int idDdt, bool isAtomicOperation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteDettagliDocumento(idPrev, idFLav, idDocumento, idDdt, isAtomicOperation, callback, asyncState);
        }
        
        public int EndDeleteDettagliDocumento(System.IAsyncResult result) {
            return base.Channel.EndDeleteDettagliDocumento(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmessoPerStampa[] GetDocumentiPerStampaRiepilogativa(System.DateTime startRange, System.DateTime endRange, int stato, bool isDocElettronico, bool isVendita, byte tipoFattElettronica) {
            return base.Channel.GetDocumentiPerStampaRiepilogativa(startRange, endRange, stato, isDocElettronico, isVendita, tipoFattElettronica);
        }
        
        public System.IAsyncResult BeginGetDocumentiPerStampaRiepilogativa(System.DateTime startRange, System.DateTime endRange, int stato, bool isDocElettronico, bool isVendita, byte tipoFattElettronica, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocumentiPerStampaRiepilogativa(startRange, endRange, stato, isDocElettronico, isVendita, tipoFattElettronica, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmessoPerStampa[] EndGetDocumentiPerStampaRiepilogativa(System.IAsyncResult result) {
            return base.Channel.EndGetDocumentiPerStampaRiepilogativa(result);
        }
        
        public Mivora.Common.CommonObject.Scadenziario[] GetScadenze(string pCliFor, System.DateTime dtInizio, System.DateTime dtFine, System.DateTime dtInizioScadenza, System.DateTime dtFineScadenza) {
            return base.Channel.GetScadenze(pCliFor, dtInizio, dtFine, dtInizioScadenza, dtFineScadenza);
        }
        
        public System.IAsyncResult BeginGetScadenze(string pCliFor, System.DateTime dtInizio, System.DateTime dtFine, System.DateTime dtInizioScadenza, System.DateTime dtFineScadenza, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetScadenze(pCliFor, dtInizio, dtFine, dtInizioScadenza, dtFineScadenza, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Scadenziario[] EndGetScadenze(System.IAsyncResult result) {
            return base.Channel.EndGetScadenze(result);
        }
        
        public Mivora.Common.CommonObject.Scadenziario[] GetScadenzeClienti(System.DateTime dtInizio, System.DateTime dtFine, System.DateTime dtInizioScadenza, System.DateTime dtFineScadenza) {
            return base.Channel.GetScadenzeClienti(dtInizio, dtFine, dtInizioScadenza, dtFineScadenza);
        }
        
        public System.IAsyncResult BeginGetScadenzeClienti(System.DateTime dtInizio, System.DateTime dtFine, System.DateTime dtInizioScadenza, System.DateTime dtFineScadenza, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetScadenzeClienti(dtInizio, dtFine, dtInizioScadenza, dtFineScadenza, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Scadenziario[] EndGetScadenzeClienti(System.IAsyncResult result) {
            return base.Channel.EndGetScadenzeClienti(result);
        }
        
        public Mivora.Common.CommonObject.Scadenziario[] GetScadenzeFornitori(System.DateTime dtInizio, System.DateTime dtFine, System.DateTime dtInizioScadenza, System.DateTime dtFineScadenza) {
            return base.Channel.GetScadenzeFornitori(dtInizio, dtFine, dtInizioScadenza, dtFineScadenza);
        }
        
        public System.IAsyncResult BeginGetScadenzeFornitori(System.DateTime dtInizio, System.DateTime dtFine, System.DateTime dtInizioScadenza, System.DateTime dtFineScadenza, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetScadenzeFornitori(dtInizio, dtFine, dtInizioScadenza, dtFineScadenza, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Scadenziario[] EndGetScadenzeFornitori(System.IAsyncResult result) {
            return base.Channel.EndGetScadenzeFornitori(result);
        }
        
        public Mivora.Common.CommonObject.Scadenziario GetScadenza(int scadenzaId) {
            return base.Channel.GetScadenza(scadenzaId);
        }
        
        public System.IAsyncResult BeginGetScadenza(int scadenzaId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetScadenza(scadenzaId, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Scadenziario EndGetScadenza(System.IAsyncResult result) {
            return base.Channel.EndGetScadenza(result);
        }
        
        public int UpdateImpPagato(int scaId, decimal scaImpPagato, bool scaSaldato) {
            return base.Channel.UpdateImpPagato(scaId, scaImpPagato, scaSaldato);
        }
        
        public System.IAsyncResult BeginUpdateImpPagato(int scaId, decimal scaImpPagato, bool scaSaldato, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateImpPagato(scaId, scaImpPagato, scaSaldato, callback, asyncState);
        }
        
        public int EndUpdateImpPagato(System.IAsyncResult result) {
            return base.Channel.EndUpdateImpPagato(result);
        }
        
        public Mivora.Common.CommonObject.ScadenziarioPag[] GetScadenzePag(int idScadenziario) {
            return base.Channel.GetScadenzePag(idScadenziario);
        }
        
        public System.IAsyncResult BeginGetScadenzePag(int idScadenziario, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetScadenzePag(idScadenziario, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.ScadenziarioPag[] EndGetScadenzePag(System.IAsyncResult result) {
            return base.Channel.EndGetScadenzePag(result);
        }
        
        public int DeleteScadenziarioPag(int pIdScadenziarioPag) {
            return base.Channel.DeleteScadenziarioPag(pIdScadenziarioPag);
        }
        
        public System.IAsyncResult BeginDeleteScadenziarioPag(int pIdScadenziarioPag, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteScadenziarioPag(pIdScadenziarioPag, callback, asyncState);
        }
        
        public int EndDeleteScadenziarioPag(System.IAsyncResult result) {
            return base.Channel.EndDeleteScadenziarioPag(result);
        }
        
        public int InsertScadenziarioPag(Mivora.Common.CommonObject.ScadenziarioPag pScadenziarioPag) {
            return base.Channel.InsertScadenziarioPag(pScadenziarioPag);
        }
        
        public System.IAsyncResult BeginInsertScadenziarioPag(Mivora.Common.CommonObject.ScadenziarioPag pScadenziarioPag, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertScadenziarioPag(pScadenziarioPag, callback, asyncState);
        }
        
        public int EndInsertScadenziarioPag(System.IAsyncResult result) {
            return base.Channel.EndInsertScadenziarioPag(result);
        }
        
        public Mivora.Common.CommonObject.AbstractDettaglioDocumento[] GetDettagliDocumentoWithTestataFromVeicoloCliente(int idVeicoloCliente, bool isPreventivi, bool isFogliDiLavoro, bool isDocumenti) {
            return base.Channel.GetDettagliDocumentoWithTestataFromVeicoloCliente(idVeicoloCliente, isPreventivi, isFogliDiLavoro, isDocumenti);
        }
        
        public System.IAsyncResult BeginGetDettagliDocumentoWithTestataFromVeicoloCliente(int idVeicoloCliente, bool isPreventivi, bool isFogliDiLavoro, bool isDocumenti, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDettagliDocumentoWithTestataFromVeicoloCliente(idVeicoloCliente, isPreventivi, isFogliDiLavoro, isDocumenti, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.AbstractDettaglioDocumento[] EndGetDettagliDocumentoWithTestataFromVeicoloCliente(System.IAsyncResult result) {
            return base.Channel.EndGetDettagliDocumentoWithTestataFromVeicoloCliente(result);
        }
        
        public bool ExistDettaglioConIva(int idAliqIva) {
            return base.Channel.ExistDettaglioConIva(idAliqIva);
        }
        
        public System.IAsyncResult BeginExistDettaglioConIva(int idAliqIva, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExistDettaglioConIva(idAliqIva, callback, asyncState);
        }
        
        public bool EndExistDettaglioConIva(System.IAsyncResult result) {
            return base.Channel.EndExistDettaglioConIva(result);
        }
        
        public Mivora.Common.CommonObject.OperazioneMagazzinoWithDettaglio[] GetListaOperazioniMagazzino(System.DateTime fromDate, System.DateTime toDate, bool hasGeneratedAuto, int idAnagrafica) {
            return base.Channel.GetListaOperazioniMagazzino(fromDate, toDate, hasGeneratedAuto, idAnagrafica);
        }
        
        public System.IAsyncResult BeginGetListaOperazioniMagazzino(System.DateTime fromDate, System.DateTime toDate, bool hasGeneratedAuto, int idAnagrafica, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetListaOperazioniMagazzino(fromDate, toDate, hasGeneratedAuto, idAnagrafica, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.OperazioneMagazzinoWithDettaglio[] EndGetListaOperazioniMagazzino(System.IAsyncResult result) {
            return base.Channel.EndGetListaOperazioniMagazzino(result);
        }
        
        public Mivora.Common.CommonObject.ArticoloWithPrezzoAcq[] GetArticoliInMagazzino() {
            return base.Channel.GetArticoliInMagazzino();
        }
        
        public System.IAsyncResult BeginGetArticoliInMagazzino(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetArticoliInMagazzino(callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.ArticoloWithPrezzoAcq[] EndGetArticoliInMagazzino(System.IAsyncResult result) {
            return base.Channel.EndGetArticoliInMagazzino(result);
        }
        
        public Mivora.Common.CommonObject.ArticoloWithPrezzoAcq[] GetArticoliInMagazzinoInData(System.DateTime dataInventario, bool HasGiacenza) {
            return base.Channel.GetArticoliInMagazzinoInData(dataInventario, HasGiacenza);
        }
        
        public System.IAsyncResult BeginGetArticoliInMagazzinoInData(System.DateTime dataInventario, bool HasGiacenza, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetArticoliInMagazzinoInData(dataInventario, HasGiacenza, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.ArticoloWithPrezzoAcq[] EndGetArticoliInMagazzinoInData(System.IAsyncResult result) {
            return base.Channel.EndGetArticoliInMagazzinoInData(result);
        }
        
        public Mivora.Common.CommonObject.OperazioneMagazzino InsertOperazioneMagazzino(Mivora.Common.CommonObject.OperazioneMagazzino _operMagazzino) {
            return base.Channel.InsertOperazioneMagazzino(_operMagazzino);
        }
        
        public System.IAsyncResult BeginInsertOperazioneMagazzino(Mivora.Common.CommonObject.OperazioneMagazzino _operMagazzino, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertOperazioneMagazzino(_operMagazzino, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.OperazioneMagazzino EndInsertOperazioneMagazzino(System.IAsyncResult result) {
            return base.Channel.EndInsertOperazioneMagazzino(result);
        }
        
        public Mivora.Common.CommonObject.OperazioneMagazzino UpdateOperazioneMagazzino(Mivora.Common.CommonObject.OperazioneMagazzino _operMagazzino, int[] idDettagliDaEliminare) {
            return base.Channel.UpdateOperazioneMagazzino(_operMagazzino, idDettagliDaEliminare);
        }
        
        public System.IAsyncResult BeginUpdateOperazioneMagazzino(Mivora.Common.CommonObject.OperazioneMagazzino _operMagazzino, int[] idDettagliDaEliminare, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateOperazioneMagazzino(_operMagazzino, idDettagliDaEliminare, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.OperazioneMagazzino EndUpdateOperazioneMagazzino(System.IAsyncResult result) {
            return base.Channel.EndUpdateOperazioneMagazzino(result);
        }
        
        public int DeleteOperazioneMagazzino(int idOperazioneMagazzino) {
            return base.Channel.DeleteOperazioneMagazzino(idOperazioneMagazzino);
        }
        
        public System.IAsyncResult BeginDeleteOperazioneMagazzino(int idOperazioneMagazzino, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteOperazioneMagazzino(idOperazioneMagazzino, callback, asyncState);
        }
        
        public int EndDeleteOperazioneMagazzino(System.IAsyncResult result) {
            return base.Channel.EndDeleteOperazioneMagazzino(result);
        }
        
        public Mivora.Common.CommonObject.OperazioneMagazzino GetOperazioneMagazzino(int idOperazioneMagazzino) {
            return base.Channel.GetOperazioneMagazzino(idOperazioneMagazzino);
        }
        
        public System.IAsyncResult BeginGetOperazioneMagazzino(int idOperazioneMagazzino, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetOperazioneMagazzino(idOperazioneMagazzino, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.OperazioneMagazzino EndGetOperazioneMagazzino(System.IAsyncResult result) {
            return base.Channel.EndGetOperazioneMagazzino(result);
        }
        
        public Mivora.Common.CommonObject.OperazioneMagazzinoWithScadenziario GetOperazioneMagazzinoWithScadenziario(int idOperazioneMagazzino) {
            return base.Channel.GetOperazioneMagazzinoWithScadenziario(idOperazioneMagazzino);
        }
        
        public System.IAsyncResult BeginGetOperazioneMagazzinoWithScadenziario(int idOperazioneMagazzino, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetOperazioneMagazzinoWithScadenziario(idOperazioneMagazzino, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.OperazioneMagazzinoWithScadenziario EndGetOperazioneMagazzinoWithScadenziario(System.IAsyncResult result) {
            return base.Channel.EndGetOperazioneMagazzinoWithScadenziario(result);
        }
        
        public Mivora.Common.CommonObject.DettaglioOperazioneMagazzino[] GetDettagliOperazioneMagazzino(int idOperazioneMagazzino) {
            return base.Channel.GetDettagliOperazioneMagazzino(idOperazioneMagazzino);
        }
        
        public System.IAsyncResult BeginGetDettagliOperazioneMagazzino(int idOperazioneMagazzino, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDettagliOperazioneMagazzino(idOperazioneMagazzino, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DettaglioOperazioneMagazzino[] EndGetDettagliOperazioneMagazzino(System.IAsyncResult result) {
            return base.Channel.EndGetDettagliOperazioneMagazzino(result);
        }
        
        public Mivora.Common.CommonObject.Articolo[] GetArticoliFromCodProduttore(string codiceProduttore, bool checkOnWeb) {
            return base.Channel.GetArticoliFromCodProduttore(codiceProduttore, checkOnWeb);
        }
        
        public System.IAsyncResult BeginGetArticoliFromCodProduttore(string codiceProduttore, bool checkOnWeb, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetArticoliFromCodProduttore(codiceProduttore, checkOnWeb, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Articolo[] EndGetArticoliFromCodProduttore(System.IAsyncResult result) {
            return base.Channel.EndGetArticoliFromCodProduttore(result);
        }
        
        public Mivora.Common.CommonObject.Articolo[] RefreshListaArticoliFromFiltro(string filtro) {
            return base.Channel.RefreshListaArticoliFromFiltro(filtro);
        }
        
        public System.IAsyncResult BeginRefreshListaArticoliFromFiltro(string filtro, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRefreshListaArticoliFromFiltro(filtro, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Articolo[] EndRefreshListaArticoliFromFiltro(System.IAsyncResult result) {
            return base.Channel.EndRefreshListaArticoliFromFiltro(result);
        }
        
        public Mivora.Common.CommonObject.Articolo[] GetArticoliFromCodice(string codice, bool checkOnWeb, bool overwritePrice) {
            return base.Channel.GetArticoliFromCodice(codice, checkOnWeb, overwritePrice);
        }
        
        public System.IAsyncResult BeginGetArticoliFromCodice(string codice, bool checkOnWeb, bool overwritePrice, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetArticoliFromCodice(codice, checkOnWeb, overwritePrice, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Articolo[] EndGetArticoliFromCodice(System.IAsyncResult result) {
            return base.Channel.EndGetArticoliFromCodice(result);
        }
        
        public Mivora.Common.CommonObject.Articolo[] GetRicambiInMagazzino() {
            return base.Channel.GetRicambiInMagazzino();
        }
        
        public System.IAsyncResult BeginGetRicambiInMagazzino(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRicambiInMagazzino(callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Articolo[] EndGetRicambiInMagazzino(System.IAsyncResult result) {
            return base.Channel.EndGetRicambiInMagazzino(result);
        }
        
        public Mivora.Common.CommonObject.ArticoloWithStoricoPrezziAcq GetArticoloWithStoricoPrezziAcq(int idArticolo) {
            return base.Channel.GetArticoloWithStoricoPrezziAcq(idArticolo);
        }
        
        public System.IAsyncResult BeginGetArticoloWithStoricoPrezziAcq(int idArticolo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetArticoloWithStoricoPrezziAcq(idArticolo, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.ArticoloWithStoricoPrezziAcq EndGetArticoloWithStoricoPrezziAcq(System.IAsyncResult result) {
            return base.Channel.EndGetArticoloWithStoricoPrezziAcq(result);
        }
        
        public int InsertArticolo(Mivora.Common.CommonObject.Articolo _articolo) {
            return base.Channel.InsertArticolo(_articolo);
        }
        
        public System.IAsyncResult BeginInsertArticolo(Mivora.Common.CommonObject.Articolo _articolo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertArticolo(_articolo, callback, asyncState);
        }
        
        public int EndInsertArticolo(System.IAsyncResult result) {
            return base.Channel.EndInsertArticolo(result);
        }
        
        public int UpdateArticolo(Mivora.Common.CommonObject.Articolo _articolo) {
            return base.Channel.UpdateArticolo(_articolo);
        }
        
        public System.IAsyncResult BeginUpdateArticolo(Mivora.Common.CommonObject.Articolo _articolo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateArticolo(_articolo, callback, asyncState);
        }
        
        public int EndUpdateArticolo(System.IAsyncResult result) {
            return base.Channel.EndUpdateArticolo(result);
        }
        
        public int DeleteArticolo(int idArticolo) {
            return base.Channel.DeleteArticolo(idArticolo);
        }
        
        public System.IAsyncResult BeginDeleteArticolo(int idArticolo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteArticolo(idArticolo, callback, asyncState);
        }
        
        public int EndDeleteArticolo(System.IAsyncResult result) {
            return base.Channel.EndDeleteArticolo(result);
        }
        
        public Mivora.Common.CommonObject.Certificato GetCertificato(int idCertificato) {
            return base.Channel.GetCertificato(idCertificato);
        }
        
        public System.IAsyncResult BeginGetCertificato(int idCertificato, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCertificato(idCertificato, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Certificato EndGetCertificato(System.IAsyncResult result) {
            return base.Channel.EndGetCertificato(result);
        }
        
        public Mivora.Common.CommonObject.Certificato InsertCertificato(Mivora.Common.CommonObject.Certificato cert) {
            return base.Channel.InsertCertificato(cert);
        }
        
        public System.IAsyncResult BeginInsertCertificato(Mivora.Common.CommonObject.Certificato cert, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertCertificato(cert, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Certificato EndInsertCertificato(System.IAsyncResult result) {
            return base.Channel.EndInsertCertificato(result);
        }
        
        public Mivora.Common.CommonObject.Certificato UpdateCertificato(Mivora.Common.CommonObject.Certificato cert, int[] listaDaEliminare) {
            return base.Channel.UpdateCertificato(cert, listaDaEliminare);
        }
        
        public System.IAsyncResult BeginUpdateCertificato(Mivora.Common.CommonObject.Certificato cert, int[] listaDaEliminare, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateCertificato(cert, listaDaEliminare, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Certificato EndUpdateCertificato(System.IAsyncResult result) {
            return base.Channel.EndUpdateCertificato(result);
        }
        
        public Mivora.Common.CommonObject.Pair[] GetListNumerazioniDeleted(int statoDoc, int year) {
            return base.Channel.GetListNumerazioniDeleted(statoDoc, year);
        }
        
        public System.IAsyncResult BeginGetListNumerazioniDeleted(int statoDoc, int year, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetListNumerazioniDeleted(statoDoc, year, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Pair[] EndGetListNumerazioniDeleted(System.IAsyncResult result) {
            return base.Channel.EndGetListNumerazioniDeleted(result);
        }
        
        public Mivora.Common.CommonObject.Pair[] GetListNumerazioniDeletedPA(int statoDoc, int year) {
            return base.Channel.GetListNumerazioniDeletedPA(statoDoc, year);
        }
        
        public System.IAsyncResult BeginGetListNumerazioniDeletedPA(int statoDoc, int year, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetListNumerazioniDeletedPA(statoDoc, year, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Pair[] EndGetListNumerazioniDeletedPA(System.IAsyncResult result) {
            return base.Channel.EndGetListNumerazioniDeletedPA(result);
        }
        
        public Mivora.Common.CommonObject.Pair[] GetListNumerazioniDeletedDocElettronici(int statoDoc, int year, byte tipoFattElettronica) {
            return base.Channel.GetListNumerazioniDeletedDocElettronici(statoDoc, year, tipoFattElettronica);
        }
        
        public System.IAsyncResult BeginGetListNumerazioniDeletedDocElettronici(int statoDoc, int year, byte tipoFattElettronica, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetListNumerazioniDeletedDocElettronici(statoDoc, year, tipoFattElettronica, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Pair[] EndGetListNumerazioniDeletedDocElettronici(System.IAsyncResult result) {
            return base.Channel.EndGetListNumerazioniDeletedDocElettronici(result);
        }
        
        public Mivora.Common.CommonObject.Pair[] GetListNumerazioniDeletedVendita(int statoDoc, int year) {
            return base.Channel.GetListNumerazioniDeletedVendita(statoDoc, year);
        }
        
        public System.IAsyncResult BeginGetListNumerazioniDeletedVendita(int statoDoc, int year, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetListNumerazioniDeletedVendita(statoDoc, year, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Pair[] EndGetListNumerazioniDeletedVendita(System.IAsyncResult result) {
            return base.Channel.EndGetListNumerazioniDeletedVendita(result);
        }
        
        public System.Nullable<System.DateTime>[] GetRangeOfDatesForDocumentCode(int statoDoc, int idCode, string code, System.DateTime dataRiferimento, bool isDocElettronico, bool isVendita, byte tipoFattElettronica) {
            return base.Channel.GetRangeOfDatesForDocumentCode(statoDoc, idCode, code, dataRiferimento, isDocElettronico, isVendita, tipoFattElettronica);
        }
        
        public System.IAsyncResult BeginGetRangeOfDatesForDocumentCode(int statoDoc, int idCode, string code, System.DateTime dataRiferimento, bool isDocElettronico, bool isVendita, byte tipoFattElettronica, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRangeOfDatesForDocumentCode(statoDoc, idCode, code, dataRiferimento, isDocElettronico, isVendita, tipoFattElettronica, callback, asyncState);
        }
        
        public System.Nullable<System.DateTime>[] EndGetRangeOfDatesForDocumentCode(System.IAsyncResult result) {
            return base.Channel.EndGetRangeOfDatesForDocumentCode(result);
        }
        
        public string RinnovaLicenza() {
            return base.Channel.RinnovaLicenza();
        }
        
        public System.IAsyncResult BeginRinnovaLicenza(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRinnovaLicenza(callback, asyncState);
        }
        
        public string EndRinnovaLicenza(System.IAsyncResult result) {
            return base.Channel.EndRinnovaLicenza(result);
        }

        public int GetStatoLicenza(string codOff, string piva)
        {
            return base.Channel.GetStatoLicenza(codOff, piva);
        }

        public System.IAsyncResult BeginGetStatoLicenza(string codOff, string piva, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetStatoLicenza(codOff, piva, callback, asyncState);
        }

        public int EndGetStatoLicenza(System.IAsyncResult result)
        {
            return base.Channel.EndGetStatoLicenza(result);
        }

        public int GetStatoLicenzaDemo(string piva)
        {
            return base.Channel.GetStatoLicenzaDemo(piva);
        }

        public System.IAsyncResult BeginGetStatoLicenzaDemo(string piva, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetStatoLicenzaDemo(piva, callback, asyncState);
        }

        public int EndGetStatoLicenzaDemo(System.IAsyncResult result)
        {
            return base.Channel.EndGetStatoLicenzaDemo(result);
        }
        
        public Mivora.Common.CommonObject.Versione ConvertE2W(Mivora.Common.CommonObject.Versione versioneE, Mivora.Common.CommonObject.Versione versioneW) {
            return base.Channel.ConvertE2W(versioneE, versioneW);
        }
        
        public System.IAsyncResult BeginConvertE2W(Mivora.Common.CommonObject.Versione versioneE, Mivora.Common.CommonObject.Versione versioneW, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginConvertE2W(versioneE, versioneW, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Versione EndConvertE2W(System.IAsyncResult result) {
            return base.Channel.EndConvertE2W(result);
        }
        
        public Mivora.Common.CommonObject.Pair[] GetFatturato(System.DateTime startDate, System.DateTime endDate) {
            return base.Channel.GetFatturato(startDate, endDate);
        }
        
        public System.IAsyncResult BeginGetFatturato(System.DateTime startDate, System.DateTime endDate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFatturato(startDate, endDate, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Pair[] EndGetFatturato(System.IAsyncResult result) {
            return base.Channel.EndGetFatturato(result);
        }
        
        public Mivora.Common.CommonObject.Pair[] GetFatturatoWithNC(System.DateTime startDate, System.DateTime endDate) {
            return base.Channel.GetFatturatoWithNC(startDate, endDate);
        }
        
        public System.IAsyncResult BeginGetFatturatoWithNC(System.DateTime startDate, System.DateTime endDate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFatturatoWithNC(startDate, endDate, callback, asyncState);
        }

        public Mivora.Common.CommonObject.Pair[] EndGetFatturatoWithNC(System.IAsyncResult result) {
            return base.Channel.EndGetFatturatoWithNC(result);
        }
        
        public void RecoveryOperazioniMagazzinoWithMultipleQuantity(int idArticolo, int idTestataExcluded) {
            base.Channel.RecoveryOperazioniMagazzinoWithMultipleQuantity(idArticolo, idTestataExcluded);
        }
        
        public System.IAsyncResult BeginRecoveryOperazioniMagazzinoWithMultipleQuantity(int idArticolo, int idTestataExcluded, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRecoveryOperazioniMagazzinoWithMultipleQuantity(idArticolo, idTestataExcluded, callback, asyncState);
        }
        
        public void EndRecoveryOperazioniMagazzinoWithMultipleQuantity(System.IAsyncResult result) {
            base.Channel.EndRecoveryOperazioniMagazzinoWithMultipleQuantity(result);
        }

        public Mivora.Common.CommonObject.DocumentoEmesso[] GetReprintDocs(System.DateTime startDate, System.DateTime endDate, byte doc2Reprint, bool isDocElettronico, bool isVendita, byte tipoFattElettronica)
        {
            return base.Channel.GetReprintDocs(startDate, endDate, doc2Reprint, isDocElettronico, isVendita, tipoFattElettronica);
        }
        
        public System.IAsyncResult BeginGetReprintDocs(System.DateTime startDate, System.DateTime endDate, byte doc2Reprint, bool isDocElettronico, bool isVendita, byte tipoFattElettronica, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReprintDocs(startDate, endDate, doc2Reprint, isDocElettronico, isVendita, tipoFattElettronica, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso[] EndGetReprintDocs(System.IAsyncResult result) {
            return base.Channel.EndGetReprintDocs(result);
        }
        
        public bool SiglaExportData(int year) {
            return base.Channel.SiglaExportData(year);
        }
        
        public System.IAsyncResult BeginSiglaExportData(int year, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSiglaExportData(year, callback, asyncState);
        }
        
        public bool EndSiglaExportData(System.IAsyncResult result) {
            return base.Channel.EndSiglaExportData(result);
        }
        
        public int[] SiglaExportDataStatistics(int year) {
            return base.Channel.SiglaExportDataStatistics(year);
        }
        
        public System.IAsyncResult BeginSiglaExportDataStatistics(int year, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSiglaExportDataStatistics(year, callback, asyncState);
        }
        
        public int[] EndSiglaExportDataStatistics(System.IAsyncResult result) {
            return base.Channel.EndSiglaExportDataStatistics(result);
        }
        
        public System.IO.Stream EsportaDocumentoPA(Mivora.Common.CommonObject.TipoDocumentoEmesso t, int idTestata, decimal percMatCons) {
            return base.Channel.EsportaDocumentoPA(t, idTestata, percMatCons);
        }
        
        public System.IAsyncResult BeginEsportaDocumentoPA(Mivora.Common.CommonObject.TipoDocumentoEmesso t, int idTestata, decimal percMatCons, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEsportaDocumentoPA(t, idTestata, percMatCons, callback, asyncState);
        }
        
        public System.IO.Stream EndEsportaDocumentoPA(System.IAsyncResult result) {
            return base.Channel.EndEsportaDocumentoPA(result);
        }
        
        public string ExtractDocumentoElettronicoNameFile(Mivora.Common.CommonObject.TipoDocumentoEmesso t, int idTestata, string sequenceNum) {
            return base.Channel.ExtractDocumentoElettronicoNameFile(t, idTestata, sequenceNum);
        }
        
        public System.IAsyncResult BeginExtractDocumentoElettronicoNameFile(Mivora.Common.CommonObject.TipoDocumentoEmesso t, int idTestata, string sequenceNum, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExtractDocumentoElettronicoNameFile(t, idTestata, sequenceNum, callback, asyncState);
        }
        
        public string EndExtractDocumentoElettronicoNameFile(System.IAsyncResult result) {
            return base.Channel.EndExtractDocumentoElettronicoNameFile(result);
        }
        
        public void EsportaScontrino(Mivora.Common.CommonObject.TipoDocumentoEmesso t, int idTestata, Mivora.Common.CommonObject.Pair[] parameters, decimal percMatCons) {
            base.Channel.EsportaScontrino(t, idTestata, parameters, percMatCons);
        }
        
        public System.IAsyncResult BeginEsportaScontrino(Mivora.Common.CommonObject.TipoDocumentoEmesso t, int idTestata, Mivora.Common.CommonObject.Pair[] parameters, decimal percMatCons, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEsportaScontrino(t, idTestata, parameters, percMatCons, callback, asyncState);
        }
        
        public void EndEsportaScontrino(System.IAsyncResult result) {
            base.Channel.EndEsportaScontrino(result);
        }
        
        public bool CheckPartitaIva(string partitaIva, string typeControl) {
            return base.Channel.CheckPartitaIva(partitaIva, typeControl);
        }
        
        public System.IAsyncResult BeginCheckPartitaIva(string partitaIva, string typeControl, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckPartitaIva(partitaIva, typeControl, callback, asyncState);
        }
        
        public bool EndCheckPartitaIva(System.IAsyncResult result) {
            return base.Channel.EndCheckPartitaIva(result);
        }
        
        public bool CheckCodiceFiscale(string codiceFiscale, string typeControl) {
            return base.Channel.CheckCodiceFiscale(codiceFiscale, typeControl);
        }
        
        public System.IAsyncResult BeginCheckCodiceFiscale(string codiceFiscale, string typeControl, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckCodiceFiscale(codiceFiscale, typeControl, callback, asyncState);
        }
        
        public bool EndCheckCodiceFiscale(System.IAsyncResult result) {
            return base.Channel.EndCheckCodiceFiscale(result);
        }
        
        public void UnisciAnagrafiche(Mivora.Common.CommonObject.Anagrafica anaPrincipale, Mivora.Common.CommonObject.Anagrafica anaSecondaria) {
            base.Channel.UnisciAnagrafiche(anaPrincipale, anaSecondaria);
        }
        
        public System.IAsyncResult BeginUnisciAnagrafiche(Mivora.Common.CommonObject.Anagrafica anaPrincipale, Mivora.Common.CommonObject.Anagrafica anaSecondaria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUnisciAnagrafiche(anaPrincipale, anaSecondaria, callback, asyncState);
        }
        
        public void EndUnisciAnagrafiche(System.IAsyncResult result) {
            base.Channel.EndUnisciAnagrafiche(result);
        }
        
        public Mivora.Common.CommonObject.Anagrafica[] GetAnagraficheClientiFornitoriAttivi() {
            return base.Channel.GetAnagraficheClientiFornitoriAttivi();
        }
        
        public System.IAsyncResult BeginGetAnagraficheClientiFornitoriAttivi(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAnagraficheClientiFornitoriAttivi(callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Anagrafica[] EndGetAnagraficheClientiFornitoriAttivi(System.IAsyncResult result) {
            return base.Channel.EndGetAnagraficheClientiFornitoriAttivi(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoTrasporto InsertDocumentoTrasporto(Mivora.Common.CommonObject.DocumentoTrasporto dtt) {
            return base.Channel.InsertDocumentoTrasporto(dtt);
        }
        
        public System.IAsyncResult BeginInsertDocumentoTrasporto(Mivora.Common.CommonObject.DocumentoTrasporto dtt, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertDocumentoTrasporto(dtt, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoTrasporto EndInsertDocumentoTrasporto(System.IAsyncResult result) {
            return base.Channel.EndInsertDocumentoTrasporto(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoTrasporto UpdateDocumentoTrasporto(Mivora.Common.CommonObject.DocumentoTrasporto documentoTrasporto) {
            return base.Channel.UpdateDocumentoTrasporto(documentoTrasporto);
        }
        
        public System.IAsyncResult BeginUpdateDocumentoTrasporto(Mivora.Common.CommonObject.DocumentoTrasporto documentoTrasporto, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateDocumentoTrasporto(documentoTrasporto, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoTrasporto EndUpdateDocumentoTrasporto(System.IAsyncResult result) {
            return base.Channel.EndUpdateDocumentoTrasporto(result);
        }
        
        public int DeleteDocumentoTrasporto(int idDocumentoTrasporto) {
            return base.Channel.DeleteDocumentoTrasporto(idDocumentoTrasporto);
        }
        
        public System.IAsyncResult BeginDeleteDocumentoTrasporto(int idDocumentoTrasporto, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteDocumentoTrasporto(idDocumentoTrasporto, callback, asyncState);
        }
        
        public int EndDeleteDocumentoTrasporto(System.IAsyncResult result) {
            return base.Channel.EndDeleteDocumentoTrasporto(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoTrasporto GetDocumentoTrasporto(int idDdt) {
            return base.Channel.GetDocumentoTrasporto(idDdt);
        }
        
        public System.IAsyncResult BeginGetDocumentoTrasporto(int idDdt, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocumentoTrasporto(idDdt, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoTrasporto EndGetDocumentoTrasporto(System.IAsyncResult result) {
            return base.Channel.EndGetDocumentoTrasporto(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoTrasporto[] GetTestateDocTrasporto(System.DateTime dtInizio, System.DateTime dtFine, Mivora.Common.CommonObject.TipoDocumentoTrasporto tipoDocTrasporto) {
            return base.Channel.GetTestateDocTrasporto(dtInizio, dtFine, tipoDocTrasporto);
        }
        
        public System.IAsyncResult BeginGetTestateDocTrasporto(System.DateTime dtInizio, System.DateTime dtFine, Mivora.Common.CommonObject.TipoDocumentoTrasporto tipoDocTrasporto, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTestateDocTrasporto(dtInizio, dtFine, tipoDocTrasporto, callback, asyncState);
        }

        public Mivora.Common.CommonObject.DocumentoTrasporto[] EndGetTestateDocTrasporto(System.IAsyncResult result) {
            return base.Channel.EndGetTestateDocTrasporto(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoTrasporto UpgradeStatus2DocumentoTrasporto(Mivora.Common.CommonObject.DocumentoTrasporto d, int s, Mivora.Common.CommonObject.Anagrafica destinatario, string iban) {
            return base.Channel.UpgradeStatus2DocumentoTrasporto(d, s, destinatario, iban);
        }
        
        public System.IAsyncResult BeginUpgradeStatus2DocumentoTrasporto(Mivora.Common.CommonObject.DocumentoTrasporto d, int s, Mivora.Common.CommonObject.Anagrafica destinatario, string iban, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpgradeStatus2DocumentoTrasporto(d, s, destinatario, iban, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoTrasporto EndUpgradeStatus2DocumentoTrasporto(System.IAsyncResult result) {
            return base.Channel.EndUpgradeStatus2DocumentoTrasporto(result);
        }
        
        public Mivora.Common.CommonObject.Pair[] GetListNumerazioniDeletedDdt(int statoDoc, int year) {
            return base.Channel.GetListNumerazioniDeletedDdt(statoDoc, year);
        }
        
        public System.IAsyncResult BeginGetListNumerazioniDeletedDdt(int statoDoc, int year, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetListNumerazioniDeletedDdt(statoDoc, year, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Pair[] EndGetListNumerazioniDeletedDdt(System.IAsyncResult result) {
            return base.Channel.EndGetListNumerazioniDeletedDdt(result);
        }
        
        public Mivora.Common.CommonObject.Pair[] GetCausalePagamentoList() {
            return base.Channel.GetCausalePagamentoList();
        }
        
        public System.IAsyncResult BeginGetCausalePagamentoList(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCausalePagamentoList(callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Pair[] EndGetCausalePagamentoList(System.IAsyncResult result) {
            return base.Channel.EndGetCausalePagamentoList(result);
        }
        
        public Mivora.Common.CommonObject.Mailing ExistPreviousMailing(Mivora.Common.CommonObject.Mailing mailing) {
            return base.Channel.ExistPreviousMailing(mailing);
        }
        
        public System.IAsyncResult BeginExistPreviousMailing(Mivora.Common.CommonObject.Mailing mailing, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExistPreviousMailing(mailing, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Mailing EndExistPreviousMailing(System.IAsyncResult result) {
            return base.Channel.EndExistPreviousMailing(result);
        }
        
        public Mivora.Common.CommonObject.Opzione[] GetOpzioni() {
            return base.Channel.GetOpzioni();
        }
        
        public System.IAsyncResult BeginGetOpzioni(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetOpzioni(callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Opzione[] EndGetOpzioni(System.IAsyncResult result) {
            return base.Channel.EndGetOpzioni(result);
        }
        
        public Mivora.Common.CommonObject.Opzione GetOpzione(string sOpzione) {
            return base.Channel.GetOpzione(sOpzione);
        }
        
        public System.IAsyncResult BeginGetOpzione(string sOpzione, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetOpzione(sOpzione, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Opzione EndGetOpzione(System.IAsyncResult result) {
            return base.Channel.EndGetOpzione(result);
        }
        
        public void SetDataInConfig(string sKey, string sValue) {
            base.Channel.SetDataInConfig(sKey, sValue);
        }
        
        public System.IAsyncResult BeginSetDataInConfig(string sKey, string sValue, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetDataInConfig(sKey, sValue, callback, asyncState);
        }
        
        public void EndSetDataInConfig(System.IAsyncResult result) {
            base.Channel.EndSetDataInConfig(result);
        }

        public bool UpdateOpzioni(Mivora.Common.CommonObject.Opzione[] pOpzione)
        {
            return base.Channel.UpdateOpzioni(pOpzione);
        }
        
        public System.IAsyncResult BeginUpdateOpzioni(Mivora.Common.CommonObject.Opzione[] pOpzione, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateOpzioni(pOpzione, callback, asyncState);
        }
        
        public bool EndUpdateOpzioni(System.IAsyncResult result) {
            return base.Channel.EndUpdateOpzioni(result);
        }
        
        public Mivora.Common.CommonObject.Anagrafica[] GetAnagrafiche(string pRagioneSociale, string pIndirizzo, string pCap, string pComune, bool bNAttivi, int pCode, int pAnagId) {
            return base.Channel.GetAnagrafiche(pRagioneSociale, pIndirizzo, pCap, pComune, bNAttivi, pCode, pAnagId);
        }
        
        public System.IAsyncResult BeginGetAnagrafiche(string pRagioneSociale, string pIndirizzo, string pCap, string pComune, bool bNAttivi, int pCode, int pAnagId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAnagrafiche(pRagioneSociale, pIndirizzo, pCap, pComune, bNAttivi, pCode, pAnagId, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Anagrafica[] EndGetAnagrafiche(System.IAsyncResult result) {
            return base.Channel.EndGetAnagrafiche(result);
        }

        public Mivora.Common.CommonObject.Anagrafica[] GetAnagraficheByFilters(string filterRagSoc, sbyte isAttivo, sbyte isCliente, sbyte isFornitore)
        {
            return base.Channel.GetAnagraficheByFilters(filterRagSoc, isAttivo, isCliente, isFornitore);
        }

        public System.IAsyncResult BeginGetAnagraficheByFilters(string filterRagSoc, sbyte isAttivo, sbyte isCliente, sbyte isFornitore, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAnagraficheByFilters(filterRagSoc, isAttivo, isCliente, isFornitore, callback, asyncState);
        }

        public Mivora.Common.CommonObject.Anagrafica[] EndGetAnagraficheByFilters(System.IAsyncResult result)
        {
            return base.Channel.EndGetAnagraficheByFilters(result);
        }

        public Mivora.Common.CommonObject.Anagrafica[] GetPartialAnagrafiche(sbyte isAttivo, sbyte isCliente, sbyte isFornitore)
        {
            return base.Channel.GetPartialAnagrafiche(isAttivo, isCliente, isFornitore);
        }

        public System.IAsyncResult BeginGetPartialAnagrafiche(sbyte isAttivo, sbyte isCliente, sbyte isFornitore, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetPartialAnagrafiche(isAttivo, isCliente, isFornitore, callback, asyncState);
        }

        public Mivora.Common.CommonObject.Anagrafica[] EndGetPartialAnagrafiche(System.IAsyncResult result)
        {
            return base.Channel.EndGetPartialAnagrafiche(result);
        }

        public Mivora.Common.CommonObject.Anagrafica GetAnagrafica(int pIdAnagrafica) {
            return base.Channel.GetAnagrafica(pIdAnagrafica);
        }
        
        public System.IAsyncResult BeginGetAnagrafica(int pIdAnagrafica, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAnagrafica(pIdAnagrafica, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Anagrafica EndGetAnagrafica(System.IAsyncResult result) {
            return base.Channel.EndGetAnagrafica(result);
        }
        
        public Mivora.Common.CommonObject.Anagrafica InsertAnagrafica(Mivora.Common.CommonObject.Anagrafica pClassAnagrafica) {
            return base.Channel.InsertAnagrafica(pClassAnagrafica);
        }
        
        public System.IAsyncResult BeginInsertAnagrafica(Mivora.Common.CommonObject.Anagrafica pClassAnagrafica, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertAnagrafica(pClassAnagrafica, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Anagrafica EndInsertAnagrafica(System.IAsyncResult result) {
            return base.Channel.EndInsertAnagrafica(result);
        }
        
        public int UpdateAnagrafica(Mivora.Common.CommonObject.Anagrafica pClassAnagrafica) {
            return base.Channel.UpdateAnagrafica(pClassAnagrafica);
        }
        
        public System.IAsyncResult BeginUpdateAnagrafica(Mivora.Common.CommonObject.Anagrafica pClassAnagrafica, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateAnagrafica(pClassAnagrafica, callback, asyncState);
        }
        
        public int EndUpdateAnagrafica(System.IAsyncResult result) {
            return base.Channel.EndUpdateAnagrafica(result);
        }

        public int DeleteAnagrafica(int pIdAnagrafica)
        {
            return base.Channel.DeleteAnagrafica(pIdAnagrafica);
        }
        
        public System.IAsyncResult BeginDeleteAnagrafica(int pIdAnagrafica, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteAnagrafica(pIdAnagrafica, callback, asyncState);
        }
        
        public int EndDeleteAnagrafica(System.IAsyncResult result) {
            return base.Channel.EndDeleteAnagrafica(result);
        }
        
        public Mivora.Common.CommonObject.AnagraficaFattura GetAnagraficaFattura(int pAnagraficaId) {
            return base.Channel.GetAnagraficaFattura(pAnagraficaId);
        }
        
        public System.IAsyncResult BeginGetAnagraficaFattura(int pAnagraficaId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAnagraficaFattura(pAnagraficaId, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.AnagraficaFattura EndGetAnagraficaFattura(System.IAsyncResult result) {
            return base.Channel.EndGetAnagraficaFattura(result);
        }
        
        public Mivora.Common.CommonObject.AnagraficaFattura[] GetAnagraficheFattura(int pAnagraficaId) {
            return base.Channel.GetAnagraficheFattura(pAnagraficaId);
        }
        
        public System.IAsyncResult BeginGetAnagraficheFattura(int pAnagraficaId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAnagraficheFattura(pAnagraficaId, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.AnagraficaFattura[] EndGetAnagraficheFattura(System.IAsyncResult result) {
            return base.Channel.EndGetAnagraficheFattura(result);
        }
        
        public Mivora.Common.CommonObject.AnagraficaFattura InsertAnagraficaFattura(Mivora.Common.CommonObject.AnagraficaFattura pClassAnagraficaFattura, int pAnaId) {
            return base.Channel.InsertAnagraficaFattura(pClassAnagraficaFattura, pAnaId);
        }
        
        public System.IAsyncResult BeginInsertAnagraficaFattura(Mivora.Common.CommonObject.AnagraficaFattura pClassAnagraficaFattura, int pAnaId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertAnagraficaFattura(pClassAnagraficaFattura, pAnaId, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.AnagraficaFattura EndInsertAnagraficaFattura(System.IAsyncResult result) {
            return base.Channel.EndInsertAnagraficaFattura(result);
        }
        
        public int UpdateAnagraficaFattura(Mivora.Common.CommonObject.AnagraficaFattura pClassAnagrafica) {
            return base.Channel.UpdateAnagraficaFattura(pClassAnagrafica);
        }
        
        public System.IAsyncResult BeginUpdateAnagraficaFattura(Mivora.Common.CommonObject.AnagraficaFattura pClassAnagrafica, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateAnagraficaFattura(pClassAnagrafica, callback, asyncState);
        }
        
        public int EndUpdateAnagraficaFattura(System.IAsyncResult result) {
            return base.Channel.EndUpdateAnagraficaFattura(result);
        }
        
        public int DeleteAnagraficaFattura(int pIdAnagraficaFattura, int pIdAnagrafica) {
            return base.Channel.DeleteAnagraficaFattura(pIdAnagraficaFattura, pIdAnagrafica);
        }
        
        public System.IAsyncResult BeginDeleteAnagraficaFattura(int pIdAnagraficaFattura, int pIdAnagrafica, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteAnagraficaFattura(pIdAnagraficaFattura, pIdAnagrafica, callback, asyncState);
        }
        
        public int EndDeleteAnagraficaFattura(System.IAsyncResult result) {
            return base.Channel.EndDeleteAnagraficaFattura(result);
        }
        
        public Mivora.Common.CommonObject.Manodopera[] GetManodoperaList() {
            return base.Channel.GetManodoperaList();
        }
        
        public System.IAsyncResult BeginGetManodoperaList(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetManodoperaList(callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Manodopera[] EndGetManodoperaList(System.IAsyncResult result) {
            return base.Channel.EndGetManodoperaList(result);
        }
        
        public int UpdateManodopera(Mivora.Common.CommonObject.Manodopera pManodopera) {
            return base.Channel.UpdateManodopera(pManodopera);
        }
        
        public System.IAsyncResult BeginUpdateManodopera(Mivora.Common.CommonObject.Manodopera pManodopera, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateManodopera(pManodopera, callback, asyncState);
        }
        
        public int EndUpdateManodopera(System.IAsyncResult result) {
            return base.Channel.EndUpdateManodopera(result);
        }
        
        public Mivora.Common.CommonObject.VeicoloCliente[] GetVeicoliCliente() {
            return base.Channel.GetVeicoliCliente();
        }
        
        public System.IAsyncResult BeginGetVeicoliCliente(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVeicoliCliente(callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.VeicoloCliente[] EndGetVeicoliCliente(System.IAsyncResult result) {
            return base.Channel.EndGetVeicoliCliente(result);
        }
        
        public Mivora.Common.CommonObject.VeicoloCliente[] GetVeicoliClienteWithCheck(bool tryRetriveDataFromWS) {
            return base.Channel.GetVeicoliClienteWithCheck(tryRetriveDataFromWS);
        }
        
        public System.IAsyncResult BeginGetVeicoliClienteWithCheck(bool tryRetriveDataFromWS, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVeicoliClienteWithCheck(tryRetriveDataFromWS, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.VeicoloCliente[] EndGetVeicoliClienteWithCheck(System.IAsyncResult result) {
            return base.Channel.EndGetVeicoliClienteWithCheck(result);
        }

        public Mivora.Common.CommonObject.VeicoloCliente[] GetPartialVeicoliCliente()
        {
            return base.Channel.GetPartialVeicoliCliente();
        }

        public System.IAsyncResult BeginGetPartialVeicoliCliente(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetPartialVeicoliCliente(callback, asyncState);
        }

        public Mivora.Common.CommonObject.VeicoloCliente[] EndGetPartialVeicoliCliente(System.IAsyncResult result)
        {
            return base.Channel.EndGetPartialVeicoliCliente(result);
        }

        public Mivora.Common.CommonObject.VeicoloCliente[] GetVeicoliClienteFromVeicolo(int idVeicolo) {
            return base.Channel.GetVeicoliClienteFromVeicolo(idVeicolo);
        }
        
        public System.IAsyncResult BeginGetVeicoliClienteFromVeicolo(int idVeicolo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVeicoliClienteFromVeicolo(idVeicolo, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.VeicoloCliente[] EndGetVeicoliClienteFromVeicolo(System.IAsyncResult result) {
            return base.Channel.EndGetVeicoliClienteFromVeicolo(result);
        }
        
        public Mivora.Common.CommonObject.VeicoloCliente[] GetVeicoliClienteFromAnag(int idAnagrafica) {
            return base.Channel.GetVeicoliClienteFromAnag(idAnagrafica);
        }
        
        public System.IAsyncResult BeginGetVeicoliClienteFromAnag(int idAnagrafica, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVeicoliClienteFromAnag(idAnagrafica, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.VeicoloCliente[] EndGetVeicoliClienteFromAnag(System.IAsyncResult result) {
            return base.Channel.EndGetVeicoliClienteFromAnag(result);
        }
        
        public int InsertVeicoloCliente(Mivora.Common.CommonObject.VeicoloCliente v) {
            return base.Channel.InsertVeicoloCliente(v);
        }
        
        public System.IAsyncResult BeginInsertVeicoloCliente(Mivora.Common.CommonObject.VeicoloCliente v, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertVeicoloCliente(v, callback, asyncState);
        }
        
        public int EndInsertVeicoloCliente(System.IAsyncResult result) {
            return base.Channel.EndInsertVeicoloCliente(result);
        }
        
        public int DeleteVeicoloCliente(int id) {
            return base.Channel.DeleteVeicoloCliente(id);
        }
        
        public System.IAsyncResult BeginDeleteVeicoloCliente(int id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteVeicoloCliente(id, callback, asyncState);
        }
        
        public int EndDeleteVeicoloCliente(System.IAsyncResult result) {
            return base.Channel.EndDeleteVeicoloCliente(result);
        }
        
        public bool DeleteVeicoloAnagraficheClienti(int idVeicolo) {
            return base.Channel.DeleteVeicoloAnagraficheClienti(idVeicolo);
        }
        
        public System.IAsyncResult BeginDeleteVeicoloAnagraficheClienti(int idVeicolo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteVeicoloAnagraficheClienti(idVeicolo, callback, asyncState);
        }
        
        public bool EndDeleteVeicoloAnagraficheClienti(System.IAsyncResult result) {
            return base.Channel.EndDeleteVeicoloAnagraficheClienti(result);
        }
        
        public Mivora.Common.CommonObject.VeicoloCliente[] GetVeicoliClienteFromAnagrafiche(int[] anagId) {
            return base.Channel.GetVeicoliClienteFromAnagrafiche(anagId);
        }
        
        public System.IAsyncResult BeginGetVeicoliClienteFromAnagrafiche(int[] anagId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVeicoliClienteFromAnagrafiche(anagId, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.VeicoloCliente[] EndGetVeicoliClienteFromAnagrafiche(System.IAsyncResult result) {
            return base.Channel.EndGetVeicoliClienteFromAnagrafiche(result);
        }
        
        public Mivora.Common.CommonObject.VeicoloCliente[] GetVeicoliClientiByFilters(string filterRagSoc, string filterTarga, Mivora.Common.CommonObject.VeicoloClienteSearch typeSearch) {
            return base.Channel.GetVeicoliClientiByFilters(filterRagSoc, filterTarga, typeSearch);
        }
        
        public System.IAsyncResult BeginGetVeicoliClientiByFilters(string filterRagSoc, string filterTarga, Mivora.Common.CommonObject.VeicoloClienteSearch typeSearch, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVeicoliClientiByFilters(filterRagSoc, filterTarga, typeSearch, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.VeicoloCliente[] EndGetVeicoliClientiByFilters(System.IAsyncResult result) {
            return base.Channel.EndGetVeicoliClientiByFilters(result);
        }

        public Mivora.Common.CommonObject.Veicolo[] GetVeicoli(int idAnagrafica)
        {
            return base.Channel.GetVeicoli(idAnagrafica);
        }

        public System.IAsyncResult BeginGetVeicoli(int idAnagrafica, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetVeicoli(idAnagrafica, callback, asyncState);
        }

        public Mivora.Common.CommonObject.Veicolo[] EndGetVeicoli(System.IAsyncResult result)
        {
            return base.Channel.EndGetVeicoli(result);
        }

        public Mivora.Common.CommonObject.Veicolo GetVeicolo(int idVeicolo)
        {
            return base.Channel.GetVeicolo(idVeicolo);
        }
        
        public System.IAsyncResult BeginGetVeicolo(int idVeicolo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVeicolo(idVeicolo, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Veicolo EndGetVeicolo(System.IAsyncResult result) {
            return base.Channel.EndGetVeicolo(result);
        }
        
        public Mivora.Common.CommonObject.Veicolo GetVeicoloByTarga(string filterTarga) {
            return base.Channel.GetVeicoloByTarga(filterTarga);
        }
        
        public System.IAsyncResult BeginGetVeicoloByTarga(string filterTarga, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVeicoloByTarga(filterTarga, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Veicolo EndGetVeicoloByTarga(System.IAsyncResult result) {
            return base.Channel.EndGetVeicoloByTarga(result);
        }
        
        public int InsertVeicolo(Mivora.Common.CommonObject.Veicolo v) {
            return base.Channel.InsertVeicolo(v);
        }
        
        public System.IAsyncResult BeginInsertVeicolo(Mivora.Common.CommonObject.Veicolo v, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertVeicolo(v, callback, asyncState);
        }
        
        public int EndInsertVeicolo(System.IAsyncResult result) {
            return base.Channel.EndInsertVeicolo(result);
        }
        
        public int UpdateVeicolo(Mivora.Common.CommonObject.Veicolo v) {
            return base.Channel.UpdateVeicolo(v);
        }
        
        public System.IAsyncResult BeginUpdateVeicolo(Mivora.Common.CommonObject.Veicolo v, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateVeicolo(v, callback, asyncState);
        }
        
        public int EndUpdateVeicolo(System.IAsyncResult result) {
            return base.Channel.EndUpdateVeicolo(result);
        }
        
        public int DeleteVeicolo(int id) {
            return base.Channel.DeleteVeicolo(id);
        }
        
        public System.IAsyncResult BeginDeleteVeicolo(int id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteVeicolo(id, callback, asyncState);
        }
        
        public int EndDeleteVeicolo(System.IAsyncResult result) {
            return base.Channel.EndDeleteVeicolo(result);
        }

        public int CheckTarga(string targa)
        {
            return base.Channel.CheckTarga(targa);
        }

        public System.IAsyncResult BeginCheckTarga(string targa, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCheckTarga(targa, callback, asyncState);
        }

        public int EndCheckTarga(System.IAsyncResult result)
        {
            return base.Channel.EndCheckTarga(result);
        }

        public int CheckRagioneSociale(string ragSoc)
        {
            return base.Channel.CheckRagioneSociale(ragSoc);
        }

        public System.IAsyncResult BeginCheckRagioneSociale(string ragSoc, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCheckRagioneSociale(ragSoc, callback, asyncState);
        }

        public int EndCheckRagioneSociale(System.IAsyncResult result)
        {
            return base.Channel.EndCheckRagioneSociale(result);
        }

        public Mivora.Common.CommonObject.Veicolo[] GetVeicoliElenco() {
            return base.Channel.GetVeicoliElenco();
        }
        
        public System.IAsyncResult BeginGetVeicoliElenco(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetVeicoliElenco(callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Veicolo[] EndGetVeicoliElenco(System.IAsyncResult result) {
            return base.Channel.EndGetVeicoliElenco(result);
        }

        public bool UpdateVeicoloClienteCessione(int idVeiCli, System.Nullable<System.DateTime> end, bool isCeduto)
        {
            return base.Channel.UpdateVeicoloClienteCessione(idVeiCli, end, isCeduto);
        }

        public System.IAsyncResult BeginUpdateVeicoloClienteCessione(int idVeiCli, System.Nullable<System.DateTime> end, bool isCeduto, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateVeicoloClienteCessione(idVeiCli, end, isCeduto, callback, asyncState);
        }

        public bool EndUpdateVeicoloClienteCessione(System.IAsyncResult result)
        {
            return base.Channel.EndUpdateVeicoloClienteCessione(result);
        }

        public Mivora.Common.CommonObject.NumerazioneDoc[] GetNumerazioniDoc()
        {
            return base.Channel.GetNumerazioniDoc();
        }

        public System.IAsyncResult BeginGetNumerazioniDoc(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetNumerazioniDoc(callback, asyncState);
        }

        public Mivora.Common.CommonObject.NumerazioneDoc[] EndGetNumerazioniDoc(System.IAsyncResult result)
        {
            return base.Channel.EndGetNumerazioniDoc(result);
        }

        public Mivora.Common.CommonObject.NumerazioneDoc[] GetDettagliNumerazione(string pCodi)
        {
            return base.Channel.GetDettagliNumerazione(pCodi);
        }

        public System.IAsyncResult BeginGetDettagliNumerazione(string pCodi, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetDettagliNumerazione(pCodi, callback, asyncState);
        }

        public Mivora.Common.CommonObject.NumerazioneDoc[] EndGetDettagliNumerazione(System.IAsyncResult result)
        {
            return base.Channel.EndGetDettagliNumerazione(result);
        }

        public int InsertRangeNumerazione(Mivora.Common.CommonObject.NumerazioneDoc pClsNumDoc)
        {
            return base.Channel.InsertRangeNumerazione(pClsNumDoc);
        }

        public System.IAsyncResult BeginInsertRangeNumerazione(Mivora.Common.CommonObject.NumerazioneDoc pClsNumDoc, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginInsertRangeNumerazione(pClsNumDoc, callback, asyncState);
        }

        public int EndInsertRangeNumerazione(System.IAsyncResult result)
        {
            return base.Channel.EndInsertRangeNumerazione(result);
        }

        public int UpdateRangeNumerazione(Mivora.Common.CommonObject.NumerazioneDoc pClsNumDoc)
        {
            return base.Channel.UpdateRangeNumerazione(pClsNumDoc);
        }

        public System.IAsyncResult BeginUpdateRangeNumerazione(Mivora.Common.CommonObject.NumerazioneDoc pClsNumDoc, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateRangeNumerazione(pClsNumDoc, callback, asyncState);
        }

        public int EndUpdateRangeNumerazione(System.IAsyncResult result)
        {
            return base.Channel.EndUpdateRangeNumerazione(result);
        }

        public int DeleteRangeNumerazione(int idRecord)
        {
            return base.Channel.DeleteRangeNumerazione(idRecord);
        }

        public System.IAsyncResult BeginDeleteRangeNumerazione(int idRecord, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDeleteRangeNumerazione(idRecord, callback, asyncState);
        }

        public int EndDeleteRangeNumerazione(System.IAsyncResult result)
        {
            return base.Channel.EndDeleteRangeNumerazione(result);
        }

        public Mivora.Common.CommonObject.Preventivo[] GetTestatePreventivi(System.DateTime dtInizio, System.DateTime dtFine)
        {
            return base.Channel.GetTestatePreventivi(dtInizio, dtFine);
        }

        public System.IAsyncResult BeginGetTestatePreventivi(System.DateTime dtInizio, System.DateTime dtFine, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetTestatePreventivi(dtInizio, dtFine, callback, asyncState);
        }

        public Mivora.Common.CommonObject.Preventivo[] EndGetTestatePreventivi(System.IAsyncResult result)
        {
            return base.Channel.EndGetTestatePreventivi(result);
        }

        public Mivora.Common.CommonObject.Preventivo GetPreventivo(int idPreventivo)
        {
            return base.Channel.GetPreventivo(idPreventivo);
        }

        public System.IAsyncResult BeginGetPreventivo(int idPreventivo, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetPreventivo(idPreventivo, callback, asyncState);
        }

        public Mivora.Common.CommonObject.Preventivo EndGetPreventivo(System.IAsyncResult result)
        {
            return base.Channel.EndGetPreventivo(result);
        }

        public Mivora.Common.CommonObject.Preventivo InsertPreventivo(Mivora.Common.CommonObject.Preventivo p)
        {
            return base.Channel.InsertPreventivo(p);
        }

        public System.IAsyncResult BeginInsertPreventivo(Mivora.Common.CommonObject.Preventivo p, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginInsertPreventivo(p, callback, asyncState);
        }

        public Mivora.Common.CommonObject.Preventivo EndInsertPreventivo(System.IAsyncResult result)
        {
            return base.Channel.EndInsertPreventivo(result);
        }

        public Mivora.Common.CommonObject.Preventivo UpdatePreventivo(Mivora.Common.CommonObject.Preventivo p)
        {
            return base.Channel.UpdatePreventivo(p);
        }

        public System.IAsyncResult BeginUpdatePreventivo(Mivora.Common.CommonObject.Preventivo p, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdatePreventivo(p, callback, asyncState);
        }

        public Mivora.Common.CommonObject.Preventivo EndUpdatePreventivo(System.IAsyncResult result)
        {
            return base.Channel.EndUpdatePreventivo(result);
        }

        public int DeletePreventivo(int idPreventivo)
        {
            return base.Channel.DeletePreventivo(idPreventivo);
        }
        
        public System.IAsyncResult BeginDeletePreventivo(int idPreventivo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeletePreventivo(idPreventivo, callback, asyncState);
        }
        
        public int EndDeletePreventivo(System.IAsyncResult result) {
            return base.Channel.EndDeletePreventivo(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso[] GetTestateFogliDiLavoro(System.DateTime dtInizio, System.DateTime dtFine) {
            return base.Channel.GetTestateFogliDiLavoro(dtInizio, dtFine);
        }
        
        public System.IAsyncResult BeginGetTestateFogliDiLavoro(System.DateTime dtInizio, System.DateTime dtFine, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTestateFogliDiLavoro(dtInizio, dtFine, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso[] EndGetTestateFogliDiLavoro(System.IAsyncResult result) {
            return base.Channel.EndGetTestateFogliDiLavoro(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso GetFoglioDiLavoro(int idFoglioDiLavoro) {
            return base.Channel.GetFoglioDiLavoro(idFoglioDiLavoro);
        }
        
        public System.IAsyncResult BeginGetFoglioDiLavoro(int idFoglioDiLavoro, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFoglioDiLavoro(idFoglioDiLavoro, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso EndGetFoglioDiLavoro(System.IAsyncResult result) {
            return base.Channel.EndGetFoglioDiLavoro(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso InsertFoglioDiLavoro(Mivora.Common.CommonObject.DocumentoEmesso fdl) {
            return base.Channel.InsertFoglioDiLavoro(fdl);
        }
        
        public System.IAsyncResult BeginInsertFoglioDiLavoro(Mivora.Common.CommonObject.DocumentoEmesso fdl, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertFoglioDiLavoro(fdl, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso EndInsertFoglioDiLavoro(System.IAsyncResult result) {
            return base.Channel.EndInsertFoglioDiLavoro(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso UpdateFoglioDiLavoro(Mivora.Common.CommonObject.DocumentoEmesso foglioDiLavoro) {
            return base.Channel.UpdateFoglioDiLavoro(foglioDiLavoro);
        }
        
        public System.IAsyncResult BeginUpdateFoglioDiLavoro(Mivora.Common.CommonObject.DocumentoEmesso foglioDiLavoro, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateFoglioDiLavoro(foglioDiLavoro, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso EndUpdateFoglioDiLavoro(System.IAsyncResult result) {
            return base.Channel.EndUpdateFoglioDiLavoro(result);
        }
        
        public int DeleteFoglioDiLavoro(int idFoglioDiLavoro) {
            return base.Channel.DeleteFoglioDiLavoro(idFoglioDiLavoro);
        }
        
        public System.IAsyncResult BeginDeleteFoglioDiLavoro(int idFoglioDiLavoro, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteFoglioDiLavoro(idFoglioDiLavoro, callback, asyncState);
        }
        
        public int EndDeleteFoglioDiLavoro(System.IAsyncResult result) {
            return base.Channel.EndDeleteFoglioDiLavoro(result);
        }
        
        public Mivora.Common.CommonObject.Anagrafica GetAllDataForAnagrafica(Mivora.Common.CommonObject.Anagrafica anag) {
            return base.Channel.GetAllDataForAnagrafica(anag);
        }
        
        public System.IAsyncResult BeginGetAllDataForAnagrafica(Mivora.Common.CommonObject.Anagrafica anag, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllDataForAnagrafica(anag, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Anagrafica EndGetAllDataForAnagrafica(System.IAsyncResult result) {
            return base.Channel.EndGetAllDataForAnagrafica(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso[] GetFatturatoCliente(System.DateTime dtInizio, System.DateTime dtFine, int idCliente) {
            return base.Channel.GetFatturatoCliente(dtInizio, dtFine, idCliente);
        }
        
        public System.IAsyncResult BeginGetFatturatoCliente(System.DateTime dtInizio, System.DateTime dtFine, int idCliente, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFatturatoCliente(dtInizio, dtFine, idCliente, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso[] EndGetFatturatoCliente(System.IAsyncResult result) {
            return base.Channel.EndGetFatturatoCliente(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso[] GetTestateDocs(System.DateTime dtInizio, System.DateTime dtFine, bool estraeFatt, bool estraeLavEs, bool estraeRicFisc, bool estraeRFNoPag, bool estraeNotaCred, bool estraeFattCartGenerica, bool estraeFattCartVendita, bool estraeFattElettrPA, bool estraeFattElettrB2B, bool estraeFattElettrB2BVendita) {
            return base.Channel.GetTestateDocs(dtInizio, dtFine, estraeFatt, estraeLavEs, estraeRicFisc, estraeRFNoPag, estraeNotaCred, estraeFattCartGenerica, estraeFattCartVendita, estraeFattElettrPA, estraeFattElettrB2B, estraeFattElettrB2BVendita);
        }
        
        public System.IAsyncResult BeginGetTestateDocs(System.DateTime dtInizio, System.DateTime dtFine, bool estraeFatt, bool estraeLavEs, bool estraeRicFisc, bool estraeRFNoPag, bool estraeNotaCred, bool estraeFattCartGenerica, bool estraeFattCartVendita, bool estraeFattElettrPA, bool estraeFattElettrB2B, bool estraeFattElettrB2BVendita, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTestateDocs(dtInizio, dtFine, estraeFatt, estraeLavEs, estraeRicFisc, estraeRFNoPag, estraeNotaCred, estraeFattCartGenerica, estraeFattCartVendita, estraeFattElettrPA, estraeFattElettrB2B, estraeFattElettrB2BVendita, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso[] EndGetTestateDocs(System.IAsyncResult result) {
            return base.Channel.EndGetTestateDocs(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso GetDocumentoEmesso(int idDocumento) {
            return base.Channel.GetDocumentoEmesso(idDocumento);
        }
        
        public System.IAsyncResult BeginGetDocumentoEmesso(int idDocumento, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocumentoEmesso(idDocumento, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso EndGetDocumentoEmesso(System.IAsyncResult result) {
            return base.Channel.EndGetDocumentoEmesso(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmessoPerRiepilogativa GetDocumentoEmessoPerFatturaRiepilogativa(System.DateTime fineDataLavorazione, int idCliente) {
            return base.Channel.GetDocumentoEmessoPerFatturaRiepilogativa(fineDataLavorazione, idCliente);
        }
        
        public System.IAsyncResult BeginGetDocumentoEmessoPerFatturaRiepilogativa(System.DateTime fineDataLavorazione, int idCliente, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocumentoEmessoPerFatturaRiepilogativa(fineDataLavorazione, idCliente, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmessoPerRiepilogativa EndGetDocumentoEmessoPerFatturaRiepilogativa(System.IAsyncResult result) {
            return base.Channel.EndGetDocumentoEmessoPerFatturaRiepilogativa(result);
        }
        
        public Mivora.Common.CommonObject.AnagraficaPerFatturaRiepilogativa[] GetDocumentiEmessoListPerFatturaRiepilogativa(System.DateTime fineDataLavorazione) {
            return base.Channel.GetDocumentiEmessoListPerFatturaRiepilogativa(fineDataLavorazione);
        }
        
        public System.IAsyncResult BeginGetDocumentiEmessoListPerFatturaRiepilogativa(System.DateTime fineDataLavorazione, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocumentiEmessoListPerFatturaRiepilogativa(fineDataLavorazione, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.AnagraficaPerFatturaRiepilogativa[] EndGetDocumentiEmessoListPerFatturaRiepilogativa(System.IAsyncResult result) {
            return base.Channel.EndGetDocumentiEmessoListPerFatturaRiepilogativa(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso InsertDocumentoEmesso(Mivora.Common.CommonObject.DocumentoEmesso docem) {
            return base.Channel.InsertDocumentoEmesso(docem);
        }
        
        public System.IAsyncResult BeginInsertDocumentoEmesso(Mivora.Common.CommonObject.DocumentoEmesso docem, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertDocumentoEmesso(docem, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso EndInsertDocumentoEmesso(System.IAsyncResult result) {
            return base.Channel.EndInsertDocumentoEmesso(result);
        }
        
        public int DeleteDocumentoEmesso(string codice, string tipoDoc, System.DateTime dataDoc) {
            return base.Channel.DeleteDocumentoEmesso(codice, tipoDoc, dataDoc);
        }
        
        public System.IAsyncResult BeginDeleteDocumentoEmesso(string codice, string tipoDoc, System.DateTime dataDoc, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteDocumentoEmesso(codice, tipoDoc, dataDoc, callback, asyncState);
        }
        
        public int EndDeleteDocumentoEmesso(System.IAsyncResult result) {
            return base.Channel.EndDeleteDocumentoEmesso(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso UpgradeStatus2DocumentoEmesso(Mivora.Common.CommonObject.DocumentoEmesso d, int s, Mivora.Common.CommonObject.AnagraficaFattura intestatario, string iban) {
            return base.Channel.UpgradeStatus2DocumentoEmesso(d, s, intestatario, iban);
        }
        
        public System.IAsyncResult BeginUpgradeStatus2DocumentoEmesso(Mivora.Common.CommonObject.DocumentoEmesso d, int s, Mivora.Common.CommonObject.AnagraficaFattura intestatario, string iban, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpgradeStatus2DocumentoEmesso(d, s, intestatario, iban, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso EndUpgradeStatus2DocumentoEmesso(System.IAsyncResult result) {
            return base.Channel.EndUpgradeStatus2DocumentoEmesso(result);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso[] UpgradeStatus2DocumentoEmessoMultiple(Mivora.Common.CommonObject.DocumentoEmesso[] docs, int s, Mivora.Common.CommonObject.AnagraficaFattura intestatario, string iban) {
            return base.Channel.UpgradeStatus2DocumentoEmessoMultiple(docs, s, intestatario, iban);
        }
        
        public System.IAsyncResult BeginUpgradeStatus2DocumentoEmessoMultiple(Mivora.Common.CommonObject.DocumentoEmesso[] docs, int s, Mivora.Common.CommonObject.AnagraficaFattura intestatario, string iban, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpgradeStatus2DocumentoEmessoMultiple(docs, s, intestatario, iban, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DocumentoEmesso[] EndUpgradeStatus2DocumentoEmessoMultiple(System.IAsyncResult result) {
            return base.Channel.EndUpgradeStatus2DocumentoEmessoMultiple(result);
        }
        
        public int DeleteDettaglioDocumento(int id) {
            return base.Channel.DeleteDettaglioDocumento(id);
        }
        
        public System.IAsyncResult BeginDeleteDettaglioDocumento(int id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteDettaglioDocumento(id, callback, asyncState);
        }
        
        public int EndDeleteDettaglioDocumento(System.IAsyncResult result) {
            return base.Channel.EndDeleteDettaglioDocumento(result);
        }
        
        public bool StartService() {
            return base.Channel.StartService();
        }
        
        public System.IAsyncResult BeginStartService(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginStartService(callback, asyncState);
        }
        
        public bool EndStartService(System.IAsyncResult result) {
            return base.Channel.EndStartService(result);
        }

        public bool Ping()
        {
            return base.Channel.Ping();
        }

        public System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginPing(callback, asyncState);
        }

        public bool EndPing(System.IAsyncResult result)
        {
            return base.Channel.EndPing(result);
        }
        
        public Mivora.Common.CommonObject.Provincia[] GetProvince(string filterSigla, string filterDescr) {
            return base.Channel.GetProvince(filterSigla, filterDescr);
        }
        
        public System.IAsyncResult BeginGetProvince(string filterSigla, string filterDescr, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProvince(filterSigla, filterDescr, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Provincia[] EndGetProvince(System.IAsyncResult result) {
            return base.Channel.EndGetProvince(result);
        }
        
        public int InsertProvincia(Mivora.Common.CommonObject.Provincia p) {
            return base.Channel.InsertProvincia(p);
        }
        
        public System.IAsyncResult BeginInsertProvincia(Mivora.Common.CommonObject.Provincia p, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertProvincia(p, callback, asyncState);
        }
        
        public int EndInsertProvincia(System.IAsyncResult result) {
            return base.Channel.EndInsertProvincia(result);
        }
        
        public int UpdateProvincia(Mivora.Common.CommonObject.Provincia p) {
            return base.Channel.UpdateProvincia(p);
        }
        
        public System.IAsyncResult BeginUpdateProvincia(Mivora.Common.CommonObject.Provincia p, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateProvincia(p, callback, asyncState);
        }
        
        public int EndUpdateProvincia(System.IAsyncResult result) {
            return base.Channel.EndUpdateProvincia(result);
        }
        
        public int DeleteProvincia(int idProvincia) {
            return base.Channel.DeleteProvincia(idProvincia);
        }
        
        public System.IAsyncResult BeginDeleteProvincia(int idProvincia, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteProvincia(idProvincia, callback, asyncState);
        }
        
        public int EndDeleteProvincia(System.IAsyncResult result) {
            return base.Channel.EndDeleteProvincia(result);
        }
        
        public Mivora.Common.CommonObject.Ruolo[] GetRuoli() {
            return base.Channel.GetRuoli();
        }
        
        public System.IAsyncResult BeginGetRuoli(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRuoli(callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Ruolo[] EndGetRuoli(System.IAsyncResult result) {
            return base.Channel.EndGetRuoli(result);
        }
        
        public Mivora.Common.CommonObject.Utente[] GetUtentiRuoli(string pUser, string pIdRuolo, string pFlagAttivo) {
            return base.Channel.GetUtentiRuoli(pUser, pIdRuolo, pFlagAttivo);
        }
        
        public System.IAsyncResult BeginGetUtentiRuoli(string pUser, string pIdRuolo, string pFlagAttivo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUtentiRuoli(pUser, pIdRuolo, pFlagAttivo, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Utente[] EndGetUtentiRuoli(System.IAsyncResult result) {
            return base.Channel.EndGetUtentiRuoli(result);
        }
        
        public int InsertUtente(Mivora.Common.CommonObject.Utente pClsUte) {
            return base.Channel.InsertUtente(pClsUte);
        }
        
        public System.IAsyncResult BeginInsertUtente(Mivora.Common.CommonObject.Utente pClsUte, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertUtente(pClsUte, callback, asyncState);
        }
        
        public int EndInsertUtente(System.IAsyncResult result) {
            return base.Channel.EndInsertUtente(result);
        }
        
        public int UpdatetUtente(Mivora.Common.CommonObject.Utente pClsUte) {
            return base.Channel.UpdatetUtente(pClsUte);
        }
        
        public System.IAsyncResult BeginUpdatetUtente(Mivora.Common.CommonObject.Utente pClsUte, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdatetUtente(pClsUte, callback, asyncState);
        }
        
        public int EndUpdatetUtente(System.IAsyncResult result) {
            return base.Channel.EndUpdatetUtente(result);
        }
        
        public int DeletetUtente(int pIdUtente) {
            return base.Channel.DeletetUtente(pIdUtente);
        }
        
        public System.IAsyncResult BeginDeletetUtente(int pIdUtente, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeletetUtente(pIdUtente, callback, asyncState);
        }
        
        public int EndDeletetUtente(System.IAsyncResult result) {
            return base.Channel.EndDeletetUtente(result);
        }
        
        public Mivora.Common.CommonObject.GoUser GetGoUser(string username, string encryptedPassword) {
            return base.Channel.GetGoUser(username, encryptedPassword);
        }
        
        public System.IAsyncResult BeginGetGoUser(string username, string encryptedPassword, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetGoUser(username, encryptedPassword, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.GoUser EndGetGoUser(System.IAsyncResult result) {
            return base.Channel.EndGetGoUser(result);
        }
        
        public Mivora.Common.CommonObject.Autorizazzione[] GetAutorizzazioniPerRuolo(int idRuolo) {
            return base.Channel.GetAutorizzazioniPerRuolo(idRuolo);
        }
        
        public System.IAsyncResult BeginGetAutorizzazioniPerRuolo(int idRuolo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAutorizzazioniPerRuolo(idRuolo, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Autorizazzione[] EndGetAutorizzazioniPerRuolo(System.IAsyncResult result) {
            return base.Channel.EndGetAutorizzazioniPerRuolo(result);
        }
        
        public Mivora.Common.CommonObject.Comune[] GetComuni(string pCitta, string pCap, string pProv) {
            return base.Channel.GetComuni(pCitta, pCap, pProv);
        }
        
        public System.IAsyncResult BeginGetComuni(string pCitta, string pCap, string pProv, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetComuni(pCitta, pCap, pProv, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Comune[] EndGetComuni(System.IAsyncResult result) {
            return base.Channel.EndGetComuni(result);
        }
        
        public string[] GetOnlyComuni() {
            return base.Channel.GetOnlyComuni();
        }
        
        public System.IAsyncResult BeginGetOnlyComuni(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetOnlyComuni(callback, asyncState);
        }
        
        public string[] EndGetOnlyComuni(System.IAsyncResult result) {
            return base.Channel.EndGetOnlyComuni(result);
        }
        
        public int InsertComune(Mivora.Common.CommonObject.Comune pClassCatMag) {
            return base.Channel.InsertComune(pClassCatMag);
        }
        
        public System.IAsyncResult BeginInsertComune(Mivora.Common.CommonObject.Comune pClassCatMag, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertComune(pClassCatMag, callback, asyncState);
        }
        
        public int EndInsertComune(System.IAsyncResult result) {
            return base.Channel.EndInsertComune(result);
        }
        
        public int UpdateComune(Mivora.Common.CommonObject.Comune pClassCatMag) {
            return base.Channel.UpdateComune(pClassCatMag);
        }
        
        public System.IAsyncResult BeginUpdateComune(Mivora.Common.CommonObject.Comune pClassCatMag, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateComune(pClassCatMag, callback, asyncState);
        }
        
        public int EndUpdateComune(System.IAsyncResult result) {
            return base.Channel.EndUpdateComune(result);
        }
        
        public int DeleteComune(int pIdComune) {
            return base.Channel.DeleteComune(pIdComune);
        }
        
        public System.IAsyncResult BeginDeleteComune(int pIdComune, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteComune(pIdComune, callback, asyncState);
        }
        
        public int EndDeleteComune(System.IAsyncResult result) {
            return base.Channel.EndDeleteComune(result);
        }
        
        public Mivora.Common.CommonObject.DescInterv[] GetDescInterv(string pDesc, string pLang) {
            return base.Channel.GetDescInterv(pDesc, pLang);
        }
        
        public System.IAsyncResult BeginGetDescInterv(string pDesc, string pLang, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDescInterv(pDesc, pLang, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DescInterv[] EndGetDescInterv(System.IAsyncResult result) {
            return base.Channel.EndGetDescInterv(result);
        }
        
        public int InsertDescInterv(Mivora.Common.CommonObject.DescInterv pClsDescInt) {
            return base.Channel.InsertDescInterv(pClsDescInt);
        }
        
        public System.IAsyncResult BeginInsertDescInterv(Mivora.Common.CommonObject.DescInterv pClsDescInt, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertDescInterv(pClsDescInt, callback, asyncState);
        }
        
        public int EndInsertDescInterv(System.IAsyncResult result) {
            return base.Channel.EndInsertDescInterv(result);
        }
        
        public int UpdateDescInterv(Mivora.Common.CommonObject.DescInterv pClsDescInt) {
            return base.Channel.UpdateDescInterv(pClsDescInt);
        }
        
        public System.IAsyncResult BeginUpdateDescInterv(Mivora.Common.CommonObject.DescInterv pClsDescInt, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateDescInterv(pClsDescInt, callback, asyncState);
        }
        
        public int EndUpdateDescInterv(System.IAsyncResult result) {
            return base.Channel.EndUpdateDescInterv(result);
        }
        
        public int DeleteDescInterv(string pStrIdMsg) {
            return base.Channel.DeleteDescInterv(pStrIdMsg);
        }
        
        public System.IAsyncResult BeginDeleteDescInterv(string pStrIdMsg, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteDescInterv(pStrIdMsg, callback, asyncState);
        }
        
        public int EndDeleteDescInterv(System.IAsyncResult result) {
            return base.Channel.EndDeleteDescInterv(result);
        }
        
        public Mivora.Common.CommonObject.UnitaMisura[] GetUnitaMisure(string umCodice, string umDescr) {
            return base.Channel.GetUnitaMisure(umCodice, umDescr);
        }
        
        public System.IAsyncResult BeginGetUnitaMisure(string umCodice, string umDescr, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUnitaMisure(umCodice, umDescr, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.UnitaMisura[] EndGetUnitaMisure(System.IAsyncResult result) {
            return base.Channel.EndGetUnitaMisure(result);
        }
        
        public int InsertUnitaMisura(Mivora.Common.CommonObject.UnitaMisura pUM) {
            return base.Channel.InsertUnitaMisura(pUM);
        }
        
        public System.IAsyncResult BeginInsertUnitaMisura(Mivora.Common.CommonObject.UnitaMisura pUM, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertUnitaMisura(pUM, callback, asyncState);
        }
        
        public int EndInsertUnitaMisura(System.IAsyncResult result) {
            return base.Channel.EndInsertUnitaMisura(result);
        }
        
        public int UpdateUnitaMisura(Mivora.Common.CommonObject.UnitaMisura pUM) {
            return base.Channel.UpdateUnitaMisura(pUM);
        }
        
        public System.IAsyncResult BeginUpdateUnitaMisura(Mivora.Common.CommonObject.UnitaMisura pUM, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateUnitaMisura(pUM, callback, asyncState);
        }
        
        public int EndUpdateUnitaMisura(System.IAsyncResult result) {
            return base.Channel.EndUpdateUnitaMisura(result);
        }
        
        public int DeleteUnitaMisura(int idUM) {
            return base.Channel.DeleteUnitaMisura(idUM);
        }
        
        public System.IAsyncResult BeginDeleteUnitaMisura(int idUM, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteUnitaMisura(idUM, callback, asyncState);
        }
        
        public int EndDeleteUnitaMisura(System.IAsyncResult result) {
            return base.Channel.EndDeleteUnitaMisura(result);
        }
        
        public Mivora.Common.CommonObject.DatiBanca[] GetDatiBanca(string pDesc, string pAgenz, string pAbi, string pCab, string pCitta) {
            return base.Channel.GetDatiBanca(pDesc, pAgenz, pAbi, pCab, pCitta);
        }
        
        public System.IAsyncResult BeginGetDatiBanca(string pDesc, string pAgenz, string pAbi, string pCab, string pCitta, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDatiBanca(pDesc, pAgenz, pAbi, pCab, pCitta, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.DatiBanca[] EndGetDatiBanca(System.IAsyncResult result) {
            return base.Channel.EndGetDatiBanca(result);
        }
        
        public int InsertBanca(Mivora.Common.CommonObject.DatiBanca pClassBanca) {
            return base.Channel.InsertBanca(pClassBanca);
        }
        
        public System.IAsyncResult BeginInsertBanca(Mivora.Common.CommonObject.DatiBanca pClassBanca, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertBanca(pClassBanca, callback, asyncState);
        }
        
        public int EndInsertBanca(System.IAsyncResult result) {
            return base.Channel.EndInsertBanca(result);
        }
        
        public int UpdateBanca(Mivora.Common.CommonObject.DatiBanca pClassBanca) {
            return base.Channel.UpdateBanca(pClassBanca);
        }
        
        public System.IAsyncResult BeginUpdateBanca(Mivora.Common.CommonObject.DatiBanca pClassBanca, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateBanca(pClassBanca, callback, asyncState);
        }
        
        public int EndUpdateBanca(System.IAsyncResult result) {
            return base.Channel.EndUpdateBanca(result);
        }
        
        public int DeleteBanca(int pIdBanca) {
            return base.Channel.DeleteBanca(pIdBanca);
        }
        
        public System.IAsyncResult BeginDeleteBanca(int pIdBanca, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteBanca(pIdBanca, callback, asyncState);
        }
        
        public int EndDeleteBanca(System.IAsyncResult result) {
            return base.Channel.EndDeleteBanca(result);
        }
        
        public Mivora.Common.CommonObject.ModalitaPagamento[] GetModalitaPagamento(string pDesc) {
            return base.Channel.GetModalitaPagamento(pDesc);
        }
        
        public System.IAsyncResult BeginGetModalitaPagamento(string pDesc, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetModalitaPagamento(pDesc, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.ModalitaPagamento[] EndGetModalitaPagamento(System.IAsyncResult result) {
            return base.Channel.EndGetModalitaPagamento(result);
        }
        
        public int InsertPagamento(Mivora.Common.CommonObject.ModalitaPagamento pClassPagam) {
            return base.Channel.InsertPagamento(pClassPagam);
        }
        
        public System.IAsyncResult BeginInsertPagamento(Mivora.Common.CommonObject.ModalitaPagamento pClassPagam, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertPagamento(pClassPagam, callback, asyncState);
        }
        
        public int EndInsertPagamento(System.IAsyncResult result) {
            return base.Channel.EndInsertPagamento(result);
        }
        
        public int UpdatePagamento(Mivora.Common.CommonObject.ModalitaPagamento pClassPagam) {
            return base.Channel.UpdatePagamento(pClassPagam);
        }
        
        public System.IAsyncResult BeginUpdatePagamento(Mivora.Common.CommonObject.ModalitaPagamento pClassPagam, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdatePagamento(pClassPagam, callback, asyncState);
        }
        
        public int EndUpdatePagamento(System.IAsyncResult result) {
            return base.Channel.EndUpdatePagamento(result);
        }
        
        public int DeletePagamento(int pIdPagam) {
            return base.Channel.DeletePagamento(pIdPagam);
        }
        
        public System.IAsyncResult BeginDeletePagamento(int pIdPagam, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeletePagamento(pIdPagam, callback, asyncState);
        }
        
        public int EndDeletePagamento(System.IAsyncResult result) {
            return base.Channel.EndDeletePagamento(result);
        }

        public Mivora.Common.CommonObject.Pair[] GetPagamentoFattElettronicaList()
        {
            return base.Channel.GetPagamentoFattElettronicaList();
        }

        public System.IAsyncResult BeginGetPagamentoFattElettronicaList(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetPagamentoFattElettronicaList(callback, asyncState);
        }

        public Mivora.Common.CommonObject.Pair[] EndGetPagamentoFattElettronicaList(System.IAsyncResult result)
        {
            return base.Channel.EndGetPagamentoFattElettronicaList(result);
        }

        public Mivora.Common.CommonObject.Categoria[] GetCategorieMag(string pCod, string pDesc) {
            return base.Channel.GetCategorieMag(pCod, pDesc);
        }
        
        public System.IAsyncResult BeginGetCategorieMag(string pCod, string pDesc, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCategorieMag(pCod, pDesc, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Categoria[] EndGetCategorieMag(System.IAsyncResult result) {
            return base.Channel.EndGetCategorieMag(result);
        }
        
        public int InsertCategoriaMag(Mivora.Common.CommonObject.Categoria pCateg) {
            return base.Channel.InsertCategoriaMag(pCateg);
        }
        
        public System.IAsyncResult BeginInsertCategoriaMag(Mivora.Common.CommonObject.Categoria pCateg, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertCategoriaMag(pCateg, callback, asyncState);
        }
        
        public int EndInsertCategoriaMag(System.IAsyncResult result) {
            return base.Channel.EndInsertCategoriaMag(result);
        }
        
        public int UpdateCategoriaMag(Mivora.Common.CommonObject.Categoria pCateg) {
            return base.Channel.UpdateCategoriaMag(pCateg);
        }
        
        public System.IAsyncResult BeginUpdateCategoriaMag(Mivora.Common.CommonObject.Categoria pCateg, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateCategoriaMag(pCateg, callback, asyncState);
        }
        
        public int EndUpdateCategoriaMag(System.IAsyncResult result) {
            return base.Channel.EndUpdateCategoriaMag(result);
        }
        
        public int DeleteCategoriaMag(int idRecord) {
            return base.Channel.DeleteCategoriaMag(idRecord);
        }
        
        public System.IAsyncResult BeginDeleteCategoriaMag(int idRecord, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteCategoriaMag(idRecord, callback, asyncState);
        }
        
        public int EndDeleteCategoriaMag(System.IAsyncResult result) {
            return base.Channel.EndDeleteCategoriaMag(result);
        }
        
        public Mivora.Common.CommonObject.Iva[] GetAliquoteIva(string pDesc) {
            return base.Channel.GetAliquoteIva(pDesc);
        }
        
        public System.IAsyncResult BeginGetAliquoteIva(string pDesc, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAliquoteIva(pDesc, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Iva[] EndGetAliquoteIva(System.IAsyncResult result) {
            return base.Channel.EndGetAliquoteIva(result);
        }
        
        public int InsertIva(Mivora.Common.CommonObject.Iva pIva) {
            return base.Channel.InsertIva(pIva);
        }
        
        public System.IAsyncResult BeginInsertIva(Mivora.Common.CommonObject.Iva pIva, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertIva(pIva, callback, asyncState);
        }
        
        public int EndInsertIva(System.IAsyncResult result) {
            return base.Channel.EndInsertIva(result);
        }
        
        public int UpdateIva(Mivora.Common.CommonObject.Iva pIva) {
            return base.Channel.UpdateIva(pIva);
        }
        
        public System.IAsyncResult BeginUpdateIva(Mivora.Common.CommonObject.Iva pIva, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateIva(pIva, callback, asyncState);
        }
        
        public int EndUpdateIva(System.IAsyncResult result) {
            return base.Channel.EndUpdateIva(result);
        }
        
        public int DeleteIva(int idRecord) {
            return base.Channel.DeleteIva(idRecord);
        }
        
        public System.IAsyncResult BeginDeleteIva(int idRecord, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteIva(idRecord, callback, asyncState);
        }
        
        public int EndDeleteIva(System.IAsyncResult result) {
            return base.Channel.EndDeleteIva(result);
        }

        public Mivora.Common.CommonObject.Pair[] GetNaturaFattElettronicaList()
        {
            return base.Channel.GetNaturaFattElettronicaList();
        }

        public System.IAsyncResult BeginGetNaturaFattElettronicaList(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetNaturaFattElettronicaList(callback, asyncState);
        }

        public Mivora.Common.CommonObject.Pair[] EndGetNaturaFattElettronicaList(System.IAsyncResult result)
        {
            return base.Channel.EndGetNaturaFattElettronicaList(result);
        }

        public Mivora.Common.CommonObject.Pair[] GetRegimeFiscaleList()
        {
            return base.Channel.GetRegimeFiscaleList();
        }

        public System.IAsyncResult BeginGetRegimeFiscaleList(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetRegimeFiscaleList(callback, asyncState);
        }

        public Mivora.Common.CommonObject.Pair[] EndGetRegimeFiscaleList(System.IAsyncResult result)
        {
            return base.Channel.EndGetRegimeFiscaleList(result);
        }

        public Mivora.Common.CommonObject.OperazioniLav[] GetOperazioniLav(string pDesc) {
            return base.Channel.GetOperazioniLav(pDesc);
        }
        
        public System.IAsyncResult BeginGetOperazioniLav(string pDesc, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetOperazioniLav(pDesc, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.OperazioniLav[] EndGetOperazioniLav(System.IAsyncResult result) {
            return base.Channel.EndGetOperazioniLav(result);
        }
        
        public int InsertOperazioniLav(Mivora.Common.CommonObject.OperazioniLav pClassOpe) {
            return base.Channel.InsertOperazioniLav(pClassOpe);
        }
        
        public System.IAsyncResult BeginInsertOperazioniLav(Mivora.Common.CommonObject.OperazioniLav pClassOpe, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertOperazioniLav(pClassOpe, callback, asyncState);
        }
        
        public int EndInsertOperazioniLav(System.IAsyncResult result) {
            return base.Channel.EndInsertOperazioniLav(result);
        }
        
        public int UpdateOperazioniLav(Mivora.Common.CommonObject.OperazioniLav pClassOpe) {
            return base.Channel.UpdateOperazioniLav(pClassOpe);
        }
        
        public System.IAsyncResult BeginUpdateOperazioniLav(Mivora.Common.CommonObject.OperazioniLav pClassOpe, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateOperazioniLav(pClassOpe, callback, asyncState);
        }
        
        public int EndUpdateOperazioniLav(System.IAsyncResult result) {
            return base.Channel.EndUpdateOperazioniLav(result);
        }
        
        public int DeleteOperazioniLav(int idRecord) {
            return base.Channel.DeleteOperazioniLav(idRecord);
        }
        
        public System.IAsyncResult BeginDeleteOperazioniLav(int idRecord, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteOperazioniLav(idRecord, callback, asyncState);
        }
        
        public int EndDeleteOperazioniLav(System.IAsyncResult result) {
            return base.Channel.EndDeleteOperazioniLav(result);
        }
        
        public Mivora.Common.CommonObject.TipologiaAnagraf[] GetTipiAnagr(string pDesc) {
            return base.Channel.GetTipiAnagr(pDesc);
        }
        
        public System.IAsyncResult BeginGetTipiAnagr(string pDesc, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTipiAnagr(pDesc, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.TipologiaAnagraf[] EndGetTipiAnagr(System.IAsyncResult result) {
            return base.Channel.EndGetTipiAnagr(result);
        }
        
        public int InsertTipoAnagr(Mivora.Common.CommonObject.TipologiaAnagraf pClsTipAn) {
            return base.Channel.InsertTipoAnagr(pClsTipAn);
        }
        
        public System.IAsyncResult BeginInsertTipoAnagr(Mivora.Common.CommonObject.TipologiaAnagraf pClsTipAn, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertTipoAnagr(pClsTipAn, callback, asyncState);
        }
        
        public int EndInsertTipoAnagr(System.IAsyncResult result) {
            return base.Channel.EndInsertTipoAnagr(result);
        }
        
        public int UpdateTipoAnagr(Mivora.Common.CommonObject.TipologiaAnagraf pClsTipAn) {
            return base.Channel.UpdateTipoAnagr(pClsTipAn);
        }
        
        public System.IAsyncResult BeginUpdateTipoAnagr(Mivora.Common.CommonObject.TipologiaAnagraf pClsTipAn, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateTipoAnagr(pClsTipAn, callback, asyncState);
        }
        
        public int EndUpdateTipoAnagr(System.IAsyncResult result) {
            return base.Channel.EndUpdateTipoAnagr(result);
        }
        
        public int DeleteTipoAnagr(int idRecord) {
            return base.Channel.DeleteTipoAnagr(idRecord);
        }
        
        public System.IAsyncResult BeginDeleteTipoAnagr(int idRecord, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteTipoAnagr(idRecord, callback, asyncState);
        }
        
        public int EndDeleteTipoAnagr(System.IAsyncResult result) {
            return base.Channel.EndDeleteTipoAnagr(result);
        }
        
        public Mivora.Common.CommonObject.Prenotazione[] GetAppointments(System.DateTime startDate, System.DateTime endDate, int idRisorsa) {
            return base.Channel.GetAppointments(startDate, endDate, idRisorsa);
        }
        
        public System.IAsyncResult BeginGetAppointments(System.DateTime startDate, System.DateTime endDate, int idRisorsa, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAppointments(startDate, endDate, idRisorsa, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Prenotazione[] EndGetAppointments(System.IAsyncResult result) {
            return base.Channel.EndGetAppointments(result);
        }
        
        public Mivora.Common.CommonObject.Prenotazione GetAppointment(int idPrenotazione) {
            return base.Channel.GetAppointment(idPrenotazione);
        }
        
        public System.IAsyncResult BeginGetAppointment(int idPrenotazione, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAppointment(idPrenotazione, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Prenotazione EndGetAppointment(System.IAsyncResult result) {
            return base.Channel.EndGetAppointment(result);
        }
        
        public Mivora.Common.CommonObject.Prenotazione InsertPrenotazione(Mivora.Common.CommonObject.Prenotazione p) {
            return base.Channel.InsertPrenotazione(p);
        }
        
        public System.IAsyncResult BeginInsertPrenotazione(Mivora.Common.CommonObject.Prenotazione p, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertPrenotazione(p, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Prenotazione EndInsertPrenotazione(System.IAsyncResult result) {
            return base.Channel.EndInsertPrenotazione(result);
        }
        
        public Mivora.Common.CommonObject.Prenotazione UpdatePrenotazione(Mivora.Common.CommonObject.Prenotazione p) {
            return base.Channel.UpdatePrenotazione(p);
        }
        
        public System.IAsyncResult BeginUpdatePrenotazione(Mivora.Common.CommonObject.Prenotazione p, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdatePrenotazione(p, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.Prenotazione EndUpdatePrenotazione(System.IAsyncResult result) {
            return base.Channel.EndUpdatePrenotazione(result);
        }
        
        public int UpdatePrenotazioneDate(int id, System.DateTime startDate, System.DateTime endDate) {
            return base.Channel.UpdatePrenotazioneDate(id, startDate, endDate);
        }
        
        public System.IAsyncResult BeginUpdatePrenotazioneDate(int id, System.DateTime startDate, System.DateTime endDate, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdatePrenotazioneDate(id, startDate, endDate, callback, asyncState);
        }
        
        public int EndUpdatePrenotazioneDate(System.IAsyncResult result) {
            return base.Channel.EndUpdatePrenotazioneDate(result);
        }
        
        public int DeletePrenotazione(int idPrenotazione) {
            return base.Channel.DeletePrenotazione(idPrenotazione);
        }
        
        public System.IAsyncResult BeginDeletePrenotazione(int idPrenotazione, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeletePrenotazione(idPrenotazione, callback, asyncState);
        }
        
        public int EndDeletePrenotazione(System.IAsyncResult result) {
            return base.Channel.EndDeletePrenotazione(result);
        }
        
        public Mivora.Common.CommonObject.RisorsaOfficina[] GetRisorseOfficina(string tipo) {
            return base.Channel.GetRisorseOfficina(tipo);
        }
        
        public System.IAsyncResult BeginGetRisorseOfficina(string tipo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRisorseOfficina(tipo, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.RisorsaOfficina[] EndGetRisorseOfficina(System.IAsyncResult result) {
            return base.Channel.EndGetRisorseOfficina(result);
        }
        
        public Mivora.Common.CommonObject.RisorsaOfficina[] GetElencoRisorse(string pDesc, int pTipo) {
            return base.Channel.GetElencoRisorse(pDesc, pTipo);
        }
        
        public System.IAsyncResult BeginGetElencoRisorse(string pDesc, int pTipo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetElencoRisorse(pDesc, pTipo, callback, asyncState);
        }
        
        public Mivora.Common.CommonObject.RisorsaOfficina[] EndGetElencoRisorse(System.IAsyncResult result) {
            return base.Channel.EndGetElencoRisorse(result);
        }
        
        public int InsertRisorsa(Mivora.Common.CommonObject.RisorsaOfficina pClsRisOff) {
            return base.Channel.InsertRisorsa(pClsRisOff);
        }
        
        public System.IAsyncResult BeginInsertRisorsa(Mivora.Common.CommonObject.RisorsaOfficina pClsRisOff, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertRisorsa(pClsRisOff, callback, asyncState);
        }
        
        public int EndInsertRisorsa(System.IAsyncResult result) {
            return base.Channel.EndInsertRisorsa(result);
        }
        
        public int UpdateRisorsa(Mivora.Common.CommonObject.RisorsaOfficina pClsRisOff) {
            return base.Channel.UpdateRisorsa(pClsRisOff);
        }
        
        public System.IAsyncResult BeginUpdateRisorsa(Mivora.Common.CommonObject.RisorsaOfficina pClsRisOff, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateRisorsa(pClsRisOff, callback, asyncState);
        }
        
        public int EndUpdateRisorsa(System.IAsyncResult result) {
            return base.Channel.EndUpdateRisorsa(result);
        }
        
        public int DeleteRisorsa(int pIdRec) {
            return base.Channel.DeleteRisorsa(pIdRec);
        }
        
        public System.IAsyncResult BeginDeleteRisorsa(int pIdRec, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteRisorsa(pIdRec, callback, asyncState);
        }
        
        public int EndDeleteRisorsa(System.IAsyncResult result) {
            return base.Channel.EndDeleteRisorsa(result);
        }
    }
}
