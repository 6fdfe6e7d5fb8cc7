/*
 * Wraps one GoUser as event data. The constructor sets it, and the private setter keeps it fixed
 * afterwards.
 */
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene un GoUser
    /// </summary>
    public class GoUserEventArgs
    {
        private GoUser data;

        public GoUserEventArgs(GoUser u)
        {
            Data = u;
        }

        public GoUser Data
        {
            get { return data; }
            private set { data = value; }
        }
    }
}
