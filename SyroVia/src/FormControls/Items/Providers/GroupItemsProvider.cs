/*
 * Builds the group checkbox list from the user's groups and, when a record id is given, from the
 * record's groups; without a record id both lists come from the user. Saved data items, when
 * present, decide the entries and their selection. Otherwise every listed group starts selected
 * and the user's other groups follow unselected. The state is then flagged as holding group items
 * and not replicated, with multi-item support taken from the control.
 */
using System.Linq;
using System.Threading.Tasks;

namespace SyroVia.FormControls.Items.Providers
{
	internal class GroupItemsProvider : IItemsProvider
	{
		public async Task LoadItemsAsync(ControlState state, Dalrinor.Protobuf.XControl designControl, Dalrinor.Protobuf.XControlData dataControl,
			IItemsControl itemsControl, int? recordIndexId, System.Guid userId, System.Action finishedCallback)
		{
			var repository = new Data.Repositories.GroupRepository();
			var userGroups = await repository.ListForUserIdAsync(userId);

			var groups = recordIndexId.HasValue ? await repository.ListForRecordIndexIdAsync(recordIndexId.Value) : await repository.ListForUserIdAsync(userId);

			var result = new System.Collections.Generic.List<Item>();

			if (dataControl != null)
			{
				foreach (var item in dataControl.Items)
				{
					var groupItem = new GroupItem(item.Text, System.String.Equals(item.Value, Dalrinor.Core.KnownColumns.VALUE_TRUE, System.StringComparison.Ordinal), item.ID)
					{
						IsVisible = (groups.Any(g => g.GroupId == item.ID) && userGroups.Any(g => g.GroupId == item.ID)) || groups.Any(g => g.GroupId == item.ID)
					};

					result.Add(groupItem);
				}
			}
			else
			{
				foreach (var group in groups)
				{
					var groupItem = new GroupItem(group.Description, true, group.GroupId)
					{
						IsVisible = userGroups.Any(g => g.GroupId == group.GroupId) || (group.IsPortal && !group.IsSecure)
					};

					result.Add(groupItem);
				}

				foreach (var group in userGroups.Except(groups, new Data.Models.GroupComparer()))
				{
					var groupItem = new GroupItem(group.Description, false, group.GroupId)
					{
						IsVisible = !group.IsSecure
					};

					result.Add(groupItem);
				}
			}

			itemsControl.ItemsList = result;


			state.HasMultiItems = itemsControl.SupportsMultipleSelection;
			state.CanHoldData = itemsControl.SupportsMultipleSelection;
			state.HasGroupItems = true;
			state.IsReplicated = false;

			state.SetOriginalItems(result);

			finishedCallback?.Invoke();
		}
	}
}
