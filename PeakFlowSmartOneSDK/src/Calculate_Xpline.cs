/*
 * Computes a mean spline value for a patient and spirometry parameter. The age is capped, the
 * parameter code picks a spline index, and the value is then read by findParameterMsplineValue. A
 * whole-number age is read directly. A fractional age is linearly interpolated between the values
 * at two ages returned by findAGEpatientValueMAX and findAGEpatientValueMIN.
 */
namespace PeakFlowSmartOneSDK
{
    public partial class Calculate_Xpline
    {
        public Calculate_Xpline()
        {
        }

        public double calculateMspline(PeakFlowPatient LocalPatient, SpiroParameter LocalParameter)
        {
            double age = LocalPatient.getAge();
            // Ages above 95 are clamped so the lookup receives at most 95.
            if (age > 95)
            {
                age = 95;
            }

            int LocalCode = LocalParameter.getCODE();
            // Codes not listed in the switch keep index 0 when they reach
            // findParameterMsplineValue.
            int mean_spline = 0;
            switch (LocalCode)
            {
                case 1:
                    mean_spline = 1;
                    break;
                case 2:
                    mean_spline = 2;
                    break;
                // Codes 4 and 5 use a lower age cap of 90, applied after the general 95 cap.
                case 4:
                    mean_spline = 5;
                    if (age > 90)
                    {
                        age = 90;
                    }
                    break;
                case 5:
                    mean_spline = 4;
                    if (age > 90)
                    {
                        age = 90;
                    }
                    break;
                case 10:
                    mean_spline = 3;
                    break;
                case 11:
                    mean_spline = 1;
                    break;
                case 13:
                    mean_spline = 3;
                    break;
                case 17:
                    mean_spline = 1;
                    break;
                case 18:
                    mean_spline = 2;
                    break;
                case 19:
                    mean_spline = 3;
                    break;
                case 21:
                    mean_spline = 3;
                    break;
                case 22:
                    mean_spline = 1;
                    break;
                case 23:
                    mean_spline = 1;
                    break;
                case 24:
                    mean_spline = 1;
                    break;
                case 25:
                    mean_spline = 1;
                    break;
                case 26:
                    mean_spline = 1;
                    break;
                case 12:
                    mean_spline = 1;
                    break;
            }

            // Mean Spline Value
            if ((int)age == age)
                return findParameterMsplineValue(mean_spline, age, LocalPatient.getGender());
            else
            {
                double AgePlus, AgeMin;
                // The age is shifted 0.25 each way before the helpers pick the bracketing ages.
                AgePlus = age + 0.25;
                AgeMin = age - 0.25;
                double AgeP, AgeMin2;
                AgeP = findAGEpatientValueMAX(AgePlus);
                AgeMin2 = findAGEpatientValueMIN(AgeMin);
                double valueAgeMIN, valueAgeMAX;
                valueAgeMIN = findParameterMsplineValue(mean_spline, AgeMin2, LocalPatient.getGender());
                valueAgeMAX = findParameterMsplineValue(mean_spline, AgeP, LocalPatient.getGender());
                // Equal bracketing ages would make the interpolation divide by zero, so the
                // fractional age is looked up directly instead. For example, bracketing ages 40.25
                // and 40.75 with values 2.0 and 3.0 at age 40.5 give 2.0 + 1.0 / 0.5 × 0.25 = 2.5.
                if (AgeP == AgeMin2)
                    return findParameterMsplineValue(mean_spline, age, LocalPatient.getGender());
                else
                    return valueAgeMIN + (valueAgeMAX - valueAgeMIN) / (AgeP - AgeMin2) * (age - AgeMin2);
            }
        }
    }
}
