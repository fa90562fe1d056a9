using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.Views
{
	public partial class PinView
	{
		/// <summary>
		/// Each step callback sets the box's horizontal offset to the value it is handed; the eight
		/// steps differ only in which animation segment calls them.
		/// </summary>
		void ShakeStep1(double value)
		{
			pinFrame.TranslationX = value;
		}

		void ShakeStep2(double value)
		{
			pinFrame.TranslationX = value;
		}

		void ShakeStep3(double value)
		{
			pinFrame.TranslationX = value;
		}

		void ShakeStep4(double value)
		{
			pinFrame.TranslationX = value;
		}

		void ShakeStep5(double value)
		{
			pinFrame.TranslationX = value;
		}

		void ShakeStep6(double value)
		{
			pinFrame.TranslationX = value;
		}

		void ShakeStep7(double value)
		{
			pinFrame.TranslationX = value;
		}

		void ShakeStep8(double value)
		{
			pinFrame.TranslationX = value;
		}

		/// <summary>
		/// Runs once the shake ends, whether or not it was cancelled, so the busy flag is always
		/// cleared.
		/// </summary>
		void OnShakeFinished(double value, bool cancelled)
		{
			isShaking = false;
		}
	}
}
