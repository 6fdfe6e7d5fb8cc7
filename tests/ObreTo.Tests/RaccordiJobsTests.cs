using System;
using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Server;
using ProxyClient;
using Xunit;

namespace ObreTo.Tests
{
    /// <summary>The screens opened from the documents and the warehouse load's deadlines: the Models they call, as the ViewModels call them</summary>
    [Collection("Server")]
    public class RaccordiJobsTests
    {
        /// <summary>UCMagazzinoOperazioneViewModel.Init: the load read with the payment deadlines of its supplier's reference document</summary>
        [Fact]
        public void UCMagazzinoOperazione_CaricoConLeScadenzeDelSuoDocumento()
        {
            // A second supplier with the same document number "FT 77". Its deadline must not join
            // the load's.
            Anagrafica ovest = new Anagrafica { RagioneSociale = "Ricambi Ovest", IsFornitore = true }, sud = new Anagrafica { RagioneSociale = "Ricambi Sud", IsFornitore = true };
            StandIn.Data.Insert(ovest);
            StandIn.Data.Insert(sud);
            // the suppliers' deadlines as the server keeps them: two of the load's document, one of another document, one of another supplier
            foreach (var s in new[] { Tuple.Create(ovest, "FT 77", 100m), Tuple.Create(ovest, "FT 77", 150m), Tuple.Create(ovest, "FT 78", 90m), Tuple.Create(sud, "FT 77", 70m) })
                StandIn.Data.Insert(new Scadenziario { Anag = s.Item1, ScaNrDoc = s.Item2, ScaImpTotale = s.Item3, ScaDtScadenza = new DateTime(2036, 3, 31) });

            using (var model = new MagazzinoModel())
            {
                // No rows are needed; the deadlines follow from supplier and document number
                // alone.
                OperazioneMagazzino carico = model.InsertOperazioneMagazzino(new OperazioneMagazzino { Fornitore = ovest, NumeroDocRiferimento = "FT 77", Dettagli = new List<DettaglioOperazioneMagazzino>() });
                OperazioneMagazzinoWithScadenziario letto = Wait.For<OperazioneMagazzinoWithScadenziario>(done =>
                {
                    model.OnGetOperazioneMagazzinoWithScadenziarioCompleted += (s, e) => done(e.Data);
                    model.GetOperazioneMagazzinoWithScadenziarioAsync(carico.Id);
                });
                Assert.Equal(carico.NumeroMovimento, letto.NumeroMovimento);
                // Sorted because the server's order is not part of what is checked.
                Assert.Equal(new[] { 100m, 150m }, letto.Scadenze.Select(s => s.ScaImpTotale).OrderBy(i => i));
            }
        }

        /// <summary>
        /// The document's tagliando (UCPreventivoFoglioLavoroViewModel -> UCAutodata): the parts and the
        /// maintenance operations of the version the token was asked for; an unknown token has none
        /// </summary>
        [Fact]
        public void Tagliando_ArticoliEOperazioniDellaVersioneDelToken()
        {
            StandIn.Data.Insert(new Articolo { IdVersione = 4101, IdPar = "101", Descrizione = "Filtro olio" });
            StandIn.Data.Insert(new Articolo { IdVersione = 4101, IdPar = "102", Descrizione = "Filtro aria" });
            // The maintenanceActivity category marks an operation: it must come from
            // GetOperations, not from GetArticles.
            StandIn.Data.Insert(new Articolo { IdVersione = 4101, CategoriaDescrizione = "maintenanceActivity", Descrizione = "Controllo freni" });
            // Same IdPar but version 4102, so it must not come back for a token asked for 4101.
            StandIn.Data.Insert(new Articolo { IdVersione = 4102, IdPar = "101", Descrizione = "Filtro olio altra versione" });
            // AutoDataModel.GetTokenTagliando's request (its answer passes App.CentralMessenger, a WPF type): asked here directly
            AuthTagliando tagliando = DynamicProxyFactory.AutoDataProxy.AuthenticationTagliando(new RequestTagliando { Marca = 41, Modello = 410, Versione = 4101, Km = "60000", Descrizione = "Fiat Panda 1.2" });
            string token = tagliando.Token;

            using (var model = new AutoDataModel())
            {
                Func<string, IEnumerable<string>> articoli = t => Wait.For<Articolo[]>(done =>
                {
                    model.OnEndGetArticlesCompleted += (s, e) => done((Articolo[])s);
                    model.GetArticles(t);
                }).Select(a => a.Descrizione).OrderBy(d => d);
                Assert.Equal(new[] { "Filtro aria", "Filtro olio" }, articoli(token));
                Assert.Equal(new[] { "Controllo freni" }, Wait.For<Articolo[]>(done =>
                {
                    model.OnEndGetOperationsCompleted += (s, e) => done((Articolo[])s);
                    model.GetOperations(token);
                }).Select(a => a.Descrizione));
                // An unknown token gives an empty array, not an error.
                Assert.Empty(articoli("sconosciuto"));
            }
        }
    }
}
