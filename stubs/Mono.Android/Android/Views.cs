// Stand-in for the Android.Views and Android.Views.InputMethods types of Mono.Android: views hold their settings and draw nothing.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    /// <summary>The host has no soft keyboard, so no inset type is ever visible.</summary>
    public sealed class WindowInsets : Java.Lang.Object
    {
        public bool IsVisible(int typeMask) => false;

        public static class Type
        {
            public static int Ime() => 8;
        }
    }

    public class View : Java.Lang.Object
    {
        /// <summary>
        /// The handle is ignored, so a view made this way has no Context and its Resources falls
        /// back to Resources.System; in Mono.Android this constructor wraps an existing Java view.
        /// </summary>
        protected View(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public View(Context context)
        {
            Context = context;
        }

        /// <summary>
        /// The attributes and style arguments are ignored; on Android they set the view's initial
        /// properties from XML and themes.
        /// </summary>
        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context)
        {
        }

        public Context Context { get; }

        public Resources Resources => Context?.Resources ?? Resources.System;

        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();

        public WindowInsets RootWindowInsets { get; } = new WindowInsets();

        public Drawable Background { get; private set; }

        /// <summary>
        /// The value is only stored and changes nothing, while Android applies these flags to the
        /// system bars.
        /// </summary>
        public StatusBarVisibility SystemUiVisibility { get; set; }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public virtual void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public void SetBackgroundDrawable(Drawable background) => Background = background;

        /// <summary>Nothing is on screen, so nothing is drawn.</summary>
        public virtual void Draw(Canvas canvas)
        {
        }
    }

    public class ViewGroup : View
    {
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ViewGroup(Context context) : base(context)
        {
        }
    }

    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        /// <summary>
        /// Nothing ever raises this event, whereas Android raises it after each layout pass.
        /// </summary>
        public event EventHandler GlobalLayout;
    }

    public sealed class Window : Java.Lang.Object
    {
        public View DecorView { get; } = new View(null);
    }

    public class SurfaceView : View
    {
        protected SurfaceView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public SurfaceView(Context context) : base(context)
        {
        }

        public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public SurfaceView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public SurfaceView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public ISurfaceHolder Holder { get; } = new SurfaceHolder();

        /// <summary>No surface is ever made, so the callbacks are kept and never called.</summary>
        sealed class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
        {
            public Surface Surface => null;

            /// <summary>
            /// The callback is dropped rather than stored, whereas Android keeps it and calls
            /// SurfaceCreated, SurfaceChanged and SurfaceDestroyed as the surface comes and goes.
            /// </summary>
            public void AddCallback(ISurfaceHolderCallback callback)
            {
            }
        }
    }

    /// <summary>There is no orientation sensor, so no change is ever reported.</summary>
    public abstract class OrientationEventListener : Java.Lang.Object
    {
        public const int OrientationUnknown = -1;

        protected OrientationEventListener(Context context)
        {
        }

        public void Enable()
        {
        }

        public void Disable()
        {
        }

        public abstract void OnOrientationChanged(int orientation);
    }

    public sealed class Surface : Java.Lang.Object
    {
    }

    public interface ISurfaceHolder
    {
        Surface Surface { get; }

        void AddCallback(ISurfaceHolderCallback callback);
    }

    public interface ISurfaceHolderCallback
    {
        void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Format format, int width, int height);

        void SurfaceCreated(ISurfaceHolder holder);

        void SurfaceDestroyed(ISurfaceHolder holder);
    }

    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3,
    }

    public sealed class Display : Java.Lang.Object
    {
        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    /// <summary>The screen stays upright.</summary>
    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public abstract class ActionMode : Java.Lang.Object
    {
        public interface ICallback
        {
            bool OnActionItemClicked(ActionMode mode, IMenuItem item);

            bool OnCreateActionMode(ActionMode mode, IMenu menu);

            void OnDestroyActionMode(ActionMode mode);

            bool OnPrepareActionMode(ActionMode mode, IMenu menu);
        }
    }

    public interface IMenu
    {
    }

    public interface IMenuItem
    {
    }

    [Flags]
    public enum GravityFlags
    {
        Top = 48,
        Bottom = 80,
        Center = 17,
        Start = 8388611,
        End = 8388613,
    }

    [Flags]
    public enum StatusBarVisibility
    {
    }

    [Flags]
    public enum SystemUiFlags
    {
        LightStatusBar = 8192,
    }
}

namespace Android.Views.InputMethods
{
    /// <summary>No keyboard is ever shown here, so no view takes text input.</summary>
    public sealed class InputMethodManager : Java.Lang.Object
    {
        public bool IsAcceptingText => false;
    }
}
