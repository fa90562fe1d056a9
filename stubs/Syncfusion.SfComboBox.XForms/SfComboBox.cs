// Stand-in for Syncfusion.XForms.ComboBox.SfComboBox: a view that holds its items, text and look and raises SelectionChanged when SelectedItem changes; nothing drawn.
using System;
using System.Collections;
using System.Reflection;
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    public class SfComboBox : View
    {
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfComboBox), propertyChanged: OnSelectedItemChanged);

        public static readonly BindableProperty TextSizeProperty =
            BindableProperty.Create(nameof(TextSize), typeof(double), typeof(SfComboBox), 14d);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfComboBox), Color.Default);

        public static readonly BindableProperty FontAttributesProperty =
            BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(SfComboBox), FontAttributes.None);

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SfComboBox));

        public static readonly BindableProperty DropDownBackgroundColorProperty =
            BindableProperty.Create(nameof(DropDownBackgroundColor), typeof(Color), typeof(SfComboBox), Color.Default);

        public static readonly BindableProperty DropDownBorderColorProperty =
            BindableProperty.Create(nameof(DropDownBorderColor), typeof(Color), typeof(SfComboBox), Color.Default);

        public static readonly BindableProperty DropDownItemFontAttributesProperty =
            BindableProperty.Create(nameof(DropDownItemFontAttributes), typeof(FontAttributes), typeof(SfComboBox), FontAttributes.None);

        public static readonly BindableProperty DropDownTextColorProperty =
            BindableProperty.Create(nameof(DropDownTextColor), typeof(Color), typeof(SfComboBox), Color.Default);

        public static readonly BindableProperty DropDownTextSizeProperty =
            BindableProperty.Create(nameof(DropDownTextSize), typeof(double), typeof(SfComboBox), 14d);

        public static readonly BindableProperty HighlightedTextColorProperty =
            BindableProperty.Create(nameof(HighlightedTextColor), typeof(Color), typeof(SfComboBox), Color.Default);

        public static readonly BindableProperty ShowClearButtonProperty =
            BindableProperty.Create(nameof(ShowClearButton), typeof(bool), typeof(SfComboBox), true);

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public double TextSize
        {
            get => (double)GetValue(TextSizeProperty);
            set => SetValue(TextSizeProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public FontAttributes FontAttributes
        {
            get => (FontAttributes)GetValue(FontAttributesProperty);
            set => SetValue(FontAttributesProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public Color DropDownBackgroundColor
        {
            get => (Color)GetValue(DropDownBackgroundColorProperty);
            set => SetValue(DropDownBackgroundColorProperty, value);
        }

        public Color DropDownBorderColor
        {
            get => (Color)GetValue(DropDownBorderColorProperty);
            set => SetValue(DropDownBorderColorProperty, value);
        }

        public FontAttributes DropDownItemFontAttributes
        {
            get => (FontAttributes)GetValue(DropDownItemFontAttributesProperty);
            set => SetValue(DropDownItemFontAttributesProperty, value);
        }

        public Color DropDownTextColor
        {
            get => (Color)GetValue(DropDownTextColorProperty);
            set => SetValue(DropDownTextColorProperty, value);
        }

        public double DropDownTextSize
        {
            get => (double)GetValue(DropDownTextSizeProperty);
            set => SetValue(DropDownTextSizeProperty, value);
        }

        public Color HighlightedTextColor
        {
            get => (Color)GetValue(HighlightedTextColorProperty);
            set => SetValue(HighlightedTextColorProperty, value);
        }

        public bool ShowClearButton
        {
            get => (bool)GetValue(ShowClearButtonProperty);
            set => SetValue(ShowClearButtonProperty, value);
        }

        /// <summary>
        /// A plain property in this stub, where Syncfusion's SfComboBox makes DataSource bindable.
        /// </summary>
        public IEnumerable DataSource { get; set; }

        public string DisplayMemberPath { get; set; }

        /// <summary>
        /// Setting SelectedItem leaves Text unchanged in this stub, whereas Syncfusion shows the
        /// picked item's text.
        /// </summary>
        public string Text { get; set; }

        public string Watermark { get; set; }

        public string NoResultsFoundText { get; set; }

        public bool IsEditableMode { get; set; }

        public bool AllowFiltering { get; set; }

        public bool IsDropDownOpen { get; set; }

        public bool ShowSuggestionsOnFocus { get; set; }

        public bool ShowBorder { get; set; } = true;

        public Color BorderColor { get; set; }

        public FontAttributes HighlightedTextFontAttributes { get; set; }

        public ComboBoxMode ComboBoxMode { get; set; }

        public SuggestionMode SuggestionMode { get; set; }

        public TextHighlightMode TextHighlightMode { get; set; }

        public DropDownButtonSettings DropDownButtonSettings { get; set; } = new DropDownButtonSettings();

        public View DropDownFooterView { get; set; }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Xamarin.Forms keeps the constructor of its SelectionChangedEventArgs internal.
            var args = (SelectionChangedEventArgs)typeof(SelectionChangedEventArgs)
                .GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(object), typeof(object) }, null)
                .Invoke(new[] { oldValue, newValue });
            ((SfComboBox)bindable).SelectionChanged?.Invoke(bindable, args);
        }
    }
}
