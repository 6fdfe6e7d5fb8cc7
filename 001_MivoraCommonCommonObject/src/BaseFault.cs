/*
 * Describes a fault by a FaultEnum type and a description key, serializable as a data contract.
 * Unlike the neighbouring objects, its setters do not call OnPropertyChanged.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class BaseFault : BaseObject
    {
        #region "Properties"
        private FaultEnum faultType;
        [DataMember()]
        public FaultEnum FaultType { get { return this.faultType; } set { this.faultType = value; } }

        private string faultDescriptionKey;
        [DataMember()]
        public string FaultDescriptionKey { get { return this.faultDescriptionKey; } set { this.faultDescriptionKey = value; } }
        #endregion
    }
}
