/*
 * Base for Xamarin.Forms behaviors that remembers the element it is attached to and keeps its own
 * BindingContext matched to that element's, so bindable properties on a derived behavior bind to
 * the same view model. On attach it copies any existing context and subscribes to
 * BindingContextChanged, and each change copies the context again. Detaching removes that
 * subscription.
 */
using Xamarin.Forms;

namespace SyroVia.Behaviours
{
    public class BindableBehaviour<T> : Behavior<T> where T : BindableObject
    {
        T _associatedObject;

        public BindableBehaviour()
        {
        }

        public T AssociatedObject => _associatedObject;

        private void SetAssociatedObject(T associatedObject) { _associatedObject = associatedObject; }

        protected override void OnAttachedTo(T visualElement)
        {
            base.OnAttachedTo(visualElement);
            // Set before BindingContext is assigned below, because that assignment raises
            // OnBindingContextChanged, which reads AssociatedObject.
            SetAssociatedObject(visualElement);

            if (visualElement.BindingContext != null)
                BindingContext = visualElement.BindingContext;

            visualElement.BindingContextChanged += OnAnyBindingContextChanged;
        }

        void OnAnyBindingContextChanged(object sender, System.EventArgs e)
        {
            OnBindingContextChanged();
        }

        protected override void OnDetachingFrom(T view)
        {
            view.BindingContextChanged -= OnAnyBindingContextChanged;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            BindingContext = AssociatedObject.BindingContext;
        }
    }
}
