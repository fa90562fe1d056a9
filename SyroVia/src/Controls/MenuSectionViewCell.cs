/*
 * Sizes a list cell from its bound MenuSection. A null, empty or whitespace Header gives a height
 * of 1, and any other header gives 25. Any other binding context leaves the height unchanged.
 */
using Xamarin.Forms;
using SyroVia.ViewModels;

namespace SyroVia.Controls
{
    public class MenuSectionViewCell : ViewCell
    {
        public MenuSectionViewCell()
        { }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is MenuSection e)
            {
                Height = string.IsNullOrWhiteSpace(e.Header) ? 1 : 25;
            }
        }
    }
}
