// Stand-in for the maker's WCF server: the named handlers of the outside services (the others: Handlers.cs).
//  - AutoData maintenance: AuthenticationTagliando (a token and the address of a plain page of the request, served on
//    this port at AutoData/Tagliando?token=...), GetArticoliAutodataFromTokenAndProfilo / GetOperationsAutodataFromToken
//    (the catalogue's articles of the token's version: the parts, or the maintenance operations - CategoriaDescrizione
//    "maintenanceActivity"); GetRepairTimes: the TempoManodopera of the stored articles of the version, by IdPar asked;
//  - Vivid: the plans kept as stand-in data (VividPlan, below): GetTagliandi (the services of the TecDoc number),
//    GetTask (the operations of a service, by its Id); Catalog GetArticoliTagliandoProfilo: the stored articles of the
//    version that Vivid links to an operation (VividIdPar);
//  - Aruba SMS: SendSMS / SendMultipleSMS / SendMultipleTextSMS are refused (false) unless login and password are the
//    stored options ArubaLogin / ArubaPassword, every number is a phone number and every text is not empty; a sent SMS
//    stores its mailings stamped with DataInvio (now) and Tipo "SMS"; VerifyCredit: -1 unless login and password are the
//    stored ones, else the credit of the stand-in data (SmsPlan, below; none: 0) less the SMS sent;
//  - mail: SendMailing keeps the mails and stores, for each one sent for an estimate or a document, its mailing (IdPreventivo
//    and Tipo "IMAP", IdDocumento and Tipo "E") stamped with DataInvio (now), as ExistPreviousMailing reads them;
//  - road assistance: the limit of contracts and its reset date kept as stand-in data (RoadAssistancePlan, below; none:
//    limit 0, no date); CanCreateContract: the contracts issued since the reset date are fewer than the limit, else
//    CreateContract answers nothing;
//  - certificates: UpdateCertificato of an id not stored answers nothing; GetCertificatoConformitaIMG(id): the image
//    saved as "<id>.png" (SaveCertificatoConformitaIMG).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Mivora.Common.CommonObject;

namespace ObreTo.Server
{
    /// <summary>Stand-in data of Vivid: the maintenance services of a TecDoc number and the operations of each service (by its Id)</summary>
    public class VividPlan
    {
        public int TecDocNumber { get; set; }
        public Tagliando[] Tagliandi { get; set; }
        public Dictionary<int, OperazioneTagliando[]> Operazioni { get; set; }
    }

    /// <summary>Stand-in data of the road assistance: how many contracts may be issued since the reset date</summary>
    public class RoadAssistancePlan
    {
        public int Limit { get; set; }
        public DateTime Reset { get; set; }
    }

    /// <summary>Stand-in data of the Aruba SMS account: the credit bought</summary>
    public class SmsPlan
    {
        public decimal Credit { get; set; }
    }

    public partial class Handlers
    {
        #region Servizi esterni
        private int smsInviati;
        private readonly Dictionary<string, RequestTagliando> tagliandi = new Dictionary<string, RequestTagliando>();
        private HttpListener pagine;

        /// <summary>The outside services' operations that the conventions answer wrongly; false for the others</summary>
        private bool Servizi(Call call, out object answer)
        {
            Func<int, object> arg = i => call.Params[i].Value;
            answer = null;
            lock (store)
                switch (call.Name)
                {
                    case "AuthenticationTagliando":
                        string token = Guid.NewGuid().ToString("N");
                        tagliandi[token] = (RequestTagliando)arg(0);
                        ServePages();
                        answer = new AuthTagliando { Token = token, Url = StandIn.BaseAddress + "AutoData/Tagliando?token=" + token };
                        return true;
                    case "GetArticoliAutodataFromTokenAndProfilo":
                    case "GetOperationsAutodataFromToken":
                        RequestTagliando richiesta;
                        tagliandi.TryGetValue((string)arg(0), out richiesta);
                        answer = ArticoliTagliando(richiesta, call.Name == "GetOperationsAutodataFromToken").ToArray();
                        return true;
                    case "GetRepairTimes":
                        var idPar = (string[])arg(3) ?? new string[0];
                        answer = All<Articolo>().Where(a => a.IdVersione == (int)arg(2) && idPar.Contains(a.IdPar))
                            .GroupBy(a => int.Parse(a.IdPar)).ToDictionary(g => g.Key, g => g.Last().TempoManodopera);
                        return true;
                    case "GetTagliandi":
                        answer = All<VividPlan>().Where(p => p.TecDocNumber == (int)arg(1)).SelectMany(p => p.Tagliandi ?? new Tagliando[0]).ToArray();
                        return true;
                    case "GetTask":
                        answer = All<VividPlan>().Where(p => p.TecDocNumber == (int)arg(1) && p.Operazioni != null && p.Operazioni.ContainsKey((int)arg(3)))
                            .SelectMany(p => p.Operazioni[(int)arg(3)]).ToArray();
                        return true;
                    case "GetArticoliTagliandoProfilo":
                        answer = All<Articolo>().Where(a => a.IdVersione == (int)arg(2) && !string.IsNullOrEmpty(a.VividIdPar)).ToArray();
                        return true;
                    case "SendSMS":
                        answer = InviaSms((string)arg(0), (string)arg(1), new[] { (string)arg(2) }, new[] { (string)arg(3) }, new[] { (Mailing)arg(6) });
                        return true;
                    case "SendMultipleSMS":
                        var numeri = (string[])arg(2) ?? new string[0];
                        answer = InviaSms((string)arg(0), (string)arg(1), numeri, numeri.Select(n => (string)arg(3)).ToArray(), (Mailing[])arg(6));
                        return true;
                    case "SendMultipleTextSMS":
                        answer = InviaSms((string)arg(0), (string)arg(1), (string[])arg(2) ?? new string[0], (string[])arg(3) ?? new string[0], (Mailing[])arg(6));
                        return true;
                    case "VerifyCredit":
                        answer = Credenziali((string)arg(0), (string)arg(1)) ? All<SmsPlan>().Select(s => s.Credit).LastOrDefault() - smsInviati : -1m;
                        return true;
                    case "SendMailing":
                        answer = store.Execute(call);
                        foreach (Mail mail in (Mail[])arg(0) ?? new Mail[0])
                        {
                            if (mail.IdPreventivo > 0) store.Insert(new Mailing { IdPreventivo = mail.IdPreventivo, Tipo = TipoMailing.IMAP.ToString(), DataInvio = DateTime.Now });
                            if (mail.IdDocumento > 0) store.Insert(new Mailing { IdDocumento = mail.IdDocumento, Tipo = TipoMailing.E.ToString(), DataInvio = DateTime.Now });
                        }
                        return true;
                    case "GetLimitOfContracts":
                        answer = Piano() != null ? Piano().Limit : 0;
                        return true;
                    case "GetDataReset":
                        answer = Piano() != null ? Piano().Reset.ToString("yyyy-MM-dd") : null;
                        return true;
                    case "CanCreateContract":
                        answer = PuoCreareContratto();
                        return true;
                    case "CreateContract":
                        return !PuoCreareContratto();
                    case "UpdateCertificato":
                        var certificato = (Certificato)arg(0);
                        return certificato == null || !All<Certificato>().Any(c => c.Id == certificato.Id);
                    case "GetCertificatoConformitaIMG":
                        answer = store.Execute(new Call { Name = call.Name, ResultType = call.ResultType, ServiceTypes = call.ServiceTypes,
                            Params = { new Param { Name = "FileName", Type = typeof(string), Value = arg(0) + ".png" } } });
                        return true;
                }
            return false;
        }

        private IEnumerable<Articolo> ArticoliTagliando(RequestTagliando richiesta, bool operazioni)
        {
            return All<Articolo>().Where(a => richiesta != null && a.IdVersione == richiesta.Versione
                && ("maintenanceActivity" == a.CategoriaDescrizione) == operazioni);
        }

        /// <summary>The SMS as the real service takes them: the stored credentials, phone numbers and texts; the mailings stamped</summary>
        private bool InviaSms(string login, string password, string[] numeri, string[] testi, Mailing[] mailings)
        {
            if (!Credenziali(login, password) || numeri.Length == 0 || numeri.Length != testi.Length
                || numeri.Any(n => !Regex.IsMatch(n ?? "", @"^\+?[0-9]{6,15}$")) || testi.Any(string.IsNullOrWhiteSpace))
                return false;
            smsInviati += numeri.Length;
            foreach (Mailing mailing in (mailings ?? new Mailing[0]).Where(m => m != null))
            {
                mailing.DataInvio = DateTime.Now;
                mailing.Tipo = TipoMailing.SMS.ToString();
                store.Insert(mailing);
            }
            return true;
        }

        /// <summary>The login and password are the stored options ArubaLogin / ArubaPassword</summary>
        private bool Credenziali(string login, string password)
        {
            var opzioni = Opzioni();
            string utente = opzioni.ContainsKey("ArubaLogin") ? opzioni["ArubaLogin"].Value : null;
            string chiave = opzioni.ContainsKey("ArubaPassword") ? opzioni["ArubaPassword"].Value : null;
            return !string.IsNullOrEmpty(utente) && login == utente && password == chiave;
        }

        private RoadAssistancePlan Piano()
        {
            return All<RoadAssistancePlan>().LastOrDefault();
        }

        private bool PuoCreareContratto()
        {
            RoadAssistancePlan piano = Piano();
            return piano != null && All<AssistenzaStradaleContract>().Count(c => c.DtEmissione >= piano.Reset) < piano.Limit;
        }
        #endregion

        #region Tagliando page
        /// <summary>Starts, once, the plain pages of the tagliando requests (on the services' port, under AutoData/Tagliando/)</summary>
        private void ServePages()
        {
            if (pagine != null) return;
            pagine = new HttpListener();
            // the host "*" as the services' own listener: Mono shares the port between the two
            pagine.Prefixes.Add(StandIn.BaseAddress.Replace("localhost", "*") + "AutoData/Tagliando/");
            pagine.Start();
            pagine.BeginGetContext(Page, null);
        }

        private void Page(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = pagine.EndGetContext(result);
                pagine.BeginGetContext(Page, null);
            }
            catch (Exception)
            {
                return;
            }
            RequestTagliando richiesta;
            string testo;
            lock (store)
            {
                tagliandi.TryGetValue(context.Request.QueryString["token"] ?? "", out richiesta);
                testo = richiesta == null ? null : "<html><head><title>Tagliando</title></head><body><h1>Tagliando</h1><p>" +
                    WebUtility.HtmlEncode(string.Join(" - ", new[] { richiesta.Descrizione, richiesta.AnaCode, "km " + richiesta.Km }.Where(t => !string.IsNullOrEmpty(t)))) + "</p><ul>" +
                    string.Concat(ArticoliTagliando(richiesta, true).Concat(ArticoliTagliando(richiesta, false))
                        .Select(a => "<li>" + WebUtility.HtmlEncode(a.Descrizione) + "</li>")) + "</ul></body></html>";
            }
            byte[] pagina = Encoding.UTF8.GetBytes(testo ?? "<html><body>Token sconosciuto</body></html>");
            context.Response.StatusCode = testo == null ? 404 : 200;
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.OutputStream.Write(pagina, 0, pagina.Length);
            context.Response.Close();
        }
        #endregion
    }
}
