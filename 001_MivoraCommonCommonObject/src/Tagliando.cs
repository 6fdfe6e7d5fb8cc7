/*
 * Describes a maintenance item with id and name as a data-contract object that reports changes
 * through OnPropertyChanged.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Tagliando : BaseObject
    {
        private int id;
        private string name;
        /// <summary>
        /// Child items of the same type, so items form a tree of any depth; the array may be null
        /// or empty.
        /// </summary>
        private Tagliando[] subTagliandi;

        public Tagliando() { }

        [DataMember()]
        public int Id { get { return this.id; } set { this.id = value; OnPropertyChanged("Id"); } }
        [DataMember()]
        public string Name { get { return this.name; } set { this.name = value; OnPropertyChanged("Name"); } }
        [DataMember()]
        public Tagliando[] SubTagliandi { get { return this.subTagliandi; } set { this.subTagliandi = value; OnPropertyChanged("SubTagliandi"); } }
    }
}
