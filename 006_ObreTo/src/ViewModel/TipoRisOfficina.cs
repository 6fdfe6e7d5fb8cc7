/*
 * Plain data holder pairing an integer id with a description string; the constructor sets both,
 * and the properties can read or replace them afterwards.
 */
namespace ObreTo.ViewModel
{
    public class TipoRisOfficina
    {
        private int _idTipoRis;
        private string _descRis;

        public int IdTipoRis
        {
            get { return _idTipoRis; }
            set { _idTipoRis = value; }
        }

        public string DescRis
        {
            get { return _descRis; }
            set { _descRis = value; }
        }

        public TipoRisOfficina(int pIdTipo,string pDesc)
        {
            IdTipoRis=pIdTipo;
            DescRis=pDesc;
        }
    }
}
