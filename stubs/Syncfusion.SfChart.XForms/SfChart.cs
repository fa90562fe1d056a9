// Stand-in for Syncfusion.SfChart.XForms.SfChart: a view that holds its axes, series, legend and behaviours; nothing drawn.
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public class SfChart : View
    {
        public ChartLegend Legend { get; set; } = new ChartLegend();

        public ChartAxis PrimaryAxis { get; set; }

        public ChartAxis SecondaryAxis { get; set; }

        public ObservableCollection<ChartSeries> Series { get; } = new ObservableCollection<ChartSeries>();

        public ObservableCollection<ChartBehavior> ChartBehaviors { get; } = new ObservableCollection<ChartBehavior>();

        public ChartColorModel ColorModel { get; set; }

        /// <summary>
        /// Empty in this stub; Syncfusion holds back series updates until ResumeSeriesNotification.
        /// </summary>
        public void SuspendSeriesNotification()
        {
        }

        public void ResumeSeriesNotification()
        {
        }
    }
}
