/*
 * Backs a dialog that lists items and returns them when the user confirms. SetArgumentsAsync reads
 * the item list and the selection mode from the argument dictionary and fills the bound list from
 * them. The Done command wraps the stored item list in an ItemSelectionViewResult and raises it.
 * The Cancel command only calls Dismiss.
 */
namespace SyroVia.ViewModels
{
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading.Tasks;
  using System.Windows.Input;
  using Xamarin.Forms;
  using SyroVia.FormControls.Items;
  using SyroVia.Localisation;

  internal class ItemSelectionViewModel : DialogViewModelBase
  {
    private IList<Item> displayedItems;
    private IList<Item> selectedItems;
    private string title;
    private readonly ICommand doneCommand;
    private readonly ICommand cancelCommand;

    public ItemSelectionViewModel()
    {
      this.doneCommand = new Command(this.DoneCommand_Executed);
      this.cancelCommand = new Command(this.CancelCommand_Executed);
    }

    public ICommand DoneCommand => this.doneCommand;

    public ICommand CancelCommand => this.cancelCommand;
    public IList<Item> DisplayedItems
    {
      get => displayedItems;
      set
      {
        this.SetProperty(ref displayedItems, value);
      }
    }

    public string Title
    {
      get => title;
      set => this.SetProperty(ref title, value);
    }

    public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
    {
      if (arguments != null)
      {
        if (arguments.ContainsKey(ArgumentNames.Items))
        {
          if (arguments[ArgumentNames.Items] is IList<Item> allItems)
          {
            // DisplayedItems keeps only the items already flagged IsSelected. selectedItems keeps
            // the whole list passed in, so Done returns every item, not just the displayed ones.
            this.DisplayedItems = allItems.Where(c => c.IsSelected).ToList();
            this.selectedItems = allItems;
          }
        }

        // The mode is applied after the items because its loop walks the DisplayedItems list set
        // just above.
        if (arguments.ContainsKey(ArgumentNames.SelectionMode))
        {
          if (arguments[ArgumentNames.SelectionMode] is ItemSelectionMode mode)
          {
            // Any mode other than None makes the displayed items selectable.
            var selectable = mode != ItemSelectionMode.None;
            foreach (var item in this.DisplayedItems)
            {
              item.CanSelect = selectable;
            }
          }
        }
      }

      return base.SetArgumentsAsync(arguments);
    }

    private void CancelCommand_Executed()
    {
      this.Dismiss();
    }

    private void DoneCommand_Executed()
    {
      // ToList builds a new List holding the same Item instances, so the result does not share the
      // caller's list object.
      this.RaiseResultChanged(new ItemSelectionViewResult(this.selectedItems.ToList()));
    }

    /// <summary>
    /// These are the keys SetArgumentsAsync looks for in its argument dictionary.
    /// </summary>
    internal static class ArgumentNames
    {
      internal const string Items = nameof(Items);
      internal const string SelectionMode = nameof(SelectionMode);
      internal const string Title = nameof(Title);
    }
  }
}
