/*
 * Holds the list of items that the item selection dialog returns when its Done command runs.
 */
namespace SyroVia.ViewModels
{
  using System.Collections.Generic;
  using SyroVia.FormControls.Items;

  internal class ItemSelectionViewResult : IDialogResult
  {
    private readonly List<Item> items;

    public ItemSelectionViewResult(List<Item> items)
    {
      this.items = items;
    }

    public List<Item> Items
    {
      get => items;
    }
  }
}
