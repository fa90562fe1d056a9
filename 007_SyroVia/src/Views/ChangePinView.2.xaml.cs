using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.Views
{
	public partial class ChangePinView : DialogViewBase, IInteractiveView
	{
		/// <summary>
		/// Each step callback sets the box's horizontal offset to the value it is handed; the eight
		/// steps differ only in which animation segment calls them.
		/// </summary>
		void OnShakeStep1(double value)
		{
			kkp.TranslationX = value;
		}

		void OnShakeStep2(double value)
		{
			kkp.TranslationX = value;
		}

		void OnShakeStep3(double value)
		{
			kkp.TranslationX = value;
		}

		void OnShakeStep4(double value)
		{
			kkp.TranslationX = value;
		}

		void OnShakeStep5(double value)
		{
			kkp.TranslationX = value;
		}

		void OnShakeStep6(double value)
		{
			kkp.TranslationX = value;
		}

		void OnShakeStep7(double value)
		{
			kkp.TranslationX = value;
		}

		void OnShakeStep8(double value)
		{
			kkp.TranslationX = value;
		}

		/// <summary>
		/// Runs once the shake ends, whether or not it was cancelled, so the busy flag is always
		/// cleared.
		/// </summary>
		void OnShakeFinished(double value, bool cancelled)
		{
			kko = false;
		}
	}
}
