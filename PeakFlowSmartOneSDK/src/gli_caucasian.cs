/*
 * Computes reference values for spirometry parameters and writes them into the SpiroParameter
 * passed in: the predicted value, the lower limit of normal and the z-score. getLocalValue first
 * fills the three spline fields from Calculate_Xpline for the given patient and parameter, then
 * dispatches on the parameter code to one method per parameter, so the fields must be filled
 * before any LMS branch reads them. Each parameter method switches on gender and age. It either
 * evaluates the LMS equations in place or hands the same patient and parameter to a new Knudson
 * object, and it writes the display name last. A few parameters get fixed values or zeros instead,
 * and eLA runs its own grid search that does not use the splines.
 */
using System;

namespace PeakFlowSmartOneSDK
{
    /// <summary>
    /// Reference-value set for one patient and one parameter. Each parameter method writes the
    /// predicted value, the lower limit of normal (LLN) and the z-score into the SpiroParameter it
    /// is given, then sets the display name. Ages 3 to 95 use LMS equations in this class. Ages 0
    /// to 2 and 96 to 99 go to Knudson. Some parameters always go to Knudson.
    /// </summary>
    public class GLI_Caucasian : iPredicted
    {
        private Knudson knudson;	// Used for Age i < 3 & 96  <= age <=99;
        /// <summary>
        /// M, S and L spline terms for the current patient and parameter. They are set at the start
        /// of getLocalValue and read by the parameter methods. A parameter method called on its own
        /// uses whatever values the previous getLocalValue call left here.
        /// </summary>
        private double MSPLINE;
        private double SSPLINE;
        private double LSPLINE;

        /// <summary>
        /// Created once with the object and asked three times per getLocalValue call, once each for
        /// M, S and L, always with the current patient and parameter.
        /// </summary>
        private Calculate_Xpline Calculate = new Calculate_Xpline();
        private ATSEthnicCorrection VALNEVIA_ATS_EtnhicCorrection = new ATSEthnicCorrection();

        /// <summary>
        /// Every field that needs setup is initialized at its declaration, so the constructor body
        /// is empty and a new instance is ready for getLocalValue at once.
        /// </summary>
        public GLI_Caucasian()
        {
        }

        /// <summary>
        /// Entry point. The three splines must be computed before the switch because every LMS
        /// branch adds them into its exponents. A code with no case leaves the parameter untouched,
        /// including its name.
        /// </summary>
        public void getLocalValue(PeakFlowPatient LocalPatient, SpiroParameter LocalParameter)
        {
            // The spline calculator is given the parameter, so the same M, S and L fields hold
            // different numbers for each parameter code. They must be recomputed on every call
            // rather than cached per patient.
            MSPLINE = Calculate.calculateMspline(LocalPatient, LocalParameter);
            SSPLINE = Calculate.calculateSspline(LocalPatient, LocalParameter);
            LSPLINE = Calculate.calculateLspline(LocalPatient, LocalParameter);
            // Codes 6 to 9, 16 and 28 to 34, and any code below 1 or above 38, match no case. The
            // splines computed above stay in the fields anyway, and the next direct call to a
            // parameter method will read them.
            switch (LocalParameter.getCODE())
            {
                // Each case passes both objects straight through with no extra work; the called
                // method decides the gender handling, the age window and the name.
                case 1:
                    fVC(LocalPatient, LocalParameter); break;
                case 2:
                    fEV1(LocalPatient, LocalParameter); break;
                case 3:
                    // Codes 3, 20, 25, 27, 35, 36 and 37 go to methods that hand all the work to
                    // Knudson, so for them the three splines just computed are never read.
                    pEF(LocalPatient, LocalParameter); break;
                case 4:
                    fEF75(LocalPatient, LocalParameter); break;
                case 5:
                    fEF2575(LocalPatient, LocalParameter); break;
                // Codes 10, 13, 19 and 21 are ratio parameters whose LMS predicted value and LLN
                // are stored as percentages rather than fractions.
                case 10:
                    fEV1_FVC(LocalPatient, LocalParameter); break;
                case 11:
                    // fEV6 copies the FVC coefficients, but the splines were computed with this
                    // parameter's own code. Its results equal FVC's only when the calculator
                    // returns the same splines for both codes.
                    fEV6(LocalPatient, LocalParameter); break;
                case 12:
                    fEV3(LocalPatient, LocalParameter); break;
                case 13:
                    fEV1_FEV6(LocalPatient, LocalParameter); break;
                case 14:
                    // Codes 14 and 15 write zeros without reading the splines. Code 22 writes a
                    // fixed 95 in the middle age range and also ignores them.
                    fEF25(LocalPatient, LocalParameter); break;
                case 15:
                    fEF50(LocalPatient, LocalParameter); break;
                case 17:
                    fIVC(LocalPatient, LocalParameter); break;
                case 18:
                    fIV1(LocalPatient, LocalParameter); break;
                case 19:
                    fIV1_FIVC(LocalPatient, LocalParameter); break;
                case 20:
                    pIF(LocalPatient, LocalParameter); break;
                case 21:
                    fEV1_VC(LocalPatient, LocalParameter); break;
                case 22:
                    fEV3_FVC(LocalPatient, LocalParameter); break;
                case 23:
                    eVC(LocalPatient, LocalParameter); break;
                case 24:
                    iVC(LocalPatient, LocalParameter); break;
                case 25:
                    iC(LocalPatient, LocalParameter); break;
                case 26:
                    vC(LocalPatient, LocalParameter); break;
                case 27:
                    eRV(LocalPatient, LocalParameter); break;
                case 35:
                    mVV(LocalPatient, LocalParameter); break;
                case 36:
                    pEF60(LocalPatient, LocalParameter); break;
                case 37:
                    pIF60(LocalPatient, LocalParameter); break;
                case 38:
                    // eLA does not read MSPLINE, SSPLINE or LSPLINE; it searches an age grid using
                    // its own polynomial terms.
                    eLA(LocalPatient, LocalParameter); break;
            }
        }

        /// <summary>
        /// FVC. The age windows are [0,3) Knudson, [3,96) LMS and [96,99] Knudson. An age above 99,
        /// a negative age, or a gender other than 0 or 1 sets no values. Only the name is written.
        /// </summary>
        public void fVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Inside each gender case the three age windows are separate if statements, not
            // else-if. For FVC the windows do not overlap, so at most one block writes values for
            // a given age.
            switch (pPatient.getGender())
            {
                case 0:
                    // The lower bound 0 keeps negative ages out of the Knudson call. Together with
                    // the later windows, this covers 0 through 99 without gaps.
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        // A fresh Knudson object is built for this call and given the same
                        // SpiroParameter. Any values it stores land directly on the caller's
                        // object, and nothing is returned to combine.
                        Knudson knudson = new Knudson();
                        knudson.fVC(pPatient, pParameter);
                    }
                    // Age 3 is the first LMS age. With age at least 3, Math.Log(age) is at least
                    // about 1.099, so every age term in the exponents stays finite.
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Predicted value M = e^(a + b·ln(height) + c·ln(age) + Mspline), with
                        // 2.7183 used as e. Height and age must be positive or Math.Log yields NaN
                        // or -infinity. The age branch already guarantees age >= 3.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) + MSPLINE));
                        // LLN by the LMS method: M·(1 − 1.645·L·S)^(1/L), taken through logs.
                        // 1.645 is the one-sided 5th-percentile z. Example: M = 4.0, L = 1, S =
                        // 0.1 gives 4.0·(1 − 0.1645) = 3.342. If 1.645·L·S reaches 1, the inner
                        // Log sees zero or a negative number and the LLN becomes NaN or 0.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.9481 + LSPLINE)));
                        // The z-score is written only for a positive measurement, so a missing
                        // (zero) reading keeps whatever z-score the parameter already held. The
                        // formula is z = ((measured/M)^L − 1)/(L·S). Example: measured 3.6, M =
                        // 4.0, L = 1, S = 0.1 gives (0.9 − 1)/0.1 = −1.0.
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) + MSPLINE), 0.9481 + LSPLINE) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    // This last window includes 99. Ages of 100 and above match nothing, so the
                    // parameter keeps whatever values it held before this call.
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fVC(pPatient, pParameter);
                    }
                    break;
                // Gender 1 repeats the three windows with identical bounds; only the coefficients
                // in the LMS block differ.
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fVC(pPatient, pParameter);
                    }
                    // The middle window is the only place this method reads MSPLINE, SSPLINE and
                    // LSPLINE; the Knudson tails do not use them.
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Same LMS structure as gender 0 with this gender's own intercept, height,
                        // age, L and S coefficients. Keep the three lines' coefficients identical
                        // when editing. The z-score line repeats M and does not read the stored
                        // predicted value.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) + MSPLINE));
                        // Worked LLN for this gender at age 3 with all splines 0: S = e^(−2.3549 +
                        // 0.1017·1.099) ≈ 0.106 and L = 0.8236, so 1.645·L·S ≈ 0.144 and LLN ≈
                        // M·0.856^(1/0.8236) ≈ 0.828·M.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.8236 + LSPLINE)));
                        // The LLN and z-score lines share one L and one S. While they match, a
                        // measurement exactly at the LLN gives z = ((1 − 1.645·L·S) − 1)/(L·S) =
                        // −1.645, which is a quick check after any coefficient edit.
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) + MSPLINE), 0.8236 + LSPLINE) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fVC(pPatient, pParameter);
                    }

                    break;

            }
            // Written after the switch, so the name is set for every gender and age, even where no
            // value was stored. It replaces any name set earlier on the parameter, including one
            // set during the Knudson call.
            pParameter.setParameterName("FVC");

        }

        /// <summary>
        /// FEV1. The age windows are the same as FVC. Here L varies with age (L = 0.8866 +
        /// 0.085·ln(age) + Lspline) for gender 0, so the L expression must be kept identical in all
        /// three places it appears.
        /// </summary>
        public void fEV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Same gender and age dispatch as FVC; only the equations inside the middle window
            // differ.
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        // The FEV1 Knudson method serves both age tails, following the FVC
                        // pattern.
                        knudson.fEV1(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Written as a product of powers, M =
                        // e^(−10.342)·height^2.2196·age^0.0574·e^Mspline. Doubling height
                        // multiplies M by 2^2.2196 ≈ 4.66, so height outweighs age by far.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.342 + 2.2196 * Math.Log(pPatient.getHeigth()) + 0.0574 * Math.Log(pPatient.getAge()) + MSPLINE));
                        // With an age-dependent L, the exponent 1/L changes with age. At age 20, L
                        // ≈ 0.8866 + 0.085·3.0 ≈ 1.14 before the spline term.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.718, -2.3268 + 0.0798 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE)));
                        // The z-score needs the same age-dependent L in its power and in its
                        // divisor. With a zero spline, L rises from about 0.98 at age 3 to about
                        // 1.27 at age 95.
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -10.342 + 2.2196 * Math.Log(pPatient.getHeigth()) + 0.0574 * Math.Log(pPatient.getAge()) + MSPLINE), 0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.3268 + 0.0798 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    // The FEV1 tails use the same bounds as FVC, so FEV1 and FVC switch between
                    // LMS and Knudson at identical ages.
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV1(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV1(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // The age coefficient is negative here, so for fixed height and splines M
                        // falls with age. Going from age 20 to 80 multiplies it by 4^(−0.027) ≈
                        // 0.963.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) - 0.027 * Math.Log(pPatient.getAge()) + MSPLINE));
                        // For this gender L is the constant 1.154 plus the spline, whereas gender
                        // 0 adds its own ln(age) term to L, so the two branches cannot share one L
                        // expression.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (1.154 + LSPLINE) * Math.Pow(2.7183, -2.3765 + 0.0972 * Math.Log(pPatient.getAge()) + SSPLINE)) / (1.154 + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) - 0.027 * Math.Log(pPatient.getAge()) + MSPLINE), 1.154 + LSPLINE) - 1) / ((1.154 + LSPLINE) * Math.Pow(2.7183, -2.3765 + 0.0972 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV1(pPatient, pParameter);
                    }

                    break;

            }
            // FEV1 is stored as the display name after any branch, including when gender or age
            // matched no window.
            pParameter.setParameterName("FEV1");
        }

        /// <summary>
        /// PEF always comes from Knudson, whatever the age. Genders other than 0 or 1 get only the
        /// name.
        /// </summary>
        public void pEF(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Both gender cases make the same call. The switch only decides whether Knudson runs
            // at all, and it runs for any age.
            switch (pPatient.getGender())
            {
                case 0:
                    {
                        // This method has no age check, so any age limits for PEF are whatever
                        // Knudson applies. A negative or very large age is passed through
                        // unchanged.
                        Knudson pref = new Knudson();
                        pref.pEF(pPatient, pParameter);
                    }
                    break;
                case 1:
                    {
                        Knudson pref = new Knudson();
                        pref.pEF(pPatient, pParameter);

                    }
                    break;
            }//switch
            pParameter.setParameterName("PEF");
        }

        /// <summary>
        /// FEF75. The LMS window ends at 91, not 96, so ages 91 to 99 use Knudson for this
        /// parameter.
        /// </summary>
        public void fEF75(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Dispatch mirrors FVC, but the middle window ends at 91.
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEF75(pPatient, pParameter);
                    }
                    // The bound 91 here must equal the lower bound of the Knudson block below. If
                    // one changes alone, some ages get no values, or get both sets with the later
                    // Knudson call winning.
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {
                        // The age coefficient −0.3656 makes M fall with age much faster than for
                        // FVC. From age 20 to 80 it multiplies M by 4^(−0.3656) ≈ 0.60, before any
                        // spline effect.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -9.1978 + 2.1023 * Math.Log(pPatient.getHeigth()) - 0.3656 * Math.Log(pPatient.getAge()) + MSPLINE));
                        // L = 0.6289 − 0.1342·ln(age) shrinks with age. With a zero spline it is
                        // about 0.48 at age 3 and about 0.025 at age 90, where 1/L ≈ 40 makes the
                        // LLN very sensitive to S. A spline that drove L to 0 would make the
                        // division give infinity or NaN.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -1.5769 + 0.1959 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE)));
                        // As L approaches 0, ((measured/M)^L − 1)/L tends to ln(measured/M). Near
                        // age 90 the z-score therefore behaves like ln(measured/M)/S.
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -9.1978 + 2.1023 * Math.Log(pPatient.getHeigth()) - 0.3656 * Math.Log(pPatient.getAge()) + MSPLINE), 0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -1.5769 + 0.1959 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    // Ages 91 through 99 use Knudson here, five more years than for FVC.
                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEF75(pPatient, pParameter);
                    }

                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEF75(pPatient, pParameter);
                    }
                    // This gender's middle window also ends at 91, so both genders switch to
                    // Knudson at the same age for FEF75.
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {
                        // Gender 1 also has a negative age coefficient, −0.5252. From age 20 to
                        // 80, M is multiplied by 4^(−0.5252) ≈ 0.48.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -8.2711 + 2.0092 * Math.Log(pPatient.getHeigth()) - 0.5252 * Math.Log(pPatient.getAge()) + MSPLINE));
                        // The S exponent for this gender falls steeply with age (−1.8154·ln(age)),
                        // so S is large in young children. At age 3, 4.1543 − 1.8154·1.099 ≈ 2.16
                        // before the spline term, and e^2.16 ≈ 8.7. The LLN log argument 1 −
                        // 1.645·L·S can then go negative unless the splines offset it.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, 4.1543 - 1.8154 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE)));
                        // Worked z-score at age 3 with zero splines: L ≈ 0.7088 − 0.1462·1.099 ≈
                        // 0.548 and S ≈ 8.7. A measurement at 90% of M gives (0.9^0.548 −
                        // 1)/(0.548·8.7) ≈ −0.056/4.77 ≈ −0.012.
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -8.2711 + 2.0092 * Math.Log(pPatient.getHeigth()) - 0.5252 * Math.Log(pPatient.getAge()) + MSPLINE), 0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, 4.1543 - 1.8154 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEF75(pPatient, pParameter);
                    }

                    break;
            }
            pParameter.setParameterName("FEF75");
        }

        /// <summary>
        /// FEF25–75. The LMS window is [3,91), the same as FEF75.
        /// </summary>
        public void fEF2575(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEF2575(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {
                        // The height exponent here is 1.6895, lower than FVC's 2.4135, so M grows
                        // more slowly with height: doubling height multiplies it by 2^1.6895 ≈
                        // 3.23.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -6.9189 + 1.6895 * Math.Log(pPatient.getHeigth()) - 0.1425 * Math.Log(pPatient.getAge()) + MSPLINE));
                        // Worked LLN at age 20 with zero splines: S = e^(−2.1034 + 0.2463·3.0) ≈
                        // 0.255, and 1.645·0.4986·0.255 ≈ 0.209. Since 1/L ≈ 2.006, LLN ≈
                        // M·0.791^2.006 ≈ 0.624·M.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.4986 + LSPLINE) * Math.Pow(2.7183, -2.1034 + 0.2463 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.4986 + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -6.9189 + 1.6895 * Math.Log(pPatient.getHeigth()) - 0.1425 * Math.Log(pPatient.getAge()) + MSPLINE), 0.4986 + LSPLINE) - 1) / ((0.4986 + LSPLINE) * Math.Pow(2.7183, -2.1034 + 0.2463 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEF2575(pPatient, pParameter);
                    }

                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEF2575(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {
                        // For this gender the age coefficient is −0.2618, so from age 20 to 80 M
                        // is multiplied by 4^(−0.2618) ≈ 0.70.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -5.1682 + 1.4066 * Math.Log(pPatient.getHeigth()) - 0.2618 * Math.Log(pPatient.getAge()) + MSPLINE));
                        // Here L = 1.2172 − 0.1781·ln(age). With a zero spline it is about 1.02 at
                        // age 3 and about 0.42 at age 90, so the shape of the LLN changes a great
                        // deal across the window.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.2968 + 0.2847 * Math.Log(pPatient.getAge()) + SSPLINE)) / (1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -5.1682 + 1.4066 * Math.Log(pPatient.getHeigth()) - 0.2618 * Math.Log(pPatient.getAge()) + MSPLINE), 1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.2968 + 0.2847 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEF2575(pPatient, pParameter);
                    }

                    break;
            }
            pParameter.setParameterName("FEF2575");
        }

        /// <summary>
        /// FEV1/FVC ratio. M is a fraction, and it is multiplied by 100 so the predicted value and
        /// LLN are percentages. The measured value is therefore expected as a percentage.
        /// </summary>
        public void fEV1_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Same gender and age dispatch as FVC; the middle-window equations produce a ratio
            // instead of a volume.
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV1_FVC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Example: M = 0.80 is stored as 80. The LLN line then works on the
                        // percentage directly, so its result is also a percentage.
                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + MSPLINE) * 100);
                        // Because LLN = M·(1 − 1.645·L·S)^(1/L), multiplying M by 100 also
                        // multiplies the LLN by 100, so the percentage scale carries through. With
                        // a zero spline, L here falls from about 3.97 at age 3 to about 1.62 at
                        // age 95.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) + SSPLINE)) / (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)));
                        // The measured percentage is divided back down before the power, so the
                        // ratio inside is measured over M on the same scale as L and S.
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + MSPLINE) / 100, 4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }

                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV1_FVC(pPatient, pParameter);
                    }

                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV1_FVC(pPatient, pParameter);
                    }

                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // The height coefficient is negative, so taller patients get a lower
                        // predicted ratio: doubling height multiplies M by 2^(−0.1078) ≈ 0.928.
                        // The ×100 comes after Math.Pow, outside the exponent.
                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + MSPLINE) * 100);
                        // For this gender L = 7.032 − 1.197·ln(age). With a zero spline it is
                        // about 5.72 at age 3 and about 1.58 at age 95, a wider swing than for
                        // gender 0.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) + SSPLINE)) / (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)));
                        // For this gender the divisor is (M·100), so measured over the predicted
                        // percentage gives the same ratio as in the gender-0 branch.
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / (Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + MSPLINE) * 100), 7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) + SSPLINE)));

                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV1_FVC(pPatient, pParameter);
                    }
                    break;
            }//switch
            pParameter.setParameterName("FEV1/FVC");

        }

        /// <summary>
        /// Uses exactly the FVC coefficients for both genders, so the predicted value, LLN and
        /// z-score equal those of FVC for the same patient and splines.
        /// </summary>
        public void fEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Dispatch and coefficients match fVC line for line; only the Knudson method called
            // and the name string differ.
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV6(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Any edit to the FVC equation must be copied here as well, because the
                        // coefficients are literal duplicates rather than shared code.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) + MSPLINE));
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.9481 + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) + MSPLINE), 0.9481 + LSPLINE) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV6(pPatient, pParameter);
                    }

                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV6(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) + MSPLINE));
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.8236 + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) + MSPLINE), 0.8236 + LSPLINE) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV6(pPatient, pParameter);
                    }

                    break;
            }
            pParameter.setParameterName("FEF6");
        }

        /// <summary>
        /// FEV3 is taken as 95% of the FVC equation. The predicted value and LLN are both scaled by
        /// 95/100, and the z-score compares the measurement against the scaled M with FVC's L and
        /// S.
        /// </summary>
        public void fEV3(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Reuses the FVC equations with a scale factor, inside the same age windows as FVC.
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV3(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Example: an FVC-equation M of 4.0 gives a predicted value of 3.8.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) + MSPLINE) * 95 / 100);
                        // The FVC-style LLN is computed from the already scaled predicted value,
                        // so it carries the 95/100 factor once.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.9481 + LSPLINE)));
                        // The scaled M sits in parentheses, so the measurement is divided by
                        // 0.95·M. Example: measured 3.8 against an FVC-equation M of 4.0 gives a
                        // ratio of 1 and a z-score of 0.
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / (Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) + MSPLINE) * 95 / 100), 0.9481 + LSPLINE) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV3(pPatient, pParameter);
                    }

                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV3(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Math.Pow returns a double, so ·95 and then /100 run in floating point
                        // from left to right. The integer division 95/100, which would give 0, is
                        // never formed on its own.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) + MSPLINE) * 95 / 100);
                        // Scaling M by 0.95 also scales the LLN by 0.95, because the LLN is M
                        // times a factor that depends only on L and S.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.8236 + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / (Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) + MSPLINE) * 95 / 100), 0.8236 + LSPLINE) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV3(pPatient, pParameter);
                    }

                    break;
            }
            pParameter.setParameterName("FEV3");
        }

        /// <summary>
        /// FEV1/FEV6 reuses the FEV1/FVC ratio coefficients and the percentage scaling unchanged.
        /// </summary>
        public void fEV1_FEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Same dispatch and age windows as FEV1/FVC.
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV1_FEV6(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Identical to the FEV1/FVC gender-0 line, so for equal splines the two
                        // ratios get the same predicted percentage.
                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + MSPLINE) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) + SSPLINE)) / (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)));
                        // Here measured / M / 100 evaluates as (measured / M) / 100, the same as
                        // measured / (M·100) in the gender-1 line. Example: measured 80 and M =
                        // 0.8 give 100 and then 1, so the z-score is 0.
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + MSPLINE) / 100, 4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV1_FEV6(pPatient, pParameter);
                    }

                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV1_FEV6(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Uses the FEV1/FVC gender-1 coefficients, so edits there must be copied
                        // here.
                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + MSPLINE) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) + SSPLINE)) / (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / (Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + MSPLINE) * 100), 7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV1_FEV6(pPatient, pParameter);
                    }

                    break;
            }
            pParameter.setParameterName("FEV1/FEV6");
        }

        /// <summary>
        /// FEF25 has no reference here. For ages 0 to 99 and genders 0 or 1, the predicted value,
        /// LLN and z-score are all set to 0. Outside that range nothing is written.
        /// </summary>
        public void fEF25(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // The switch only filters for genders 0 and 1; nothing in this method reads height,
            // the measurement or the splines.
            switch (pPatient.getGender())
            {
                case 0:

                    // A single inclusive window from 0 to 99 replaces the three windows used
                    // elsewhere. Ages 96 to 99 therefore also get zeros, and no Knudson call is
                    // made.
                    if (pPatient.getAge() >= 0 && pPatient.getAge() <= 99)
                    {
                        // All three values are overwritten with 0 even when a measurement exists,
                        // so unlike in the LMS branches, an earlier z-score on the parameter does
                        // not survive.
                        pParameter.setPredictedValue(0.0);
                        pParameter.setLlnValue(0.0);
                        pParameter.setzScoreValue(0.0);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() <= 99)
                    {
                        pParameter.setPredictedValue(0.0);
                        pParameter.setLlnValue(0.0);
                        pParameter.setzScoreValue(0.0);
                    }

                    break;
            }
            pParameter.setParameterName("FEF25");
        }

        /// <summary>
        /// FEF50 follows the same rule as FEF25: zeros for ages 0 to 99, otherwise untouched.
        /// </summary>
        public void fEF50(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:

                    if (pPatient.getAge() >= 0 && pPatient.getAge() <= 99)
                    {
                        pParameter.setPredictedValue(0.0);
                        pParameter.setLlnValue(0.0);
                        pParameter.setzScoreValue(0.0);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() <= 99)
                    {
                        pParameter.setPredictedValue(0.0);
                        pParameter.setLlnValue(0.0);
                        pParameter.setzScoreValue(0.0);
                    }
                    break;
            }//switch
            pParameter.setParameterName("FEF50");
        }

        /// <summary>
        /// FIVC uses the FVC coefficients and the same age windows.
        /// </summary>
        public void fIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Dispatch matches fVC, with the FIVC Knudson method for the age tails.
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fIVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // A literal copy of the FVC gender-0 coefficients. The same set also
                        // appears in fEV6, fEV3 (scaled), eVC, iVC and vC, so an FVC change must
                        // be repeated in each.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) + MSPLINE));
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.9481 + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) + MSPLINE), 0.9481 + LSPLINE) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fIVC(pPatient, pParameter);
                    }

                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fIVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) + MSPLINE));
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.8236 + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) + MSPLINE), 0.8236 + LSPLINE) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fIVC(pPatient, pParameter);
                    }

                    break;
            }
            pParameter.setParameterName("FIVC");
        }

        /// <summary>
        /// FIV1 uses the FEV1 coefficients and the same age windows.
        /// </summary>
        public void fIV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Dispatch matches fEV1, with the FIV1 Knudson method for the tails.
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fIV1(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Copies the FEV1 gender-0 equation, including the age-dependent L, which
                        // must stay identical across all three lines of this block.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.342 + 2.2196 * Math.Log(pPatient.getHeigth()) + 0.0574 * Math.Log(pPatient.getAge()) + MSPLINE));
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.3268 + 0.0798 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -10.342 + 2.2196 * Math.Log(pPatient.getHeigth()) + 0.0574 * Math.Log(pPatient.getAge()) + MSPLINE), 0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.3268 + 0.0798 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fIV1(pPatient, pParameter);
                    }

                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fIV1(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Copies FEV1 gender 1, where L is the constant 1.154 plus the spline.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) - 0.027 * Math.Log(pPatient.getAge()) + MSPLINE));
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (1.154 + LSPLINE) * Math.Pow(2.7183, -2.3765 + 0.0972 * Math.Log(pPatient.getAge()) + SSPLINE)) / (1.154 + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) - 0.027 * Math.Log(pPatient.getAge()) + MSPLINE), 1.154 + LSPLINE) - 1) / ((1.154 + LSPLINE) * Math.Pow(2.7183, -2.3765 + 0.0972 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fIV1(pPatient, pParameter);
                    }

                    break;
            }
            pParameter.setParameterName("FIV1");
        }

        /// <summary>
        /// FIV1/FIVC uses the FEV1/FVC ratio coefficients, with the predicted value and LLN as
        /// percentages.
        /// </summary>
        public void fIV1_FIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Dispatch and coefficients match FEV1/FVC, except for the gender-1 upper bound on the
            // middle window.
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fIV1_FIVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Percentage scaling as in FEV1/FVC: M is multiplied by 100 and the LLN
                        // follows from it.
                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + MSPLINE) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) + SSPLINE)) / (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + MSPLINE) / 100, 4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fIV1_FIVC(pPatient, pParameter);
                    }

                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fIV1_FIVC(pPatient, pParameter);
                    }
                    // This LMS condition includes age 96, and the Knudson block below also matches
                    // 96. At exactly 96 both run, and the Knudson values, written last, are the
                    // ones kept.
                    if (pPatient.getAge() >= 3 && pPatient.getAge() <= 96)
                    {
                        // At exactly 96 these lines run with the age-96 terms, and the Knudson
                        // call then replaces whatever fields it writes. Any field it does not
                        // write keeps the value set here.
                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + MSPLINE) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) + SSPLINE)) / (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / (Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + MSPLINE) * 100), 7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fIV1_FIVC(pPatient, pParameter);
                    }

                    break;
            }
            pParameter.setParameterName("FIV1/FIVC");
        }

        /// <summary>
        /// PIF always comes from Knudson, whatever the age.
        /// </summary>
        public void pIF(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Both cases call Knudson with no age check, as in pEF.
            switch (pPatient.getGender())
            {
                case 0:
                    {
                        Knudson pref = new Knudson();
                        pref.pIF(pPatient, pParameter);
                    }
                    break;
                case 1:
                    {
                        Knudson pref = new Knudson();
                        pref.pIF(pPatient, pParameter);
                    }
                    break;
            }//switch
            pParameter.setParameterName("PIF");
        }

        /// <summary>
        /// FEV1/VC uses the FEV1/FVC ratio coefficients. One Knudson instance serves both age
        /// tails.
        /// </summary>
        public void fEV1_VC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // One Knudson object is made before the switch and used by whichever tail branch runs.
            // At most one tail matches per call, so the object serves a single computation.
            Knudson knudson = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson.fEV1_VC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Same coefficients as FEV1/FVC gender 0, stored as a percentage.
                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + MSPLINE) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) + SSPLINE)) / (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + MSPLINE) / 100, 4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson.fEV1_VC(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson.fEV1_VC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Same coefficients as FEV1/FVC gender 1, with the z-score divisor M·100
                        // in parentheses.
                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + MSPLINE) * 100);
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) + SSPLINE)) / (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / (Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + MSPLINE) * 100), 7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) - 1) / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson.fEV1_VC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV1/VC");
        }

        /// <summary>
        /// FEV3/FVC in the 3 to 95 range is the fixed percentage 95 for both the predicted value
        /// and the LLN, matching the 95/100 factor used by FEV3. The z-score is not set in that
        /// range.
        /// </summary>
        public void fEV3_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // The tails go to Knudson, while the middle window writes constants instead of
            // evaluating equations.
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV3_FVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // No height, age or spline term enters here. Because the predicted value
                        // and the LLN are both 95, a measured ratio below 95 falls under the LLN
                        // and one at or above it does not.
                        pParameter.setPredictedValue(95);
                        pParameter.setLlnValue(95);
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV3_FVC(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV3_FVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Gender 1 uses the same constant 95 as gender 0.
                        pParameter.setPredictedValue(95);
                        pParameter.setLlnValue(95);
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV3_FVC(pPatient, pParameter);
                    }

                    break;
            }
            pParameter.setParameterName("FEV3/FVC");
        }

        /// <summary>
        /// EVC uses the FVC coefficients with a shared Knudson instance for the age tails.
        /// </summary>
        public void eVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // A shared Knudson object serves both tails, as in fEV1_VC.
            Knudson knudson = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson.eVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Duplicated FVC gender-0 coefficients; keep them in step with fVC.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) + MSPLINE));
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.9481 + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) + MSPLINE), 0.9481 + LSPLINE) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson.eVC(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        knudson.eVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Duplicated FVC gender-1 coefficients; keep them in step with fVC.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) + MSPLINE));
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.8236 + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) + MSPLINE), 0.8236 + LSPLINE) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        knudson.eVC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("EVC");
        }

        /// <summary>
        /// IVC uses the FVC coefficients and the same age windows.
        /// </summary>
        public void iVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Separate Knudson objects for each tail, as in fVC. Each object is used for a single
            // call, so the outcome matches the shared-object pattern.
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.iVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // FVC gender-0 coefficients again. The splines they add come from the IVC
                        // parameter code.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) + MSPLINE));
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.9481 + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) + MSPLINE), 0.9481 + LSPLINE) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.iVC(pPatient, pParameter);
                    }

                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.iVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) + MSPLINE));
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.8236 + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) + MSPLINE), 0.8236 + LSPLINE) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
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
            // Knudson is built before the switch and used by both cases, with no age check.
            Knudson knudson = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    {
                        knudson.iC(pPatient, pParameter);
                    }
                    break;
                case 1:
                    {
                        knudson.iC(pPatient, pParameter);
                    }
                    break;
            }//switch
            pParameter.setParameterName("IC");
        }

        /// <summary>
        /// VC uses the FVC coefficients and the same age windows.
        /// </summary>
        public void vC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Dispatch and coefficients match fVC.
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.vC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) + MSPLINE));
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.9481 + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) + MSPLINE), 0.9481 + LSPLINE) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.vC(pPatient, pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson knudson = new Knudson();
                        knudson.vC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // FVC gender-1 coefficients, duplicated from fVC.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) + MSPLINE));
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + SSPLINE)) / (0.8236 + LSPLINE)));
                        if (pParameter.getMeasuredValue() > 0)
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) + MSPLINE), 0.8236 + LSPLINE) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.718, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + SSPLINE)));
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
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
            // Knudson handles every age for ERV; this method adds only the gender filter and the
            // name.
            Knudson knudson = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    {
                        knudson.eRV(pPatient, pParameter);
                    }
                    break;
                case 1:
                    {
                        knudson.eRV(pPatient, pParameter);
                    }
                    break;
            }//switch
            pParameter.setParameterName("ERV");
        }

        /// <summary>
        /// MVV always comes from Knudson.
        /// </summary>
        public void mVV(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Only genders 0 and 1 reach Knudson, and for other values the parameter keeps its
            // earlier values.
            Knudson knudson = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    {
                        knudson.mVV(pPatient, pParameter);

                    } break;
                case 1:
                    {
                        knudson.mVV(pPatient, pParameter);

                    } break;
            }//switch
            pParameter.setParameterName("MVV");
        }

        /// <summary>
        /// PEF60 always comes from Knudson.
        /// </summary>
        public void pEF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Same pattern as the other Knudson-only methods: a gender filter, one call and then
            // the name.
            Knudson knudson = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    {
                        knudson.pEF60(pPatient, pParameter);

                    }
                    break;
                case 1:
                    {
                        knudson.pEF60(pPatient, pParameter);

                    }
                    break;
            }//switch
            pParameter.setParameterName("PEF60");
        }

        /// <summary>
        /// PIF60 always comes from Knudson.
        /// </summary>
        public void pIF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // The gender filter decides whether Knudson runs; age is not checked here.
            Knudson knudson = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    {
                        knudson.pIF60(pPatient, pParameter);
                    }
                    break;
                case 1:
                    {
                        knudson.pIF60(pPatient, pParameter);
                    }
                    break;
            }//switch
            pParameter.setParameterName("PIF60");
        }
        /// <summary>
        /// Estimated lung age. The method searches ages 25 to 100 for the one whose FEV1 equation
        /// best fits the measured value, given height, and stores that age as the predicted value.
        /// Only patients aged 25 to 95 are handled, and the LLN and z-score are not set.
        /// </summary>
        public void eLA(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // DifferenceTop holds the gap for the current grid age, and DifferenceMin the smallest
            // gap seen so far.
            double DifferenceTop, DifferenceMin;
            double pLA;
            // bLA is used twice: first as the polynomial spline term for the candidate age, then
            // as the isolated ln(age) target computed from it.
            double bLA;
            // newAge is a double so that the loop can step by 0.1.
            double newAge;

            // Assigned on every grid step before it is read, so this start value never reaches a
            // comparison.
            DifferenceTop = 0;
            // The start value is larger than any realistic difference, so the first finite
            // difference always becomes the minimum.
            DifferenceMin = 1000000;
            // Stays 0 if no finite difference is ever found. For example, a measured value of 0 or
            // less makes Math.Log give -infinity or NaN. Comparisons with NaN are false, so the
            // stored age is then 0.
            pLA = 0;
            // DifferenceMin and pLA are set before the switch, so each call starts a fresh search
            // whichever gender branch runs.
            switch (pPatient.getGender())
            {
                case 0:
                    // The patient's own age only gates the search; the grid ignores it, so a
                    // 30-year-old can get an estimated age anywhere from 25 to about 100.
                    if ((pPatient.getAge() >= 25) && (pPatient.getAge() < 96))
                    {
                        // The grid runs in 0.1-year steps, about 751 points. Because 0.1 is added
                        // repeatedly in double precision, the candidate ages drift slightly from
                        // exact tenths, and the last point may fall just short of or past 100.
                        for (newAge = 25; newAge <= 100; newAge += 0.1)
                        {
                            // A polynomial in age/100 that stands in for the FEV1 spline of this
                            // gender.
                            bLA = (0.3901 - 1.0579 * (newAge / 100) + 1.4743 * (newAge / 100) * (newAge / 100) - 2.1007 * (newAge / 100) * (newAge / 100) * (newAge / 100) -
                                0.1215 * (newAge / 100) * (newAge / 100) * (newAge / 100) * (newAge / 100) + 0.8873 * (newAge / 100) * (newAge / 100) * (newAge / 100) *
                                (newAge / 100) * (newAge / 100));
                            // Rearranges the gender-0 FEV1 equation, ln(FEV1) = −10.342 +
                            // 2.2196·ln(height) + 0.0574·ln(age) + spline, to isolate the age
                            // term, then divides by the age coefficient 0.0574 to give ln(age).
                            // These constants must match the FEV1 intercept and height
                            // coefficient above.
                            bLA = (Math.Log(pParameter.getMeasuredValue()) + 10.342 - 2.2196 * Math.Log(pPatient.getHeigth()) - bLA) / 0.0574;
                            // The candidate whose ln(age) is closest to the isolated term wins.
                            DifferenceTop = Math.Abs(Math.Log(newAge) - bLA);
                            // A strict less-than keeps the youngest age among equal differences.
                            if (DifferenceTop < DifferenceMin)
                            {
                                // The target bLA moves with each candidate through the polynomial,
                                // so the method keeps the candidate where ln(newAge) and its own
                                // target agree best. For a fixed target of ln(40) ≈ 3.689, the
                                // point 40.0 gives a gap near 0, while 39.9 gives about 0.0025.
                                DifferenceMin = DifferenceTop;
                                // pLA records the grid age, not the target, so the result is
                                // always a grid point or the initial 0.
                                pLA = newAge;
                            }
                        }
                        // The stored value is an age between 25 and about 100, or 0 when no gap
                        // was finite, so readers of this parameter get an age, not a volume.
                        pParameter.setPredictedValue(pLA);
                    }//if
                    break;
                case 1:
                    // Same patient age gate as gender 0.
                    if ((pPatient.getAge() >= 25) && (pPatient.getAge() < 96))
                    {
                        // Same 0.1-step grid from 25 to 100, and this branch also starts from
                        // DifferenceMin = 1000000 and pLA = 0, both set before the switch.
                        for (newAge = 25; newAge <= 100; newAge += 0.1)
                        {
                            // The gender-1 polynomial stands in for this gender's FEV1 spline.
                            bLA = (0.0552 + 1.6029 * (newAge / 100) - 6.48449 * (newAge / 100) * (newAge / 100) + 10.27228 * (newAge / 100) *
                                (newAge / 100) * (newAge / 100) - 9.86298 * (newAge / 100) * (newAge / 100) * (newAge / 100) * (newAge / 100) + 3.88024 * (newAge / 100) *
                                (newAge / 100) * (newAge / 100) * (newAge / 100) * (newAge / 100));
                            // Uses the gender-1 FEV1 intercept 9.6987 and height coefficient
                            // 2.1211, and divides by the age coefficient −0.027, whose sign flip
                            // reverses the direction in which age affects the fit. These must stay
                            // in step with fEV1.
                            bLA = (Math.Log(pParameter.getMeasuredValue()) + 9.6987 - 2.1211 * Math.Log(pPatient.getHeigth()) - bLA) / -0.027;
                            // A 1% change in the measured value shifts this target by about
                            // 0.01/0.027 ≈ 0.37 in ln(age), roughly a factor of 1.45 in age. For
                            // gender 0 the same change gives about 0.01/0.0574 ≈ 0.17, roughly a
                            // factor of 1.19.
                            DifferenceTop = Math.Abs(Math.Log(newAge) - bLA);
                            if (DifferenceTop < DifferenceMin)
                            {
                                DifferenceMin = DifferenceTop;
                                pLA = newAge;
                            } //if
                        } //for
                        pParameter.setPredictedValue(pLA);
                    }
                    break;
            }//Switch
            // The name is written even when the patient's age is outside 25 to 95, in which case
            // the predicted value is left as it was.
            pParameter.setParameterName("ELA");
        }
    }
}
