/*
 * Base class that raises PropertyChanged when a setter stores a new value, using the caller's
 * member name as the property name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace SyroVia.Common
{
    public class NotifyObject : INotifyPropertyChanged
    {
        protected bool SetProperty<T>(ref T backingStore,
                                               T value,
                                               [CallerMemberName]
string propertyName = "",
                                               System.Action onChanged = null)
        {
            // Returns false without storing or notifying when the values are equal under the
            // type's default comparer.
            if(EqualityComparer<T>.Default.Equals(backingStore,value))
                return false;

            backingStore = value;

            // onChanged runs after the store and before the event, so it already sees the new
            // value.
            if(onChanged != null)
                onChanged();

            OnPropertyChanged(propertyName);
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName]string propertyName = "")
        {
            // Copied to a local so that a handler removed on another thread between the check and
            // the call cannot leave it null.
            var changed = PropertyChanged;
            if(changed == null)
                return;

            changed(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
