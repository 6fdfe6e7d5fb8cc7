using System;
using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Server;
using Xunit;

namespace ObreTo.Tests
{
    /// <summary>Customers, suppliers and vehicles: the Models their screens call, as their ViewModels call them</summary>
    [Collection("Server")]
    public class AnagraficheJobsTests
    {
        private static Anagrafica Anagrafica(string ragSoc, bool cliente = true, bool attivo = true)
        {
            using (var model = new AnagraficaModel())
                return model.InsertAnagrafica(new Anagrafica { RagioneSociale = ragSoc, IsCliente = cliente, IsFornitore = !cliente, IsAttivo = attivo });
        }

        private static Veicolo Veicolo(string targa)
        {
            var v = new Veicolo { Targa = targa };
            using (var model = new VeicoloModel()) Assert.True(model.InsertRecord(v) > 0);
            return v;
        }

        private static VeicoloCliente Associa(Veicolo v, Anagrafica a)
        {
            var vc = new VeicoloCliente { Veicolo = v, Cliente = a, DataAssociazione = DateTime.Today };
            using (var model = new VeicoloModel()) Assert.True(model.InsertVeicoloCliente(vc) > 0);
            return vc;
        }

        [Fact]
        public void UCAnagrafica_CreaModificaEliminaConGliIndirizziDiFatturazione()
        {
            Anagrafica a = Anagrafica("Carrozzeria Ardesia"), b = Anagrafica("Ricambi Ardesia", false);
            using (var model = new AnagraficaModel())
            {
                Func<int, Anagrafica> leggi = id => Wait.For<Anagrafica>(done =>
                {
                    AnagraficaModel.AnagraficaEventHandler h = null;
                    model.OnGetAnagraficaCompleted += h = (s, e) => { model.OnGetAnagraficaCompleted -= h; done(e.Data); };
                    model.GetAnagraficaAsync(id);
                });
                a.Email = "ardesia@example.com";
                Assert.True(model.UpdateAnagrafica(a) >= 0);
                Assert.Equal("ardesia@example.com", leggi(a.Id).Email);

                AnagraficaFattura sede = model.InsertAnagraficaFattura(new AnagraficaFattura { RagioneSociale = "Sede" }, a.Id);
                model.InsertAnagraficaFattura(new AnagraficaFattura { RagioneSociale = "Filiale" }, a.Id);
                model.InsertAnagraficaFattura(new AnagraficaFattura { RagioneSociale = "Altra" }, b.Id);
                sede.PartitaIva = "01234567897";
                Assert.True(model.UpdateAnagraficaFattura(sede) >= 0);
                var indirizzi = Wait.For<List<AnagraficaFattura>>(done =>
                {
                    model.OnGetElencoAnagraficheFattureCompleted += (s, e) => done(e.Elenco);
                    model.GetAnagraficheFatturaAsync(a.Id);
                });
                Assert.Equal(new[] { "Filiale", "Sede" }, indirizzi.Select(f => f.RagioneSociale));
                Assert.Equal("01234567897", indirizzi[1].PartitaIva);

                Assert.Equal(1, model.DeleteAnagrafica(b.Id));
                Assert.Null(leggi(b.Id));
            }
        }

        [Fact]
        public void UCAnagrafiche_CercaClientiFornitoriEVeicoli_ControlloDoppioniSulleAttive()
        {
            Anagrafica attivo = Anagrafica("Autofficina Berillo"), cessato = Anagrafica("Taxi Berillo", true, false), fornitore = Anagrafica("Gomme Berillo", false);
            VeicoloCliente vc = Associa(Veicolo("BR111XX"), attivo);
            using (var model = new AnagraficaModel())
            using (var veicoli = new VeicoloClienteModel())
            {
                var clienti = Wait.For<List<Anagrafica>>(done => { model.OnGetElencoClientiCompleted += (s, e) => done(e.Elenco); model.GetAnagraficheClientiAsync(); });
                var fornitori = Wait.For<List<Anagrafica>>(done => { model.OnGetElencoFornitoriCompleted += (s, e) => done(e.Elenco); model.GetAnagraficheFornitoriAsync(); });
                var filtrati = Wait.For<List<Anagrafica>>(done => { model.OnGetAnagraficheByFiltersCompleted += (s, e) => done(e.Elenco); model.GetAnagraficheByFiltersAsync("berillo", 1, 1, 0); });
                var conVeicolo = Wait.For<List<VeicoloCliente>>(done => { veicoli.OnGetVeicoliClientiCompleted += (s, e) => done(e.List); veicoli.GetVeicoliClientiLiteAsync(); });

                Assert.Equal(new[] { attivo.Id, cessato.Id }, clienti.Where(a => a.RagioneSociale.Contains("Berillo")).Select(a => a.Id));
                Assert.Equal(new[] { fornitore.Id }, fornitori.Where(a => a.RagioneSociale.Contains("Berillo")).Select(a => a.Id));
                Assert.Equal(new[] { attivo.Id }, filtrati.Select(a => a.Id));
                Assert.Equal("Autofficina Berillo", conVeicolo.Single(v => v.Id == vc.Id).RagioneSociale);
                var attive = model.GetListAnagAttive(AnagraficaModel.ANAGRAFICHE_ALL).Select(a => a.Id).ToList();
                Assert.True(attive.Contains(fornitore.Id) && !attive.Contains(cessato.Id));
            }
        }

        [Fact]
        public void UCVeicoli_SchedaTargaEsattaEAssociazioniAiClienti()
        {
            Anagrafica rossi = Anagrafica("Rossi Corindone"), bianchi = Anagrafica("Bianchi Corindone");
            Veicolo v = Veicolo("CO222YY"), altro = Veicolo("CO222YYX");
            using (var model = new VeicoloModel())
            using (var cessioni = new VeicoloClienteModel())
            {
                Assert.Equal(new[] { v.Id, 0 }, new[] { model.CheckTarga("CO222YY"), model.CheckTarga("CO222") });
                Assert.True(Wait.For<bool>(done => { model.OnGetVeicoloNotFound += (s, e) => done(true); model.GetVeicoloByTargaAsync("CO222"); }));
                altro.NumeroTelaio = "ZFA000111";
                Assert.Equal(altro.Id, model.UpdateRecord(altro));
                Assert.Equal("ZFA000111", Wait.For<Veicolo>(done => { model.OnGetVeicoloCompleted += (s, e) => done(e.Vc); model.GetVeicolo(altro.Id); }).NumeroTelaio);

                VeicoloCliente prima = Associa(v, rossi), dopo = Associa(v, bianchi);
                Func<List<VeicoloCliente>> associazioni = () => Wait.For<List<VeicoloCliente>>(done =>
                {
                    VeicoloModel.VeicoliClienteEventHandler h = null;
                    model.OnGetVeicoliClienteCompleted += h = (s, e) => { model.OnGetVeicoliClienteCompleted -= h; done(e.List); };
                    model.GetVeicoliClienteFromVeicolo(v.Id);
                });
                Assert.True(cessioni.UpdateVeicoloClienteCessione(prima.Id, DateTime.Today, true));
                var lette = associazioni();
                Assert.Equal(new[] { "Bianchi Corindone", "Rossi Corindone" }, lette.Select(a => a.RagioneSociale));
                Assert.Equal(DateTime.Today, lette.Single(a => a.Id == prima.Id).DataDismissione);
                Assert.True(cessioni.UpdateVeicoloClienteCessione(prima.Id, DateTime.Today, false));
                Assert.Null(associazioni().Single(a => a.Id == prima.Id).DataDismissione);

                Assert.Equal(new[] { 1, 1 }, new[] { model.DeleteVeicoloCliente(dopo.Id), model.DeleteRecord(altro.Id) });
                Assert.Equal(new[] { prima.Id }, associazioni().Select(a => a.Id));
            }
        }

        [Fact]
        public void UCVeicoliElenco_ElencoEFiltroPerClienteETarga()
        {
            Anagrafica verdi = Anagrafica("Verdi Diaspro");
            Associa(Veicolo("DI999ZZ"), verdi);
            Associa(Veicolo("DI444ZZ"), verdi);
            Associa(Veicolo("DI555ZZ"), Anagrafica("Neri Diaspro"));
            using (var model = new VeicoloModel())
            using (var filtrati = new VeicoloClienteModel())
            {
                var elenco = Wait.For<List<Veicolo>>(done => { model.OnGetVeicoliElencoCompleted += (s, e) => done(e.List); model.GetVeicoliElencoAsync(); });
                Assert.Equal(new[] { "DI444ZZ", "DI555ZZ", "DI999ZZ" }, elenco.Select(v => v.Targa).Where(t => t.StartsWith("DI")));
                Func<string, string, IEnumerable<string>> cerca = (ragSoc, targa) => Wait.For<List<VeicoloCliente>>(done =>
                {
                    VeicoloClienteModel.VeicoliClientiEventHandler h = null;
                    filtrati.OnGetVeicoliClientiCompleted += h = (s, e) => { filtrati.OnGetVeicoliClientiCompleted -= h; done(e.List); };
                    filtrati.GetVeicoliClienteByFilterAsync(ragSoc, targa, VeicoloClienteSearch.GetByRagSoc);
                }).Select(vc => vc.Targa);
                Assert.Equal(new[] { "DI444ZZ", "DI999ZZ" }, cerca("verdi diaspro", null));
                Assert.Equal(new[] { "DI999ZZ" }, cerca("verdi", "DI999"));
            }
        }

        [Fact]
        public void UCCodificaVeicoli_MarcheModelliEVersioniDelCatalogo()
        {
            foreach (object o in new object[] { new Marca { Id = 901, Descrizione = "Granato" }, new Marca { Id = 902, Descrizione = "Opale" },
                new Modello { IdModello = 9011, IdMarca = 901 }, new Modello { IdModello = 9021, IdMarca = 902 },
                new Versione { IdVersione = 90111, IdMarca = 901, IdModello = 9011, DescrizioneVersione = "1.4 GPL" },
                new Versione { IdVersione = 90211, IdMarca = 902, IdModello = 9021, DescrizioneVersione = "2.0 TD" } })
                StandIn.Data.Insert(o);
            using (var model = new ParcoAutoModel())
            {
                Assert.Contains(Wait.For<List<Marca>>(done => { model.OnGetMarcheCompleted += (s, e) => done(e.List); model.GetMarche(); }), m => m.Descrizione == "Opale");
                Assert.Equal(new[] { 9011 }, Wait.For<List<Modello>>(done => { model.OnGetModelliCompleted += (s, e) => done(e.List); model.GetModelli(901); }).Select(m => m.IdModello));
                Assert.Equal(new[] { "2.0 TD" }, Wait.For<List<Versione>>(done => { model.OnGetVersioniCompleted += (s, e) => done(e.List); model.GetVersioni(902, 9021); })
                    .Select(v => v.DescrizioneVersione));
            }
        }

        [Fact]
        public void UCStatisticheVeicoli_RigheDeiDocumentiDelVeicoloPerTipo()
        {
            VeicoloCliente vc = Associa(Veicolo("EU777AA"), Anagrafica("Gialli Eufrasio")), altro = Associa(Veicolo("EU888AA"), Anagrafica("Blu Eufrasio"));
            Func<string[], List<DettaglioDocumento>> righe = d => d.Select(r => new DettaglioDocumento { Descrizione = r }).ToList();
            var prev = new Preventivo { Veicolo = vc, Dettagli = righe(new[] { "Tagliando" }) };
            var fattura = new DocumentoEmesso { Veicolo = vc, Stato = 2, Dettagli = righe(new[] { "Olio", "Filtro" }) };
            foreach (var doc in new AbstractDocumento[] { prev, new DocumentoEmesso { Veicolo = vc, Dettagli = righe(new[] { "Freni" }) }, fattura,
                new Preventivo { Veicolo = altro, Dettagli = righe(new[] { "Gomme" }) } })
                StandIn.Data.Insert(doc);
            using (var veicoli = new VeicoloClienteModel())
            using (var documenti = new DocumentiModel())
            {
                Assert.Contains(Wait.For<List<VeicoloCliente>>(done => { veicoli.OnGetVeicoliClientiCompleted += (s, e) => done(e.List); veicoli.GetPartialVeicoliClientiAsync(); }), v => v.Id == vc.Id);
                Func<bool, bool, bool, List<AbstractDettaglioDocumento>> cerca = (p, f, d) => Wait.For<List<AbstractDettaglioDocumento>>(done =>
                {
                    DocumentiModel.AbstractDettaglioDocumentoEventHandler h = null;
                    documenti.OnGetAbstractDettaglioDocumentoCompleted += h = (s, e) => { documenti.OnGetAbstractDettaglioDocumentoCompleted -= h; done(e.List); };
                    documenti.GetAbstractDettaglioDocumentoAsync(vc.Id, p, f, d);
                });
                Assert.Equal(new[] { prev.IdTestata }, cerca(true, false, false).Select(r => r.Id));
                Assert.Equal(new[] { "F0 Freni", "D2 Olio", "D2 Filtro" }, cerca(false, true, true).Cast<DettaglioDocumento>()
                    .Select(r => r.TipoAbstractDocumento + r.StatoDocumento + " " + r.Descrizione));
                Assert.Equal(fattura.IdTestata, cerca(false, false, true)[1].Id);
            }
        }
    }
}
