namespace PeakFlowSmartOneSDK
{
    public partial class Calculate_Xpline
    {
        /// <summary>
        /// Returns the first grid age strictly above age, e.g. 10.1 gives 10.25 and exactly 10
        /// gives 10.25; returns 0 when age is 95 or more.
        /// </summary>
        private double findAGEpatientValueMIN(double age)
        {
             
                for (double i = 3; i <= 95; i = i+0.25)
                {
                    if (i > age)
                    {
                        return i;
                    }

                }

                return 0;
            

            }

        /// <summary>
        /// Returns the last grid age strictly below age, e.g. 10.1 gives 10; returns 0 when age is
        /// 3 or less.
        /// </summary>
        private double findAGEpatientValueMAX(double age)
        {
           
            double valueResult = 0;
            for (double i = 3; i <= 95; i = i + 0.25)
                {
                    if (i < age)
                    {
                    valueResult = i;
                    }

                }

                return valueResult;

            

        }

        /// <summary>
        /// The GLI-2012 M, S and L spline tables by table number, grid age and gender are not part
        /// of this build, so each lookup returns 0, which leaves the equations without spline
        /// correction.
        /// </summary>
        private double findParameterMsplineValue(int table, double age, int gender)
        {
            return 0;
        }

        private double findParameterSsplineValue(int table, double age, int gender)
        {
            return 0;
        }

        private double findParameterLsplineValue(int table, double age, int gender)
        {
            return 0;
        }

    }

}
