/*
 * Computes the predicted value, lower limit of normal (LLN) and z-score of spirometry parameters
 * with the LMS form (median M, skewness L, spread S), using one coefficient set per parameter and
 * gender, and hands the youngest and oldest ages and several whole parameters to Knudson.
 * getLocalValue is the entry point: it first fills the three spline fields from Calculate_Xpline
 * for the given patient and parameter, then dispatches on the parameter code to one method that
 * writes its results into the SpiroParameter. Each modelled method picks gender 0 or 1 and an age
 * band, builds M, L and S from log height, log age, constants and the spline fields, then sets the
 * results and a display name. The spline fields are shared instance state, so a model method
 * called directly, without getLocalValue just before, uses the splines of the previous call, or 0
 * before any call. eLA works the other way round, searching candidate ages for the one whose FEV1
 * model best matches the measured value.
 */
using System;
using PeakFlowSmartOneSDK;

namespace PeakFlowSmartOneSDK
{
    // GLOBAL LUNG INITIATIVE
    // GROUP = AFRICAN DESCENDENT

    public class GLI_African_Descendent : iPredicted
    {
        private Knudson knudson;
        /// <summary>
        /// Spline offset added inside the exponent that forms M, the predicted median, in every GLI
        /// formula here; it holds the value from the latest getLocalValue call and is 0 before any
        /// call.
        /// </summary>
        private double MSPLINE;
        /// <summary>
        /// Spline offset added inside the exponent that forms S, the spread term used by both the
        /// LLN and the z-score; like the other two fields it reflects only the most recent
        /// getLocalValue call.
        /// </summary>
        private double SSPLINE;
        /// <summary>
        /// Spline offset added to L, which serves as the root in the LLN and as the power and a
        /// divisor in the z-score; if L plus this offset sums to zero those divisions give NaN or
        /// infinity instead of a number.
        /// </summary>
        private double LSPLINE;
        /// <summary>
        /// One helper instance is reused for every call; getLocalValue asks it for all three spline
        /// terms each time before any model method runs.
        /// </summary>
        private Calculate_Xpline Calculate = new Calculate_Xpline();
        private ATSEthnicCorrection VALNEVIA_ATS_EtnhicCorrection = new ATSEthnicCorrection();

        /// <summary>
        /// Nothing to set up: the field initialisers create the helper objects and the three spline
        /// fields start at 0 until getLocalValue runs.
        /// </summary>
        public GLI_African_Descendent()
        {
        }

        //---------------------------------------

        public void getLocalValue(PeakFlowPatient LocalPatient, SpiroParameter LocalParameter)
        {
            //calculate the pspline values
            {
                // All three spline terms are computed before the dispatch and for every code,
                // including codes with no case and codes that delegate to Knudson, because the
                // model methods read them from the fields rather than taking them as arguments.
                MSPLINE = Calculate.calculateMspline(LocalPatient, LocalParameter);
            }
            {
                SSPLINE = Calculate.calculateSspline(LocalPatient, LocalParameter);
            }
            {
                LSPLINE = Calculate.calculateLspline(LocalPatient, LocalParameter);
            }

            // The codes are not contiguous (6 to 9, 16 and 28 to 34 have no case), and several
            // codes share one model: 11, 17, 23, 24 and 26 reuse the FVC coefficients, 12 scales
            // them to 95%, 18 reuses FEV1, and 13, 19 and 21 reuse the FEV1/FVC ratio model.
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
                    // do not call the function if there is no parameter correspondence
                    // it is done to use previously loaded values
                    // or problems with other sets that already calculate this parameter themselves
            }
        }

        /// <summary>
        /// Writes predicted, LLN and z-score for FVC. Each gender has its own coefficients; ages
        /// below 3 and from 96 to 99 go to Knudson, while ages outside 0 to 99 and gender values
        /// other than 0 or 1 set no values at all and only receive the name at the end.
        /// </summary>
        public void fVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    // The three age tests are disjoint and together cover 0 to 99, so at most one
                    // block runs per call; a negative age or one above 99 passes none of them.
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        // Knudson writes its results into the same pParameter, so the GLI block
                        // below is skipped for this age and no value is overwritten afterwards.
                        var fallback = new Knudson();
                        fallback.fVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {

                        // M = exp(−11.2281 + 2.4135·ln(height) + 0.0865·ln(age) − 0.1684 +
                        // MSPLINE), with 2.7183 as the base, close to e. Height and age must be
                        // positive, otherwise Math.Log returns NaN or −Infinity and that carries
                        // into the result.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) +
                                                                                  0.0865 * Math.Log(pPatient.getAge()) -
                                                                                  0.1684 + MSPLINE));

                        // LLN = exp(ln M + ln(1 − 1.645·L·S)/L), which equals M·(1 −
                        // 1.645·L·S)^(1/L), with L = 0.9481 + LSPLINE and S built from −2.2963 +
                        // 0.0718·ln(age) + 0.0794 + SSPLINE; 1.645 is the one-sided 5th-percentile
                        // z value. Example: M = 4.0, L = 1, S = 0.1 gives 4.0 × 0.8355 = 3.342. It
                        // reads M back from pParameter, so it must follow setPredictedValue.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                          Math.Log(1 - 1.645 * (0.9481 + LSPLINE) *
                                                       Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0794 + SSPLINE))
                                                            / (0.9481 + LSPLINE)));

                        // The z-score is written only for a positive measured value; otherwise the
                        // parameter keeps whatever z-score it already held, and no power of a zero
                        // or negative ratio is taken.
                        if (pParameter.getMeasuredValue() > 0)
                        {
                            // z = ((measured / M)^L − 1) / (L·S), with M recomputed from the same
                            // expression rather than read back. Example: measured 3.6, M 4.0, L 1,
                            // S 0.1 gives (0.9 − 1) / 0.1 = −1.0; a measured value equal to M
                            // always scores 0.
                            pParameter.setzScoreValue((Math.Pow((pParameter.getMeasuredValue()) /
                                                                 (Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) +
                                                                                      0.0865 * Math.Log(pPatient.getAge()) -
                                                                                      0.1684 + MSPLINE)),
                                                                  (0.9481 + LSPLINE)) - 1)
                                                                 / ((0.9481 + LSPLINE) *
                                                       Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0794 + SSPLINE)));
                        }
                    }
                    // The upper bound 99 is inclusive, matching the lower test of the first band,
                    // so ages 96 to 99 reach Knudson and nothing above 99 does.
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fVC(pPatient, pParameter);
                    }
                    break;
                //------------------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Gender-1 FVC model: ln(age) coefficient 0.0234 and constant −0.1555. The
                        // same M, L and S recur unchanged in fEV6, fIVC, eVC, iVC and vC, and
                        // scaled to 95% in fEV3.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) +
                                                            0.0234 * Math.Log(pPatient.getAge()) -
                                                            0.1555 + MSPLINE));

                        // L is the constant 0.8236 + LSPLINE and S uses −2.3549 + 0.1017·ln(age) +
                        // 0.081 + SSPLINE; if 1.645·L·S reaches 1 or more, the log argument is
                        // zero or negative and the LLN becomes 0 or NaN.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                                             Math.Log(1 - 1.645 * (0.8236 + LSPLINE) *
                                                                          Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.081 + SSPLINE)) /
                                                             (0.8236 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                        Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) +
                                                         0.0234 * Math.Log(pPatient.getAge()) -
                                                         0.1555 + MSPLINE), (0.8236 + LSPLINE)) - 1)
                                       / ((0.8236 + LSPLINE) *
                                                  Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.081 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fVC(pPatient, pParameter);
                    }
                    break;
            }

            // Runs after the switch for every gender and age, including those that set no values,
            // and it is the last name written, after any Knudson call.
            pParameter.setParameterName("FVC");
        }

        /// <summary>
        /// FEV1 follows the FVC band layout: Knudson below 3 and from 96 to 99, GLI from 3 up to
        /// but not including 96. fIV1 repeats these coefficients, and eLA inverts the same M
        /// equation to estimate an age.
        /// </summary>
        public void fEV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Gender-0 FEV1 median: constant −10.342, height slope 2.2196, age slope
                        // 0.0574 and −0.1589, plus the spline offset.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.342 + 2.2196 * Math.Log(pPatient.getHeigth()) +
                                                            0.0574 * Math.Log(pPatient.getAge()) -
                                                            0.1589 + MSPLINE));

                        // Unlike FVC, L depends on age here: L = 0.8866 + 0.085·ln(age) + LSPLINE,
                        // so at age 20 it is 0.8866 + 0.085 × 2.996 ≈ 1.141 before the spline.
                        // That same L expression appears three times in this block and in the
                        // z-score, and all copies must match.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                                             Math.Log(1 - 1.645 * (0.8866 + 0.085 * Math.Log(pPatient.getAge())
                                                                                + LSPLINE) *
                                                                          Math.Pow(2.718, -2.3268 + 0.0798 * Math.Log(pPatient.getAge()) + 0.1096 + SSPLINE)) /
                                                             (0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            // The age-dependent L appears both as the power and in the
                            // denominator; an edit to L has to be made in every copy or the
                            // z-score and LLN stop agreeing.
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                                 (Math.Pow(2.7183, -10.342 + 2.2196 * Math.Log(pPatient.getHeigth()) +
                                                                                      0.0574 * Math.Log(pPatient.getAge()) -
                                                                                      0.1589 + MSPLINE)),
                                                                  (0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1)
                                                                 / ((0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                                       Math.Pow(2.7183, -2.3268 + 0.0798 * Math.Log(pPatient.getAge()) + 0.1096 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1(pPatient, pParameter);
                    }
                    break;
                //-------------------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Gender-1 FEV1 has a negative ln(age) coefficient (−0.027), so apart from
                        // the spline term M falls slowly as age rises; L is the constant 1.154 +
                        // LSPLINE.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) -
                                                                          0.027 * Math.Log(pPatient.getAge()) -
                                                                          0.1484 + MSPLINE));

                        // Same LMS lower limit, with S built from −2.3765 + 0.0972·ln(age) +
                        // 0.1016 + SSPLINE.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                                            Math.Log(1 - 1.645 * (1.154 + LSPLINE) * Math.Pow(2.7183, -2.3765 + 0.0972 * Math.Log(pPatient.getAge())
                                                                                                             + 0.1016 + SSPLINE)) / (1.154 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                                Math.Pow(2.7183, -9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) -
                                                                                 0.027 * Math.Log(pPatient.getAge()) -
                                                                                 0.1484 + MSPLINE), (1.154 + LSPLINE)) - 1)
                                                                 / ((1.154 + LSPLINE) *
                                                      Math.Pow(2.7183, -2.3765 + 0.0972 * Math.Log(pPatient.getAge()) + 0.1016 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1(pPatient, pParameter);
                    }
                    break;
            }

            // Set last, after both gender branches and any fallback, so the stored name is always
            // FEV1 when this method runs.
            pParameter.setParameterName("FEV1");
        }

        /// <summary>
        /// PEF has no GLI model here: both genders are passed whole to Knudson at every age, so the
        /// spline fields computed by getLocalValue go unused; a gender other than 0 or 1 gets no
        /// values, only the name.
        /// </summary>
        public void pEF(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // One instance serves both cases and is created even when the gender matches neither
            // case.
            Knudson fallback = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    fallback.pEF(pPatient, pParameter);
                    break;

                case 1:
                    fallback.pEF(pPatient, pParameter);
                    break;
            }

            pParameter.setParameterName("PEF");
        }

        /// <summary>
        /// FEF75 ends the GLI band at 91 instead of 96, so ages 91 to 99 go to Knudson; both the
        /// ln(age) term of M and the L term slope downward with age.
        /// </summary>
        public void fEF75(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEF75(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {

                        // Gender-0 median falls with age through −0.3656·ln(age), with constant
                        // −9.1978, height slope 2.1023 and −0.2879.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -9.1978 + 2.1023 * Math.Log(pPatient.getHeigth()) -
                                                            0.3656 * Math.Log(pPatient.getAge()) -
                                                            0.2879 + MSPLINE));

                        // L = 0.6289 − 0.1342·ln(age) + LSPLINE shrinks with age: at age 80,
                        // ln(80) ≈ 4.382 gives 0.6289 − 0.588 ≈ 0.041 before the spline. As L
                        // nears zero the 1/L root and the z-score division grow very large, and at
                        // exactly zero they give NaN or infinity.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                          Math.Log(1 - 1.645 * (0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                          Math.Pow(2.7183, -1.5769 + 0.1959 * Math.Log(pPatient.getAge()) + 0.1205 + SSPLINE)) /
                                         (0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            // Same z form; the measured value must be in the same units as M for
                            // the ratio to make sense.
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                                (Math.Pow(2.7183, -9.1978 + 2.1023 * Math.Log(pPatient.getHeigth()) -
                                                                                  0.3656 * Math.Log(pPatient.getAge()) -
                                                                                  0.2879 + MSPLINE)),
                                                                  (0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1)
                                                                 / ((0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                             Math.Pow(2.7183, -1.5769 + 0.1959 * Math.Log(pPatient.getAge()) + 0.1205 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEF75(pPatient, pParameter);
                    }
                    break;
                //---------------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEF75(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {

                        // Gender-1 median: constant −8.2711, height slope 2.0092, age slope
                        // −0.5252 and −0.30044; the extra parentheses do not change the
                        // arithmetic.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -8.2711 + 2.0092 * Math.Log(pPatient.getHeigth()) -
                                                                ((0.5252) * Math.Log(pPatient.getAge())) -
                                                                ((0.30044)) + MSPLINE));

                        // S here is exp(4.1543 − 1.8154·ln(age) + 0.13301 + SSPLINE), which drops
                        // steeply with age: before the spline the exponent is about 0.107 at age
                        // 10 (4.1543 − 4.180 + 0.133) and about −2.410 at age 40. L is 0.7088 −
                        // 0.1462·ln(age) + LSPLINE.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                                            Math.Log(1 - 1.645 * (0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                                                         Math.Pow(2.7183, 4.1543 - 1.8154 * Math.Log(pPatient.getAge()) + 0.13301 + SSPLINE)) /
                                                            (0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            // Uses the same age-dependent L and steep S as the LLN above; both
                            // must stay in step with that expression.
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                        (Math.Pow(2.7183, -8.2711 + 2.0092 * Math.Log(pPatient.getHeigth()) -
                                                                ((0.5252) * Math.Log(pPatient.getAge())) -
                                                                ((0.30044)) + MSPLINE)),
                                        (0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1)
                                        / ((0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                      Math.Pow(2.7183, 4.1543 - 1.8154 * Math.Log(pPatient.getAge()) + 0.13301 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEF75(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEF75");
        }

        /// <summary>
        /// FEF25-75 keeps the same 91-year limit as FEF75: GLI from 3 up to 91, Knudson below 3 and
        /// from 91 to 99.
        /// </summary>
        public void fEF2575(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEF2575(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {
                        // Gender-0 median: constant −6.9189, height slope 1.6895, age slope
                        // −0.1425 and −0.138385.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -6.9189 + 1.6895 * Math.Log(pPatient.getHeigth()) -
                                                            0.1425 * Math.Log(pPatient.getAge()) - 0.138385 + MSPLINE));

                        // L is the constant 0.4986 + LSPLINE; S uses −2.1034 + 0.2463·ln(age) +
                        // 0.1625 + SSPLINE, so the spread widens with age.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                          Math.Log(1 - 1.645 * (0.4986 + LSPLINE) *
                                                       Math.Pow(2.7183, -2.1034 + 0.2463 * Math.Log(pPatient.getAge()) + 0.1625 + SSPLINE)) /
                                                            (0.4986 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                                (Math.Pow(2.7183, -6.9189 + 1.6895 * Math.Log(pPatient.getHeigth()) -
                                                                0.1425 * Math.Log(pPatient.getAge()) - 0.138385 + MSPLINE)),
                                                                  (0.4986 + LSPLINE)) - 1)
                                     / ((0.4986 + LSPLINE) * Math.Pow(2.7183, -2.1034 + 0.2463 * Math.Log(pPatient.getAge()) + 0.1625 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEF2575(pPatient, pParameter);
                    }
                    break;
                //------------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEF2575(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 91)
                    {
                        // Gender-1 median: constant −5.1682, height slope 1.4066, age slope
                        // −0.2618 and −0.12441.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -5.1682 + 1.4066 * Math.Log(pPatient.getHeigth()) -
                                                                ((0.2618) * Math.Log(pPatient.getAge())) -
                                                                ((0.12441)) + MSPLINE));

                        // L = 1.2172 − 0.1781·ln(age) + LSPLINE; at age 50 that is 1.2172 − 0.697
                        // ≈ 0.520 before the spline. S uses −2.2968 + 0.2847·ln(age) + 0.18694 +
                        // SSPLINE.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                                            Math.Log(1 - 1.645 * (1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                                                         Math.Pow(2.7183, -2.2968 + 0.2847 * Math.Log(pPatient.getAge()) + 0.18694 + SSPLINE)) /
                                                            (1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            // Same LMS z-score with the age-dependent L in both places.
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                                (Math.Pow(2.7183, -5.1682 + 1.4066 * Math.Log(pPatient.getHeigth()) -
                                                                                  ((0.2618) * Math.Log(pPatient.getAge())) -
                                                                                  ((0.12441)) + MSPLINE)),
                                                                 (1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1)
                                                                 / ((1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                                      Math.Pow(2.7183, -2.2968 + 0.2847 * Math.Log(pPatient.getAge()) + 0.18694 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 91 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEF2575(pPatient, pParameter);
                    }
                    break;
            }


            pParameter.setParameterName("FEF2575");
        }

        /// <summary>
        /// Ratio given in percent: M is computed as a fraction and multiplied by 100, the LLN is
        /// built from that percent value so it is in percent too, and the z-score compares the
        /// measured value against the percent M, so the measured value must also be in percent.
        /// </summary>
        public void fEV1_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1_FVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {

                        // Height has a negative slope, so taller patients get a lower predicted
                        // ratio. Example: if the whole exponent comes to −0.2, e^−0.2 ≈ 0.819 and
                        // 81.9 is stored.
                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) -
                                                            0.0366 * Math.Log(pPatient.getAge()) + 0.0079 + MSPLINE) * 100);

                        // L = 4.7101 − 0.6774·ln(age) + LSPLINE is large for a ratio: at age 10 it
                        // is about 4.7101 − 1.560 = 3.150 before the spline. Scaling M by 100 does
                        // not change L or S, so the LLN is also 100 times its fraction form.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                          Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                          Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.0381 + SSPLINE)) /
                                         (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            // The measured value is divided by the fraction and then by 100, which
                            // equals dividing by the percent M; the gender-1 branch writes the
                            // same quantity as a division by fraction × 100. Example: measured 70
                            // against predicted 82 gives a ratio of 0.854.
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                                (Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) -
                                                                                  0.0366 * Math.Log(pPatient.getAge()) + 0.0079 + MSPLINE)) / 100,
                                                                  (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1)
                                                                 / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                       Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.0381 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1_FVC(pPatient, pParameter);
                    }
                    break;
                //----------------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1_FVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Gender-1 ratio model: constant 0.5506, height slope −0.1078, age slope
                        // −0.0544 and 0.005486, then scaled to percent.
                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) -
                                                            0.0544 * Math.Log(pPatient.getAge()) + 0.005486 + MSPLINE) * 100);


                        // L = 7.032 − 1.197·ln(age) + LSPLINE changes a lot over the GLI band:
                        // about 7.032 − 1.315 ≈ 5.717 at age 3 and 7.032 − 5.451 ≈ 1.581 at age
                        // 95, before the spline.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                                       Math.Log(1 - 1.645 * (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                                       Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.03072 + SSPLINE)) /
                                                       (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                        (Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) -
                                                         0.0544 * Math.Log(pPatient.getAge()) + 0.005486 + MSPLINE) * 100),
                                         (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1)
                                       / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) *
                         Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.03072 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1_FVC(pPatient, pParameter);
                    }
                    break;
            }

            // The stored name uses a slash, unlike the underscore in the method name.
            pParameter.setParameterName("FEV1/FVC");
        }

        /// <summary>
        /// FEV6 has no coefficients of its own: both genders reuse the FVC model and FVC age bands,
        /// so for the same patient and spline values it gets exactly the results fVC would.
        /// </summary>
        public void fEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV6(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Identical to the gender-0 FVC median.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) +
                                             0.0865 * Math.Log(pPatient.getAge()) - 0.1684 + MSPLINE));

                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                     Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0794 + SSPLINE)) / (0.9481 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                    (Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) +
                                                                      0.0865 * Math.Log(pPatient.getAge()) -
                                                                      0.1684 + MSPLINE)), (0.9481 + LSPLINE)) - 1)
                                   / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0794 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV6(pPatient, pParameter);
                    }
                    break;
                //------------------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV6(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Identical to the gender-1 FVC median, with the same L and S below.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) +
                                                            0.0234 * Math.Log(pPatient.getAge()) -
                                                            0.1555 + MSPLINE));

                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                                            Math.Log(1 - 1.645 * (0.8236 + LSPLINE) *
                                                                     Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.081 + SSPLINE)) /
                                                            (0.8236 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                                (Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) +
                                                                                  0.0234 * Math.Log(pPatient.getAge()) -
                                                                                  0.1555 + MSPLINE)), (0.8236 + LSPLINE)) - 1)
                                                                 / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.081 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV6(pPatient, pParameter);
                    }
                    break;
            }

            // Code 11 ends with the name string written here; callers that look parameters up by
            // name see this exact text.
            pParameter.setParameterName("FEF6");
        }

        /// <summary>
        /// FEV3 reuses the FVC coefficients and age bands for both genders and takes 95% of the FVC
        /// median as its own.
        /// </summary>
        public void fEV3(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV3(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {

                        // The factor is applied after Math.Pow, so it scales M itself rather than
                        // the exponent: an FVC median of 4.0 becomes 3.8.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) +
                                             0.0865 * Math.Log(pPatient.getAge()) -
                                             0.1684 + MSPLINE) * 95 / 100);

                        // The 95% factor reaches the LLN through the log of the already-scaled
                        // predicted value, so both the predicted value and the LLN shrink by the same
                        // ratio.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                     Math.Log(1 - 1.645 * (0.9481 + LSPLINE) *
                                     Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0794 + SSPLINE)) /
                                     (0.9481 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            // The z-score rebuilds the same 95% median, so a measured value equal
                            // to 95% of the FVC median scores 0; L and S are the unscaled FVC
                            // ones.
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                                (Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) +
                                                                                  0.0865 * Math.Log(pPatient.getAge()) -
                                                                                  0.1684 + MSPLINE) * 95 / 100),
                                                                  (0.9481 + LSPLINE)) - 1)
                                                                 / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0794 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV3(pPatient, pParameter);
                    }
                    break;
                //--------------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV3(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Gender-1 FVC median scaled by 95/100, in the same order as the gender-0
                        // branch.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) +
                                                            0.0234 * Math.Log(pPatient.getAge()) -
                                                            0.1555 + MSPLINE) * 95 / 100);

                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                                       Math.Log(1 - 1.645 * (0.8236 + LSPLINE) *
                                                       Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.081 + SSPLINE)) /
                                                       (0.8236 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                    (Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) +
                                                                      0.0234 * Math.Log(pPatient.getAge()) -
                                                                      0.1555 + MSPLINE) * 95 / 100),
                                                    (0.8236 + LSPLINE)) - 1)
                                                    / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.081 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV3(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEV3");
        }

        /// <summary>
        /// FEV1/FEV6 reuses the FEV1/FVC ratio model and its percent scaling for both genders, so
        /// its predicted value, LLN and z-score match those of fEV1_FVC for the same inputs.
        /// </summary>
        public void fEV1_FEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1_FEV6(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {

                        // Same fraction-to-percent step as fEV1_FVC: an exponent of −0.2 yields
                        // 81.9.
                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) -
                                                            0.0366 * Math.Log(pPatient.getAge())
                                                            + 0.0079 + MSPLINE) * 100);

                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                          Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                    Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.0381 + SSPLINE)) /
                         (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            // Measured ratio compared with the percent median; a measured value of
                            // 0 or below is skipped by the test above.
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                    (Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) -
                                                    0.0366 * Math.Log(pPatient.getAge()) + 0.0079 + MSPLINE)) / 100,
                                                    (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1)
                                                    / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                                    Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.0381 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1_FEV6(pPatient, pParameter);
                    }
                    break;
                //------------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1_FEV6(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Gender-1 ratio median in percent, identical to the gender-1 FEV1/FVC
                        // model.
                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) -
                                                            0.0544 * Math.Log(pPatient.getAge()) + 0.005486 + MSPLINE) * 100);

                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                          Math.Log(1 - 1.645 * (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                                       Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.03072 + SSPLINE)) /
                                         (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                        (Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) -
                                                0.0544 * Math.Log(pPatient.getAge()) + 0.005486 + MSPLINE) * 100),
                                        (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1)
                                        / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                        Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.03072 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1_FEV6(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEV1/FEV6");
        }

        /// <summary>
        /// For both genders and any age from 0 to 99, predicted, LLN and z-score are set to 0, with
        /// no Knudson call and no use of the spline fields; ages outside that range leave the
        /// values as they were.
        /// </summary>
        public void fEF25(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() <= 99)
                    {
                        // The z-score is cleared here too, unlike the modelled methods, which
                        // leave it untouched when the measured value is not positive.
                        pParameter.setPredictedValue(0);
                        pParameter.setLlnValue(0);
                        pParameter.setzScoreValue(0);
                    }
                    break;
                //------------------------------
                case 1:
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
        /// Handled the same way as FEF25: zeros for ages 0 to 99 in both gender branches, and the
        /// name set for any input.
        /// </summary>
        public void fEF50(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() <= 99)
                    {
                        pParameter.setPredictedValue(0);
                        pParameter.setLlnValue(0);
                        pParameter.setzScoreValue(0);
                    }
                    break;
                //------------------------
                case 1:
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
        /// Inspiratory vital capacity uses the FVC coefficients and age bands for both genders;
        /// only the stored name differs.
        /// </summary>
        public void fIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fIVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Same median as gender-0 FVC; the LLN and z-score below use L = 0.9481 +
                        // LSPLINE.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) +
                                             0.0865 * Math.Log(pPatient.getAge()) - 0.1684 + MSPLINE));

                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                     Math.Log(1 - 1.645 * (0.9481 + LSPLINE) *
                                     Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0794 + SSPLINE)) /
                                     (0.9481 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                    (Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) +
                                                                      0.0865 * Math.Log(pPatient.getAge()) -
                                                                      0.1684 + MSPLINE)),
                                                    (0.9481 + LSPLINE)) - 1)
                                                    / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0794 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fIVC(pPatient, pParameter);
                    }
                    break;
                //---------------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fIVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Same median as gender-1 FVC.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) +
                                                0.0234 * Math.Log(pPatient.getAge()) - 0.1555 + MSPLINE));

                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                     Math.Log(1 - 1.645 * (0.8236 + LSPLINE) *
                                     Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.081 + SSPLINE)) /
                                     (0.8236 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                    (Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) +
                                                                      0.0234 * Math.Log(pPatient.getAge()) -
                                                                      0.1555 + MSPLINE)), (0.8236 + LSPLINE)) - 1)
                                                    / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.081 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fIVC(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FIVC");
        }

        /// <summary>
        /// FIV1 uses the FEV1 coefficients, including the age-dependent L of gender 0 and the
        /// constant L of gender 1, with the same Knudson bands below 3 and from 96 to 99.
        /// </summary>
        public void fIV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fIV1(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.342 + 2.2196 * Math.Log(pPatient.getHeigth()) +
                                                        0.0574 * Math.Log(pPatient.getAge()) - 0.1589 + MSPLINE));

                        // As in fEV1, L = 0.8866 + 0.085·ln(age) + LSPLINE; its three copies in
                        // the LLN and z-score must be identical.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                     Math.Log(1 - 1.645 * (0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                     Math.Pow(2.7183, -2.3268 + 0.0798 * Math.Log(pPatient.getAge()) + 0.1096 + SSPLINE)) /
                                     (0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                     (Math.Pow(2.7183, -10.342 + 2.2196 * Math.Log(pPatient.getHeigth()) +
                                                     0.0574 * Math.Log(pPatient.getAge()) - 0.1589 + MSPLINE)),
                                                     (0.8866 + 0.085 * Math.Log(pPatient.getAge())
                                                            + LSPLINE)) - 1) / ((0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                              Math.Pow(2.7183, -2.3268 + 0.0798 * Math.Log(pPatient.getAge()) + 0.1096 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fIV1(pPatient, pParameter);
                    }
                    break;
                //---------------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fIV1(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Gender-1 FEV1 median with the negative age slope −0.027.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) -
                                                            0.027 * Math.Log(pPatient.getAge()) - 0.1484 + MSPLINE));

                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                                          Math.Log(1 - 1.645 * (1.154 + LSPLINE) *
                                                          Math.Pow(2.7183, -2.3765 + 0.0972 * Math.Log(pPatient.getAge()) + 0.1016 + SSPLINE)) / (1.154 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                          (Math.Pow(2.7183, -9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) -
                                                          0.027 * Math.Log(pPatient.getAge()) - 0.1484 + MSPLINE)), (1.154 + LSPLINE)) - 1)
                                                         / ((1.154 + LSPLINE) * Math.Pow(2.7183, -2.3765 + 0.0972 * Math.Log(pPatient.getAge()) + 0.1016 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fIV1(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FIV1");
        }

        /// <summary>
        /// FIV1/FIVC reuses the FEV1/FVC ratio model, so results come out in percent and the
        /// measured ratio has to be given in percent too.
        /// </summary>
        public void fIV1_FIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fIV1_FIVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {

                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) -
                                                            0.0366 * Math.Log(pPatient.getAge()) + 0.0079 + MSPLINE) * 100);

                        // LLN in percent, built from the percent median read back from pParameter,
                        // so it must come after setPredictedValue.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                     Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                     Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.0381 + SSPLINE)) /
                                     (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                    (Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) -
                                                                      0.0366 * Math.Log(pPatient.getAge()) + 0.0079 + MSPLINE)) / 100,
                                                    (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1)
                                                    / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                          Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.0381 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fIV1_FIVC(pPatient, pParameter);
                    }
                    break;
                //------------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fIV1_FIVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Gender-1 ratio median, scaled to percent.
                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) -
                                                            0.0544 * Math.Log(pPatient.getAge()) + 0.005486 + MSPLINE) * 100);

                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                     Math.Log(1 - 1.645 * (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                     Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.03072 + SSPLINE)) /
                                     (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                        (Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) -
                                                0.0544 * Math.Log(pPatient.getAge()) + 0.005486 + MSPLINE) * 100),
                                        (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1)
                                        / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                        Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.03072 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fIV1_FIVC(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FIV1/FIVC");
        }

        /// <summary>
        /// PIF is passed whole to Knudson for both genders at every age; no GLI coefficients or
        /// spline fields are used.
        /// </summary>
        public void pIF(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            Knudson fallback = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    fallback.pIF(pPatient, pParameter);
                    break;

                case 1:
                    fallback.pIF(pPatient, pParameter);
                    break;
            }

            pParameter.setParameterName("PIF");
        }

        /// <summary>
        /// FEV1/VC reuses the FEV1/FVC ratio model for both genders, with the same percent scaling
        /// and age bands.
        /// </summary>
        public void fEV1_VC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1_VC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {

                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) -
                                                            0.0366 * Math.Log(pPatient.getAge()) + 0.0079 + MSPLINE) * 100);

                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                         Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                         Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.0381 + SSPLINE)) /
                                         (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            // Division by the fraction and then by 100 equals division by the
                            // percent median, matching the gender-1 form below.
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                              (Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) -
                                                                                0.0366 * Math.Log(pPatient.getAge()) + 0.0079 + MSPLINE)) / 100,
                                                          (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1)
                                                          / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) *
                            Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.0381 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1_VC(pPatient, pParameter);
                    }
                    break;
                //---------------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1_VC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Gender-1 ratio median in percent; the LLN below uses L = 7.032 −
                        // 1.197·ln(age) + LSPLINE.
                        pParameter.setPredictedValue(Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) -
                                                            0.0544 * Math.Log(pPatient.getAge()) + 0.005486 + MSPLINE) * 100);

                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                          Math.Log(1 - 1.645 * (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                          Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.03072 + SSPLINE)) /
                                         (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                         (Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) -
                                         0.0544 * Math.Log(pPatient.getAge()) + 0.005486 + MSPLINE) * 100),
                                         (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1)
                                         / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) *
                                         Math.Pow(2.7183, -3.2395 + 0.185 * Math.Log(pPatient.getAge()) - 0.03072 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV1_VC(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEV1/VC");
        }

        /// <summary>
        /// FEV3/FVC has no model: within ages 3 to below 96 both predicted and LLN are fixed at 95,
        /// on the same percent scale as the other ratios, and Knudson covers below 3 and from 96 to
        /// 99.
        /// </summary>
        public void fEV3_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV3_FVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {

                        // No z-score is written in this band, so any z-score already on the
                        // parameter stays, and the spline fields are not used.
                        pParameter.setPredictedValue(95);
                        pParameter.setLlnValue(95);
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV3_FVC(pPatient, pParameter);
                    }
                    break;
                //--------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV3_FVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(95);
                        pParameter.setLlnValue(95);
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.fEV3_FVC(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("FEV3/FVC");
        }

        /// <summary>
        /// EVC uses the FVC coefficients and age bands for both genders.
        /// </summary>
        public void eVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.eVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Same as the gender-0 FVC median.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) +
                                             0.0865 * Math.Log(pPatient.getAge()) - 0.1684 + MSPLINE));

                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                     Math.Log(1 - 1.645 * (0.9481 + LSPLINE) *
                                     Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0794 + SSPLINE)) /
                                     (0.9481 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                    (Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) +
                                                                      0.0865 * Math.Log(pPatient.getAge()) -
                                                                      0.1684 + MSPLINE)),
                                                    (0.9481 + LSPLINE)) - 1)
                                                    / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0794 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.eVC(pPatient, pParameter);
                    }
                    break;
                //-------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.eVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Same as the gender-1 FVC median; L and S below match fVC as well.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) +
                                                0.0234 * Math.Log(pPatient.getAge()) - 0.1555 + MSPLINE));

                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                     Math.Log(1 - 1.645 * (0.8236 + LSPLINE) *
                                     Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.081 + SSPLINE)) /
                                     (0.8236 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                        (Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) +
                                                                          0.0234 * Math.Log(pPatient.getAge()) -
                                                                          0.1555 + MSPLINE)), (0.8236 + LSPLINE)) - 1)
                                                    / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.081 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.eVC(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("EVC");
        }

        /// <summary>
        /// IVC uses the FVC coefficients and age bands for both genders, so it gets the same
        /// results as fVC and differs only in name.
        /// </summary>
        public void iVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.iVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) +
                                             0.0865 * Math.Log(pPatient.getAge()) - 0.1684 + MSPLINE));

                        // Same LMS lower limit as gender-0 FVC.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                     Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0794 + SSPLINE))
                                                      / (0.9481 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                    (Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) +
                                                                      0.0865 * Math.Log(pPatient.getAge()) -
                                                                      0.1684 + MSPLINE)),
                                                    (0.9481 + LSPLINE)) - 1)
                                                    / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0794 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.iVC(pPatient, pParameter);
                    }
                    break;
                //-----------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.iVC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) +
                                                0.0234 * Math.Log(pPatient.getAge()) - 0.1555 + MSPLINE));

                        // Same LMS lower limit as gender-1 FVC.
                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                     Math.Log(1 - 1.645 * (0.8236 + LSPLINE) *
                                     Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.081 + SSPLINE)) / (0.8236 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                    (Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) +
                                                                      0.0234 * Math.Log(pPatient.getAge()) -
                                                                      0.1555 + MSPLINE)),
                                                    (0.8236 + LSPLINE)) - 1)
                                                    / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.081 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.iVC(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("IVC");
        }

        /// <summary>
        /// IC is passed whole to Knudson for both genders at every age; other gender values set
        /// only the name.
        /// </summary>
        public void iC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            Knudson fallback = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    fallback.iC(pPatient, pParameter);
                    break;

                case 1:
                    fallback.iC(pPatient, pParameter);
                    break;
            }

            pParameter.setParameterName("IC");
        }

        /// <summary>
        /// VC uses the FVC coefficients and age bands for both genders.
        /// </summary>
        public void vC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.vC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) +
                                             0.0865 * Math.Log(pPatient.getAge()) - 0.1684 + MSPLINE));

                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                     Math.Log(1 - 1.645 * (0.9481 + LSPLINE) *
                                     Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0794 + SSPLINE)) /
                                     (0.9481 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                    (Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) +
                                                                      0.0865 * Math.Log(pPatient.getAge()) -
                                                                      0.1684 + MSPLINE)),
                                                    (0.9481 + LSPLINE)) - 1)
                                                    / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0794 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.vC(pPatient, pParameter);
                    }
                    break;
                //------------------------
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                        Knudson fallback = new Knudson();
                        fallback.vC(pPatient, pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                        // Same as the gender-1 FVC median.
                        pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) +
                                                0.0234 * Math.Log(pPatient.getAge()) - 0.1555 + MSPLINE));

                        pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) +
                                     Math.Log(1 - 1.645 * (0.8236 + LSPLINE) *
                                     Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.081 + SSPLINE)) /
                                     (0.8236 + LSPLINE)));

                        if (pParameter.getMeasuredValue() > 0)
                        {
                            pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /
                                                    (Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) +
                                                                      0.0234 * Math.Log(pPatient.getAge()) -
                                                                      0.1555 + MSPLINE)),
                                                    (0.8236 + LSPLINE)) - 1)
                                                    / ((0.8236 + LSPLINE) * Math.Pow(2.718, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.081 + SSPLINE)));
                        }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                        Knudson fallback = new Knudson();
                        fallback.vC(pPatient, pParameter);
                    }
                    break;
            }

            pParameter.setParameterName("VC");
        }

        /// <summary>
        /// ERV is passed whole to Knudson for both genders; no GLI term is computed here.
        /// </summary>
        public void eRV(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            Knudson fallback = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    fallback.eRV(pPatient, pParameter);
                    break;

                case 1:
                    fallback.eRV(pPatient, pParameter);
                    break;
            }

            pParameter.setParameterName("ERV");
        }

        /// <summary>
        /// MVV is passed whole to Knudson for both genders; the parameter name is set afterwards
        /// regardless of gender.
        /// </summary>
        public void mVV(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            Knudson fallback = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    fallback.mVV(pPatient, pParameter);
                    break;

                case 1:
                    fallback.mVV(pPatient, pParameter);
                    break;
            }

            pParameter.setParameterName("MVV");
        }

        /// <summary>
        /// PEF60 is passed whole to Knudson for both genders.
        /// </summary>
        public void pEF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            Knudson fallback = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    fallback.pEF60(pPatient, pParameter);
                    break;

                case 1:
                    fallback.pEF60(pPatient, pParameter);
                    break;
            }

            pParameter.setParameterName("PEF60");
        }

        /// <summary>
        /// PIF60 is passed whole to Knudson for both genders.
        /// </summary>
        public void pIF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            Knudson fallback = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                    fallback.pIF60(pPatient, pParameter);
                    break;

                case 1:
                    fallback.pIF60(pPatient, pParameter);
                    break;
            }

            pParameter.setParameterName("PIF60");
        }

        /// <summary>
        /// Estimates an age from the measured FEV1 by inverting the gender's GLI FEV1 median: for
        /// each candidate age it solves the model for ln(age) and keeps the candidate whose own ln
        /// is closest. Only patients aged 25 to below 96 are searched; others get only the name,
        /// and this method never writes an LLN or a z-score.
        /// </summary>
        public void eLA(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {

            // myDELTA starts at 1,000,000 so any finite first difference replaces it; bestAge
            // stays 0 when no candidate beats that, for example when the measured value is 0 and
            // Math.Log returns −Infinity, or negative and it returns NaN.
            double myDIFF = 0;
            double myDELTA = 1000000;
            double bestAge = 0;
            double lpi, temp_value;

            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() < 96)
                    {
                        // Candidates run from 25 to about 100 in steps of 0.1, roughly 750
                        // evaluations, whatever the patient's own age; the step is summed in
                        // floating point, so candidates are close to but not exactly tenths.
                        lpi = 25;

                        while (lpi <= 100)
                        {
                            // Rearranges ln(FEV1) = −10.342 + 2.2196·ln(height) + 0.0574·ln(age) −
                            // 0.1589 + spline for ln(age). The fifth-degree polynomial in lpi/100
                            // takes the place of the spline term, so it follows the candidate age;
                            // the MSPLINE field is not used here.
                            temp_value = (Math.Log(pParameter.getMeasuredValue()) + 10.342 + 0.1589
                                      - 2.2196 * Math.Log(pPatient.getHeigth())
                                      - (0.3901 - 1.0579 * (lpi / 100) + 1.4743 * (lpi / 100) * (lpi / 100)
                                                - 2.1007 * (lpi / 100) * (lpi / 100) * (lpi / 100)
                                                - 0.1215 * (lpi / 100) * (lpi / 100) * (lpi / 100) * (lpi / 100)
                                                + 0.8873 * (lpi / 100) * (lpi / 100) * (lpi / 100) * (lpi / 100) * (lpi / 100)
                                       )) / 0.0574;

                            // Compares the candidate's own ln(age) with the ln(age) the model
                            // implies; strict less-than keeps the first, youngest candidate when
                            // two differences tie.
                            myDIFF = Math.Abs(Math.Log(lpi) - temp_value);
                            if (myDIFF < myDELTA)
                            {
                                myDELTA = myDIFF;
                                bestAge = lpi;
                            }
                            lpi += 0.1;
                        }

                        // The estimated age goes into the predicted-value slot of the parameter.
                        pParameter.setPredictedValue(bestAge);
                    }

                    break;

                //-----------------------------
                case 1:
                    // Same search with the gender-1 FEV1 constants (9.6987, 0.1484, 2.1211) and
                    // its own polynomial in lpi/100.
                    if (pPatient.getAge() >= 25 && pPatient.getAge() < 96)
                    {
                        lpi = 25;
                        while (lpi <= 100)
                        {
                            // For gender 1 the ln(age) coefficient is −0.027, so the divisor is
                            // negative.
                            temp_value = (Math.Log(pParameter.getMeasuredValue()) + 9.6987 + 0.1484
                                      - 2.1211 * Math.Log(pPatient.getHeigth())
                                      - (0.0552 + 1.6029 * (lpi / 100) - 6.48449 * (lpi / 100) * (lpi / 100)
                                      + 10.27228 * (lpi / 100) * (lpi / 100) * (lpi / 100)
                                      - 9.86298 * (lpi / 100) * (lpi / 100) * (lpi / 100) * (lpi / 100)
                                      + 3.88024 * (lpi / 100) * (lpi / 100) * (lpi / 100) * (lpi / 100) * (lpi / 100)
                                      )) / -0.027;

                            // With the negative divisor, a larger measured FEV1 lowers the implied
                            // ln(age) here, the reverse of gender 0, so the best candidate moves
                            // the other way as the measured value changes.
                            myDIFF = Math.Abs(Math.Log(lpi) - temp_value);

                            if (myDIFF < myDELTA)
                            {
                                myDELTA = myDIFF;
                                bestAge = lpi;
                            }
                            lpi += 0.1;
                        }
                        // The best candidate is stored as the predicted value; 0 means no
                        // candidate gave a usable difference.
                        pParameter.setPredictedValue(bestAge);
                    }

                    break;
            }

            // Set for every call, including patients outside 25 to below 96 who get no estimate.
            pParameter.setParameterName("ELA");
        }
    }

}
