namespace SyroVia.FormControls.Expressions
{
    /// <summary>
    /// Enumeration of possible types of expression.
    /// </summary>
    public enum ExpressionType
    {
        /// <summary>
        /// None is zero, so a default ExpressionType matches none of the kinds below. The explicit
        /// numbers keep each value fixed if members are reordered, so keep them when adding a type.
        /// </summary>
        None = 0,
        /// <summary>
        /// Expression evaluates to a boolean used to configure FormControl visibility.
        /// </summary>
        Visibility = 1,

        /// <summary>
        /// Expression evaluates to a boolean used to provide validation constraints on FormControl value.
        /// </summary>
        Validation = 2,

        /// <summary>
        /// Expression evaluates to a string used to set the value of a FormControl.
        /// </summary>
        Value = 3,

        /// <summary>
        /// Expression evaluates to a string used to provide the configurable default value of a control.
        /// </summary>
        DefaultValue = 4,

        /// <summary>
        /// Expression evaluates to a boolean used to configure FormControl appearance.
        /// </summary>
        Appearance = 5,

        /// <summary>
        /// Expression evaluates to a form name to enable linking of forms.
        /// </summary>
        LinkID = 6
    }
}
