/*
 * A label-style form control that shows the selected items of a group list as text, one item per
 * line, or a localized prompt when none is selected. Tapping raises RequestSelectItem with the
 * control state, and the chosen items come back through the ItemsList setter, which redraws the
 * text. The IFormControl members are implemented explicitly and forward to the Label's own
 * properties. It supports multiple selection and ignores any single selected item.
 */
using System;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Data.Models;
using SyroVia.FormControls.Items;
using SyroVia.FormControls.Items.Providers;
using SyroVia.Localisation;

namespace SyroVia.FormControls {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GroupControl : Label, IFormControl, IItemsControl {
		private Color BorderColorValue;
		public Color BorderColor {
			get => BorderColorValue;
			set {
				if (BorderColorValue != value) {
					BorderColorValue = value;
					// Raises a change notification so that bindings on this control, which is its
					// own binding context, pick up the new color.
					OnPropertyChanged("BorderColor");
				}
			}
		}

		public ControlState ControlState { get; set; }

		public bool IsReadOnly { get; set; }

		public ThemeController ThemeController { get; set; }

		/// <summary>
		/// The value is kept exactly as given.
		/// </summary>
		public object SetValue(object value) => value;

		public int? ZIndex { get; set; }

		public int? CornerRadius { get; set; }

		public Item ConcreteSelectedItem {
			get => null;
			set { }
		}

		public BindingBase ItemDisplayBinding { get; set; }

		private System.Collections.Generic.List<Item> itemsList;

		public System.Collections.Generic.List<Item> ItemsList {
			// Returns a copy, so a caller editing the returned list does not change the stored
			// one; a null list stays null.
			get => itemsList?.ToList();
			set {
				// Compares references, so assigning the same list instance again after changing
				// its contents does not redraw the text.
				if (itemsList != value) {
					itemsList = value;
					RenderSelectedItems();
				}
			}
		}

		/// <summary>
		/// A new provider is created on each access.
		/// </summary>
		public IItemsProvider ItemsProvider => new GroupItemsProvider();

		public bool SupportsMultipleSelection => true;

		public event EventHandler<SyroVia.FormControls.Events.SelectItemEventArgs> RequestSelectItem;

		public GroupControl() {
			InitializeComponent();
			// Binding to itself lets the XAML bind to properties such as BorderColor.
			BindingContext = this;
		}

		#region SelectGestureRecognizer_Tapped

		private void SelectGestureRecognizer_Tapped(object sender, EventArgs e) {
			RequestSelectItem?.Invoke(this, new SyroVia.FormControls.Events.SelectItemEventArgs(ControlState));
		}

		#endregion

		#region RenderSelectedItems

		private void RenderSelectedItems() {
			var sb = new StringBuilder();

			// A null list counts as empty; with "A" and "B" selected, the text becomes "A" and "B"
			// separated by a line break.
			foreach (var item in itemsList?.Where(_ => _.IsSelected) ?? Enumerable.Empty<Item>()) {
				if (sb.Length > 0) {
					sb.AppendLine();
				}
				sb.Append(item.Display);
			}

			if (sb.Length > 0) {
				Text = sb.ToString();
			} else {
				Text = AppResources.PleaseSelect;
			}
		}

		#endregion

		#region Properties from Label

		/// <summary>
		/// These explicit implementations forward to the inherited Label properties.
		/// </summary>
		double IFormControl.HeightRequest {
			get => HeightRequest; set => HeightRequest = value;
		}

		bool IFormControl.IsEnabled {
			get => IsEnabled; set => IsEnabled = value;
		}

		double IFormControl.WidthRequest {
			get => WidthRequest; set => WidthRequest = value;
		}

		Color IFormControl.BackgroundColor {
			get => BackgroundColor;
			set => BackgroundColor = value;
		}

		FontAttributes IFormControl.FontAttributes {
			get => FontAttributes;
			set => FontAttributes = value;
		}

		string IFormControl.FontFamily {
			get => FontFamily;
			set => FontFamily = value;
		}

		double IFormControl.FontSize {
			get => FontSize;
			set => FontSize = value;
		}

		Color IFormControl.TextColor {
			get => TextColor;
			set => TextColor = value;
		}

		#endregion
	}
}
