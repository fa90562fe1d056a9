/*
 * Computes reference values for spirometry parameters from a patient's gender, age, height and
 * weight, and writes every result into the SpiroParameter passed in; no method returns a value.
 * getLocalValue maps the parameter's code to one method per parameter. Inside its age band (25–69
 * for gender 0, 20–69 for gender 1) a method applies its own regression, passes the parameter to
 * the shared ethnic-correction object, and in most cases derives the lower limit of normal and a
 * z-score from the corrected prediction. Outside the band, and for some parameters at any age, the
 * work goes to a newly created Knudson. Each method then stamps the parameter's display name.
 */
using System;

namespace PeakFlowSmartOneSDK
{
    /// <summary>
    /// Implements iPredicted. Each method overwrites the predicted value on the parameter and,
    /// where it sets them, the LLN and z-score, so calling a method twice with the same inputs
    /// gives the same stored results.
    /// </summary>
    public class Crapo_Knudson : iPredicted
    {
        public GlobalAPP singleton1 = GlobalAPP.getInstance();
        /// <summary>
        /// Reassigned to a fresh Knudson on every fallback, so it only ever refers to the most
        /// recent one. No method here reads it outside the call that assigned it.
        /// </summary>
        private Knudson knudson;
        /// <summary>
        /// One correction object per Crapo_Knudson, created by the field initializer and shared by
        /// every method. Each regression result passes through it before the LLN and z-score are
        /// derived.
        /// </summary>
        private ATSEthnicCorrection VALNEVIA_ATS_EtnhicCorrection = new ATSEthnicCorrection();

        /// <summary>
        /// All setup happens in the field initializers above, so an instance is ready to use as
        /// soon as it is constructed.
        /// </summary>
        public Crapo_Knudson()
        {

        }

        /// <summary>
        /// Entry point: the parameter's code picks the method, which then fills in that same
        /// parameter object. The patient is only read, through its getters.
        /// </summary>
        public void getLocalValue(PeakFlowPatient LocalPatient, SpiroParameter LocalParameter)
        {
            // Codes 6–9, 16 and 28–34 have no case, and neither does any code above 38. Codes 21
            // and 26 are VC-based parameters that reuse the FEV1/FVC and FVC regressions
            // respectively.
            switch (LocalParameter.getCODE())
            {
                case 1: fVC(LocalPatient, LocalParameter); break;
                case 2: fEV1(LocalPatient, LocalParameter); break;
                case 3: pEF(LocalPatient, LocalParameter); break;
                case 4: fEF75(LocalPatient, LocalParameter); break;
                case 5: fEF2575(LocalPatient, LocalParameter); break;
                case 10: fEV1_FVC(LocalPatient, LocalParameter); break;
                case 11: fEV6(LocalPatient, LocalParameter); break;
                case 12: fEV3(LocalPatient, LocalParameter); break;
                case 13: fEV1_FEV6(LocalPatient, LocalParameter); break;
                case 14: fEF25(LocalPatient, LocalParameter); break;
                case 15: fEF50(LocalPatient, LocalParameter); break;
                case 17: fIVC(LocalPatient, LocalParameter); break;
                case 18: fIV1(LocalPatient, LocalParameter); break;
                case 19: fIV1_FIVC(LocalPatient, LocalParameter); break;
                case 20: pIF(LocalPatient, LocalParameter); break;
                case 21: fEV1_VC(LocalPatient, LocalParameter); break;
                case 22: fEV3_FVC(LocalPatient, LocalParameter); break;
                case 23: eVC(LocalPatient, LocalParameter); break;
                case 24: iVC(LocalPatient, LocalParameter); break;
                case 25: iC(LocalPatient, LocalParameter); break;
                case 26: vC(LocalPatient, LocalParameter); break;
                case 27: eRV(LocalPatient, LocalParameter); break;
                case 35: mVV(LocalPatient, LocalParameter); break;
                case 36: pEF60(LocalPatient, LocalParameter); break;
                case 37: pIF60(LocalPatient, LocalParameter); break;
                case 38: eLA(LocalPatient, LocalParameter); break;
                // For an unlisted code nothing is written, not even the parameter name, so callers
                // see whatever the parameter held before.
                default: break;
            }

        }

        /// <summary>
        /// Predicted FVC. This exact pattern is repeated by fEV6, fIVC, eVC, iVC and vC, so a
        /// coefficient change here has to be copied to those methods as well.
        /// </summary>
        public void fVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            // Only genders 0 and 1 are handled. Any other value skips both the regression and the
            // Knudson fallback, and only the name is set after the switch.
            switch (pPatient.getGender())
            {
                case 0:
                    // Both bounds are inclusive, so age 25 and age 69 use this regression, while
                    // 24 or 70 go to Knudson.
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        // Worked example, height 175 and age 40: -4.65 + 0.06*175 - 0.0214*40 =
                        // -4.65 + 10.5 - 0.856 = 4.994.
                        pParameter.setPredictedValue(-4.65 + 0.06 * pPatient.getHeigth() - 0.0214 * pPatient.getAge());
                        // The raw prediction is stored first and the parameter is then handed to
                        // the correction, whose result replaces it. The LLN and z-score below
                        // therefore use the corrected value, so these three steps must stay in
                        // this order.
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.0528 is 1.645 × 0.64, the same divisor used for the z-score. A
                        // measured value exactly at the LLN therefore scores z = -1.645. With a
                        // corrected prediction of 4.994 the LLN is 3.9412.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.0528);
                        // A measured value of zero or below means no measurement. The z-score is
                        // then left as it was, but the predicted value and the LLN are still
                        // written.
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            // Example: measured 4.354 against a corrected prediction of 4.994
                            // gives (4.354 - 4.994) / 0.64 = -1.0.
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.64);
                        }
                    }
                    else
                    {
                        // Outside the age band the whole result comes from Knudson, and this class
                        // adds nothing to it beyond the name set after the switch.
                        knudson = new Knudson();
                        knudson.fVC(pPatient, pParameter);
                    }
                    break;
                case 1:
                    // Gender 1's band starts at 20 rather than 25, so ages 20–24 use this
                    // regression for gender 1 but fall back to Knudson for gender 0.
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        // Example, height 165 and age 40: -3.59 + 0.0491*165 - 0.0216*40 = -3.59 +
                        // 8.1015 - 0.864 = 3.6475.
                        pParameter.setPredictedValue(-3.59 + 0.0491 * pPatient.getHeigth() - 0.0216 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 0.64155 is 1.645 × 0.39, matching the z-score divisor below. Each LLN
                        // offset in this class follows this 1.645-times-divisor rule.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.6415500000000001);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.39);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fVC(pPatient, pParameter);
                    }
                    break;
            }
            // The name is set after the switch on every path, so it replaces any name the Knudson
            // fallback may have written.
            pParameter.setParameterName("FVC");
        }

        /// <summary>
        /// Predicted FEV1. fIV1 repeats these coefficients, and eLA solves the same two equations
        /// backwards for age, so all three must change together.
        /// </summary>
        public void fEV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        // Example, height 175 and age 40: -2.19 + 7.245 - 0.976 = 4.079.
                        pParameter.setPredictedValue(-2.19 + 0.0414 * pPatient.getHeigth() - 0.0244 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 0.80605 = 1.645 × 0.49.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.80605);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.49);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEV1(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        // Example, height 165 and age 40: -1.578 + 5.643 - 1.02 = 3.045.
                        pParameter.setPredictedValue(-1.578 + 0.0342 * pPatient.getHeigth() - 0.0255 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 0.54285 = 1.645 × 0.33.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.54285);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.33);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEV1(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV1");
        }

        /// <summary>
        /// PEF has no regression here: both genders, at any age, take Knudson's result.
        /// </summary>
        public void pEF(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // The Knudson is created before the gender switch, so one is built even for a gender
            // value that matches neither case and is then left unused.
            knudson = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    knudson.pEF(pPatient, pParameter);
                    break;
                case 1:
                    knudson.pEF(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("PEF");
        }

        /// <summary>
        /// Predicted FEF75. For gender 0 this mixes age with a power term of weight and height; for
        /// gender 1 it depends on age alone.
        /// </summary>
        public void fEF75(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        // The term 71.84 * weight^0.425 * height^0.725 / 10000 is also used by
                        // fEF50. Example, weight 70, height 175, age 40: the term is about 1.848,
                        // giving 1.61 - 0.96 + 0.613*1.848 ≈ 1.783.
                        pParameter.setPredictedValue(1.61 - 0.024 * pPatient.getAge() + 0.613 * ((71.84 * Math.Pow(pPatient.getWeigth(), 0.425) * Math.Pow(pPatient.getHeigth(), 0.725)) / 10000));
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.16795 = 1.645 × 0.71.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.16795);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.71);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEF75(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        // Height and weight play no part for gender 1. Age 40 gives 2.59 - 0.92 =
                        // 1.67.
                        pParameter.setPredictedValue(2.59 - 0.023 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 0.9541 = 1.645 × 0.58.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.9541);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.58);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEF75(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEF75");
        }

        /// <summary>
        /// Predicted FEF25–75, a linear regression in height and age for both genders. It follows
        /// the same correct-then-LLN-then-z order as fVC.
        /// </summary>
        public void fEF2575(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        // Example, height 175 and age 40: 2.133 + 3.57 - 1.52 = 4.183.
                        pParameter.setPredictedValue(2.133 + 0.0204 * pPatient.getHeigth() - 0.038 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.5792 = 1.645 × 0.96.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.5792);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.96);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEF2575(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        // Example, height 165 and age 40: 2.683 + 2.541 - 1.84 = 3.384.
                        pParameter.setPredictedValue(2.683 + 0.0154 * pPatient.getHeigth() - 0.046 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.29955 = 1.645 × 0.79.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.29955);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.79);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEF2575(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEF2575");
        }

        /// <summary>
        /// Predicted FEV1/FVC on a percentage scale, with the ratio predicted directly rather than
        /// divided from two predictions. fIV1_FIVC and fEV1_VC repeat these coefficients.
        /// </summary>
        public void fEV1_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        // Both height and age lower the ratio. Example, height 175 and age 40:
                        // 110.49 - 22.75 - 6.08 = 81.66.
                        pParameter.setPredictedValue(110.49 - 0.13 * pPatient.getHeigth() - 0.152 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 7.8631 = 1.645 × 4.78, so at the example prediction of 81.66 the LLN is
                        // about 73.80.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 7.8631);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 4.78);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEV1_FVC(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        // Example, height 165 and age 40: 126.58 - 33.33 - 10.08 = 83.17.
                        pParameter.setPredictedValue(126.58 - 0.202 * pPatient.getHeigth() - 0.252 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 8.7185 = 1.645 × 5.3.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 8.7185);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 5.3);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEV1_FVC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV1/FVC");
        }

        /// <summary>
        /// Inside the age bands predicted FEV6 uses the same coefficients as predicted FVC, so the
        /// two match. Outside the bands they can differ, because each calls its own Knudson method.
        /// </summary>
        public void fEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(-4.65 + 0.06 * pPatient.getHeigth() - 0.0214 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.0528);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.64);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEV6(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(-3.59 + 0.0491 * pPatient.getHeigth() - 0.0216 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.6415500000000001);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.39);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEV6(pPatient, pParameter);

                    }
                    break;
            }
            pParameter.setParameterName("FEF6");
        }

        /// <summary>
        /// FEV3 comes entirely from Knudson for both genders and all ages.
        /// </summary>
        public void fEV3(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            knudson = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    knudson.fEV3(pPatient, pParameter);
                    break;
                case 1:
                    knudson.fEV3(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("FEV3");
        }

        /// <summary>
        /// Predicted FEV1/FEV6 is built from the FEV1 and FVC regressions rather than from a
        /// regression of its own. Neither branch sets an LLN or z-score, so any such values already
        /// on the parameter stay in place.
        /// </summary>
        public void fEV1_FEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        // The FEV1 regression is rounded through GlobalAPP.round with 2 and then
                        // scaled by 100, so the ratio comes out on a percentage scale. The raw
                        // FEV1 for height 175 and age 40 is 4.079.
                        double actual_fEV1 = GlobalAPP.round(-2.19 + 0.0414 * pPatient.getHeigth() - 0.0244 * pPatient.getAge(), 2) * 100;
                        // The denominator is the FVC regression, rounded the same way (raw 4.994
                        // in the example), giving a ratio near 81.7. The division is done in
                        // double, so a rounded denominator of zero gives infinity or NaN instead
                        // of throwing.
                        pParameter.setPredictedValue(actual_fEV1 / GlobalAPP.round(-4.65 + 0.06 * pPatient.getHeigth() - 0.0214 * pPatient.getAge(), 2));
                        // The correction is applied to the finished ratio, not to the two
                        // regressions separately.
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEV1_FEV6(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        double actual_fEV1 = GlobalAPP.round(-1.578 + 0.0342 * pPatient.getHeigth() - 0.0255 * pPatient.getAge(), 2) * 100;
                        // Same construction for gender 1, using its FEV1 and FVC regressions:
                        // about 3.045 / 3.6475 × 100 ≈ 83.5 for height 165 and age 40.
                        pParameter.setPredictedValue(actual_fEV1 / GlobalAPP.round(-3.59 + 0.0491 * pPatient.getHeigth() - 0.0216 * pPatient.getAge(), 2));
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEV1_FEV6(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV1/FEV6");
        }

        /// <summary>
        /// FEF25 comes entirely from Knudson for both genders and all ages.
        /// </summary>
        public void fEF25(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            knudson = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    knudson.fEF25(pPatient, pParameter);
                    break;
                case 1:
                    knudson.fEF25(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("FEF25");
        }

        /// <summary>
        /// Predicted FEF50. Gender 0 combines height, age and the weight-height power term from
        /// fEF75, while gender 1 uses age alone.
        /// </summary>
        public void fEF50(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        // Height appears both linearly and inside the power term. Example, weight
                        // 70, height 175, age 40: 9.45 - 7.35 - 1.52 + 2.35*1.848 ≈ 4.923.
                        pParameter.setPredictedValue(9.45 - 0.042 * pPatient.getHeigth() - 0.038 * pPatient.getAge() + 2.35 * ((71.84 * Math.Pow(pPatient.getWeigth(), 0.425) * Math.Pow(pPatient.getHeigth(), 0.725)) / 10000));
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 2.2043 = 1.645 × 1.34.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 2.2043000000000004);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.34);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEF50(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        // Example, age 40: 5.37 - 1.16 = 4.21.
                        pParameter.setPredictedValue(5.37 - 0.029 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.8095 = 1.645 × 1.1.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.80950);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.1);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEF50(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEF50");
        }

        /// <summary>
        /// Inspiratory vital capacity is predicted with the FVC coefficients, so within the bands
        /// it matches fVC. Only the Knudson fallback and the name differ.
        /// </summary>
        public void fIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(-4.65 + 0.06 * pPatient.getHeigth() - 0.0214 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.0528);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.64);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fIVC(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(-3.59 + 0.0491 * pPatient.getHeigth() - 0.0216 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.6415500000000001);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.39);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fIVC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FIVC");
        }

        /// <summary>
        /// FIV1 reuses the FEV1 coefficients, LLN offsets and z-score divisors, and falls back to
        /// Knudson.fIV1 outside the bands.
        /// </summary>
        public void fIV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(-2.19 + 0.0414 * pPatient.getHeigth() - 0.0244 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.80605);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.49);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fIV1(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(-1.578 + 0.0342 * pPatient.getHeigth() - 0.0255 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.54285);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.33);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fIV1(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FIV1");
        }

        /// <summary>
        /// FIV1/FIVC reuses the FEV1/FVC percentage regression and its spread, and falls back to
        /// Knudson.fIV1_FIVC.
        /// </summary>
        public void fIV1_FIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(110.49 - 0.13 * pPatient.getHeigth() - 0.152 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 7.8631);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 4.78);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fIV1_FIVC(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(126.58 - 0.202 * pPatient.getHeigth() - 0.252 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 8.7185);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 5.3);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fIV1_FIVC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FIV1/FIVC");
        }

        /// <summary>
        /// PIF comes entirely from Knudson for both genders and all ages.
        /// </summary>
        public void pIF(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            knudson = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    knudson.pIF(pPatient, pParameter);
                    break;
                case 1:
                    knudson.pIF(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("PIF");
        }

        /// <summary>
        /// FEV1/VC is predicted with the FEV1/FVC regression. Only the fallback target and the name
        /// are its own.
        /// </summary>
        public void fEV1_VC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(110.49 - 0.13 * pPatient.getHeigth() - 0.152 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 7.8631);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 4.78);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEV1_VC(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(126.58 - 0.202 * pPatient.getHeigth() - 0.252 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 8.7185);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 5.3);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.fEV1_VC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV1/VC");
        }

        /// <summary>
        /// FEV3/FVC comes entirely from Knudson for both genders and all ages.
        /// </summary>
        public void fEV3_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            knudson = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    knudson.fEV3_FVC(pPatient, pParameter);
                    break;
                case 1:
                    knudson.fEV3_FVC(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("FEV3/FVC");
        }

        /// <summary>
        /// Predicted EVC uses the FVC regression and spread unchanged, with Knudson.eVC as the
        /// fallback.
        /// </summary>
        public void eVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(-4.65 + 0.06 * pPatient.getHeigth() - 0.0214 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.0528);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.64);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.eVC(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(-3.59 + 0.0491 * pPatient.getHeigth() - 0.0216 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.6415500000000001);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.39);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.eVC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("EVC");
        }

        /// <summary>
        /// Predicted IVC uses the FVC regression and spread unchanged, with Knudson.iVC as the
        /// fallback.
        /// </summary>
        public void iVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(-4.65 + 0.06 * pPatient.getHeigth() - 0.0214 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.0528);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.64);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.iVC(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(-3.59 + 0.0491 * pPatient.getHeigth() - 0.0216 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.6415500000000001);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.39);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.iVC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("IVC");
        }

        /// <summary>
        /// Predicted IC is the FVC regression plus a second linear term in height and age,
        /// corrected once. No LLN or z-score is written, so earlier values on the parameter remain.
        /// </summary>
        public void iC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        // The terms combine to -2.2 + 0.0344*height - 0.0097*age. Example, height
                        // 175 and age 40: -2.2 + 6.02 - 0.388 = 3.432.
                        pParameter.setPredictedValue(-4.65 + 0.06 * pPatient.getHeigth() - 0.0214 * pPatient.getAge() + 2.45 - 0.0256 * pPatient.getHeigth() + 0.0117 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.iC(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        // The terms combine to -2.829 + 0.03278*height - 0.0046*age. Example,
                        // height 165 and age 40: about 2.36.
                        pParameter.setPredictedValue(-3.59 + 0.0491 * pPatient.getHeigth() - 0.0216 * pPatient.getAge() + 0.761 - 0.01632 * pPatient.getHeigth() + 0.017 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.iC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("IC");
        }

        /// <summary>
        /// Predicted VC uses the FVC regression and spread unchanged, with Knudson.vC as the
        /// fallback.
        /// </summary>
        public void vC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(-4.65 + 0.06 * pPatient.getHeigth() - 0.0214 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.0528);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.64);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.vC(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        pParameter.setPredictedValue(-3.59 + 0.0491 * pPatient.getHeigth() - 0.0216 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.6415500000000001);
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.39);
                        }
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.vC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("VC");
        }

        /// <summary>
        /// ERV comes entirely from Knudson for both genders and all ages.
        /// </summary>
        public void eRV(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            knudson = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    knudson.eRV(pPatient, pParameter);
                    break;
                case 1:
                    knudson.eRV(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("ERV");
        }

        /// <summary>
        /// Predicted MVV, a linear regression in height and age. Like IC, it sets no LLN or
        /// z-score.
        /// </summary>
        public void mVV(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        // Example, height 175 and age 40: -21.4 + 234.5 - 50.4 = 162.7.
                        pParameter.setPredictedValue(-21.4 + 1.34 * pPatient.getHeigth() - 1.26 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.mVV(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        // Example, height 165 and age 40: -5.5 + 133.155 - 22.8 = 104.855.
                        pParameter.setPredictedValue(-5.5 + 0.807 * pPatient.getHeigth() - 0.57 * pPatient.getAge());
                        pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.mVV(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("MVV");
        }

        /// <summary>
        /// PEF60 comes entirely from Knudson for both genders and all ages.
        /// </summary>
        public void pEF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            knudson = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    knudson.pEF60(pPatient, pParameter);
                    break;
                case 1:
                    knudson.pEF60(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("PEF60");
        }

        /// <summary>
        /// PIF60 comes entirely from Knudson for both genders and all ages.
        /// </summary>
        public void pIF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            knudson = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    knudson.pIF60(pPatient, pParameter);
                    break;
                case 1:
                    knudson.pIF60(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("PIF60");
        }

        /// <summary>
        /// Estimated lung age: the FEV1 regression is solved for age using the measured FEV1, and
        /// the result is stored as the predicted value. The band check still uses the patient's
        /// real age, so ELA is computed only for patients who would get the FEV1 regression.
        /// </summary>
        public void eLA(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 69)
                    {
                        // The measured value is corrected first, and then age = -(FEV1 + 2.19 -
                        // 0.0414*height) / 0.0244 inverts fEV1's gender-0 line. Example, a
                        // corrected 4.079 at height 175 gives -(4.079 + 2.19 - 7.245) / 0.0244 =
                        // 40. A measured value of zero is not screened out and still yields an
                        // age.
                        pParameter.setPredictedValue(-(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrectionELA(pParameter.getMeasuredValue(), pPatient) + 2.19 - 0.0414 * pPatient.getHeigth()) / 0.0244);
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.eLA(pPatient, pParameter);

                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 20 && pPatient.getAge() <= 69)
                    {
                        // Same inversion of gender 1's FEV1 line. A corrected 3.045 at height 165
                        // gives -(3.045 + 1.578 - 5.643) / 0.0255 = 40.
                        pParameter.setPredictedValue(-(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrectionELA(pParameter.getMeasuredValue(), pPatient) + 1.578 - 0.0342 * pPatient.getHeigth()) / 0.0255);
                    }
                    else
                    {
                        knudson = new Knudson();
                        knudson.eLA(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("ELA");
        }
    }
}
