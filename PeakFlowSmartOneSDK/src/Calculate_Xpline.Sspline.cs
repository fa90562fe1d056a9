/*
 * Computes the S-spline value of a spirometry parameter for a patient's age and gender. Age is
 * capped at 95, or at 90 for parameter codes 4 and 5, and the parameter code is mapped to a table
 * flag. A whole age is looked up directly; a fractional age is linearly interpolated between two
 * table ages found around it.
 */
namespace PeakFlowSmartOneSDK
{
    public partial class Calculate_Xpline
    {
        public double calculateSspline(PeakFlowPatient LocalPatient, SpiroParameter LocalParameter)
        {
            double localage = LocalPatient.getAge();
            // The 95 cap applies to every code before the switch, so the later 90 caps only
            // tighten it.
            if (localage > 95)
            {
                localage = 95;
            }
            int localcode = LocalParameter.getCODE();
            // Any code not listed in the switch leaves the flag at 0 and is still passed to the
            // lookup.
            int parameterflag = 0;
            switch (localcode)
            {
                case 1:
                    parameterflag = 1;
                    break;
                case 2:
                    parameterflag = 2;
                    break;
                // Code 4 maps to flag 5 and code 5 maps to flag 4; both also cap the age at 90.
                case 4:
                    if (localage > 90)
                    {
                        localage = 90;
                    }
                    parameterflag = 5;
                    break;
                case 5:
                    parameterflag = 4;
                    if (localage > 90)
                    {
                        localage = 90;
                    }
                    break;
                case 10:
                    parameterflag = 3;
                    break;
                case 11:
                    parameterflag = 1;
                    break;
                case 12:
                    parameterflag = 1;
                    break;
                case 13:
                    parameterflag = 3;
                    break;
                case 17:
                    parameterflag = 1;
                    break;
                case 18:
                    parameterflag = 2;
                    break;
                case 19:
                    parameterflag = 3;
                    break;
                case 21:
                    parameterflag = 3;
                    break;
                case 22:
                    parameterflag = 1;
                    break;
                case 23:
                    parameterflag = 1;
                    break;
                case 24:
                    parameterflag = 1;
                    break;
                case 25:
                    parameterflag = 1;
                    break;
                case 26:
                    parameterflag = 1;
                    break;
            }
            // A whole age such as 40.0 passes this test and is looked up with no interpolation.
            if ((int)localage == localage)
            {
                return findParameterSsplineValue(parameterflag, localage, LocalPatient.getGender()); //find each age's sspline value of the parameter
            }
            else {
                // The offsets of 0.25 on each side give the two lookups a point below and a point
                // above the age to work from.
                double ageplus = localage + 0.25;
                double ageminus = localage - 0.25;
                double agemaxvalue = findAGEpatientValueMAX(ageplus);//find the max age value from table
                double aggeminvalue = findAGEpatientValueMIN(ageminus);//find the min age value from table
                double paraminusvalue = findParameterSsplineValue(parameterflag, aggeminvalue, LocalPatient.getGender());//find the sspline value of the min age
                double paraplusvalue = findParameterSsplineValue(parameterflag, agemaxvalue, LocalPatient.getGender());//find the sspline value of the max age
                // When both lookups return the same age, the divisor below would be zero, so a
                // direct lookup at the age is used instead.
                if (agemaxvalue == aggeminvalue)
                {
                    return findParameterSsplineValue(parameterflag, localage, LocalPatient.getGender());
                }
                else
                {
                    // For example, age 40.7 with table ages 40.5 and 41.0 and values 2.0 and 2.2
                    // gives 2.0 + (0.2 / 0.5) × 0.2 = 2.08.
                    return paraminusvalue + ((paraplusvalue - paraminusvalue) / (agemaxvalue - aggeminvalue) * (localage - aggeminvalue));
                }
            }
        }
    }
}
