// Stand-in for the Android.Widget types of Mono.Android: widgets keep their text and settings; a toast goes to the log.
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; }

        public Color TextColor { get; private set; }

        public Typeface Typeface { get; set; }

        public float TextSize { get; private set; }

        public GravityFlags Gravity { get; set; }

        public bool AllCaps { get; private set; }

        public bool SingleLine { get; private set; }

        public ActionMode.ICallback CustomSelectionActionModeCallback { get; set; }

        public void SetTextColor(Color color) => TextColor = color;

        /// <summary>The size is kept in pixels; a plain device scales text as it scales everything else.</summary>
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = unit == ComplexUnitType.Px ? size : size * Resources.DisplayMetrics.Density;

        public void SetAllCaps(bool allCaps) => AllCaps = allCaps;

        public void SetSingleLine(bool singleLine) => SingleLine = singleLine;
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public abstract class CompoundButton : Button
    {
        bool isChecked;

        protected CompoundButton(Context context) : base(context)
        {
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>Only a change of state is reported.</summary>
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                }
            }
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context)
        {
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast : Java.Lang.Object
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// The context and duration are ignored; Show only logs the text at info level under the
        /// tag "Toast" and never puts it on screen.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Log.Info("Toast", text);
    }
}
