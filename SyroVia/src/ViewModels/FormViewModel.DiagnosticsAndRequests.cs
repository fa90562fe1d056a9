/*
 * Collects form runtime diagnostics into a list shown in a separate view, and handles two control
 * requests: barcode scans and group item selection. Each request awaits a navigation view and then
 * writes the returned result back into both the control and its ControlState. A scanned code is
 * also fed to ApplyControlValueChange so dependent expressions re-evaluate. Item selection is
 * guarded by _isItemSelectionActive, so a second request is ignored while the selection view is
 * open.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using SyroVia.Data.Models;
using SyroVia.FormControls;
using SyroVia.FormControls.Events;
using SyroVia.FormControls.Items;
using SyroVia.Localisation;
using SyroVia.Views;

namespace SyroVia.ViewModels
{
    public partial class FormViewModel : ViewModelBase, IDisposable
	{
        #region Diagnostics

        /// <summary>
        /// Builds one ApplicationSection entry per metric, in display order, and passes the list to
        /// DiagnosticsView.
        /// </summary>
        public async Task LoadDiagnosticsAsync()
        {
            var dItems = new List<DiagnosticsItem>
            {
                new DiagnosticsItem(AppResources.FormDetails, String.Format(CultureInfo.CurrentCulture, "{0} (V{1})", _renderState.FormName, _renderState.CurrentVersion), AppResources.ApplicationSection),
                new DiagnosticsItem(AppResources.ViewDetails, _renderState.ViewDetails, AppResources.ApplicationSection)
            };
            // The null-conditional gives a null value instead of throwing when no error is
            // recorded.
            dItems.Add(new DiagnosticsItem(AppResources.FormError, _renderState.Error?.Message, AppResources.ApplicationSection));
            dItems.Add(new DiagnosticsItem(AppResources.FormLoadTime, _renderState.LoadTime.ToString(), AppResources.ApplicationSection));
            dItems.Add(new DiagnosticsItem(AppResources.ControlCount, _controlCount.ToString(), AppResources.ApplicationSection));
            dItems.Add(new DiagnosticsItem(AppResources.ExpressionCount, _expressionManager.ExpressionCount.ToString(), AppResources.ApplicationSection));
            dItems.Add(new DiagnosticsItem(AppResources.EvaluationCount, _expressionManager.EvaluationCount.ToString(), AppResources.ApplicationSection));

            // The view reads the list from the "Items" key.
            var viewParameters = new Dictionary<string, object>
            {
                ["Items"] = dItems
            };

            ActivityMonitor.Current.NotifyActivity(UserActivityType.DiagnosticsViewDisplayed);
            await NavigationService.Current.ShowAsync<DiagnosticsView>(viewParameters);
        }
        #endregion

		#region Event Handlers

		/// <summary>
		/// Handles a control's scan request; a null scan result or a sender that is not an
		/// IFormControl leaves everything unchanged.
		/// </summary>
		private async void OnRequestScanBarcode(object sender, EventArgs e)
		{
			BarcodeScanResult barcodeResult = await NavigationService.Current.ShowAsync<BarcodeScanView, BarcodeScanResult>();
			if (barcodeResult != null)
			{
				IFormControl formControl = sender as IFormControl;
				if (formControl != null)
				{
					// The control and its state are both given the code so they agree before
					// re-evaluation reads the value.
					formControl.SetValue(barcodeResult.Code);
					formControl.ControlState.Value = barcodeResult.Code;

					// Re-evaluate 
					ApplyControlValueChange(new ControlValueChange(
						formControl.ControlState.ControlId,
						formControl.ControlState.ControlName,
						formControl.ControlState.ControlScope,
						barcodeResult.Code,
						isUserDriven: true,
						updateControlValue: true));
				}
			}
		}

		private async void OnRequestItemSelection(object sender, SelectItemEventArgs e)
		{
			// The flag stops overlapping selection views when the request is raised again before
			// the first one returns.
			if (!_isItemSelectionActive && sender is IItemsControl itemsControl)
			{
				try
				{
					_isItemSelectionActive = true;
					ControlState controlState = e.ControlState;

					ActivityMonitor.Current.NotifyActivity(UserActivityType.GroupSelectViewDisplayed);

					// Display item selection
					bool allowSelection = !IsReadOnly && _renderState.IsKeyForm;
					ItemSelectionViewResult itemSelectionResult = await NavigationService.Current.ShowAsync<ItemSelectionView, ItemSelectionViewResult>(
						new Dictionary<string, object>
						{
							{ ItemSelectionViewModel.ArgumentNames.Items, controlState.Items.Select(i => i.Copy()).ToArray() },
							{ ItemSelectionViewModel.ArgumentNames.SelectionMode, allowSelection ? ItemSelectionMode.Multiple : ItemSelectionMode.None },
							{ ItemSelectionViewModel.ArgumentNames.Title, allowSelection 
								? String.Format(CultureInfo.CurrentCulture, AppResources.SelectGroups, AppSettings.GroupTitle)
								: String.Format(CultureInfo.CurrentCulture, AppResources.ViewGroups, AppSettings.GroupTitle) }
						});

					if (itemSelectionResult != null)
					{
						// A non-null result replaces the control's list and both Items and
						// AllItems in its state with the same returned items.
						itemsControl.ItemsList = itemSelectionResult.Items;
						controlState.Items = itemSelectionResult.Items;
						controlState.AllItems = itemSelectionResult.Items;
					}

					ActivityMonitor.Current.NotifyActivity(UserActivityType.GroupSelectViewDismissed);
				}
				finally
				{
					// Runs even if showing the view throws, so later requests are not blocked.
					_isItemSelectionActive = false;
				}
			}
		}
        #endregion
    }
}
