/*
 * Checkbox-style item for a group whose Value is its selected flag, written as
 * KnownColumns.VALUE_TRUE or VALUE_FALSE. It sorts and copies by that flag alone.
 */
using Dalrinor.Core;

namespace SyroVia.FormControls.Items
{
	public class GroupItem : Item
	{
		public GroupItem(string display, bool isSelected, int id = 0) : base(display, string.Empty, null, null, id)
		{
			IsSelected = isSelected;
		}

		public override string Value
		{
			get
			{
				return IsSelected ? KnownColumns.VALUE_TRUE : KnownColumns.VALUE_FALSE;
			}

			// Only an ordinal match with VALUE_TRUE selects the item; any other text, null
			// included, clears it.
			internal set { IsSelected = string.Equals(KnownColumns.VALUE_TRUE, value, System.StringComparison.Ordinal); }
		}

		public override int CompareTo(object obj)
		{
			var result = 0;

			if (obj is Item item)
			{
				result = IsSelected.CompareTo(item.IsSelected);
				return result;
			}

			return -1;
		}

		internal override Item Copy()
		{
			return new GroupItem(Display, IsSelected, Id) { IsVisible = IsVisible };
		}
	}
}
