// Stand-in for the renderer and effect base classes of Xamarin.Forms.Platform.Android: they compile and register, and never draw.
using System;
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Android.Widget;
using AButton = Android.Widget.Button;
using AView = Android.Views.View;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer
    {
        AView View { get; }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement NewElement { get; }

        public TElement OldElement { get; }
    }

    public abstract class PlatformEffect : PlatformEffect<ViewGroup, AView>
    {
    }

    /// <summary>Nothing on this device creates renderers, so no element is ever set and nothing is drawn.</summary>
    public abstract class VisualElementRenderer<TElement> : ViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        /// <summary>
        /// Passes a null Context, where the obsolete parameterless constructor in Xamarin.Forms
        /// uses Forms.Context.
        /// </summary>
        protected VisualElementRenderer() : base(null)
        {
        }

        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        public TElement Element { get; }

        public AView View => this;

        /// <summary>
        /// Never called here; Xamarin.Forms calls it from SetElement when the element changes.
        /// </summary>
        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        protected ViewRenderer()
        {
        }

        protected ViewRenderer(Context context) : base(context)
        {
        }

        public TNativeView Control { get; private set; }

        /// <summary>
        /// Only stores the control; Xamarin.Forms also adds it as the renderer's child view.
        /// </summary>
        protected void SetNativeControl(TNativeView control) => Control = control;
    }

    public class ButtonRenderer : ViewRenderer<Button, AButton>
    {
        protected ButtonRenderer()
        {
        }

        public ButtonRenderer(Context context) : base(context)
        {
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, EditText>
    {
        protected EntryRenderer()
        {
        }

        public EntryRenderer(Context context) : base(context)
        {
        }
    }

    public class EditorRenderer : ViewRenderer<Editor, EditText>
    {
        protected EditorRenderer()
        {
        }

        public EditorRenderer(Context context) : base(context)
        {
        }
    }

    public class PickerRenderer : ViewRenderer<Picker, EditText>
    {
        protected PickerRenderer()
        {
        }

        public PickerRenderer(Context context) : base(context)
        {
        }
    }

    public class DatePickerRenderer : ViewRenderer<DatePicker, EditText>
    {
        protected DatePickerRenderer()
        {
        }

        public DatePickerRenderer(Context context) : base(context)
        {
        }
    }

    public class TimePickerRenderer : ViewRenderer<TimePicker, EditText>
    {
        protected TimePickerRenderer()
        {
        }

        public TimePickerRenderer(Context context) : base(context)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    public abstract class ViewRenderer<TView, TNativeView> : Xamarin.Forms.Platform.Android.ViewRenderer<TView, TNativeView> where TView : View where TNativeView : AView
    {
        protected ViewRenderer()
        {
        }

        protected ViewRenderer(Context context) : base(context)
        {
        }
    }
}
