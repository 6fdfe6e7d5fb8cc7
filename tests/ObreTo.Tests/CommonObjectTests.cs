/*
 * Checks two pieces of logic in the common objects without any server: how a transport document
 * stores and returns its type, code and date, and how a vehicle computes its next revision from
 * registration and last revision.
 */
using System;
using Mivora.Common.CommonObject;
using Xunit;

namespace ObreTo.Tests
{
    public class CommonObjectTests
    {
        [Fact]
        public void DocumentoTrasporto_CodesAndDatesFollowTheDocumentType()
        {
            var ddt = new DocumentoTrasporto().SetCodiceDataForTipoDoc(TipoDocumentoTrasporto.BolleReso, "BR-7", new DateTime(2026, 3, 2));

            Assert.Equal((byte)TipoDocumentoTrasporto.BolleReso, ddt.TipoDDT);
            Assert.Equal("BolleReso", ddt.TipoDDTDesc);
            Assert.Equal("BR-7", ddt.GetCodiceFromTipoDoc(TipoDocumentoTrasporto.BolleReso));
            // The date set through the transport type is read back through TipoDocumentoEmesso.DT,
            // and a note with no date set returns today.
            Assert.Equal(new DateTime(2026, 3, 2), ddt.GetDataFromTipoDoc(TipoDocumentoEmesso.DT));
            Assert.Equal(DateTime.Today, new DocumentoTrasporto().GetDataFromTipoDoc(TipoDocumentoTrasporto.DDT));
        }

        [Fact]
        public void Veicolo_NextRevisionAfterFourYearsThenEveryTwo()
        {
            var nuovo = new Veicolo { AnnoImmatricolazione = 2020, MeseImmatricolazione = 5 };
            var revisionato = new Veicolo { AnnoImmatricolazione = 2010, MeseImmatricolazione = 5, AnnoRevisione = 2025, MeseRevisione = 9 };

            // First revision four years after registration (month 5, 2020 + 4); after a revision
            // every two years (2025 + 2), and one year once IsSpeciale is set (2025 + 1).
            Assert.Equal("05/2024", nuovo.NextRevisione);
            Assert.True(nuovo.RevisioneExpired);
            Assert.Equal("09/2027", revisionato.NextRevisione);
            Assert.False(revisionato.RevisioneExpired);
            revisionato.IsSpeciale = true;
            Assert.Equal("09/2026", revisionato.NextRevisione);
        }
    }
}
