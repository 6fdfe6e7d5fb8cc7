/*
 * Serializable data object that carries only a name; its setter calls OnPropertyChanged so bound
 * views see each change.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class FileDot : BaseObject
    {
        private string name;

        public FileDot() { }

        [DataMember()]
        public string Name { get { return this.name; } set { this.name = value; OnPropertyChanged("Name"); } }
    }
}
