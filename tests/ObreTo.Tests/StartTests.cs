using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Server;
using Xunit;

namespace ObreTo.Tests
{
    /// <summary>The start: the update check and the log-in of the user made in the users table (the licence state: ServerTests)</summary>
    [Collection("Server")]
    public class StartTests
    {
        /// <summary>The start's log-in (SplashWindowViewModel -> AuthenticationModel.GetUserAsync)</summary>
        internal static GoUser LogIn(string username, string password)
        {
            using (var model = new AuthenticationModel())
                return Wait.For<GoUser>(done =>
                {
                    model.OnGetUserCompleted += (s, e) => done(e.Data);
                    model.GetUserAsync(username, password);
                });
        }

        [Fact]
        public void LogIn_GivesTheUserWithItsRoleForTheRightPasswordOnly()
        {
            StandIn.Data.Insert(new Autorizazzione { IdRuolo = 7, Modulo = "mnuBanche", Lettura = false });
            StandIn.Data.Insert(new Autorizazzione { IdRuolo = 8, Modulo = "mnuIva", Lettura = true });
            using (var utenti = new UtentiModel())
            {
                Assert.True(utenti.AddNew(new Utente { UsrDesc = "mario", UsrPwd = "segreta", UteIdRuolo = 7 }) > 0);
                Assert.True(utenti.AddNew(new Utente { UsrDesc = "luigi", UsrPwd = "altra", UteIdRuolo = 8 }) > 0);
            }

            GoUser mario = LogIn("mario", "segreta");
            Assert.Equal(new[] { "mnuBanche|0|0|0|0" }, mario.Authorizations);
            Assert.Null(LogIn("mario", "altra"));
            Assert.Null(LogIn("nessuno", "segreta"));
        }

        [Fact]
        public void StartUpdate_WithoutTheLocalXmlRaisesUpdateDone()
        {
            // no local XML in the client's or the XML folder: AutoUpdater.init throws, the start must go on to the log-in
            using (var starter = new StarterServiceModel())
                Assert.True(Wait.For<bool>(done =>
                {
                    starter.StartedUpdateEvent += (s, e) => done(true);
                    starter.StartUpdate();
                }));
        }
    }
}
