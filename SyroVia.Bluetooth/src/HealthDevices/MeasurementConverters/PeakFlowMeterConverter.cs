/*
 * Turns peak flow device packets into measurements with the PeakFlowSmartOneSDK Parser, using
 * patient details built from parameters, or fixed arguments when no model can be built. Each call
 * reports a step marker. When the packet yields both PEF and FEV1, it also reports the predicted
 * PEF and FEV1 and three earlier-reading pairs. Every call ends with a rating taken from how many
 * earlier readings Parser returns. initializeTest is the only state kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeakFlowSmartOneSDK;
using SyroVia.Bluetooth.HealthDevices.PeakFlow;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Peak flow result from a peak flow device device.
    /// </summary>
    public class PeakFlowMeterConverter : IMeasurementConverter
    {
        /// <summary>
        /// Whether the initialising step has been received from the device.
        /// </summary>
        private bool initializeTest;

        /// <summary>
        /// There is nothing to set up here; initializeTest starts false.
        /// </summary>
        public PeakFlowMeterConverter()
        {
        }

        /// <summary>
        /// Extracts the measurements details from the raw data for this specific device.
        /// </summary>
        /// <param name="data">Raw data from the device.</param>
        /// <param name="parameters">Patient details to convert the data.</param>
        /// <returns>Device data.</returns>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            HealthDeviceMeasurements device = new HealthDeviceMeasurements(false);

            try
            {
                var model = PeakFlowModelBuilder.Build(parameters);

                PeakFlowResults results = null;

                // With no model, parseData gets a null date of birth and fixed literals and
                // resource strings for the other patient arguments.
                if (model == null)
                {
                    results = Parser.parseData(data, null, 165, 61, LanguageResources.SpirometerGenderMale, LanguageResources.SpirometerEthnicityFemale);
                }
                else
                {
                    results = Parser.parseData(data, model.DateOfBirth, model.Height, model.Weight, model.Gender, model.Ethnicity);
                }

                // This is set on the first packet whose second byte is 9 and is never cleared, so
                // it changes the default rating for the rest of this instance's life.
                if (!this.initializeTest && data[1] == 9)
                {
                    this.initializeTest = true;
                }

                // Step holds the step-two resource for those packets and is empty otherwise.
                device.Add(new HealthDeviceMeasurement(LanguageResources.Step, (data[1] == 9) ? LanguageResources.SpirometerStepTwo : string.Empty, string.Empty));

                int count;

                // Earlier readings are fetched after setFEV1 only when both PEF and FEV1 are
                // positive; otherwise only the list count is read.
                if (results.Pef_cLs > 0 && results.Fev1_cL > 0)
                {
                    device.Add(new HealthDeviceMeasurement(LanguageResources.PredictedPefRate, results.targetpef_cls, LanguageResources.SpirometerPefUnit));
                    device.Add(new HealthDeviceMeasurement(LanguageResources.PredictedFev1Volume, results.targetFEV1_cl, LanguageResources.Liter));

                    // This uses integer arithmetic: Pef_cLs 505 gives 30300 / 100 = 303.
                    int xpercent = (results.Pef_cLs * 60) / 100;

                    // Converts centilitres to litres rounded to two places; for example, Fev1_cL
                    // 325 gives 3.25.
                    double xFev1 = Math.Round((results.Fev1_cL / 100f), 2);

                    Parser.setFEV1(xpercent, (float)xFev1);

                    var prevfev1expb = Parser.getPrevfev1expb();

                    count = prevfev1expb.Count;

                    // Three pairs are always emitted, and positions past the list's end report 0,
                    // so a one-entry list fills only the lowest pair.
                    for (int i = 0; i < 3; i++)
                    {
                        var prevexp = 0;
                        var prevFev = 0f;

                        if (prevfev1expb.Count > i)
                        {
                            var kvp = prevfev1expb[i];

                            prevexp = kvp.Key;
                            prevFev = kvp.Value;
                        }

                        switch (i)
                        {
                            case 0:
                                device.Add(new HealthDeviceMeasurement(LanguageResources.PreviousLowestExp, prevexp, LanguageResources.SpirometerPefUnit));
                                device.Add(new HealthDeviceMeasurement(LanguageResources.PreviousLowestFEV1, prevFev, LanguageResources.Liter));
                                break;
                            case 1:
                                device.Add(new HealthDeviceMeasurement(LanguageResources.PreviousMiddleExp, prevexp, LanguageResources.SpirometerPefUnit));
                                device.Add(new HealthDeviceMeasurement(LanguageResources.PreviousMiddleFEV1, prevFev, LanguageResources.Liter));
                                break;
                            case 2:
                                device.Add(new HealthDeviceMeasurement(LanguageResources.PreviousHighestExp, prevexp, LanguageResources.SpirometerPefUnit));
                                device.Add(new HealthDeviceMeasurement(LanguageResources.PreviousHighestFEV1, prevFev, LanguageResources.Liter));
                                break;
                        }
                    }
                }
                else
                {
                    count = Parser.getPrevfev1expb().Count;
                }

                // The Rating enum is cast to int and reported as a percentage.
                device.Add(new HealthDeviceMeasurement(LanguageResources.Percentage, (int)GetRating(count, this.initializeTest), LanguageResources.Percent));

                // An empty error code marks a successful conversion.
                device.Add(new HealthDeviceMeasurement(LanguageResources.ErrorCode, string.Empty, string.Empty));
            }
            catch (PeakFlowValidationException ex)
            {
                // Only validation failures are caught here; exceptions of any other type reach the
                // caller.
                device.Add(new HealthDeviceMeasurement(LanguageResources.ErrorCode, ex.Message, string.Empty));
            }

            return device;
        }

        /// <summary>
        /// Counts 1 to 3 map to rising ratings. A count of 0 or more than 3 gives the lowest
        /// rating, which becomes VeryLowest once the step-9 packet has been seen.
        /// </summary>
        private static Rating GetRating(int countWithinPercentage, bool initializeTest)
        {
            switch (countWithinPercentage)
            {
                case 1:
                    return Rating.Average;
                case 2:
                    return Rating.Good;
                case 3:
                    return Rating.Excellent;
                default:
                    return initializeTest ? Rating.VeryLowest : Rating.Lowest;
            }
        }
    }
}
