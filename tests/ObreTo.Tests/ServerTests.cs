using System.IO;
using Mivora.Common.CommonObject;
using ProxyClient;
using Xunit;

namespace ObreTo.Tests
{
    [Collection("Server")]
    public class ServerTests
    {
        private readonly ServerFixture server;

        public ServerTests(ServerFixture server) { this.server = server; }

        [Fact]
        public void Provincia_IsInsertedReadBackFilteredUpdatedAndDeleted()
        {
            var proxy = DynamicProxyFactory.GoManagementProxy;
            int idTo = proxy.InsertProvincia(new Provincia { Sigla = "TO", Descrizione = "Torino" });
            int idMi = proxy.InsertProvincia(new Provincia { Sigla = "MI", Descrizione = "Milano" });
            Assert.NotEqual(idTo, idMi);

            Provincia mi = Assert.Single(proxy.GetProvince("MI", null));
            Assert.Equal(idMi, mi.Id);
            Assert.Equal("Milano", mi.Descrizione);

            mi.Descrizione = "Milano citta";
            Assert.Equal(1, proxy.UpdateProvincia(mi));
            Assert.Equal(idMi, Assert.Single(proxy.GetProvince(null, "citta")).Id);

            Assert.Equal(1, proxy.DeleteProvincia(idMi));
            Assert.Empty(proxy.GetProvince("MI", null));
            Assert.Equal("Torino", Assert.Single(proxy.GetProvince("TO", null)).Descrizione);
        }

        [Fact]
        public void Licence_IsAlwaysRefused()
        {
            Assert.Equal(LicenceBL.LicenceState.NonAttiva, LicenceBL.Utils.GetStatoLicenza("OFF1", "01234567897"));
            Assert.Equal(LicenceBL.LicenceState.NonAttiva, LicenceBL.Utils.IsAvailableDemoLicence("01234567897"));
        }

        [Fact]
        public void CheckUpdate_FindsTheFilesOfTheUpdateFolder()
        {
            File.WriteAllText(Path.Combine(server.UpdateFolder, "AutoUpdater.remote"), "<RemoteSettings/>");

            using (var starter = new ObreTo.Model.StarterServiceModel())
                Assert.True(starter.CheckUpdate());
        }
    }
}
