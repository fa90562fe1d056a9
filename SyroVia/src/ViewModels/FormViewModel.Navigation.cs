using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using SyroVia.Common;
using SyroVia.Data;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.FormControls;
using SyroVia.FormControls.Expressions;
using SyroVia.Localisation;
using SyroVia.Views;
using Dalrinor.Protobuf;

using Xamarin.Forms;

namespace SyroVia.ViewModels
{
	public partial class FormViewModel : ViewModelBase, IDisposable
	{
		/// <summary>
		/// Adds a diagnostics item for each dictionary entry, resolving the record or user it refers to.
		/// </summary>
		/// <param name="dictionaries">The dictionary entries to describe.</param>
		/// <param name="recordRepository">The repository used to resolve record names.</param>
		/// <param name="userRepository">The repository used to resolve user names.</param>
		/// <param name="items">The list that receives the diagnostics items.</param>
		private static async Task AddDiagnosticsItemsAsync(IEnumerable<Dictionary> dictionaries, RecordIndexRepository recordRepository, UserRepository userRepository, List<DiagnosticsItem> items)
		{
			// Entries are listed in name order, so the diagnostics list does not depend on the
			// order the dictionaries arrive in.
			foreach (var dictionary in dictionaries.OrderBy(d => d.Name))
			{
				// Owner stays empty when an entry has neither a record nor a user id.
				var owner = string.Empty;
				// A record id takes precedence over a user id when both are set.
				if (dictionary.RecordId.HasValue)
				{
					var record = await recordRepository.LoadAsync(dictionary.RecordId.Value);
					// If the record cannot be loaded, the raw id is shown instead, e.g. "42".
					owner = record?.FullName ?? string.Format("{0}", dictionary.RecordId.Value);
				}
				else if (dictionary.UserId.HasValue)
				{
					var user = await userRepository.LoadAsync(dictionary.UserId.Value);
					owner = user?.UserName ?? string.Format("{0}", dictionary.UserId.Value);
				}

				items.Add(new DiagnosticsItem(dictionary.Name, dictionary.Value, owner));
			}
		}

		/// <summary>
		/// Navigates to a new form view window using the currently open form.
		/// </summary>
		public async Task NewWindowAsync()
		{
			// The form is read before the leave check, so the new window opens the form that was
			// current when the request was made.
			var currentForm = SessionStateManager.Current.CurrentForm;
			if (await SessionStateManager.Current.CheckCanLeaveCurrentViewAsync())
			{
				NavigationService.Current.NavigateToAsync(typeof(FormView), new Dictionary<string, object>
				{
					[ArgumentNames.FormId] = currentForm.FormId
				}, false, false);
			}
		}

		/// <summary>
		/// Initialises a form control.
		/// </summary>
		/// <param name="recordIndex">The record that contains the current form.</param>
		/// <param name="controlState">The control state for a control within the current form.</param>
		public async Task InitialiseControlAsync(RecordIndex recordIndex, ControlState controlState)
		{
			// IsValidState receives the selector one lower, so a Selector of 1 is checked as
			// position 0.
			if (TryGetGuidRecordPointer(controlState.ActionContext, controlState.Selector - 1, out var controlIndex))
			{
				if (recordIndex != null && controlIndex != Guid.Empty)
				{
					// Only a fully loaded record can be switched to directly; any other load state
					// fetches the record first.
					if (recordIndex.LoadedState == RecordLoadedState.Full)
					{
						await RunActionAsync(controlIndex, controlState.SaveMode, async () => await SessionStateManager.Current.ChangeCurrentRecordAsync(recordIndex, controlIndex, true));
					}
					else
					{
						await SessionStateManager.Current.FetchRecordAsync(recordIndex, controlIndex);
					}
				}
				else
				{
					LogService.Debug($"There is no form associated with {controlState.ControlId} '{controlIndex}'.");
				}
			}
		}

		/// <summary>
		/// Runs the action once the current form has been saved as the save mode asks; a cancelled
		/// save prompt runs nothing.
		/// </summary>
		private async Task RunActionAsync(Guid formId, XSaveMode saveMode, Func<Task> action)
		{
			if (await SaveFormConsensus(saveMode, false))
			{
				await action();
			}
		}

		/// <summary>
		/// Opens the given form once the current form has been saved as the save mode asks.
		/// </summary>
		private Task NavigateToAsync(Guid formId, XSaveMode saveMode)
		{
			return RunActionAsync(formId, saveMode, () => NavigationService.Current.NavigateToAsync(typeof(FormView), new Dictionary<string, object>
			{
				[ArgumentNames.FormId] = formId
			}));
		}

#if LOGOUT_PROMPTS_OF_ANOTHER_APP_VERSION // the logout prompts and LogoutAsync of the form exist nowhere in this app; nothing calls this
		/// <summary>
		/// Asks the user how to deal with the current record before logging out.
		/// </summary>
		/// <returns>The outcome of the logout prompt.</returns>
		public async Task<bool> ConfirmLogoutAsync()
		{
			// The prompt is logged as displayed before either prompt is shown, so it is recorded
			// even if the user never answers.
			ActivityMonitor.Current.NotifyActivity(UserActivityType.LogoutMessageDisplayed, _recordId);
			if (HasUnsavedChanges())
			{
				// The prompt is shown on the main thread because it is UI work, and Unwrap yields
				// the user's chosen answer text.
				var answer = await ThreadHelper.RunOnMainThreadAsync(() => DisplayUnsavedLogoutPromptAsync()).Unwrap();
				ActivityMonitor.Current.NotifyActivity(UserActivityType.LogoutMessageAnswered, _recordId);
				if (string.Equals(answer, AppResources.SaveAndLogout, StringComparison.Ordinal))
				{
					// A failed draft save cancels the logout, so unsaved changes are not lost.
					if (!await SaveAsync(false, false, true, XSaveMode.Draft))
					{
						return false;
					}
				}

				if (!string.Equals(answer, AppResources.DiscardChanges, StringComparison.Ordinal) && !string.Equals(answer, AppResources.SaveAndLogout, StringComparison.Ordinal))
				{
					return false;
				}
			}
			else
			{
				var isConfirmed = await ThreadHelper.RunOnMainThreadAsync(() => DisplayLogoutPromptAsync()).Unwrap();
				ActivityMonitor.Current.NotifyActivity(UserActivityType.LogoutMessageAnswered, _recordId);
				if (!isConfirmed)
				{
					return false;
				}
			}

			return await LogoutAsync();
		}
#endif
	}
}
