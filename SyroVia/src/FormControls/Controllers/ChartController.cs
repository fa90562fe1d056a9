/*
 * Turns a chart configuration into chart series and fills them with points, either from saved form
 * entries or from named history sets. The constructor reads the series templates and keeps their
 * colours in PopulateChartSeries, then CreateSeriesFromTemplates builds the series list from those
 * templates. Each ExtractDataSets overload first calls Clear, which empties the points but keeps
 * the series and any fixed Y limits, then adds new points to the matching series. Series match
 * form entries by form id and history sets by name. DataItemColorSelector hands out colours in
 * turn and darkens each one after it is used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Google.Protobuf.Collections;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;
using SyroVia.FormControls.Charts;
using ChartType = SyroVia.FormControls.Charts.ChartType;
using ProtobufChartType = Dalrinor.Protobuf.XChartType;


namespace SyroVia.FormControls.Controllers
{
    public partial class ChartController
    {
        /// <summary>
        /// The order matters: _dataSource must be set before PopulateChartSeries reads it, and
        /// PopulateChartSeries must fill the template and colour lists before
        /// CreateSeriesFromTemplates reads them.
        /// </summary>
        public ChartController(Dalrinor.Protobuf.XChartConfig chartConfig, int controlWidth, bool listenForUpdates)
        {
            ControlWidth = controlWidth;

            _dataSource = (ChartDataSource)chartConfig.DataSource;

            ListenForUpdates = listenForUpdates;

            // The Y range is fixed when either limit is nonzero, and then both are taken as given,
            // so min 0 and max 100 fixes the axis to 0..100, while min 0 and max 0 leaves the Y
            // range free.
            if (chartConfig.YAxisMin != 0 || chartConfig.YAxisMax != 0)
            {
                MaximumYValue = chartConfig.YAxisMax;
                MinimumYValue = chartConfig.YAxisMin;
                IsYAxisFixed = true;
            }

            PopulateChartSeries(chartConfig);
            CreateSeriesFromTemplates();
        }

        /// <summary>
        /// The width of the chart control.
        /// </summary>
        public int ControlWidth { get; }

        /// <summary>
        /// Flag indicating all series types configured on the chart are linear in nature
        /// </summary>
        /// <seealso cref="ArePolarSeries"/>
        public bool AreLinearSeries { get; private set; }

        /// <summary>
        /// Flag indicating any series type configured on the chart is Polar
        /// </summary>
        /// <seealso cref="AreLinearSeries"/>
        public bool ArePolarSeries { get; private set; }

        /// <summary>
        /// Flag indicating the chart has been configured to use an attached data source file for
        /// data retrieval.
        /// </summary>
        public bool UseAttachmentAsDatasource { get; private set; }

        /// <summary>
        /// Set to true by the form-entry overload of ExtractDataSets; the history overload sets it
        /// only if some point is a DateTimeDataPoint.
        /// </summary>
        public bool IsXAxisDateBased { get; private set; }

        internal DateTime? MaximumXDate { get; private set; }
        internal DateTime? MinimumXDate { get; private set; }

        internal double? MaximumXValue { get; private set; }
        internal double? MinimumXValue { get; private set; }
        internal double? MaximumYValue { get; private set; }
        internal double? MinimumYValue { get; private set; }

        /// <summary>
        /// Set only in the constructor, and it stops Clear from resetting the Y limits.
        /// </summary>
        internal bool IsYAxisFixed { get; }

        readonly ChartDataSource _dataSource;
        internal bool ListenForUpdates { get; }

        /// <summary>
        /// Holds the built series; Clear empties their points but never removes a series, while
        /// CreateSeriesFromHistory may add or remove series.
        /// </summary>
        internal List<ChartSeries> SeriesData { get; } = new();

        /// <summary>
        /// Converts each entry to a Selection, sorts the entries by local date, applies the time
        /// and count limits, then adds one point per matching series for each entry.
        /// </summary>
        public void ExtractDataSets(IEnumerable<FormData> formDatas)
        {
            Clear();

            IsXAxisDateBased = true;

            ChartRangeSeries rangeSeries;
            // Sorting oldest first matters because FilterEntries relies on SkipWhile and TakeWhile
            // and keeps the newest entries by taking the tail of the list.
            var recentFormData = formDatas
                .Select(Selector)
                .OrderBy(static (x) => x.DateTimeLocal)
                .ToList();
            
            recentFormData = FilterEntries(recentFormData);

            foreach (var formData in recentFormData)
            {
                foreach (var chartSeries in SeriesData.Where(x => x.SourceFormId == formData.FormId))
                {
                    // Range series read two controls from the entry; every other series reads the
                    // single control named in SourceY.
                    rangeSeries = chartSeries as ChartRangeSeries;
                    if (rangeSeries != null)
                    {
                        var high = GetDouble(formData, rangeSeries.HighSourceControlId);
                        var low = GetDouble(formData, rangeSeries.LowSourceControlId);

                        // A point is added only when both values parse, so an entry whose high or
                        // low value is missing or not numeric leaves no gap marker and no point.
                        if (high.HasValue && low.HasValue)
                        {
                            rangeSeries.DataItems.Add(new ChartRangeDataItem
                            {
                                DateTimeLocal = formData.DateTimeLocal,
                                Label = formData.Label,
                                SeriesLabel = rangeSeries.Label,
                                HighLabel = rangeSeries.HighLabel,
                                LowLabel = rangeSeries.LowLabel,
                                High = high,
                                Low = low
                            });
                        }
                    }
                    else
                    {
                        var yVal = GetDouble(formData, chartSeries.SourceY);
                        if (yVal.HasValue)
                        {
                            chartSeries.DataItems.Add(new ChartDataItem
                            {
                                DateTimeLocal = formData.DateTimeLocal,
                                Label = formData.Label,
                                SeriesLabel = chartSeries.Label,
                                YValue = yVal.Value
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the series count match the number of history sets and names the series by position
        /// before adding the points.
        /// </summary>
        public void ExtractDataSets(IReadOnlyCollection<SeriesHistory> seriesDataPoints)
        {
            Clear();

            // One DateTimeDataPoint in any set is enough to make the whole X axis date based.
            IsXAxisDateBased = seriesDataPoints.Any(x => x.DataPoints.Any(x => x is DateTimeDataPoint));

            CreateSeriesFromHistory(seriesDataPoints);

            foreach (var pointSet in seriesDataPoints)
            {
                // A history set fills every series whose source series has its name.
                foreach (var chartSeries in SeriesData.Where(x => x.SourceSeriesName == pointSet.SeriesName))
                {
                    foreach (var point in pointSet.DataPoints.Select(p => p.ToChartDataItem(chartSeries.Label)))
                    {
                        chartSeries.DataItems.Add(point);
                    }
                }
            }            
        }

        /// <summary>
        /// The ids come from the series alone, once each, and include Guid.Empty for any series
        /// whose form text did not parse as a Guid.
        /// </summary>
        public Guid[] GetExternalDataSourcesFormIds(Guid currentFormId)
        {
            return SeriesData.Select(x => x.SourceFormId).Distinct().ToArray();
        }

        /// <summary>
        /// Returns early once any series exists, so the template list is turned into series only
        /// once.
        /// </summary>
        void CreateSeriesFromTemplates()
        {
            if (SeriesData.Any())
            {
                return;
            }

            Dalrinor.Protobuf.XChartSeries rangeHighSource = null;
            Dalrinor.Protobuf.XChartSeries rangeLowSource = null;
            // High and low templates are paired in the order they appear. A RangeHigh that arrives
            // while another RangeHigh is still waiting for its RangeLow turns the waiting one into
            // a plain line series with its own form, sources, label and colour. RangeLow is handled
            // the same way.
            foreach (var template in _chartSeries)
            {
                // Types not listed here, and not RangeUpper or RangeLower, add no series.
                switch (template.Type)
                {
                    case ProtobufChartType.Bar:
                    case ProtobufChartType.Bubble:
                    case ProtobufChartType.Doughnut:
                    case ProtobufChartType.Pie:
                    case ProtobufChartType.PolarArea:
                    case ProtobufChartType.Spline:
                    case ProtobufChartType.Radar:
                    case ProtobufChartType.Point:
                    case ProtobufChartType.Line:
                        CreateChartSeries(template, ConvertChartType(template.Type), template.Label, Xamarin.Forms.Color.FromHex(template.Color));
                        break;

                    case ProtobufChartType.RangeUpper:
                        if (rangeHighSource != null)
                        {
                            CreateChartSeries(rangeHighSource, ChartType.Line, rangeHighSource.Label, Xamarin.Forms.Color.FromHex(rangeHighSource.Color));
                            LogService.Debug($"Promoted ChartSeries between range objects: {rangeHighSource.Label} to line series.");
                        }
                        rangeHighSource = template;
                        break;

                    case ProtobufChartType.RangeLower:
                        if (rangeLowSource != null)
                        {
                            CreateChartSeries(rangeLowSource, ChartType.Line, rangeLowSource.Label, Xamarin.Forms.Color.FromHex(rangeLowSource.Color));
                            LogService.Debug($"Promoted ChartSeries between range objects: {rangeLowSource.Label} to line series.");
                        }
                        rangeLowSource = template;
                        break;
                }


                // Example: templates RangeUpper A, RangeUpper B and RangeLower C. A waits, then B
                // turns A into a line and waits, and C completes the pair B/C. An unpaired upper
                // or lower left after the last template adds no series.
                if (rangeHighSource != null && rangeLowSource != null)
                {
                    // The area takes its colour from the upper template but its form id from the
                    // current template, which is the one that completed the pair.
                    SeriesData.Add(new ChartRangeSeries
                    {
                        Type = ChartType.RangeArea,
                        SeriesColor = Xamarin.Forms.Color.FromHex(rangeHighSource.Color),
                        SourceFormId = Guid.TryParse(template.Form, out var rangeFormId) ? rangeFormId : Guid.Empty,
                        HighSourceControlId = rangeHighSource.SourceY == string.Empty ? rangeHighSource.Control.ToString() : rangeHighSource.SourceY,
                        HighColor = Xamarin.Forms.Color.FromHex(rangeHighSource.Color),
                        HighLabel = rangeHighSource.Label,
                        LowSourceControlId = rangeLowSource.SourceY == string.Empty ? rangeLowSource.Control.ToString() : rangeLowSource.SourceY,
                        LowColor = Xamarin.Forms.Color.FromHex(rangeLowSource.Color),
                        LowLabel = rangeLowSource.Label,
                    });
                    rangeHighSource = null;
                    rangeLowSource = null;
                }
            }
        }

        void CreateChartSeries(Dalrinor.Protobuf.XChartSeries template, ChartType type, string label, Xamarin.Forms.Color color)
        {
            SeriesData.Add(BuildChartSeries(template, type, label, color));
        }
        /// <summary>
        /// SourceY falls back to the control number as text, which is the form GetDouble compares
        /// ControlID against, and an unparsable form gives Guid.Empty.
        /// </summary>
        ChartSeries BuildChartSeries(Dalrinor.Protobuf.XChartSeries template, ChartType type, string label, Xamarin.Forms.Color color)
        {
            return new ChartSeries
            {
                Type = type,
                Label = label,
                SeriesColor = color,
                SourceFormId = Guid.TryParse(template.Form, out var formId) ? formId : Guid.Empty,
                SourceX = template.SourceX,
                SourceY = template.SourceY != string.Empty ? template.SourceY : template.Control.ToString()
            };
        }

        /// <summary>
        /// Creates ChartSeries objects from the chart object data contained within the provided <paramref name="seriesDataPoints"/>
        /// until the count of ChartSeries objects matches the count of SeriesHistory objects.
        /// </summary>
        void CreateSeriesFromHistory(IReadOnlyCollection<SeriesHistory> seriesDataPoints)
        {
            var chartSeries = SeriesData;

            // Example: 2 series and 4 history sets add series at index 2 and 3, coloured
            // _seriesColors[2] and [3] when the configuration had that many colours, and dark grey
            // otherwise.
            for (var i = chartSeries.Count; i < seriesDataPoints.Count; i++)
            {
                var seriesColor = i < _seriesColors.Count ? _seriesColors[i] : Xamarin.Forms.Color.DarkGray;

                chartSeries.Add(new ChartSeries { Type = ChartType.Line, SeriesColor = seriesColor });                
            }

            // Extra series are trimmed from the end, except when there are no history sets at all,
            // in which case every series is kept.
            while (seriesDataPoints.Count > 0 && chartSeries.Count > seriesDataPoints.Count)
            {
                chartSeries.RemoveAt(chartSeries.Count - 1);
            }

            var names = new List<string>(seriesDataPoints.Select(static (x) => x.SeriesName));

            // Names are given by position, so series built from templates are renamed too, and
            // series i reads history set i.
            for (var i = 0; i < Math.Min(chartSeries.Count, names.Count); i++)
            {
                var chartSeriesData = chartSeries[i];
                chartSeriesData.SourceSeriesName = names[i];
                _ = chartSeriesData.SourceSeriesName.HasContent();
            }
        }

        /// <summary>
        /// Resets the series points and the X range before each extraction, so points from an
        /// earlier call are never merged with the new ones.
        /// </summary>
        void Clear()
        {
            foreach (var seriesData in SeriesData) { seriesData.DataItems.Clear(); }
            IsXAxisDateBased = false;

            MaximumXDate = default;
            MinimumXDate = default;

            MaximumXValue = default;
            MinimumXValue = default;
            // Fixed Y limits come from the configuration and outlive every extraction.
            if (!IsYAxisFixed)
            {
                MaximumYValue = default;
                MinimumYValue = default;
            }
        }


        #region PrepareData

        // Linear series are those drawn against the chart's shared x and y axes.
        static readonly ProtobufChartType[] _linearSeriesTypes = { ProtobufChartType.Line, ProtobufChartType.Spline, ProtobufChartType.Point, ProtobufChartType.Bar, ProtobufChartType.Bubble, ProtobufChartType.RangeUpper, ProtobufChartType.RangeLower };
        static readonly ProtobufChartType[] _polarSeriesTypes = { ProtobufChartType.Radar, ProtobufChartType.PolarArea };

        /// <summary>
        /// Templates kept by PopulateChartSeries; CreateSeriesFromTemplates reads them.
        /// </summary>
        readonly List<Dalrinor.Protobuf.XChartSeries> _chartSeries = new();
        /// <summary>
        /// Holds one colour per configured series in configuration order, including series with no
        /// data source, so an index here follows the configuration rather than _chartSeries.
        /// </summary>
        readonly List<Xamarin.Forms.Color> _seriesColors = new();

        /// <summary>
        /// Zero or less turns off the count limit in FilterEntries; _timespan likewise turns off
        /// the time limit when it is not positive, and PopulateChartSeries resets both.
        /// </summary>
        int _count;
        TimeSpan _timespan;

        bool LinearSeriesPredicate(Dalrinor.Protobuf.XChartSeries series)
        {
            return _linearSeriesTypes.Contains(series.Type);
        }

        bool PolarSeriesPredicate(Dalrinor.Protobuf.XChartSeries series)
        {
            return _polarSeriesTypes.Contains(series.Type);
        }

        bool NonLinearSeriesPredicate(Dalrinor.Protobuf.XChartSeries series)
        {
            return !LinearSeriesPredicate(series);
        }

        /// <summary>
        /// Resets the template list, the colours and both limits, so a second call does not add to
        /// the first.
        /// </summary>
        void PopulateChartSeries(Dalrinor.Protobuf.XChartConfig chartConfig)
        {
            _chartSeries.Clear();
            _seriesColors.Clear();
            _count = 0;
            _timespan = TimeSpan.Zero;

            var dataSeries = new List<Dalrinor.Protobuf.XChartSeries>();
            foreach (var series in chartConfig.Series)
            {
                _seriesColors.Add(Xamarin.Forms.Color.FromHex(series.Color));
                // A series counts as a data series when it names a control number or a SourceY;
                // the rest add only a colour.
                if (series.Control != 0 || series.SourceY != string.Empty)
                {
                    dataSeries.Add(series);
                }
            }

            // All returns true for an empty list, so a configuration with no data series counts as
            // linear.
            AreLinearSeries = dataSeries.All(LinearSeriesPredicate);

            if (AreLinearSeries)
            {
                _chartSeries.AddRange(dataSeries);

                // With no data series the chart must use the attachment, whatever the configured
                // data source.
                UseAttachmentAsDatasource = !_chartSeries.Any() || _dataSource == ChartDataSource.File;
            }
            else
            {
                // When any series is not linear, only the first such series is kept and all others
                // are dropped; First cannot fail here because at least one such series exists.
                _chartSeries.Add(dataSeries.First(NonLinearSeriesPredicate));
            }

            // Pie and Doughnut are in neither type list, so they make the chart non-linear without
            // making it polar.
            ArePolarSeries = dataSeries.Any(PolarSeriesPredicate);
        }

        /// <summary>
        /// Example: with _count 3 and 5 entries, the first 2 are skipped and the newest 3 are kept;
        /// with a positive _timespan, only entries from now minus the span up to now remain.
        /// </summary>
        List<Selection> FilterEntries(List<Selection> entries)
        {
            if (_timespan > TimeSpan.Zero)
            {
                var now = DateTime.Now;
                var startDate = now - _timespan;
                entries = entries
                    .SkipWhile(e => e.DateTimeLocal < startDate)
                    .TakeWhile(e => e.DateTimeLocal <= now)
                    .ToList();
            }

            if (_count > 0 && entries.Count() > _count)
            {
                entries = entries.Skip(entries.Count() - _count).ToList();
            }

            return entries;
        }

        /// <summary>
        /// Both range bounds map to RangeArea, and any unlisted type maps to None.
        /// </summary>
        static ChartType ConvertChartType(ProtobufChartType input)
        {
            switch (input)
            {
                case ProtobufChartType.Line: return ChartType.Line;
                case ProtobufChartType.Point: return ChartType.Point;
                case ProtobufChartType.Bar:  return ChartType.Bar;
                case ProtobufChartType.Spline: return ChartType.Spline;
                case ProtobufChartType.Radar: return ChartType.Radar;
                case ProtobufChartType.PolarArea: return ChartType.Polar;
                case ProtobufChartType.Pie: return ChartType.Pie;
                case ProtobufChartType.Doughnut: return ChartType.Doughnut;
                case ProtobufChartType.Bubble: return ChartType.Bubble;
                case ProtobufChartType.RangeUpper:
                case ProtobufChartType.RangeLower:
                    return ChartType.RangeArea;
                default: return ChartType.None;
            }
        }

        double? GetDouble(ChartController. Selection selection, string dataController)
        {
            // Null is returned when no control matches or its value does not parse; TryParse uses
            // the current culture, so decimal separators follow the device settings.
            if (!double.TryParse(selection.Datas.FirstOrDefault(x => x.ControlID.ToString() == dataController)?.Value, out var value))
            {
                return null;
            }

            return value;
        }

        #endregion

        /// <summary>
        /// Flattens a saved form entry: its field values, its display date, its title and its form.
        /// </summary>
        static Selection Selector(FormData formData) => new Selection
        {
            Datas = formData.DataProto.Controls,
            DateTimeLocal = formData.SortDate.ToLocalTime(),
            Label = formData.DataProto.Title,
            FormId = formData.FormId,
        };

        /// <summary>
        /// Holds one form entry's control values, local date, title and form id, the fields that
        /// extraction and filtering read.
        /// </summary>
        sealed class Selection
        {
            public RepeatedField<Dalrinor.Protobuf.XControlData> Datas { get; set; }
            public DateTime DateTimeLocal { get; set; }
            public string Label { get; set; }
            public Guid FormId { get; set; }
        }
    }

    /// <summary>
    /// Needs at least one colour, since Next indexes the list right away and wraps around by its
    /// count.
    /// </summary>
    class DataItemColorSelector
    {
        readonly List<Xamarin.Forms.Color> _colors;

        public DataItemColorSelector(IEnumerable<Xamarin.Forms.Color> colors)
        {
            _colors = colors.ToList();
        }

        int _index;
        /// <summary>
        /// Returns the current colour, then in finally darkens that slot and moves to the next one.
        /// With [A, B], calls give A, B, then A at 75% of its luminosity.
        /// </summary>
        public Xamarin.Forms.Color Next
        {
            get
            {
                try { return _colors[_index]; }
                finally
                {
                    _colors[_index] = NextColor(_colors[_index]);
                    _index = ++_index % _colors.Count;
                }
            }
        }

        private Xamarin.Forms.Color NextColor(Xamarin.Forms.Color input)
        {
            // Each pass over the list multiplies a colour's luminosity by 0.75, so after n passes
            // it is at 0.75^n of the starting value.
            return input.WithLuminosity(input.Luminosity * 0.75);
        }
    }
}
