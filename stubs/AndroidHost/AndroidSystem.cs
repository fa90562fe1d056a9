// The Android system for the app: its data directory, the process's main thread, the application, the launcher activity and the services the app starts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using SyroVia.Droid;

namespace AndroidHost
{
    public sealed class AndroidSystem
    {
        readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
        int startId;
        bool closed;

        AndroidSystem()
        {
        }

        public MainLooper MainThread { get; } = new MainLooper();

        public MainApplication Application { get; private set; }

        public MainActivity Activity { get; private set; }

        /// <summary>The services running now; read them on the main thread.</summary>
        public IReadOnlyList<Service> Services => services.Values.ToList();

        /// <summary>
        /// Gives the device its data directory and launches the app as the launcher does: the
        /// application is created, then the main activity is created, started and resumed.
        /// </summary>
        public static AndroidSystem Start(string dataDirectory, Intent launchIntent = null)
        {
            dataDirectory = Path.GetFullPath(dataDirectory);
            Android.OS.Environment.DataDirectory = new Java.IO.File(dataDirectory);
            Xamarin.Essentials.Platform.DataDirectory = dataDirectory;

            // The app's files folder is its "Personal" (MyDocuments) folder, as Android's runtime sets it.
            string filesDirectory = Directory.CreateDirectory(Path.Combine(dataDirectory, "files")).FullName;
            System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", filesDirectory);

            var system = new AndroidSystem();
            system.MainThread.RunAsync(() => system.Launch(launchIntent ?? new Intent(Intent.ActionMain))).GetAwaiter().GetResult();
            return system;
        }

        /// <summary>The user leaves the app: the activity is paused, stopped and destroyed, and the main thread ends.</summary>
        public void Stop()
        {
            MainThread.Post(_ => Close(), null);
            MainThread.Ended.Wait(TimeSpan.FromSeconds(10));
            SystemServer.StartService = null;
            SystemServer.StopService = null;
            SystemServer.FinishActivity = null;
        }

        void Launch(Intent intent)
        {
            SystemServer.StartService = service => MainThread.Post(_ => StartService(service), null);
            SystemServer.StopService = service => MainThread.Post(_ => StopService(service), null);
            SystemServer.FinishActivity = activity => MainThread.Post(_ => Close(), null);

            Application = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            Application.OnCreate();

            Activity = new MainActivity { Intent = intent };
            Activity.PerformCreate(null);
            Activity.PerformStart();
            Activity.PerformResume();
        }

        /// <summary>The activity goes (once), and with it the app's main thread.</summary>
        void Close()
        {
            if (Activity != null && !MainThread.Ended.IsSet && !closed)
            {
                closed = true;
                Activity.PerformPause();
                Activity.PerformStop();
                Activity.PerformDestroy();
            }

            // The process ends, and its running services and its application with it.
            foreach (var service in Services)
            {
                StopService(service);
            }

            Application?.UnregisterActivityLifecycleCallbacks(Application);

            MainThread.Quit();
        }

        /// <summary>The first start creates the service; every start hands it the intent.</summary>
        void StartService(Intent intent)
        {
            if (!services.TryGetValue(intent.Component, out var service))
            {
                service = (Service)Activator.CreateInstance(intent.Component);
                services.Add(intent.Component, service);
                service.OnCreate();
            }

            service.OnStartCommand(intent, 0, ++startId);
        }

        void StopService(Service service)
        {
            if (services.Remove(service.GetType()))
            {
                service.OnDestroy();
            }
        }
    }
}
