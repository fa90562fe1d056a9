using System;
using System.Collections.Generic;

namespace SyroVia.Bluetooth.HealthDevices.PeakFlow
{
    public static class PeakFlowMeter
    {
        public const string DEVICE_NAME = "Peak Flow Meter";
    }

    /// <summary>
    /// Patient details the PeakFlow SDK predicts from.
    /// </summary>
    public class PeakFlowModel
    {
        public DateTime? DateOfBirth { get; set; }

        public float Height { get; set; }

        public float Weight { get; set; }

        public string Gender { get; set; }

        public string Ethnicity { get; set; }
    }

    /// <summary>
    /// Builds the patient details from the form's values, keyed by the model's property names;
    /// without a height and weight there is no model.
    /// </summary>
    public static class PeakFlowModelBuilder
    {
        public static PeakFlowModel Build(IDictionary<string, object> parameters)
        {
            if (parameters == null ||
                !parameters.TryGetValue(nameof(PeakFlowModel.Height), out var height) ||
                !parameters.TryGetValue(nameof(PeakFlowModel.Weight), out var weight))
            {
                return null;
            }

            parameters.TryGetValue(nameof(PeakFlowModel.DateOfBirth), out var dateOfBirth);
            parameters.TryGetValue(nameof(PeakFlowModel.Gender), out var gender);
            parameters.TryGetValue(nameof(PeakFlowModel.Ethnicity), out var ethnicity);
            return new PeakFlowModel
            {
                DateOfBirth = dateOfBirth == null ? (DateTime?)null : Convert.ToDateTime(dateOfBirth),
                Height = Convert.ToSingle(height),
                Weight = Convert.ToSingle(weight),
                Gender = gender?.ToString() ?? LanguageResources.SpirometerGenderMale,
                Ethnicity = ethnicity?.ToString() ?? LanguageResources.SpirometerEthnicityFemale
            };
        }
    }

    /// <summary>
    /// How many of the last blows are within reach of the best, lowest first.
    /// </summary>
    public enum Rating
    {
        VeryLowest,
        Lowest,
        Average,
        Good,
        Excellent
    }

    public class PeakFlowValidationException : Exception
    {
        public PeakFlowValidationException(string message) : base(message)
        {
        }
    }
}
