/*
 * Dialog view that builds its own view model, opens the date or time picker when the matching
 * field is tapped, and disposes that view model on the first call to Dispose.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SyroVia.Bluetooth.ViewModels;
using SyroVia.Views;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.Pickers;

namespace SyroVia.Bluetooth.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MmdcClockView : DialogViewBase, IDisposable
    {
        /// <summary>
        /// Set after the first disposal, so any later call to Dispose does nothing.
        /// </summary>
        private bool disposed = false;

        public MmdcClockView()
        {
            InitializeComponent();
            // The view creates this view model itself, so it owns it and releases it in Dispose.
            ViewModel = new MmdcClockViewModel();
        }

        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            return base.SetArgumentsAsync(arguments);
        }

        private void DateField_Tapped(object sender, EventArgs e)
        {
            DatePicker.IsOpen = true;
        }

        private void TimeField_Tapped(object sender, EventArgs e)
        {
            TimePicker.IsOpen = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Only a view model that implements IDisposable is disposed; otherwise the flag is
                // still set.
                if (ViewModel is IDisposable viewModel)
                    viewModel.Dispose();

                disposed = true;
            }
        }
    }
}
