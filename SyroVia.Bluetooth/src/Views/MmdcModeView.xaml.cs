using System;
using System.Collections.Generic;
using Xamarin.Forms.Xaml;
using SyroVia.ViewModels;
using SyroVia.Bluetooth.ViewModels;

namespace SyroVia.Bluetooth.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MmdcModeView : SyroVia.Views.DialogViewBase, IDisposable
    {

        public MmdcModeView()
        {
            InitializeComponent();
            // Each view instance gets its own view model, which this view then owns and releases
            // on Dispose.
            ViewModel = new MmdcModeViewModel();
        }

        public override System.Threading.Tasks.Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            return base.SetArgumentsAsync(arguments);
        }

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        private void Dispose(bool disposing)
        {
            if (!disposedValue)
            {


                // The view model is disposed only if it implements IDisposable; the disposing flag
                // is not checked, so this also runs when called with false.
                if (ViewModel is IDisposable disposable)
                    disposable.Dispose();

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // No finalizer is declared here, so this only matters if a base class defines one.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
