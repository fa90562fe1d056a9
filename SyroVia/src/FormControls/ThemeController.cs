using System;
using Xamarin.Forms;
using Dalrinor.Protobuf;

namespace SyroVia.FormControls
{
    /// <summary>
    /// Wraps an XTheme and turns its string and enum fields into Xamarin.Forms values for
    /// ThemeController to apply.
    /// </summary>
    public class Theme
    {
        private readonly XTheme theme;

        internal Theme(XTheme theme)
        {
            this.theme = theme;
        }

        /// <summary>
        /// Each read makes a new Lazy, so nothing is cached between reads; the Lazy only defers the
        /// conversion until Value is read. Passing false means it is not thread-safe.
        /// </summary>
        internal Lazy<Color> BackgroundColor
        {
            get
            {
                return new Lazy<Color>(() =>
                    {
                        // When no back colour is given, the background is transparent.
                        var color = Color.Transparent;

                        if(!string.IsNullOrWhiteSpace(this.theme.BackColor))
                        {
                            // ConvertFromInvariantString throws on strings it cannot parse, so a
                            // malformed colour fails when the theme is applied.
                            color = (Color)new ColorTypeConverter().ConvertFromInvariantString(this.theme.BackColor);
                        }

                        return color;
                    }, false);
            }
        }

        internal Lazy<Color> BorderColor
        {
            get
            {
                return new Lazy<Color>(() =>
                    {
                        // The default is black, used when BorderColor is null or whitespace but
                        // not empty.
                        var color = Color.Black;

                        // An empty string counts as "transparent". A null string instead falls
                        // through to black, so null and empty give different results.
                        if(string.Equals(this.theme.BorderColor, "Transparent", StringComparison.OrdinalIgnoreCase) || this.theme.BorderColor == string.Empty)
                        {
                            color = Color.Transparent;
                        }
                        else if(!string.IsNullOrWhiteSpace(this.theme.BorderColor))
                        {
                            color = (Color)new ColorTypeConverter().ConvertFromInvariantString(this.theme.BorderColor);
                        }

                        return color;
                    }, false);
            }
        }

        internal Lazy<FontAttributes> FontAttributes
        {
            get
            {
                return new Lazy<FontAttributes>(() => {

                    // Any style other than the three listed, including an undefined one, gives no
                    // bold or italic.
                    var attributes = Xamarin.Forms.FontAttributes.None;

                    switch (this.theme.FontStyle)
                    {
                        case XFontStyle.Bold:
                            return Xamarin.Forms.FontAttributes.Bold;

                        case XFontStyle.Italic:
                            return Xamarin.Forms.FontAttributes.Italic;

                        case XFontStyle.BoldItalic:
                            return Xamarin.Forms.FontAttributes.Bold | Xamarin.Forms.FontAttributes.Italic;
                    }

                    return attributes;
                }, false);
            }
        }

        internal Lazy<string> FontFamily
        {
            get
            {
                return new Lazy<string>(() =>
                    {
                        // A named font that has no mapping for the current platform breaks out of
                        // this switch and falls to the platform defaults below.
                        switch (this.theme.FontName)
                        {
                            case XFontName.Helvetica:
                                switch (Device.RuntimePlatform)
                                {
                                    case Device.iOS:
                                        return "ArialMT";
                                    case Device.Android:
                                        return "Arial";
                                    case Device.UWP:
                                        return "arial";
                                }

                                break;

                            case XFontName.MonoSpace:
                                switch (Device.RuntimePlatform)
                                {
                                    case Device.iOS:
                                        return "CourierNewPSMT";
                                    case Device.Android:
                                        return "sans-serif";
                                    case Device.UWP:
                                        return "CourierNewPSMT";
                                }

                                break;

                            case XFontName.Serif:
                                switch (Device.RuntimePlatform)
                                {
                                    case Device.iOS:
                                        return "ArialMT";
                                    case Device.Android:
                                        return "sans-serif";
                                    case Device.UWP:
                                        return "ArialMT";
                                }

                                break;

                            case XFontName.SansSerif:
                                switch (Device.RuntimePlatform)
                                {
                                    case Device.iOS:
                                        return "Verdana";

                                    case Device.Android:
                                        return "sans-serif";

                                    case Device.UWP:
                                        return "verdana";
                                }

                                break;

#if FONT_OF_ANOTHER_APP_VERSION // XFontName has no Roboto
                            // Roboto is returned unchanged on every platform.
                            case XFontName.Roboto:
                                return "Roboto";
#endif

                        }

                        // This default covers unknown font names and platforms with no mapping
                        // above.
                        switch (Device.RuntimePlatform)
                        {
                            case Device.iOS:
                                return "Helvetica-Neue";

                            case Device.Android:
                                return "sans-serif";

                            case Device.UWP:
                                return "ms-appx:///Assets/Fonts/Roboto-Regular.ttf#Roboto-Regular";
                        }

                        // Reached only on platforms other than iOS, Android or UWP.
                        return "arial";
                    }, false);
            }
        }

        /// <summary>
        /// Unlike the other members, this is read directly rather than through a Lazy.
        /// </summary>
        internal double FontSize
        {
            get
            {
                return this.theme.FontSize;
            }
        }

        internal Lazy<Color> TextColor
        {
            get
            {
                return new Lazy<Color>(() =>
                {
                    // When no fore colour is given, the platform's default text colour is used.
                    var color = Color.Default;

                    if (!string.IsNullOrWhiteSpace(this.theme.ForeColor))
                    {
                        color = (Color)new ColorTypeConverter().ConvertFromInvariantString(this.theme.ForeColor);
                    }

                    return color;
                }, false);
            }
        }
    }

    /// <summary>
    /// Switches a form control between its default and error themes according to IsValid.
    /// </summary>
    public class ThemeController
    {
        private readonly Theme defaultTheme;
        private readonly Theme errorTheme;
        private readonly IFormControl formControl;

        private bool valid = true;

        public ThemeController(Theme defaultTheme, Theme errorTheme, IFormControl formControl)
        {
            this.defaultTheme = defaultTheme;
            this.errorTheme = errorTheme;
            this.formControl = formControl;

            // Applies the default theme at once, because valid starts as true.
            UpdateBorder();
        }

        public virtual Theme CurrentTheme
        {
            get
            {
                if (IsValid)
                {
                    return defaultTheme;
                }

                return errorTheme;
            }
        }

        public bool IsValid
        {
            get { return valid; }
            set
            {
                // The theme is reapplied only when validity actually changes, so setting the same
                // value again does nothing.
                if (valid != value)
                {
                    valid = value;
                    UpdateBorder();
                }
            }
        }

        private void UpdateBorder()
        {
            // Controls of this type never have a theme applied.
            if(this.formControl is UnknownControl)
            {
                return;
            }

            // Every value is read from CurrentTheme, so all of them come from the same default or
            // error theme.
            this.formControl.BackgroundColor = CurrentTheme.BackgroundColor.Value;
            this.formControl.BorderColor = CurrentTheme.BorderColor.Value;
            this.formControl.TextColor = CurrentTheme.TextColor.Value;
            this.formControl.FontFamily = CurrentTheme.FontFamily.Value;
            this.formControl.FontAttributes = CurrentTheme.FontAttributes.Value;
            this.formControl.FontSize = CurrentTheme.FontSize;
        }
    }
}
