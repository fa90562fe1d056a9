/*
 * A dialog view that creates its own MmdcOptionsViewModel and, on disposal, disposes that view
 * model at most once if it implements IDisposable.
 */
using SyroVia.Bluetooth.ViewModels;
using SyroVia.ViewModels;
using SyroVia.Views;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.Bluetooth.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MmdcOptionsView : DialogViewBase, IDisposable
    {
        public MmdcOptionsView()
        {
            this.InitializeComponent();
            this.ViewModel = new MmdcOptionsViewModel();
        }

        /// <summary>
        /// Adds nothing to the base handling; the arguments pass through unchanged.
        /// </summary>
        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            return base.SetArgumentsAsync(arguments);
        }

        #region IDisposable Support
        private bool disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Checked at run time: if the current view model is not IDisposable, nothing is
                // released.
                if (this.ViewModel is IDisposable disposable)
                {
                    disposable.Dispose();
                }

                // Set even when nothing was disposed, so any later Dispose call returns without
                // work.
                disposed = true;
            }
        }
        #endregion
    }
}
