/*
 * Holds one complication's group, code and description with its risk percentage, as listed in
 * CompassAlgorithm's complication lists.
 */
using SyroVia.Compass;
using static SyroVia.Compass.CompassComplication;

namespace SyroVia.Controls.Compass
{
    public class CompassComplicationRisk
    {
        public CompassComplicationRisk()
        {
        }

        /// <summary>
        /// Copies the three descriptive fields from the complication and takes the risk value
        /// separately.
        /// </summary>
        public CompassComplicationRisk(CompassComplication complication, double riskPercentage)
        {
            Group = complication.Group;
            Code = complication.Code;
            Description = complication.Description;
            RiskPercentage = riskPercentage;
        }

        public ComplicationGroup Group { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public double RiskPercentage { get; set; }
    }
}
