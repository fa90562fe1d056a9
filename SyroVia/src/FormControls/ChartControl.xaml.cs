/*
 * Shows a Syncfusion chart as a read-only form control and hands all data handling to the injected
 * ChartController. History arrives through either SetHistoryItems overload. The controller first
 * extracts data sets from it, then SetHistoryItemsCommon has the builder redraw the XAML-declared
 * sfChart from the controller, the view's resources and the current theme. ThemeController must be
 * assigned before any history call, because SetHistoryItemsCommon reads its CurrentTheme.
 */
using System;
using System.Collections.Generic;

using SyroVia.Data.Models;
using SyroVia.Diagnostics;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Syncfusion.SfChart.XForms;

using SyroVia.FormControls.Controllers;

namespace SyroVia.FormControls
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ChartControl : ContentView, IFormControl, IDataHistoryConsumer
  {
    readonly SyncFusionChartBuilder syncFusionChartBuilder = new SyncFusionChartBuilder();

    private readonly ChartController _chartController;

    public ChartControl(ChartController chartController)
    {
      _chartController = chartController;

      InitializeComponent();

      // The view is its own binding context, so XAML bindings resolve against properties such as
      // BorderColor.
      BindingContext = this;
    }

    private Color _borderColor;
    public Color BorderColor
    {
      get { return _borderColor; }

      set
      {
        // An equal value returns early, so no PropertyChanged event fires when nothing changed.
        if (_borderColor == value)
        {
          return;
        }
        _borderColor = value;

        OnPropertyChanged(nameof(BorderColor));
      }
    }
    public ControlState ControlState { get; set; }
    public FontAttributes FontAttributes { get; set; }
    public string FontFamily { get; set; }
    public double FontSize { get; set; }
    /// <summary>
    /// The getter always returns true and the setter discards any assignment.
    /// </summary>
    public bool IsReadOnly { get { return true;  } set { } }
    public Color TextColor { get; set; }
    public ThemeController ThemeController { get; set; }
    public int? ZIndex { get; set; }
    public int? CornerRadius { get; set;  }

    /// <summary>
    /// Stores nothing and returns the given value unchanged.
    /// </summary>
    public object SetValue(object value)

    {
      return value;
    }
    #region IDataHistoryConsumer

    public bool ListenForUpdates
    {
      get { return _chartController.ListenForUpdates; }
    }
    public bool UseAttachmentAsDatasource
    {
      get { return _chartController.UseAttachmentAsDatasource; }
    }
    public Guid[] GetExternalDataSourcesFormIds(Guid currentFormId)
    {
      return _chartController.GetExternalDataSourcesFormIds(currentFormId);
    }
    public void SetHistoryItems(IEnumerable<FormData> formDatas)
    {
      _chartController.ExtractDataSets(formDatas);
      SetHistoryItemsCommon();
    }
    public void SetHistoryItems(IReadOnlyCollection<SeriesHistory> seriesDataPoints)
    {
      LogService.Debug("ChartControl.SetHistoryItems");
      _chartController.ExtractDataSets(seriesDataPoints);
      LogService.Debug("ChartControl.SetHistoryItems#2");

      SetHistoryItemsCommon();

      LogService.Debug("ChartControl.SetHistoryItems#3");

    }
    public void SetNoHistoryItems()
    {
      // An empty list still runs data-set extraction and the chart build, so the chart is drawn
      // with no form data.
      SetHistoryItems(new List<FormData>());
    }
    public void SetHistoryItemsCommon()
    {
      syncFusionChartBuilder.BuildChart(_chartController, sfChart, Resources, ThemeController.CurrentTheme);
    }
    #endregion
  }
}
