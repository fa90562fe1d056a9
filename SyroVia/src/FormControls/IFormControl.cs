using Xamarin.Forms;

namespace SyroVia.FormControls
{
    /// <summary>
    /// Base interface for all controls
    /// </summary>
    public interface IFormControl
    {
        /// <summary>
        /// Applys a background color to the form control.
        /// </summary>
        Color BackgroundColor { get; set; }

        /// <summary>
        /// Applys a border color to the form control.
        /// </summary>
        Color BorderColor { get; set; }

        /// <summary>
        /// Get / Set a reference for hooking up state context
        /// </summary>
        ControlState ControlState { get; set; }

        /// <summary>
        /// Control the enabled state of the control
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Controls or sets a value indicating whether the control is readonly.
        /// </summary>
        bool IsReadOnly { get; set; }

        /// <summary>
        /// Get / Set the font attributes
        /// </summary>
        FontAttributes FontAttributes { get; set; }

        /// <summary>
        /// Get / Set the font family
        /// </summary>
        string FontFamily { get; set; }

        /// <summary>
        /// Get / Set the font size
        /// </summary>
        double FontSize { get; set; }

        /// <summary>
        /// The height of the control
        /// </summary>
        double HeightRequest { get; set; }

        /// <summary>
        /// Is the control visible?
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Control the color of the form control text and labels. 
        /// </summary>
        Color TextColor { get; set; }

        /// <summary>
        /// Controls configuration detail for all styles within rendered display.
        /// </summary>
        ThemeController ThemeController { get; set; }

        /// <summary>
        /// The width of the control
        /// </summary>
        double WidthRequest { get; set; }

        /// <summary>
        /// Specify the order / Z-Index of the control.
        /// </summary>
        int? ZIndex { get; set; }

        /// <summary>
        /// Corner radius of the control
        /// </summary>
        int? CornerRadius { get; set; }

        /// <summary>
        /// Hook the control up to a supplied value
        /// </summary>
        /// <param name="value">value to set on the control</param>
        /// <returns>value to set on the control data</returns>
        object SetValue(object value);
    }
}
