/*
 * A popup that shows a message with one confirm button and returns true as its bool result when
 * that button is clicked.
 */
using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.Views
{
	public partial class MessagePopup : Popup<bool>
	{
		public MessagePopup (string message, string confirmText)
		{
			InitializeComponent ();

			this.Message.Text = message;
			this.Confirm.Text = confirmText;
		}

		public void Confirm_Clicked(object sender, EventArgs e)
        {
			// Dismissing with true completes the popup's result for whoever awaits it.
			this.Dismiss(true);
        }
	}
}
