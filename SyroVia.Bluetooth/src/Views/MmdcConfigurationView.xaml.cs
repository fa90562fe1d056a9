using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.Bluetooth.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MmdcConfigurationView : SyroVia.Views.DialogViewBase, IDisposable
    {
        public MmdcConfigurationView()
        {
            InitializeComponent();

            // The view model is created with the view, so each dialog instance owns its own one.
            this.ViewModel = new ViewModels.MmdcConfigurationViewModel();
        }

        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            return base.SetArgumentsAsync(arguments);
        }

        #region IDisposable Support
        /// <summary>
        /// Not reset anywhere, so once the view is disposed it stays disposed.
        /// </summary>
        private bool disposedValue = false; // To detect redundant calls

        private void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                // Only a view model that implements IDisposable is released; any other view model
                // is left as is, but the view still counts as disposed.
                if (this.ViewModel is IDisposable disposable)
                {
                    disposable.Dispose();
                }

                // Set after the release so a second Dispose call skips it and the view model is
                // disposed at most once.
                this.disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
