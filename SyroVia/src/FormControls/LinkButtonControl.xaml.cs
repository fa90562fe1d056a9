/*
 * Turns a Button into a form control whose tap runs an injected asynchronous delegate with the
 * control's current state and that state's scope. The constructor points Command at an
 * AsyncCommand that reads the delegate field and ControlState only when the command runs.
 * ControlState must therefore be set before the first tap. Most group-member properties are plain
 * stored values, while CornerRadius and the explicit interface members forward to the Button's own
 * properties. The value-provider members expose no mappings and no path, and SetValue returns its
 * input without storing it.
 */
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dalrinor.Protobuf;

namespace SyroVia.FormControls
{
    /// <summary>
    /// Represents a custom control that functions in the capacity of a link button.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LinkButtonControl : Button, ILinkButtonControl
    {
        /// <summary>
        /// Set once in the constructor and called on every tap with the current ControlState and
        /// its ControlScope.
        /// </summary>
        private readonly Func<ControlState, object, Task> executeCommand;
        private ControlState controlState;
        private bool isReadOnly;
        private ThemeController themeController;
        private int? zIndex;
        private string sendPushNotificationValue;
        #region Bindable Properties

        /// <summary>
        /// Defaults to Start. Nothing in this class reads the value, so it only has an effect where
        /// the XAML or a style binds to it.
        /// </summary>
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(LinkButtonControl), TextAlignment.Start, BindingMode.OneWay);
        /// <summary>
        /// horizontal text alignment bindable property
        /// </summary>
        public TextAlignment HorizontalTextAlignment { get => this.GetValue<TextAlignment>(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }

        public static readonly BindableProperty VerticalTextAlignmentProperty = BindableProperty.Create(nameof(VerticalTextAlignment), typeof(TextAlignment), typeof(LinkButtonControl), TextAlignment.Start, BindingMode.OneWay);
        /// <summary>
        /// vertical text alignment bindable property
        /// </summary>
        public TextAlignment VerticalTextAlignment { get => this.GetValue<TextAlignment>(VerticalTextAlignmentProperty); set => SetValue(VerticalTextAlignmentProperty, value); }

        #endregion Bindable Properties


        #region IGroupMember Properties

        /// <summary>
        /// Read on every tap, so whatever state is assigned last is the one passed to the delegate.
        /// </summary>
        public ControlState ControlState { get => controlState; set => controlState = value; }

        public bool IsReadOnly { get => isReadOnly; set => isReadOnly = value; }

        public ThemeController ThemeController { get => themeController; set => themeController = value; }

        public int? ZIndex { get => zIndex; set => zIndex = value; }

        /// <summary>
        /// A null value is stored as 0 through GetValueOrDefault, so reading back after setting
        /// null gives 0, not null.
        /// </summary>
        public int? CornerRadius { get => base.CornerRadius; set => base.CornerRadius = value.GetValueOrDefault(); }

        public string SendPushNotificationValue { get => sendPushNotificationValue; set => sendPushNotificationValue = value; }

        #endregion IGroupMember Properties


        #region IValueProvider Properties

        /// <summary>
        /// Gets the mappings of property names to their value getters.
        /// </summary>
        public IDictionary<string, Func<object, object>> PropertyMappings => null;

        /// <summary>
        /// Null, like PropertyMappings, so the button supplies no path or named values to the value
        /// system.
        /// </summary>
        public string ValuePath => null;

        /// <summary>
        /// Accepts a value for the <see cref="LinkButtonControl"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The same value that was set, to enable consistent patterns.</returns>
        public object SetValue(object value) => value;

        #endregion IValueProvider Properties

        internal LinkButtonControl(Func<ControlState, object, Task> executeCommand)
        {
            InitializeComponent();
            // The lambda reads the field only at execution time, so assigning the field on the
            // next line still works. If ControlState is null when the button is tapped, reading
            // ControlScope throws.
            Command = new AsyncCommand(() => this.executeCommand(ControlState, ControlState.ControlScope));
            this.executeCommand = executeCommand;
        }

        /// <summary>
        /// This and the IFormControl member both map to the Button's IsEnabled, so disabling
        /// through either interface disables the button for both.
        /// </summary>
        bool IExecutable.IsEnabled { get => base.IsEnabled; set => base.IsEnabled = value; }
        /// <summary>
        /// The IFormControl members forward to the Button's own properties.
        /// </summary>
        Color IFormControl.BackgroundColor { get => base.BackgroundColor; set => base.BackgroundColor = value; }
        Color IFormControl.BorderColor { get => base.BorderColor; set => base.BorderColor = value; }
        bool IFormControl.IsEnabled { get => base.IsEnabled; set => base.IsEnabled = value; }
        FontAttributes IFormControl.FontAttributes { get => base.FontAttributes; set => base.FontAttributes = value; }
        string IFormControl.FontFamily { get => base.FontFamily; set => base.FontFamily = value; }
        double IFormControl.FontSize { get => base.FontSize; set => base.FontSize = value; }
        double IFormControl.HeightRequest { get => base.HeightRequest; set => base.HeightRequest = value; }
        Color IFormControl.TextColor { get => base.TextColor; set => base.TextColor = value; }
        double IFormControl.WidthRequest { get => base.WidthRequest; set => base.WidthRequest = value; }

        public void SetTranslation(string translatableText, string translation)
        {
            // The translated string replaces the button caption as it is.
            Text = translation;
        }
    }
}
