/*
 * Computes reference values for spirometry parameters from a patient's height, age and sex, and
 * writes them into the SpiroParameter it is given. getLocalValue picks one method per parameter
 * code. Most of those methods first fill the shared AGE field with the patient's age, raised to 25
 * for ages 18 to 24, and then, for a male or female patient inside 18–69, evaluate a linear
 * equation in height and AGE. That result is stored, replaced by the ATS-corrected figure, and for
 * most parameters followed by an LLN and, when a positive measurement exists, a z-score. Patients
 * outside the window go to a fresh Knudson object, and each parameter method ends by setting the
 * parameter name, so the measured value must already be on the parameter before a call.
 */
namespace PeakFlowSmartOneSDK
{
    /// <summary>
    /// Adult reference equations for ages 18–69, evaluated with a minimum age of 25. Every result
    /// passes through the ATS ethnic correction. Any other age is delegated to Knudson.
    /// </summary>
    public class ERS_Knudson : PeakFlowSmartOneSDK.iPredicted
    {
        /// <summary>
        /// AGE is instance state rewritten at the start of every method, so two calls running at
        /// once on the same instance would overwrite each other's age.
        /// </summary>
        private double AGE;
        /// <summary>
        /// One correction object per instance, used for every parameter this instance computes.
        /// </summary>
        private PeakFlowSmartOneSDK.ATSEthnicCorrection VALNEVIA_ATS_EtnhicCorrection = new PeakFlowSmartOneSDK.ATSEthnicCorrection();
        /// <summary>
        /// Filled from GlobalAPP.getInstance() as part of constructing this object, so it is in
        /// place before any of the methods below can run.
        /// </summary>
        public PeakFlowSmartOneSDK.GlobalAPP singleton1 = PeakFlowSmartOneSDK.GlobalAPP.getInstance();

        /// <summary>
        /// Selects the equation by parameter code. Codes not listed fall through with no effect:
        /// predicted, LLN, z-score and name all stay unchanged.
        /// </summary>
        public void getLocalValue(PeakFlowSmartOneSDK.PeakFlowPatient LocalPatient, PeakFlowSmartOneSDK.SpiroParameter LocalParameter)
        {
            // The codes mix hex and decimal. 0x11–0x1b are 17–27 (20 is written in decimal), and
            // 0x23–0x26 are 35–38.
            switch (LocalParameter.getCODE())
            {
                // Codes 6 to 9, 16 and 28 to 34 have no case here, so a parameter carrying one of
                // them comes back with predicted, LLN, z-score and name exactly as it arrived; the
                // methods are also public and can be called directly, bypassing this dispatch.
                case 1:
                    this.fVC(LocalPatient, LocalParameter);
                    break;

                case 2:
                    this.fEV1(LocalPatient, LocalParameter);
                    break;

                case 3:
                    this.pEF(LocalPatient, LocalParameter);
                    break;

                case 4:
                    this.fEF75(LocalPatient, LocalParameter);
                    break;

                case 5:
                    this.fEF2575(LocalPatient, LocalParameter);
                    break;

                // 0x24 (36) and 0x25 (37) are listed out of numeric order; C# switch case order
                // does not affect matching, so they could sit beside 0x23 and 0x26 without
                // changing behaviour.
                case 0x24:
                    this.pEF60(LocalPatient, LocalParameter);
                    break;

                case 0x25:
                    this.pIF60(LocalPatient, LocalParameter);
                    break;

                // Codes 10 and 13 produce percentage values rather than volumes, so the measured
                // value for those parameters has to be on the same 0–100 scale for their z-scores
                // to mean anything.
                case 10:
                    this.fEV1_FVC(LocalPatient, LocalParameter);
                    break;

                case 11:
                    this.fEV6(LocalPatient, LocalParameter);
                    break;

                case 12:
                    this.fEV3(LocalPatient, LocalParameter);
                    break;

                case 13:
                    this.fEV1_FEV6(LocalPatient, LocalParameter);
                    break;

                case 14:
                    this.fEF25(LocalPatient, LocalParameter);
                    break;

                case 15:
                    this.fEF50(LocalPatient, LocalParameter);
                    break;

                case 0x11:
                    this.fIVC(LocalPatient, LocalParameter);
                    break;

                case 0x12:
                    this.fIV1(LocalPatient, LocalParameter);
                    break;

                case 0x13:
                    this.fIV1_FIVC(LocalPatient, LocalParameter);
                    break;

                case 20:
                    this.pIF(LocalPatient, LocalParameter);
                    break;

                case 0x15:
                    this.fEV1_VC(LocalPatient, LocalParameter);
                    break;

                case 0x16:
                    this.fEV3_FVC(LocalPatient, LocalParameter);
                    break;

                case 0x17:
                    this.eVC(LocalPatient, LocalParameter);
                    break;

                case 0x18:
                    this.iVC(LocalPatient, LocalParameter);
                    break;

                case 0x19:
                    this.iC(LocalPatient, LocalParameter);
                    break;

                case 0x1a:
                    this.vC(LocalPatient, LocalParameter);
                    break;

                case 0x1b:
                    this.eRV(LocalPatient, LocalParameter);
                    break;

                // 0x23 (35) goes to mVV, which never evaluates an equation of this class, so a
                // male or female patient on this code always ends up in Knudson regardless of age.
                case 0x23:
                    this.mVV(LocalPatient, LocalParameter);
                    break;

                // 0x26 (38) goes to eLA, the only method whose predicted value is derived from the
                // measured value, so the measurement has to be set on the parameter before this
                // code is dispatched.
                case 0x26:
                    this.eLA(LocalPatient, LocalParameter);
                    break;
            }
        }

        /// <summary>
        /// Template for the parameter methods below: each writes only to pParameter and to AGE and
        /// returns nothing, so the caller reads every outcome back from the parameter object it
        /// passed in.
        /// </summary>
        public void fVC(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            // Ages from 18 up to but not including 25 are evaluated as 25, so every adult under 25
            // gets the same predicted value. For example, age 20 gives FEV1/FVC 87.21 − 0.18 × 25
            // = 82.71 for a male, not 83.61. Ages under 18 keep their value and fail the window
            // test below.
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                // With AGE fixed at 25, the age term of the male FVC equation is 0.026 × 25 = 0.65
                // for every patient from 18 up to 25, so a 19-year-old and a 24-year-old of equal
                // height get the same prediction.
                this.AGE = 25.0;
            }
            else
            {
                // Ages under 18, ages of 25 and over, and zero or negative ages all take this
                // branch unchanged; the window test below then decides between this class's
                // equation and Knudson.
                this.AGE = pPatient.getAge();
            }
            // A Sex value other than Male or Female matches no case. Nothing is computed, and only
            // the parameter name is set.
            switch (pPatient.getGender())
            {
                // The male and female branches run the same steps in the same order and differ
                // only in their constants, so a change to the step order has to be made in both.
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    // The window is inclusive on both ends and tested on a double, so age 69.0
                    // stays here but 69.5 goes to Knudson. After the clamp, no value from 18 up to
                    // but not including 25 reaches this test.
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // The prediction rises 0.0576 per height unit and falls 0.026 per year of
                        // AGE, so 10 units taller adds 0.576 and 10 years older subtracts 0.26.
                        // This first store also matters because ethniGroupCorrection on the next
                        // line takes the parameter object, not a number, so the raw figure is on
                        // pParameter when it is called.
                        pParameter.setPredictedValue((-4.34 + (0.0576 * pPatient.getHeigth())) - (0.026 * this.AGE));
                        // The ethnic correction runs before the LLN and z-score are derived. Both
                        // of those read getPredictedValue(), so they follow the corrected figure.
                        // Moving this line below them would leave them based on the uncorrected
                        // equation.
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // LLN is the predicted value minus 1.645 × SD, where SD is the z-score
                        // divisor below: 1.645 × 0.61 = 1.00345. Example before correction: a male
                        // of height 175 and age 40 has predicted −4.34 + 10.08 − 1.04 = 4.70 and
                        // LLN 3.69655. If the SD changes, both constants must change together.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.00345);
                        // A z-score is only written for a positive measurement. For zero or
                        // negative input the parameter's z-score is never set by this method and
                        // keeps whatever value it already had.
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            // z = (measured − predicted) / SD. Example: measured 4.09 against
                            // predicted 4.70 gives −0.61 / 0.61 = −1.0.
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.61);
                        }
                        // This break leaves the switch before the Knudson lines, so a patient
                        // inside the window is never also passed to Knudson and the values just
                        // written are not overwritten.
                        break;
                    }
                    // Patients outside 18–69, including everyone under 18, are handed to the
                    // Knudson reference set, which then fills predicted, LLN and z-score itself.
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    // The same pParameter object is handed on, so whatever Knudson writes lands on
                    // the caller's parameter; a new Knudson is built on each fallback and none is
                    // kept between calls.
                    knudson.fVC(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    // Same inclusive window as the male branch; the female equation below has a
                    // smaller intercept and height coefficient but the same 0.026 slope per year
                    // of AGE.
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: female, height 165, age 40 gives −2.89 +
                        // 7.3095 − 1.04 = 3.3795, and the LLN line then gives 3.3795 − 0.70735 =
                        // 2.67215.
                        pParameter.setPredictedValue((-2.89 + (0.0443 * pPatient.getHeigth())) - (0.026 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 0.70735 = 1.645 × 0.43, where 0.43 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.70735);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            // Example: a measured 3.0 against the predicted 3.3795 gives −0.3795 /
                            // 0.43 ≈ −0.88, a little under one SD below the prediction.
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.43);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    // Reached for females under 18 or over 69, for example ages 17 or 70, as well
                    // as for any age that is zero or negative.
                    knudson2.fVC(pPatient, pParameter);
                    break;
            }
            // The name is set after the switch, so it is applied both on the direct path and after
            // the Knudson fallback. It is also applied when the Sex value matches neither case and
            // nothing else was computed.
            pParameter.setParameterName("FVC");
        }

        /// <summary>
        /// Follows fVC's steps with the FEV1 coefficients. The same two sex-specific equations
        /// reappear inline in fIV1, in the numerator of fEV1_FEV6 and, solved for age, in eLA, so
        /// each copy changes only where it is edited.
        /// </summary>
        public void fEV1(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            // Each method carries its own copy of this clamp, so editing the rule here leaves
            // every other method's clamp as it was.
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: male, height 175, age 40 gives −2.49 + 7.525
                        // − 1.16 = 3.875, so the LLN line yields 3.875 − 0.83895 = 3.03605.
                        pParameter.setPredictedValue((-2.49 + (0.043 * pPatient.getHeigth())) - (0.029 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 0.83895 = 1.645 × 0.51, where 0.51 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.83895);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            // Example: a measured 3.365 gives (3.365 − 3.875) / 0.51 = −1.0,
                            // exactly one SD below the predicted value.
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.51);
                        }
                        break;
                    }
                    // Knudson receives the patient object, not AGE, so the raising of 18–24 to 25
                    // applied above does not carry over into it.
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.fEV1(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: female, height 165, age 40 gives −2.6 +
                        // 6.5175 − 1.0 = 2.9175, and LLN 2.9175 − 0.6251 = 2.2924.
                        pParameter.setPredictedValue((-2.6 + (0.0395 * pPatient.getHeigth())) - (0.025 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 0.6251 = 1.645 × 0.38, where 0.38 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.6251);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.38);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.fEV1(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("FEV1");
        }

        /// <summary>
        /// Peak flow equations; pIF repeats them inline unchanged, and pEF60 and pIF60 repeat them
        /// multiplied by 60, so a coefficient change here does not reach those three methods.
        /// </summary>
        public void pEF(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: male, height 175, age 40 gives 0.15 + 10.745
                        // − 1.72 = 9.175, and LLN 9.175 − 1.99045 = 7.18455. The age slope of
                        // 0.043 is steeper than the 0.026 of the FVC equation.
                        pParameter.setPredictedValue((0.15 + (0.0614 * pPatient.getHeigth())) - (0.043 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.99045 = 1.645 × 1.21, where 1.21 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.99045);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.21);
                        }
                        break;
                    }
                    // Reached for males under 18 or above 69; since the upper test is inclusive on
                    // a double, 69.0 stays above but 69.1 lands here.
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.pEF(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: female, height 165, age 40 gives −1.11 +
                        // 9.075 − 1.2 = 6.765, and LLN 6.765 − 1.4805 = 5.2845.
                        pParameter.setPredictedValue((-1.11 + (0.055 * pPatient.getHeigth())) - (0.03 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.4805 = 1.645 × 0.9, where 0.9 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.4805000000000001);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.9);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.pEF(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("PEF");
        }

        /// <summary>
        /// The two sexes weight height very differently here, 0.0261 for males against 0.0105 for
        /// females, so height differences move the female prediction far less.
        /// </summary>
        public void fEF75(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: male, height 175, age 40 gives −1.34 + 4.5675
                        // − 1.04 = 2.1875, and LLN 2.1875 − 1.2831 = 0.9044.
                        pParameter.setPredictedValue((-1.34 + (0.0261 * pPatient.getHeigth())) - (0.026 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.2831 = 1.645 × 0.78, where 0.78 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.2831000000000001);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.78);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.fEF75(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // With a height weight of only 0.0105, age carries more of the result:
                        // female, height 165, age 40 gives 1.11 + 1.7325 − 1.0 = 1.8425, and each
                        // extra year removes 0.025.
                        pParameter.setPredictedValue((1.11 + (0.0105 * pPatient.getHeigth())) - (0.025 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.13505 = 1.645 × 0.69, where 0.69 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.13505);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            // Example: a measured 1.1525 gives (1.1525 − 1.8425) / 0.69 = −1.0,
                            // one SD below the prediction.
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.69);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.fEF75(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("FEF75");
        }

        public void fEF2575(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: male, height 175, age 40 gives 2.7 + 3.395 −
                        // 1.72 = 4.375, and LLN 4.375 − 1.7108 = 2.6642.
                        pParameter.setPredictedValue((2.7 + (0.0194 * pPatient.getHeigth())) - (0.043 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.7108 = 1.645 × 1.04, where 1.04 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.7108);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.04);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.fEF2575(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: female, height 165, age 40 gives 2.92 +
                        // 2.0625 − 1.36 = 3.6225, and LLN 3.6225 − 1.39825 = 2.22425.
                        pParameter.setPredictedValue((2.92 + (0.0125 * pPatient.getHeigth())) - (0.034 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.39825 = 1.645 × 0.85, where 0.85 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.39825);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            // Example: a measured 2.7725 gives (2.7725 − 3.6225) / 0.85 = −1.0,
                            // one SD below the prediction.
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.85);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.fEF2575(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("FEF2575");
        }

        /// <summary>
        /// Percentage ratio that depends only on age, not height. Example: a male aged 40 gets
        /// 87.21 − 7.2 = 80.01, with LLN 80.01 − 11.79465 = 68.21535.
        /// </summary>
        public void fEV1_FVC(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Because AGE is never between 18 and 25 here, male predictions on this
                        // path run from 82.71 for ages 18 to 25 down to 74.79 at 69 (87.21 −
                        // 12.42), before correction.
                        pParameter.setPredictedValue(87.21 - (0.18 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 11.79465 = 1.645 × 7.17, where 7.17 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 11.79465);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            // The measured value is compared directly with this percentage, so it
                            // has to be on the same 0–100 scale; a fraction such as 0.8 against 80
                            // would give a z-score of about −11.
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 7.17);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.fEV1_FVC(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Female predictions here run from 84.35 for ages 18 to 25 (89.1 − 4.75)
                        // down to 75.99 at 69 (89.1 − 13.11), before correction.
                        pParameter.setPredictedValue(89.1 - (0.19 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 10.70895 = 1.645 × 6.51, where 6.51 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 10.70895);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.51);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.fEV1_FVC(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("FEV1/FVC");
        }

        /// <summary>
        /// FEV6 uses exactly the FVC equations, LLN offsets and SDs for both sexes.
        /// </summary>
        public void fEV6(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // The expression is written out inline rather than shared with fVC, so
                        // changing the FVC coefficients there leaves FEV6 on the old values until
                        // this line is edited too.
                        pParameter.setPredictedValue((-4.34 + (0.0576 * pPatient.getHeigth())) - (0.026 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.00345);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.61);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.fEV6(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        pParameter.setPredictedValue((-2.89 + (0.0443 * pPatient.getHeigth())) - (0.026 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.70735);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.43);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.fEV6(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("FEV6");
        }

        public void fEV3(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // FEV3 is taken as 95 % of the FVC equation for the same sex, with the
                        // scaling applied before the ethnic correction.
                        pParameter.setPredictedValue((((-4.34 + (0.0576 * pPatient.getHeigth())) - (0.026 * this.AGE)) * 95.0) / 100.0);
                        // The correction sees the already-scaled value: for a male of height 175
                        // and age 40 it receives 4.70 × 0.95 = 4.465, not the FVC figure 4.70.
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // The FVC LLN offset is scaled by the same 95 %: 1.00345 × 0.95 =
                        // 0.9532775.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.9532775);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            // Multiplying by 100 and dividing by 57.95 equals dividing by 0.5795,
                            // which is the FVC SD 0.61 × 0.95.
                            pParameter.setzScoreValue(((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 100.0) / 57.949999999999996);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.fEV3(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: female, height 165, age 40 gives 3.3795 ×
                        // 0.95 = 3.210525, and LLN 3.210525 − 0.6719825 = 2.5385425.
                        pParameter.setPredictedValue((((-2.89 + (0.0443 * pPatient.getHeigth())) - (0.026 * this.AGE)) * 95.0) / 100.0);
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 0.70735 × 0.95 = 0.6719825, the female FVC LLN offset scaled to FEV3.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.6719825);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            // 40.85 / 100 = 0.43 × 0.95, the female FVC SD scaled to FEV3.
                            pParameter.setzScoreValue(((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 100.0) / 40.85);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.fEV3(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("FEV3");
        }

        public void fEV1_FEV6(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    {
                        // Before rounding, a male of height 180 and age 40 has FEV1 −2.49 + 7.74 −
                        // 1.16 = 4.09 and FVC −4.34 + 10.368 − 1.04 = 4.988, so the ratio comes
                        // out close to 82.
                        if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                        {
                            // The ratio is built from the FEV1 equation and the FVC equation for
                            // the same sex. Each is passed through GlobalAPP.round with 2 before
                            // dividing, and the result is scaled by 100 to a percentage.
                            double scaledFev1 = PeakFlowSmartOneSDK.GlobalAPP.round((-2.49 + (0.043 * pPatient.getHeigth())) - (0.029 * this.AGE), 2) * 100.0;
                            // Only a predicted value is produced here; LLN and z-score are not
                            // touched for FEV1/FEV6.
                            pParameter.setPredictedValue(scaledFev1 / PeakFlowSmartOneSDK.GlobalAPP.round((-4.34 + (0.0576 * pPatient.getHeigth())) - (0.026 * this.AGE), 2));
                            // The correction receives the finished percentage, not the two
                            // volumes, so it acts once on the ratio rather than on numerator and
                            // denominator separately.
                            pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                            break;
                        }
                        PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                        knudson.fEV1_FEV6(pPatient, pParameter);
                        break;
                    }
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    {
                        if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                        {
                            // Example for females before rounding: height 165, age 40 gives FEV1
                            // 2.9175 and FVC 3.3795, so the ratio comes out near 86.
                            double scaledFev1 = PeakFlowSmartOneSDK.GlobalAPP.round((-2.6 + (0.0395 * pPatient.getHeigth())) - (0.025 * this.AGE), 2) * 100.0;
                            // Both divisions are in double, so a rounded FVC term of 0 yields
                            // infinity or NaN instead of an exception; the unrounded female FVC
                            // term is 0 at a height of about 79.9 for age 25.
                            pParameter.setPredictedValue(scaledFev1 / PeakFlowSmartOneSDK.GlobalAPP.round((-2.89 + (0.0443 * pPatient.getHeigth())) - (0.026 * this.AGE), 2));
                            pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                            break;
                        }
                        PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                        knudson2.fEV1_FEV6(pPatient, pParameter);
                        break;
                    }
            }
            pParameter.setParameterName("FEV1/FEV6");
        }

        public void fEF25(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: male, height 175, age 40 gives −0.47 + 9.555
                        // − 1.16 = 7.925, and LLN 7.925 − 2.81295 = 5.11205.
                        pParameter.setPredictedValue((-0.47 + (0.0546 * pPatient.getHeigth())) - (0.029 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 2.81295 = 1.645 × 1.71, where 1.71 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 2.81295);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.71);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.fEF25(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: female, height 165, age 40 gives 1.6 + 5.313
                        // − 1.0 = 5.913.
                        pParameter.setPredictedValue((1.6 + (0.0322 * pPatient.getHeigth())) - (0.025 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 2.22075 = 1.645 × 1.35, where 1.35 is the SD used for the z-score, so
                        // the example above gets LLN 5.913 − 2.22075 = 3.69225.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 2.2207500000000002);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.35);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.fEF25(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("FEF25");
        }

        public void fEF50(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: male, height 175, age 40 gives −0.35 + 6.6325
                        // − 1.24 = 5.0425, and LLN 5.0425 − 2.1714 = 2.8711.
                        pParameter.setPredictedValue((-0.35 + (0.0379 * pPatient.getHeigth())) - (0.031 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 2.1714 = 1.645 × 1.32, where 1.32 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 2.1714);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.32);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.fEF50(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: female, height 165, age 40 gives 1.16 +
                        // 4.0425 − 1.0 = 4.2025, and LLN 4.2025 − 1.8095 = 2.393.
                        pParameter.setPredictedValue((1.16 + (0.0245 * pPatient.getHeigth())) - (0.025 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.8095 = 1.645 × 1.1, where 1.1 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.8095);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.1);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.fEF50(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("FEF50");
        }

        /// <summary>
        /// FIVC uses exactly the FVC equations, LLN offsets and SDs for both sexes.
        /// </summary>
        public void fIVC(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        pParameter.setPredictedValue((-4.34 + (0.0576 * pPatient.getHeigth())) - (0.026 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.00345);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.61);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.fIVC(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // An inline copy of the female FVC line; it stays equal to fVC and fEV6
                        // only while all three copies are edited together.
                        pParameter.setPredictedValue((-2.89 + (0.0443 * pPatient.getHeigth())) - (0.026 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.70735);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.43);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.fIVC(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("FIVC");
        }

        /// <summary>
        /// FIV1 uses the FEV1 equations, LLN offsets and SDs for both sexes.
        /// </summary>
        public void fIV1(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    // Equivalent in effect to the 18.0 lower bound used elsewhere, because ages
                    // from 18 up to but not including 25 were already raised to 25, so AGE never
                    // falls between 18 and 25.
                    if ((this.AGE >= 25.0) && (this.AGE <= 69.0))
                    {
                        // For a male aged 20, AGE is 25 and passes this lower bound; for 17, AGE
                        // stays 17 and goes to Knudson, the same outcome an 18 bound would give.
                        pParameter.setPredictedValue((-2.49 + (0.043 * pPatient.getHeigth())) - (0.029 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.83895);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.51);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.fIV1(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    // The female branch keeps the 18.0 lower bound; after the clamp both bounds
                    // admit exactly the same patients, so the two sexes still share one window.
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        pParameter.setPredictedValue((-2.6 + (0.0395 * pPatient.getHeigth())) - (0.025 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.6251);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.38);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.fIV1(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("FIV1");
        }

        /// <summary>
        /// FIV1/FIVC uses the FEV1/FVC percentage equations, which depend on age only.
        /// </summary>
        public void fIV1_FIVC(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Same age-only line as fEV1_FVC, so a male aged 30 gets 87.21 − 5.4 =
                        // 81.81 before correction, whatever his height.
                        pParameter.setPredictedValue(87.21 - (0.18 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 11.79465);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 7.17);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.fIV1_FIVC(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: female aged 30 gets 89.1 − 5.7 = 83.4, with
                        // LLN 83.4 − 10.70895 = 72.69105.
                        pParameter.setPredictedValue(89.1 - (0.19 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 10.70895);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.51);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.fIV1_FIVC(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName(" FIV1/FIVC");
        }

        /// <summary>
        /// PIF uses exactly the PEF equations, LLN offsets and SDs for both sexes.
        /// </summary>
        public void pIF(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        pParameter.setPredictedValue((0.15 + (0.0614 * pPatient.getHeigth())) - (0.043 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.99045);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.21);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.pIF(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // An inline copy of pEF's female line, so female, height 165, age 40 again
                        // gives 6.765 before correction.
                        pParameter.setPredictedValue((-1.11 + (0.055 * pPatient.getHeigth())) - (0.03 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.4805000000000001);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.9);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.pIF(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("PIF");
        }

        /// <summary>
        /// FEV1/VC uses the FEV1/FVC percentage equations, which depend on age only.
        /// </summary>
        public void fEV1_VC(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Same line as fEV1_FVC; a male aged 50 gets 87.21 − 9 = 78.21 before
                        // correction and LLN 78.21 − 11.79465 = 66.41535.
                        pParameter.setPredictedValue(87.21 - (0.18 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 11.79465);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 7.17);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.fEV1_VC(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: a female aged 50 gets 89.1 − 9.5 = 79.6, with
                        // LLN 79.6 − 10.70895 = 68.89105.
                        pParameter.setPredictedValue(89.1 - (0.19 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 10.70895);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.51);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.fEV1_VC(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("FEV1/VC");
        }

        /// <summary>
        /// No height or age term enters the result, yet AGE is still set and tested, so age alone
        /// decides between the constant 95 and the Knudson path.
        /// </summary>
        public void fEV3_FVC(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    {
                        if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                        {
                            // FEV3/FVC has a fixed predicted value of 95 for every adult in the
                            // window, independent of height and age. The ethnic correction is
                            // still applied to it.
                            pParameter.setPredictedValue(95.0);
                            pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                            // No LLN or z-score is set for FEV3/FVC.
                            break;
                        }
                        PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                        knudson.fEV3_FVC(pPatient, pParameter);
                        break;
                    }
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    {
                        if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                        {
                            // Identical to the male branch, including the Knudson call with the
                            // same arguments, so on this parameter the sex only matters in that it
                            // must match one of the two cases.
                            pParameter.setPredictedValue(95.0);
                            pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                            break;
                        }
                        PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                        knudson2.fEV3_FVC(pPatient, pParameter);
                        break;
                    }
            }
            pParameter.setParameterName("FEV3/FVC");
        }

        /// <summary>
        /// EVC shares its predicted equations and LLN offsets with IVC and VC.
        /// </summary>
        public void eVC(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: male, height 175, age 40 gives −4.65 + 10.675
                        // − 1.12 = 4.905, and LLN 4.905 − 0.9212 = 3.9838.
                        pParameter.setPredictedValue((-4.65 + (0.061 * pPatient.getHeigth())) - (0.028 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.9212000000000001);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.56);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.eVC(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: female, height 165, age 40 gives −3.28 +
                        // 7.689 − 1.04 = 3.369, and LLN 3.369 − 0.6909 = 2.6781.
                        pParameter.setPredictedValue((-3.28 + (0.0466 * pPatient.getHeigth())) - (0.026 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.6909);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.42);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.eVC(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("EVC");
        }

        /// <summary>
        /// IVC uses the same equations, LLN offsets and SDs as VC.
        /// </summary>
        public void iVC(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Written inline, so it matches eVC and vC only as long as all three
                        // copies carry the same coefficients.
                        pParameter.setPredictedValue((-4.65 + (0.061 * pPatient.getHeigth())) - (0.028 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 0.9212 = 1.645 × 0.56, where 0.56 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.9212000000000001);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.56);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.iVC(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        pParameter.setPredictedValue((-3.28 + (0.0466 * pPatient.getHeigth())) - (0.026 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 0.6909 = 1.645 × 0.42, where 0.42 is the SD used for the z-score.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.6909);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.42);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.iVC(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("IVC");
        }

        public void iC(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // IC is the VC equation minus the ERV equation from eRV, both expanded
                        // inline. Example for a male of height 175 and age 40: VC 4.905 − ERV
                        // 1.419 = 3.486. If either equation changes, this line must change with
                        // it.
                        pParameter.setPredictedValue((((-4.65 + (0.061 * pPatient.getHeigth())) - (0.028 * this.AGE)) - 0.14) - (0.01028 * pPatient.getHeigth()) + (0.013 * this.AGE));
                        // The correction is applied once to the VC − ERV difference, not to VC and
                        // ERV separately before subtracting.
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // No LLN or z-score is computed for IC, so those fields on the parameter
                        // are left as they were.
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.iC(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Female IC is the VC equation (−3.28 + 0.0466·H − 0.026·A) minus the
                        // female ERV equation (1.0 + 0.00428·H − 0.015·A).
                        pParameter.setPredictedValue((((-3.28 + (0.0466 * pPatient.getHeigth())) - (0.026 * this.AGE)) - 1.0) - (0.00428 * pPatient.getHeigth()) + (0.015 * this.AGE));
                        // Example before correction: female, height 165, age 40 gives VC 3.369 −
                        // ERV 1.1062 = 2.2628, and the correction then acts on that difference.
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.iC(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("IC");
        }

        /// <summary>
        /// VC equations. iC subtracts the ERV equations from these.
        /// </summary>
        public void vC(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: male, height 180, age 60 gives −4.65 + 10.98
                        // − 1.68 = 4.65, and LLN 4.65 − 0.9212 = 3.7288.
                        pParameter.setPredictedValue((-4.65 + (0.061 * pPatient.getHeigth())) - (0.028 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.9212000000000001);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.56);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.vC(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        pParameter.setPredictedValue((-3.28 + (0.0466 * pPatient.getHeigth())) - (0.026 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.6909);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            // Example: female, height 165, age 40 has predicted 3.369 before
                            // correction, so a measured 2.949 gives (2.949 − 3.369) / 0.42 = −1.0.
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.42);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.vC(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("VC");
        }

        public void eRV(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // The iC equation subtracts this expression from the VC equation, so the
                        // two must stay consistent.
                        pParameter.setPredictedValue((0.14 + (0.01028 * pPatient.getHeigth())) - (0.013 * this.AGE));
                        // Example before correction: male, height 175, age 40 gives 0.14 + 1.799 −
                        // 0.52 = 1.419, the ERV figure that iC subtracts for the same patient.
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // ERV produces only a predicted value; LLN and z-score are left as they
                        // were.
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.eRV(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: female, height 165, age 40 gives 1.0 + 0.7062
                        // − 0.6 = 1.1062; the female iC line subtracts this same expression.
                        pParameter.setPredictedValue((1.0 + (0.00428 * pPatient.getHeigth())) - (0.015 * this.AGE));
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.eRV(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("ERV");
        }

        /// <summary>
        /// MVV never uses an equation of this class. Both sexes are always handed to Knudson,
        /// whatever the age.
        /// </summary>
        public void mVV(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            // AGE is not written here, so it keeps the value left by whatever method last ran on
            // this instance; nothing in mVV reads it.
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    {
                        PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                        knudson.mVV(pPatient, pParameter);
                        break;
                    }
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    {
                        PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                        // Both cases make the same call, so the switch only filters out Sex values
                        // other than Male and Female, which get the name and nothing else.
                        knudson2.mVV(pPatient, pParameter);
                        break;
                    }
            }
            pParameter.setParameterName("MVV");
        }

        public void pEF60(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Same equation as PEF, multiplied by 60 so the value is per minute.
                        pParameter.setPredictedValue(((0.15 + (0.0614 * pPatient.getHeigth())) - (0.043 * this.AGE)) * 60.0);
                        // Example: male, height 175, age 40 gives 9.175 × 60 = 550.5 before
                        // correction; the LLN offset taken from that figure gives 431.073.
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // The LLN offset is the PEF one scaled by 60: 1.99045 × 60 = 119.427.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 119.427);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            // The SD is the PEF one scaled by 60: 1.21 × 60 = 72.6.
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 72.6);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.pEF60(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Example before correction: female, height 165, age 40 gives 6.765 × 60 =
                        // 405.9, with LLN 405.9 − 88.83 = 317.07.
                        pParameter.setPredictedValue(((-1.11 + (0.055 * pPatient.getHeigth())) - (0.03 * this.AGE)) * 60.0);
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.4805 × 60 = 88.83 and 0.9 × 60 = 54, the female PEF LLN offset and SD
                        // in per-minute units.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 88.83000000000001);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            // The measured value is compared directly with a per-minute figure, so
                            // it has to be in the same units; a reading of 6.8 against 405.9 would
                            // give about −7.4.
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 54.0);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.pEF60(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("PEF60");
        }

        /// <summary>
        /// PIF60 uses exactly the PEF60 equations, which are the PEF equations scaled by 60.
        /// </summary>
        public void pIF60(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() < 25.0))
            {
                this.AGE = 25.0;
            }
            else
            {
                this.AGE = pPatient.getAge();
            }
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        // Inline copy of the PEF60 male line with the same LLN offset and SD; it
                        // does not follow changes made in pEF60.
                        pParameter.setPredictedValue(((0.15 + (0.0614 * pPatient.getHeigth())) - (0.043 * this.AGE)) * 60.0);
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 119.427);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 72.6);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.pIF60(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    if ((this.AGE >= 18.0) && (this.AGE <= 69.0))
                    {
                        pParameter.setPredictedValue(((-1.11 + (0.055 * pPatient.getHeigth())) - (0.03 * this.AGE)) * 60.0);
                        pParameter.setPredictedValue(this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 88.83000000000001);
                        if (pParameter.getMeasuredValue() > 0f)
                        {
                            pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 54.0);
                        }
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.pIF60(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("PIF60");
        }

        /// <summary>
        /// Inverts the FEV1 equations: solving predicted FEV1 = measured for age gives A = (height
        /// term − intercept − measured) / age slope, and that age is what gets stored as the
        /// predicted value.
        /// </summary>
        public void eLA(PeakFlowSmartOneSDK.PeakFlowPatient pPatient, PeakFlowSmartOneSDK.SpiroParameter pParameter)
        {
            // AGE is neither written nor read here; both window tests below read the patient's age
            // directly.
            switch (pPatient.getGender())
            {
                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Male:
                    // Inclusive 18–69 on the unclamped age, so a patient of 20 stays on this path
                    // with age not raised to 25. The age does not enter the expression below in
                    // any case.
                    if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() <= 69.0))
                    {
                        // Unlike the other methods, the age window here is tested on the raw
                        // patient age and the 18–24 → 25 clamp is not applied. The predicted value
                        // is derived from the measured value after ethniGroupCorrectionELA, so the
                        // measurement must be set before this call.
                        pParameter.setPredictedValue(((0.043 * pPatient.getHeigth()) - 2.49 - this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrectionELA(pParameter.getMeasuredValue(), pPatient)) / 0.029);
                        break;
                    }
                    // Reached for males whose raw age is under 18 or above 69, such as 17 or 70;
                    // ages 18 to 24 never come here, since no clamp narrows this window.
                    PeakFlowSmartOneSDK.Knudson knudson = new PeakFlowSmartOneSDK.Knudson();
                    knudson.eLA(pPatient, pParameter);
                    break;

                case PeakFlowSmartOneSDK.PeakFlowPatient.Sex.Female:
                    // Example: female, height 165, corrected measurement 2.9175 gives (6.5175 −
                    // 2.6 − 2.9175) / 0.025 = 40, matching fEV1's female prediction at age 40;
                    // each 0.025 lower measurement adds one year.
                    if ((pPatient.getAge() >= 18.0) && (pPatient.getAge() <= 69.0))
                    {
                        // As for males, the result depends on the measured value after
                        // ethniGroupCorrectionELA. No LLN or z-score is set for ELA.
                        pParameter.setPredictedValue(((0.0395 * pPatient.getHeigth()) - 2.6 - this.VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrectionELA(pParameter.getMeasuredValue(), pPatient)) / 0.025);
                        break;
                    }
                    PeakFlowSmartOneSDK.Knudson knudson2 = new PeakFlowSmartOneSDK.Knudson();
                    knudson2.eLA(pPatient, pParameter);
                    break;
            }
            pParameter.setParameterName("ELA");
        }
    }
}
