using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using Mivora.Common.CommonObject;
using ObreTo.Server;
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
        public void UpdateService_ServesTheFilesOfItsFolderOnly()
        {
            File.WriteAllText(Path.Combine(server.UpdateFolder, "AutoUpdater.remote"), "<RemoteSettings/>");

            using (var starter = new ObreTo.Model.StarterServiceModel())
                Assert.True(starter.CheckUpdate());
            using (var reader = new StreamReader(DynamicProxyFactory.UpdateProxy.GetRemoteXmlFile("AutoUpdater.remote")))
                Assert.Equal("<RemoteSettings/>", reader.ReadToEnd());
            Assert.Throws<FaultException>(() => DynamicProxyFactory.UpdateProxy.GetFile("../server.log"));
        }
    
        [DataContract]
        public class Visita
        {
            [DataMember] public int Id { get; set; }
            [DataMember] public DateTime DataVisita { get; set; }
            [DataMember] public DateTime? DataScadenza { get; set; }
        }

        [Fact]
        public void Store_FiltersByTheDateRangesNamedByTheParameters()
        {
            var store = new Store();
            foreach (var day in new[] { new DateTime(2024, 1, 10, 15, 0, 0), new DateTime(2024, 1, 31, 18, 0, 0), new DateTime(2024, 2, 1) })
                store.Execute(Call("InsertVisita", typeof(int), "v", new Visita { DataVisita = day, DataScadenza = day.AddDays(30) }));

            Func<DateTime, DateTime, DateTime, DateTime, int[]> get = (dtInizio, dtFine, dtInizioScadenza, dtFineScadenza) =>
                ((Visita[])store.Execute(Call("GetVisite", typeof(Visita[]), "dtInizio", dtInizio, "dtFine", dtFine,
                    "dtInizioScadenza", dtInizioScadenza, "dtFineScadenza", dtFineScadenza))).Select(v => v.Id).ToArray();

            Assert.Equal(new[] { 1, 2 }, get(new DateTime(2024, 1, 10), new DateTime(2024, 1, 31), DateTime.MinValue, DateTime.MinValue));
            Assert.Equal(new[] { 2, 3 }, get(DateTime.MinValue, DateTime.MinValue, new DateTime(2024, 3, 1), DateTime.MinValue));
        }

        private static Call Call(string name, Type result, params object[] nameValues)
        {
            var call = new Call { Name = name, ResultType = result, ServiceTypes = new Type[0] };
            for (int i = 0; i < nameValues.Length; i += 2)
                call.Params.Add(new Param { Name = (string)nameValues[i], Type = nameValues[i + 1].GetType(), Value = nameValues[i + 1] });
            return call;
        }
    }
}
