/*
 * Record of one purchase price for an article, tied to a warehouse operation through that
 * operation's id, code and date. Its properties are plain get/set wrappers that raise no
 * PropertyChanged, and only the members marked DataMember go into the data contract.
 */
using Mivora.Common.CommonObject;
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [Serializable]
    [DataContract]
    public class StoricoPrezzoAcquistoArticolo : BaseObject
    {
        private int idArticolo;
        private int idOperazioneMagazzino;
        private decimal prezzoAcquisto;
        /// <summary>
        /// Stays null until it is set; BaseObject.RefreshValues turns a null code into an empty
        /// string.
        /// </summary>
        private string codiceOperazioneMagazzino;
        private DateTime dataOperazioneMagazzino;

        [DataMember]
        public int IdArticolo
        {
            get { return idArticolo; }
            set { idArticolo = value; }
        }

        [DataMember]
        public int IdOperazioneMagazzino
        {
            get { return idOperazioneMagazzino; }
            set { idOperazioneMagazzino = value; }
        }

        [DataMember]
        public decimal PrezzoAcquisto
        {
            get { return prezzoAcquisto; }
            set { prezzoAcquisto = value; }
        }

        [DataMember]
        public string CodiceOperazioneMagazzino
        {
            get { return codiceOperazioneMagazzino; }
            set { codiceOperazioneMagazzino = value; }
        }

        [DataMember]
        public DateTime DataOperazioneMagazzino
        {
            get { return dataOperazioneMagazzino; }
            set { dataOperazioneMagazzino = value; }
        }

    }
}
