/*
 * Holds one configuration entry (ID, name, value and type) for data binding and raises
 * PropertyChanged on every set. It also supports edit transactions: BeginEdit snapshots the
 * writable properties by reflection, CancelEdit writes the snapshot back through the setters, and
 * EndEdit discards it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace SyroVia.Bluetooth.ViewModels
{
	public class ConfigurationValue : INotifyPropertyChanged, IEditableObject
    {
        int id;
        string name, value;
        ParameterType type;

        public ConfigurationValue() { }

        public ConfigurationValue(int id, string name, string value, ParameterType type)
        {
            ID = id;
            Name = name;
            Value = value;
            Type = type;
        }

        public int ID
        {
            get => id;
            set { id = value; RaisePropertyChanged(Constants.Prop_ID); }
        }

        public string Name
        {
            get => name;
            set { name = value; RaisePropertyChanged(Constants.Prop_Name); }
        }

        public string Value
        {
            get => value;
            set { this.value = value; RaisePropertyChanged(Constants.Prop_Value); }
        }

        public ParameterType Type
        {
            get => type;
            set { type = value; RaisePropertyChanged(Constants.Prop_Type); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #region IEditableObject Members

        /// <summary>
        /// Null outside an edit; maps each property name to the value captured by BeginEdit.
        /// </summary>
        Dictionary<string, object> backup;

        public void BeginEdit()
        {
            // A second BeginEdit replaces the earlier snapshot, so CancelEdit restores the most
            // recent one.
            backup = BackUp();
        }

        public void CancelEdit()
        {
            // Without a prior BeginEdit, or after EndEdit, cancelling changes nothing.
            if (backup == null) return;

            foreach (var kvp in backup)
            {
                var prop = this.GetType().GetTypeInfo().DeclaredProperties.FirstOrDefault(p => p.Name == kvp.Key);
                if (prop != default(PropertyInfo))
                {
                    // Restoring goes through the public setters, so each restored property raises
                    // PropertyChanged. The snapshot is kept, so another CancelEdit restores the
                    // same values again.
                    prop.SetValue(this, kvp.Value);
                }
            }
        }

        public void EndEdit()
        {
            if (backup != null)
            {
                backup.Clear();
                backup = null;
            }
        }

        protected Dictionary<string, object> BackUp()
        {
            var backup = new Dictionary<string, object>();
            // DeclaredProperties covers only properties declared on the runtime type itself, not
            // inherited ones; here those are ID, Name, Value and Type, all writable.
            foreach (PropertyInfo prop in this.GetType().GetTypeInfo().DeclaredProperties)
            {
                if (prop.CanWrite)
                {
                    backup.Add(prop.Name, prop.GetValue(this));
                }
            }

            return backup;
        }

        #endregion
    }
}
