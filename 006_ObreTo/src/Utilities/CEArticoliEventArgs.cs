/*
 * Holds a list of CEArticolo for handlers; only the constructor can set List, yet the list's
 * contents stay editable by anyone holding it.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    public class CEArticoliEventArgs
    {
        private List<CEArticolo> list;
        public CEArticoliEventArgs(List<CEArticolo> list)
        {
            List = list;
        }

        public List<CEArticolo> List
        {
            get { return list; }
            private set { list = value; }
        }

    }
}
