/*
 * Selectable list entry that holds display text, a value, an optional filter link and an id. Its
 * mutable properties notify on change through the base SetProperty. Display changes only at
 * construction or through SetTranslation, so a translation can replace the shown text without
 * touching Value.
 */
namespace SyroVia.FormControls.Items
{
	public class Item : Common.NotifyObject, System.IComparable, ITranslatable
	{
		bool _canSelect;
		string _display;
		bool _isSelected;
		bool _isVisible;
		string _value;

		public Item(string display, string value, int? filterControlId = null, string filterControlValue = null, int id = 0)
		{
			SetDisplay(display);
			_value = value;
			FilterControlId = filterControlId;
			FilterControlValue = filterControlValue;
			Id = id;
		}

		public bool CanSelect
		{
			get
			{
				return _canSelect;

			}
			set
			{
				SetProperty(ref _canSelect, value);
			}
		}

		public string Display
		{
			get
			{
				return _display;

			}
		}

		void SetDisplay(string value)
		{
			SetProperty(ref _display, value);
		}

		public int? FilterControlId { get; }
		public string FilterControlValue { get; }
		public int Id { get; }
		public bool IsDefault { get; set; }
		public bool IsSelected
		{
			get
			{
				return _isSelected;
			}

			set
			{
				SetProperty(ref _isSelected, value);
			}
		}
		public bool IsVisible
		{
			get
			{
				return _isVisible;
			}
			set
			{
				SetProperty(ref _isVisible, value);
			}
		}
		public virtual string Value
		{
			get
			{
				return _value;
			}
			internal set
			{
				SetProperty(ref _value, value);
			}
		}

		/// <summary>
		/// Orders by Display, then Value, then IsSelected (false before true), each compared
		/// ordinally. Value is virtual, so a subclass override takes part. Anything that is not an
		/// Item, null included, sorts as -1.
		/// </summary>
		public virtual int CompareTo(object obj)
		{
			int result;

			if (obj is Item item)
			{
				result = string.Compare(Display, item.Display, System.StringComparison.Ordinal);
				if (result != 0) return result;

				result = string.Compare(Value, item.Value, System.StringComparison.Ordinal);
				if (result != 0) return result;

				result = IsSelected.CompareTo(item.IsSelected);
				return result;
			}

			return -1;
		}

		/// <summary>
		/// Carries every settable flag except CanSelect, which the copy leaves at false.
		/// </summary>
		internal virtual Item Copy()
		{
			return new Item(Display, Value, FilterControlId, FilterControlValue, Id) { IsSelected = IsSelected, IsVisible = IsVisible, IsDefault = IsDefault };
		}

		public void SetTranslation(string translatableText, string translation)
		{
			SetDisplay(translation);
		}
	}
}
