/*
 * A content view that combines a button, an image and a label from its XAML. Command and
 * CommandParameter are bindable properties of the view itself. ImageSource and Text are not
 * bindable and pass straight through to the inner Image and Label.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageButton : ContentView
    {

        public ImageButton ()
		{
			InitializeComponent ();
            // This line must follow InitializeComponent, because Button is only assigned once the
            // XAML has loaded. Pointing Button's binding context at this view makes any bindings
            // on that button resolve against this view's properties.
            Button.BindingContext = this;
		}

        public static readonly BindableProperty CommandProperty =
BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ImageButton));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ImageButton));
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public ImageSource ImageSource
        {
            get => Image.Source;
            set => Image.Source = value;
        }

        public string Text
        {
            get => Label.Text;
            set => Label.Text = value;
        }
    }
}
