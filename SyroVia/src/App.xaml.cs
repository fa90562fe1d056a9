/*
 * Sets up the Xamarin.Forms application. The platform constructor registers services, logging,
 * fonts and shared resources, then sets the landing page as the navigation root. OnStart loads
 * settings, copies device screen metrics into AppSettings and starts the session. Sleep and resume
 * events, from both the Forms lifecycle and the static background and foreground hooks, are
 * forwarded to SessionStateManager. Only the Forms lifecycle ones can be vetoed by an optional
 * lifecycle overrider.
 */
using System;
using WELTEDEX.MobileToolkit.Fonts;
using Syncfusion.Licensing;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dalrinor.Protobuf;
using SyroVia.Common;
using SyroVia.Diagnostics;
using SyroVia.IO;
using SyroVia.Localisation;
using SyroVia.PlatformServices;
using SyroVia.Views;

namespace SyroVia
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// Optional; when null, both sleep and resume go ahead.
        /// </summary>
        private readonly IAppLifecycleOverrider appLifecycleOverrider;

        public App()
        {
            LogService.Debug("App.Constructor");
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the XAML is loaded before the resources
        /// below are set.
        /// </summary>
        public App(Action platformRegistrations, IAppLifecycleOverrider appLifecycleOverrider = null) : this()
        {
            LogService.Debug("App.Constructor: platform");
            this.appLifecycleOverrider = appLifecycleOverrider;
            // Records the managed id of the thread running this constructor for ThreadHelper.
            ThreadHelper.Initialize(System.Environment.CurrentManagedThreadId);
            // A default file system service, registered before the platform callback runs.
            DependencyService.Register<IFileSystemService, EmptyFileSystemService>();

            platformRegistrations?.Invoke();
            // Reads the ILogger through DependencyService, so it comes after the platform callback
            // that may register it.
            LogService.InitialisePlatformLogging(DependencyService.Get<ILogger>());
            LogService.Info("App.Constructor: Dalrinor.Android " + VersionInformation.ProductVersion);
            FontRegistry.RegisterFonts(new[] { FontAwesomeSolid.Font, FontAwesomeRegular.Font });
            // Shared resources that XAML can look up by key.
            Application.Current.Resources["GlyphFont"] = AppResources.SystemFont;
            Application.Current.Resources["PageBackgroundColor"] = Color.FromHex("#EBEBEB");
            Application.Current.Resources["StatusBarStyle"] = StatusBarStyle.LightContent;
            Application.Current.Resources["NavigationBarStyle"] = NavigationBarStyle.LightContent;

            // License registration and navigation setup share one try. A throw from the first also
            // skips setting the landing page as root and is only logged.
            try
            {
                SyncfusionLicenseProvider.RegisterLicense("SYNCFUSION_LICENSE_KEY");
                NavigationService.Current.Initialise(new NavigationPage(new LandingView()));
            }
            catch (System.Exception ex)
            {
                LogService.Error("Error Registering License Key for Syncfusion", ex);
            }
        }

        protected override async void OnStart()
        {
            // Settings must be loaded before the screen metrics and security mode below are
            // written or read.
            await AppSettings.InitialiseAsync();

            var deviceInformationProvider = DependencyService.Get<IDeviceInformationProvider>();
            // Device metrics are cast to int, while the scale factor is stored as given.
            AppSettings.ScreenHeight = (int)deviceInformationProvider.ScreenHeight;
            AppSettings.ScreenWidth = (int)deviceInformationProvider.ScreenWidth;
            AppSettings.ScreenScaleFactor = deviceInformationProvider.ScaleFactor;
            AppSettings.SoftButtonHeight = (int)deviceInformationProvider.SoftButtonHeight;
            AppSettings.StatusBarHeight = (int)deviceInformationProvider.StatusBarHeight;

            LogService.Debug("App.OnStart: Settings loaded.");

            if (AppSettings.SecurityMode != XSecurityMode.SecurityLow)
            {
                // PIN shouldn't be persisted outside this scope
                AppSettings.Pin = string.Empty;
            }

            // Notifications are initialised before the session starts.
            NotificationManager.Initialise();
            // Started last, once settings, device metrics and notifications are in place.
            await SessionStateManager.Current.StartSessionAsync(true);
        }

        protected override void OnSleep()
        {
            // Without an overrider, sleeping is allowed.
            var shouldSleep = appLifecycleOverrider?.CanSleep ?? true;
            LogService.Debug($"App.OnSleep() CanSleep: {shouldSleep}");
            if (!shouldSleep) return;
            SessionStateManager.Current.OnSleep();
        }

        protected override void OnResume()
        {
            // Without an overrider, resuming is allowed.
            var canResume = appLifecycleOverrider?.CanResume ?? true;
            LogService.Debug($"App.OnResume() CanResume: {canResume}");
            if (!canResume) return;
            SessionStateManager.Current.OnResume();
        }

        /// <summary>
        /// Unlike OnSleep, these static hooks skip the overrider and always forward to the session
        /// manager.
        /// </summary>
        public static void DidEnterBackground()
        {
            LogService.Debug("App.DidEnterBackground()");
            SessionStateManager.Current.OnSleep();
        }

        public static void DidEnterForeground()
        {
            LogService.Debug("App.DidEnterForeground()");
            SessionStateManager.Current.OnResume();
        }
    }
}
