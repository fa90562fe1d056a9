// Stand-in for the Android.Content types of Mono.Android: one plain device with no other apps installed.
using System;
using System.Collections.Generic;
using Android.Content.PM;
using Android.Content.Res;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string WindowService = "window";

        public virtual Resources Resources => Resources.System;

        public virtual PackageManager PackageManager { get; } = new PackageManager();

        public virtual ContentResolver ContentResolver { get; } = new ContentResolver();

        /// <summary>
        /// Each call builds a new manager, and only the input-method and window names are known;
        /// Android hands back its own running services, and for many more names.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case InputMethodService:
                    return new InputMethodManager();
                case WindowService:
                    return new WindowManager();
                default:
                    return null;
            }
        }

        /// <summary>The system starts the service the intent names; without one, nothing starts.</summary>
        public virtual void StartService(Intent service) => Android.App.SystemServer.StartService?.Invoke(service);

        /// <summary>No activity but the app's own runs here, so any other one is not found.</summary>
        public virtual void StartActivity(Intent intent)
        {
            Android.Util.Log.Info("ActivityManager", $"START {intent}");
            // Every intent throws here, even one whose Component names the app's own class, while
            // Android starts any activity it can resolve.
            throw new ActivityNotFoundException($"No Activity found to handle {intent}");
        }
    }

    public class ContextWrapper : Context
    {
    }

    public class ContentResolver : Java.Lang.Object
    {
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x4000000,
        ClearWhenTaskReset = 0x80000,
        MultipleTask = 0x8000000,
        NewDocument = 0x80000,
        NewTask = 0x10000000,
        NoHistory = 0x40000000,
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";

        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri) : this(action)
        {
            Data = uri;
        }

        /// <summary>
        /// The context is ignored and Action stays null; Android also records the context's package
        /// in the component.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        /// <summary>The class of the app's component that the intent names, if any.</summary>
        internal Type Component { get; }

        public string Action { get; }

        public Android.Net.Uri Data { get; private set; }

        public ActivityFlags Flags { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            extras[name] = value;
            return this;
        }

        public bool GetBooleanExtra(string name, bool defaultValue) => extras.TryGetValue(name, out var value) && value is bool b ? b : defaultValue;

        /// <summary>
        /// All three fields are always printed, even null ones, while Android leaves out the fields
        /// an intent does not have.
        /// </summary>
        public override string ToString() => $"Intent {{ act={Action} dat={Data} flg=0x{(int)Flags:x} }}";
    }
}

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        /// <summary>No other app is installed, so there is never a launch intent.</summary>
        public Intent GetLaunchIntentForPackage(string packageName) => null;
    }
}

namespace Android.Content.Res
{
    /// <summary>One plain phone screen: 1080 x 1920 pixels at density 3 (360 x 640 dp).</summary>
    public class Resources : Java.Lang.Object
    {
        static readonly string[] dimensions = { "status_bar_height", "navigation_bar_height" };
        static readonly int[] dimensionDps = { 24, 48 };

        public static Resources System { get; } = new Resources();

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics { Density = 3f, WidthPixels = 1080, HeightPixels = 1920 };

        /// <summary>Ids of the platform's own dimensions are 1-based positions; anything else is 0.</summary>
        public int GetIdentifier(string name, string defType, string defPackage) =>
            defType == "dimen" && defPackage == "android" ? Array.IndexOf(dimensions, name) + 1 : 0;

        public int GetDimensionPixelSize(int id)
        {
            if (id < 1 || id > dimensions.Length)
            {
                throw new NotFoundException($"Resource ID #0x{id:x}");
            }

            // The sizes are fixed, not what a device reports: the status bar's 24 dp gives 72
            // pixels and the navigation bar's 48 dp gives 144.
            return (int)Math.Round(dimensionDps[id - 1] * DisplayMetrics.Density);
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }
}
