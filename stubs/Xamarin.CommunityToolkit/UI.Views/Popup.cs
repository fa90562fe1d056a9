// Stand-in for Xamarin.CommunityToolkit.UI.Views popups: a popup holds its content and completes its Result when dismissed; nothing drawn.
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    [ContentProperty(nameof(Content))]
    public abstract class BasePopup : VisualElement
    {
        View _content;

        public View Content
        {
            get => _content;
            set
            {
                _content = value;
                if (value != null)
                {
                    value.Parent = this;
                    SetInheritedBindingContext(value, BindingContext);
                }
            }
        }

        public bool IsLightDismissEnabled { get; set; } = true;

        public event EventHandler Dismissed;

        public void Dismiss(object result)
        {
            OnDismissed(result);
            // The toolkit passes the result in PopupDismissedEventArgs; this stub sends
            // EventArgs.Empty, so handlers cannot read the result.
            Dismissed?.Invoke(this, EventArgs.Empty);
        }

        protected abstract void OnDismissed(object result);

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (Content != null)
                SetInheritedBindingContext(Content, BindingContext);
        }
    }

    public abstract class Popup<T> : BasePopup
    {
        readonly TaskCompletionSource<T> _result = new TaskCompletionSource<T>();

        public Task<T> Result => _result.Task;

        protected override void OnDismissed(object result) => _result.TrySetResult(result == null ? default : (T)result);
    }

    public class Popup : Popup<object>
    {
    }
}
