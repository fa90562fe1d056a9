using System;
using System.Threading.Tasks;
using Syncfusion.ListView.XForms;
using SyroVia.Bluetooth.ViewModels;
using SyroVia.Common;
using SyroVia.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.Bluetooth.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MmdcDevicesView : DialogViewBase, IDisposable
    {
        private bool _disposed = false;
        private ToolbarItem _syncToolbarItem;
#if PATIENT_APP // Another product's patient/NFC code (Patient, PatientManager, PatientSelectedMessage, NfcDevicesViewModel, UpdatePatientDetails exist nowhere): left out of the build
        private Patient _patient;
#endif

        public MmdcDevicesView()
        {

            InitializeComponent();

            ViewModel = new MmdcDevicesViewModel();

        }

        public override Task SetArgumentsAsync(System.Collections.Generic.IDictionary<string, object> arguments)
        {
            _syncToolbarItem = new ToolbarItem()
            {
                Command = new Command(StartScan)
            };
            ToolbarItems.Insert(0, _syncToolbarItem);

#if PATIENT_APP
            var message = PatientManager.Instance().GetActivePatient();
            // The active patient is applied before subscribing, so the first refresh does not wait
            // for a selection message; a later message for the same patient is ignored by
            // OnMessage.
            OnMessage(message);

            MessagingCenter.Subscribe<PatientSelectedMessage>(this, NfcDevicesViewModel.PatientMessage, OnPatientMessage);
#endif

            return base.SetArgumentsAsync(arguments);
        }

        private void StartScan()
        {
            
        }

#if PATIENT_APP
        private void OnPatientMessage(PatientSelectedMessage message)
        {
            OnMessage(message.GetPatient());
        }

        private void OnMessage(Patient p)
        {
            // Reads _patient after the 400 ms delay, so when patients change quickly each pending
            // refresh shows the latest patient; exceptions are swallowed because an async void
            // method would otherwise let them escape.
            async void OnDelay()
            { 
                await Task.Delay(400);
                try
                {
                    UpdatePatientDetails(_patient);
                }
                catch
                {
                    // ignore
                }
            }

            // Reference equality: re-selecting the same patient object schedules no refresh, but
            // an equal copy still does.
            if(p == _patient) return;

            _patient = p;
            ThreadHelper.RunOnMainThread(OnDelay);
        }
#endif

        public void Dispose()
        {
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Only the view model is released here; the toolbar item and the MessagingCenter
                // subscription stay as they are.
                if (ViewModel is IDisposable viewModel)
                {
                    viewModel.Dispose();
                }
                _disposed = true;
            }
        }
    }
}
