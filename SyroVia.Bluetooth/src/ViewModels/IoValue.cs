/*
 * Bindable pair of a numeric ID and a boolean value that raises PropertyChanged with the
 * property's constant name on every set, even when the value is unchanged.
 */
using System.ComponentModel;

namespace SyroVia.Bluetooth.ViewModels
{
	public class IoValue : INotifyPropertyChanged
    {
        int id;
        bool value;

        public IoValue() { }

        public IoValue(int id, bool value)
        {
            ID = id;
            Value = value;
        }

        public int ID
        {
            get => id;
            set { id = value; RaisePropertyChanged(Constants.Prop_ID); }
        }

        public bool Value
        {
            get => value;
            set { this.value = value; RaisePropertyChanged(Constants.Prop_Value); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handlers are invoked with this object as sender; with no subscribers nothing happens.
        /// </summary>
        void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
