/*
 * Computes reference values for spirometry parameters from a patient's height, age and gender: a
 * predicted value, a lower limit of normal and, when a positive measurement is present, a z-score,
 * all written into the SpiroParameter passed in. getLocalValue first stores three spline terms
 * from Calculate_Xpline in instance fields, then dispatches on the parameter code to one method
 * per parameter. Each of those methods switches on gender and picks an age band. It then evaluates
 * exponential LMS-style equations that read the stored spline terms, hands the same objects to a
 * new Knudson, or writes fixed numbers. Lung age is found instead by a search over candidate ages.
 * Calling a parameter method directly, without getLocalValue, makes it use the spline terms left
 * by the previous call, or zero on a new instance. Every parameter method sets the parameter name
 * last, after any Knudson call.
 */
using System;

namespace PeakFlowSmartOneSDK
{
    /// <summary>
    /// Reference-equation provider for one parameter at a time. Each method writes the predicted
    /// value, lower limit of normal (LLN) and, when a measurement exists, a z-score into the
    /// SpiroParameter it is given. Ages 3 to 95 (3 to 90 for FEF75 and FEF25-75) use the log-linear
    /// equations in this class; younger and older ages go to Knudson.
    /// </summary>
    public class GLI_Other : iPredicted
    {
        /// <summary>
        /// This is reassigned with a fresh Knudson on every fallback call, so it holds no state
        /// that carries from one call to the next.
        /// </summary>
        private Knudson knudson;
        /// <summary>
        /// Created once per GLI_Other and reused by every getLocalValue call. In this class it is
        /// the only source of the three spline terms. It is given both the patient and the
        /// parameter each time, so the terms can differ from one parameter code to the next for the
        /// same patient.
        /// </summary>
        private Calculate_Xpline Calculate = new Calculate_Xpline();
        /// <summary>
        /// Spline terms for the current patient and parameter. getLocalValue sets them, and every
        /// equation method reads them afterwards. Because they live on the instance, one instance
        /// must serve one call at a time, or a second call would change the terms in the middle of
        /// the first.
        /// </summary>
        double MSPLINE, SSPLINE, LSPLINE;
        ATSEthnicCorrection VALNEVIA_ATS_EtnhicCorrection = new ATSEthnicCorrection();

        /// <summary>
        /// The field initialisers run before this empty body, so a new instance already has its
        /// Calculate_Xpline and ATSEthnicCorrection objects. The spline fields start at 0, and
        /// knudson stays null until a fallback path assigns it.
        /// </summary>
        public GLI_Other() { }

        /// <summary>
        /// Entry point. The three spline terms must be computed before the switch runs, because
        /// each equation method adds them into its exponents. The parameter code picks the
        /// equation. Codes that have an empty case, and unknown codes, leave the parameter
        /// untouched, including its name.
        /// </summary>
        public void getLocalValue(PeakFlowPatient LocalPatient, SpiroParameter LocalParameter)
        {

            // The spline terms are computed for every code, even for codes that are later ignored
            // or handled entirely by Knudson.
            MSPLINE = Calculate.calculateMspline(LocalPatient, LocalParameter);
            // The three calls run one after another, and all three must finish before the switch
            // below, because the equation methods read all three fields and never recompute them.
            SSPLINE = Calculate.calculateSspline(LocalPatient, LocalParameter);
            LSPLINE = Calculate.calculateLspline(LocalPatient, LocalParameter);

            // Several codes share one equation set. FVC, FEV6, FIVC, EVC, IVC and VC use the FVC
            // coefficients. FEV1 and FIV1 use the FEV1 coefficients. The four ratio codes use the
            // FEV1/FVC coefficients.
            switch (LocalParameter.getCODE())
            {
                // The case labels are the numeric codes returned by getCODE. Handled codes are 1
                // to 5, 10 to 15, 17 to 27 and 35 to 38, and every other code from 6 up to 81 has
                // an empty case further down.
                case 1:
                    fVC(LocalPatient, LocalParameter);
                    break;
                case 2:
                    fEV1(LocalPatient, LocalParameter);
                    break;
                case 3:
                    pEF(LocalPatient, LocalParameter);
                    break;
                case 4:
                    fEF75(LocalPatient, LocalParameter);
                    break;
                case 5:
                    fEF2575(LocalPatient, LocalParameter);
                    break;
                case 10:
                    fEV1_FVC(LocalPatient, LocalParameter);
                    break;
                case 11:
                    fEV6(LocalPatient, LocalParameter);
                    break;
                case 12:
                    fEV3(LocalPatient, LocalParameter);
                    break;
                case 13:
                    fEV1_FEV6(LocalPatient, LocalParameter);
                    break;
                case 14:
                    fEF25(LocalPatient, LocalParameter);
                    break;
                case 15:
                    fEF50(LocalPatient, LocalParameter);
                    break;
                case 17:
                    fIVC(LocalPatient, LocalParameter);
                    break;
                case 18:
                    fIV1(LocalPatient, LocalParameter);
                    break;
                case 19:
                    fIV1_FIVC(LocalPatient, LocalParameter);
                    break;
                case 20:
                    pIF(LocalPatient, LocalParameter);
                    break;
                case 21:
                    fEV1_VC(LocalPatient, LocalParameter);
                    break;
                case 22:
                    fEV3_FVC(LocalPatient, LocalParameter);
                    break;
                case 23:
                    eVC(LocalPatient, LocalParameter);
                    break;
                case 24:
                    iVC(LocalPatient, LocalParameter);
                    break;
                case 25:
                    iC(LocalPatient, LocalParameter);
                    break;
                case 26:
                    vC(LocalPatient, LocalParameter);
                    break;
                case 27:
                    eRV(LocalPatient, LocalParameter);
                    break;
                case 35:
                    mVV(LocalPatient, LocalParameter);
                    break;
                case 36:
                    pEF60(LocalPatient, LocalParameter);
                    break;
                case 37:
                    pIF60(LocalPatient, LocalParameter);
                    break;
                // Code 38 runs the lung-age search instead of an LMS equation. That search reads
                // the measured value already stored in this same parameter, so the measurement has
                // to be set before getLocalValue is called for the result to mean anything.
                case 38:
                    eLA(LocalPatient, LocalParameter);
                    break;
                // This run of empty cases through 81, and the default, deliberately produce no
                // value and no name for these codes.
                case 6:
                    ;
                    break;
                case 7:
                    ;
                    break;
                case 8:
                    ;
                    break;
                case 9:
                    ;
                    break;
                case 16:
                    ;
                    break;
                case 28:
                    ;
                    break;
                case 29:
                    ;
                    break;
                case 30:
                    ;
                    break;
                case 31:
                    ;
                    break;
                case 32:
                    ;
                    break;
                case 33:
                    ;
                    break;
                case 34:
                    ;
                    break;
                case 39:
                    ;
                    break;
                case 40:
                    ;
                    break;
                case 41:
                    ;
                    break;
                case 42:
                    ;
                    break;
                case 43:
                    ;
                    break;
                case 44:
                    ;
                    break;
                case 45:
                    ;
                    break;
                case 46:
                    ;
                    break;
                case 47:
                    ;
                    break;
                case 48:
                    ;
                    break;
                case 49:
                    ;
                    break;
                case 50:
                    ;
                    break;
                case 51:
                    ;
                    break;
                case 52:
                    ;
                    break;
                case 53:
                    ;
                    break;
                case 54:
                    ;
                    break;
                case 55:
                    ;
                    break;
                case 56:
                    ;
                    break;
                case 57:
                    ;
                    break;
                case 58:
                    ;
                    break;
                case 59:
                    ;
                    break;
                case 60:
                    ;
                    break;
                case 61:
                    ;
                    break;
                case 62:
                    ;
                    break;
                case 63:
                    ;
                    break;
                case 64:
                    ;
                    break;
                case 65:
                    ;
                    break;
                case 66:
                    ;
                    break;
                case 67:
                    ;
                    break;
                case 68:
                    ;
                    break;
                case 69:
                    ;
                    break;
                case 70:
                    ;
                    break;
                case 71:
                    ;
                    break;
                case 72:
                    ;
                    break;
                case 73:
                    ;
                    break;
                case 74:
                    ;
                    break;
                case 75:
                    ;
                    break;
                case 76:
                    ;
                    break;
                case 77:
                    ;
                    break;
                case 78:
                    ;
                    break;
                case 79:
                    ;
                    break;
                case 80:
                    ;
                    break;
                case 81:
                    ;
                    break;
                default:
                    ;
                    break;

            }

        }

        /// <summary>
        /// FVC equations in LMS form. M is the predicted value, L is the skewness term (the
        /// exponent) and S is the coefficient of variation. Predicted = e^(a + b*ln(height) +
        /// c*ln(age) + d + MSPLINE). The base 2.7183 stands in for e. Height and age must both be
        /// positive, or Math.Log yields -Infinity or NaN and so does the result.
        /// </summary>
        public void fVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Only Male and Female get values. Any other gender code sets just the name, so the
            // previous predicted, LLN and z-score stay as they were.
            switch (pPatient.getGender())
            {
                // Gender.Male and Gender.Female are cast to int for the case labels, so getGender
                // must return the matching integer. The body of each case then chooses among three
                // age blocks.
                case (int)Gender.Male:
                    // The age bands are half-open and do not overlap: [0,3) goes to Knudson,
                    // [3,96) uses these equations, and [96,99] goes back to Knudson. An age
                    // outside 0 to 99 matches no band and gets no values.
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        // A new Knudson gets the same patient and parameter objects and writes its
                        // own values into the parameter. The spline terms and the LMS coefficients
                        // of this class play no part in that result.
                        knudson = new Knudson();
                        knudson.fVC(pPatient, pParameter);
                    }

                    // Both bands use a strict upper test. So if getAge returns a fraction, 2.9
                    // still goes to Knudson and 95.9 still uses these equations, while exactly 96
                    // goes to Knudson.
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Worked example with MSPLINE = 0: a male aged 30 and 175 tall gives
                        // exponent -11.2281 + 2.4135*5.1648 + 0.0865*3.4012 - 0.0825, which is
                        // about 1.456. e^1.456 is about 4.29.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-11.2281 + (2.4135 * Math.Log(pPatient.getHeigth())) + (0.0865 * Math.Log(pPatient.getAge())) - 0.0825 + MSPLINE)));
                        // LLN = M * (1 - 1.645*L*S)^(1/L), which is the 5th centile. It is written
                        // as exp(ln M + ln(1 - 1.645*L*S)/L). Example: L = 1 and S = 0.1 give M *
                        // 0.8355. If 1.645*L*S reaches 1, the log argument becomes zero or
                        // negative and the LLN becomes 0 or NaN.
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, ((-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))) / (0.9481 + LSPLINE)))));

                        // The z-score is only written for a positive measurement. Otherwise
                        // whatever z-score the parameter already held is kept.
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            // z = ((measured/M)^L - 1) / (L*S). M is recomputed here instead of
                            // being read back from the parameter. Example: measured = 0.9*M, L =
                            // 1, S = 0.1 gives (0.9 - 1)/0.1 = -1.
                            pParameter.setzScoreValue((Math.Pow(((pParameter.getMeasuredValue()) / (Math.Pow(2.7183, (-11.2281 + (2.4135 * Math.Log(pPatient.getHeigth())) + (0.0865 * Math.Log(pPatient.getAge())) - 0.0825 + MSPLINE)))), 0.9481 + LSPLINE) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, (-2.2963 + 0.0718 * Math.Log(pPatient.getAge())) - 0.0503 + SSPLINE)));
                        }
                    }

                    // The upper fallback band includes 99 at its top end.
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fVC(pPatient, pParameter);
                    }
                    // At most one of the three age blocks can run for a given age, since their
                    // ranges do not overlap, so reordering them would not change the result for
                    // any age.
                    break;


                // The female case sits inside its own braces, which only scope its statements. Its
                // three age blocks use the same bounds as the male case.
                case (int)Gender.Female:
                    {
                        if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                        {
                            knudson = new Knudson();
                            knudson.fVC(pPatient, pParameter);
                        }

                        if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                        {
                            // Female FVC uses its own intercept, its own height and age slopes,
                            // and a fixed L of 0.8236. The S term carries its own age slope.
                            pParameter.setPredictedValue(Math.Pow(2.7183, (-10.403 + (2.2633 * Math.Log(pPatient.getHeigth())) + (0.0234 * Math.Log(pPatient.getAge())) - 0.0833 + MSPLINE)));
                            // Worked example with all spline terms at zero, for a female aged 30
                            // and 165 tall. The predicted exponent is -10.403 + 2.2633*5.1059 +
                            // 0.0234*3.4012 - 0.0833, about 1.150, giving about 3.16. S =
                            // e^(-2.3549 + 0.1017*3.4012 - 0.0503), about 0.1275. So (1 -
                            // 1.645*0.8236*0.1275)^(1/0.8236) is about 0.794, and the LLN is about
                            // 2.51.
                            pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, ((-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE)))) / (0.8236 + LSPLINE))));

                            // Continuing that example, a measurement of 2.8 gives 2.8/3.157, about
                            // 0.887. Raised to 0.8236 that is about 0.906, so the z-score is
                            // (0.906 - 1)/(0.8236*0.1275), about -0.90.
                            if (pParameter.getMeasuredValue() > 0)
                            {
                                pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-10.403 + (2.2633 * Math.Log(pPatient.getHeigth())) + (0.0234 * Math.Log(pPatient.getAge())) - 0.0833 + MSPLINE)))), 0.8236 + LSPLINE) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, (-2.3549 + 0.1017 * Math.Log(pPatient.getAge())) - 0.0503 + SSPLINE)));
                            }
                        }

                        if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                        {
                            knudson = new Knudson();
                            knudson.fVC(pPatient, pParameter);
                        }
                        break;
                    }
            }

            // The name is written after the whole switch, outside every branch. So it is set for
            // every gender and age, and it replaces any name a Knudson call may have written into
            // the parameter.
            pParameter.setParameterName("FVC");
        }


        /// <summary>
        /// FEV1 equations. For males the L term varies with age: L = 0.8866 + 0.085*ln(age) +
        /// LSPLINE. The same expression must appear both in the LLN and in the z-score so that they
        /// stay consistent.
        /// </summary>
        public void fEV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Both sexes use the same three age blocks as fVC: Knudson's FEV1 method below 3 and
            // from 96 to 99, and the equations in between.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEV1(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Worked example with MSPLINE = 0: male, age 30, height 175. Exponent =
                        // -10.342 + 2.2196*5.1648 + 0.0574*3.4012 - 0.0708, which is about 1.250.
                        // The predicted value is about 3.49.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.342 + (2.2196 * Math.Log(pPatient.getHeigth())) + (0.0574 * Math.Log(pPatient.getAge())) - 0.0708 + MSPLINE)));
                        // With all spline terms at zero at age 30, L = 0.8866 + 0.085*3.4012,
                        // about 1.176, and S is about 0.1295. The factor inside the log, 1 -
                        // 1.645*1.176*0.1295, is about 0.750, and its 1/L power is about 0.783.
                        // With a predicted value near 3.48, the LLN is about 2.72.
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.718, ((-2.3268 + 0.0798 * Math.Log(pPatient.getAge()) + 0.0114) + SSPLINE))) / (0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE)))));

                        // In the same example, a measurement of 3.0 gives (3.0/3.477)^1.176, about
                        // 0.841, so z = (0.841 - 1)/(1.176*0.1295), about -1.05.
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-10.342 + (2.2196 * Math.Log(pPatient.getHeigth())) + (0.0574 * Math.Log(pPatient.getAge())) - 0.0708 + MSPLINE)))), 0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, ((-2.3268 + 0.0798 * Math.Log(pPatient.getAge())) + 0.0114 + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEV1(pPatient, pParameter);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEV1(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // The female FEV1 equation has a small negative age slope, so the
                        // predicted value falls slowly with ln(age) before MSPLINE is added. Her L
                        // is fixed at 1.154.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-9.6987 + (2.1211 * Math.Log(pPatient.getHeigth())) + (-0.027 * Math.Log(pPatient.getAge())) - 0.0708 + MSPLINE)));
                        // Worked example with all spline terms at zero, for a female aged 30 and
                        // 165 tall. The predicted exponent is about 0.969, giving about 2.64. S =
                        // e^(-2.3765 + 0.0972*3.4012 + 0.0114), about 0.1307. The factor 1 -
                        // 1.645*1.154*0.1307 is about 0.752, its 1/1.154 power is about 0.781, and
                        // the LLN is about 2.06.
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (1.154 + LSPLINE) * Math.Pow(2.7183, ((-2.3765 + 0.0972 * Math.Log(pPatient.getAge()) + 0.0114) + SSPLINE))) / (1.154 + LSPLINE)))));

                        // A measurement of 2.3 in that example gives (2.3/2.635)^1.154, about
                        // 0.855, so z = (0.855 - 1)/(1.154*0.1307), about -0.96.
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-9.6987 + (2.1211 * Math.Log(pPatient.getHeigth())) + (-0.027 * Math.Log(pPatient.getAge())) - 0.0708 + MSPLINE)))), 1.154 + LSPLINE) - 1) / ((1.154 + LSPLINE) * Math.Pow(2.7183, ((-2.3765 + 0.0972 * Math.Log(pPatient.getAge())) + 0.0114 + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEV1(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEV1");
        }


        /// <summary>
        /// PEF always comes from Knudson, at every age. This class supplies only the name
        /// afterwards.
        /// </summary>
        public void pEF(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // The Knudson instance is created before the gender switch. For a gender other than
            // Male or Female it is never used, and only the name is set.
            knudson = new Knudson();

            // Male and Female make the identical Knudson call with the same arguments, so the
            // gender switch here decides only whether Knudson runs at all.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    knudson.pEF(pPatient, pParameter);
                    break;

                case (int)Gender.Female:
                    knudson.pEF(pPatient, pParameter);
                    break;
            }

            // No age band is tested here and the spline terms are not read. So whatever ages
            // Knudson handles decide whether any value is written, and the name is still set
            // afterwards for every patient.
            pParameter.setParameterName("PEF");
        }


        /// <summary>
        /// FEF75 uses a narrower modern band, [3,91). Ages 91 to 99 go to Knudson instead of 96 to
        /// 99.
        /// </summary>
        public void fEF75(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEF75(pPatient, pParameter);
                    }

                    // Near the top of this band the male L gets small. With LSPLINE = 0 at age 90,
                    // L is 0.6289 - 0.1342*4.4998, about 0.025, and with S near 0.480 the z-score
                    // divisor L*S is only about 0.012. L would reach zero only near age 108, which
                    // is outside the band.
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {
                        // Male FEF75 has a strong negative age slope (-0.3656 on ln(age)) and an L
                        // that falls with age, 0.6289 - 0.1342*ln(age). For example, at age 30 L
                        // is about 0.172 before LSPLINE is added.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-9.1978 + (2.1023 * Math.Log(pPatient.getHeigth())) + (-0.3656 * Math.Log(pPatient.getAge())) - 0.0272 + MSPLINE)));
                        // When L is close to zero, dividing by L amplifies the log term. Near an L
                        // of 0 the LLN therefore changes sharply with age and with LSPLINE.
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, ((-1.5769 + 0.1959 * Math.Log(pPatient.getAge()) - 0.0381) + SSPLINE))) / (0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE)))));

                        // Worked example with all spline terms at zero, for a male aged 30 and 175
                        // tall. The predicted value is e^0.389, about 1.48, and S = e^(-1.5769 +
                        // 0.1959*3.4012 - 0.0381) is about 0.387. With L about 0.172, (1 -
                        // 1.645*0.172*0.387)^(1/0.172) is about 0.509, so the LLN is about 0.75. A
                        // measurement of 1.2 then gives a z-score of about -0.53.
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-9.1978 + (2.1023 * Math.Log(pPatient.getHeigth())) + (-0.3656 * Math.Log(pPatient.getAge())) - 0.0272 + MSPLINE)))), 0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, ((-1.5769 + 0.1959 * Math.Log(pPatient.getAge())) - 0.0381 + SSPLINE))));
                        }
                    }

                    // Because this upper band starts at 91 while FVC and FEV1 switch at 96, a
                    // patient aged 91 to 95 gets Knudson values here but the LMS equations for
                    // those parameters. So one set of results for that patient can come from both
                    // sources.
                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEF75(pPatient, pParameter);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEF75(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {

                        // The female FEF75 S term has a large age slope, 4.1543 - 1.8154*ln(age).
                        // At age 30 that is about -2.02 before offsets, so S changes much faster
                        // with age than in the male equation.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-8.2711 + (2.0092 * Math.Log(pPatient.getHeigth())) + (-0.5252 * Math.Log(pPatient.getAge())) - 0.0272 + MSPLINE)));
                        // With zero spline terms, the female L of 0.7088 - 0.1462*ln(age) stays
                        // positive across the band. It is about 0.051 at age 90 and reaches zero
                        // only near age 127.
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (4.1543 - 1.8154 * Math.Log(pPatient.getAge()) - 0.0381) + SSPLINE)) / (0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE)))));

                        // Worked example with all spline terms at zero, for a female aged 30 and
                        // 165 tall. The predicted value is e^0.174, about 1.19, S is about 0.128
                        // and L is about 0.212. So (1 - 1.645*0.212*0.128)^(1/0.212) is about
                        // 0.807, and the LLN is about 0.96.
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-8.2711 + (2.0092 * Math.Log(pPatient.getHeigth())) + (-0.5252 * Math.Log(pPatient.getAge())) - 0.0272 + MSPLINE)))), 0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (4.1543 - 1.8154 * Math.Log(pPatient.getAge()) - 0.0381) + SSPLINE)));
                        }
                    }

                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEF75(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEF75");
        }


        /// <summary>
        /// FEF25-75 uses the same [3,91) modern band as FEF75.
        /// </summary>
        public void fEF2575(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEF2575(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {
                        // Worked example with all spline terms at zero, for a male aged 30 and 175
                        // tall. The exponent is -6.9189 + 1.6895*5.1648 - 0.1425*3.4012 - 0.0531,
                        // about 1.269, so the predicted value is about 3.56. S = e^(-2.1034 +
                        // 0.2463*3.4012 + 0.0057) is about 0.284. The factor 1 -
                        // 1.645*0.4986*0.284 is about 0.767, and its 1/0.4986 power is about
                        // 0.588, which gives an LLN of about 2.09.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-6.9189 + (1.6895 * Math.Log(pPatient.getHeigth())) + (-0.1425 * Math.Log(pPatient.getAge())) - 0.0531 + MSPLINE)));
                        // Male FEF25-75 has a fixed L of 0.4986. The S term rises with ln(age) at
                        // a slope of 0.2463.
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.4986 + LSPLINE) * Math.Pow(2.7183, ((-2.1034 + 0.2463 * Math.Log(pPatient.getAge()) + 0.0057) + SSPLINE))) / (0.4986 + LSPLINE)))));

                        // In that example a measurement of 3.0 gives (3.0/3.558)^0.4986, about
                        // 0.918, so z = (0.918 - 1)/(0.4986*0.284), about -0.58.
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-6.9189 + (1.6895 * Math.Log(pPatient.getHeigth())) + (-0.1425 * Math.Log(pPatient.getAge())) - 0.0531 + MSPLINE)))), 0.4986 + LSPLINE) - 1) / ((0.4986 + LSPLINE) * Math.Pow(2.7183, ((-2.1034 + 0.2463 * Math.Log(pPatient.getAge())) + 0.0057 + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEF2575(pPatient, pParameter);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEF2575(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {
                        // In female FEF25-75, L varies with age: 1.2172 - 0.1781*ln(age).
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-5.1682 + (1.4066 * Math.Log(pPatient.getHeigth())) + (-0.2618 * Math.Log(pPatient.getAge())) - 0.0531 + MSPLINE)));
                        // Worked example with all spline terms at zero, for a female aged 30 and
                        // 165 tall. The predicted value is e^1.070, about 2.92. S = e^(-2.2968 +
                        // 0.2847*3.4012 + 0.0057) is about 0.266 and L is about 0.611. So (1 -
                        // 1.645*0.611*0.266)^(1/0.611) is about 0.600, and the LLN is about 1.75.
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, ((-2.2968 + 0.2847 * Math.Log(pPatient.getAge()) + 0.0057) + SSPLINE))) / (1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-5.1682 + (1.4066 * Math.Log(pPatient.getHeigth())) + (-0.2618 * Math.Log(pPatient.getAge())) - 0.0531 + MSPLINE)))), 1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, ((-2.2968 + 0.2847 * Math.Log(pPatient.getAge())) + 0.0057 + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEF2575(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEF2575");
        }


        /// <summary>
        /// FEV1/FVC is computed as a ratio and reported as a percentage. The predicted value is the
        /// ratio times 100, and the LLN is derived from that percentage. Example: a ratio of 0.82
        /// is stored as 82.
        /// </summary>
        public void fEV1_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEV1_FVC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // The male ratio falls with both height and age because both slopes are
                        // negative. At age 30 and height 175 with MSPLINE = 0, the exponent is
                        // 0.7403 - 0.8238 - 0.1245 + 0.0106, about -0.197, which gives roughly
                        // 82.1%.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.7403 + (-0.1595 * Math.Log(pPatient.getHeigth())) + (-0.0366 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE)) * 100);
                        // Since the LLN starts from ln of the predicted value, which is already
                        // times 100, it comes out in percent too. The L term here is large and
                        // falls with age: 4.7101 - 0.6774*ln(age).
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)) / (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)))));

                        // For the male example of age 30 and height 175 with zero spline terms, L
                        // is about 2.406 and S = e^(-2.9595 + 0.1156*3.4012 - 0.086) is about
                        // 0.0705. The LLN factor is therefore about 0.873, and the 82.1 prediction
                        // gives an LLN near 71.7.
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (0.7403 + (-0.1595 * Math.Log(pPatient.getHeigth())) + (-0.0366 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE))) / 100), 4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEV1_FVC(pPatient, pParameter);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEV1_FVC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Worked example with all spline terms at zero, for a female aged 30 and
                        // 165 tall. The exponent is 0.5506 - 0.1078*5.1059 - 0.0544*3.4012 +
                        // 0.0106, about -0.174, so the stored percentage is about 84.0.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.5506 + (-0.1078 * Math.Log(pPatient.getHeigth())) + (-0.0544 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE)) * 100);
                        // Female ratio: L = 7.032 - 1.197*ln(age). At age 30 that is about 2.96,
                        // and it reaches zero at about age 356. In the modern band, L is therefore
                        // always positive.
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)) / (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)))));

                        // In that example S = e^(-3.2395 + 0.185*3.4012 - 0.086) is about 0.0675
                        // and L is about 2.961. The factor 1 - 1.645*2.961*0.0675 is about 0.671,
                        // and its 1/L power is about 0.874, so the LLN is about 73.4.
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (0.5506 + (-0.1078 * Math.Log(pPatient.getHeigth())) + (-0.0544 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE)) * 100)), 7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEV1_FVC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV1/FVC");
        }

        /// <summary>
        /// FEV6 reuses the FVC coefficients for both sexes without change.
        /// </summary>
        public void fEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            // Each block below repeats the FVC expressions term for term. The same text also
            // appears in fIVC, eVC, iVC and vC, and in fEV3 with the 95/100 factor, so a change to
            // the FVC coefficients has to be made in every one of these copies.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEV6(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-11.2281 + (2.4135 * Math.Log(pPatient.getHeigth())) + (0.0865 * Math.Log(pPatient.getAge())) - 0.0825 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, ((-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))) / (0.9481 + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-11.2281 + (2.4135 * Math.Log(pPatient.getHeigth())) + (0.0865 * Math.Log(pPatient.getAge())) - 0.0825 + MSPLINE)))), 0.9481 + LSPLINE) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, ((-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEV6(pPatient, pParameter);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEV6(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.403 + (2.2633 * Math.Log(pPatient.getHeigth())) + (0.0234 * Math.Log(pPatient.getAge())) - 0.0833 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, ((-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))) / (0.8236 + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-10.403 + (2.2633 * Math.Log(pPatient.getHeigth())) + (0.0234 * Math.Log(pPatient.getAge())) - 0.0833 + MSPLINE)))), 0.8236 + LSPLINE) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, ((-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEV6(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEF6");
        }

        /// <summary>
        /// FEV3 reuses the FVC equation and scales the result by 95/100. Example: an FVC prediction
        /// of 4.29 gives an FEV3 of about 4.08.
        /// </summary>
        public void fEV3(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEV3(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Integer 95/100 would be 0. It is safe here only because the left operand
                        // is a double, so the whole chain is evaluated in floating point from left
                        // to right.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-11.2281 + (2.4135 * Math.Log(pPatient.getHeigth())) + (0.0865 * Math.Log(pPatient.getAge())) - 0.0825 + MSPLINE)) * 95 / 100);
                        // The LLN is computed from the already scaled predicted value, so it
                        // carries the 95/100 factor once.
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, ((-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))) / (0.9481 + LSPLINE)))));

                        // The z-score divides by the same scaled prediction. So a measurement
                        // equal to 95/100 of the FVC prediction gives a ratio of 1 and a z-score
                        // of exactly 0.
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-11.2281 + (2.4135 * Math.Log(pPatient.getHeigth())) + (0.0865 * Math.Log(pPatient.getAge())) - 0.0825 + MSPLINE)) * 95 / 100)), 0.9481 + LSPLINE) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, ((-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEV3(pPatient, pParameter);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEV3(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // The female block scales the female FVC prediction the same way. The
                        // earlier female FVC example of about 3.16 becomes an FEV3 prediction of
                        // about 3.00.
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.403 + (2.2633 * Math.Log(pPatient.getHeigth())) + (0.0234 * Math.Log(pPatient.getAge())) - 0.0833 + MSPLINE)) * 95 / 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, ((-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))) / (0.8236 + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-10.403 + (2.2633 * Math.Log(pPatient.getHeigth())) + (0.0234 * Math.Log(pPatient.getAge())) - 0.0833 + MSPLINE)) * 95 / 100)), 0.8236 + LSPLINE) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, ((-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEV3(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEV3");
        }

        /// <summary>
        /// FEV1/FEV6 uses the same coefficients and percentage scaling as FEV1/FVC.
        /// </summary>
        public void fEV1_FEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            // The ratio expressions here are also copied into fIV1_FIVC and fEV1_VC, so all four
            // ratio methods have to be edited together to keep giving the same numbers.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEV1_FEV6(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.7403 + (-0.1595 * Math.Log(pPatient.getHeigth())) + (-0.0366 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE)) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)) / (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (0.7403 + (-0.1595 * Math.Log(pPatient.getHeigth())) + (-0.0366 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE))) / 100), 4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEV1_FEV6(pPatient, pParameter);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEV1_FEV6(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.5506 + (-0.1078 * Math.Log(pPatient.getHeigth())) + (-0.0544 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE)) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)) / (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (0.5506 + (-0.1078 * Math.Log(pPatient.getHeigth())) + (-0.0544 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE)) * 100)), 7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEV1_FEV6(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEV1/FEV6");
        }


        /// <summary>
        /// FEF25 has no equation here. For ages 0 to 99 it writes zeros for the predicted value,
        /// LLN and z-score, so a caller cannot tell "no reference" apart from a real zero.
        /// </summary>
        public void fEF25(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            // This method has no Knudson fallback: one block covers ages 0 to 99 inclusive, so a
            // child under 3 also gets the zeros.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() <= 99)
                    {
                        pParameter.setPredictedValue(0);
                        pParameter.setLlnValue(0);
                        pParameter.setzScoreValue(0);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() <= 99)
                    {
                        pParameter.setPredictedValue(0);
                        pParameter.setLlnValue(0);
                        pParameter.setzScoreValue(0);
                    }
                    break;
            }

            pParameter.setParameterName("FEF25");
        }

        /// <summary>
        /// FEF50 behaves like FEF25. Every field is zero for ages 0 to 99.
        /// </summary>
        public void fEF50(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            // The zero z-score is written whether or not a measurement exists and replaces any
            // earlier z-score, so a z-score of 0 here says nothing about the measurement.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() <= 99)
                    {
                        pParameter.setPredictedValue(0);
                        pParameter.setLlnValue(0);
                        pParameter.setzScoreValue(0);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() <= 99)
                    {
                        pParameter.setPredictedValue(0);
                        pParameter.setLlnValue(0);
                        pParameter.setzScoreValue(0);
                    }
                    break;
            }

            pParameter.setParameterName("FEF50");
        }


        /// <summary>
        /// FIVC is predicted with the FVC equation.
        /// </summary>
        public void fIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // The middle band copies the FVC expressions, but the fallback bands call Knudson's
            // fIVC rather than its fVC, so only the 3 to 95 band is tied to the FVC coefficients.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fIVC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-11.2281 + (2.4135 * Math.Log(pPatient.getHeigth())) + (0.0865 * Math.Log(pPatient.getAge())) - 0.0825 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, ((-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))) / (0.9481 + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-11.2281 + (2.4135 * Math.Log(pPatient.getHeigth())) + (0.0865 * Math.Log(pPatient.getAge())) - 0.0825 + MSPLINE)))), 0.9481 + LSPLINE) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, ((-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fIVC(pPatient, pParameter);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fIVC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.403 + (2.2633 * Math.Log(pPatient.getHeigth())) + (0.0234 * Math.Log(pPatient.getAge())) - 0.0833 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, ((-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))) / (0.8236 + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-10.403 + (2.2633 * Math.Log(pPatient.getHeigth())) + (0.0234 * Math.Log(pPatient.getAge())) - 0.0833 + MSPLINE)))), 0.8236 + LSPLINE) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, ((-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fIVC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FIVC");
        }


        /// <summary>
        /// FIV1 is predicted with the FEV1 equation.
        /// </summary>
        public void fIV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            // The fallback blocks call Knudson's fIV1, while the middle block copies the FEV1
            // expressions, so a change to the FEV1 coefficients must be repeated here.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fIV1(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.342 + (2.2196 * Math.Log(pPatient.getHeigth())) + (0.0574 * Math.Log(pPatient.getAge())) - 0.0708 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, ((-2.3268 + 0.0798 * Math.Log(pPatient.getAge()) + 0.0114) + SSPLINE))) / (0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-10.342 + (2.2196 * Math.Log(pPatient.getHeigth())) + (0.0574 * Math.Log(pPatient.getAge())) - 0.0708 + MSPLINE)))), 0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, ((-2.3268 + 0.0798 * Math.Log(pPatient.getAge())) + 0.0114 + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fIV1(pPatient, pParameter);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fIV1(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-9.6987 + (2.1211 * Math.Log(pPatient.getHeigth())) + (-0.027 * Math.Log(pPatient.getAge())) - 0.0708 + MSPLINE)));
                        // The S exponent is written without parentheses around the constant, but
                        // the additions still run left to right, so it takes the same value as the
                        // matching term in fEV1.
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (1.154 + LSPLINE) * Math.Pow(2.7183, (-2.3765 + 0.0972 * Math.Log(pPatient.getAge())) + 0.0114 + SSPLINE)) / (1.154 + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-9.6987 + (2.1211 * Math.Log(pPatient.getHeigth())) + (-0.027 * Math.Log(pPatient.getAge())) - 0.0708 + MSPLINE)))), 1.154 + LSPLINE) - 1) / ((1.154 + LSPLINE) * Math.Pow(2.7183, (-2.3765 + 0.0972 * Math.Log(pPatient.getAge())) + 0.0114 + SSPLINE)));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fIV1(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FIV1");
        }


        /// <summary>
        /// FIV1/FIVC uses the FEV1/FVC ratio equation, in percent.
        /// </summary>
        public void fIV1_FIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // The age blocks, gender cases and ratio expressions match fEV1_FVC line for line.
            // Only the Knudson method called and the name differ.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fIV1_FIVC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.7403 + (-0.1595 * Math.Log(pPatient.getHeigth())) + (-0.0366 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE)) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)) / (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (0.7403 + (-0.1595 * Math.Log(pPatient.getHeigth())) + (-0.0366 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE))) / 100), 4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fIV1_FIVC(pPatient, pParameter);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fIV1_FIVC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.5506 + (-0.1078 * Math.Log(pPatient.getHeigth())) + (-0.0544 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE)) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)) / (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (0.5506 + (-0.1078 * Math.Log(pPatient.getHeigth())) + (-0.0544 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE)) * 100)), 7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fIV1_FIVC(pPatient, pParameter);
                    }
                    break;

            }
            pParameter.setParameterName("FIV1/FIVC");
        }


        /// <summary>
        /// PIF always comes from Knudson.
        /// </summary>
        public void pIF(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            knudson = new Knudson();

            // Both gender cases make the identical Knudson call and no age test is made. So for a
            // Male or Female patient every age reaches Knudson, including ages outside 0 to 99.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    knudson.pIF(pPatient, pParameter);
                    break;

                case (int)Gender.Female:
                    knudson.pIF(pPatient, pParameter);
                    break;
            }

            pParameter.setParameterName("PIF");
        }


        /// <summary>
        /// FEV1/VC uses the FEV1/FVC ratio equation, in percent.
        /// </summary>
        public void fEV1_VC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            // This is a third copy of the ratio expressions, with the predicted value in percent.
            // With zero spline terms, a male aged 30 and 175 tall also gets about 82.1 here.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEV1_VC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.7403 + (-0.1595 * Math.Log(pPatient.getHeigth())) + (-0.0366 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE)) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)) / (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (0.7403 + (-0.1595 * Math.Log(pPatient.getHeigth())) + (-0.0366 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE))) / 100), 4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEV1_VC(pPatient, pParameter);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEV1_VC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (0.5506 + (-0.1078 * Math.Log(pPatient.getHeigth())) + (-0.0544 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE)) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)) / (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (0.5506 + (-0.1078 * Math.Log(pPatient.getHeigth())) + (-0.0544 * Math.Log(pPatient.getAge())) + 0.0106 + MSPLINE)) * 100)), 7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, (-3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.086) + SSPLINE)));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEV1_VC(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEV1/VC");
        }


        /// <summary>
        /// In the modern band FEV3/FVC is a fixed 95 for both the predicted value and the LLN,
        /// independent of height and age. No z-score is written, so any earlier z-score stays in
        /// place.
        /// </summary>
        public void fEV3_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEV3_FVC(pPatient, pParameter);
                    }

                    // Because the predicted value and the LLN both get 95, there is no gap between
                    // them for any height or age in this band. Neither the spline terms nor the
                    // measurement are read.
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(95);
                        pParameter.setLlnValue(95);
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEV3_FVC(pPatient, pParameter);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.fEV3_FVC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(95);
                        pParameter.setLlnValue(95);
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.fEV3_FVC(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEV3/FVC");
        }


        /// <summary>
        /// EVC is predicted with the FVC equation.
        /// </summary>
        public void eVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.eVC(pPatient, pParameter);
                    }

                    // The expression is the one in fVC's male block, but MSPLINE, SSPLINE and
                    // LSPLINE were computed for the EVC parameter. So the result equals the FVC
                    // one only when Calculate_Xpline returns the same terms for both parameters.
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-11.2281 + (2.4135 * Math.Log(pPatient.getHeigth())) + (0.0865 * Math.Log(pPatient.getAge())) - 0.0825 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, ((-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))) / (0.9481 + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-11.2281 + (2.4135 * Math.Log(pPatient.getHeigth())) + (0.0865 * Math.Log(pPatient.getAge())) - 0.0825 + MSPLINE)))), 0.9481 + LSPLINE) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, ((-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.eVC(pPatient, pParameter);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.eVC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.403 + (2.2633 * Math.Log(pPatient.getHeigth())) + (0.0234 * Math.Log(pPatient.getAge())) - 0.0833 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, ((-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))) / (0.8236 + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-10.403 + (2.2633 * Math.Log(pPatient.getHeigth())) + (0.0234 * Math.Log(pPatient.getAge())) - 0.0833 + MSPLINE)))), 0.8236 + LSPLINE) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, ((-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.eVC(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("EVC");
        }


        /// <summary>
        /// IVC is predicted with the FVC equation.
        /// </summary>
        public void iVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.iVC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-11.2281 + (2.4135 * Math.Log(pPatient.getHeigth())) + (0.0865 * Math.Log(pPatient.getAge())) - 0.0825 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, ((-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))) / (0.9481 + LSPLINE)))));

                        // The guard reads the measurement from the same parameter that receives
                        // the results, so the measured IVC must be stored in it before
                        // getLocalValue runs, or no z-score is written here.
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-11.2281 + (2.4135 * Math.Log(pPatient.getHeigth())) + (0.0865 * Math.Log(pPatient.getAge())) - 0.0825 + MSPLINE)))), 0.9481 + LSPLINE) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, ((-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.iVC(pPatient, pParameter);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.iVC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.403 + (2.2633 * Math.Log(pPatient.getHeigth())) + (0.0234 * Math.Log(pPatient.getAge())) - 0.0833 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, ((-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))) / (0.8236 + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-10.403 + (2.2633 * Math.Log(pPatient.getHeigth())) + (0.0234 * Math.Log(pPatient.getAge())) - 0.0833 + MSPLINE)))), 0.8236 + LSPLINE) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, ((-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.iVC(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("IVC");
        }


        /// <summary>
        /// IC always comes from Knudson.
        /// </summary>
        public void iC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            knudson = new Knudson();

            // The gender switch only gates the Knudson call, and there is no age test. So ages
            // outside 0 to 99 still reach Knudson, unlike the methods with LMS bands.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    knudson.iC(pPatient, pParameter);
                    break;

                case (int)Gender.Female:
                    knudson.iC(pPatient, pParameter);
                    break;
            }

            pParameter.setParameterName("IC");
        }


        /// <summary>
        /// VC is predicted with the FVC equation.
        /// </summary>
        public void vC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.vC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-11.2281 + (2.4135 * Math.Log(pPatient.getHeigth())) + (0.0865 * Math.Log(pPatient.getAge())) - 0.0825 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, ((-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))) / (0.9481 + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-11.2281 + (2.4135 * Math.Log(pPatient.getHeigth())) + (0.0865 * Math.Log(pPatient.getAge())) - 0.0825 + MSPLINE)))), 0.9481 + LSPLINE) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, ((-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.vC(pPatient, pParameter);
                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson = new Knudson();
                        knudson.vC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, (-10.403 + (2.2633 * Math.Log(pPatient.getHeigth())) + (0.0234 * Math.Log(pPatient.getAge())) - 0.0833 + MSPLINE)));
                        pParameter.setLlnValue(Math.Pow(2.7183, (Math.Log(pParameter.getPredictedValue()) + (Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, ((-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))) / (0.8236 + LSPLINE)))));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue() / (Math.Pow(2.7183, (-10.403 + (2.2633 * Math.Log(pPatient.getHeigth())) + (0.0234 * Math.Log(pPatient.getAge())) - 0.0833 + MSPLINE)))), 0.8236 + LSPLINE) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.718, ((-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) - 0.0503) + SSPLINE))));
                        }
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson = new Knudson();
                        knudson.vC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("VC");
        }


        /// <summary>
        /// ERV always comes from Knudson.
        /// </summary>
        public void eRV(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            knudson = new Knudson();

            // Like the other Knudson-only methods, this one writes no predicted value, LLN or
            // z-score itself. Anything in those fields afterwards came from Knudson or was already
            // there.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    knudson.eRV(pPatient, pParameter);
                    break;

                case (int)Gender.Female:
                    knudson.eRV(pPatient, pParameter);
                    break;

            }

            pParameter.setParameterName("ERV");
        }


        /// <summary>
        /// MVV always comes from Knudson.
        /// </summary>
        public void mVV(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            knudson = new Knudson();

            // MVV follows the same Knudson-only path, so its values do not depend on MSPLINE,
            // SSPLINE or LSPLINE, which getLocalValue computed for code 35 anyway.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    knudson.mVV(pPatient, pParameter);
                    break;

                case (int)Gender.Female:
                    knudson.mVV(pPatient, pParameter);
                    break;

            }

            pParameter.setParameterName("MVV");
        }


        /// <summary>
        /// PEF60 always comes from Knudson.
        /// </summary>
        public void pEF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            knudson = new Knudson();

            // The male and female cases are identical calls, so the gender split adds nothing to
            // Knudson's result beyond deciding whether it runs.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    knudson.pEF60(pPatient, pParameter);
                    break;

                case (int)Gender.Female:
                    knudson.pEF60(pPatient, pParameter);
                    break;
            }

            pParameter.setParameterName("PEF60");
        }

        /// <summary>
        /// PIF60 always comes from Knudson.
        /// </summary>
        public void pIF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            knudson = new Knudson();

            // PIF60 mirrors PEF60: one Knudson call for either gender and no age test, so the
            // spline fields computed for code 37 have no effect on the result.
            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    knudson.pIF60(pPatient, pParameter);
                    break;

                case (int)Gender.Female:
                    knudson.pIF60(pPatient, pParameter);
                    break;
            }

            pParameter.setParameterName("PIF60");
        }

        /// <summary>
        /// Estimates lung age from the measured FEV1. It searches candidate ages from 25 to 100 in
        /// steps of 0.1 and keeps the age whose log best matches the age implied by the FEV1
        /// equation solved for ln(age). The result is stored as the predicted value. Only patients
        /// aged 25 to 95 get a value.
        /// </summary>
        public void eLA(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // diff holds only the latest candidate's distance and is overwritten on each pass.
            // Only bestDiff and bestAge carry from one pass to the next.
            double diff = 0;
            // The best-difference seed is far larger than any real difference, so the first finite
            // candidate always replaces it.
            double bestDiff = 1000000;
            // If no candidate ever gives a finite difference, 0 is reported. That happens when the
            // measurement is 0, because the log is -Infinity, or negative, because the log is NaN
            // and NaN comparisons are false.
            double bestAge = 0;
            // eLAt is the candidate age. logeLA_Actual is ln(age) solved from the measured value
            // with that candidate's quintic term, so it changes as eLAt moves.
            double eLAt, logeLA_Actual;

            switch (pPatient.getGender())
            {
                case (int)Gender.Male:
                    // This gate is inclusive at both ends, 25 and 95, unlike the half-open bands
                    // of the other methods. Ages outside it, and genders other than Male or
                    // Female, skip the search entirely.
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 95)
                    {

                        // The search always starts at 25 and runs past 95, so the result can lie
                        // anywhere from 25 to about 100, whatever the patient's own age within the
                        // gate.
                        eLAt = 25;

                        // Adding 0.1 repeatedly to a double accumulates rounding error. The
                        // candidates are therefore close to tenths but not exact, and about 751 of
                        // them are tried.
                        for (; eLAt <= 100; eLAt = eLAt + 0.1)
                        {

                            // The height term and intercept of the male FEV1 equation and the
                            // quintic in eLAt/100 are moved to the other side, and the rest is
                            // divided by the age slope 0.0574 to isolate ln(age). The patient's
                            // real age only gates entry; it does not enter this formula.
                            logeLA_Actual = (Math.Log(pParameter.getMeasuredValue()) + 10.342 + 0.0708 - 2.2196 * Math.Log(pPatient.getHeigth()) - (0.3901 - 1.0579 * (eLAt / 100) + 1.4743 * (eLAt / 100) * (eLAt / 100) - 2.1007 * (eLAt / 100) * (eLAt / 100) * (eLAt / 100) - 0.1215 * (eLAt / 100) * (eLAt / 100) * (eLAt / 100) * (eLAt / 100) + 0.8873 * (eLAt / 100) * (eLAt / 100) * (eLAt / 100) * (eLAt / 100) * (eLAt / 100))) / 0.0574;
                            // As a worked term, at eLAt = 50 the scaled age is 0.5 and the male
                            // quintic evaluates to about -0.0127. That candidate therefore adds
                            // about 0.0127 to the numerator before the division by 0.0574. The
                            // distance is taken in log space, so a 0.1 step counts for about 0.002
                            // near 50 and about 0.004 near 25.
                            diff = Math.Abs(Math.Log(eLAt) - logeLA_Actual);

                            // The comparison is strict, so when two candidates tie, the younger
                            // one is kept.
                            if (diff < bestDiff)
                            {
                                // Both fields are updated together, so bestAge always belongs to
                                // the distance held in bestDiff.
                                bestDiff = diff;
                                bestAge = eLAt;
                            }

                        }
                        // Only the predicted field is written, and it holds an age rather than a
                        // lung volume. The LLN and z-score fields keep whatever they held before.
                        pParameter.setPredictedValue(bestAge);

                    }
                    break;

                case (int)Gender.Female:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 95)
                    {

                        eLAt = 25;

                        for (; eLAt <= 100; eLAt = eLAt + 0.1)
                        {

                            // The female version divides by the negative age slope -0.027.
                            logeLA_Actual = (Math.Log(pParameter.getMeasuredValue()) + 9.6987 + 0.0708 - 2.1211 * Math.Log(pPatient.getHeigth()) - (0.0552 + 1.6029 * (eLAt / 100) - 6.48449 * (eLAt / 100) * (eLAt / 100) + 10.27228 * (eLAt / 100) * (eLAt / 100) * (eLAt / 100) - 9.86298 * (eLAt / 100) * (eLAt / 100) * (eLAt / 100) * (eLAt / 100) + 3.88024 * (eLAt / 100) * (eLAt / 100) * (eLAt / 100) * (eLAt / 100) * (eLAt / 100))) / -0.027;
                            // At eLAt = 50 the female quintic is about 0.0244. Because the divisor
                            // is negative, a larger measured value lowers the solved ln(age),
                            // which pushes the closest match toward younger candidates.
                            diff = Math.Abs(Math.Log(eLAt) - logeLA_Actual);

                            if (diff < bestDiff)
                            {
                                bestDiff = diff;
                                bestAge = eLAt;
                            }
                        }
                        // bestDiff and bestAge are locals that start afresh on every call, so the
                        // search for one patient never carries into the next.
                        pParameter.setPredictedValue(bestAge);

                    }
                    break;
            }

            // The name is set even when the age gate fails. A patient outside 25 to 95 ends up
            // with the ELA name beside whatever predicted value the parameter already held.
            pParameter.setParameterName("ELA");
        }

    }
}
