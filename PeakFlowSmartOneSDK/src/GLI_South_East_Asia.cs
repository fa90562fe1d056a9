/*
 * Computes the predicted value, lower limit of normal (LLN) and z-score for one spirometry
 * parameter of one patient, and writes all three plus a display name into the SpiroParameter
 * passed in. getLocalValue first fills the three spline fields from Calculate_Xpline, then
 * dispatches on the parameter code to one method per measure; those methods branch on gender code
 * 0 or 1 and on age. Ages from 3 up to but not including 96 (91 for FEF75 and FEF2575) use
 * log-linear equations that add the spline terms, while younger and older patients, and seven
 * measures at every age, are handed to Knudson with the same patient and parameter objects. FEF25
 * and FEF50 are zeroed, FEV3/FVC is fixed at 95, and ELA comes from a grid search driven by the
 * measured value.
 */
using System;
namespace PeakFlowSmartOneSDK{
    /// <summary>
    /// Every method in the class is public void and reports only through setter calls on the
    /// SpiroParameter argument, never through a return value.
    /// </summary>
    public class GLI_South_East_Asia: iPredicted {
        private Knudson knudson;
        /// <summary>
        /// MSPLINE, SSPLINE and LSPLINE are added inside the exponents of M and S and to the L term
        /// in every main-band formula. They are instance state that each getLocalValue call
        /// overwrites, so a per-measure method called on its own reads whatever the last
        /// getLocalValue stored, or 0.0 on a fresh instance.
        /// </summary>
        private double MSPLINE;
        private double SSPLINE;
        private double LSPLINE;
        /// <summary>
        /// Supplies the three spline terms; each of its calculate methods receives the same patient
        /// and parameter objects that getLocalValue was given.
        /// </summary>
        private Calculate_Xpline Calculate = new Calculate_Xpline();
        private ATSEthnicCorrection VALNEVIA_ATS_EtnhicCorrection = new ATSEthnicCorrection();
        public GLI_South_East_Asia()
        {

        }
        /// <summary>
        /// Entry point for one parameter: fills the spline fields, then runs the single method
        /// mapped to the parameter's code. Codes with no case, such as 6 to 9, 16 or 28 to 34, fall
        /// through to default, so nothing on the parameter changes, not even its name, and no
        /// exception is raised.
        /// </summary>
        public void getLocalValue(PeakFlowPatient LocalPatient, SpiroParameter LocalParameter)
        {
        // The spline terms have to be stored before the switch because every formula branch reads
        // MSPLINE, SSPLINE and LSPLINE from the fields instead of taking them as arguments. They
        // are computed even when the chosen method ends up calling only Knudson, as for code 3.
        MSPLINE= Calculate.calculateMspline(LocalPatient,LocalParameter);
        SSPLINE= Calculate.calculateSspline(LocalPatient,LocalParameter);
        LSPLINE= Calculate.calculateLspline(LocalPatient,LocalParameter);
        // Each code appears in exactly one case, so one call fills exactly one measure; code 38
        // reaches the ELA grid search, which uses none of the spline fields.
        switch (LocalParameter.getCODE())
        {
        case 1:  fVC(LocalPatient,LocalParameter); break;
        case 2:  fEV1(LocalPatient, LocalParameter); break;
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
        default:
                break;
        }
        }
    /// <summary>
    /// Fills predicted, LLN and, when a measurement exists, the z-score for FVC. Within each gender
    /// case the three age tests do not overlap, so at most one path writes. An age below 0 or above
    /// 99, or a gender code other than 0 and 1, leaves the three values as they were, while the
    /// name is still set.
    /// </summary>
    public void fVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    // Below age 3 the work goes to Knudson. Because of this split, the
                    // Math.Log(age) terms further down never see age 0, where Math.Log would
                    // return negative infinity.
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fVC(pPatient,pParameter);
                    }
                    // Main band: M = 2.7183^(intercept + b·ln height + c·ln age + constant +
                    // MSPLINE). The base 2.7183 is close to e but not equal to it, so Pow(2.7183,
                    // Math.Log(x)) gives nearly x rather than exactly x.
                    if (pPatient.getAge() >= 3 && pPatient.getAge()< 96)
                    {
                    // Example with MSPLINE taken as 0, height 170 and age 40: −11.2281 +
                    // 2.4135·5.1358 + 0.0865·3.6889 − 0.1177 ≈ 1.3685, so the predicted value is
                    // about 3.93.
                    pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.1177 + MSPLINE));
                    // LLN = M·(1 − 1.645·L·S)^(1/L), computed in the log domain with L = 0.9481 +
                    // LSPLINE and S = 2.7183^(−2.2963 + 0.0718·ln age + 0.0325 + SSPLINE); it is
                    // the value whose z-score by the next formula is −1.645. Continuing the
                    // example with both splines at 0: S ≈ 0.1355, 1 − 1.645·0.9481·0.1355 ≈
                    // 0.7887, LLN ≈ 3.93·0.7887^(1/0.9481) ≈ 3.06. If 1 − 1.645·L·S is 0 or below,
                    // Math.Log gives −∞ or NaN, and so does the LLN.
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0325 + SSPLINE)) / (0.9481 + LSPLINE)));
                    // A zero or negative measurement skips the z-score and leaves whatever z-score
                    // the parameter held before; a negative ratio raised to a non-integer L would
                    // give NaN.
                    if(pParameter.getMeasuredValue()>0){
                    // z = ((measured / M)^L − 1) / (L·S), with M recomputed here instead of read
                    // back from the parameter. Example: measured 3.5 against M ≈ 3.93, L 0.9481
                    // and S 0.1355 gives (0.8908^0.9481 − 1) / 0.1285 ≈ (0.8962 − 1) / 0.1285 ≈
                    // −0.81.
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.1177 + MSPLINE), (0.9481 + LSPLINE)) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0325 + SSPLINE)));
                    }
                    }
                    // Ages 96 through 99 return to Knudson; an age above 99 matches none of the
                    // three tests.
                    if (pPatient.getAge() >= 96 && pPatient.getAge()<= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fVC(pPatient,pParameter);
                    }
                    break;
                // Gender code 1 has the same three-band layout with its own coefficients: L stays
                // constant at 0.8236 + LSPLINE and S rises with ln age.
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fVC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge()< 96)
                    {
                    // Example for gender code 1 with MSPLINE 0, height 170 and age 40: −10.403 +
                    // 2.2633·5.1358 + 0.0234·3.6889 − 0.1516 ≈ 1.1556, so the predicted value is
                    // about 3.18.
                    pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.1516 + MSPLINE));
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.0459 + SSPLINE)) / (0.8236 + LSPLINE)));
                    if(pParameter.getMeasuredValue()>0){
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183,-10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.1516 + MSPLINE), (0.8236 + LSPLINE)) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.0459 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge()<= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fVC(pPatient,pParameter);
                    }
                    break;
            }
            // Set after the switch on every call, whichever branch ran and whether or not any
            // value was written.
            pParameter.setParameterName("FVC");
        }


    /// <summary>
    /// FEV1 uses the FVC layout and the same 3 and 96 age cut points, with its own coefficients.
    /// </summary>
    public void fEV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge()< 96)
                    {
                    // Example for gender code 0 with MSPLINE 0, height 170 and age 40: −10.342 +
                    // 2.2196·5.1358 + 0.0574·3.6889 − 0.0881 ≈ 1.1811, so the predicted value is
                    // about 3.26.
                    pParameter.setPredictedValue(Math.Pow(2.7183,  - 10.342 + 2.2196 * Math.Log(pPatient.getHeigth()) + 0.0574 * Math.Log(pPatient.getAge()) - 0.0881 + MSPLINE));
                    // For gender code 0, L depends on age: 0.8866 + 0.085·ln age + LSPLINE, which
                    // is about 1.2002 at age 40 before the spline. The same expression appears as
                    // both the exponent and the divisor in the LLN and in the z-score, so a change
                    // to it must be made in all four places.
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(0.8866+0.085*Math.Log(pPatient.getAge())+LSPLINE)*Math.Pow(2.718,-2.3268+0.0798*Math.Log(pPatient.getAge())+0.0327+SSPLINE))/(0.8866+0.085*Math.Log(pPatient.getAge()) + LSPLINE)));
                    if(pParameter.getMeasuredValue()>0){
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183,  - 10.342 + 2.2196 * Math.Log(pPatient.getHeigth()) + 0.0574 * Math.Log(pPatient.getAge()) - 0.0881 + MSPLINE), (0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.3268 + 0.0798 * Math.Log(pPatient.getAge()) + 0.0327 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge()<= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1(pPatient,pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge()< 96)
                    {
                    // Gender code 1 has a negative ln-age coefficient, so with height fixed and
                    // MSPLINE unchanged, predicted FEV1 falls with age: from age 20 to 60 the
                    // exponent drops by 0.027·ln 3 ≈ 0.0297, about 2.9 percent.
                    pParameter.setPredictedValue(Math.Pow(2.7183, -9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) - 0.0270 * Math.Log(pPatient.getAge()) - 0.1208 + MSPLINE));
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (1.154 + LSPLINE) * Math.Pow(2.7183, -2.3765 + 0.0972 * Math.Log(pPatient.getAge()) + 0.0733 + SSPLINE)) / (1.154 + LSPLINE)));
                    if(pParameter.getMeasuredValue()>0){
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) - 0.0270 * Math.Log(pPatient.getAge()) - 0.1208 + MSPLINE), (1.154 + LSPLINE)) - 1) / ((1.154 + LSPLINE) * Math.Pow(2.7183, -2.3765 + 0.0972 * Math.Log(pPatient.getAge()) + 0.0733 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge()<= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1(pPatient,pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV1");
        }

    /// <summary>
    /// PEF comes from Knudson for both gender codes and at every age; no spline term or age test is
    /// applied here. A gender code other than 0 or 1 leaves only the name set.
    /// </summary>
    public void  pEF( PeakFlowPatient pPatient,  SpiroParameter pParameter)
        {
            Knudson Knudson0 = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                Knudson0.pEF(pPatient,pParameter);
                break;
                case 1:
                Knudson0.pEF(pPatient,pParameter);
                break;
            }
            pParameter.setParameterName("PEF");
        }

    /// <summary>
    /// FEF75 hands over to Knudson from age 91 instead of 96, so Knudson covers ages 91 through 99
    /// as well as those below 3.
    /// </summary>
    public void fEF75(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEF75(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge()< 91)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, -9.1978 + 2.1023 * Math.Log(pPatient.getHeigth()) - 0.3656 * Math.Log(pPatient.getAge()) + 0.1364 + MSPLINE));
                    // L decreases with age here, 0.6289 − 0.1342·ln age + LSPLINE: about 0.4815 at
                    // age 3 and about 0.0250 at age 90 before the spline. Near the top of the band
                    // the 1/L exponent in the LLN and the division by L·S in the z-score become
                    // large, and L plus LSPLINE must not be 0.
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -1.5769 + 0.1959 * Math.Log(pPatient.getAge()) + 0.1205 + SSPLINE)) / (0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE)));
                    if(pParameter.getMeasuredValue()>0){
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -9.1978 + 2.1023 * Math.Log(pPatient.getHeigth()) - 0.3656 * Math.Log(pPatient.getAge()) + 0.1364 + MSPLINE), (0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((0.6289 - 0.1342 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -1.5769 + 0.1959 * Math.Log(pPatient.getAge()) + 0.1205 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 91 && pPatient.getAge()<= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEF75(pPatient,pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEF75(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge()< 91)
                    {
                    // Gender code 1 uses a steeper negative ln-age coefficient for M, −0.5252
                    // against −0.3656, with a positive constant 0.07044.
                    pParameter.setPredictedValue(Math.Pow(2.7183, -8.2711 + 2.0092 * Math.Log(pPatient.getHeigth()) - 0.5252 * Math.Log(pPatient.getAge()) + 0.07044 + MSPLINE));
                    // S for gender code 1 falls sharply with age, 2.7183^(4.1543 − 1.8154·ln age −
                    // 0.03669 + SSPLINE). Ignoring SSPLINE, the exponent is about −0.0625 at age
                    // 10 (S ≈ 0.94) and about −2.579 at age 40 (S ≈ 0.076).
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, 4.1543 - 1.8154 * Math.Log(pPatient.getAge()) - 0.03669 + SSPLINE)) / (0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE)));
                    if(pParameter.getMeasuredValue()>0){
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -8.2711 + 2.0092 * Math.Log(pPatient.getHeigth()) - 0.5252 * Math.Log(pPatient.getAge()) + 0.07044 + MSPLINE), (0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((0.7088 - 0.1462 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, 4.1543 - 1.8154 * Math.Log(pPatient.getAge()) - 0.03669 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 91 && pPatient.getAge()<= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEF75(pPatient,pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEF75");
        }

    /// <summary>
    /// FEF25–75 uses the same cut points as FEF75: Knudson below 3 and from 91, the equations in
    /// between.
    /// </summary>
    public void fEF2575(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEF2575(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge()< 91)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, -6.9189 + 1.6895 * Math.Log(pPatient.getHeigth()) - 0.1425 * Math.Log(pPatient.getAge()) - 0.009388 + MSPLINE));
                    // For gender code 0, L is the constant 0.4986 + LSPLINE; the gender code 1
                    // branch below makes it depend on age.
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.4986 + LSPLINE) * Math.Pow(2.7183, -2.1034 + 0.2463 * Math.Log(pPatient.getAge()) - 0.1039 + SSPLINE)) / (0.4986 + LSPLINE)));
                    if(pParameter.getMeasuredValue()>0){
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -6.9189 + 1.6895 * Math.Log(pPatient.getHeigth()) - 0.1425 * Math.Log(pPatient.getAge()) - 0.009388 + MSPLINE), (0.4986 + LSPLINE)) - 1) / ((0.4986 + LSPLINE) * Math.Pow(2.7183, -2.1034 + 0.2463 * Math.Log(pPatient.getAge()) - 0.1039 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 91 && pPatient.getAge()<= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEF2575(pPatient,pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEF2575(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge()< 91)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, -5.1682 + 1.4066 * Math.Log(pPatient.getHeigth()) - 0.2618 * Math.Log(pPatient.getAge()) - 0.03976 + MSPLINE));
                    // For gender code 1, L = 1.2172 − 0.1781·ln age + LSPLINE: about 1.0216 at age
                    // 3 and 0.4159 at age 90 before the spline.
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.2968 + 0.2847 * Math.Log(pPatient.getAge()) - 0.04731 + SSPLINE)) / (1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE)));
                    if(pParameter.getMeasuredValue()>0){
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -5.1682 + 1.4066 * Math.Log(pPatient.getHeigth()) - 0.2618 * Math.Log(pPatient.getAge()) - 0.03976 + MSPLINE), (1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((1.2172 - 0.1781 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.2968 + 0.2847 * Math.Log(pPatient.getAge()) - 0.04731 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 91 && pPatient.getAge()<= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEF2575(pPatient,pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEF2575");
        }

    /// <summary>
    /// FEV1/FVC ratio: the exponential gives a fraction that is multiplied by 100, so the predicted
    /// value and LLN are in percent and the measured value is compared on that percent scale.
    /// </summary>
    public void fEV1_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1_FVC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge()< 96)
                    {
                    // Example for gender code 0 with MSPLINE 0, height 170 and age 40: 0.7403 −
                    // 0.1595·5.1358 − 0.0366·3.6889 + 0.0283 ≈ −0.1856, so the fraction is about
                    // 0.831 and the predicted value about 83.1.
                    pParameter.setPredictedValue(Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + 0.0283 + MSPLINE) * 100);
                    // The LLN starts from ln of the predicted value that is already in percent;
                    // the factor (1 − 1.645·L·S)^(1/L) has no unit, so the LLN comes out in
                    // percent too.
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.1414 + SSPLINE)) / (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)));
                    if(pParameter.getMeasuredValue()>0){
                    // measured / Pow(...) / 100 is evaluated left to right as measured /
                    // (fraction·100), the same comparison the gender code 1 line makes with
                    // explicit parentheses. Example: measured 78 against a predicted 83.1 gives a
                    // ratio of about 0.939 before the L power.
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + 0.0283 + MSPLINE) / 100, (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.1414 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1_FVC(pPatient,pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1_FVC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge()< 96)
                    {
                    // For gender code 1, L is 7.032 − 1.197·ln age + LSPLINE: about 5.717 at age 3
                    // and 1.581 at age 95 before the spline.
                    pParameter.setPredictedValue(Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.028543 + MSPLINE) * 100);
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -3.2395 + 0.1850 * Math.Log(pPatient.getAge()) - 0.15209 + SSPLINE)) / (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)));
                    if(pParameter.getMeasuredValue()>0){
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / (Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.028543 + MSPLINE) * 100), (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -3.2395 + 0.1850 * Math.Log(pPatient.getAge()) - 0.15209 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1_FVC(pPatient,pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV1/FVC");
        }
    /// <summary>
    /// In the main band FEV6 reuses the FVC coefficients for both gender codes, so for the same
    /// inputs and spline terms its predicted value, LLN and z-score match those of fVC; only the
    /// Knudson method called outside the band differs.
    /// </summary>
    public void fEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV6(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.1177 + MSPLINE));
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(0.9481+LSPLINE)*Math.Pow(2.7183,-2.2963+0.0718*Math.Log(pPatient.getAge())+0.0325+SSPLINE))/(0.9481+LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.1177 + MSPLINE), 0.9481 + LSPLINE) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0325 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV6(pPatient,pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV6(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.1516 + MSPLINE));
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(0.8236+LSPLINE)*Math.Pow(2.7183,-2.3549+0.1017*Math.Log(pPatient.getAge())+0.0459+SSPLINE))/(0.8236+LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.1516 + MSPLINE), (0.8236 + LSPLINE)) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.0459 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV6(pPatient,pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEF6");
        }

    /// <summary>
    /// FEV3 is the FVC equation scaled by 95/100 in the main band, with the same age cut points.
    /// </summary>
    public void fEV3(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV3(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge()< 96)
                    {
                    // Example: an FVC-style M of 3.93 gives a predicted FEV3 of 3.93·95/100 ≈
                    // 3.73.
                    pParameter.setPredictedValue((Math.Pow(2.7183, -11.2281+2.4135*Math.Log(pPatient.getHeigth())+0.0865*Math.Log(pPatient.getAge())-0.1177+MSPLINE))*95/100);
                    // The LLN is built from the already scaled predicted value, so it carries the
                    // 95/100 scaling once.
                    pParameter.setLlnValue((Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(0.9481+LSPLINE)*Math.Pow(2.7183,-2.2963+0.0718*Math.Log(pPatient.getAge())+0.0325+SSPLINE))/(0.9481+LSPLINE))));
                    if (pParameter.getMeasuredValue() >0)
                    {
                    // The z-score divides by the same scaled M, so a measurement of exactly 95
                    // percent of the unscaled M scores 0. L and S are the unscaled FVC ones.
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() /(Math.Pow(2.7183, -11.2281+2.4135*Math.Log(pPatient.getHeigth())+0.0865*Math.Log(pPatient.getAge())-0.1177+MSPLINE) * 95 / 100), ( 0.9481 + LSPLINE) ) - 1  )  / ( (0.9481 + LSPLINE ) * Math.Pow(2.7183, -2.2963 +0.0718 * Math.Log( pPatient.getAge()) + 0.0325  + SSPLINE))) ;
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV3(pPatient,pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV3(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge()< 96)
                    {
                    // Gender code 1 applies the same 95/100 scale to its own FVC coefficients.
                    pParameter.setPredictedValue(((Math.Pow(2.7183, -10.403+2.2633*Math.Log(pPatient.getHeigth())+0.0234*Math.Log(pPatient.getAge())-0.1516 + MSPLINE))*95/100));
                    pParameter.setLlnValue((Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(0.8236+LSPLINE)*Math.Pow(2.7183,-2.3549+0.1017*Math.Log(pPatient.getAge())+0.0459+SSPLINE))/(0.8236+LSPLINE))));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / (Math.Pow(2.7183, -10.403+2.2633*Math.Log(pPatient.getHeigth())+0.0234*Math.Log(pPatient.getAge())-0.1516 + MSPLINE)*95/100), (0.8236 + LSPLINE)) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.0459 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV3(pPatient,pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV3");
        }

     /// <summary>
     /// Uses the same equations as fEV1_FVC for both gender codes in the main band, so its values
     /// are also on the percent scale.
     /// </summary>
     public void fEV1_FEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1_FEV6(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, 0.7403-0.1595*Math.Log(pPatient.getHeigth())-0.0366*Math.Log(pPatient.getAge())+0.0283+MSPLINE)*100);
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(4.7101-0.6774*Math.Log(pPatient.getAge())+LSPLINE)*Math.Pow(2.7183,-2.9595+0.1156*Math.Log(pPatient.getAge())-0.1414+SSPLINE))/(4.7101-0.6774*Math.Log(pPatient.getAge())+LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, 0.7403-0.1595*Math.Log(pPatient.getHeigth())-0.0366*Math.Log(pPatient.getAge())+0.0283+MSPLINE)/100, (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.1414 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1_FEV6(pPatient,pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1_FEV6(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.028543+MSPLINE)*100);
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(7.032-1.197*Math.Log(pPatient.getAge())+LSPLINE)*Math.Pow(2.7183,-3.2395+0.1850*Math.Log(pPatient.getAge())-0.15209+SSPLINE))/(7.032-1.197*Math.Log(pPatient.getAge())+LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / (Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.028543 + MSPLINE) * 100), (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -3.2395 + 0.1850 * Math.Log(pPatient.getAge()) - 0.15209 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1_FEV6(pPatient,pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV1/FEV6");
        }
    /// <summary>
    /// No equation for FEF25: for gender code 0 or 1 and any age from 0 to 99, the predicted value,
    /// LLN and z-score are all set to 0, replacing earlier values; outside those ages or codes they
    /// are left as they were. The spline fields are not read.
    /// </summary>
    public void  fEF25(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0  && pPatient.getAge()<= 99)
                    {
                        pParameter.setPredictedValue(0);
                    pParameter.setLlnValue(0);
                    pParameter.setzScoreValue(0);
                    }
                    break;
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
    /// Same zeroing as fEF25, across the full 0 to 99 age range and both gender codes.
    /// </summary>
    public void  fEF50(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge()>= 0  && pPatient.getAge()<= 99)
                    {
                    pParameter.setPredictedValue(0);
                    pParameter.setLlnValue(0);
                    pParameter.setzScoreValue(0);
                    }
                    break;
                case 1:
                    if (pPatient.getAge()>= 0  && pPatient.getAge()<= 99)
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
    /// FIVC uses the FVC coefficients and cut points in the main band; only the Knudson method
    /// called at the ends of the age range differs.
    /// </summary>
    public void fIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    { 
                    Knudson Knudson = new Knudson();
                    Knudson.fIVC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183,-11.2281+2.4135*Math.Log(pPatient.getHeigth())+0.0865*Math.Log(pPatient.getAge())-0.1177+MSPLINE));
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(0.9481+LSPLINE)*Math.Pow(2.7183,-2.2963+0.0718*Math.Log(pPatient.getAge())+0.0325+SSPLINE))/(0.9481+LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183,-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.1177 + MSPLINE), (0.9481 + LSPLINE)) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0325 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fIVC(pPatient,pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fIVC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.1516 + MSPLINE));
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.0459 + SSPLINE)) / (0.8236 + LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.1516 + MSPLINE), (0.8236 + LSPLINE)) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.0459 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fIVC(pPatient,pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FIVC");
        }

     /// <summary>
     /// FIV1 repeats the FEV1 equations, including the age-dependent L for gender code 0, with the
     /// Knudson fIV1 method at the ends of the age range.
     /// </summary>
     public void fIV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fIV1(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183,-10.342+2.2196*Math.Log(pPatient.getHeigth())+0.0574*Math.Log(pPatient.getAge())-0.0881+MSPLINE));
                    pParameter.setLlnValue(Math.Pow(2.7183,Math.Log(pParameter.getPredictedValue())+Math.Log(1-1.645*(0.8866+0.085*Math.Log(pPatient.getAge())+LSPLINE)*Math.Pow(2.7183,-2.3268+0.0798*Math.Log(pPatient.getAge())+0.0327+SSPLINE))/(0.8866+0.085*Math.Log(pPatient.getAge())+LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -10.342 + 2.2196 * Math.Log(pPatient.getHeigth()) + 0.0574 * Math.Log(pPatient.getAge()) - 0.0881 + MSPLINE), (0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((0.8866 + 0.085 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.3268 + 0.0798 * Math.Log(pPatient.getAge()) + 0.0327 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fIV1(pPatient,pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fIV1(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, -9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) - 0.0270 * Math.Log(pPatient.getAge()) - 0.1208+MSPLINE));
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(1.154+LSPLINE)*Math.Pow(2.7183,-2.3765+0.0972*Math.Log(pPatient.getAge())+0.0733+SSPLINE))/(1.154+LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -9.6987 + 2.1211 * Math.Log(pPatient.getHeigth()) - 0.0270 * Math.Log(pPatient.getAge()) - 0.1208 + MSPLINE), (1.154 + LSPLINE)) - 1) / ((1.154 + LSPLINE) * Math.Pow(2.7183, -2.3765 + 0.0972 * Math.Log(pPatient.getAge()) + 0.0733 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fIV1(pPatient,pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FIV1");
        }

    /// <summary>
    /// FIV1/FIVC uses the FEV1/FVC equations, so the predicted value and LLN are in percent and the
    /// measured value is read as a percent.
    /// </summary>
    public void fIV1_FIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fIV1_FIVC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + 0.0283+MSPLINE)*100);
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(4.7101-0.6774*Math.Log(pPatient.getAge())+LSPLINE)*Math.Pow(2.7183,-2.9595+0.1156*Math.Log(pPatient.getAge())-0.1414+SSPLINE))/(4.7101-0.6774*Math.Log(pPatient.getAge())+LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, 0.7403-0.1595*Math.Log(pPatient.getHeigth())-0.0366*Math.Log(pPatient.getAge())+0.0283+MSPLINE)/100, (4.7101-0.6774*Math.Log(pPatient.getAge())+LSPLINE))-1)/((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.1414 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fIV1_FIVC(pPatient,pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fIV1_FIVC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.028543+MSPLINE)*100);
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(7.032-1.197*Math.Log(pPatient.getAge())+LSPLINE)*Math.Pow(2.7183,-3.2395+0.1850*Math.Log(pPatient.getAge())-0.15209+SSPLINE))/(7.032-1.197*Math.Log(pPatient.getAge())+LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / (Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.028543 + MSPLINE) * 100), (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -3.2395 + 0.1850 * Math.Log(pPatient.getAge()) - 0.15209 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fIV1_FIVC(pPatient,pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FIV1/FIVC");
        }

     /// <summary>
     /// PIF is taken from Knudson for both gender codes at every age; the spline fields are not
     /// used.
     /// </summary>
     public void pIF(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            Knudson Knudson0 = new Knudson(); 
            switch (pPatient.getGender())
            {
                case 0:
                Knudson0.pIF(pPatient,pParameter);
                break;
                case 1:
                Knudson0.pIF(pPatient,pParameter);
                break;
            }
            pParameter.setParameterName("PIF");
        }

    /// <summary>
    /// FEV1/VC uses the same percent-scaled ratio equations as FEV1/FVC, and the same 3 and 96 cut
    /// points.
    /// </summary>
    public void fEV1_VC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1_VC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + 0.0283 + MSPLINE) * 100);
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)*Math.Pow(2.7183,-2.9595 + 0.1156*Math.Log(pPatient.getAge()) -0.1414+SSPLINE))/(4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, 0.7403 - 0.1595 * Math.Log(pPatient.getHeigth()) - 0.0366 * Math.Log(pPatient.getAge()) + 0.0283 + MSPLINE) / 100, (4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((4.7101 - 0.6774 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -2.9595 + 0.1156 * Math.Log(pPatient.getAge()) - 0.1414 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1_VC(pPatient,pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1_VC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.028543+MSPLINE)*100);
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(7.032-1.197*Math.Log(pPatient.getAge())+LSPLINE)*Math.Pow(2.7183,-3.2395+0.1850*Math.Log(pPatient.getAge())-0.15209+SSPLINE))/(7.032-1.197*Math.Log(pPatient.getAge())+LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / (Math.Pow(2.7183, 0.5506 - 0.1078 * Math.Log(pPatient.getHeigth()) - 0.0544 * Math.Log(pPatient.getAge()) + 0.028543 + MSPLINE) * 100), (7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE)) - 1) / ((7.032 - 1.197 * Math.Log(pPatient.getAge()) + LSPLINE) * Math.Pow(2.7183, -3.2395 + 0.1850 * Math.Log(pPatient.getAge()) - 0.15209 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV1_VC(pPatient,pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV1/VC");
        }

    /// <summary>
    /// In the main band both the predicted value and the LLN are the fixed value 95, on the same
    /// percent scale as the other ratios. No z-score is computed here, so any earlier z-score on
    /// the parameter stays; height, the exact age and the spline fields have no effect.
    /// </summary>
    public void fEV3_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV3_FVC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(95);
                    pParameter.setLlnValue(95);
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV3_FVC(pPatient,pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV3_FVC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(95);
                    pParameter.setLlnValue(95);
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.fEV3_FVC(pPatient,pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV3/FVC");
        }
    /// <summary>
    /// EVC uses the FVC equations and cut points in the main band and Knudson's eVC elsewhere.
    /// </summary>
    public void eVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3 )
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.eVC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.1177+MSPLINE));
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1 - 1.645 * (0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0325+SSPLINE)) / (0.9481 + LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.1177 + MSPLINE), (0.9481 + LSPLINE)) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0325 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.eVC(pPatient,pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.eVC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.1516+MSPLINE));
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(0.8236+LSPLINE)*Math.Pow(2.7183,-2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.0459+SSPLINE))/(0.8236 + LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.1516 + MSPLINE), (0.8236 + LSPLINE)) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.0459 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.eVC(pPatient,pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("EVC");
        }

     /// <summary>
     /// IVC likewise uses the FVC equations in the main band, with Knudson's iVC below 3 and from
     /// 96 to 99.
     /// </summary>
     public void iVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.iVC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.1177+MSPLINE));
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(0.9481+LSPLINE)*Math.Pow(2.7183,-2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0325+SSPLINE))/(0.9481 + LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183,-11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.1177+MSPLINE),(0.9481 + LSPLINE)) - 1)  / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0325 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.iVC(pPatient,pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.iVC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.1516+MSPLINE));
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(0.8236+LSPLINE)*Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.0459+SSPLINE))/(0.8236 + LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.1516 + MSPLINE),(0.8236 + LSPLINE)) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.0459 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.iVC(pPatient,pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("IVC");
        }

     /// <summary>
     /// IC comes from Knudson for both gender codes at every age, without spline terms.
     /// </summary>
     public void iC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            Knudson Knudson0 = new Knudson(); 
            switch (pPatient.getGender())
            {
                case 0:
                Knudson0.iC(pPatient,pParameter);
                break;
                case 1:
                Knudson0.iC(pPatient,pParameter);
                break;
            }
            pParameter.setParameterName("IC");
        }

    /// <summary>
    /// VC uses the FVC equations in the main band and the Knudson vC method at the ends of the age
    /// range.
    /// </summary>
    public void vC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.vC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.1177+MSPLINE));
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(0.9481+LSPLINE)*Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0325+SSPLINE))/(0.9481+LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -11.2281 + 2.4135 * Math.Log(pPatient.getHeigth()) + 0.0865 * Math.Log(pPatient.getAge()) - 0.1177 + MSPLINE), (0.9481 + LSPLINE)) - 1) / ((0.9481 + LSPLINE) * Math.Pow(2.7183, -2.2963 + 0.0718 * Math.Log(pPatient.getAge()) + 0.0325 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.vC(pPatient,pParameter);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 0 && pPatient.getAge() < 3)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.vC(pPatient,pParameter);
                    }
                    if (pPatient.getAge() >= 3 && pPatient.getAge() < 96)
                    {
                    pParameter.setPredictedValue(Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.1516+MSPLINE));
                    pParameter.setLlnValue(Math.Pow(2.7183, Math.Log(pParameter.getPredictedValue()) + Math.Log(1-1.645*(0.8236+LSPLINE)*Math.Pow(2.7183, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.0459+SSPLINE))/(0.8236+LSPLINE)));
                    if (pParameter.getMeasuredValue() > 0)
                    {
                    pParameter.setzScoreValue((Math.Pow(pParameter.getMeasuredValue() / Math.Pow(2.7183, -10.403 + 2.2633 * Math.Log(pPatient.getHeigth()) + 0.0234 * Math.Log(pPatient.getAge()) - 0.1516 + MSPLINE), (0.8236 + LSPLINE)) - 1) / ((0.8236 + LSPLINE) * Math.Pow(2.718, -2.3549 + 0.1017 * Math.Log(pPatient.getAge()) + 0.0459 + SSPLINE)));
                    }
                    }
                    if (pPatient.getAge() >= 96 && pPatient.getAge() <= 99)
                    {
                    Knudson Knudson = new Knudson();
                    Knudson.vC(pPatient,pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("VC");
        }

    /// <summary>
    /// ERV comes from Knudson alone; the gender switch only limits the call to codes 0 and 1.
    /// </summary>
    public void eRV(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            Knudson Knudson0 = new Knudson(); 
            switch (pPatient.getGender())
            {
                case 0:
                Knudson0.eRV(pPatient,pParameter);
                break;
                case 1:
                Knudson0.eRV(pPatient,pParameter);
                break;
            }
            pParameter.setParameterName("ERV");
        }
    /// <summary>
    /// MVV is delegated to Knudson in the same way, with no age test in this method.
    /// </summary>
    public void mVV(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            Knudson Knudson0 = new Knudson(); 
            switch (pPatient.getGender())
            {
                case 0:
                Knudson0.mVV(pPatient,pParameter);
                break;
                case 1:
                Knudson0.mVV(pPatient,pParameter);
                break;
            }
            pParameter.setParameterName("MVV");
        }

     /// <summary>
     /// PEF60 is delegated to Knudson for gender codes 0 and 1.
     /// </summary>
     public void pEF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            Knudson Knudson0 = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                Knudson0.pEF60(pPatient,pParameter);
                break;
                case 1:
                Knudson0.pEF60(pPatient,pParameter);
                break;
            }
            pParameter.setParameterName("PEF60");
        }

    /// <summary>
    /// PIF60 is delegated to Knudson for gender codes 0 and 1; other codes leave only the name set.
    /// </summary>
    public void pIF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            Knudson Knudson0 = new Knudson();
            switch (pPatient.getGender())
            {
                case 0:
                Knudson0.pIF60(pPatient,pParameter);
                break;
                case 1:
                Knudson0.pIF60(pPatient,pParameter);
                break;
            }
            pParameter.setParameterName("PIF60");
        }

    /// <summary>
    /// Searches a grid of E values from 25 upward in steps of 0.1 for the one whose ln E best
    /// matches an expression built from ln of the measured value, ln height and a fifth-degree
    /// polynomial in E/100, and stores that E as the predicted value. Only ages 25 through 95 are
    /// handled, and the LLN and z-score are never set here.
    /// </summary>
    public void eLA(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // minDistance starts at 1000000, so the first finite distance replaces it; predicted
            // stays 0 if no distance ever beats it.
            double distance = 0;
            double minDistance = 1000000;
            double predicted = 0;
            double vrtRv;
            double E;
            switch (pPatient.getGender())
            {
                case 0:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 95)
                    {
                    E = 25;
                    // E grows by adding 0.1 to a double, so rounding builds up: 750 or 751 grid
                    // points are visited, and whether the last one is exactly 100 depends on that
                    // rounding.
                    while (E <= 100) {
                    // The whole remainder is divided by the age coefficient 0.0574 from the FEV1
                    // equation, and the intercept, constant and height terms match that equation's M. This
                    // solves for an age-like quantity from the measured value.
                    vrtRv = (Math.Log(pParameter.getMeasuredValue()) +10.342-2.2196*Math.Log(pPatient.getHeigth())+0.0881-(0.3901-1.0579*(E/100)+1.4743*(E/100)*(E/100)-2.1007*(E/100)*(E/100)*(E/100)-0.1215*(E/100)*(E/100)*(E/100)*(E/100)+0.8873*(E/100)*(E/100)*(E/100)*(E/100)*(E/100)))/0.0574;
                    // Example for gender code 0 at E = 50: the polynomial at E/100 = 0.5 is 0.3901
                    // − 0.52895 + 0.36858 − 0.26259 − 0.00759 + 0.02773 ≈ −0.0127, which is
                    // subtracted inside vrtRv before the division by 0.0574.
                    distance = Math.Abs(Math.Log(E) - vrtRv);
                    // The strict less-than keeps the earliest E on ties. A measured value of 0
                    // makes Math.Log return negative infinity, so vrtRv and the distance become
                    // infinite; a negative one gives NaN. Neither compares below minDistance, so
                    // predicted stays 0.
                    if (distance < minDistance) {
                    minDistance = distance;
                    predicted = E;
                    }
                    E = E + 0.1;
                    }
                    // Written even when predicted is still 0 because nothing matched.
                    pParameter.setPredictedValue(predicted);
                    }
                    break;
                case 1:
                    if (pPatient.getAge() >= 25 && pPatient.getAge() <= 95)
                    {
                    E = 25;
                    while (E <= 100) {
                    // The divisor is the negative age coefficient -0.027 from this gender's FEV1
                    // equation, which flips the sign of the whole expression relative to the other
                    // branch.
                    vrtRv = (Math.Log(pParameter.getMeasuredValue()) + 9.6987 -2.1211 * Math.Log(pPatient.getHeigth()) + 0.1208 - (0.0552 + 1.6029 * (E/100) - 6.48449 * (E/100)*(E/100) + 10.27228 * (E/100)*(E/100)*(E/100) - 9.86298 * (E/100)*(E/100)*(E/100)*(E/100) + 3.88024 * (E/100)*(E/100)*(E/100)*(E/100)*(E/100) ))/-0.027;
                    // Example for gender code 1 at E = 50: the polynomial is 0.0552 + 0.80145 −
                    // 1.62112 + 1.28404 − 0.61644 + 0.12126 ≈ 0.0244. Because of the negative
                    // divisor, a larger measured value lowers vrtRv.
                    distance = Math.Abs(Math.Log(E) - vrtRv);
                    if (distance < minDistance) {
                    minDistance = distance;
                    predicted = E;
                    }
                    E = E + 0.1;
                    }
                    pParameter.setPredictedValue(predicted);
                    }
                    break;
            }
            // Set for every gender and age, including ages outside 25 to 95, where no predicted
            // value was written.
            pParameter.setParameterName("ELA");
        }
    }
}
