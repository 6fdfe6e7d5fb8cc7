using System.Collections.Generic;
using System.Windows;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco dei punti del certificato di conformità
    /// </summary>
    public class CertificatoConformitaPointsEventArgs
    {
        private List<Point> listPoint;

        public CertificatoConformitaPointsEventArgs(List<Point> list)
        {
            ListPoint = list;
        }

        public List<Point> ListPoint
        {
            get { return listPoint; }
            private set { listPoint = value; }
        }
    }
}
