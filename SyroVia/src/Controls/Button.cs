/*
 * Adds a separate Clicked event, hiding the base one, that fires only when RaiseOnClicked is
 * called.
 */
using System;
using Xamarin.Forms;

namespace SyroVia.Controls
{
    public class Button: Xamarin.Forms.Button
    {
        public new event EventHandler Clicked;
        public Button()
        {
        }
        public void RaiseOnClicked()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
