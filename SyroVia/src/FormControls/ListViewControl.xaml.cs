using Syncfusion.ListView.XForms;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Common;
using SyroVia.Diagnostics;
using SyroVia.FormControls.Events;
using SyroVia.FormControls.Expressions;
using SyroVia.FormControls.Items;
using SyroVia.FormControls.Items.Providers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Dalrinor.Protobuf;
using SyroVia.FormControls.Controllers;

namespace SyroVia.FormControls
{
    /// <summary>
    /// Represents a custom control that renders repeated groups of XControls.
    /// </summary>
    public partial class ListViewControl : Frame, IValueProvider, IFormControl, IItemsControl, ISelectedGroupMemberChangedListener
    {
        /// <summary>
        /// Bound once as the list view's source and refilled in place with ReplaceRange, so the
        /// list view never needs a new source.
        /// </summary>
        private readonly ObservableRangeCollection<Item> items = new ObservableRangeCollection<Item>();
        private List<Item> itemsList;
        /// <summary>
        /// Gets and sets the list of items to be bound to the control.
        /// </summary>
        public List<Item> ItemsList
        {
            get => itemsList;
            // The previous list is kept so ReplaceItems can skip work when the rows are unchanged.
            set
            {
                var lastItemsList = itemsList;
                itemsList = value;
                ReplaceItems(lastItemsList, value);
            }
        }
        private readonly double itemHeight;
        private readonly double maximumHeightRequest;
        private readonly IExpressionManager expressionManager;
        private readonly FormControlFactory controlFactory;
        private readonly IGroupMemberController groupMemberController;
        private readonly FormRenderState formRenderState;
        private readonly Action<IFormControl, ControlState, double, double> onHeightChanged;
        private readonly Action<IValueProvider, ControlState, object> onValueChanged;
        private readonly IDictionary<int, XControl> controls;

        /// <summary>
        /// Row index reported to expressions under the control's name; reset to 0 whenever the rows
        /// change.
        /// </summary>
        private int selectedRowIndex;
        #region Bindable Properties

        private ControlState controlState;
        private readonly IItemsProvider itemsProvider;
        /// <summary>
        /// Gets the control state value that belongs to the <see cref="ListViewControl"/>.
        /// </summary>
        /// <remarks>The control state should be obtained from the <see cref="FormRenderState"/>.</remarks>
        public ControlState ControlState { get => controlState; set => controlState = value; }

        /// <summary>
        /// Gets and sets whether the control is modifiable by a user.
        /// </summary>
        /// <remarks>Default value is <see langword="false"/>.</remarks>
        public bool IsReadOnly { get => !listView.IsEnabled; set => listView.IsEnabled = !value; }

        private FontAttributes fontAttributes;
        /// <summary>
        /// Gets and sets the font attributes of the control's text content.
        /// </summary>
        public FontAttributes FontAttributes { get => fontAttributes; set => fontAttributes = value; }

        private string fontFamily;
        /// <summary>
        /// Gets and sets the name of the font family of the control's text.
        /// </summary>
        /// <remarks>Default value is <see langword="null"/>.</remarks>
        public string FontFamily { get => fontFamily; set => fontFamily = value; }

        private double fontSize;
        /// <summary>
        /// Gets and sets the font size of the control's text.
        /// </summary>
        public double FontSize { get => fontSize; set => fontSize = value; }

        private Color textColor;
        /// <summary>
        /// Gets and sets the color of the control's text.
        /// </summary>
        public Color TextColor { get => textColor; set => textColor = value; }

        private ThemeController themeController;
        /// <summary>
        /// Gets and sets the <see cref="ThemeController"/> containing information about control themes.
        /// </summary>
        public ThemeController ThemeController { get => themeController; set => themeController = value; }

        private int? zIndex;
        /// <summary>
        /// Gets and sets the index representation of the control's visibility, where a higher index implies a higher degree of visibility of the control relative to other controls in the same index.
        /// </summary>
        /// <remarks>Can also be set via the <see cref="XControl.ZIndex"/> property. A value of <see langword="null"/> implies that the <c>ZIndex</c> is inherited from the control container of the control.</remarks>
        public int? ZIndex { get => zIndex; set => zIndex = value; }

        /// <summary>
        /// Gets and sets the corner radius of the control.
        /// </summary>
        public int? CornerRadius { get => (int)base.CornerRadius; set => base.CornerRadius = value.GetValueOrDefault(); }

        #endregion Bindable Properties

        #region IValueProvider Properties

        /// <summary>
        /// Accepts a value for the <see cref="ListViewControl"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The same value that was set, to enable consistent patterns.</returns>
        public object SetValue(object value) => value;

        /// <summary>
        /// Gets the mappings of property names to their value getters.
        /// </summary>
        public IDictionary<string, Func<object, object>> PropertyMappings => new Dictionary<string, Func<object, object>>
        {
            [ControlState.ControlName] = o => this.selectedRowIndex,
            [$"{ControlState.ControlName}.Count"] = o => items.Count,
            [$"{ControlState.ControlName}.AllItemsCount"] = o => ControlState.AllItems.Count
        };

        public string ValuePath => ControlState.ControlName;

        #endregion IValueProvider Properties

        #region Select Item Request Event
        private event EventHandler<SelectItemEventArgs> requestSelectItem;
        public event EventHandler<SelectItemEventArgs> RequestSelectItem
        {
            add => requestSelectItem += value;
            remove => requestSelectItem -= value;
        }

        #endregion Select Item Request Event

        public Item ConcreteSelectedItem => null;

        public bool SupportsMultipleSelection => false;

        public IItemsProvider ItemsProvider => itemsProvider;

        internal ListViewControl(FormControlFactory controlFactory, IEnumerable<XControl> controls, double itemHeight, double maximumHeightRequest, IExpressionManager expressionManager, IItemsProvider itemsProvider, IGroupMemberController groupMemberController, FormRenderState formRenderState, Action<IFormControl, ControlState, double, double> onHeightChanged, Action<IValueProvider, ControlState, object> onValueChanged)
        {
            InitializeComponent();

            this.controlFactory = controlFactory;
            // Keyed by the numeric control ID; two template controls with the same ID make
            // ToDictionary throw.
            this.controls = controls.ToDictionary(o => o.ControlID.ToIntInvariant(), o => o);
            this.itemHeight = itemHeight;
            this.maximumHeightRequest = maximumHeightRequest;
            this.expressionManager = expressionManager;
            this.itemsProvider = itemsProvider;
            this.groupMemberController = groupMemberController;
            this.formRenderState = formRenderState;
            this.onHeightChanged = onHeightChanged;
            this.onValueChanged = onValueChanged;
            // Each template control gets a form-level state with scope -1, meaning not bound to
            // any row, and controls in a named group make this list follow that group's selection.
            foreach (var control in controls)
            {
                if(control.GroupName.HasContent())
                    this.groupMemberController.RegisterSelectedMemberChangedListener(control.GroupName, this);
                this.formRenderState.AddControlState(control.ControlID.ToIntInvariant(), control.Name, new ControlScope(control.ControlID.ToIntInvariant(), -1));
            }
            listView.ItemSize = itemHeight;
            // Every row is built by CreateRow, which makes a fresh set of controls for the row's
            // data item.
            listView.ItemTemplate = new DataTemplate(() => CreateRow());
            listView.ItemSpacing = 0;
            listView.ItemsSource = items;
            // RecreateListView rebuilds the list view when its source changes, so rows do not keep
            // controls from earlier items.
            listView.ItemsSourceChangeCachingStrategy = ItemsSourceChangeCachingStrategy.RecreateListView;
        }

        private void ReplaceItems(List<Item> lastItemsList, List<Item> newItemsList)
        {
            // A null previous list counts as empty. Rows are compared only by Id and order,
            // so the same IDs in the same order leave the view, height and selection untouched. A
            // null new list throws here.
            if ((lastItemsList ?? new List<Item>()).SequenceEqual(newItemsList, new LambaEqualityComparer<Item>((a, b) => a.Id == b.Id)))
                return;
            items.ReplaceRange(newItemsList);
            var controlHeightRequest = HeightRequest;
            // Height grows with the row count, capped by the maximum when it is positive: 5 rows
            // of 40 with a maximum of 150 gives 150; with a maximum of 0 it gives 200.
            var expectedHeight = newItemsList.Count * itemHeight;
            HeightRequest = maximumHeightRequest > 0 ? Math.Min(maximumHeightRequest, expectedHeight) : expectedHeight;
            listView.HeightRequest = HeightRequest;
            // The parent gets the old and new heights so it can move the controls around this one.
            onHeightChanged(this, ControlState, controlHeightRequest, HeightRequest);
            // The selection goes back to the first row even if the new list is empty.
            SetSelectedRowIndex(0);
            listView.RefreshView();
        }

        /// <summary>
        /// A group member was selected inside a row; the scope ID of that member becomes the
        /// selected row index.
        /// </summary>
        public void OnSelectedControlScopeChanged(ControlScope controlScope) => SetSelectedRowIndex(controlScope.ScopeId);

        private void SetSelectedRowIndex(int selectedRowIndex)
        {
            this.selectedRowIndex = selectedRowIndex;
            // Listeners are notified on every call, even when the index is unchanged.
            onValueChanged(this, ControlState, this.selectedRowIndex);
        }

        /// <summary>
        /// Rows take the list control's current height and width requests.
        /// </summary>
        public View CreateRow() =>
            new ListViewControlRow(expressionManager, controls, ControlState.ControlId, controlFactory)
            {
                HeightRequest = HeightRequest,
                WidthRequest = WidthRequest,
                BackgroundColor = Color.Transparent
            };

        double IFormControl.HeightRequest { get => base.HeightRequest; set => base.HeightRequest = value; }
        Color IFormControl.BackgroundColor { get => base.BackgroundColor; set => base.BackgroundColor = value; }
        Color IFormControl.BorderColor { get => base.BorderColor; set => base.BorderColor = value; }
        bool IFormControl.IsEnabled { get => base.IsEnabled; set => base.IsEnabled = value; }
        double IFormControl.WidthRequest { get => base.WidthRequest; set => base.WidthRequest = value; }
    }

    /// <summary>
    /// Represents a row of controls that follow a row item and are subject to its binding context.
    /// </summary>
    public class ListViewControlRow : AbsoluteLayout
    {
        /// <summary>
        /// The <see cref="IExpressionManager"/> used to register the expressions of the <see cref="ListViewControlRow"/> with.
        /// </summary>
        private readonly IExpressionManager expressionManager;
        private readonly IDictionary<int, XControl> controls;
        private readonly int listViewControlId;
        private readonly FormControlFactory controlFactory;

        internal ListViewControlRow(IExpressionManager expressionManager, IDictionary<int, XControl> controls, int listViewControlId, FormControlFactory controlFactory)
        {
            this.expressionManager = expressionManager;
            this.controls = controls;
            this.listViewControlId = listViewControlId;
            this.controlFactory = controlFactory;
        }

        /// <summary>
        /// Rows are reused for other items, so the controls are rebuilt each time a row gets a new
        /// DataSourceItem; any other binding context leaves the row as it is.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (!(BindingContext is DataSourceItem item))
                return;
            LogService.Debug($"On {nameof(ListViewControlRow)} changed to item {item.Id}");
            Children.Clear();
            IDictionary<string, IList<string>> schemaMapping = new Dictionary<string, IList<string>>();
            ICollection<string> created = new HashSet<string>();
            // All controls in the row share one scope keyed by this list and the item's ID, so
            // their expressions and values stay apart from other rows.
            ControlScope controlScope = new ControlScope(listViewControlId, item.Id);
            foreach (var control in controls)
            {
                // Controls are placed absolutely by their configured X and Y offsets within the
                // row.
                IFormControl instance = controlFactory.Create(control.Value, Enumerable.Empty<XControl>(), controlScope);
                Children.Add((View)instance);
                ((View)instance).TranslationX = control.Value.X;
                ((View)instance).TranslationY = control.Value.Y;
                // A control whose expressions fail to register is still shown and configured; the
                // error is only logged.
                try
                {
                    expressionManager.RegisterControlExpressions(schemaMapping, controls[instance.ControlState.ControlId], instance, instance.ControlState, controlScope, item.OverridingRecordIndexId);
                }
                catch (Exception e)
                {
                    LogService.Error("Unable to register expressions for control.", e);
                }
                created.Add(instance.ControlState.ControlName);
                item.ConfigureControlState(instance.ControlState);
            }
            // Item properties become scoped values before evaluation, so expressions see the row's
            // data on the first pass.
            foreach (var prop in item.Properties)
                expressionManager.SetScopedValue(controlScope, prop.Key, prop.Value);
            expressionManager.EvaluateExpressionsForScope(controlScope);
        }
    }
}
