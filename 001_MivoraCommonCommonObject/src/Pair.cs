/*
 * A key-value pair of two strings, both [DataMember] properties whose setters raise
 * OnPropertyChanged; either may be null, because nothing here checks them.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Pair : BaseObject
    {
        #region "Properties"
        private string key;
        [DataMember()]
        public string Key { get { return this.key; } set { this.key = value; OnPropertyChanged("Key"); } }

        private string value;
        [DataMember()]
        public string Value { get { return this.value; } set { this.value = value; OnPropertyChanged("Value"); } }
        #endregion
    }
}
