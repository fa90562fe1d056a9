/*
 * Turns a patient's height, age and gender code into a predicted value, a lower limit of normal
 * (LLN) and a z-score for one lung-function parameter, and writes all three into the
 * SpiroParameter passed in. getLocalValue first refreshes three spline offsets held in fields,
 * through Calculate_Xpline, then dispatches on the parameter code to one method per parameter.
 * Those methods read the shared fields, pick coefficients by gender code and age band, hand the
 * youngest and oldest bands to a new Knudson object, and finish by writing a fixed name. The ELA
 * method instead searches candidate ages against the measured FEV1 and never reads the fields.
 */
using System;

namespace PeakFlowSmartOneSDK
{
    /// <summary>
    /// Computes reference values for North-East Asian patients from LMS-style equations (predicted
    /// median M, skew L, spread S) in height, age and sex. Patients under 3 and from the upper age
    /// bound up to 99 are passed to Knudson instead, so each parameter has three age bands. Ages
    /// above 99 and gender codes other than 0 or 1 leave the parameter's values untouched; only its
    /// name is set.
    /// </summary>
    public class GLI_North_East_Asia: iPredicted
    {
        private Knudson knudson;

        /// <summary>
        /// Age-dependent spline offsets for the median, spread and skew terms. They are shared by
        /// every formula below, so they must be refreshed for the current patient and parameter
        /// before any formula runs.
        /// </summary>
        double MSPLINE;
        /// <summary>
        /// SSPLINE sits inside the exponent that forms S, next to the age term. Raising it by 0.1
        /// multiplies S by about e^0.1 ≈ 1.105. For a positive L this pulls the LLN further below
        /// the predicted value, and it divides every z-score by that same 1.105.
        /// </summary>
        double SSPLINE;
        /// <summary>
        /// LSPLINE is added straight to L, so it changes both the power applied to measured/M and
        /// the 1/L root in the LLN. If L + LSPLINE comes to exactly 0, the LLN becomes e^(ln M +
        /// 0/0) and the z-score (1 − 1)/0, so both are NaN.
        /// </summary>
        double LSPLINE;
        /// <summary>
        /// A single calculator is created with the object and reused for all three splines on every
        /// getLocalValue call.
        /// </summary>
        Calculate_Xpline Calculate = new Calculate_Xpline();
        ATSEthnicCorrection VALNEVIA_ATS_EtnhicCorrection = new ATSEthnicCorrection();
        /// <summary>
        /// Construction does no work of its own. The spline fields start at 0, so a formula method
        /// called directly, without getLocalValue first, runs with all three offsets at zero. After
        /// a getLocalValue call they keep that call's values until the next one.
        /// </summary>
        public GLI_North_East_Asia()
        {

        }
        /// <summary>
        /// Entry point for one parameter. The three splines are computed first because every branch
        /// of the switch reads them. A code with no case, such as 6 to 9, 16 or 28 to 34, leaves
        /// the parameter unchanged.
        /// </summary>
        public void getLocalValue(PeakFlowPatient LocalPatient, SpiroParameter LocalParameter)
        {
            // The splines take the parameter as well as the patient, so they are recomputed on
            // every call. Reusing values from a previous parameter would shift the predicted
            // value, LLN and z-score together.
            MSPLINE = Calculate.calculateMspline(LocalPatient, LocalParameter);
            // All three assignments finish before the switch. Every call rewrites them, even for
            // codes whose methods never read them, such as the Knudson-only ones and ELA, and for
            // codes with no case at all.
            SSPLINE = Calculate.calculateSspline(LocalPatient, LocalParameter);
            LSPLINE = Calculate.calculateLspline(LocalPatient, LocalParameter);
            // Each case makes exactly one call and passes both arguments on unchanged. The called
            // method returns nothing and reports its result only through the parameter's setters.
            switch (LocalParameter.getCODE())
            {
                // Codes 1, 11, 17, 23, 24 and 26 (FVC, FEV6, FIVC, EVC, IVC, VC) all use the same
                // FVC coefficient set inside the 3 to under 96 band. A change to those numbers has
                // to be made in all six methods to keep them aligned.
                case 1: fVC(LocalPatient, LocalParameter); break;
                // Codes 2 and 18 (FEV1, FIV1) share the FEV1 coefficients, and codes 10, 13, 19
                // and 21 share the FEV1/FVC percent equations. Code 12 scales the FVC median by
                // 0.95.
                case 2: fEV1(LocalPatient, LocalParameter); break;
                // Codes 3, 20, 25, 27, 35, 36 and 37 do no arithmetic here and pass both arguments
                // to Knudson when the gender code is 0 or 1.
                case 3: pEF(LocalPatient, LocalParameter); break;
                case 4: fEF75(LocalPatient, LocalParameter); break;
                case 5: fEF2575(LocalPatient, LocalParameter); break;
                case 10: fEV1_FVC(LocalPatient, LocalParameter); break;
                case 11: fEV6(LocalPatient, LocalParameter); break;
                case 12: fEV3(LocalPatient, LocalParameter); break;
                case 13: fEV1_FEV6(LocalPatient, LocalParameter); break;
                // Codes 14 and 15 compute nothing. For ages 0 to 99 they overwrite the predicted
                // value, LLN and z-score with 0.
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

                // Code 38 runs the other way round from the rest: it starts from the measured
                // value and writes an age into the predicted value.
                case 38: eLA(LocalPatient, LocalParameter); break;
            }

        }

        /// <summary>
        /// FVC for ages 3 to under 96, using the sex-specific coefficients below. The bands are
        /// closed at the lower end and open at the upper end, so exactly one branch runs for any
        /// age from 0 to 99. Knudson covers both ends of that range.
        /// </summary>
        public void fVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // The three age tests below are separate if statements, not an else-if chain. The
            // bands are disjoint, so at most one runs. If a boundary were edited so that two
            // ranges overlapped, both branches would run and the later branch's writes would win.
            switch (pPatient.getGender())
            {
                case 0:
                    // Under 3 falls outside the range of these equations. Testing the lower band
                    // first also keeps Math.Log(age) from seeing age 0, which would return
                    // negative infinity.
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        // A new Knudson is built for this call alone. It gets the same parameter
                        // object, so whatever it writes stays on it. The exception is the name,
                        // which the setParameterName call after the switch replaces.
                        Knudson VALNEVIA_GLI_Payload_fVC = new Knudson();
                        VALNEVIA_GLI_Payload_fVC.fVC(pPatient, pParameter);
                    }

                    // Worked example with all splines at 0, height 170 and age 30. The median
                    // exponent is −11.2281 + 2.4135·5.1358 + 0.0865·3.4012 − 0.0405 ≈ 1.421, so M
                    // ≈ 4.14. S = e^(−2.2963 + 0.0718·3.4012 − 0.46) ≈ 0.081, so 1 −
                    // 1.645·0.9481·0.081 ≈ 0.8735 and the LLN is 4.14·0.8735^(1/0.9481) ≈ 3.59. A
                    // measured 3.9 then gives z = ((3.9/4.14)^0.9481 − 1)/(0.9481·0.081) ≈ −0.72.
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Predicted median M = e^(a + b·ln(height) + c·ln(age) + k + MSPLINE),
                        // with 2.7183 standing in for e. Height is used in whatever unit the
                        // coefficients expect, since its log enters directly.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.0405 + MSPLINE)));
                        // LLN is the 5th percentile: M·(1 − 1.645·L·S)^(1/L), with L = 0.9481 +
                        // LSPLINE and S = e^(…+SSPLINE). Here 1.645 is the one-sided 95% normal
                        // quantile. The division applies only to the second logarithm. Worked
                        // example: M = 4, L = 1, S = 0.1 gives 4·(1 − 0.1645) = 3.342. If
                        // 1.645·L·S reaches 1, the logarithm's argument is not positive and the
                        // result is NaN.
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, (-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.4600 + SSPLINE))) / (0.9481 + LSPLINE)))));
                        // z = ((measured/M)^L − 1)/(L·S). M is recomputed inline rather than read
                        // back from the parameter. Worked example: measured 3.6, M = 4, L = 1, S =
                        // 0.1 gives (0.9 − 1)/0.1 = −1. A measured value of 0 or less skips this
                        // step, so any earlier z-score on the parameter is kept.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.0405 + MSPLINE))), (0.9481 + LSPLINE)) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, (-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.4600 + SSPLINE))));
                    }
                    // Age exactly 96 comes here and not to the equations, because that band ends
                    // at strictly less than 96. Gender code 1 below uses the same 96 cut point.
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_fVC = new Knudson();
                        VALNEVIA_GLI_Payload_fVC.fVC(pPatient, pParameter);
                    }
                    break;

                // Gender code 1 uses its own set of M, L and S coefficients. The formula structure
                // is identical to case 0.
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_fVC = new Knudson();
                        VALNEVIA_GLI_Payload_fVC.fVC(pPatient, pParameter);
                    }

                    // Worked example for gender code 1 with zero splines, height 160 and age 30:
                    // −10.403 + 2.2633·5.0752 + 0.0234·3.4012 − 0.0262 ≈ 1.137, so M ≈ 3.12. The
                    // age coefficient is about a quarter of code 0's 0.0865, so this median
                    // changes far less with age.
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // A height of 0 gives ln(height) = −∞. The predicted value and the LLN
                        // then both come out as 0, and for a positive measurement the z-score is
                        // infinite. A negative height gives NaN in all three.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.0262 + MSPLINE)));
                        // Continuing the code 1 example at age 30 with zero splines: S =
                        // e^(−2.3549 + 0.1017·3.4012 − 0.1809) ≈ e^−2.190 ≈ 0.112. The LLN is then
                        // 3.12·(1 − 1.645·0.8236·0.112)^(1/0.8236) ≈ 3.12·0.819 ≈ 2.55.
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, (-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.1809 + SSPLINE))) / (0.8236 + LSPLINE)))));
                        // The LLN and z-score are built from the same L and S, so a measured value
                        // exactly equal to the LLN always scores ((1 − 1.645·L·S) − 1)/(L·S) =
                        // −1.645. A measured value equal to M scores 0. Editing L or S in only one
                        // of the two lines breaks this link.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.0262 + MSPLINE))), (0.8236 + LSPLINE)) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, (-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.1809 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_fVC = new Knudson();
                        VALNEVIA_GLI_Payload_fVC.fVC(pPatient, pParameter);
                    }
                    break;
            }

            // The name is set after the switch, so it is applied even when no age band or gender
            // case matched.
            pParameter.setParameterName("FVC");
        }

        /// <summary>
        /// FEV1 uses its own coefficients. For case 0 the skew term also depends on age, with L =
        /// 0.8866 + 0.0850·ln(age) + LSPLINE. That same L expression must appear in both the LLN
        /// and the z-score, or the two would disagree.
        /// </summary>
        public void fEV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:

                    // FEV1 uses the same 3 and 96 cut points as FVC. At any age from 0 to 99, FVC
                    // and FEV1 for one patient therefore both come from the equations or both from
                    // Knudson.
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_fEV1 = new Knudson();
                        VALNEVIA_GLI_Payload_fEV1.fEV1(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // For height 170, age 30 and zero splines: M = e^(−10.342 + 2.2196·5.1358
                        // + 0.0574·3.4012 − 0.0351) ≈ e^1.2175 ≈ 3.38, and L = 0.8866 +
                        // 0.0850·3.4012 ≈ 1.176. With S ≈ e^−2.453 ≈ 0.086, the LLN is about
                        // 3.38·(1 − 0.1664)^(1/1.176) ≈ 2.89.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.342 + 2.2196 * Math.Log(pPatient.getHeigth()) + 0.0574 * Math.Log(pPatient.getAge()) - 0.0351 + MSPLINE)));
                        // The LLN form is the same as for FVC: M·(1 − 1.645·L·S)^(1/L), with the
                        // age-dependent L used both inside the bracket and as the root.
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8866 + 0.0850 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.718, (-2.3268 + 0.0798 * Math.Log(pPatient.getAge()) - 0.3973 + SSPLINE))) / (0.8866 + 0.0850 * Math.Log(pPatient.getAge()) + LSPLINE)))));
                        // The z-score divides by L·S using the same age-dependent L. Worked
                        // example: at age 20, ln 20 ≈ 3.0, so L ≈ 0.8866 + 0.255 + LSPLINE.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-10.342 + 2.2196 * Math.Log(pPatient.getHeigth()) + 0.0574 * Math.Log(pPatient.getAge()) - 0.0351 + MSPLINE))), (0.8866 + 0.0850 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((0.8866 + 0.0850 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.3268 + 0.0798 * Math.Log(pPatient.getAge()) - 0.3973 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_fEV1 = new Knudson();
                        VALNEVIA_GLI_Payload_fEV1.fEV1(pPatient, pParameter);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_fEV1 = new Knudson();
                        VALNEVIA_GLI_Payload_fEV1.fEV1(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Gender code 1 uses a constant L = 1.1540 + LSPLINE and a negative age
                        // coefficient on the median.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) - 0.0270 * Math.Log(pPatient.getAge()) - 0.0149 + MSPLINE)));
                        // For height 160, age 30 and zero splines: M = e^(−9.6987 + 2.1211·5.0752
                        // − 0.0270·3.4012 − 0.0149) ≈ e^0.960 ≈ 2.61. S = e^(−2.3765 +
                        // 0.0972·3.4012 − 0.0109) ≈ 0.128, and the LLN = 2.61·(1 −
                        // 1.645·1.154·0.128)^(1/1.154) ≈ 2.05.
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (1.1540 + LSPLINE) * Math.Pow(2.7183, (-2.3765 + 0.0972 * Math.Log(pPatient.getAge()) - 0.0109 + SSPLINE))) / (1.1540 + LSPLINE)))));
                        // With the numbers above, a measured 3.0 gives 3.0/2.61 ≈ 1.149. Then
                        // 1.149^1.154 ≈ 1.174, and z ≈ 0.174/(1.154·0.128) ≈ 1.18.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) - 0.0270 * Math.Log(pPatient.getAge()) - 0.0149 + MSPLINE))), (1.1540 + LSPLINE)) - 1) / ((1.1540 + LSPLINE) * Math.Pow(2.7183, (-2.3765 + 0.0972 * Math.Log(pPatient.getAge()) - 0.0109 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_fEV1 = new Knudson();
                        VALNEVIA_GLI_Payload_fEV1.fEV1(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV1");
        }

        /// <summary>
        /// PEF has no equations in this set. Both gender codes delegate fully to Knudson, including
        /// its age handling, and only the name is set here.
        /// </summary>
        public void pEF(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // One Knudson object is created before the switch, and it is called only when the
            // gender code is 0 or 1. Both cases make the identical call, so the gender code
            // decides only whether the call happens.
            Knudson VALNEVIA_GLI_Payload_pEF1 = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    VALNEVIA_GLI_Payload_pEF1.pEF(pPatient, pParameter);
                    break;
                case 1:
                    VALNEVIA_GLI_Payload_pEF1.pEF(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("PEF");
        }

        /// <summary>
        /// FEF75 uses a narrower band than FVC: the equations apply from 3 to under 91, and Knudson
        /// takes 91 to 99.
        /// </summary>
        public void fEF75(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_fEF75 = new Knudson();
                        VALNEVIA_GLI_Payload_fEF75.fEF75(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {
                        // For height 170, age 30 and zero splines, the exponent is −9.1978 +
                        // 10.7970 − 1.2435 + 0.1142 ≈ 0.470, so M ≈ 1.60. The negative age
                        // coefficient makes the median fall with age: doubling the age multiplies
                        // M by 2^−0.3656 ≈ 0.78.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-9.1978 + 2.1023 * Math.Log(pPatient.getHeigth()) - 0.3656 * Math.Log(pPatient.getAge()) + 0.1142 + MSPLINE)));
                        // L = 0.6289 − 0.1342·ln(age) + LSPLINE falls as age rises. At age 90, ln
                        // 90 ≈ 4.5, so L ≈ 0.025 + LSPLINE. An L near zero makes the 1/L root and
                        // the z-score divisor very large, which is one reason the upper band is
                        // cut off earlier here.
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-1.5769 + 0.1959 * Math.Log(pPatient.getAge()) - 0.2037 + SSPLINE))) / (0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-9.1978 + 2.1023 * Math.Log(pPatient.getHeigth()) - 0.3656 * Math.Log(pPatient.getAge()) + 0.1142 + MSPLINE))), (0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-1.5769 + 0.1959 * Math.Log(pPatient.getAge()) - 0.2037 + SSPLINE))));
                    }
                    // Ages 91 to 95 go to Knudson here, while FVC and FEV1 still use their
                    // equations at those ages. A patient aged 93 therefore gets FEV1 and FEF75
                    // from different sources.
                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_fEF75 = new Knudson();
                        VALNEVIA_GLI_Payload_fEF75.fEF75(pPatient, pParameter);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_fEF75 = new Knudson();
                        VALNEVIA_GLI_Payload_fEF75.fEF75(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {
                        // For gender code 1 the age coefficient is steeper at −0.5252, so doubling
                        // the age multiplies M by 2^−0.5252 ≈ 0.69. Before LSPLINE, L = 0.7088 −
                        // 0.1462·ln(age) runs from about 0.55 at age 3 down to about 0.05 at age
                        // 90.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-8.2711 + 2.0092 * Math.Log(pPatient.getHeigth()) - 0.5252 * Math.Log(pPatient.getAge()) + 0.0496 + MSPLINE)));
                        // For gender code 1 the spread uses 4.1543 − 1.8154·ln(age). S therefore
                        // falls steeply with age. At age 3, ln 3 ≈ 1.1, so the exponent is about
                        // 2.0 + SSPLINE.
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (4.1543 - 1.8154 * Math.Log(pPatient.getAge()) - 0.15147 + SSPLINE))) / (0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE)))));
                        // At age 30 the spread exponent is about −2.17, so S ≈ 0.114. At age 90 it
                        // is about −4.17, so S ≈ 0.016. The same ratio of measured to M therefore
                        // yields a much larger z-score magnitude at 90 than at 30.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-8.2711 + 2.0092 * Math.Log(pPatient.getHeigth()) - 0.5252 * Math.Log(pPatient.getAge()) + 0.0496 + MSPLINE))), (0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (4.1543 - 1.8154 * Math.Log(pPatient.getAge()) - 0.15147 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_fEF75 = new Knudson();
                        VALNEVIA_GLI_Payload_fEF75.fEF75(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEF75");
        }

        /// <summary>
        /// FEF25–75 follows the same three bands as FEF75: Knudson below 3, equations from 3 to
        /// under 91, Knudson from 91 to 99.
        /// </summary>
        public void fEF2575(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEF2575 = new Knudson();
                        VALNEVIA_GLI_Pedic_fEF2575.fEF2575(pPatient, pParameter);
                    }
                    // For height 170, age 30 and zero splines, the exponent is −6.9189 +
                    // 1.6895·5.1358 − 0.1425·3.4012 − 0.03274 ≈ 1.241, so M ≈ 3.46.
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {
                        // The median is given by the same exponential form, with a smaller height
                        // exponent than the volume parameters.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-6.9189 + 1.6895 * Math.Log(pPatient.getHeigth()) - 0.1425 * Math.Log(pPatient.getAge()) - 0.03274 + MSPLINE)));
                        // Continuing the example: L = 0.4986 and S = e^(−2.1034 + 0.2463·3.4012 −
                        // 0.1413) ≈ 0.245. The LLN is then 3.46·(1 − 0.2009)^(1/0.4986) ≈ 2.21,
                        // about 64% of the median, against about 87% for FVC at the same height
                        // and age. The small L doubles the effect of the log term.
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.4986 + LSPLINE) * Math.Pow(2.7183, (-2.1034 + 0.2463 * Math.Log(pPatient.getAge()) - 0.1413 + SSPLINE))) / (0.4986 + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-6.9189 + 1.6895 * Math.Log(pPatient.getHeigth()) - 0.1425 * Math.Log(pPatient.getAge()) - 0.03274 + MSPLINE))), (0.4986 + LSPLINE)) - 1) / ((0.4986 + LSPLINE) * Math.Pow(2.7183, (-2.1034 + 0.2463 * Math.Log(pPatient.getAge()) - 0.1413 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEF2575 = new Knudson();
                        VALNEVIA_GLI_Pedic_fEF2575.fEF2575(pPatient, pParameter);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEF2575 = new Knudson();
                        VALNEVIA_GLI_Pedic_fEF2575.fEF2575(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {
                        // For height 160, age 30 and zero splines, the exponent is −5.1682 +
                        // 1.4066·5.0752 − 0.2618·3.4012 − 0.07988 ≈ 1.000, so M ≈ 2.72. At that
                        // age L = 1.2172 − 0.1781·3.4012 ≈ 0.611 before LSPLINE.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-5.1682 + 1.4066 * Math.Log(pPatient.getHeigth()) - 0.2618 * Math.Log(pPatient.getAge()) - 0.07988 + MSPLINE)));
                        // For gender code 1, L = 1.2172 − 0.1781·ln(age) + LSPLINE. It is repeated
                        // identically in the LLN root and in the z-score divisor.
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.2968 + 0.2847 * Math.Log(pPatient.getAge()) - 0.01141 + SSPLINE))) / (1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-5.1682 + 1.4066 * Math.Log(pPatient.getHeigth()) - 0.2618 * Math.Log(pPatient.getAge()) - 0.07988 + MSPLINE))), (1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.2968 + 0.2847 * Math.Log(pPatient.getAge()) - 0.01141 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEF2575 = new Knudson();
                        VALNEVIA_GLI_Pedic_fEF2575.fEF2575(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEF2575");
        }

        /// <summary>
        /// FEV1/FVC is reported as a percentage. The equations produce a fraction near 0.8, and the
        /// predicted value is multiplied by 100.
        /// </summary>
        public void fEV1_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV1_fFVC = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV1_fFVC.fEV1_FVC(pPatient, pParameter);
                    }
                    // For height 170, age 30 and zero splines, the exponent is 0.7403 −
                    // 0.1595·5.1358 − 0.0366·3.4012 + 0.0055 ≈ −0.198, so the stored value is
                    // about 82.1. L = 4.7101 − 0.6774·3.4012 ≈ 2.406 and S ≈ e^−2.789 ≈ 0.0615, so
                    // the LLN is 82.1·(1 − 0.2434)^(1/2.406) ≈ 73.1.
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Worked example: an exponent sum of −0.223 gives e^−0.223 ≈ 0.80, which
                        // is stored as 80. The LLN is then derived from this percentage, so it
                        // comes out in percent too.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + 0.0055 + MSPLINE)) * 100);
                        // L = 4.7101 − 0.6774·ln(age) + LSPLINE is large for ratios. At age 3 it
                        // is about 3.97 + LSPLINE, so the 1/L root strongly compresses the
                        // 1.645·L·S term.
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.2227 + SSPLINE))) / (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)))));
                        // The measured value is divided by M/100 here. Its units must match that
                        // scaling for the z-score to be consistent with the predicted value.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + 0.0055 + MSPLINE)) / 100), (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.2227 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_fEV1_fFVC = new Knudson();
                        VALNEVIA_GLI_Payload_fEV1_fFVC.fEV1_FVC(pPatient, pParameter);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV1_fFVC = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV1_fFVC.fEV1_FVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // For height 160, age 30 and zero splines, the exponent is 0.5506 −
                        // 0.1078·5.0752 − 0.0544·3.4012 + 0.00882 ≈ −0.173, so the stored value is
                        // about 84.1.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.00882 + MSPLINE)) * 100);
                        // Continuing the example: L = 7.0320 − 1.1970·3.4012 ≈ 2.961 and S =
                        // e^(−3.2395 + 0.1850·3.4012 − 0.16403) ≈ 0.0624. The LLN is then 84.1·(1
                        // − 0.3039)^(1/2.961) ≈ 74.4.
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.1850 * Math.Log(pPatient.getAge()) - 0.16403 + SSPLINE))) / (7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE)))));
                        // For gender code 1 the measured value is divided by M·100, which assumes
                        // the measured ratio is in percent.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.00882 + MSPLINE)) * 100)), (7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.1850 * Math.Log(pPatient.getAge()) - 0.16403 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV1_fFVC = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV1_fFVC.fEV1_FVC(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEV1/FVC");
        }

        /// <summary>
        /// FEV6 reuses the FVC coefficients unchanged for both gender codes, so predicted, LLN and
        /// z-score equal the FVC results for the same patient.
        /// </summary>
        public void fEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    // Under 3 and from 96 to 99, the call goes to Knudson's fEV6, not its fVC.
                    // FEV6 matches FVC only inside the 3 to under 96 band.
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_fEV1 = new Knudson();
                        VALNEVIA_GLI_Payload_fEV1.fEV6(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // The coefficients are identical to the FVC case 0. Changing one without
                        // the other makes the two parameters diverge.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.0405 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, (-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.4600 + SSPLINE))) / (0.9481 + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.0405 + MSPLINE))), (0.9481 + LSPLINE)) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, (-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.4600 + SSPLINE))));
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_fEV1 = new Knudson();
                        VALNEVIA_GLI_Payload_fEV1.fEV6(pPatient, pParameter);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_fEV1 = new Knudson();
                        VALNEVIA_GLI_Payload_fEV1.fEV6(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Gender code 1 likewise matches FVC code 1, giving about 3.12 predicted
                        // and 2.55 LLN for height 160, age 30 and zero splines.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.0262 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, (-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.1809 + SSPLINE))) / (0.8236 + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.0262 + MSPLINE))), (0.8236 + LSPLINE)) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, (-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.1809 + SSPLINE))));
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_fEV1 = new Knudson();
                        VALNEVIA_GLI_Payload_fEV1.fEV6(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEF6");
        }

        /// <summary>
        /// FEV3 is taken as 95% of the FVC prediction. Both the predicted value and the LLN are
        /// scaled by 95/100.
        /// </summary>
        public void fEV3(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    // Outside 3 to under 96, Knudson's fEV3 runs instead. The 95% relation to FVC
                    // holds only inside the equation band.
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV3 = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV3.fEV3(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Worked example: a predicted FVC of 4.0 gives 4.0·95/100 = 3.8. Since 95
                        // and 100 are integers but the product on the left is a double, no integer
                        // division occurs.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.0405 + MSPLINE)) * 95 / 100);
                        // The LLN starts from the already scaled predicted value. In log space the
                        // factor 0.95 adds ln 0.95 ≈ −0.0513 outside the division by L, so the
                        // result is exactly 0.95 times the FVC LLN: about 3.41 for the FVC example
                        // of 3.59.
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, (-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.4600 + SSPLINE))) / (0.9481 + LSPLINE)))));
                        // The z-score divides the measured value by the scaled median but keeps
                        // FVC's L and S, so the spread is assumed to be the same as for FVC.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.0405 + MSPLINE)) * 95 / 100)), (0.9481 + LSPLINE)) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, (-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.4600 + SSPLINE))));
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV3 = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV3.fEV3(pPatient, pParameter);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV3 = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV3.fEV3(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // For height 160, age 30 and zero splines, this gives 3.12·0.95 ≈ 2.96
                        // predicted, and the LLN line below gives 2.55·0.95 ≈ 2.43.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.0262 + MSPLINE)) * 95 / 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, (-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.1809 + SSPLINE))) / (0.8236 + LSPLINE)))));
                        // A measured value exactly 95% of the FVC median makes the ratio 1 and z =
                        // 0. Scored as FVC, the same measurement would give a negative z.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.0262 + MSPLINE)) * 95 / 100)), (0.8236 + LSPLINE)) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, (-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.1809 + SSPLINE))));
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV3 = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV3.fEV3(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEV3");
        }

        /// <summary>
        /// FEV1/FEV6 reuses the FEV1/FVC coefficients and percent scaling exactly. For the same
        /// patient it gives the same numbers as FEV1/FVC.
        /// </summary>
        public void fEV1_FEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV1_fFVC = new Knudson();
                        // Knudson's fEV1_FEV6 handles the outer bands. Only inside 3 to under 96
                        // is this parameter guaranteed to equal FEV1/FVC.
                        VALNEVIA_GLI_Pedic_fEV1_fFVC.fEV1_FEV6(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // For height 170, age 30 and zero splines, this gives the same values as
                        // the FEV1/FVC example: about 82.1 predicted and 73.1 LLN.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + 0.0055 + MSPLINE)) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.2227 + SSPLINE))) / (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + 0.0055 + MSPLINE)) / 100), (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.2227 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV1_fFVC = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV1_fFVC.fEV1_FEV6(pPatient, pParameter);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV1_fFVC = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV1_fFVC.fEV1_FEV6(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // For height 160, age 30 and zero splines, this gives about 84.1 predicted
                        // and 74.4 LLN, as in FEV1/FVC code 1.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.00882 + MSPLINE)) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.1850 * Math.Log(pPatient.getAge()) - 0.16403 + SSPLINE))) / (7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.00882 + MSPLINE)) * 100)), (7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.1850 * Math.Log(pPatient.getAge()) - 0.16403 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV1_fFVC = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV1_fFVC.fEV1_FEV6(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEV1/FEV6");
        }

        /// <summary>
        /// FEF25 has no equations here. For ages 0 to 99, predicted, LLN and z-score are all forced
        /// to 0. Outside that range, or for another gender code, the earlier values stay.
        /// </summary>
        public void fEF25(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    // This band is one closed range, 0 through 99, with no Knudson call at either
                    // end. Age alone decides whether anything is written.
                    if (pPatient.getAge() >= 0 && pPatient.getAge() <= 99)
                    {
                        // All three outputs are written together, so any predicted value, LLN or
                        // z-score left from an earlier call is fully replaced. The measured value
                        // is not touched.
                        pParameter.setPredictedValue(0); pParameter.setLlnValue(0); pParameter.setzScoreValue(0);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() <= 99)
                    {
                        pParameter.setPredictedValue(0); pParameter.setLlnValue(0); pParameter.setzScoreValue(0);
                    }
                    break;
            }
            pParameter.setParameterName("FEF25");
        }

        /// <summary>
        /// FEF50 follows the FEF25 pattern: all three outputs are forced to 0 for ages 0 to 99.
        /// </summary>
        public void fEF50(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() <= 99)
                    {
                        // This z-score of 0 does not come from comparing a measurement. It is
                        // written whether or not the parameter holds a measured value above 0.
                        pParameter.setPredictedValue(0); pParameter.setLlnValue(0); pParameter.setzScoreValue(0);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() <= 99)
                    {
                        pParameter.setPredictedValue(0); pParameter.setLlnValue(0); pParameter.setzScoreValue(0);
                    }
                    break;

            }

            pParameter.setParameterName("FEF50");
        }

        /// <summary>
        /// FIVC reuses the FVC coefficients and bands, so inspiratory capacity is predicted as
        /// equal to FVC.
        /// </summary>
        public void fIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        // Knudson's fIVC handles under 3 and 96 to 99. Only the middle band is
                        // tied to the FVC coefficients.
                        Knudson VALNEVIA_GLI_Payload_fIVC = new Knudson();
                        VALNEVIA_GLI_Payload_fIVC.fIVC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // For height 170, age 30 and zero splines, this gives the same 4.14
                        // predicted and 3.59 LLN as the FVC example.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.0405 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, (-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.4600 + SSPLINE))) / (0.9481 + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.0405 + MSPLINE))), (0.9481 + LSPLINE)) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, (-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.4600 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_fIVC = new Knudson();
                        VALNEVIA_GLI_Payload_fIVC.fIVC(pPatient, pParameter);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_fIVC = new Knudson();
                        VALNEVIA_GLI_Payload_fIVC.fIVC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // For height 160, age 30 and zero splines, this gives about 3.12 predicted
                        // and 2.55 LLN, matching FVC code 1.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.0262 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, (-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.1809 + SSPLINE))) / (0.8236 + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.0262 + MSPLINE))), (0.8236 + LSPLINE)) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, (-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.1809 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_fIVC = new Knudson();
                        VALNEVIA_GLI_Payload_fIVC.fIVC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FIVC");
        }

        /// <summary>
        /// FIV1 reuses the FEV1 coefficients, including the age-dependent skew for gender code 0.
        /// </summary>
        public void fIV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:

                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_fIV1 = new Knudson();
                        // Outside 3 to under 96, Knudson's fIV1 runs, so FIV1 follows FEV1's
                        // equations only inside that band.
                        VALNEVIA_GLI_Payload_fIV1.fIV1(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // For height 170, age 30 and zero splines, this yields about 3.38
                        // predicted and 2.89 LLN, as in the FEV1 example.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.342 + 2.2196 * Math.Log(pPatient.getHeigth()) + 0.0574 * Math.Log(pPatient.getAge()) - 0.0351 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8866 + 0.0850 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.3268 + 0.0798 * Math.Log(pPatient.getAge()) - 0.3973 + SSPLINE))) / (0.8866 + 0.0850 * Math.Log(pPatient.getAge()) + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-10.342 + 2.2196 * Math.Log(pPatient.getHeigth()) + 0.0574 * Math.Log(pPatient.getAge()) - 0.0351 + MSPLINE))), (0.8866 + 0.0850 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((0.8866 + 0.0850 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.3268 + 0.0798 * Math.Log(pPatient.getAge()) - 0.3973 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_fIV1 = new Knudson();
                        VALNEVIA_GLI_Payload_fIV1.fIV1(pPatient, pParameter);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_fIV1 = new Knudson();
                        VALNEVIA_GLI_Payload_fIV1.fIV1(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // For height 160, age 30 and zero splines, this yields about 2.61
                        // predicted and 2.05 LLN, as in FEV1 code 1.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) - 0.0270 * Math.Log(pPatient.getAge()) - 0.0149 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (1.1540 + LSPLINE) * Math.Pow(2.7183, (-2.3765 + 0.0972 * Math.Log(pPatient.getAge()) - 0.0109 + SSPLINE))) / (1.1540 + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) - 0.0270 * Math.Log(pPatient.getAge()) - 0.0149 + MSPLINE))), (1.1540 + LSPLINE)) - 1) / ((1.1540 + LSPLINE) * Math.Pow(2.7183, (-2.3765 + 0.0972 * Math.Log(pPatient.getAge()) - 0.0109 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_fIV1 = new Knudson();
                        VALNEVIA_GLI_Payload_fIV1.fIV1(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FIV1");
        }

        /// <summary>
        /// FIV1/FIVC reuses the FEV1/FVC percent equations and the same mixed scaling of the
        /// measured value.
        /// </summary>
        public void fIV1_FIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fIV1_fIVC = new Knudson();
                        // Under 3 and from 96 to 99, Knudson's fIV1_FIVC decides the values. The
                        // FEV1/FVC equations apply only in between.
                        VALNEVIA_GLI_Pedic_fIV1_fIVC.fIV1_FIVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // For height 170, age 30 and zero splines, this stores about 82.1
                        // predicted and 73.1 LLN, in percent.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + 0.0055 + MSPLINE)) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.2227 + SSPLINE))) / (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + 0.0055 + MSPLINE)) / 100), (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.2227 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fIV1_fIVC = new Knudson();
                        VALNEVIA_GLI_Pedic_fIV1_fIVC.fIV1_FIVC(pPatient, pParameter);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fIV1_fIVC = new Knudson();
                        VALNEVIA_GLI_Pedic_fIV1_fIVC.fIV1_FIVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.00882 + MSPLINE)) * 100);
                        // The coefficients are identical to the FEV1/FVC case 1. Only the spacing
                        // differs, which has no effect on the result.
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.1850 * Math.Log(pPatient.getAge() ) - 0.16403 + SSPLINE))) / (7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.00882 + MSPLINE)) * 100)), (7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.1850 * Math.Log(pPatient.getAge()) - 0.16403 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fIV1_fIVC = new Knudson();
                        VALNEVIA_GLI_Pedic_fIV1_fIVC.fIV1_FIVC(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FIV1/FIVC");
        }

        /// <summary>
        /// PIF delegates entirely to Knudson for both gender codes.
        /// </summary>
        public void pIF(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            Knudson VALNEVIA_GLI_Pedic_pIF = new Knudson();
            // Each Knudson-only method repeats this routing on its own. Changing which gender
            // codes reach Knudson means editing every one of them.
            switch (pPatient.getGender())
            {
                case 0:
                    VALNEVIA_GLI_Pedic_pIF.pIF(pPatient, pParameter);
                    break;
                case 1:
                    VALNEVIA_GLI_Pedic_pIF.pIF(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("PIF");
        }

        /// <summary>
        /// FEV1/VC reuses the FEV1/FVC equations and percent scaling.
        /// </summary>
        public void fEV1_VC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV1_fVC = new Knudson();
                        // Outside 3 to under 96, Knudson's fEV1_VC runs, so only the middle band
                        // shares the FEV1/FVC numbers.
                        VALNEVIA_GLI_Pedic_fEV1_fVC.fEV1_VC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // The ratio is against VC, but the numbers are FEV1/FVC's. Height 170, age
                        // 30 and zero splines give about 82.1 predicted and 73.1 LLN here too.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + 0.0055 + MSPLINE)) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.2227 + SSPLINE))) / (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + 0.0055 + MSPLINE)) / 100), (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.2227 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV1_fVC = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV1_fVC.fEV1_VC(pPatient, pParameter);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV1_fVC = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV1_fVC.fEV1_VC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // For height 160, age 30 and zero splines, this gives about 84.1 predicted
                        // and 74.4 LLN, as in FEV1/FVC code 1.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.00882 + MSPLINE)) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.1850 * Math.Log(pPatient.getAge()) - 0.16403 + SSPLINE))) / (7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.00882 + MSPLINE)) * 100)), (7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((7.0320 - 1.1970 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.1850 * Math.Log(pPatient.getAge()) - 0.16403 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV1_fVC = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV1_fVC.fEV1_VC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV1/VC");
        }

        /// <summary>
        /// FEV3/FVC has no distribution model here. From 3 to under 96 both the predicted value and
        /// the LLN are the constant 95, and no z-score is set, so any earlier z-score remains.
        /// </summary>
        public void fEV3_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV3_fFVC = new Knudson();
                        // Under 3 and from 96 to 99, Knudson's fEV3_FVC runs instead, and whatever
                        // it writes, including any z-score, stays on the parameter.
                        VALNEVIA_GLI_Pedic_fEV3_fFVC.fEV3_FVC(pPatient, pParameter);
                    }
                    // Height, splines and the measured value play no part in this band. Every
                    // patient aged 3 to 95 with gender code 0 or 1 gets the same pair of values.
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // 95 matches the FEV3 = 95% of FVC assumption used in fEV3, expressed as a
                        // percentage.
                        pParameter.setPredictedValue(95);
                        pParameter.setLlnValue(95);
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV3_fFVC = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV3_fFVC.fEV3_FVC(pPatient, pParameter);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV3_fFVC = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV3_fFVC.fEV3_FVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(95);
                        pParameter.setLlnValue(95);
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Pedic_fEV3_fFVC = new Knudson();
                        VALNEVIA_GLI_Pedic_fEV3_fFVC.fEV3_FVC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV3/FVC");
        }

        /// <summary>
        /// EVC reuses the FVC coefficients and bands.
        /// </summary>
        public void eVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:

                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_eVC = new Knudson();
                        // Knudson's eVC handles the outer bands. EVC equals FVC only between 3 and
                        // under 96.
                        VALNEVIA_GLI_Payload_eVC.eVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // For height 170, age 30 and zero splines, this gives 4.14 predicted and
                        // 3.59 LLN, as for FVC.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.0405 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, (-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.4600 + SSPLINE))) / (0.9481 + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.0405 + MSPLINE))), (0.9481 + LSPLINE)) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, (-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.4600 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_eVC = new Knudson();
                        VALNEVIA_GLI_Payload_eVC.eVC(pPatient, pParameter);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_eVC = new Knudson();
                        VALNEVIA_GLI_Payload_eVC.eVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.0262 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, (-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.1809 + SSPLINE))) / (0.8236 + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.0262 + MSPLINE))), (0.8236 + LSPLINE)) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, (-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.1809 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_eVC = new Knudson();
                        VALNEVIA_GLI_Payload_eVC.eVC(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("EVC");
        }

        /// <summary>
        /// IVC reuses the FVC coefficients and bands.
        /// </summary>
        public void iVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:

                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_iVC = new Knudson();
                        // Knudson's iVC handles under 3 and 96 to 99, so IVC tracks FVC only in
                        // the middle band.
                        VALNEVIA_GLI_Payload_iVC.iVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // For height 170, age 30 and zero splines, this gives 4.14 predicted and
                        // 3.59 LLN, as for FVC.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.0405 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, (-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.4600 + SSPLINE))) / (0.9481 + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.0405 + MSPLINE))), (0.9481 + LSPLINE)) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, (-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.4600 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_iVC = new Knudson();
                        VALNEVIA_GLI_Payload_iVC.iVC(pPatient, pParameter);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_iVC = new Knudson();
                        VALNEVIA_GLI_Payload_iVC.iVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.0262 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, (-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.1809 + SSPLINE))) / (0.8236 + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.0262 + MSPLINE))), (0.8236 + LSPLINE)) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, (-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.1809 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_iVC = new Knudson();
                        VALNEVIA_GLI_Payload_iVC.iVC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("IVC");
        }

        /// <summary>
        /// IC delegates entirely to Knudson.
        /// </summary>
        public void iC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // This method has no age bands of its own. Every age, including 0 to 2 and 96 and
            // above, goes to Knudson's iC when the gender code is 0 or 1.
            Knudson VALNEVIA_GLI_Pedic_iC = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    VALNEVIA_GLI_Pedic_iC.iC(pPatient, pParameter);
                    break;
                case 1:
                    VALNEVIA_GLI_Pedic_iC.iC(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("IC");
        }

        /// <summary>
        /// VC reuses the FVC coefficients and bands.
        /// </summary>
        public void vC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:

                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_VC = new Knudson();
                        // Knudson's vC handles the outer bands. VC matches FVC only from 3 to
                        // under 96.
                        VALNEVIA_GLI_Payload_VC.vC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // For height 170, age 30 and zero splines, this gives 4.14 predicted and
                        // 3.59 LLN, as for FVC.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.0405 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, (-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.4600 + SSPLINE))) / (0.9481 + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.0405 + MSPLINE))), (0.9481 + LSPLINE)) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, (-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.4600 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_VC = new Knudson();
                        VALNEVIA_GLI_Payload_VC.vC(pPatient, pParameter);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson VALNEVIA_GLI_Payload_VC = new Knudson();
                        VALNEVIA_GLI_Payload_VC.vC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // For height 160, age 30 and zero splines, this gives about 3.12 predicted
                        // and 2.55 LLN, matching FVC code 1.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.0262 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, ((Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, (-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.1809 + SSPLINE))) / (0.8236 + LSPLINE)))));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / Math.Pow(2.7183, (-10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.0262 + MSPLINE))), (0.8236 + LSPLINE)) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.718, (-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.1809 + SSPLINE))));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson VALNEVIA_GLI_Payload_VC = new Knudson();
                        VALNEVIA_GLI_Payload_VC.vC(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("VC");
        }

        /// <summary>
        /// ERV delegates entirely to Knudson.
        /// </summary>
        public void eRV(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // The ERV values, if any, are whatever Knudson's eRV writes. This class adds only the
            // name, which replaces any name Knudson set.
            Knudson VALNEVIA_GLI_Pedic_eRV = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    VALNEVIA_GLI_Pedic_eRV.eRV(pPatient, pParameter);
                    break;
                case 1:
                    VALNEVIA_GLI_Pedic_eRV.eRV(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("ERV");
        }

        /// <summary>
        /// MVV delegates entirely to Knudson.
        /// </summary>
        public void mVV(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // For MVV this class reads neither the spline fields nor the patient's height. All
            // inputs reach Knudson through the two arguments.
            Knudson VALNEVIA_GLI_Pedic_mVV = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    VALNEVIA_GLI_Pedic_mVV.mVV(pPatient, pParameter);
                    break;
                case 1:
                    VALNEVIA_GLI_Pedic_mVV.mVV(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("MVV");
        }

        /// <summary>
        /// PEF60 delegates entirely to Knudson.
        /// </summary>
        public void pEF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Same shape as pEF: the object is created before the switch and both cases make the
            // identical call.
            Knudson VALNEVIA_GLI_Pedic_pEF60 = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    VALNEVIA_GLI_Pedic_pEF60.pEF60(pPatient, pParameter);
                    break;
                case 1:
                    VALNEVIA_GLI_Pedic_pEF60.pEF60(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("PEF60");
        }

        /// <summary>
        /// PIF60 delegates entirely to Knudson.
        /// </summary>
        public void pIF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // For gender codes 0 and 1 this is a pass-through. Changing PIF60 reference values
            // means changing Knudson, not this method.
            Knudson VALNEVIA_GLI_Pedic_pIF60 = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    VALNEVIA_GLI_Pedic_pIF60.pIF60(pPatient, pParameter);
                    break;
                case 1:
                    VALNEVIA_GLI_Pedic_pIF60.pIF60(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("PIF60");
        }

        /// <summary>
        /// Estimated lung age. The loop searches ages 25 to 100 in steps of 0.1 for the age whose
        /// predicted FEV1 best matches the measured FEV1, and that age is stored as the predicted
        /// value. Only the predicted value is set, and only for patient ages 25 to under 96.
        /// Otherwise it is left as it was.
        /// </summary>
        public void eLA(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // pELA starts at 1,000,000 so that the first finite difference always wins. bestELA
            // stays 0 when no step gives a finite difference.
            double ELAi = 0, DIFF = 0, pELA = 1000000, bestELA = 0, NEWELA;
            switch (pPatient.getGender())
            {
                // At the first candidate, 25, age/100 is 0.25 and the polynomial is 0.3901 −
                // 0.2645 + 0.0921 − 0.0328 − 0.0005 + 0.0009 ≈ 0.1853. That value takes MSPLINE's
                // place in the FEV1 equation for this candidate only. This method never reads the
                // MSPLINE field.
                case 0:
                    // The patient's real age only gates the search. The loop never reads it, so
                    // any patient aged 25 to 95 can be given any candidate from 25 to 100. Because
                    // the polynomial is evaluated at each candidate, ELAi moves with every step.
                    // The search therefore looks for a candidate that agrees with its own spline
                    // value.
                    if (pPatient.getAge() >= 25 && pPatient.getAge() < 96)
                    {
                        // The step 0.1 is added in floating point, so later steps drift slightly
                        // from exact tenths and the last one may fall just below or above 100.
                        // There are about 750 iterations in all.
                        for (NEWELA = 25; NEWELA <= 100; NEWELA = NEWELA + 0.1)
                        {
                            // This rearranges the FEV1 median equation to solve for ln(age). It
                            // takes ln(measured), undoes the intercept, offset and height terms,
                            // subtracts a fifth-degree polynomial in age/100 that stands in for
                            // MSPLINE, and divides by the age coefficient 0.0574. A measured value
                            // of 0 gives Math.Log = −infinity and a negative one gives NaN. In
                            // both cases DIFF is never less than pELA, so the result is 0.
                            ELAi = (Math.Log(Convert.ToDouble(pParameter.getMeasuredValue())) + 10.342 + 0.0351 - 2.2196 * Math.Log(pPatient.getHeigth()) - (0.3901 - 1.0579 * (NEWELA / 100) + 1.4743 * (NEWELA / 100) * (NEWELA / 100) - 2.1007 * (NEWELA / 100) * (NEWELA / 100) * (NEWELA / 100) - 0.1215 * (NEWELA / 100) * (NEWELA / 100) * (NEWELA / 100) * (NEWELA / 100) + 0.8873 * (NEWELA / 100) * (NEWELA / 100) * (NEWELA / 100) * (NEWELA / 100) * (NEWELA / 100))) / 0.0574;
                            // The candidate age is a fit when ln(candidate) equals the ln(age)
                            // solved from the measurement. DIFF is the absolute gap in log space.
                            DIFF = Math.Abs(Math.Log(NEWELA) - ELAi);
                            // A strict less-than keeps the earliest, youngest candidate when two
                            // differences tie exactly.
                            if (DIFF < pELA)
                            {
                                // pELA holds the smallest gap seen so far across the whole loop,
                                // so the result is the overall minimum over the grid, not the
                                // first dip the loop passes.
                                pELA = DIFF;
                                // bestELA takes the raw loop variable, so it can carry the small
                                // error from repeated additions of 0.1 rather than being an exact
                                // tenth.
                                bestELA = NEWELA;
                            }
                        }
                        // The predicted-value slot now holds an age on the same scale as the
                        // patient's age, not a volume. Anything that reads it must treat ELA in a
                        // different unit from the other parameters.
                        pParameter.setPredictedValue(bestELA);
                    }
                    break;

                case 1:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() < 96)
                    {
                        // For gender code 1 the polynomial at 25 is 0.0552 + 0.4007 − 0.4053 +
                        // 0.1605 − 0.0385 + 0.0038 ≈ 0.1764. As in case 0, it is evaluated afresh
                        // for each candidate.
                        for (NEWELA = 25; NEWELA <= 100; NEWELA = NEWELA + 0.1)
                        {
                            // For gender code 1 the FEV1 intercept, offset and height coefficient
                            // differ, and the age coefficient is −0.027. Dividing by a negative
                            // coefficient reverses the direction: a lower measured FEV1 moves the
                            // solved age upward.
                            ELAi = (Math.Log(Convert.ToDouble(pParameter.getMeasuredValue())) + 9.6987 + 0.0149 - 2.1211 * Math.Log(pPatient.getHeigth()) - (0.0552 + 1.6029 * (NEWELA / 100) - 6.48449 * (NEWELA / 100) * (NEWELA / 100) + 10.27228 * (NEWELA / 100) * (NEWELA / 100) * (NEWELA / 100) - 9.86298 * (NEWELA / 100) * (NEWELA / 100) * (NEWELA / 100) * (NEWELA / 100) + 3.88024 * (NEWELA / 100) * (NEWELA / 100) * (NEWELA / 100) * (NEWELA / 100) * (NEWELA / 100))) / -0.027;
                            // ln of the candidates spans only ln 25 ≈ 3.219 to ln 100 ≈ 4.605. The
                            // small divisor amplifies the measurement: a change of about 2.7% in
                            // the measured value shifts ELAi by a full unit. When ELAi falls
                            // outside that span, DIFF stays well above 0 for every candidate, and
                            // the stored age is only the least poor fit.
                            DIFF = Math.Abs(Math.Log(NEWELA) - ELAi);
                            if (DIFF < pELA)
                            {
                                pELA = DIFF;
                                bestELA = NEWELA;
                            }
                        }
                        // For either gender code, the stored age is a grid value from the loop and
                        // is never interpolated between steps, so its resolution is the 0.1 step.
                        pParameter.setPredictedValue(bestELA);
                    }
                    break;
            }
            // Patients under 25, or aged 96 and over, skip the gate. They get the ELA label
            // alongside whatever predicted value the parameter held before.
            pParameter.setParameterName("ELA");
        }


    }
}
