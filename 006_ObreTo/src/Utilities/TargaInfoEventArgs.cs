/*
 * Carries one CEInfoTarga to handlers through Info, which only the constructor sets.
 */
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    public class TargainfoEventArgs
    {
        private CEInfoTarga info;
        public TargainfoEventArgs(CEInfoTarga info)
        {
            Info = info;
        }

        public CEInfoTarga Info
        {
            get { return info; }
            private set { info = value; }
        }

    }
}
