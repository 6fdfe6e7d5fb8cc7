[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://mivora.com/CarService/2010/v0.1", ConfigurationName="ICatalog")]
public interface ICatalog {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/Ping", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/PingResponse")]
    bool Ping();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/Ping", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/PingResponse")]
    System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);

    bool EndPing(System.IAsyncResult result);

    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetListaMarche", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetListaMarcheResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetListaMarcheBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.Marca[] GetListaMarche();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetListaMarche", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetListaMarcheResponse")]
    System.IAsyncResult BeginGetListaMarche(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Marca[] EndGetListaMarche(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetModelliDaMarca", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetModelliDaMarcaResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetModelliDaMarcaBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.Modello[] GetModelliDaMarca(int idMarca);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetModelliDaMarca", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetModelliDaMarcaResponse")]
    System.IAsyncResult BeginGetModelliDaMarca(int idMarca, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Modello[] EndGetModelliDaMarca(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetVersioniDaModelloMarca", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetVersioniDaModelloMarcaResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetVersioniDaModelloMarcaBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.Versione[] GetVersioniDaModelloMarca(int idMarca, int idModello);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetVersioniDaModelloMarca", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetVersioniDaModelloMarcaResponse")]
    System.IAsyncResult BeginGetVersioniDaModelloMarca(int idMarca, int idModello, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Versione[] EndGetVersioniDaModelloMarca(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetIdTecDocFromMarcaModelloVersione", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetIdTecDocFromMarcaModelloVersioneResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetIdTecDocFromMarcaModelloVersioneBaseFa" +
        "ultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    string GetIdTecDocFromMarcaModelloVersione(int idMarca, int idModello, int idVersione, string catalogCode);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetIdTecDocFromMarcaModelloVersione", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetIdTecDocFromMarcaModelloVersioneResponse")]
    System.IAsyncResult BeginGetIdTecDocFromMarcaModelloVersione(int idMarca, int idModello, int idVersione, string catalogCode, System.AsyncCallback callback, object asyncState);
    
    string EndGetIdTecDocFromMarcaModelloVersione(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/VerifyGaranzie", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/VerifyGaranzieResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/ICatalog/VerifyGaranzieBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.DettaglioGaranzia[] VerifyGaranzie(string targa, string[] elencoCodiciArticoliMivora);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/VerifyGaranzie", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/VerifyGaranzieResponse")]
    System.IAsyncResult BeginVerifyGaranzie(string targa, string[] elencoCodiciArticoliMivora, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.DettaglioGaranzia[] EndVerifyGaranzie(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetGruppoRicambi", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetGruppoRicambiResponse")]
    Mivora.Common.CommonObject.Categoria[] GetGruppoRicambi(int tipoVeicolo);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetGruppoRicambi", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetGruppoRicambiResponse")]
    System.IAsyncResult BeginGetGruppoRicambi(int tipoVeicolo, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Categoria[] EndGetGruppoRicambi(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliDaMarcaModelloVersione", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliDaMarcaModelloVersioneResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliDaMarcaModelloVersioneBaseFau" +
        "ltFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.Articolo[] GetArticoliDaMarcaModelloVersione(int idMarca, int idModello, int idVersione, string catalogCode);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliDaMarcaModelloVersione", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliDaMarcaModelloVersioneResponse")]
    System.IAsyncResult BeginGetArticoliDaMarcaModelloVersione(int idMarca, int idModello, int idVersione, string catalogCode, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Articolo[] EndGetArticoliDaMarcaModelloVersione(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliTagliando", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliTagliandoResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliTagliandoBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.Articolo[] GetArticoliTagliando(int idMarca, int idModello, int idVersione);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliTagliando", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliTagliandoResponse")]
    System.IAsyncResult BeginGetArticoliTagliando(int idMarca, int idModello, int idVersione, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Articolo[] EndGetArticoliTagliando(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliDaMarcaModelloVersioneProfilo" +
        "", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliDaMarcaModelloVersioneProf" +
        "iloResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliDaMarcaModelloVersioneProf" +
        "iloBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.Articolo[] GetArticoliDaMarcaModelloVersioneProfilo(int idMarca, int idModello, int idVersione, string catalogCode, string accountProfile);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliDaMarcaModelloVersioneProf" +
        "ilo", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliDaMarcaModelloVersioneProf" +
        "iloResponse")]
    System.IAsyncResult BeginGetArticoliDaMarcaModelloVersioneProfilo(int idMarca, int idModello, int idVersione, string catalogCode, string accountProfile, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Articolo[] EndGetArticoliDaMarcaModelloVersioneProfilo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliTagliandoProfilo", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliTagliandoProfiloResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliTagliandoProfiloBaseFaultFa" +
        "ult", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.Articolo[] GetArticoliTagliandoProfilo(int idMarca, int idModello, int idVersione, string accountProfile);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliTagliandoProfilo", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliTagliandoProfiloResponse")]
    System.IAsyncResult BeginGetArticoliTagliandoProfilo(int idMarca, int idModello, int idVersione, string accountProfile, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Articolo[] EndGetArticoliTagliandoProfilo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliAutodataFromTokenAndProfilo", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliAutodataFromTokenAndProf" +
        "iloResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliAutodataFromTokenAndProf" +
        "iloBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.Articolo[] GetArticoliAutodataFromTokenAndProfilo(string token, string accountProfile);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliAutodataFromTokenAndProf" +
        "ilo", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetArticoliAutodataFromTokenAndProf" +
        "iloResponse")]
    System.IAsyncResult BeginGetArticoliAutodataFromTokenAndProfilo(string token, string accountProfile, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Articolo[] EndGetArticoliAutodataFromTokenAndProfilo(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetOperationsAutodataFromToken", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetOperationsAutodataFromTokenRe" +
        "sponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetOperationsAutodataFromTokenBa" +
        "seFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.Articolo[] GetOperationsAutodataFromToken(string token);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetOperationsAutodataFromToken", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetOperationsAutodataFromTokenRe" +
        "sponse")]
    System.IAsyncResult BeginGetOperationsAutodataFromToken(string token, System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Articolo[] EndGetOperationsAutodataFromToken(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/StartService", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/StartServiceResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/ICatalog/StartServiceBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    bool StartService();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/StartService", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/StartServiceResponse")]
    System.IAsyncResult BeginStartService(System.AsyncCallback callback, object asyncState);
    
    bool EndStartService(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/SendMailing", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/SendMailingResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/ICatalog/SendMailingBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    bool SendMailing(Mivora.Common.CommonObject.Mail[] mails);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/SendMailing", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/SendMailingResponse")]
    System.IAsyncResult BeginSendMailing(Mivora.Common.CommonObject.Mail[] mails, System.AsyncCallback callback, object asyncState);
    
    bool EndSendMailing(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/CalculateCodiceFiscale", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/CalculateCodiceFiscaleResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/ICatalog/CalculateCodiceFiscaleBaseFaultFaul" +
        "t", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    string CalculateCodiceFiscale(Mivora.Common.CommonObject.DatiAnagrafici dati);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/CalculateCodiceFiscale", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/CalculateCodiceFiscaleResponse")]
    System.IAsyncResult BeginCalculateCodiceFiscale(Mivora.Common.CommonObject.DatiAnagrafici dati, System.AsyncCallback callback, object asyncState);
    
    string EndCalculateCodiceFiscale(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetNazioniEstere", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetNazioniEstereResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Mivora.Common.CommonObject.BaseFault), Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetNazioniEstereBaseFaultFault", Name="BaseFault", Namespace="http://schemas.datacontract.org/2004/07/Mivora.Common.CommonObject")]
    Mivora.Common.CommonObject.Pair[] GetNazioniEstere();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://mivora.com/CarService/2010/v0.1/ICatalog/GetNazioniEstere", ReplyAction="http://mivora.com/CarService/2010/v0.1/ICatalog/GetNazioniEstereResponse")]
    System.IAsyncResult BeginGetNazioniEstere(System.AsyncCallback callback, object asyncState);
    
    Mivora.Common.CommonObject.Pair[] EndGetNazioniEstere(System.IAsyncResult result);
}
