/*
 * Holds the state behind one rendered form. It keeps control states keyed by name, compared
 * case-insensitively, along with a map from control id to name, a view state for each screen size,
 * and a data history provider that exists only while a record index is set. AddControlState
 * creates or reuses control states, and later lookups go through the name map. UpdateControlValue
 * and UpdateControlVisibility change those states and notify ActivityMonitor only when something
 * actually changed. Historic form data and attachment data are pushed through the provider into
 * the current view's controls that implement IDataHistoryConsumer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Dalrinor.Protobuf;
using SyroVia.FormControls.Charts;
using SyroVia.ViewModels;

namespace SyroVia.FormControls {
	internal class FormRenderState : IControlStateProvider, IControlValueSetter, IDisposable, IKeyValuePairProvider {
		private DataHistoryProvider _DataProvider;
		private int? _RecordIndexId;
		private int _CurrentVersion;
		private Exception _Error;
		/// <summary>
		/// Maps a control id to its name, and the last registration of an id wins; every lookup by
		/// id goes through this map into _ControlStateLookup.
		/// </summary>
		private readonly Dictionary<int, string> _ControlNameLookup = new();
		/// <summary>
		/// Keyed case-insensitively, so "Amount" and "amount" share one state.
		/// </summary>
		private readonly Dictionary<string, ControlState> _ControlStateLookup = new(StringComparer.OrdinalIgnoreCase);
		private Guid _FormId;
		private string _FormName;
		private bool _IsClearing;
		private bool _IsKeyForm;
		private TimeSpan _LoadTime;
		private string _PriorId;
		private Color _ErrorBackgroundColor = Color.White;
		internal readonly List<Size> AvailableViewSizes = new();
		internal Size CurrentViewSize = Size.Zero;
		/// <summary>
		/// Holds one view state per size; CurrentViewState falls back to ViewState.Empty when
		/// CurrentViewSize has no entry.
		/// </summary>
		private readonly Dictionary<Size, ViewState> _ViewStateLookup = new();

		#region Properties

		internal Color ErrorBackgroundColor {
			get => _ErrorBackgroundColor;
			set => _ErrorBackgroundColor = value;
		}

		internal IEnumerable<ControlState> ControlStates => _ControlStateLookup.Values;

		internal ViewState CurrentViewState => ViewStates.ContainsKey(CurrentViewSize) ? ViewStates[CurrentViewSize] : ViewState.Empty;

		internal int CurrentVersion {
			get => _CurrentVersion;
			set => _CurrentVersion = value;
		}

		internal Exception Error {
			get => _Error;
			set => _Error = value;
		}

		internal Guid FormId {
			get => _FormId;
			set => _FormId = value;
		}

		internal string FormName {
			get => _FormName;
			set => _FormName = value;
		}

		internal bool HasLoadedControlStates { get; set; }

		private bool IsClearingForm() => _IsClearing;

		internal bool IsClearing {
			set => _IsClearing = value;
		}

		/// <summary>
		/// True when any control state is dirty; a form with no controls is never dirty.
		/// </summary>
		internal bool IsDirty => _ControlStateLookup.Any(kv => kv.Value.IsDirty);

		internal bool IsKeyForm {
			get => _IsKeyForm;
			set => _IsKeyForm = value;
		}

		internal TimeSpan LoadTime {
			get => _LoadTime;
			set => _LoadTime = value;
		}

		internal string PriorId {
			get => _PriorId;
			set => _PriorId = value;
		}

		internal int? RecordIndexId {
			get => _RecordIndexId;
			// Setting another record creates a new provider for it and disposes the previous one.
			// The same record (a save sets it again) keeps its provider and the consumers
			// registered on it, with only its form-record cache dropped. Setting null disposes the
			// current provider and drops it.
			set {
				if (value.HasValue && value == _RecordIndexId) {
					_DataProvider.Clear();
					return;
				}
				_RecordIndexId = value;
				if (value.HasValue) {
					_DataProvider?.Dispose();
					_DataProvider = new DataHistoryProvider(value.Value);
				} else {
					_DataProvider?.Dispose();
					_DataProvider = null;
				}
			}
		}

		internal string ViewDetails => CurrentViewState.ViewDetails;

		public IDictionary<Size, ViewState> ViewStates => _ViewStateLookup;

		/// <summary>
		/// Hands out an array snapshot, so adding control states later does not disturb a caller's
		/// enumeration.
		/// </summary>
		IEnumerable<ControlState> IControlStateProvider.ControlStates => ControlStates.ToArray();

		/// <summary>
		/// An unknown id yields null; a known id is resolved by name and then by scope.
		/// </summary>
		internal ControlState GetControlState(int controlId, ControlScope controlScope) {
			if (_ControlNameLookup.ContainsKey(controlId)) {
				return GetControlState(_ControlNameLookup[controlId], controlScope);
			}
			return null;
		}

		internal PanelControl GetParentPanel(string childControlName) {
			// A child with no recorded parent yields null; otherwise Single expects exactly one
			// panel in the current view to carry the parent's control id.
			if (!CurrentViewState.ControlParents.TryGetValue(childControlName, out var parentControlName)) {
				return null;
			}

			var parentControlState = GetControlState(parentControlName, ControlScope.Root);

			return CurrentViewState.Panels.Single(p => p.ControlState.ControlId == parentControlState.ControlId);
		}

		internal IDictionary<string, object> GetExpressionVariables(ControlScope controlScope) {
			var dict = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			// Only visible controls contribute, each writing its own variables into the shared
			// dictionary, so a later control can overwrite a key an earlier one set.
			foreach (var cs in _ControlStateLookup.Values.Where(_ => _.IsVisible)) {
				cs.SetExpressionVariables(dict, controlScope);
			}
			return dict;
		}

		#endregion

		#region Methods

		internal bool UpdateControlValue(string controlName, ControlScope controlScope, object value, bool sendToMonitor, bool isInitializing = false) {
			var controlState = GetControlState(controlName, controlScope);

			if (controlState == null) {
				return false;
			}

			// A null value is replaced by the control's default, so clearing a value restores the
			// default.
			if (value == null) {
				value = controlState.DefaultValue;
			}

			var oldvalue = controlState.Value;
			controlState.Value = value;

			// The original value is recorded only while initializing and not while the form is
			// clearing, so values written during a clear do not become the baseline.
			if (isInitializing && !IsClearingForm()) {
				controlState.SetOriginalValue(value);
			}

			// Reports a change only when ControlState.AreEqual says old and new differ, and
			// notifies only when that holds and sendToMonitor is set; writing 5 over 5 returns
			// false and sends nothing.
			var updated = !ControlState.AreEqual(value, oldvalue);
			if (sendToMonitor && updated) {
				ActivityMonitor.Current.NotifyControlValueChanged(controlState.ControlId, FormId);
			}

			return updated;
		}

		internal void UpdateControlVisibility(ControlState controlState, bool isVisible) {
			// Compared before assigning so the monitor hears only real transitions.
			var updated = controlState.IsVisible != isVisible;
			controlState.IsVisible = isVisible;
			if (updated) {
				ActivityMonitor.Current.NotifyControlVisibilityChanged(controlState.ControlId, FormId, isVisible);
			}
		}

		#endregion

		public ControlState GetControlState(string controlName, ControlScope controlScope) {
			_ControlStateLookup.TryGetValue(controlName, out var controlState);
			// List controls are stored as composites; a non-root scope resolves to the per-scope
			// state, while root scope returns the composite itself, and an unknown name yields
			// null.
			if (controlState is CompositeControlState compositeControlState && controlScope != ControlScope.Root) {
				return compositeControlState.GetSpecificControlState(controlScope);
			}

			return controlState;
		}

		/// <summary>
		/// A root control gets one state under its name. A control inside a list gets one state per
		/// scope, gathered in a composite state held under its name. A state already held for the
		/// name and scope is handed back, so a form built again keeps its values.
		/// </summary>
		internal ControlState AddControlState(int controlId, string controlName, ControlScope controlScope) {
			_ControlStateLookup.TryGetValue(controlName, out var controlState);
			// The id map is refreshed even when the state already exists.
			_ControlNameLookup[controlId] = controlName;

			if (controlScope == ControlScope.Root) {
				if (controlState == null) {
					controlState = CreateControlState<ControlState>(controlId, controlName, controlScope);
					_ControlStateLookup[controlName] = controlState;
				}
				return controlState;
			}

			// A plain state already held under the name is replaced by a new composite, which is
			// always created with root scope.
			if (controlState is not CompositeControlState compositeControlState) {
				compositeControlState = CreateControlState<CompositeControlState>(controlId, controlName, ControlScope.Root);
				_ControlStateLookup[controlName] = compositeControlState;
			}

			var specificControlState = compositeControlState.GetSpecificControlState(controlScope);
			if (specificControlState == null) {
				specificControlState = CreateControlState<ControlState>(controlId, controlName, controlScope);
				compositeControlState.AddSpecificControlState(specificControlState);
			}
			return specificControlState;
		}

		/// <summary>
		/// Every new state starts with Selector set to 1.
		/// </summary>
		private static TControlState CreateControlState<TControlState>(int controlId, string controlName, ControlScope controlScope)
			where TControlState : ControlState, new()
			=> new() {
				ControlId = controlId,
				ControlName = controlName,
				Selector = 1,
				ControlScope = controlScope,
			};

		#region Implementation of IControlValueSetter

		public void SetValue(string controlName, ControlScope controlScope, object value) {
			var cs = GetControlState(controlName, controlScope);
			// The value passes through the renderer, and what the renderer returns is stored; when
			// the current view has no renderer for the id, the state is left unchanged.
			if (CurrentViewState.Controls.TryGetValue(cs.ControlId, out var controlRenderer)) {
				cs.Value = controlRenderer.SetValue(value);
			}
		}

		#endregion

		#region Historic Data

		/// <summary>
		/// Needs a record index to be set, since the provider exists only then.
		/// </summary>
		internal void ClearHistoricData() => _DataProvider.Clear();

		internal void LoadAttachmentDataIntoControl(IEnumerable<XControlData> controlDataList, int controlId, IDataHistoryConsumer consumer, XChartConfig chartConfiguration, bool cascadeUpdate) {
			// Loads nothing unless the consumer takes its data from attachments.
			if (consumer == null || !consumer.UseAttachmentAsDatasource) {
				return;
			}

			// For an uploaded-file source, the file is found by name, and among matching files the
			// newest by SavedDate is used; the control id is then taken from the matching control
			// data, or 0 when none matches.
			if (chartConfiguration.SourceName != string.Empty && (ChartDataSource)chartConfiguration.DataSource == ChartDataSource.File) {
				var filename = chartConfiguration.SourceName;
				BaseChartControlDependency dependency = new ChartControlToFileNameDependency(filename);
				var controlData = controlDataList?.FirstOrDefault(x => dependency.IsDependentOn(x));
				string attachmentId = controlData?.Files.Where(f => dependency.IsDependentOn(f))
					.OrderByDescending(f => f.SavedDate)
					.FirstOrDefault()?.FileID;
				controlId = controlData?.ControlID ?? 0;
				_DataProvider.LoadAttachmentDataIntoConsumers(FormId, dependency, attachmentId, consumer, chartConfiguration, cascadeUpdate);
			} else {
				// Otherwise the control's own id is the source, and the first file of the matching
				// control data is used, with no ordering by date.
				var sourceControlId = controlId;
				BaseChartControlDependency dependency = new ChartControlToControlIdDependency(sourceControlId);
				var controlData = controlDataList?.FirstOrDefault(x => dependency.IsDependentOn(x));
				string attachmentId = controlData?.Files.FirstOrDefault()?.FileID;
				_DataProvider.LoadAttachmentDataIntoConsumers(FormId, dependency, attachmentId, consumer, chartConfiguration, cascadeUpdate);
			}
		}

		internal void LoadHistoricFormDataIntoControls(Guid formUniqueId, DateTime? versionDate, ViewState viewState) {
			// Without a record there is no provider, so nothing is loaded.
			if (!RecordIndexId.HasValue) {
				return;
			}

			// Consumers fed from attachments are left out here; they are loaded through
			// LoadAttachmentDataIntoControl.
			var consumers = viewState.Controls.Values.OfType<IDataHistoryConsumer>().ToList();
			var dataHistoryConsumers = new List<IDataHistoryConsumer>(consumers.Where(_ => !_.UseAttachmentAsDatasource));
			_DataProvider.LoadFormDataIntoConsumers(formUniqueId, versionDate, dataHistoryConsumers);
		}

		internal void UpdateAttachmentDataInConsumers(int controlId, string attachmentGuid, string data) {
			_DataProvider.UpdateAttachmentDataInConsumers(controlId, attachmentGuid, data);
		}

		#endregion

		public void Dispose() {
			_DataProvider?.Dispose();
		}

		/// <summary>
		/// Exposes the root-scope expression variables to key-value consumers.
		/// </summary>
		public IDictionary<string, object> Provide() {
			return GetExpressionVariables(ControlScope.Root);
		}
	}
}
