/*
 * Holds one chart series: its chart type, label, colour, a source form identifier, series name, X
 * and Y source strings, and the data items to plot. Each setting is a plain field wrapper with no
 * validation or change notification. The properties are internal, so only code in the same
 * assembly can configure a series, while DataItems is public and virtual.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace SyroVia.FormControls.Charts
{
    public class ChartSeries
    {
        private ChartType _type;
        private string _label;
        private Color _seriesColor;
        private Guid _sourceFormId;
        private string _sourceSeriesName;
        private string _sourceX;
        private string _sourceY;
        /// <summary>
        /// The collection is created once and never replaced, so DataItems always hands out this
        /// same instance and callers must fill or clear it in place. Because it is typed as the
        /// non-generic IList, adding an object that is not a ChartDataItem compiles but throws an
        /// ArgumentException at runtime.
        /// </summary>
        private readonly IList _dataItems = new ObservableCollection<ChartDataItem>();

        public ChartSeries()
        {
        }

        internal ChartType Type
        {
            get => _type;
            set => _type = value;
        }

        internal string Label
        {
            get => _label;
            set => _label = value;
        }

        internal Color SeriesColor
        {
            get => _seriesColor;
            set => _seriesColor = value;
        }

        internal Guid SourceFormId
        {
            get => _sourceFormId;
            set => _sourceFormId = value;
        }

        internal string SourceSeriesName
        {
            get => _sourceSeriesName;
            set => _sourceSeriesName = value;
        }

        public virtual IList DataItems => _dataItems;

        internal string SourceX
        {
            get => _sourceX;
            set => _sourceX = value;
        }

        internal string SourceY
        {
            get => _sourceY;
            set => _sourceY = value;
        }
    }
}
