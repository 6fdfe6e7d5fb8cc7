/*
 * A selectable item with an int GenericArticleNumber and a Name, both data members, plus an
 * IsSelected flag that has no [DataMember], so the selection does not travel through data-contract
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class OperazioneTagliando : BaseObject
    {
        private int genericArticleNumber;
        private string name;
        private bool isSelected;

        public OperazioneTagliando() { }

        [DataMember()]
        public int GenericArticleNumber { get { return this.genericArticleNumber; } set { this.genericArticleNumber = value; OnPropertyChanged("GenericArticleNumber"); } }
        [DataMember()]
        public string Name { get { return this.name; } set { this.name = value; OnPropertyChanged("Name"); } }
        public bool IsSelected { get { return this.isSelected; } set { this.isSelected = value; OnPropertyChanged("IsSelected"); } }
    }
}
