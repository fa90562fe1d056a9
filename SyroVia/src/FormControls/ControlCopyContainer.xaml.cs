/*
 * Wraps a form control's view in a container whose tap gesture copies the current value text of a
 * shared control state to the clipboard and fades in a "copied" icon. Value mappings and the value
 * path are forwarded from the wrapped control when it is also a value provider. The IFormControl
 * size and colour members are forwarded to the container's own view properties.
 */
using System;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static SyroVia.Constants;

namespace SyroVia.FormControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ControlCopyContainer : ControlContainerBase, IValueProvider, IFormControl
    {
        readonly ControlState controlState;
        readonly IValueProvider valueProvider;

        public ControlCopyContainer(IFormControl contentControl, ControlState controlState)
            : base(contentControl)
        {
            InitializeComponent();

            this.controlState = controlState;

            // Only controls that are also Views are accepted; anything else throws before any
            // content is placed.
            var element = contentControl as View;
            if (element == null)
                throw new ArgumentException(NotVisualElement);
            // Stays null when the wrapped control is not a value provider, and then
            // PropertyMappings and ValuePath both return null.
            this.valueProvider = contentControl as IValueProvider;

            contentContainer.Content = element;

            tapGestureRecognizer.Command = new AsyncCommand(async () =>
            {
                // The value is read from the shared state on each tap, so it reflects edits made
                // after construction.
                await Clipboard.SetTextAsync(controlState.ValueString);

                // Resetting opacity first makes every tap replay the fade, even when the icon is
                // already fully visible.
                copiedIcon.Opacity = 0;
                await copiedIcon.FadeTo(1);
            });

        }

        /// <summary>
        /// Reading always reports true, while writing passes the new state on to the wrapped
        /// control.
        /// </summary>
        public bool IsEnabled { get { return true; } set { contentControl.IsEnabled = value; } }
        public override IDictionary<string, Func<object, object>> PropertyMappings => valueProvider?.PropertyMappings;
        public override string ValuePath => valueProvider?.ValuePath;

        double IFormControl.HeightRequest { get { return base.HeightRequest; } set { base.HeightRequest = value; } }
        double IFormControl.WidthRequest { get { return base.WidthRequest; } set { base.WidthRequest = value; } }
        Color IFormControl.BackgroundColor { get => base.BackgroundColor; set { base.BackgroundColor = value; } }
    }
}
