/*
 * Computes reference values for spirometry parameters and writes them into the SpiroParameter it
 * is given: a predicted value, usually a lower limit of normal (LLN), a z-score when the measured
 * value is above zero, and a display name. getLocalValue reads the parameter code and calls one
 * per-parameter method. That method chooses equations by gender code and age band from the
 * PeakFlowPatient's height, age and sometimes weight. Each fresh prediction passes through the
 * shared ethnic correction before the LLN or z-score reads it back, and ages 70 to 99 go to a new
 * Knudson object. Nothing is returned, and fields a path does not write keep their earlier values.
 */
using System;
namespace PeakFlowSmartOneSDK
{
    /// <summary>
    /// Barcellona_Zapletal_SDK.cs
    /// Barcellona and Zapletal reference equations dataset analysis.Implementation of the iPredicted interface.
    /// </summary>
    public class Barcellona_Zapletal : iPredicted
    {
        /// <summary>
        /// One correction object serves every call on this instance. Each predicted value below is
        /// passed through it straight after the equation is evaluated, and before any LLN or
        /// z-score reads the predicted value back.
        /// </summary>
        private ATSEthnicCorrection MIR_ATS_EtnhicCorrection = new ATSEthnicCorrection();
        public GlobalAPP singleton1 = GlobalAPP.getInstance();
        /// <summary>
        /// Constructor
        /// </summary>
        public Barcellona_Zapletal()
        {

        }
        /// <summary>
        /// Routes a parameter to its equation set by the code returned from getCODE(). A code not
        /// listed falls to the default and does nothing: the parameter's predicted value, LLN,
        /// z-score and name stay as they were. Several codes reuse the same equations under another
        /// name, so a change to one equation may need the same change elsewhere.
        /// </summary>
        public void getLocalValue(PeakFlowPatient LocalPatient, SpiroParameter LocalParameter)
        {
            switch (LocalParameter.getCODE())
            {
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
                // Codes 10, 13, 19, 21 and 22 produce percentages rather than volumes or flows,
                // and code 38 produces an age. Code 35 yields values on a scale of about a
                // hundred, and codes 36 and 37 are sixty times the PEF scale. A caller that
                // formats or compares results by code has to allow for these different scales.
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
                case 17:
                    this.fIVC(LocalPatient, LocalParameter);
                    break;
                case 18:
                    this.fIV1(LocalPatient, LocalParameter);
                    break;
                case 19:
                    this.fIV1_FIVC(LocalPatient, LocalParameter);
                    break;
                case 20:
                    this.pIF(LocalPatient, LocalParameter);
                    break;
                case 21:
                    this.fEV1_VC(LocalPatient, LocalParameter);
                    break;
                case 22:
                    this.fEV3_FVC(LocalPatient, LocalParameter);
                    break;
                case 23:
                    this.eVC(LocalPatient, LocalParameter);
                    break;
                case 24:
                    this.iVC(LocalPatient, LocalParameter);
                    break;
                case 25:
                    this.iC(LocalPatient, LocalParameter);
                    break;
                case 26:
                    this.vC(LocalPatient, LocalParameter);
                    break;
                case 27:
                    this.eRV(LocalPatient, LocalParameter);
                    break;
                // Codes 27 (eRV) and 35 (mVV) send every age outside their own bands to Knudson,
                // including negative ages and ages over 99. The other routed methods write nothing
                // but the name for ages over 99.
                case 35:
                    this.mVV(LocalPatient, LocalParameter);
                    break;
                case 36:
                    this.pEF60(LocalPatient, LocalParameter);
                    break;
                case 37:
                    this.pIF60(LocalPatient, LocalParameter);
                    break;
                case 38:
                    this.eLA(LocalPatient, LocalParameter);
                    break;
                // Codes 6 to 9, 16, 28 to 34, any code above 38 and any negative code land here.
                // Every routed method sets a parameter name, so an unchanged name is the only
                // visible sign that a code was not handled.
                default: break;
            }
        }
        /// <summary>
        /// Every method in this class follows the same layout. It switches on gender (0 and 1 are
        /// the only cases), then tests three age bands in turn: 0 to under 19 uses the child
        /// power-law equations, 19 to under 70 uses the adult linear equations, and 70 to 99
        /// inclusive is handed to Knudson. A gender other than 0 or 1, or an age outside 0..99,
        /// sets nothing on pParameter except the name, so values from an earlier call survive. The
        /// bands do not overlap, so at most one of them writes the values.
        /// </summary>
        public void fVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender())
            {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Math.Pow(10, a + b * (1/ln 10) * ln h) is 10^a * h^b, because (1/ln 10)
                        // * ln h is log10 h. For height 150: log10 150 = 2.1761, 2.936 * 2.1761 =
                        // 6.389, 6.389 - 2.9236 = 3.4655, 10^3.4655 ≈ 2921, and /1000 gives about
                        // 2.92. Height must be positive. Math.Log(0) is negative infinity, which
                        // makes the result 0, and a negative height gives NaN.
                        pParameter.setPredictedValue(Math.Pow(10, -2.9236 + 2.936 * (1 /  (Math.Log(10))) * ( Math.Log(pPatient.getHeigth())))/1000);
                        // The correction reads the value just stored in pParameter and returns the
                        // adjusted one. That is why the raw equation result must be stored first
                        // and then overwritten here.
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // Subtracting 0.0624 inside the exponent multiplies the prediction by
                        // 10^-0.0624 ≈ 0.866, so the 2.92 example gives an LLN of about 2.53. The
                        // LLN is recomputed from the raw equation, not read from the corrected
                        // predicted value above, so the ethnic correction does not reach it in
                        // this band.
                        pParameter.setLlnValue(Math.Pow(10, -2.9236 + 2.936 * (1 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())-0.0624) / 1000);
                        // In log space the LLN sits 1.645 standard deviations below the
                        // prediction. So predicted * (1 - 10^-0.0624) is treated as a 1.645-SD
                        // span, and multiplying by 1.645 and dividing by that span gives SD units.
                        // Example: predicted 2.92 gives a span of 2.92 * 0.1338 ≈ 0.391, and
                        // measured 2.5 gives (-0.42) * 1.645 / 0.391 ≈ -1.77. A measured value of
                        // 0 or below leaves the z-score untouched.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.0624))));
                    }
                    // The lower bound 19 equals the child band's upper bound, so age 18 takes the
                    // power law and age 19 takes the linear equation. The prediction can therefore
                    // jump at the boundary. At height 175 a male gets about 4.59 at age 18 and
                    // about 5.53 at age 19 (-6.055 + 11.865 - 0.2793).
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // This is the adult linear equation in height and age. At height 175 and
                        // age 40: -6.055 + 11.865 - 0.588 = 5.222.
                        pParameter.setPredictedValue(-6.055 + 0.0678 * pPatient.getHeigth() - 0.0147 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 0.87185 is 1.645 * 0.53, so the LLN lies 1.645 SD below the corrected
                        // prediction. With 5.222 the LLN is 4.350. This line depends on the
                        // correction at the previous step having run already.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.87185);
                        // 0.53 is the SD that the 0.87185 offset above was built from. Measured
                        // 4.5 against 5.222 gives (4.5 - 5.222) / 0.53 ≈ -1.36.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.53);
                    }
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        // A new Knudson is created on every call instead of being kept in a field.
                        // It is given the same patient and parameter objects and writes its
                        // results straight into them, so nothing needs copying back here.
                        Knudson knudson = new Knudson();
                        // Knudson writes predicted, LLN and z-score into the same pParameter for
                        // ages 70 to 99 inclusive. Age 99 is the last age handled; 100 and over
                        // fall through every band.
                        knudson.fVC(pPatient, pParameter);
                    }                    
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // This is the female child FVC power law. Height 150 gives 10^(-2.704 +
                        // 2.8181 * 2.1761) = 10^3.4286 ≈ 2683, and /1000 gives 2.68.
                        pParameter.setPredictedValue((Math.Pow(10, -2.704 + 2.8181 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())))/ 1000);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 10^-0.0894 ≈ 0.814, so the 2.68 example gives an LLN of about 2.18.
                        pParameter.setLlnValue(Math.Pow(10, -2.704 + 2.8181 * (1 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())-0.0894)/ 1000);
                        // Measured 2.4 against a predicted 2.68 gives a span of 2.68 * (1 - 0.814)
                        // ≈ 0.499, so the z-score is -0.28 * 1.645 / 0.499 ≈ -0.92. The span uses
                        // the corrected predicted value, while the LLN above is built from the raw
                        // equation.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.0894))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult FVC in height and age. Height 165 and age 40 give -2.825 +
                        // 7.491 - 0.844 = 3.822, and the LLN below is then 3.822 - 0.662935 ≈
                        // 3.159 if the correction leaves the value unchanged.
                        pParameter.setPredictedValue(-2.825 + 0.0454 * pPatient.getHeigth() - 0.0211 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 0.662935 is 1.645 * 0.403, and 0.403 is the SD used in the z-score on
                        // the next line.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.662935);
                        // Measured 3.5 against 3.822 gives (3.5 - 3.822) / 0.403 ≈ -0.80. A
                        // measured value of 0 or below skips this line, so a z-score from an
                        // earlier call stays in place.
                        if (pParameter.getMeasuredValue()>0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.403);
                     }
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        Knudson knudson = new Knudson();
                        knudson.fVC(pPatient, pParameter);
                    } 
                    break;
            }
            // The name is set after the switch, so it is written on every path. That includes
            // paths that set nothing else and paths where Knudson already ran, and this name
            // replaces anything Knudson may have stored.
            pParameter.setParameterName("FVC");
        }
        /// <summary>
        /// FEV1 uses the same band layout as FVC. fIV1 repeats these equations and constants
        /// exactly.
        /// </summary>
        public void fEV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if(pPatient.getAge()>=0 && pPatient.getAge()<19) {
                       
                        // The scale is the same as in the FVC child equation, 10^a * h^b / 1000.
                        // Height 150 gives about 10^(-2.8652 + 2.8729 * 2.1761) / 1000 ≈ 2.53.
                        pParameter.setPredictedValue((Math.Pow(10, -2.8652 + 2.8729 * (1.0 / Math.Log(10)) * Math.Log(pPatient.getHeigth())))/ 1000);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 10^-0.076 ≈ 0.840, so the LLN is about 84% of the raw child prediction.
                        pParameter.setLlnValue( Math.Pow(10, -2.8652 + 2.8729 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())-0.076)/1000);
                        // The span is the corrected prediction P times (1 - 0.840) ≈ 0.160 P. For
                        // P = 2.4 and measured 2.0, that is -0.4 * 1.645 / 0.385 ≈ -1.71.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.076))));
                    }   
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        pParameter.setPredictedValue(-3.837 + 0.0499 * pPatient.getHeigth() - 0.0211 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 0.7238 is 1.645 * 0.44. Height 175 and age 40 give a predicted 4.05
                        // (-3.837 + 8.7325 - 0.844) and an LLN of 3.33.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.7238);
                        // Measured 3.6 against the 4.05 example gives (3.6 - 4.05) / 0.44 ≈ -1.02.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.44);
                    }                
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        Knudson knudson = new Knudson();
                        knudson.fEV1(pPatient, pParameter);
                    }                  
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Female child FEV1 power law, divided by 1000 like the male line. Height
                        // 150 gives 10^(-2.6056 + 2.7413 * 2.1761) / 1000 = 10^0.3597 / 1000 *
                        // 1000 ≈ 2.29.
                        pParameter.setPredictedValue((Math.Pow(10, -2.6056 + 2.7413 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())))/ 1000);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 10^-0.0966 ≈ 0.801, so the LLN is about 80% of the raw child prediction.
                        pParameter.setLlnValue( Math.Pow(10, -2.6056 + 2.7413 * (1 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.0966)/1000);
                        if (pParameter.getMeasuredValue()>0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.0966))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult FEV1. Height 165 and age 40 give -1.232 + 5.2305 - 1.0 =
                        // 2.9985. The LLN below is then about 2.49 before any correction changes
                        // the base.
                        pParameter.setPredictedValue(-1.232 + 0.0317 * pPatient.getHeigth() - 0.025 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 0.505015 is 1.645 * 0.307, and 0.307 is the SD used on the next line.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.505015);
                        // Measured 2.7 against 2.9985 gives (2.7 - 2.9985) / 0.307 ≈ -0.97.
                        if (pParameter.getMeasuredValue()>0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.307);
                     }  
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.fEV1(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV1");
        }
        /// <summary>
        /// PEF child values are not divided by 1000, unlike FVC and FEV1. Both sexes share one
        /// child equation and only the adult equations differ. pIF repeats this method's equations,
        /// and pEF60 and pIF60 are these values times 60.
        /// </summary>
        public void pEF(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                       
                        // Height 150 gives 10^(-4.3722 + 2.3422 * 2.1761) = 10^0.7247 ≈ 5.31.
                        pParameter.setPredictedValue(Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 10^-0.1434 ≈ 0.719, so 5.31 gives an LLN of about 3.82.
                        pParameter.setLlnValue( Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.1434));
                        // Measured 4.5 against the 5.31 example gives a span of 5.31 * (1 - 0.719)
                        // ≈ 1.49, so the z-score is -0.81 * 1.645 / 1.49 ≈ -0.89.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.1434))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        pParameter.setPredictedValue(-5.773 + 0.0945 * pPatient.getHeigth() - 0.0209 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 2.41815 is 1.645 * 1.47. Height 175 and age 40 give -5.773 + 16.5375 -
                        // 0.836 = 9.93, so the LLN is about 7.51.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 2.41815);
                        // Measured 8.5 against the 9.93 example gives (8.5 - 9.93) / 1.47 ≈ -0.97.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.47);
                    }
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        Knudson knudson = new Knudson();
                        knudson.pEF(pPatient, pParameter);
                    }                 
                    break;
                case 1://1femmina
                    // These child lines are identical to the male child band. Any difference
                    // between the sexes in this band can only come from the correction, which is
                    // passed the patient.
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        pParameter.setPredictedValue( Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue( Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.1434));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.1434))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult PEF. Height 165 and age 40 give 0.35 + 7.392 - 1.216 =
                        // 6.526, so the LLN below is about 4.82.
                        pParameter.setPredictedValue(0.35 + 0.0448 * pPatient.getHeigth() - 0.0304 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.7108 is 1.645 * 1.04, and 1.04 is the divisor on the next line.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.7108);
                        // Measured 6.0 against 6.526 gives (6.0 - 6.526) / 1.04 ≈ -0.51.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.04);
                    }                
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        Knudson knudson = new Knudson();
                        knudson.pEF(pPatient, pParameter);
                    }                   
                    break;
            }
            pParameter.setParameterName("PEF");
        }
        /// <summary>
        /// FEF75 shares one child equation between the sexes. The adult equations are specific to
        /// each sex.
        /// </summary>
        public void fEF75(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Child FEF75 power law with no division by 1000. Height 150 gives
                        // 10^(-4.5808 + 2.2116 * 2.1761) = 10^0.2318 ≈ 1.71, and the LLN below is
                        // about 1.71 * 0.669 ≈ 1.14.
                        pParameter.setPredictedValue( Math.Pow(10, -4.5808 + 2.2116 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 10^-0.1748 ≈ 0.669, which is the widest child LLN band of the flow
                        // parameters here.
                        pParameter.setLlnValue( Math.Pow(10, -4.5808 + 2.2116 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.1748));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.1748))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Male adult FEF75. Height 175 and age 40 give -1.34 + 4.5675 - 1.04 =
                        // 2.1875, so the LLN below is about 0.904.
                        pParameter.setPredictedValue(-1.34 + 0.0261 * pPatient.getHeigth() - 0.026 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.2831 is 1.645 * 0.78. The trailing digits are binary rounding of that
                        // product.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.2831000000000001);
                        // Measured 1.8 against 2.1875 gives (1.8 - 2.1875) / 0.78 ≈ -0.50.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.78);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.fEF75(pPatient, pParameter);
                    }                
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                       
                        pParameter.setPredictedValue( Math.Pow(10, -4.5808 + 2.2116 * (1.0 / Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue( Math.Pow(10, -4.5808 + 2.2116 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.1748));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.1748))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult FEF75. Height 165 and age 40 give 1.11 + 1.7325 - 1.0 =
                        // 1.8425.
                        pParameter.setPredictedValue(1.11 + 0.0105 * pPatient.getHeigth() - 0.025 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.13505 is 1.645 * 0.69, which matches the divisor in the z-score below.
                        // The 1.8425 example gives an LLN of about 0.707.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.13505);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.69);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.fEF75(pPatient, pParameter);
                    }                    
                    break;
            }
            pParameter.setParameterName("FEF75");
        }
        /// <summary>
        /// FEF25-75 shares one child equation between the sexes. The adult equations are specific
        /// to each sex.
        /// </summary>
        public void fEF2575(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Child FEF25-75 power law with no division by 1000. Height 150 gives
                        // 10^(-4.6651 + 2.3588 * 2.1761) = 10^0.4679 ≈ 2.94, and the LLN below is
                        // about 2.08.
                        pParameter.setPredictedValue( Math.Pow(10, -4.6651 + 2.3588 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 10^-0.1492 ≈ 0.709 of the raw child prediction.
                        pParameter.setLlnValue( Math.Pow(10, -4.6651 + 2.3588 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.1492));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.1492))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Male adult FEF25-75. Height 175 and age 40 give -1.157 + 6.86 - 1.72 =
                        // 3.983, so the LLN below is about 2.34.
                        pParameter.setPredictedValue(-1.157 + 0.0392 * pPatient.getHeigth() - 0.043 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // The SD for this equation is 1, so the LLN offset is exactly 1.645 and
                        // the z-score divides by 1.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.645);
                        // Dividing by 1 leaves the raw difference. Measured 3.0 against 3.983
                        // gives about -0.98.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1);
                    }    
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        Knudson knudson = new Knudson();
                        knudson.fEF2575(pPatient, pParameter);
                    }                
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        pParameter.setPredictedValue( Math.Pow(10, -4.6651 + 2.3588 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue( Math.Pow(10, -4.6651 + 2.3588 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.1492));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.1492))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult FEF25-75. Height 165 and age 40 give 1.1055 + 3.795 - 1.824
                        // = 3.0765, so the LLN below is about 1.96.
                        pParameter.setPredictedValue(1.1055 + 0.023 * pPatient.getHeigth() - 0.0456 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.1186 is 1.645 * 0.68.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.1186);
                        // Measured 2.5 against 3.0765 gives (2.5 - 3.0765) / 0.68 ≈ -0.85.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.68);
                    }               
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        Knudson knudson = new Knudson();
                        knudson.fEF2575(pPatient, pParameter);
                    }                  
                    break;
            }
            pParameter.setParameterName("FEF2575");
        }
        /// <summary>
        /// These are ratio equations that return a percentage rather than a volume. The child band
        /// depends only on height; the adult male band depends only on age, and the adult female
        /// band depends on age and weight.
        /// </summary>
        public void fEV1_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Height 150 gives 90.6043 - 6.156 = 84.45%.
                        pParameter.setPredictedValue(90.6043 - 0.04104 * pPatient.getHeigth());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                        pParameter.setLlnValue(90.6043 - 0.04104 * pPatient.getHeigth() - 9.08);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / 9.08);
                    
                       
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Age 40 gives 85.58 - 7.608 = 77.97%. 8.8172 on the line below is 1.645 *
                        // 5.36, so the LLN for this example is 69.15%.
                        pParameter.setPredictedValue(85.58 - 0.1902 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 8.817200000000001);
                        // Measured 70 against the 77.97 example gives (70 - 77.97) / 5.36 ≈ -1.49.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 5.36);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.fEV1_FVC(pPatient, pParameter);
                    }                    
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        pParameter.setPredictedValue(90.6043 - 0.04104 * pPatient.getHeigth());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 9.08 serves as the full LLN offset here. Height 150 gives an LLN of
                        // 75.37%.
                        pParameter.setLlnValue(90.6043 - 0.04104 * pPatient.getHeigth() - 9.08);
                        // This z-score divides by 9.08 with no 1.645 factor. Measured 80 against
                        // the 84.45 prediction at height 150 gives (80 - 84.45) / 9.08 ≈ -0.49.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 9.08);
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // This is the only adult equation in the class that reads weight. Age 40
                        // and weight 60 give 94.88 - 8.96 - 6.756 = 79.16%. 8.73495 below is 1.645
                        // * 5.31.
                        pParameter.setPredictedValue(94.88 - 0.224 * pPatient.getAge() - 0.1126 * pPatient.getWeigth());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 8.73495);
                        // Measured 75 against the 79.16 example gives (75 - 79.16) / 5.31 ≈ -0.78.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 5.31);
                     }   
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.fEV1_FVC(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV1/FVC");
        }
        /// <summary>
        /// FEV6 reuses the FVC equations and constants in both the child band and the adult band.
        /// </summary>
        public void fEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    // These child lines repeat fVC's male child equation, LLN exponent and z-score
                    // span, so a change to that equation has to be made here as well. At height
                    // 150 they give the same values as fVC.
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                       
                        pParameter.setPredictedValue((Math.Pow(10, -2.9236 + 2.936 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())))/ 1000);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(Math.Pow(10, -2.9236 + 2.936 * (1 / Math.Log(10)) * Math.Log(pPatient.getHeigth())-0.0624) / 1000);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.0624))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Same adult male equation and constants as fVC. Height 180 and age 60
                        // give -6.055 + 12.204 - 0.882 = 5.267, with an LLN of about 4.395.
                        pParameter.setPredictedValue(-6.055 + 0.0678 * pPatient.getHeigth() - 0.0147 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.87185);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.53);
                    }
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        Knudson knudson = new Knudson();
                        knudson.fEV6(pPatient, pParameter);
                    }                   
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                       
                        // Female child power law shared with fVC. Height 160 gives 10^(-2.704 +
                        // 2.8181 * 2.2041) / 1000 = 10^0.5074 / 1000 * 1000 ≈ 3.22. The LLN below
                        // is then about 3.22 * 0.814 ≈ 2.62.
                        pParameter.setPredictedValue((Math.Pow(10, -2.704 + 2.8181 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()))) / 1000);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(Math.Pow(10, -2.704 + 2.8181 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())-0.0894)/1000);
                        if (pParameter.getMeasuredValue()>0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.0894))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult equation shared with fVC. Height 160 and age 50 give -2.825
                        // + 7.264 - 1.055 = 3.384.
                        pParameter.setPredictedValue(-2.825 + 0.0454 * pPatient.getHeigth() - 0.0211 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.66092);
                        // Measured 3.0 against 3.384 gives (3.0 - 3.384) / 0.403 ≈ -0.95.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.403);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.fEV6(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEF6");
        }
        /// <summary>
        /// FEV3 uses linear equations in age and height even for children, so the child band has no
        /// log-space LLN. Each LLN offset is 1.645 times the SD used in the matching z-score:
        /// 0.968905 = 1.645 * 0.589, 0.965615 = 1.645 * 0.587, 0.83895 = 1.645 * 0.51 and 0.5922 =
        /// 1.645 * 0.36.
        /// </summary>
        public void fEV3(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    // Unlike the power-law bands, these linear equations accept any height. A
                    // height of zero gives a negative prediction rather than zero or NaN, and the
                    // z-score divisor here never depends on the prediction.
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Age 12 and height 150 give 0.792 + 7.7955 - 5.531 ≈ 3.06.
                        pParameter.setPredictedValue(0.066 * pPatient.getAge() + 0.05197 * (pPatient.getHeigth()) - 5.531);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.9689049999999999);
                        // Measured 2.5 against the 3.06 child example gives (2.5 - 3.0565) / 0.589
                        // ≈ -0.94.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.589);
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Height 175 and age 40 give 9.3625 - 1.084 - 3.512 ≈ 4.77.
                        pParameter.setPredictedValue(0.0535 *  (pPatient.getHeigth()) - 0.0271 * pPatient.getAge() - 3.512);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.965615);
                        // Measured 4.0 against the 4.77 adult example gives (4.0 - 4.7665) / 0.587
                        // ≈ -1.31.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.587);
                     }
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        Knudson knudson = new Knudson();
                        knudson.fEV3(pPatient, pParameter);
                    }                   
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Female child FEV3. Age 12 and height 150 give 1.032 + 4.95 - 3.417 =
                        // 2.565, and the LLN below is about 1.73.
                        pParameter.setPredictedValue(0.086 * pPatient.getAge() + 0.033 * ( pPatient.getHeigth()) - 3.417);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.83895);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.51);
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult FEV3. Height 165 and age 40 give 7.293 - 1.028 - 2.745 =
                        // 3.52, and the LLN below is about 2.93.
                        pParameter.setPredictedValue(0.0442 * pPatient.getHeigth() - 0.0257 * pPatient.getAge() - 2.745);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.5922);
                        // Measured 3.2 against 3.52 gives (3.2 - 3.52) / 0.36 ≈ -0.89.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.36);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                       knudson.fEV3(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV3");
        }
        /// <summary>
        /// The ratio is built from the FEV1 and FEV6 predictions of the same band, with each
        /// rounded to 2 decimals first. Only a predicted value is set; LLN and z-score are left as
        /// they were.
        /// </summary>
        public void fEV1_FEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // Both locals are assigned and read only inside the child and adult bands of one
            // gender case. The Knudson band and other gender codes never touch them, so no value
            // carries from one band to another.
            double fev1p, fev6p;
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Rounding before the division means the ratio matches the two predictions
                        // as they would be shown. An unrounded ratio can differ in the second
                        // decimal place.
                        fev1p = GlobalAPP.round((Math.Pow(10, -2.8652 + 2.8729 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()))) /1000, 2);
                        fev6p = GlobalAPP.round((Math.Pow(10, -2.9236 + 2.936 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()))) / 1000, 2);
                        // Adult example at height 175 and age 40: 4.05 / 5.22 * 100 ≈ 77.59%. If
                        // fev6p rounds to 0, the double division yields infinity or NaN and throws
                        // no exception.
                        pParameter.setPredictedValue(fev1p / fev6p * 100);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    if (pPatient.getAge() >= 19 && pPatient.getAge() < 70) {
                        // These are the same coefficients as the adult FEV1 and FEV6 (FVC)
                        // equations in this class. Changing one of them without the other changes
                        // this ratio.
                        fev1p = GlobalAPP.round(-3.837 + 0.0499 * pPatient.getHeigth() - 0.0211 * pPatient.getAge(), 2);
                        fev6p = GlobalAPP.round(-6.055 + 0.0678 * pPatient.getHeigth() - 0.0147 * pPatient.getAge(), 2);
                        pParameter.setPredictedValue(fev1p / fev6p * 100);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        Knudson knudson = new Knudson();
                        knudson.fEV1_FEV6(pPatient, pParameter);
                    }                    
                    break;
                case 1: //femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        fev1p = GlobalAPP.round(Math.Pow(10, -2.6056 + 2.7413 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()))/1000, 2);
                        fev6p = GlobalAPP.round(Math.Pow(10, -2.704 + 2.8181 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()))/1000, 2);
                        // Height 150 gives a female fev1p of 2.29 and an fev6p of 2.68, so the
                        // ratio is 2.29 / 2.68 * 100 ≈ 85.45%.
                        pParameter.setPredictedValue(fev1p / fev6p * 100);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }   
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        fev1p = GlobalAPP.round(-1.232 + 0.0317 * pPatient.getHeigth() - 0.025 * pPatient.getAge(), 2);
                        fev6p = GlobalAPP.round(-2.825 + 0.0454 * pPatient.getHeigth() - 0.0211 * pPatient.getAge(), 2);
                        // Height 165 and age 40 give an FEV1 of 2.9985, rounded to 3.00, and an
                        // FEV6 of 3.822, rounded to 3.82. The ratio is 3.00 / 3.82 * 100 ≈ 78.53%.
                        pParameter.setPredictedValue(fev1p / fev6p * 100);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
                    {
                        Knudson knudson = new Knudson();
                        knudson.fEV1_FEV6(pPatient, pParameter);
                    }
                    break;
            }
            pParameter.setParameterName("FEV1/FEV6");
        }
        /// <summary>
        /// FEF25 shares one child equation between the sexes. The adult LLN offsets are 1.645 times
        /// the adult SD: 2.81295 = 1.645 * 1.71 and 2.22075 = 1.645 * 1.35.
        /// </summary>
        public void fEF25(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // The child FEF25 equation is shared by both sexes. Height 150 gives
                        // 10^(-4.0164 + 2.1541 * 2.1761) = 10^0.6711 ≈ 4.69, and the LLN below is
                        // about 4.69 * 0.723 ≈ 3.39.
                        pParameter.setPredictedValue( Math.Pow(10, -4.0164 + 2.1541 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // The brackets are placed differently from the other child lines, but (1 /
                        // ln 10 * ln h) is still log10 h, so the value is the same.
                        pParameter.setLlnValue( Math.Pow(10, -4.0164 + 2.1541 * (1 /  Math.Log(10) * Math.Log(pPatient.getHeigth()))-0.1408));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.1408))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Male adult FEF25. Height 175 and age 40 give -0.47 + 9.555 - 1.16 =
                        // 7.925, so the LLN below is about 5.11.
                        pParameter.setPredictedValue(-0.47 + 0.0546 * pPatient.getHeigth() - 0.029 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 2.81295);
                        // Measured 7.0 against 7.925 gives (7.0 - 7.925) / 1.71 ≈ -0.54.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.71);
                    }
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        Knudson knudson = new Knudson();
                        knudson.fEF25(pPatient, pParameter);
                    }                                      
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        pParameter.setPredictedValue( Math.Pow(10, -4.0164 + 2.1541 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue( Math.Pow(10, -4.0164 + 2.1541 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.1408));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.1408))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult FEF25. Height 165 and age 40 give 1.6 + 5.313 - 1.0 =
                        // 5.913, so the LLN below is about 3.69.
                        pParameter.setPredictedValue(1.6 + 0.0322 * pPatient.getHeigth() - 0.025 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 2.2207500000000002);
                        // Measured 5.0 against 5.913 gives (5.0 - 5.913) / 1.35 ≈ -0.68.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.35);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.fEF25(pPatient, pParameter);
                    }                   
                    break;
            }
            pParameter.setParameterName("FEF25");
        }
        /// <summary>
        /// FEF50 shares one child equation between the sexes. The child LLN factor is 10^-0.1378 ≈
        /// 0.728.
        /// </summary>
        public void fEF50(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Height 150 gives 10^(-4.2168 + 2.1771 * 2.1761) = 10^0.5208 ≈ 3.32, so
                        // the LLN below is about 3.32 * 0.728 ≈ 2.42.
                        pParameter.setPredictedValue( Math.Pow(10, -4.2168 + 2.1771 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue( Math.Pow(10, -4.2168 + 2.1771 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.1378));
                        // The span is the corrected prediction times (1 - 0.728) = 0.272. Measured
                        // 3.0 against 3.32 gives -0.32 * 1.645 / 0.903 ≈ -0.58.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.1378))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Male adult FEF50. Height 175 and age 40 give -2.4 + 9.0475 - 1.588 =
                        // 5.0595, so the LLN below is about 2.92.
                        pParameter.setPredictedValue(-2.4 + 0.0517 * pPatient.getHeigth() - 0.0397 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 2.1385);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.34);
                    }
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        Knudson knudson = new Knudson();
                        knudson.fEF50(pPatient, pParameter);
                    }                   
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        pParameter.setPredictedValue( Math.Pow(10, -4.2168 + 2.1771 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue( Math.Pow(10, -4.2168 + 2.1771 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.1378));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.1378))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult FEF50. Height 165 and age 40 give 1.615 + 3.993 - 1.672 =
                        // 3.936, so the LLN below is about 2.41.
                        pParameter.setPredictedValue(1.615 + 0.0242 * pPatient.getHeigth() - 0.0418 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 1.521625 is 1.645 * 0.925.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.521625);
                        // Measured 3.5 against 3.936 gives (3.5 - 3.936) / 0.925 ≈ -0.47.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.925);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.fEF50(pPatient, pParameter);
                    }                    
                    break;
            }
            pParameter.setParameterName("FEF50");
        }
        /// <summary>
        /// Inspiratory vital capacity reuses the FVC equations and constants unchanged for every
        /// band.
        /// </summary>
        public void fIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    // These lines are identical to fVC's male child band. A change to that child
                    // equation must be repeated here, in fEV6, and in the FVC parts of fEV1_FEV6
                    // and fEV3_FVC, because none of them calls fVC.
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        pParameter.setPredictedValue(Math.Pow(10, -2.9236 + 2.936 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()))/1000);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue( Math.Pow(10, -2.9236 + 2.936 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())-0.0624)/1000);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.0624))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // This adult male equation also appears in fVC, fEV6, eVC, iVC and vC, as
                        // the VC term in iC, and as the denominators in fEV1_FEV6 and fEV3_FVC.
                        // Each copy is independent.
                        pParameter.setPredictedValue(-6.055 + 0.0678 * pPatient.getHeigth() - 0.0147 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.87185);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.53);
                    }
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        Knudson knudson = new Knudson();
                        knudson.fIVC(pPatient, pParameter);
                    }                    
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Female child equation shared with fVC. Height 140 gives 10^(-2.704 +
                        // 2.8181 * 2.1461) / 1000 = 10^0.3440 / 1000 * 1000 ≈ 2.21, with an LLN of
                        // about 1.80.
                        pParameter.setPredictedValue(Math.Pow(10, -2.704 + 2.8181 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())) / 1000);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue( Math.Pow(10, -2.704 + 2.8181 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.0894) / 1000);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - System.Math.Pow(10, -0.0894))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult example: height 170 and age 30 give -2.825 + 7.718 - 0.633
                        // = 4.26, so the LLN below is about 3.60.
                        pParameter.setPredictedValue(-2.825 + 0.0454 * pPatient.getHeigth() - 0.0211 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.662935);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.403);
                    }
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        Knudson knudson = new Knudson();
                        knudson.fIVC(pPatient, pParameter);
                    }                   
                    break;
            }
            pParameter.setParameterName("FIVC");
        }
        /// <summary>
        /// FIV1 reuses the FEV1 equations and constants unchanged for every band.
        /// </summary>
        public void fIV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                       
                        // Male child equation shared with fEV1. Height 140 gives 10^(-2.8652 +
                        // 2.8729 * 2.1461) / 1000 = 10^0.3004 / 1000 * 1000 ≈ 2.00, and the LLN
                        // below is about 1.68.
                        pParameter.setPredictedValue(Math.Pow(10, -2.8652 + 2.8729 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())) / 1000);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue( Math.Pow(10, -2.8652 + 2.8729 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.076) / 1000);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.076))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Male adult equation shared with fEV1. Height 180 and age 30 give -3.837
                        // + 8.982 - 0.633 = 4.512, so the LLN below is about 3.79.
                        pParameter.setPredictedValue(-3.837 + 0.0499 * pPatient.getHeigth() - 0.0211 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.7238);
                        // Measured 4.0 against 4.512 gives (4.0 - 4.512) / 0.44 ≈ -1.16.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.44);
                    }
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        Knudson knudson = new Knudson();
                        knudson.fIV1(pPatient, pParameter);
                    }                    
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                       
                        // Female child equation shared with fEV1. Height 140 gives 10^0.2776 /
                        // 1000 * 1000 ≈ 1.89, and the LLN below is about 1.89 * 0.801 ≈ 1.52.
                        pParameter.setPredictedValue(Math.Pow(10, -2.6056 + 2.7413 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())) / 1000);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue( Math.Pow(10, -2.6056 + 2.7413 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.0966) / 1000);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.0966))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult equation shared with fEV1. Height 160 and age 60 give
                        // -1.232 + 5.072 - 1.5 = 2.34, so the LLN below is about 1.83.
                        pParameter.setPredictedValue(-1.232 + 0.0317 * pPatient.getHeigth() - 0.025 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.505015);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.307);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.fIV1(pPatient, pParameter);
                    }                    
                    break;
            }
            pParameter.setParameterName("FIV1");
        }
        /// <summary>
        /// FIV1/FIVC reuses the FEV1/FVC percentage equations: height-only for children, age-only
        /// for adult males, and age and weight for adult females.
        /// </summary>
        public void fIV1_FIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {        
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Height-only child percentage. Height 150 gives 90.6043 - 6.156 ≈ 84.45%.
                        pParameter.setPredictedValue(90.6043 - 0.04104 * pPatient.getHeigth());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // Here the LLN subtracts 9.08 from the corrected prediction, and the
                        // z-score below divides by 4.54, half of 9.08. An uncorrected 84.45 gives
                        // an LLN of 75.37, and measured 80 gives (80 - 84.45) / 4.54 ≈ -0.98.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 9.08);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 4.54);
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // This adult male percentage depends on age alone. Age 60 gives 85.58 -
                        // 11.412 = 74.17, so the LLN below is about 65.35.
                        pParameter.setPredictedValue(85.58 - 0.1902 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 8.817200000000001);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 5.36);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.fIV1_FIVC(pPatient, pParameter);
                    }                    
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        pParameter.setPredictedValue(90.6043 - 0.04104 * pPatient.getHeigth());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 9.08);
                        // This female child z-score scales the deviation by 1.645 / 9.08. Measured
                        // 80 against 84.45 gives -4.45 * 1.645 / 9.08 ≈ -0.81.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / 9.08);
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Weight enters only here and in the matching female adult lines of
                        // fEV1_FVC and fEV1_VC. Age 30 and weight 70 give 94.88 - 6.72 - 7.882 ≈
                        // 80.28, with an LLN of about 71.54.
                        pParameter.setPredictedValue(94.88 - 0.224 * pPatient.getAge() - 0.1126 * pPatient.getWeigth());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 8.73495);
                        // Measured 75 against 80.28 gives (75 - 80.28) / 5.31 ≈ -0.99.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 5.31);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.fIV1_FIVC(pPatient, pParameter);
                    }                 
                    break;
            }
            pParameter.setParameterName("FIV1/FIVC");
        }
        /// <summary>
        /// PIF reuses the PEF equations and constants unchanged for every band.
        /// </summary>
        public void pIF(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {                        
                        // Same child equation as pEF, with no division by 1000. Height 130 gives
                        // 10^(-4.3722 + 2.3422 * 2.1139) = 10^0.5791 ≈ 3.79, and the LLN below is
                        // about 2.73.
                        pParameter.setPredictedValue(Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue( Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.1434));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 -  Math.Pow(10, -0.1434))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Male adult PIF. Height 180 and age 30 give -5.773 + 17.01 - 0.627 =
                        // 10.61, so the LLN below is about 8.19.
                        pParameter.setPredictedValue(-5.773 + 0.0945 * pPatient.getHeigth() - 0.0209 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 2.41815);
                        // Measured 9.0 against 10.61 gives (9.0 - 10.61) / 1.47 ≈ -1.10.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.47);
                     }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.pIF(pPatient, pParameter);
                    }                    
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                       
                        pParameter.setPredictedValue(Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue( Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) -0.1434));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 -  Math.Pow(10, -0.1434))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult PIF. Height 160 and age 30 give 0.35 + 7.168 - 0.912 =
                        // 6.606, so the LLN below is about 4.90.
                        pParameter.setPredictedValue(0.35 + 0.0448 * pPatient.getHeigth() - 0.0304 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 1.7108);
                        // Measured 6.0 against 6.606 gives (6.0 - 6.606) / 1.04 ≈ -0.58.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.04);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.pIF(pPatient, pParameter);
                    }                    
                    break;
            }
            pParameter.setParameterName("PIF");
        }
        /// <summary>
        /// FEV1/VC is a percentage. Children get a ratio of the FEV1 and VC child predictions, each
        /// rounded to 2 decimals. Adults get the same equations as FEV1/FVC. The child bands set
        /// only a predicted value and leave LLN and z-score untouched.
        /// </summary>
        public void fEV1_VC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // fev1p and fvcp are filled only in the child bands. The adult bands compute their
            // percentage directly and never read these locals.
            double fev1p, fvcp;
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // The 100 sits inside the rounded numerator, so fev1p is 100 times the
                        // FEV1 child prediction, rounded to 2 decimals, and the quotient below is
                        // already a percentage with no later * 100. At height 150 that is about
                        // 243.49 / 2.97 ≈ 82.0.
                        fev1p = GlobalAPP.round(100 * Math.Pow(10, -2.8652 + 2.8729 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())) / 1000,2);
                        // This is the same VC child power law used by eVC, iVC and vC.
                        fvcp = GlobalAPP.round(Math.Pow(10, -2.5768 + 2.7799 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())) / 1000,2);
                        pParameter.setPredictedValue(fev1p / fvcp);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Same age-only equation as the adult male band of fEV1_FVC. Age 25 gives
                        // 85.58 - 4.755 = 80.83, so the LLN below is about 72.01.
                        pParameter.setPredictedValue(85.58 - 0.1902 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 8.817200000000001);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 5.36);
                     }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.fEV1_VC(pPatient, pParameter);
                    }                   
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        fev1p = GlobalAPP.round(Math.Pow(10, -2.6056 + 2.7413 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()))/1000, 2);
                        fvcp = GlobalAPP.round(Math.Pow(10, -2.297 + 2.6361 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()))/1000,2);
                        // Height 150 gives an FEV1 of about 2.41 and a VC of about 10^(-2.297 +
                        // 2.6361 * 2.1761) / 1000 ≈ 2.85, so the ratio is about 84.6%.
                        pParameter.setPredictedValue(fev1p / fvcp * 100);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Same age-and-weight equation as fEV1_FVC's adult female band. Age 50 and
                        // weight 65 give 94.88 - 11.2 - 7.319 ≈ 76.36, so the LLN below is about
                        // 67.63.
                        pParameter.setPredictedValue(94.88 - 0.224 * pPatient.getAge() - 0.1126 * pPatient.getWeigth());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 8.73495);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 5.31);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.fEV1_VC(pPatient, pParameter);
                    }                    
                    break;
            }
            pParameter.setParameterName("FEV1/VC");
        }
        /// <summary>
        /// FEV3/FVC is the FEV3 prediction divided by the FVC prediction, times 100, with no
        /// rounding of either part. Only a predicted value is set; no LLN or z-score is written.
        /// </summary>
        public void fEV3_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // The numerator is the linear FEV3 child equation and the denominator is
                        // the FVC child power law, so the two parts use different equation forms.
                        pParameter.setPredictedValue((0.066 * pPatient.getAge() + 0.05197 *  pPatient.getHeigth() - 5.531) / (Math.Pow(10, -2.9236 + 2.936 * (1 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())) / 1000) * 100);
                        // The correction is applied once, to the finished percentage, not
                        // separately to the FEV3 and FVC parts.
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Height 175 and age 40 give 4.7665 / 5.222 * 100 ≈ 91.3%. A denominator
                        // of 0 yields infinity or NaN, not an exception.
                        pParameter.setPredictedValue((0.0535 * pPatient.getHeigth() - 0.0271 * pPatient.getAge() - 3.512) / (-6.055 + 0.0678 * pPatient.getHeigth() - 0.0147 * pPatient.getAge()) * 100);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                     }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.fEV3_FVC(pPatient, pParameter);
                    }                    
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Female child example: age 12 and height 150 give an FEV3 of 2.565 over
                        // an FVC of about 2.682, which is about 95.6%.
                        pParameter.setPredictedValue((0.086 * pPatient.getAge() + 0.033 * pPatient.getHeigth() - 3.417) / (Math.Pow(10, -2.704 + 2.8181 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())) / 1000) * 100);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                     }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Height 165 and age 40 give an FEV3 of 3.52 over an FVC of 3.822, which
                        // is about 92.1%. The denominator is the female adult FVC equation, so it
                        // has to change with fVC.
                        pParameter.setPredictedValue((0.0442 * pPatient.getHeigth() - 0.0257 * pPatient.getAge() - 2.745) / (-2.825 + 0.0454 * pPatient.getHeigth() - 0.0211 * pPatient.getAge()) * 100);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                     }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.fEV3_FVC(pPatient, pParameter);
                    }                   
                    break;
            }
            pParameter.setParameterName("FEV3/FVC");
        }
        /// <summary>
        /// EVC, IVC and VC are three methods with identical bodies. Children use the VC power law;
        /// adults reuse the FVC linear equations and their SDs.
        /// </summary>
        public void eVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                   if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Height 150 gives 10^(-2.5768 + 2.7799 * 2.1761) / 1000 ≈ 3.14.
                        pParameter.setPredictedValue(Math.Pow(10, -2.5768 + 2.7799 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())) / 1000);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 10^-0.0588 ≈ 0.873, so 3.14 gives an LLN of about 2.74.
                        pParameter.setLlnValue(Math.Pow(10, -2.5768 + 2.7799 * (1 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())-0.0588) / 1000);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.0588))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        pParameter.setPredictedValue(-6.055 + 0.0678 * pPatient.getHeigth() - 0.0147 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.87185);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.53);
                     }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.eVC(pPatient, pParameter);
                    }                  
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        pParameter.setPredictedValue(Math.Pow(10, -2.297 + 2.6361 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())) / 1000);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 10^-0.083 ≈ 0.826 of the raw female child prediction.
                        pParameter.setLlnValue(Math.Pow(10, -2.297 + 2.6361 * (1 / Math.Log(10)) * Math.Log(pPatient.getHeigth())-0.083) / 1000);
                        // The span is the corrected prediction times (1 - 0.826) ≈ 0.174. A
                        // prediction of 2.75 and measured 2.5 give -0.25 * 1.645 / 0.478 ≈ -0.86.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.083))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // This female adult band matches fVC's, so height 165 and age 40 give
                        // 3.822 with an LLN of about 3.159.
                        pParameter.setPredictedValue(-2.825 + 0.0454 * pPatient.getHeigth() - 0.0211 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.662935);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.403);
                     }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.eVC(pPatient, pParameter);
                    }                    
                    break;
            }
            pParameter.setParameterName("EVC");
        }
        /// <summary>
        /// The body matches eVC line for line, and only the name written at the end differs. An
        /// equation change made in eVC must be repeated here and in vC, because neither calls the
        /// other.
        /// </summary>
        public void iVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Height 150 gives 10^(-2.5768 + 2.7799 * 2.1761) / 1000 = 10^0.4725 /
                        // 1000 * 1000 ≈ 2.97. The LLN below is then about 2.97 * 0.873 ≈ 2.59.
                        pParameter.setPredictedValue(Math.Pow(10, -2.5768 + 2.7799 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())) / 1000);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(Math.Pow(10, -2.5768 + 2.7799 * (1 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())-0.0588) / 1000);
                        // Measured 2.7 against 2.97 gives a span of 2.97 * 0.127 ≈ 0.376, so the
                        // z-score is -0.27 * 1.645 / 0.376 ≈ -1.17.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.0588))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        pParameter.setPredictedValue(-6.055 + 0.0678 * pPatient.getHeigth() - 0.0147 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.87185);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.53);
                     }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.iVC(pPatient, pParameter);
                    }                    
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Female VC child power law. Height 150 gives 10^(-2.297 + 2.6361 *
                        // 2.1761) / 1000 = 10^0.4394 / 1000 * 1000 ≈ 2.75, with an LLN of about
                        // 2.27.
                        pParameter.setPredictedValue(Math.Pow(10, -2.297 + 2.6361 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())) / 1000);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(Math.Pow(10, -2.297 + 2.6361 * (1 / Math.Log(10)) * Math.Log(pPatient.getHeigth())-0.083) / 1000);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.083))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult example: height 155 and age 55 give -2.825 + 7.037 - 1.1605
                        // ≈ 3.05, so the LLN below is about 2.39.
                        pParameter.setPredictedValue(-2.825 + 0.0454 * pPatient.getHeigth() - 0.0211 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.662935);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.403);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.iVC(pPatient, pParameter);
                    }                    
                    break;
            }
            pParameter.setParameterName("IVC");
        }
        /// <summary>
        /// IC is VC minus ERV. The adult lines expand the VC equation minus the adult ERV equation
        /// from eRV term by term, so those coefficients must stay in step with eRV. Children
        /// subtract a separate linear height and age term from the VC power law. Only a predicted
        /// value is set.
        /// </summary>
        public void iC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Male child IC is the VC power law minus the linear term. Age 12 and
                        // height 150 give about 2.97 - (-2.45 + 3.84 - 0.1404) = 2.97 - 1.25 ≈
                        // 1.72. A tall young child can make the subtracted term larger than it is
                        // for a short one of the same age.
                        pParameter.setPredictedValue(Math.Pow(10, -2.5768 + 2.7799 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())) / 1000 - (-2.45 + 0.0256 * pPatient.getHeigth() - 0.0117 * pPatient.getAge()));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                     }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Height 175 and age 40 give VC 5.222 minus ERV (0.14 + 1.799 - 0.52 =
                        // 1.419), which is 3.80.
                        pParameter.setPredictedValue(-6.055 + 0.0678 * pPatient.getHeigth() - 0.0147 * pPatient.getAge() - 0.14 - 0.01028 * pPatient.getHeigth() + 0.013 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                     }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.iC(pPatient, pParameter);
                    }                    
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Female child example: age 12 and height 150 give about 2.75 - (-0.761 +
                        // 2.448 - 0.204) = 2.75 - 1.483 ≈ 1.27.
                        pParameter.setPredictedValue(Math.Pow(10, -2.297 + 2.6361 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())) / 1000 - (-0.761 + 0.01632 * pPatient.getHeigth() - 0.017 * pPatient.getAge()));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                     }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // The female adult ERV part is 1 + 0.00428 h - 0.015 a, which matches eRV.
                        // It is subtracted term by term here.
                        pParameter.setPredictedValue(-2.825 + 0.0454 * pPatient.getHeigth() - 0.0211 * pPatient.getAge() - 1 - 0.00428 * pPatient.getHeigth() + 0.015 * pPatient.getAge());
                        // Height 165 and age 40 give a VC of 3.822 minus an ERV of 1.106, about
                        // 2.72 before the correction.
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                     }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.iC(pPatient, pParameter);
                    }                    
                    break;
            }
            pParameter.setParameterName("IC");
        }
        /// <summary>
        /// This is the third copy of the eVC body. Its child power laws are also the VC parts of
        /// fEV1_VC and iC, so a change there needs to be made in all of them.
        /// </summary>
        public void vC(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        pParameter.setPredictedValue(Math.Pow(10, -2.5768 + 2.7799 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())) / 1000);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(Math.Pow(10, -2.5768 + 2.7799 * (1 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())-0.0588) / 1000);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.0588))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Height 165 and age 60 give -6.055 + 11.187 - 0.882 = 4.25, so the LLN
                        // below is about 3.38.
                        pParameter.setPredictedValue(-6.055 + 0.0678 * pPatient.getHeigth() - 0.0147 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.87185);
                        // Measured 4.0 against 4.25 gives (4.0 - 4.25) / 0.53 ≈ -0.47.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.53);
                     }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.vC(pPatient, pParameter);
                    }                    
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        pParameter.setPredictedValue(Math.Pow(10, -2.297 + 2.6361 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())) / 1000);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(Math.Pow(10, -2.297 + 2.6361 * (1 / Math.Log(10)) * Math.Log(pPatient.getHeigth())-0.083) / 1000);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.083))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        pParameter.setPredictedValue(-2.825 + 0.0454 * pPatient.getHeigth() - 0.0211 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 0.662935);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.403);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.vC(pPatient, pParameter);
                    }                   
                    break;
            }
            pParameter.setParameterName("VC");
        }
        /// <summary>
        /// ERV has an equation only for ages 19 to under 70. Every other age, including children,
        /// negative ages and ages over 99, is handed to Knudson by the else branch. Only a
        /// predicted value is set.
        /// </summary>
        public void eRV(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // The else branches sit inside the two gender cases, so a gender code other than 0 or
            // 1 reaches neither the equations nor Knudson and gets only the name.
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Height 175 and age 40 give 0.14 + 1.799 - 0.52 ≈ 1.42.
                        pParameter.setPredictedValue(0.14 + 0.01028 * pPatient.getHeigth() - 0.013 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    else {
                        Knudson knudson = new Knudson();
                        knudson.eRV(pPatient, pParameter);
                    }  
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult ERV. Height 165 and age 40 give 1 + 0.7062 - 0.6 ≈ 1.106,
                        // the same ERV that iC subtracts term by term.
                        pParameter.setPredictedValue(1 + 0.00428 * pPatient.getHeigth() - 0.015 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                     }
                    else {
                        Knudson knudson = new Knudson();
                        knudson.eRV(pPatient, pParameter);
                    }                 
                    break;
            }
            pParameter.setParameterName("ERV");
        }
        /// <summary>
        /// MVV uses an if / else-if / else chain, so every age outside 0..69 goes to Knudson,
        /// including ages over 99 and negative ages. Only a predicted value is set.
        /// </summary>
        public void mVV(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // The child equation is the same for both sexes and depends only on
                        // height. Height 150 gives 225 - 134 = 91.
                        pParameter.setPredictedValue(1.5 * pPatient.getHeigth() - 134);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    else if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Height 175 and age 40 give -37.948 + 208.705 - 32.648 ≈ 138.1.
                        pParameter.setPredictedValue(-37.948 + 1.1926 * pPatient.getHeigth() - 0.81621 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    else {
                        Knudson knudson = new Knudson();
                        knudson.mVV(pPatient, pParameter);
                    }
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // This is the same height-only line as the male child band. A height below
                        // about 89.3 (134 / 1.5) gives a negative prediction, and nothing here
                        // clamps it.
                        pParameter.setPredictedValue(1.5 * pPatient.getHeigth() - 134);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    }
                    else if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult MVV. Height 165 and age 40 give -4.869 + 138.91 - 27.40 ≈
                        // 106.6.
                        pParameter.setPredictedValue(-4.869 + 0.84188 * pPatient.getHeigth() - 0.68503 * pPatient.getAge());
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                     }
                    else {
                        Knudson knudson = new Knudson();
                        knudson.mVV(pPatient, pParameter);
                    }                    
                    break;
            }
            pParameter.setParameterName("MVV");
        }
        /// <summary>
        /// PEF60 is the PEF prediction multiplied by 60, so every value is 60 times the matching
        /// PEF value.
        /// </summary>
        public void pEF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Height 150 gives 60 * 5.31 ≈ 318.
                        pParameter.setPredictedValue(60 * Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // The LLN is 60 times the PEF child LLN, so height 150 gives about 60 *
                        // 3.81 ≈ 229.
                        pParameter.setLlnValue(60 * Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.1434));
                        // The deviation and the span both scale with the stored prediction, so the
                        // factor of 60 cancels. Measured 270 against 318.2 gives -48.2 * 1.645 /
                        // (318.2 * 0.281) ≈ -0.89.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.1434))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Height 175 and age 40 give 9.93 * 60 ≈ 595.7.
                        pParameter.setPredictedValue((-5.773 + 0.0945 * pPatient.getHeigth() - 0.0209 * pPatient.getAge()) * 60);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 145.089 is 1.645 * 88.2, and 88.2 is the adult PEF SD of 1.47 times 60.
                        // The LLN for the example is about 450.6.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 145.089);
                        // Measured 500 against the 595.7 example gives (500 - 595.7) / 88.2 ≈
                        // -1.09.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 88.2);
                    }
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        Knudson knudson = new Knudson();
                        knudson.pEF60(pPatient, pParameter);
                    }      
                                       
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                       
                        pParameter.setPredictedValue(60 * Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(60 * Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.1434));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 - Math.Pow(10, -0.1434))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Female adult PEF times 60. Height 165 and age 40 give 6.526 * 60 ≈
                        // 391.6, so the LLN below is about 288.9.
                        pParameter.setPredictedValue((0.35 + 0.0448 * pPatient.getHeigth() - 0.0304 * pPatient.getAge()) * 60);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        // 102.648 is 1.645 * 62.4, and 62.4 is the female PEF SD of 1.04 times 60.
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 102.64800000000001);
                        // The trailing digits are binary rounding of 62.4. Measured 350 against
                        // 391.6 gives (350 - 391.6) / 62.4 ≈ -0.67.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 62.400000000000006);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.pEF60(pPatient, pParameter);
                    }                   
                    break;
            }
            pParameter.setParameterName("PEF60");
        }
        /// <summary>
        /// PIF60 repeats PEF60's predicted and LLN equations. In the adult band the z-score divides
        /// by the SD scaled by 60: 88.2 = 1.47 * 60 and 62.4 = 1.04 * 60.
        /// </summary>
        public void pIF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            switch (pPatient.getGender()) {
                case 0://0 male
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        // Height 130 gives 60 * 3.79 ≈ 227.6, and the LLN below is about 60 * 2.73
                        // ≈ 163.6.
                        pParameter.setPredictedValue(60 * Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(60 * Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.1434));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 -  Math.Pow(10, -0.1434))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Height 180 and age 30 give 10.61 * 60 ≈ 636.6, so the LLN below is about
                        // 491.5.
                        pParameter.setPredictedValue((-5.773 + 0.0945 * pPatient.getHeigth() - 0.0209 * pPatient.getAge()) * 60);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 145.089);
                        // Measured 600 against 636.6 gives (600 - 636.6) / 88.2 ≈ -0.41.
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 88.2);
                     }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.pIF60(pPatient, pParameter);
                    }                    
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=0 && pPatient.getAge()<19) {
                        pParameter.setPredictedValue(60 * Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth())));
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(60 * Math.Pow(10, -4.3722 + 2.3422 * (1.0 /  Math.Log(10)) * Math.Log(pPatient.getHeigth()) - 0.1434));
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) * 1.645 / (pParameter.getPredictedValue() * (1 -  Math.Pow(10, -0.1434))));
                    }
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // Height 160 and age 30 give 6.606 * 60 ≈ 396.4, so the LLN below is about
                        // 293.7.
                        pParameter.setPredictedValue((0.35 + 0.0448 * pPatient.getHeigth() - 0.0304 * pPatient.getAge()) * 60);
                        pParameter.setPredictedValue(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                        pParameter.setLlnValue(pParameter.getPredictedValue() - 102.64800000000001);
                        if (pParameter.getMeasuredValue() > 0) pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 62.400000000000006);
                    }
                    if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                        Knudson knudson = new Knudson();
                        knudson.pIF60(pPatient, pParameter);
                    }                
                    break;
            }
            pParameter.setParameterName("PIF60");
        }
        /// <summary>
        /// This solves the adult FEV1 equation backwards for age. The predicted value written here
        /// is an age computed from the measured FEV1, not a lung volume. The band is still chosen
        /// by the patient's real age. Patients under 19 and gender codes other than 0 or 1 get no
        /// value.
        /// </summary>
        public void eLA(PeakFlowPatient pPatient, SpiroParameter pParameter)
        {
            // No LLN or z-score is written here. The measured value goes through
            // ethniGroupCorrectionELA, and the predicted value is corrected by nothing else.
            switch (pPatient.getGender()) {
                case 0://0 male
                    // The real age only chooses which equation is inverted, and the result is not
                    // held to that band. A 30-year-old male at height 175 with a corrected FEV1 of
                    // 2.5 gets -(2.5 + 3.837 - 8.7325) / 0.0211 ≈ 113.5. A corrected FEV1 of 5.5
                    // gives about -28.6.
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // FEV1 = -3.837 + 0.0499 h - 0.0211 a, rearranged, gives a = -(FEV1 +
                        // 3.837 - 0.0499 h) / 0.0211. For height 175 and a corrected FEV1 of 3.5:
                        // -(3.5 + 3.837 - 8.7325) / 0.0211 ≈ 66.1.
                        pParameter.setPredictedValue(-(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrectionELA(pParameter.getMeasuredValue(), pPatient) + 3.837 - 0.0499 * pPatient.getHeigth()) / 0.0211);
                    }
                    // The line below rearranges FEV1 = -6.5147 + 0.0665 h - 0.0292 a. Height 170
                    // and a corrected FEV1 of 2.5 give -(2.5 + 6.5147 - 11.305) / 0.0292 ≈ 78.4.
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        // Patients aged 70 to 99 are solved here from their own height coefficient
                        // and age slope, not through Knudson.
                        pParameter.setPredictedValue(-(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrectionELA(pParameter.getMeasuredValue(), pPatient) + 6.5147 - 0.0665 * pPatient.getHeigth()) / 0.0292);
                    }
                    break;
                case 1://1femmina
                    if (pPatient.getAge()>=19 && pPatient.getAge()<70) {
                        // This is the female adult FEV1 equation -1.232 + 0.0317 h - 0.025 a
                        // solved for a. Height 165 and a corrected FEV1 of 2.8 give -(2.8 + 1.232
                        // - 5.2305) / 0.025 ≈ 47.9.
                        pParameter.setPredictedValue(-(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrectionELA(pParameter.getMeasuredValue(), pPatient) + 1.232 - 0.0317 * pPatient.getHeigth()) / 0.025);
                    }
                    // The line below rearranges FEV1 = 2.654 + 0.0143 h - 0.0397 a. Height 160 and
                    // a corrected FEV1 of 1.8 give (2.654 + 2.288 - 1.8) / 0.0397 ≈ 79.1.
                    if (pPatient.getAge()>=70 && pPatient.getAge()<=99) {
                        pParameter.setPredictedValue(-(this.MIR_ATS_EtnhicCorrection.ethniGroupCorrectionELA(pParameter.getMeasuredValue(), pPatient) - 2.654 - 0.0143 * pPatient.getHeigth()) / 0.0397);
                    }
                    break;
            }
            pParameter.setParameterName("ELA");
        }
    }
}
