namespace SyroVia.ViewModels
{
  using System;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using System.Threading.Tasks;
  using Dalrinor.Expressions;
  using Dalrinor.Protobuf;
  using SyroVia.Common;
  using SyroVia.Data.Models;
  using SyroVia.Data.Repositories;
  using SyroVia.Diagnostics;
  using SyroVia.FormControls;
  using SyroVia.FormControls.Expressions;
  using SyroVia.FormControls.Extraction;
  using SyroVia.FormControls.Items;
  using SyroVia.Localisation;

  public partial class FormViewModel : ViewModelBase, IDisposable
  {
    public static class ArgumentNames
    {
      public const string AdditionalControlValues = nameof(AdditionalControlValues);
      public const string FormDataId = nameof(FormDataId);
      public const string FormId = nameof(FormId);
      public const string RecordTypeId = nameof(RecordTypeId);
    }

    /// <summary>
    /// Returns false only when a control blocks the save or the database save fails; a read-only
    /// form counts as saved without writing anything.
    /// </summary>
    public async Task<bool> SaveInternalAsync(bool isLocked, bool isAutoSave, bool isBackgroundSave, XSaveMode saveMode)
    {
      if (IsReadOnly == true)
        return true;

      ActivityMonitor.Current.NotifyActivity(isLocked ? UserActivityType.FormSealStarted : UserActivityType.FormSaveStarted, _renderState.FormId);
#if PANEL_OPTIONS_OF_ANOTHER_APP_VERSION // ControlParentOptionStates and the panel options of a control state exist nowhere in this app
      var options = _formState.CurrentViewState.ControlParents;
      // Only controls whose parent panel or multi-panel option is executable in the current view
      // are collected here.
      var invalidControlStates = _formState.ControlStates.Where(p => p.IsValid == false && ControlParentOptionStates.IsExecutable(options, p.Panel, p.MultiPanelOption)).ToList();
#else
      var invalidControlStates = _renderState.ControlStates.Where(p => !p.IsValid).ToList();
#endif
      if (invalidControlStates.Any())
      {
        LogService.Debug("Cannot save the form because the following control is invalid: " + invalidControlStates.First().ControlName);
      }

      // Collected controls do not all block the save; only those matching isInvalidControlState
      // stop it, the rest just mark the record invalid.
      if (invalidControlStates.Any(isInvalidControlState))
      {
        ThreadHelper.RunOnMainThread(showControlValidityError);
        return false;
      }

      // The record index must exist before the session switches to it and before
      // RecordIndexId.Value is read below.
      var recordIndex = await SaveRecordIndexAsync(_renderState.RecordIndexId);

      await SessionStateManager.Current.ChangeCurrentRecordAsync(recordIndex, remember: false);
      _renderState.RecordIndexId = recordIndex.RecordIndexId;
      var fd = new FormData();
      fd.FormId = _renderState.FormId;
      fd.IsAutoSave = isAutoSave;
      fd.IsLocked = isLocked;
      fd.LastEditBy = SessionStateManager.Current.CurrentUser.UserName;
      fd.LastEditDate = DateTime.UtcNow;
      fd.PriorId = _renderState.PriorId;
      fd.RecordIndexId = _renderState.RecordIndexId.Value;
      fd.TempFormDataId = Guid.NewGuid();
      fd.Version = _renderState.CurrentVersion;
      // A record can be saved while flagged invalid, when collected controls exist but none of
      // them block the save.
      fd.IsValid = invalidControlStates.Any() == false;

      var firstImage = _renderState.ControlStates.FirstOrDefault(c => isFirstImageState(c));
      if (firstImage is not null)
      {
        fd.DisplayImageId = firstImage.ValueString;
      }

      fd.DisplayDate = _displayDateExtractor.Extract(_renderState.ControlStates);

      var version = await new FormVersionRepository().LoadFormAsync(_renderState.FormId);

      // The OnSave expression runs for its side effects only; its boolean result is discarded.
      if (string.IsNullOrEmpty(version.DesignProto.OnSave) == false)
      {
        _expressionManager.Evaluate<bool>(version.DesignProto.OnSave);
      }

      var mediaAlbums = await new MediaFileExtractor().Extract(_renderState.ControlStates);
      var controls = await GetControlStatesAsync();
      var repository = new FormDataRepository();

      if (await repository.SaveAsync(
        fd,
        recordIndex,
        controls,
        mediaAlbums) == false)
      {
        ThreadHelper.RunOnMainThread(showDatabaseSaveError);
        return false;
      }

      // Per-control dictionary writes happen after the main save, so a failure here never rolls
      // back the saved record.
      var dataControls = _renderState.ControlStates.Where(c => c.IsDictionary).ToList();
      if (dataControls.Count > 0)
      {
        foreach (var c in dataControls)
        {
          if (await _dictionaryRepository.SaveAsync(recordIndex.RecordIndexId, SessionStateManager.Current.CurrentUser.UserId, c.ControlName, c.ValueString, c.DataType, SessionStateManager.Current.CurrentUser.UserName) == false)
          {
            // Don't block saving for failures.  Worst case scenario we have an empty record.
          }
        }
      }

      // Dictionary writes are batched and committed once, only when something was staged.
      if (_dictionaryRepository.HasChanges)
      {
        await _dictionaryRepository.CommitChangesAsync();
      }

#if DATA_LABEL_OF_ANOTHER_APP_VERSION // the record-saved data label exists nowhere in this app; the view shows Saved on the Saved event
      notifyRecordSaved(_renderState.FormName, fd.LastEditDate, fd.LastEditBy, fd.DisplayDate);
#endif

      // Background saves leave PriorId and the save-complete callback untouched.
      if (!isBackgroundSave)
      {
        // Locking clears PriorId, so the next save does not chain to a locked record.
        _renderState.PriorId = isLocked ? null : fd.IdForPrior;

        if (!isAutoSave)
        {
          var formRepository = new FormRepository();
          await formRepository.LoadAsync(_renderState.FormId);
#if SAVE_COMPLETE_OF_ANOTHER_APP_VERSION // OnSaveCompleteAsync exists nowhere in this app
          await ThreadHelper.RunOnMainThreadAsync(OnSaveCompleteAsync);
#endif
        }
      }

      ActivityMonitor.Current.NotifyActivity(isLocked ? UserActivityType.FormSealCompleted : UserActivityType.FormSaveCompleted, _renderState.FormId);

      // Saving specific controls skips SaveCompleted, so listeners react only to full saves.
      if (saveMode != XSaveMode.NeverSave)
      {
        Saved?.Invoke(this, EventArgs.Empty);
      }

      return true;

      bool isInvalidControlState(ControlState controlState) => controlState.IsValidationForced;

      bool isFirstImageState(ControlState controlState) => controlState.DoesUpdateDisplayIcon;

      async void showControlValidityError() =>
        await DialogService.DisplayAlert(AppResources.Invalid, AppResources.InvalidFormMessage, AppResources.OK);

      async void showDatabaseSaveError() =>
        await DialogService.DisplayAlert(AppResources.SaveError, AppResources.GeneralErrorMessage, AppResources.OK);
    }
  }
}
