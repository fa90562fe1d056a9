/*
 * A dialog view that builds its compiled XAML layout, creates its own view model and, when
 * disposed, disposes that view model at most once if it implements IDisposable.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dalrinor.Protobuf;
using SyroVia.Bluetooth.ViewModels;
using SyroVia.Views;

namespace SyroVia.Bluetooth.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MmdcIoView : DialogViewBase, IDisposable
    {
        private bool disposed;

        public MmdcIoView()
        {
            InitializeComponent();
            // The view model is assigned after InitializeComponent, so the layout already exists
            // when it is attached.
            ViewModel = new MmdcIoViewModel();
        }

        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            // Arguments go to the base dialog unchanged.
            return base.SetArgumentsAsync(arguments);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Later Dispose calls do nothing once this flag is set.
            if (!disposed)
            {
                var disposable = ViewModel as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                disposed = true;
            }
        }
    }
}
