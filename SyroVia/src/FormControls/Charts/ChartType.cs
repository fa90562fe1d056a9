namespace SyroVia.FormControls.Charts
{
    /// <summary>
    /// Chart types
    /// </summary>
    internal enum ChartType
    {
        /// <summary>
        /// None is zero, so a default ChartType reads as None rather than Line. The explicit
        /// numbers keep each chart type's value fixed when members are added or reordered.
        /// </summary>
        None = 0,
        /// <summary>
        /// Chart of type XY
        /// </summary>
        Line = 1,

        /// <summary>
        /// Chart of type Bar
        /// </summary>
        Bar = 2,

        /// <summary>
        /// Chart of type RangeArea
        /// </summary>
        RangeArea = 3,

        /// <summary>
        /// Chart of type RangeColumn
        /// </summary>
        RangeColumn = 4,

        /// <summary>
        /// Chart of type Bubble
        /// </summary>
        Bubble = 5,

        /// <summary>
        /// Chart of type Radar
        /// </summary>
        Radar = 6,

        /// <summary>
        /// Chart of type Polar
        /// </summary>
        Polar = 7,

        /// <summary>
        /// Chart of type Pie
        /// </summary>
        Pie = 8,

        /// <summary>
        /// Chart of type Doughnut
        /// </summary>
        Doughnut = 9,

        /// <summary>
        /// Chart of type Spline
        /// </summary>
        Spline = 10,

        /// <summary>
        /// Chart of type Point
        /// </summary>
        Point = 11
    }
}
