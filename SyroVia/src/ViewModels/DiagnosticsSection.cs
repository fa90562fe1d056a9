namespace SyroVia.ViewModels
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Represents a diagnostics section.
    /// </summary>
    internal class DiagnosticsSection : List<DiagnosticsItem>, INotifyPropertyChanged
    {
        /// <summary>
        /// The header.
        /// </summary>
        private string header;

        /// <summary>
        /// Initialises a new instance of the <see cref="DiagnosticsSection" /> class.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="items">The collection of diagnostic items.</param>
        public DiagnosticsSection(string header, IEnumerable<DiagnosticsItem> items)
        {
            // Header is set before the items are added; the base List raises no change
            // notifications for the items themselves.
            this.Header = header;
            this.AddRange(items);
        }

        /// <summary>
        /// Gets or sets the group header.
        /// </summary>
        public string Header
        {
            get => this.header;
            set => this.SetProperty(ref this.header, value);
        }

        /// <summary>
        /// SetProperty helper method.
        /// </summary>
        /// <typeparam name="T">The property type.</typeparam>
        /// <param name="backingField">The backing field.</param>
        /// <param name="value">The new (current) value.</param>
        /// <param name="propertyName">The property name.</param>
        /// <param name="onChanged">The on changed action.</param>
        /// <returns>True when the value was changed; otherwise false.</returns>
        protected bool SetProperty<T>(
            ref T backingField,
            T value,
            [CallerMemberName] string propertyName = "",
            System.Action onChanged = null)
        {
            // Equal values return false without raising PropertyChanged, so rebinding the same
            // value causes no UI refresh.
            if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(backingField, value))
            {
                return false;
            }

            backingField = value;
            // The callback runs after the field is updated but before listeners are notified.
            onChanged?.Invoke();
            this.OnPropertyChanged(propertyName);

            return true;
        }

        /// <summary>
        /// The property changed event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a property changes.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
