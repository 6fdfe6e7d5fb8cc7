/*
 * Extension method that deep-copies an object by writing it with DataContractSerializer to memory
 * and reading it back.
 */
using System.IO;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject.Helpers
{
    public static class CopyHelper
    {
        /// <summary>
        /// Copia profonda dell'oggetto attraverso il suo data contract
        /// </summary>
        public static T Copy<T>(this T source) where T : class
        {
            if (source == null) return null;

            // Uses the runtime type, so a subclass keeps its own members; members without
            // DataMember come back at their defaults, e.g. HeaderImage.IsChanged.
            DataContractSerializer serializer = new DataContractSerializer(source.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, source);
                ms.Position = 0;
                return (T)serializer.ReadObject(ms);
            }
        }
    }
}
