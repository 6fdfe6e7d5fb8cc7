/*
 * Checks that LicenceBL reports NonAttiva both for a workshop's licence state and for whether a
 * demo licence is available.
 */
using Xunit;

namespace ObreTo.Tests
{
    [Collection("Server")]
    public class ServerTests
    {
        [Fact]
        public void Licence_IsAlwaysRefused()
        {
            Assert.Equal(LicenceBL.LicenceState.NonAttiva, LicenceBL.Utils.GetStatoLicenza("OFF1", "01234567897"));
            Assert.Equal(LicenceBL.LicenceState.NonAttiva, LicenceBL.Utils.IsAvailableDemoLicence("01234567897"));
        }
    }
}
