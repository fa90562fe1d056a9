/*
 * Wraps a Syncfusion rich text editor in a Frame so it can act as a form control. SetValue decodes
 * an incoming value twice and writes it into the editor as HTML. While it does so, it holds back
 * the change callback. When the user edits the text or its formatting, the editor's HTML is
 * encoded twice and passed to the callback from the constructor, together with ControlState. The
 * font, color and enabled properties only store values in fields and do not forward them to the
 * Frame.
 */
using Syncfusion.XForms.RichTextEditor;
using System;
using System.Collections.Generic;
using System.Net;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dalrinor.Protobuf;
using SyroVia.ViewModels;

namespace SyroVia.FormControls
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class RichTextControl : Frame, IValueProvider, IFormControl, IEditable, ITranslatable
   {
      private bool _isEnabled;

      /// <summary>
      /// While true, editor events raised by SetValue's own assignment are not reported through
      /// _onValueChanged.
      /// </summary>
      private bool _suppressUpdates;
      private readonly Action<IValueProvider, ControlState, object> _onValueChanged;

      private ControlState _ControlState;
      public ControlState ControlState
      {
         get => _ControlState;
         set => _ControlState = value;
      }

      private ThemeController _ThemeController;
      public ThemeController ThemeController
      {
         get => _ThemeController;
         set => _ThemeController = value;
      }

      private int? _ZIndex = null;
      public int? ZIndex
      {
         get => _ZIndex;
         set => _ZIndex = value;
      }
      public int? CornerRadius
      {
         get => (int?)base.CornerRadius;
         // A null radius becomes 0 on the Frame.
         set => base.CornerRadius = value ?? 0;
      }
      /// <summary>
      /// Hides the base IsEnabled and never sets it. IsReadOnly is also announced because it is
      /// derived from this value.
      /// </summary>
      public new bool IsEnabled
      {
         get => _isEnabled;
         set
         {
            _isEnabled = value;
            OnPropertyChanged(nameof(IsEnabled));
            OnPropertyChanged(nameof(IsReadOnly));
         }
      }
      public bool IsReadOnly
      {
         get => !IsEnabled;
         set => IsEnabled = !value;
      }

      private FontAttributes _FontAttributes;
      public new FontAttributes FontAttributes
      {
         get => _FontAttributes;
         set => _FontAttributes = value;
      }
      private string _FontFamily = null;
      public new string FontFamily
      {
         get => _FontFamily;
         set => _FontFamily = value;
      }
      private double _FontSize;
      public new double FontSize
      {
         get => _FontSize;
         set => _FontSize = value;
      }

      private Color _Color;
      public new Color TextColor
      {
         get => _Color;
         set => _Color = value;
      }

      public object SetValue(object value)
      {
         return SetValue(value, true);
      }
      /// <summary>
      /// The one-argument overload passes true, so programmatic loads do not echo back as user
      /// changes.
      /// </summary>
      public object SetValue(object value, bool suppressUpdates)
      {
         _suppressUpdates = suppressUpdates;

         // The two decodes undo the two encodes in NotifyValueChanged, e.g. "&amp;lt;b&amp;gt;"
         // becomes "&lt;b&gt;" and then "<b>".
         var formatted = WebUtility.HtmlDecode(WebUtility.HtmlDecode(FormControlValueConverter.FormatValueForPresentation(XDataType.String, 0, value)));

         // The ordinal compare skips assigning identical HTML, which avoids an editor change event
         // that has no real change behind it.
         if (!String.Equals(_Editor.HtmlText, formatted, StringComparison.Ordinal))
         {
            _Editor.HtmlText = formatted;
         }

         // Cleared so that later user edits are reported again.
         _suppressUpdates = false;

         return _Editor.HtmlText;
      }
      public RichTextControl(Action<IValueProvider, ControlState, object> onValueChanged)
      {
         InitializeComponent();
         this.BindingContext = this;
         _onValueChanged = onValueChanged;
      }
      private void _Editor_FormatChanged(object sender, FormatChangedEventArgs e)
      {
         NotifyValueChanged();
      }
      private void _Editor_TextChanged(object sender, TextChangedEventArgs e)
      {
         NotifyValueChanged();
      }

      private void NotifyValueChanged()
      {
         if (!_suppressUpdates)
         {
            // For example, "<b>" becomes "&lt;b&gt;" and then "&amp;lt;b&amp;gt;".
            var value = WebUtility.HtmlEncode(WebUtility.HtmlEncode(_Editor.HtmlText));
            _onValueChanged(this, this.ControlState, value);
         }
      }

      /// <summary>
      /// Each read builds a new dictionary with one identity mapping keyed by the control's name.
      /// ControlState must already be set.
      /// </summary>
      public IDictionary<string, Func<object, object>> PropertyMappings
      {
         get
         {
            var propertyMappings = new Dictionary<string, Func<object, object>>();
            propertyMappings[this.ControlState.ControlName] = x =>
            {
               return x;
            };
            return propertyMappings;
         }
      }

      public string ValuePath { get => ControlState.ControlName; }

      public void SetTranslation(string translatableText, string translation)
      {
         // The key text is ignored, and the translation is shown as the editor's placeholder.
         _Editor.PlaceHolder = translation;
      }

      /// <summary>
      /// These explicit interface members pass straight through to the Frame's own properties.
      /// </summary>
      Color IFormControl.BackgroundColor
      {
         get => base.BackgroundColor;
         set => base.BackgroundColor = value;
      }
      Color IFormControl.BorderColor
      {
         get => base.BorderColor;
         set => base.BorderColor = value;
      }

      double IFormControl.HeightRequest
      {
         get => base.HeightRequest;
         set => base.HeightRequest = value;
      }
      double IFormControl.WidthRequest
      {
         get => base.WidthRequest;
         set => base.WidthRequest = value;
      }
   }
}
