/*
 * A Xamarin.Forms grid that passes its bindable ItemsSource to an inner collectionView, shows or
 * hides an inner doneButton through ShowDoneButton, and runs the bound DoneCommand when that
 * button is pressed.
 */
using System;
using System.Collections;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MetadataView : Grid
    {
        /// <summary>
        /// No default value is given, so DoneCommand starts as null, and pressing the button does
        /// nothing until a command is bound.
        /// </summary>
        public static readonly BindableProperty DoneCommandProperty = BindableProperty.Create(nameof(DoneCommand), typeof(ICommand), typeof(MetadataView), defaultBindingMode: BindingMode.TwoWay);
        public ICommand DoneCommand
        {
            get => (ICommand)GetValue(DoneCommandProperty);
            set => SetValue(DoneCommandProperty, value);
        }

        /// <summary>
        /// The callback copies each new value into collectionView. It runs only when the value
        /// changes, so the inner view keeps its own source until ItemsSource is first set.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(MetadataView), defaultBindingMode: BindingMode.TwoWay, propertyChanged: (BindableObject a, object b, object e) => {
            ((MetadataView)a).collectionView.ItemsSource = e as IEnumerable;
        });
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// The callback does not run for the default true, so doneButton keeps its initial
        /// visibility until ShowDoneButton changes.
        /// </summary>
        public static readonly BindableProperty ShowDoneButtonProperty = BindableProperty.Create(nameof(ShowDoneButton), typeof(bool), typeof(MetadataView), true, BindingMode.TwoWay, propertyChanged: (BindableObject bindable, object oldValue, object newValue) => {
            ((MetadataView)bindable).doneButton.IsVisible = (bool)newValue;
        });
        public bool ShowDoneButton
        {
            get => (bool)GetValue(ShowDoneButtonProperty);
            set => SetValue(ShowDoneButtonProperty, value);
        }

        /// <summary>
        /// This reads countButton's laid-out height, which Xamarin.Forms reports as -1 before
        /// layout.
        /// </summary>
        public double CollapsedHeight => countButton.Height;

        public MetadataView() => InitializeComponent();

        private void OnDoneButtonPressed(object sender, EventArgs e)
        {
            // A null command makes the ?? yield false. The command runs only when CanExecute(null)
            // returns true.
            if (DoneCommand?.CanExecute(default) ?? false)
                DoneCommand?.Execute(default);
        }
    }
}
