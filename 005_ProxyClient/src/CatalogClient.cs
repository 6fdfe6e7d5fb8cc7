using System;
using System.ServiceModel;
using Mivora.Common.CommonObject;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class CatalogClient : System.ServiceModel.ClientBase<ICatalog>, ICatalog {
    
    public CatalogClient() {
    }
    
    public CatalogClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public CatalogClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public CatalogClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public CatalogClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public bool Ping() {
        return base.Channel.Ping();
    }
    
    public System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginPing(callback, asyncState);
    }
    
    public bool EndPing(System.IAsyncResult result) {
        return base.Channel.EndPing(result);
    }
    
    public Mivora.Common.CommonObject.Marca[] GetListaMarche() {
        return base.Channel.GetListaMarche();
    }
    
    public System.IAsyncResult BeginGetListaMarche(System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetListaMarche(callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.Marca[] EndGetListaMarche(System.IAsyncResult result) {
        return base.Channel.EndGetListaMarche(result);
    }
    
    public Mivora.Common.CommonObject.Modello[] GetModelliDaMarca(int idMarca) {
        return base.Channel.GetModelliDaMarca(idMarca);
    }
    
    public System.IAsyncResult BeginGetModelliDaMarca(int idMarca, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetModelliDaMarca(idMarca, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.Modello[] EndGetModelliDaMarca(System.IAsyncResult result) {
        return base.Channel.EndGetModelliDaMarca(result);
    }
    
    public Mivora.Common.CommonObject.Versione[] GetVersioniDaModelloMarca(int idMarca, int idModello) {
        return base.Channel.GetVersioniDaModelloMarca(idMarca, idModello);
    }
    
    public System.IAsyncResult BeginGetVersioniDaModelloMarca(int idMarca, int idModello, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetVersioniDaModelloMarca(idMarca, idModello, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.Versione[] EndGetVersioniDaModelloMarca(System.IAsyncResult result) {
        return base.Channel.EndGetVersioniDaModelloMarca(result);
    }
    
    public string GetIdTecDocFromMarcaModelloVersione(int idMarca, int idModello, int idVersione, string catalogCode) {
        return base.Channel.GetIdTecDocFromMarcaModelloVersione(idMarca, idModello, idVersione, catalogCode);
    }
    
    public System.IAsyncResult BeginGetIdTecDocFromMarcaModelloVersione(int idMarca, int idModello, int idVersione, string catalogCode, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetIdTecDocFromMarcaModelloVersione(idMarca, idModello, idVersione, catalogCode, callback, asyncState);
    }
    
    public string EndGetIdTecDocFromMarcaModelloVersione(System.IAsyncResult result) {
        return base.Channel.EndGetIdTecDocFromMarcaModelloVersione(result);
    }
    
    public Mivora.Common.CommonObject.DettaglioGaranzia[] VerifyGaranzie(string targa, string[] elencoCodiciArticoliMivora) {
        return base.Channel.VerifyGaranzie(targa, elencoCodiciArticoliMivora);
    }
    
    public System.IAsyncResult BeginVerifyGaranzie(string targa, string[] elencoCodiciArticoliMivora, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginVerifyGaranzie(targa, elencoCodiciArticoliMivora, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.DettaglioGaranzia[] EndVerifyGaranzie(System.IAsyncResult result) {
        return base.Channel.EndVerifyGaranzie(result);
    }
    
    public Mivora.Common.CommonObject.Categoria[] GetGruppoRicambi(int tipoVeicolo) {
        return base.Channel.GetGruppoRicambi(tipoVeicolo);
    }
    
    public System.IAsyncResult BeginGetGruppoRicambi(int tipoVeicolo, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetGruppoRicambi(tipoVeicolo, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.Categoria[] EndGetGruppoRicambi(System.IAsyncResult result) {
        return base.Channel.EndGetGruppoRicambi(result);
    }
    
    public Mivora.Common.CommonObject.Articolo[] GetArticoliDaMarcaModelloVersione(int idMarca, int idModello, int idVersione, string catalogCode) {
        return base.Channel.GetArticoliDaMarcaModelloVersione(idMarca, idModello, idVersione, catalogCode);
    }
    
    public System.IAsyncResult BeginGetArticoliDaMarcaModelloVersione(int idMarca, int idModello, int idVersione, string catalogCode, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetArticoliDaMarcaModelloVersione(idMarca, idModello, idVersione, catalogCode, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.Articolo[] EndGetArticoliDaMarcaModelloVersione(System.IAsyncResult result) {
        return base.Channel.EndGetArticoliDaMarcaModelloVersione(result);
    }
    
    public Mivora.Common.CommonObject.Articolo[] GetArticoliTagliando(int idMarca, int idModello, int idVersione) {
        return base.Channel.GetArticoliTagliando(idMarca, idModello, idVersione);
    }
    
    public System.IAsyncResult BeginGetArticoliTagliando(int idMarca, int idModello, int idVersione, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetArticoliTagliando(idMarca, idModello, idVersione, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.Articolo[] EndGetArticoliTagliando(System.IAsyncResult result) {
        return base.Channel.EndGetArticoliTagliando(result);
    }
    
    public Mivora.Common.CommonObject.Articolo[] GetArticoliDaMarcaModelloVersioneProfilo(int idMarca, int idModello, int idVersione, string catalogCode, string accountProfile) {
        return base.Channel.GetArticoliDaMarcaModelloVersioneProfilo(idMarca, idModello, idVersione, catalogCode, accountProfile);
    }
    
    public System.IAsyncResult BeginGetArticoliDaMarcaModelloVersioneProfilo(int idMarca, int idModello, int idVersione, string catalogCode, string accountProfile, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetArticoliDaMarcaModelloVersioneProfilo(idMarca, idModello, idVersione, catalogCode, accountProfile, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.Articolo[] EndGetArticoliDaMarcaModelloVersioneProfilo(System.IAsyncResult result) {
        return base.Channel.EndGetArticoliDaMarcaModelloVersioneProfilo(result);
    }
    
    public Mivora.Common.CommonObject.Articolo[] GetArticoliTagliandoProfilo(int idMarca, int idModello, int idVersione, string accountProfile) {
        return base.Channel.GetArticoliTagliandoProfilo(idMarca, idModello, idVersione, accountProfile);
    }
    
    public System.IAsyncResult BeginGetArticoliTagliandoProfilo(int idMarca, int idModello, int idVersione, string accountProfile, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetArticoliTagliandoProfilo(idMarca, idModello, idVersione, accountProfile, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.Articolo[] EndGetArticoliTagliandoProfilo(System.IAsyncResult result) {
        return base.Channel.EndGetArticoliTagliandoProfilo(result);
    }
    
    public Mivora.Common.CommonObject.Articolo[] GetArticoliAutodataFromTokenAndProfilo(string token, string accountProfile) {
        return base.Channel.GetArticoliAutodataFromTokenAndProfilo(token, accountProfile);
    }
    
    public System.IAsyncResult BeginGetArticoliAutodataFromTokenAndProfilo(string token, string accountProfile, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetArticoliAutodataFromTokenAndProfilo(token, accountProfile, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.Articolo[] EndGetArticoliAutodataFromTokenAndProfilo(System.IAsyncResult result) {
        return base.Channel.EndGetArticoliAutodataFromTokenAndProfilo(result);
    }
    
    public Mivora.Common.CommonObject.Articolo[] GetOperationsAutodataFromToken(string token) {
        return base.Channel.GetOperationsAutodataFromToken(token);
    }
    
    public System.IAsyncResult BeginGetOperationsAutodataFromToken(string token, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetOperationsAutodataFromToken(token, callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.Articolo[] EndGetOperationsAutodataFromToken(System.IAsyncResult result) {
        return base.Channel.EndGetOperationsAutodataFromToken(result);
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
    
    public bool SendMailing(Mivora.Common.CommonObject.Mail[] mails) {
        return base.Channel.SendMailing(mails);
    }
    
    public System.IAsyncResult BeginSendMailing(Mivora.Common.CommonObject.Mail[] mails, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginSendMailing(mails, callback, asyncState);
    }
    
    public bool EndSendMailing(System.IAsyncResult result) {
        return base.Channel.EndSendMailing(result);
    }
    
    public string CalculateCodiceFiscale(Mivora.Common.CommonObject.DatiAnagrafici dati) {
        return base.Channel.CalculateCodiceFiscale(dati);
    }
    
    public System.IAsyncResult BeginCalculateCodiceFiscale(Mivora.Common.CommonObject.DatiAnagrafici dati, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginCalculateCodiceFiscale(dati, callback, asyncState);
    }
    
    public string EndCalculateCodiceFiscale(System.IAsyncResult result) {
        return base.Channel.EndCalculateCodiceFiscale(result);
    }
    
    public Mivora.Common.CommonObject.Pair[] GetNazioniEstere() {
        return base.Channel.GetNazioniEstere();
    }
    
    public System.IAsyncResult BeginGetNazioniEstere(System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetNazioniEstere(callback, asyncState);
    }
    
    public Mivora.Common.CommonObject.Pair[] EndGetNazioniEstere(System.IAsyncResult result) {
        return base.Channel.EndGetNazioniEstere(result);
    }
}
