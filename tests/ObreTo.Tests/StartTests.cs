using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Server;
using Xunit;

namespace ObreTo.Tests
{
    /// <summary>The start: the update check and the log-in of the user of a new server (the licence state: ServerTests)</summary>
    [Collection("Server")]
    public class StartTests
    {
        /// <summary>The start's log-in (SplashWindowViewModel -> AuthenticationModel.GetUserAsync)</summary>
        internal static GoUser LogIn(string username, string password)
        {
            using (var model = new AuthenticationModel())
                return Wait.For<GoUser>(done =>
                {
                    // Subscribe before starting the call, so a completion raised straight away
                    // still reaches done; a wrong password or an unknown user hands it null.
                    model.OnGetUserCompleted += (s, e) => done(e.Data);
                    model.GetUserAsync(username, password);
                });
        }

        [Fact]
        public void LogIn_TheUserOfANewServerWithTheRightPasswordOnly()
        {
            // the user of a new database (README): its role has no authorization rows, so every menu opens (CanMenuOpen)
            GoUser admin = LogIn("admin", "admin");
            Assert.Empty(admin.Authorizations);
            // A wrong password and an unknown name both end in null, not in an exception.
            Assert.Null(LogIn("admin", "altra"));
            Assert.Null(LogIn("nessuno", "admin"));
        }

        [Fact]
        public void StartUpdate_WithoutTheLocalXmlRaisesUpdateDone()
        {
            // no local XML in the client's or the XML folder: AutoUpdater.init throws, the start must go on to the log-in
            using (var starter = new StarterServiceModel())
                Wait.For<bool>(done =>
                {
                    // Only the raising of the event is checked, not whether an update ran.
                    starter.StartedUpdateEvent += (s, e) => done(true);
                    starter.StartUpdate();
                });
        }
    }
}
