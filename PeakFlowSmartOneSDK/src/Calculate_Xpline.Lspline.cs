/*
 * Works out the Lspline value for a patient's spirometry parameter. It caps age, maps the
 * parameter code to a lookup index, and reads the value straight from findParameterLsplineValue
 * for whole-number ages. Other ages are linearly interpolated between the two bracketing ages that
 * findAGEpatientValueMIN and findAGEpatientValueMAX return.
 */
namespace PeakFlowSmartOneSDK
{
    public partial class Calculate_Xpline
    {
        public double calculateLspline(PeakFlowPatient LocalPatient, SpiroParameter LocalParameter)
        {
            double RawAge = LocalPatient.getAge();
            // Ages above 95 use the age-95 value.
            if (RawAge > 95) RawAge = 95;
            int RawPar = LocalParameter.getCODE();
            // Codes not listed in the switch keep index 0, which is passed to the lookup
            // unchanged.
            int parameter = 0;
            switch (RawPar)
            {
                case 1:
                    parameter = 1;
                    break;
                case 2:
                    parameter = 2;
                    break;
                // Codes 4 and 5 swap to indices 5 and 4, and their age cap is lowered to 90.
                case 4:
                    parameter = 5;
                    if (RawAge > 90) RawAge = 90;
                    break;
                case 5:
                    parameter = 4;
                    if (RawAge > 90) RawAge = 90;
                    break;
                case 10:
                    parameter = 3;
                    break;
                case 11:
                    parameter = 1;
                    break;
                case 12:
                    parameter = 1;
                    break;
                case 13:
                    parameter = 3;
                    break;
                case 17:
                    parameter = 1;
                    break;
                case 18:
                    parameter = 2;
                    break;
                case 19:
                    parameter = 3;
                    break;
                case 21:
                    parameter = 3;
                    break;
                case 22:
                    parameter = 1;
                    break;
                case 23:
                    parameter = 1;
                    break;
                case 24:
                    parameter = 1;
                    break;
                case 25:
                    parameter = 1;
                    break;
                case 26:
                    parameter = 1;
                    break;
            }

            // Whole ages need no interpolation.
            if (RawAge == (int)RawAge) return findParameterLsplineValue(parameter, RawAge, LocalPatient.getGender());
            double RawAgeMAX = RawAge + 0.25;
            double RawAgeMIN = RawAge - 0.25;
            double XAGEMAX = findAGEpatientValueMAX(RawAgeMAX);
            double XAGEMIN = findAGEpatientValueMIN(RawAgeMIN);
            double valueP1 = findParameterLsplineValue(parameter, XAGEMIN, LocalPatient.getGender());
            double valueP2 = findParameterLsplineValue(parameter, XAGEMAX, LocalPatient.getGender());
            // An equal bracket would divide by zero below, so the raw age is looked up directly.
            if (XAGEMAX == XAGEMIN) return findParameterLsplineValue(parameter, RawAge, LocalPatient.getGender());
            // For example, ages 40 and 41 with values 3.0 and 3.2 give 3.1 at age 40.5.
            return valueP1 + (valueP2 - valueP1) / (XAGEMAX - XAGEMIN) * (RawAge - XAGEMIN);
        }
    }
}
