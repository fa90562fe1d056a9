// Stand-in for Syncfusion.ListView.XForms.ItemTappedEventArgs: the data item of the tapped row.
using System;

namespace Syncfusion.ListView.XForms
{
    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object itemData)
        {
            ItemData = itemData;
        }

        public object ItemData { get; }
    }
}
