// Stand-in for Syncfusion.XForms.RichTextEditor.SfRichTextEditor: a view that holds its HTML text and raises TextChanged when it changes; nothing drawn.
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.RichTextEditor
{
    /// <summary>
    /// The HTML is only stored and nothing is shown or edited, unlike Syncfusion's editor, which
    /// renders and edits it.
    /// </summary>
    public class SfRichTextEditor : View
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfRichTextEditor));

        public static readonly BindableProperty ShowToolbarProperty =
            BindableProperty.Create(nameof(ShowToolbar), typeof(bool), typeof(SfRichTextEditor), true);

        public static readonly BindableProperty ReadOnlyProperty =
            BindableProperty.Create(nameof(ReadOnly), typeof(bool), typeof(SfRichTextEditor), false);

        string _htmlText;

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool ShowToolbar
        {
            get => (bool)GetValue(ShowToolbarProperty);
            set => SetValue(ShowToolbarProperty, value);
        }

        public bool ReadOnly
        {
            get => (bool)GetValue(ReadOnlyProperty);
            set => SetValue(ReadOnlyProperty, value);
        }

        public string HtmlText
        {
            get => _htmlText;
            set
            {
                var old = _htmlText;
                _htmlText = value;
                if (old != value)
                    TextChanged?.Invoke(this, new TextChangedEventArgs(old, value));
            }
        }

        public string PlaceHolder { get; set; }

        public ToolbarPosition ToolbarPosition { get; set; }

        public int ToolbarOptions { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        /// <summary>
        /// Never raised in this stub, unlike Syncfusion's editor, which raises it when the
        /// formatting changes.
        /// </summary>
        public event EventHandler<FormatChangedEventArgs> FormatChanged;
    }

    public class FormatChangedEventArgs : EventArgs
    {
    }

    public enum ToolbarPosition
    {
        Top,
        Bottom
    }
}
