using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.Views
{
	public partial class QuestionPopup : Popup<bool>
	{
		/// <summary>
		/// Asks a yes/no question; the popup's bool result is true only when accepted.
		/// </summary>
		public QuestionPopup (string message, string acceptText, string cancelText)
		{
			InitializeComponent ();

			this.Message.Text = message;
			this.Accept.Text = acceptText;
			this.Cancel.Text = cancelText;
		}

		public void Accept_Clicked(object sender, EventArgs e)
		{
			this.Dismiss(true);
		}

		public void Cancel_Clicked(object sender, EventArgs e)
		{
			this.Dismiss(false);
		}
	}
}
