/*
 * Estimates each complication's risk at a given death risk by linear interpolation over a table of
 * rows keyed by name. The header row under CompassInputs.cscSheetRiskHeaders gives the death risk
 * of each column, and only even-indexed columns serve as bands. SelectComplicationAndRisks picks
 * the bands just below and just above the target, then GetInterpolatedRisk reads each
 * complication's row at those two columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyroVia.Compass;

namespace SyroVia.Controls.Compass
{
    public class CompassRiskSelector
    {
        public CompassRiskSelector()
        {
        }
        /// <summary>
        /// Throws KeyNotFoundException if the header row is absent. Complications with no matching
        /// row are left out, and the results keep the order of
        /// CompassComplication.CompassComplications.
        /// </summary>
        public static IList<CompassComplicationRisk> SelectComplicationAndRisks(Dictionary<string, double[]> workbook,
            double targetDeathRisk)
        {
            // Takes the highest even index whose risk is at or below the target, which with
            // ascending headers is the nearest lower band; it is null when every band exceeds the
            // target.
            var frontBand = (from band in workbook[CompassInputs.cscSheetRiskHeaders]
                .Select((risk, i) => new RiskBand(risk, i))
                             where band.Index % 2 == 0
                             where band.Risk <= targetDeathRisk
                             orderby band.Index descending
                             select band).FirstOrDefault();

            var backBand = (from band in workbook[CompassInputs.cscSheetRiskHeaders]
                .Select((risk, i) => new RiskBand(risk, i))
                            where band.Index%2 == 0
                            where band.Risk >= targetDeathRisk
                            orderby band.Index
                            select band).FirstOrDefault();
            return (from complication in CompassComplication.CompassComplications
                    join valueRow in workbook
                        on (complication).ReferenceName
                        equals (valueRow).Key
                    select new CompassComplicationRisk(complication,
                                                       GetInterpolatedRisk(valueRow.Value,
                                                                           frontBand,
                                                                           backBand,
                                                                           targetDeathRisk)))
                        .ToList();

        }

        /// <summary>
        /// Example: bands 0.01 at index 0 and 0.05 at index 2, target 0.03, and row values 2 and 6
        /// give r = 4, d = 0.04, px = 0.5 and a result of 4. When only one band exists, its value
        /// is returned; an exact header match selects one column twice, so d = 0. With neither
        /// band, end.Value throws InvalidOperationException.
        /// </summary>
        private static double GetInterpolatedRisk(IList<double> row, RiskBand first, RiskBand last, double required)
        {
            double? start = first == null ? null : row[first.Index];
            double? end = last == null ? null : row[last.Index];

            if (!start.HasValue)
            {
                return end.Value;
            }
            if (!end.HasValue)
            {
                return start.Value;
            }
            var r = end.Value - start.Value;
            var d = last.Risk - first.Risk;
            var px = d > 0 ? (required - first.Risk) / d : 0;
            return start.Value + r * px;
        }
    }
}
