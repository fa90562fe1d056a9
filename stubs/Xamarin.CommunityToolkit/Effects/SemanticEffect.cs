// Stand-in for Xamarin.CommunityToolkit.Effects.SemanticEffect: holds an element's accessibility description.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    public static class SemanticEffect
    {
        /// <summary>
        /// Setting the description here only stores the text; the toolkit also attaches its effect
        /// to the element.
        /// </summary>
        public static readonly BindableProperty DescriptionProperty =
            BindableProperty.CreateAttached("Description", typeof(string), typeof(SemanticEffect), null);

        public static string GetDescription(BindableObject view) => (string)view.GetValue(DescriptionProperty);

        public static void SetDescription(BindableObject view, string value) => view.SetValue(DescriptionProperty, value);
    }
}
