/*
 * Base for serializable data objects. It raises property-change notifications through a lock-free
 * event and offers three ways to copy: a binary serialization round trip, a memberwise copy, and
 * the Copy helper from the Helpers namespace. It also resets null or non-positive simple
 * properties to defaults by reflection. Subclasses call OnPropertyChanged from their setters, so a
 * reset that goes through those setters also notifies subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using Mivora.Common.CommonObject.Helpers;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [Serializable]
    [DataContract]
    public class BaseObject : INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// Excluded from binary serialization, so subscribers are not written out and a Clone
        /// result starts with no subscribers.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler m_propertyChangedEvent;

        /// <summary>
        /// Notifica la modifica delle proprietà ad ogni classe interessata
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Compare-and-swap loop: builds the combined delegate from the value just read and
            // stores it only if the field still holds that value, otherwise retries with the newer
            // one, so concurrent subscriptions are not lost without a lock.
            add
            {
                PropertyChangedEventHandler handler = this.m_propertyChangedEvent;
                PropertyChangedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.m_propertyChangedEvent, handler3, handler2);
                }
                while (handler != handler2);
            }
            // Same retry loop as add, removing the handler instead; removing a handler that was
            // never added leaves the list unchanged.
            remove
            {
                PropertyChangedEventHandler handler = this.m_propertyChangedEvent;
                PropertyChangedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.m_propertyChangedEvent, handler3, handler2);
                }
                while (handler != handler2);
            }
        }
        public void OnPropertyChanged(string propertyName)
        {
            if (m_propertyChangedEvent != null)
                m_propertyChangedEvent(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Esegue una copia sia della classe che delle sottoclassi
        /// </summary>
        /// <returns>La classe copiata</returns>
        public object Clone()
        {
            // Deep copy by writing the whole object graph to memory and reading it back; every
            // object reachable from the fields must be marked serializable or Serialize throws.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Serialize(ms, this);
            ms.Position = 0;
            object obj = formatter.Deserialize(ms);
            ms.Close();

            return obj;
        }

        public object ShallowCopy()
        {
            // MemberwiseClone copies field values as they are, so reference fields, the event
            // delegate included, stay shared with the original.
            return this.MemberwiseClone();
        }

        public object DeepCopy()
        {
            return this.Copy<BaseObject>();
        }

        /// <summary>
        /// Verifica se uno dei campi selezionati è a nullo e gli associa un valore di default
        /// </summary>
        public void RefreshValues()
        {
            PropertyInfo[] propertiesInfo = this.GetType().GetProperties();
            // Only properties with both a public getter and a public setter are considered;
            // properties of any type other than string, int or short are left untouched.
            foreach (PropertyInfo pInfo in propertiesInfo.Where(p => p.CanWrite))
            {
                MethodInfo getter = pInfo.GetGetMethod(false);
                MethodInfo setter = pInfo.GetSetMethod(false);
                if (setter == null || getter == null)
                    continue;

                // Null strings become empty, and ints or shorts at or below zero become 0, so -5
                // turns into 0. Writing through the property runs its setter, which in subclasses
                // such as Veicolo raises PropertyChanged even when 0 overwrites 0.
                if (getter.ReturnType.Equals(typeof(string)) && pInfo.GetValue(this, null) == null)
                    pInfo.SetValue(this, String.Empty, null);
                else if (getter.ReturnType.Equals(typeof(int)) && ((int)pInfo.GetValue(this, null)) <= 0)
                    pInfo.SetValue(this, 0, null);
                else if (getter.ReturnType.Equals(typeof(short)) && (pInfo.GetValue(this, null) == null || ((short)pInfo.GetValue(this, null)) <= 0))
                    pInfo.SetValue(this, (short)0, null);
            }
        }
    }
}
