/*
 * Asks the GoManagement service for a licence state, either by c and p or for a demo by piva, and
 * closes the channel unless it is already Closed. The service's integer reply becomes a
 * LicenceState by parsing its decimal text.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activities;

using ProxyClient;


namespace LicenceBL
{
    public class Utils
    {
        public static LicenceState GetStatoLicenza(string c, string p)
        {
            IGoManagementChannel proxy = DynamicProxyFactory.GoManagementProxy;

            int response = proxy.GetStatoLicenza(c, p);

            if (proxy.State != CommunicationState.Closed)
                proxy.Close();

            LicenceState o = LicenceState.None;

            // If parsing fails, o is None; a number with no named member, such as 9, still parses,
            // giving an unnamed LicenceState value.
            Enum.TryParse(response + "", out o);

            return o;
        }

        public static LicenceState IsAvailableDemoLicence(string piva)
        {
            IGoManagementChannel proxy = DynamicProxyFactory.GoManagementProxy;
            int response = proxy.GetStatoLicenzaDemo(piva);

            if (proxy.State != CommunicationState.Closed)
                proxy.Close();

            LicenceState o = LicenceState.None;

            Enum.TryParse(response + "", out o);

            return o;
        }

    }
}
