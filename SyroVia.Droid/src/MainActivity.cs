/*
 * Acts as the Android entry point. It starts Forms and Essentials, then starts CommsService
 * whenever a CommsStartMessage arrives. It loads App with a callback that registers the Android
 * implementations of the shared service interfaces. Finally it hands any dynamic link in the
 * launching intent to DynamicLinkHandler. The subscription is made before LoadApplication because
 * MessagingCenter does not replay earlier messages, so a start message sent while App loads would
 * otherwise be lost.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Firebase.DynamicLinks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using SyroVia.Bluetooth;
using SyroVia.Comms;
using SyroVia.Diagnostics;
using SyroVia.Droid.Diagnostics;
using SyroVia.Droid.Imaging;
using SyroVia.Droid.IO;
using SyroVia.Droid.Localisation;
using SyroVia.Droid.PlatformServices;
using SyroVia.Imaging;
using SyroVia.IO;
using SyroVia.Localisation;
using SyroVia.Messages;
using SyroVia.PlatformServices;

namespace SyroVia.Droid
{
    [Activity(Label = "SyroVia", MainLauncher = true)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Forms.Init must run before any Forms type is used, including the MessagingCenter
            // subscription and App below.
            Forms.Init(this, savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            // Comms runs in the background service, started once the app has a server to talk to.
            MessagingCenter.Subscribe<CommsStartMessage>(this, "CommsStartMessage", message =>
            {
                var intent = new Intent(this, typeof(CommsService));
                // The message's NewDevice flag travels to CommsService as an intent extra.
                intent.PutExtra("NewDevice", message.NewDevice);
                // If the service is already running, StartService delivers this new intent to it
                // rather than creating a second instance.
                StartService(intent);
            });

            // RegisterPlatformServices is passed as a delegate and is not called here; App decides
            // when it runs.
            LoadApplication(new App(RegisterPlatformServices));

            // An activation link that opened the app reaches the session through the handler.
            FirebaseDynamicLinks.Instance.GetDynamicLink(Intent).AddOnCompleteListener(this, DynamicLinkHandler.Instance);
        }

        private void RegisterPlatformServices()
        {
            DependencyService.Register<ILogger, Logger>();
            DependencyService.Register<IFileSystemService, FileSystemService>();
            DependencyService.Register<IDeviceInformationProvider, DeviceInformationProvider>();
            DependencyService.Register<ILocalise, Localise>();
            DependencyService.Register<IPermissionService, AndroidPermissionService>();
            DependencyService.Register<IAppLauncher, AppLauncherService>();
            DependencyService.Register<IImageResizer, ImageResizer>();
            DependencyService.Register<IImageContentConverter, ImageContentConverter>();
            DependencyService.Register<IMediaConverter, MediaConverter>();

            DependencyService.Register<IDisplayService, DisplayService>();
            DependencyService.Register<IFullScreenService, FullScreenService>();
            DependencyService.Register<IOutgoingDirectoryHelper, OutgoingDirectoryHelper>();
            DependencyService.Register<IDialogService, ApplicationDialogService>();

            new BluetoothModule().Initialise();
        }
    }
}
