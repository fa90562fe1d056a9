/*
 * Defines a two-way bindable radio button view with text, font, colour, border and vertical
 * alignment properties and a checked state. Setting IsChecked through its property setter raises
 * IsCheckedChanged and then calls the overridable OnIsCheckedChanged, but only when the value
 * actually changes.
 */
using System;
using Xamarin.Forms;
using SyroVia.Common;

namespace SyroVia.Controls
{
	public class RadioButton : View
	{
		public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(RadioButton), Color.Transparent, BindingMode.TwoWay);

		/// <summary>
		/// Defaults to false. The property has no propertyChanged callback, so a value set through
		/// SetValue or a binding updates the state without raising IsCheckedChanged or calling
		/// OnIsCheckedChanged; only the CLR setter does that.
		/// </summary>
		public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(RadioButton), false, BindingMode.TwoWay);

		public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(RadioButton), FontAttributes.None, BindingMode.TwoWay);

		public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(RadioButton), null, BindingMode.TwoWay);

		/// <summary>
		/// Defaults to 12.0 when nothing is set.
		/// </summary>
		public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(RadioButton), 12.0, BindingMode.TwoWay);

		public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(RadioButton), null, BindingMode.TwoWay);

		/// <summary>
		/// Defaults to black.
		/// </summary>
		public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(RadioButton), Color.Black, BindingMode.TwoWay);

		/// <summary>
		/// Defaults to Center, so content is vertically centred unless set otherwise.
		/// </summary>
		public static readonly BindableProperty VerticalContentAlignmentProperty = BindableProperty.Create(nameof(VerticalContentAlignment), typeof(LayoutAlignment), typeof(RadioButton), LayoutAlignment.Center, BindingMode.TwoWay);

		public Color BorderColor
		{
			get { return this.GetValue<Color>(BorderColorProperty); }
			set { SetValue(BorderColorProperty, value); }
		}

		public bool IsChecked
		{
			get { return this.GetValue<bool>(IsCheckedProperty); }
			set
			{
				// Skips redundant sets. Setting true when the value is already true raises
				// nothing.
				if (IsChecked != value)
				{
					SetValue(IsCheckedProperty, value);
					// The event argument is read back after SetValue, so it carries the new state.
					// The event fires before the virtual hook, so subscribers see the change
					// first.
					this.IsCheckedChanged?.Invoke(this, new Common.EventArgs<bool>(IsChecked));

					this.OnIsCheckedChanged();
				}
			}
		}

		public event EventHandler<Common.EventArgs<bool>> IsCheckedChanged;

		public FontAttributes FontAttributes
		{
			get { return this.GetValue<FontAttributes>(FontAttributesProperty); }
			set { SetValue(FontAttributesProperty, value); }
		}

		public string FontFamily
		{
			get { return this.GetValue<string>(FontFamilyProperty); }
			set { SetValue(FontFamilyProperty, value); }
		}

		public double FontSize
		{
			get { return this.GetValue<double>(FontSizeProperty); }
			set { SetValue(FontSizeProperty, value); }
		}

		public string Text
		{
			get { return this.GetValue<string>(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public Color TextColor
		{
			get { return this.GetValue<Color>(TextColorProperty); }
			set { SetValue(TextColorProperty, value); }
		}

		public LayoutAlignment VerticalContentAlignment
		{
			get { return this.GetValue<LayoutAlignment>(VerticalContentAlignmentProperty); }
			set { SetValue(VerticalContentAlignmentProperty, value); }
		}

		/// <summary>
		/// Empty hook that subclasses can override. It runs after IsCheckedChanged has been raised.
		/// </summary>
		protected virtual void OnIsCheckedChanged()
		{ }
	}
}
