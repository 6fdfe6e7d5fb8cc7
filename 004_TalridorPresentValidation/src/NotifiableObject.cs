/*
 * Raises PropertyChanged with the member name read from a lambda such as () => Name, instead of a
 * hand-typed string.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Talridor.Present.Core
{
    public class NotifiableObject : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            // The local copy keeps a concurrent unsubscribe from nulling the event between the
            // check and the call.
            var handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
            }
        }
    }
}
