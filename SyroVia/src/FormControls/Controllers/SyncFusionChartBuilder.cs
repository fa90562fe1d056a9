/*
 * Turns a ChartController's series into a configured Syncfusion SfChart. BuildChart first sets up
 * the theme-coloured x and y axes and the optional fixed y range. It then clears the chart and
 * dispatches each series by its ChartType to a Build* method. Each Build* method creates the
 * matching Syncfusion series and passes it through SetSeriesProperties, which binds it to the
 * chart's axes and sets its legend, tooltip and x binding path. Line-like series go through a
 * shared helper that picks the series type and marker visibility from the item count, and tooltip
 * templates come from a static cache keyed by resource name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Syncfusion.SfChart.XForms;
using SyroVia.FormControls.Charts;
using SyroVia.Controls;
using Xamarin.Forms;
using ChartSeries = Syncfusion.SfChart.XForms.ChartSeries;

namespace SyroVia.FormControls.Controllers
{
    internal class SyncFusionChartBuilder
    {
        /// <summary>
        /// Shared by every instance and keyed only by resource name, so the first
        /// ResourceDictionary that supplies a given name decides the template returned on all later
        /// calls, whatever dictionary those calls pass.
        /// </summary>
        private static readonly IDictionary<string, DataTemplate> TemplateCache = new Dictionary<string, DataTemplate>();

        private bool _isChartLoaded;

        public SyncFusionChartBuilder()
        {
            
        }

        /// <summary>
        /// Changes are made between SuspendSeriesNotification and ResumeSeriesNotification so the
        /// chart is not redrawn for each intermediate change. The axes are assigned to the chart
        /// before any series is built, because SetSeriesProperties reads sfChart.PrimaryAxis and
        /// SecondaryAxis to attach Cartesian series.
        /// </summary>
        internal void BuildChart(ChartController chartController, SfChart sfChart, ResourceDictionary resourceDictionary, Theme theme)
        {
            sfChart.SuspendSeriesNotification();

            sfChart.Legend.LabelStyle.TextColor = theme.TextColor.Value;

            ChartAxis primaryAxis;
            if (chartController.IsXAxisDateBased)
            {
                DateTimeAxis dateTimeAxis = new DateTimeAxis()
                {
                    RangePadding = DateTimeRangePadding.Round
                };

                dateTimeAxis.LabelStyle.TextColor = theme.TextColor.Value;
                // A date-based x axis labels its ticks with the four-digit year only.
                dateTimeAxis.LabelStyle.LabelFormat = "yyyy";

                primaryAxis = dateTimeAxis;
            }
            else
            {
                NumericalAxis xAxis = new NumericalAxis()
                {
                    RangePadding = NumericalPadding.Round
                };

                xAxis.LabelStyle.TextColor = theme.TextColor.Value;
                primaryAxis = xAxis;
            }

            primaryAxis.ShowTrackballInfo = false;

            NumericalAxis yAxis = new NumericalAxis()
            {
                RangePadding = NumericalPadding.Round,
                EnableAutoIntervalOnZooming = true
            };
            yAxis.LabelStyle.TextColor = theme.TextColor.Value;

            sfChart.PrimaryAxis = primaryAxis;
            sfChart.SecondaryAxis = yAxis;

            // The y range is fixed only when the controller supplies both bounds; otherwise the
            // axis keeps its automatic range.
            AssignYMinMax(chartController, yAxis);

            // Existing series are removed so repeated calls rebuild the chart rather than append
            // to it.
            sfChart.Series.Clear();

            foreach (Charts.ChartSeries series in chartController.SeriesData)
            {
                switch (series.Type)
                {
                    case ChartType.Line:
                        BuildLineChart(series, sfChart, GetTemplate("ChartTooltipTemplate", resourceDictionary), chartController.IsXAxisDateBased);
                        break;
                    // Range types are cast to ChartRangeSeries, so a series with a range Type must
                    // actually be that subclass or the cast throws InvalidCastException.
                    case ChartType.RangeArea:
                        BuildRangeAreaChart((ChartRangeSeries)series, sfChart, GetTemplate("RangeTooltipTemplate", resourceDictionary), chartController.IsXAxisDateBased);
                        break;
                    case ChartType.RangeColumn:
                        BuildRangeColumnChart((ChartRangeSeries)series, sfChart, GetTemplate("RangeTooltipTemplate", resourceDictionary), chartController.IsXAxisDateBased);
                        break;
                    case ChartType.Bar:
                        BuildBarChart(series, sfChart, GetTemplate("ChartTooltipTemplate", resourceDictionary), chartController.IsXAxisDateBased);
                        break;
                    case ChartType.Radar:
                        BuildRadarChart(series, sfChart, GetTemplate("ChartTooltipTemplate", resourceDictionary), chartController.IsXAxisDateBased);
                        break;
                    case ChartType.Polar:
                        BuildPolarChart(series, sfChart, GetTemplate("ChartTooltipTemplate", resourceDictionary), chartController.IsXAxisDateBased);
                        break;
                    case ChartType.Pie:
                        BuildPieChart(series, sfChart, GetTemplate("ChartTooltipTemplate", resourceDictionary), chartController.IsXAxisDateBased);
                        break;
                    case ChartType.Doughnut:
                        BuildDoughnutchart(series, sfChart, GetTemplate("ChartTooltipTemplate", resourceDictionary), chartController.IsXAxisDateBased);
                        break;
                    case ChartType.Bubble:
                        BuildBubbleChart(series, sfChart, GetTemplate("ChartTooltipTemplate", resourceDictionary), chartController.IsXAxisDateBased);
                        break;
                    case ChartType.Spline:
                        BuildSplineChart(series, sfChart, GetTemplate("ChartTooltipTemplate", resourceDictionary), chartController.IsXAxisDateBased);
                        break;
                    case ChartType.Point:
                        BuildScatterChart(series, sfChart, GetTemplate("ChartTooltipTemplate", resourceDictionary), chartController.IsXAxisDateBased);
                        break;
                    // Any ChartType not listed here throws, while None is skipped so that series
                    // adds nothing to the chart.
                    default:
                        throw new ArgumentOutOfRangeException();
                    case ChartType.None:
                        continue;
                }
            }

            sfChart.ResumeSeriesNotification();

            _isChartLoaded = true;
        }

        /// <summary>
        /// Returns the cached template if one exists; otherwise it looks the name up in the given
        /// dictionary, stores the result in the cache and returns it.
        /// </summary>
        private static DataTemplate GetTemplate(string templateName, ResourceDictionary resourceDictionary)
        {
            if (TemplateCache.ContainsKey(templateName))
            {
                return TemplateCache[templateName];
            }

            DataTemplate dataTemplate = (DataTemplate)resourceDictionary[templateName];

            TemplateCache.Add(templateName, dataTemplate);
            return dataTemplate;
        }

        /// <summary>
        /// A line series is built by the shared helper, which picks LineSeries or FastLineSeries
        /// from the item count.
        /// </summary>
        private static void BuildLineChart(Charts.ChartSeries series, SfChart sfChart, DataTemplate toolTipTemplate, bool isXAxisDateBased)
        {
            sfChart.Series.Add(
                CreateXyDataSeries(
                    sfChart,
                    series.Label,
                    series.SeriesColor,
                    series.DataItems,
                    "YValue",
                    toolTipTemplate, 
                    isXAxisDateBased)
                );
        }

        private static void BuildSplineChart(Charts.ChartSeries series, SfChart sfChart, DataTemplate toolTipTemplate, bool isXAxisDateBased)
        {
            // Monotonic splines pass through each point without overshooting between them.
            var splineSeries = new SplineSeries()
            {
                ItemsSource = series.DataItems,
                YBindingPath = "YValue",

                SplineType = SplineType.Monotonic
            };

            SetSeriesProperties(splineSeries, sfChart, series.Label, series.SeriesColor, toolTipTemplate, isXAxisDateBased);

            SetMarkerFromNumberOfItems(splineSeries, series.SeriesColor);

            sfChart.Series.Add(splineSeries);
        }

        private static void BuildBarChart(Charts.ChartSeries series, SfChart sfChart, DataTemplate toolTipTemplate, bool isXAxisDateBased)
        {
            // IsTransposed swaps the axes so bars run horizontally, and Width 0.8 leaves a gap
            // between neighbouring bars.
            var barSeries = new BarSeries()
            {
                ItemsSource = series.DataItems,
                YBindingPath = "YValue",

                Width = 0.8d,
                IsTransposed = true
            };

            SetSeriesProperties(barSeries, sfChart, series.Label, series.SeriesColor, toolTipTemplate, isXAxisDateBased);

            // Bars always get visible markers in the series colour, whatever the item count.
            SetMarkerFromChartType(barSeries, series);

            sfChart.Series.Add(barSeries);
        }

        private static void BuildBubbleChart(Charts.ChartSeries series, SfChart sfChart, DataTemplate toolTipTemplate, bool isXAxisDateBased)
        {
            var bubbleSeries = new BubbleSeries()
            {
                ItemsSource = series.DataItems,
                YBindingPath = "YValue"
            };

            SetSeriesProperties(bubbleSeries, sfChart, series.Label, series.SeriesColor, toolTipTemplate, isXAxisDateBased);

            sfChart.Series.Add(bubbleSeries);
        }

        private static void BuildDoughnutchart(Charts.ChartSeries series, SfChart sfChart, DataTemplate toolTipTemplate, bool isXAxisDateBased)
        {
            var doughnutSeries = new DoughnutSeries()
            {
                ItemsSource = series.DataItems,
                YBindingPath = "YValue",

                ExplodeOnTouch = true
            };

            SetSeriesProperties(doughnutSeries, sfChart, series.Label, series.SeriesColor, toolTipTemplate, isXAxisDateBased);

            sfChart.Series.Add(doughnutSeries);
        }

        private static void BuildPieChart(Charts.ChartSeries series, SfChart sfChart, DataTemplate toolTipTemplate, bool isXAxisDateBased)
        {
            var PieSeries = new PieSeries()
            {
                ItemsSource = series.DataItems,
                YBindingPath = "YValue",
                ExplodeOnTouch = true
            };

            SetSeriesProperties(PieSeries, sfChart, series.Label, series.SeriesColor, toolTipTemplate, isXAxisDateBased);

            sfChart.Series.Add(PieSeries);
        }

        private static void BuildScatterChart(Charts.ChartSeries series, SfChart sfChart, DataTemplate toolTipTemplate, bool isXAxisDateBased)
        {
            // A scatter chart is drawn as a LineSeries with zero stroke width, so only the data
            // markers show.
            var lineSeries = new LineSeries
            {
                ItemsSource = series.DataItems,
                YBindingPath = "YValue",

                LegendIcon = ChartLegendIcon.Circle,
                StrokeWidth = 0
            };

            SetSeriesProperties(lineSeries, sfChart, series.Label, series.SeriesColor, toolTipTemplate, isXAxisDateBased);

            SetMarkerFromNumberOfItems(lineSeries, series.SeriesColor);

            sfChart.Series.Add(lineSeries);
        }

        private static void BuildPolarChart(Charts.ChartSeries series, SfChart sfChart, DataTemplate toolTipTemplate, bool isXAxisDateBased)
        {
            var polarSeries = new PolarSeries()
            {
                ItemsSource = series.DataItems,
                YBindingPath = "YValue"
            };

            SetSeriesProperties(polarSeries, sfChart, series.Label, series.SeriesColor, toolTipTemplate, isXAxisDateBased);

            sfChart.Series.Add(polarSeries);
        }

        private static void BuildRadarChart(Charts.ChartSeries series, SfChart sfChart, DataTemplate toolTipTemplate, bool isXAxisDateBased)
        {
            var PolarSeries = new RadarSeries()
            {
                ItemsSource = series.DataItems,
                YBindingPath = "YValue"
            };

            SetSeriesProperties(PolarSeries, sfChart, series.Label, series.SeriesColor, toolTipTemplate, isXAxisDateBased);

            sfChart.Series.Add(PolarSeries);
        }

        private static void BuildRangeAreaChart(ChartRangeSeries series, SfChart sfChart, DataTemplate toolTipTemplate, bool isXAxisDateBased)
        {
            // The shaded band between the high and low values is drawn with no outline at 20%
            // opacity.
            var rangeAreaSeries = new RangeAreaSeries
            {
                ItemsSource = series.DataItems,
                High = "HighValue",
                Low = "LowValue",
                StrokeColor = Color.Transparent,
                StrokeWidth = 0,
                Opacity = 0.2
            };

            SetSeriesProperties(rangeAreaSeries, sfChart, series.Label, series.SeriesColor, toolTipTemplate, isXAxisDateBased);

            sfChart.Series.Add(rangeAreaSeries);

            // Two extra line series are added over the band, one bound to HighValue and one to
            // LowValue, so each boundary gets its own colour, legend entry and tooltip. With three
            // chart series per range series, one range series adds three entries to
            // sfChart.Series.
            sfChart.Series.Add(CreateXyDataSeries(sfChart, series.HighLabel, series.HighColor, series.DataItems, "HighValue", toolTipTemplate, isXAxisDateBased));
            sfChart.Series.Add(CreateXyDataSeries(sfChart, series.LowLabel, series.LowColor, series.DataItems, "LowValue", toolTipTemplate, isXAxisDateBased));
        }

        private static void BuildRangeColumnChart(ChartRangeSeries series, SfChart sfChart, DataTemplate toolTipTemplate, bool isXAxisDateBased)
        {
            var rangeColumnSeries = new RangeColumnSeries
            {
                ItemsSource = series.DataItems,
                High = "HighValue",
                Low = "LowValue"
            };

            SetSeriesProperties(rangeColumnSeries, sfChart, series.Label, series.SeriesColor, toolTipTemplate, isXAxisDateBased);

            sfChart.Series.Add(rangeColumnSeries);
        }

        /// <summary>
        /// Only Cartesian series are tied to the chart's primary and secondary axes; pie, doughnut
        /// and similar series skip that step.
        /// </summary>
        private static void SetSeriesProperties(ChartSeries chartSeries, SfChart sfChart, string label, Color colour, DataTemplate toolTipTemplate, bool isXAxisDateBased)
        {
            chartSeries.Color = colour;
            chartSeries.Label = label;

            var cartesianSeries = chartSeries as CartesianSeries;

            if (cartesianSeries != null)
            {
                cartesianSeries.XAxis = sfChart.PrimaryAxis;
                cartesianSeries.YAxis = sfChart.SecondaryAxis;
            }

            // A null, empty or whitespace label hides the series from the legend and, through the
            // check below, leaves its tooltip off.
            chartSeries.IsVisibleOnLegend = !string.IsNullOrWhiteSpace(label);

            // Date-based charts bind x to XValue, and all others bind to XCategoricalValue, which
            // must therefore exist on the data items.
            chartSeries.XBindingPath = isXAxisDateBased ? "XValue" : "XCategoricalValue";
            chartSeries.LegendIcon = ChartLegendIcon.SeriesType;
            chartSeries.EnableAnimation = true;
            chartSeries.EnableDataPointSelection = false;

            if (chartSeries.IsVisibleOnLegend)
            {
                chartSeries.EnableTooltip = true;
                chartSeries.TooltipTemplate = toolTipTemplate;
            }
        }

        private static void SetMarkerFromChartType(ChartSeries chartSeries, Charts.ChartSeries series)
        {
            chartSeries.DataMarker = new ChartDataMarker
            {
                ShowLabel = false,
                MarkerColor = series.SeriesColor,
                ShowMarker = true
            };
        }

        /// <summary>
        /// ItemsSource must implement IList, because the cast throws otherwise. Markers show only
        /// for fewer than 50 items; for example, 49 items show markers and 50 do not.
        /// </summary>
        private static void SetMarkerFromNumberOfItems(ChartSeries chartSeries, Color colour)
        {
            var showMarker = ((IList)chartSeries.ItemsSource).Count < 50u;
            chartSeries.DataMarker = new ChartDataMarker
            {
                MarkerWidth = 8,
                MarkerHeight = 8,
                ShowLabel = false,
                MarkerColor = colour,
                ShowMarker = showMarker
            };
        }

        /// <summary>
        /// Data with fewer than 50 items gets a LineSeries, and larger data gets a FastLineSeries
        /// with a 1-pixel stroke. Either way, propName picks which property of each item supplies
        /// y.
        /// </summary>
        private static XyDataSeries CreateXyDataSeries(SfChart sfChart, string label, Color colour, IList data, string propName, DataTemplate toolTipTemplate, bool isXAxisDateBased)
        {
            ChartSeries series;

            if (data.Count < 50)
            {
                series = new LineSeries();
            }
            else
            {
                series = new FastLineSeries
                {
                    StrokeWidth = 1
                };
            }

            // ItemsSource is set before SetMarkerFromNumberOfItems runs, since that method counts
            // it.
            series.ItemsSource = data;
            ((XyDataSeries)series).YBindingPath = propName;

            SetSeriesProperties(series, sfChart, label, colour, toolTipTemplate, isXAxisDateBased);

            SetMarkerFromNumberOfItems(series, colour);

            return (XyDataSeries)series;
        }

        /// <summary>
        /// If either bound is missing, neither is applied. When both are present, Maximum is set
        /// before Minimum.
        /// </summary>
        private void AssignYMinMax(ChartController chartController, NumericalAxis axis)
        {
            if (!chartController.MaximumYValue.HasValue || !chartController.MinimumYValue.HasValue)
            {
                return;
            }

            axis.Maximum = chartController.MaximumYValue.Value;
            axis.Minimum = chartController.MinimumYValue.Value;
        }
    }
}
