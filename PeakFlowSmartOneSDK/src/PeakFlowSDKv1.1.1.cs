/*
 * Reads one packet from a peak flow meter and turns it into results with predicted targets.
 * parseData first checks a checksum, then decodes big-endian 16-bit fields into a PeakFlowResults.
 * It then builds a PeakFlowPatient from the caller's demographics. That constructor asks
 * Predicted.getValue for FVC, FEV1 and PEF values, picking the predictor by ethnicity code, and
 * parseData copies two of those values into the results. The patient object also keeps running
 * area sums during a blow and best-blow values between getQualityMessage calls, so one instance
 * should follow one session in order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PeakFlowSmartOneSDK
{
    /// <summary>
    /// Eager singleton: the static initializer creates the only instance and the private
    /// constructor stops any other.
    /// </summary>
    public class GlobalAPP 
    {
        private static GlobalAPP ourInstance = new GlobalAPP();
        private Object[] aValue;

        public static GlobalAPP getInstance()
        {
            return ourInstance;
        }

        private GlobalAPP()
        {
        }

        /// <summary>
        /// Stores the caller's array reference itself, so later changes to that array show through
        /// getObject.
        /// </summary>
        public void setObject(Object[] value)
        {
            aValue = value;
        }

        public Object[] getObject()
        {
            return aValue;
        }

        /// <summary>
        /// Scales by 10^places, rounds to a whole number and scales back; e.g. round(1.236, 2)
        /// gives 123.6, then 124, then 1.24. A negative places returns 0 instead of a rounded
        /// value.
        /// </summary>
        public static double round(double value, int places)
        {
            if (places < 0) return 0;
            long factor = (long)Math.Pow(10, places);
            value = value * factor;
            // Math.Round with no mode rounds midpoints to the even neighbour.
            double tmp = (long)Math.Round(value);
            return (tmp /factor);
        }
    }

    public class Parameter
    {
        private float __MeasuredValue;
        private String __ParameterName;
        private String __MeasureUnit;
        private int __CODE;
        private int __TrialTypeCode;

        public Parameter()
        {
        }

        public float getMeasuredValue()
        {
            return __MeasuredValue;
        }

        public void setMeasuredValue(float value)
        {
            this.__MeasuredValue = value;
        }

        public String getParameterName()
        {
            return __ParameterName;
        }

        public void setParameterName(String value)
        {
            this.__ParameterName = value;
        }

        public String getMeasureUnit()
        {
            return __MeasureUnit;
        }

        public void setMeasureUnit(String value)
        {
            this.__MeasureUnit = value;
        }

        public int getCODE()
        {
            return __CODE;
        }

        public void setCODE(int value)
        {
            this.__CODE = value;
        }

        public int getTrialTypeCode()
        {
            return __TrialTypeCode;
        }

        /// <summary>
        /// Takes a byte, so the stored code is always in 0 to 255.
        /// </summary>
        public void setTrialTypeCode(byte value)
        {
            this.__TrialTypeCode = value;
        }
    }

    /// <summary>
    /// Uses the same 0 and 1 as the Gender enum and PeakFlowPatient.GENDER_*, so the three can be
    /// compared as ints.
    /// </summary>
    public static class GENDER { public const int MALE = 0, FEMALE = 1; }

    public enum Gender { Male = 0, Female = 1 }

    public static class Parser
    {
        /// <summary>
        /// Static, so the kept blows are shared by every caller for the life of the process.
        /// </summary>
        private static List<KeyValuePair<int, float>> prevfev1expb = new List<KeyValuePair<int, float>>();

        /// <summary>
        /// Exact, case-sensitive match; null or any other text gives ETHNICITY_NOT_DEFINED, which
        /// the PeakFlowPatient constructor then treats as ETHNICITY_CAUCASIAN. "South Asian" and
        /// "East Asian" give the same code.
        /// </summary>
        private static int FindPeakFlowEthiicity(string ethinic)
        {
            if (ethinic == "White") return PeakFlowPatient.ETHNICITY_CAUCASIAN;
            if (ethinic == "Black") return PeakFlowPatient.ETHNICITY_ARICAN_AMERICAN;
            if (ethinic == "South Asian") return PeakFlowPatient.ETHNICITY_SOUTH_EAST_ASIAN;
            if (ethinic == "East Asian") return PeakFlowPatient.ETHNICITY_SOUTH_EAST_ASIAN;
            if (ethinic == "Chinese") return PeakFlowPatient.ETHNICITY_NORTH_EAST_ASIAN;
            if (ethinic == "Others") return PeakFlowPatient.ETHNICITY_OTHER;
            return PeakFlowPatient.ETHNICITY_NOT_DEFINED;
        }

        /// <summary>
        /// Keeps the last three blows, each as its expiration value and FEV1 in litres.
        /// </summary>
        public static void setFEV1(int exp, float fev1L)
        {
            prevfev1expb.Add(new KeyValuePair<int, float>(exp, fev1L));
            // Removes the entry inserted first, so the list holds at most three in arrival order.
            if (prevfev1expb.Count > 3) prevfev1expb.RemoveAt(0);
        }

        /// <summary>
        /// The kept blows, lowest expiration value first.
        /// </summary>
        public static List<KeyValuePair<int, float>> getPrevfev1expb()
        {
            // Returns a new sorted list, so callers cannot change the stored order; entries with
            // equal keys keep arrival order.
            return prevfev1expb.OrderBy(p => p.Key).ToList();
        }

        /// <summary>
        /// Needs at least 18 bytes, since indexes 0 to 17 are read. A bad checksum or an unhandled
        /// command byte gives an empty PeakFlowResults with every field zero. Any Gender text other
        /// than exactly "Male" selects female.
        /// </summary>
        public static PeakFlowResults parseData(byte[] data, DateTime? DOB = null, float Height = 165, float Weight = 61, string Gender = "Male", string Ethinicity = "Others")
        {
            int sum =0;
            // The checksum is the low byte of the sum of bytes 0 to 16; e.g. a sum of 530 leaves
            // 18, which byte 17 must equal.
            for (int i = 0; i <=16; i++) sum += (data[i] & 0xFF);

            if ((byte)(sum % 256) == data[17])
            {
                // Byte 1 selects the packet type; only 0xD1 carries measured values.
                switch (data[1])
                {
                    case 0x05:
                    case 0x09:
                    case 0x1B:
                    case 0x1C:
                        return new PeakFlowResults();
                    case (byte)0xD1:
                        // Each value is high byte first, e.g. bytes 0x01 and 0x2C give 256 + 44 =
                        // 300.
                        int mPefValue = ((data[9] & 0xFF) * 256 + (data[10] & 0xFF));
                        int mFev1Value = ((data[7] & 0xFF) * 256 + (data[8] & 0xFF));
                        int mFvcValue = ((data[5] & 0xFF) * 256 + (data[6] & 0xFF));                     
                        int mBetterQ = ((data[11] & 0xFF) * 256 + (data[12] & 0xFF));
                        int mTimer = ((data[13] & 0xFF) * 256 + (data[14] & 0xFF));

                        // Argument order follows the constructor, so the word from bytes 5–6 lands
                        // in eVol_mL, bytes 11–12 in QualityCode and bytes 13–14 in PefTime_sec.
                        PeakFlowResults results = new PeakFlowResults(mPefValue, mFev1Value, mBetterQ, mFvcValue, mTimer);
                        PeakFlowPatient patient = new PeakFlowPatient(DOB.HasValue ? DOB.Value : new DateTime(1985,10,6), Height, Weight, Gender == "Male" ? PeakFlowPatient.GENDER_MALE : PeakFlowPatient.GENDER_FEMALE, FindPeakFlowEthiicity(Ethinicity)) ;
                        // The predicted FEV1 is rounded to two decimals; the PEF target is the
                        // predicted value times 60, truncated to an int.
                        results.targetFEV1_cl = (float)Math.Round(patient.getFev1Predicted_L(), 2);
                        results.targetpef_cls = patient.getPefPredicted_Lm();

                        return results;
                }
                return new PeakFlowResults();
            }
            return new PeakFlowResults();
        }
    }

    /// <summary>
    /// Each instance works out its predicted values once, in the constructor, and keeps per-session
    /// state for the percentage and quality methods.
    /// </summary>
    public class PeakFlowPatient
    {
        public static class Sex { public const int Male = 0, Female = 1; }

        public static readonly int GENDER_MALE = 0;
        public static readonly int GENDER_FEMALE = 1;

        /// <summary>
        /// Values 18 to 22 are also the codes Predicted.getValue uses for its GLI_ branches, so an
        /// ethnicity code picks the predictor directly.
        /// </summary>
        public static readonly int ETHNICITY_CAUCASIAN = 18;
        public static readonly int ETHNICITY_ARICAN_AMERICAN = 19;
        public static readonly int ETHNICITY_NORTH_EAST_ASIAN = 20;
        public static readonly int ETHNICITY_SOUTH_EAST_ASIAN = 21;
        public static readonly int ETHNICITY_OTHER = 22;
        public static readonly int ETHNICITY_NOT_DEFINED = 23;

        public static readonly int QUALITY_MESSAGE_DontEsitate = 0;
        public static readonly int QUALITY_MESSAGE_BlowOutFaster = 1;
        public static readonly int QUALITY_MESSAGE_DontStartTooEarly = 2;
        public static readonly int QUALITY_MESSAGE_AvoidCoughing = 3;
        public static readonly int QUALITY_MESSAGE_GoodBlow = 4;
        public static readonly int QUALITY_MESSAGE_GoodSession = 5;
        public static readonly int QUALITY_MESSAGE_BlowOutLonger = 6;

        private double _age;
        private double _height;
        private double _weight;
        private int _gender;
        private int _ethnicity;
        private String _firstName;
        private String _lastName;
        private DateTime _birthdate;
        /// <summary>
        /// Running sums for one blow; reset clears all three, so starting a session in either
        /// percentage method clears both.
        /// </summary>
        private float _totalVolumeTarget;
        private float _totalAreaTarget;
        private float _totalArea;

        /// <summary>
        /// Percentage of the predicted area counted as full target; values up to 0 become 100 and
        /// values above 200 become 200 on use.
        /// </summary>
        public int difficultyLevel;

        float predictedArea;
        float xPEF;
        /// <summary>
        /// Divides each volume step before it is used as the width of an area slice.
        /// </summary>
        float STEPVALUE_NORMALIZER = 10.0f;

        /// <summary>
        /// Bit masks tested against PeakFlowResults.QualityCode; getQualityMessage reads mm_FET1
        /// and mm_DROP50, where a clear bit produces a message.
        /// </summary>
        int mm_PEFrip = 1;
        int mm_FVCrip = 2;
        int mm_FEV1rip = 4;
        int mm_FLOW = 8;
        int mm_FET = 16;
        int mm_DROP50 = 32;
        int mm_PEFT = 64;
        int mm_VEXT = 128;
        int mm_PEFT_EARLY = 256;
        int mm_VEXT_BABY = 512;
        int mm_PLATEAU_2 = 1024;
        int mm_PLATEAU = 2048;
        int mm_FET1 = 8192;
        int mm_FET3 = 32768;

        double peakFlowTargetValue;
        double fev1TargetValue;
        double fvcPredicted;

        /// <summary>
        /// Start at 0 and are set to -1 after any blow that is not good; -1 makes the next good
        /// blow the new reference.
        /// </summary>
        int bestQualityPef;
        int bestQualityFev1;

        public int getPefPredicted_Lm()
        {
            // Multiplies the predicted PEF by 60 and truncates, e.g. 8.25 gives 495.
            return (int)(peakFlowTargetValue * 60);
        }

        private double getPefPredicted_Ls()
        {
            return peakFlowTargetValue;
        }

        public double getFev1Predicted_L()
        {
            return fev1TargetValue;
        }

        private String getFirstName()
        {
            return _firstName;
        }

        private void setFirstName(String value)
        {
            this._firstName = value;
        }

        public DateTime getBirthdate()
        {
            return _birthdate;
        }

        private String getLastName()
        {
            return _lastName;
        }

        private void setLastName(String value)
        {
            this._lastName = value;
        }

        public int getEthnicCode()
        {
            return _ethnicity;
        }

        public int getGender()
        {
            return _gender;
        }

        public double getHeigth()
        {
            return _height;
        }

        public double getWeigth()
        {
            return _weight;
        }

        public double getAge()
        {
            return _age;
        }

        private void setAge(double value)
        {
            this._age = value;
        }

        public PeakFlowPatient(DateTime birthdate, float heightCm, float weightKg, int gender, int ethnicity)
        {
            // Fields are assigned before the predictor calls, because this is passed to them.
            _age = this.GetSubjectAge_Double(birthdate, DateTime.Now);
            _height = heightCm;
            _weight = weightKg;
            _gender = gender;
            _birthdate = birthdate;

            if (ethnicity == ETHNICITY_NOT_DEFINED) _ethnicity = ETHNICITY_CAUCASIAN;
            else _ethnicity = ethnicity;

            // One SpiroParameter is reused with its code changed, so each read takes whatever the
            // last call stored in it. Exceptions from the predictors are ignored, and the values
            // read afterwards are used unchanged.
            SpiroParameter p = new SpiroParameter();
            p.setCODE(SpiroParameter.PARAMETER_FVC);
            try
            {
                Predicted.getValue(_ethnicity, this, p);
            }
            catch (Exception e)
            {
            }

            fvcPredicted = p.getPredictedValue();
            p.setCODE(SpiroParameter.PARAMETER_FEV1);
            try
            {
                Predicted.getValue(_ethnicity, this, p);
            }
            catch (Exception e)
            {
            }

            fev1TargetValue = p.getPredictedValue();
            p.setCODE(SpiroParameter.PARAMETER_PEF);
            try
            {
                Predicted.getValue(_ethnicity, this, p);
            }
            catch (Exception e)
            {
            }

            peakFlowTargetValue = p.getPredictedValue();
            // Values are scaled by 100 and truncated to ints before the area is computed.
            predictedArea = this.getPredictedArea((int)(peakFlowTargetValue * 100), (int)(fev1TargetValue * 100), (int)(fvcPredicted * 100));
            // The volume at which the target curve peaks, 0.06 times predicted PEF;
            // predictedPercentageOfTargetWithFlow scales it by 100.
            xPEF = (float)(0.12 * peakFlowTargetValue / 2);
        }

        /// <summary>
        /// Calculates the percentage of the expected area with the measured flow value.
        /// First value sent to this function with mark the begin of a session and the attributes will be reseted 
        /// </summary>
        //<param name="flow">flow value reported by Spirometry at the moment</param>
        //<param name="volumeStep">volume value reported by Spirometry at the moment</param>
        //<param name="isFirstPackage">Mark if this value is the begin of a session</param>
        //<returns>The percentage</returns>
        public float actualPercentageOfTargetWithFlow(float flow, int volumeStep, bool isFirstPackage)
        {
            if (isFirstPackage) this.reset();
            // Each call adds a slice of flow times step over 10 to the running area.
            float actualTopArea = (flow) * (volumeStep / STEPVALUE_NORMALIZER);
            _totalArea += actualTopArea;
            difficultyLevel = validateDifficultyValue(difficultyLevel);
            // With predictedArea 1000 and difficulty 100, a total area of 250 gives 25; at
            // difficulty 200 the same area gives 12.5.
            return ((_totalArea * 100) / (predictedArea * difficultyLevel / 100));
        }

        private void reset()
        {
            // Only writes when a sum is non-zero; the outcome is all three at zero either way.
            if (_totalArea != 0 || _totalVolumeTarget != 0 || _totalAreaTarget != 0)
            {
                _totalAreaTarget = 0;
                _totalVolumeTarget = 0;
                _totalArea = 0;
            }
        }

        private int validateDifficultyValue(int value)
        {
            if (value <= 0)
            {
                value = 100;
            }
            else if (value > 200)
            {
                value = 200;
            }
            return value;
        }


        /// <summary>
        /// Calculates the percentage of the expected area with the measured flow value.
        /// First value sent to this function with mark the begin of a session and the attributes will be reseted 
        /// </summary>
        ///<param name="flow">flow value reported by Spirometry at the moment</param>
        ///<param name="volumeStep">volume value reported by Spirometry at the moment</param>
        ///<param name="isFirstPackage">Mark if this value is the begin of a session</param>
        ///<returns>The percentage</returns>
        public float predictedPercentageOfTargetWithFlow(float flow, int volumeStep, bool isFirstPackage)
        {
            if (isFirstPackage) this.reset();

            double targetFlow = 0;
            // The target curve is built in two parts: flow rises in a straight line from 0 to
            // PEF×100 while volume climbs to xPEFF, then falls in a straight line to 0 at FVC×100.
            // Volume beyond FVC×100, or an xPEFF above FEV1×100, gives a target flow of 0.
            _totalVolumeTarget += (volumeStep / STEPVALUE_NORMALIZER);
            int xPEFF = (int)(xPEF * 100);
            if ((_totalVolumeTarget > 0 && _totalVolumeTarget <= xPEFF))
            {
                // E.g. a predicted PEF of 8 gives xPEFF 48, and a volume of 24 gives 24 × 800 / 48
                // = 400.
                targetFlow = _totalVolumeTarget * ((peakFlowTargetValue * 100) / xPEFF);
            }
            else if ((_totalVolumeTarget > xPEFF && _totalVolumeTarget <= fvcPredicted * 100 && xPEFF <= fev1TargetValue * 100))
            {
                targetFlow = peakFlowTargetValue * 100 * ((fvcPredicted * 100 - _totalVolumeTarget) / ((fvcPredicted) * 100 - xPEFF));
            }
            return (this.areaPercentageForTargetFlow(targetFlow, volumeStep));
        }

        private float areaPercentageForTargetFlow(double flow, int volumeStep)
        {
            // Adds each slice to a running total and returns it as a percentage of predictedArea,
            // with no difficulty scaling.
            double actualTopArea = flow * volumeStep / STEPVALUE_NORMALIZER;
            _totalAreaTarget = (float)(_totalAreaTarget + actualTopArea);
            return _totalAreaTarget * 100 / predictedArea;
        }

        /// <summary>
        /// Milliseconds since the Unix epoch; an unspecified DateTime is treated as local time by
        /// ToUniversalTime, and adding 0.5 rounds before the cast truncates.
        /// </summary>
        private long GetTime(DateTime dt)
        {
            DateTime zero = new DateTime(1970, 1, 1);
            return (long)(((dt.ToUniversalTime() - zero).TotalMilliseconds) + 0.5);
        }

        /// <summary>
        /// Whole years since the last birthday, plus the fraction of a year since that birthday.
        /// E.g. with a birthday on 15 August, measured on 10 March of a leap year: the year
        /// difference drops by one, the anniversary is 15 August of the previous year, and the 208
        /// days since then divided by 366 add about 0.57.
        /// </summary>
        private double GetSubjectAge_Double(DateTime Birthdate, DateTime dateto)
        {
            int he = 0;
            DateTime anniversary = dateto;

            DateTime dbirth; int byear; int bmonth; int bday;

            dbirth = Birthdate;
            byear = dbirth.Year;
            bmonth = dbirth.Month;
            bday = dbirth.Day;

            DateTime dnow; int nyear, nmonth, nday; dnow = dateto;
            nyear = dnow.Year; nmonth = dnow.Month; nday = dnow.Day;

            double age = nyear - byear;
            if ((bmonth) > (nmonth))
            {
                age = age - 1;
                // he moves the anniversary year back by one when this year's birthday is still
                // ahead.
                he = -1;
            }

            if (bmonth == nmonth && bday > nday)
            { age = age - 1; he = -1; }

            double ba = nyear + he;

            // The anniversary is rebuilt from month, day and year in invariant culture, so the
            // parse does not depend on the machine locale. A 29 February birthday falls on 28
            // February in a year that is not leap.
            DateTime.TryParseExact(Convert.ToString(bmonth) + "-" + Convert.ToString(Math.Min(bday, DateTime.DaysInMonth((int)ba, bmonth))) + "-" + Convert.ToString(ba, CultureInfo.InvariantCulture), "M-d-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out anniversary);

            // Integer division by a day in milliseconds drops any part day.
            long totdays = ((GetTime(dateto) - GetTime(anniversary)) / 86400000);

            Double DaysofYear;

            // 366 is used only when the current year is a leap year and the month is past January.
            if ((nyear % 4 == 0 && nyear % 100 != 0) || nyear % 400 == 0)
            {
                if (nmonth > 1)
                { DaysofYear = 366; }
                else
                { DaysofYear = 365; }
            }
            else
            { DaysofYear = 365; }

            // The result is cut to float precision before it widens back to double.
            return (float)(age + (totdays / DaysofYear));
        }


        /// <summary>
        /// FEV1 × PEF × (1 − FEV1/FVC/2); e.g. 800, 350 and 420 give a ratio near 0.833 and an area
        /// near 163333. If every prediction is 0, 0f/0f is NaN, and so are the area and every
        /// percentage built on it.
        /// </summary>
        private float getPredictedArea(int predPef_cLs, int predFev1_cL, int predFvc_cL)
        {
            float ratio = (float)predFev1_cL / (float)predFvc_cL;
            return predFev1_cL * predPef_cLs * (1 - ratio / 2);
        }

        /// <summary>
        /// Checks run in order and the first match decides the message, so volume problems hide
        /// timing problems, and timing problems hide the quality bits.
        /// </summary>
        public int getQualityMessage(PeakFlowResults results)
        {
            int quality = results.QualityCode;
            int pef_cLs = results.Pef_cLs;
            int fev1_cLs = results.Fev1_cL;
            int qualityCode = PeakFlowPatient.QUALITY_MESSAGE_DontEsitate;
            int measuredVolume_ml = results.eVol_mL;
            int timerFET = results.PefTime_sec;

            //BoasTracoA minimo = 60
            int minimumDiffBetweenTraceFEV1 = 60;

            int minimumDiffBetweenTraceFEV1PredictedValuePass = 0;
            if (this._age > 6)
            {
                minimumDiffBetweenTraceFEV1PredictedValuePass = 150;
            }
            else
            {
                minimumDiffBetweenTraceFEV1PredictedValuePass = 100;
            }

            int diffBetweenTraceFEV1 = this.bestQualityFev1 - fev1_cLs;
            int diffBetweenTracesPEF = this.bestQualityPef - pef_cLs;
            if (diffBetweenTraceFEV1 < 0)
            {
                diffBetweenTraceFEV1 *= -1;
            }
            if (diffBetweenTracesPEF < 0)
            {
                diffBetweenTracesPEF *= -1;
            }

            // Ten times the measured FEV1; e.g. age 30, eVol 200 and FEV1 300 give 3000, and 6% of
            // that is 180. 200 meets both the 150 and the 180 limits, so the message is
            // DontEsitate.
            int predictedFEV1r = fev1_cLs * 10;
            if ((this._age > 6 && measuredVolume_ml >= 150) && ((float)measuredVolume_ml >= (float)predictedFEV1r * 0.06))
            {
                qualityCode = PeakFlowPatient.QUALITY_MESSAGE_DontEsitate;
            }
            else if (this._age <= 6 && measuredVolume_ml > 80 && measuredVolume_ml > predictedFEV1r * 0.15)
            {
                qualityCode = PeakFlowPatient.QUALITY_MESSAGE_DontEsitate;
            }
            else if (timerFET > 160)
            {
                qualityCode = PeakFlowPatient.QUALITY_MESSAGE_BlowOutFaster;
            }
            else if ((quality & mm_FET1) == 0)
            {
                qualityCode = PeakFlowPatient.QUALITY_MESSAGE_BlowOutLonger;
            }
            //Please, don't start too early
            else if (timerFET < 10)
            {
                qualityCode = PeakFlowPatient.QUALITY_MESSAGE_DontStartTooEarly;
            }
            //Please, avoid coughing
            else if ((quality & mm_DROP50) == 0)
            {
                qualityCode = PeakFlowPatient.QUALITY_MESSAGE_AvoidCoughing;
            }
            else if (this.bestQualityPef != -1 && diffBetweenTraceFEV1 < minimumDiffBetweenTraceFEV1PredictedValuePass && diffBetweenTracesPEF < minimumDiffBetweenTraceFEV1)
            {
                qualityCode = PeakFlowPatient.QUALITY_MESSAGE_GoodBlow;
            }
            else
            {
                //Good Blow
                qualityCode = PeakFlowPatient.QUALITY_MESSAGE_GoodBlow;
                bestQualityPef = pef_cLs;
                bestQualityFev1 = fev1_cLs;
            }
            // Any message other than a good one clears the reference, so the next good blow is not
            // compared with earlier ones.
            if (qualityCode != PeakFlowPatient.QUALITY_MESSAGE_GoodBlow && qualityCode != PeakFlowPatient.QUALITY_MESSAGE_GoodSession)
            {
                bestQualityPef = -1;
                bestQualityFev1 = -1;
            }

            return qualityCode;
        }
    }

    /// <summary>
    /// parseData fills the constructor fields from the packet and sets the two target properties;
    /// the empty constructor leaves everything zero.
    /// </summary>
    public class PeakFlowResults
    {
        private int _pef_cLs;
        private int _fev1_cL;
        private int _qualityCode;
        private int _eVol_mL;
        private int _pefTime_sec;

        public float targetFEV1_cl { get; set; }
        public float targetpef_cls { get; set; }

        public PeakFlowResults(int pef_cLs, int fev1_cL, int qualityCode, int eVol_mL, int pefTime_sec)
        {
            this._pef_cLs = pef_cLs;
            this._fev1_cL = fev1_cL;
            this._qualityCode = qualityCode;
            this._eVol_mL = eVol_mL;
            this._pefTime_sec = pefTime_sec;
        }

        public PeakFlowResults()
        {
        }

        private float actualPercentage;

        private float targetPercent;

        public float ActualPercent
        {
            get { return actualPercentage; }
        }

        public float TargetPercent
        {
            get { return targetPercent; }
        }

        public int Pef_cLs
        {
            get { return _pef_cLs; }
        }

        public int Fev1_cL
        {
            get { return _fev1_cL; }
        }

        public int QualityCode
        {
            get { return _qualityCode; }
        }

        public int eVol_mL
        {
            get { return _eVol_mL; }
        }

        public int PefTime_sec
        {
            get { return _pefTime_sec; }
        }
    }

    public class Predicted
    {
        public Predicted()
        { }

        /// <summary>
        /// Creates the predictor that matches the code and lets it fill CurrParam. Codes 4, 6 to
        /// 17, 23 and any unlisted code leave the parameter untouched.
        /// </summary>
        public static void getValue(int PredictedCode, PeakFlowPatient CurrPatient, SpiroParameter CurrParam)
        {
            switch (PredictedCode)
            {
                case 1: //KNUDSON
                    Knudson pKnudson = new Knudson();
                    pKnudson.getLocalValue(CurrPatient, CurrParam);
                    break;
                case 2: //ERS_KNUDSON
                    ERS_Knudson pERSknudson = new ERS_Knudson();
                    pERSknudson.getLocalValue(CurrPatient, CurrParam);
                    break;
                case 3: //CRAPO-KNUDSON
                    Crapo_Knudson pCrapo = new Crapo_Knudson();
                    pCrapo.getLocalValue(CurrPatient, CurrParam);
                    break;
                case 4:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                    break;
                case 5: //Barcellona-Zapletal 
                    Barcellona_Zapletal pBZ = new Barcellona_Zapletal();
                    pBZ.getLocalValue(CurrPatient, CurrParam);
                    break;
                case 18:
                    GLI_Caucasian pGCaucasian = new GLI_Caucasian();
                    pGCaucasian.getLocalValue(CurrPatient, CurrParam);
                    break;
                case 19:
                    GLI_African_Descendent pGAfrican = new GLI_African_Descendent();
                    pGAfrican.getLocalValue(CurrPatient, CurrParam);
                    break;
                case 20:
                    GLI_North_East_Asia pGNEasia = new GLI_North_East_Asia();
                    pGNEasia.getLocalValue(CurrPatient, CurrParam);
                    break;
                case 21:
                    GLI_South_East_Asia pGSEasia = new GLI_South_East_Asia();
                    pGSEasia.getLocalValue(CurrPatient, CurrParam);
                    break;
                case 22:
                    GLI_Other pGOther = new GLI_Other();
                    pGOther.getLocalValue(CurrPatient, CurrParam);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Visits codes 1 to 37 except 6–9, 16 and 28–34, which is 25 parameters, so the last five
        /// of the 30 slots stay null. Failures are ignored, and each parameter is stored with
        /// whatever values were set.
        /// </summary>
        public Object[] allPredictedValuesForAuthor(int predictedCode, PeakFlowPatient currentpatient)
        {
            Object[] paramList = new Object[30];
            int index = 0;

            for (int i = 1; i <= 37; i++)
            {
                if (i > 5 && i < 10) continue;
                if (i > 15 && i < 17) continue;
                if (i > 27 && i < 35) continue;

                SpiroParameter spiroParam = new SpiroParameter();
                spiroParam.setCODE(i);
                try
                {
                    Predicted.getValue(predictedCode, currentpatient, spiroParam);
                }
                catch (Exception e)
                {
                }
                paramList[index] = (spiroParam);
                index++;
            }
            return paramList;
        }
    }

    /// <summary>
    /// Codes 1 to 3 are the ones the PeakFlowPatient constructor asks for; the predicted, LLN, ULN
    /// and z-score values are written by predictors.
    /// </summary>
    public class SpiroParameter : Parameter
    {
        public static readonly int PARAMETER_FVC = 1;
        public static readonly int PARAMETER_FEV1 = 2;
        public static readonly int PARAMETER_PEF = 3;

        private double __LlnValue;
        private double __UlnValue;
        private double __zScoreValue;
        private double __PredictedValue;

        public SpiroParameter()
        {
        }

        public double getLlnValue()
        {
            return __LlnValue;
        }

        public void setLlnValue(double value)
        {
            this.__LlnValue = value;
        }

        public double getUlnValue()
        {
            return __UlnValue;
        }

        public void setUlnValue(double value)
        {
            this.__UlnValue = value;
        }

        public double getzScoreValue()
        {
            return __zScoreValue;
        }

        public void setzScoreValue(double value)
        {
            this.__zScoreValue = value;
        }

        public double getPredictedValue()
        {
            return __PredictedValue;
        }

        public void setPredictedValue(double value)
        {
            this.__PredictedValue = value;
        }
    }

    /// <summary>
    /// The PeakFlowPatient constructor reads getPredictedValue from the same parameter after
    /// Predicted.getValue returns, so predictors hand back results by writing into the parameter
    /// whose CODE they were given.
    /// </summary>
    public interface iPredicted
    {
        void getLocalValue(PeakFlowPatient _Subject, SpiroParameter CurrentParameterPredicted);
    }
}
