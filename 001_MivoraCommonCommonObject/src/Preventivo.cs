/*
 * A quote built on AbstractDocumento that adds only a status description; the source constructor
 * hands the source to the base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Preventivo : AbstractDocumento
    {
        #region "Properties"
        private string statoPrevDesc;
        /// <summary>
        /// Not a [DataMember] and raises no OnPropertyChanged, and the source constructor leaves it
        /// null.
        /// </summary>
        public string StatoPrevDesc { get { return this.statoPrevDesc; } set { this.statoPrevDesc = value; } }
        #endregion

        #region "constructor"
        public Preventivo() { }

        public Preventivo(AbstractDocumento source) : base(source) { }
        #endregion
    }
}
