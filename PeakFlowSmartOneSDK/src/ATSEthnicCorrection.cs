/*
 * Scales spirometry predicted values by a factor chosen from the patient's ethnic code, and
 * separately divides a single FEV1 value by such a factor. ethniGroupCorrection reads the
 * predicted value and parameter code from a SpiroParameter. It remaps the patient's ethnic code
 * through the private ethnicCorrectionWithPredictedCode, then picks a multiplier from a per-group
 * table that only affects certain parameter codes. ethniGroupCorrectionELA divides by a factor
 * chosen from the raw ethnic code, without that remap. The class holds no state, so calls need no
 * particular order and one instance can be reused.
 */
namespace PeakFlowSmartOneSDK
{
    /// <summary>
    /// The empty constructor sets nothing, so each method's result depends only on its arguments.
    /// </summary>
    public class ATSEthnicCorrection
    {
        public ATSEthnicCorrection()
        {

        }
        /// <summary>
        /// Returns the parameter's predicted value either unchanged or multiplied by a factor below
        /// 1. A factor is applied only when the remapped ethnic code is 4 to 9, 12 or 15 and the
        /// parameter code is one of 1, 2, 11, 12, 17, 18, 23 to 28 or 33. Every other combination,
        /// including unknown ethnic or parameter codes, yields the value as read. Example:
        /// predicted 4.0, parameter code 1, ethnic code 7 gives 4.0 × 0.87 = 3.48.
        /// </summary>
        public double ethniGroupCorrection(SpiroParameter LocalParameter, PeakFlowPatient localpatient)
        {
            // The value is read once before any branch, so every return path scales the same
            // number; nothing is written back to LocalParameter.
            double value=LocalParameter.getPredictedValue();
            int code=LocalParameter.getCODE();
            // The switch below uses this remapped code, not the raw one: ethnic codes 18, 20, 21
            // and 22 land in group 1 and pass unchanged, while 19 is handled as group 9.
            int patientEthnicCode_WithPredeicted=ethnicCorrectionWithPredictedCode(localpatient);

            // Groups 1, 2, 3, 10, 11, 13 and 14 return the value directly. Any group with no case
            // here, such as 16 or 17, drops to the final return with the same unchanged value.
            switch ( patientEthnicCode_WithPredeicted)
            {
                case 1:
                    return value;
                case 2:
                    return value;
                case 3:
                    return value;
                case 4:
                    // Each inner table lists the same 27 parameter codes in the same pattern; only
                    // the multiplier differs between groups. Codes marked × 1 give the same result
                    // as codes not listed at all.
                    switch (code)
                        {
                            // Group 4 scales the reduced codes by 0.89, so a predicted 4.0 becomes
                            // 3.56.
                            case 1: return (value * 0.89);
                            case 2: return (value * 0.89);
                            case 3: return (value * 1);
                            case 4: return (value * 1);
                            case 5: return (value * 1);
                            case 10: return (value * 1);
                            case 11: return (value * 0.89);
                            case 12: return (value * 0.89);
                            case 13: return (value * 1);
                            case 14: return (value * 1);
                            case 15: return (value * 1);
                            case 17: return (value * 0.89);
                            case 18: return (value * 0.89);
                            case 19: return (value * 1);
                            case 20: return (value * 1);
                            case 21: return (value * 1);
                            case 22: return (value * 1);
                            case 23: return (value * 0.89);
                            case 24: return (value * 0.89);
                            case 25: return (value * 0.89);
                            case 26: return (value * 0.89);
                            case 27: return (value * 0.89);
                            case 28: return (value * 0.89);
                            case 33: return (value * 0.89);
                            case 35: return (value * 1);
                            case 36: return (value * 1);
                            case 37: return (value * 1);
                        }
                        // Reached when the parameter code is not in the table, for example 6 or
                        // 16; break leaves the outer switch and the method returns the value
                        // unchanged.
                        break;
                    // Groups 5, 6, 8 and 9 share the multiplier 0.9 and the same code pattern, so
                    // their tables give identical results.
                    case 5:
                        switch (code)
                        {
                            case 1: return (value * 0.9);
                            case 2: return (value * 0.9);
                            case 3: return (value * 1);
                            case 4: return (value * 1);
                            case 5: return (value * 1);
                            case 10: return (value * 1);
                            case 11: return (value * 0.9);
                            case 12: return (value * 0.9);
                            case 13: return (value * 1);
                            case 14: return (value * 1);
                            case 15: return (value * 1);
                            case 17: return (value * 0.9);
                            case 18: return (value * 0.9);
                            case 19: return (value * 1);
                            case 20: return (value * 1);
                            case 21: return (value * 1);
                            case 22: return (value * 1);
                            case 23: return (value * 0.9);
                            case 24: return (value * 0.9);
                            case 25: return (value * 0.9);
                            case 26: return (value * 0.9);
                            case 27: return (value * 0.9);
                            case 28: return (value * 0.9);
                            case 33: return (value * 0.9);
                            case 35: return (value * 1);
                            case 36: return (value * 1);
                            case 37: return (value * 1);
                        }
                        break;
                    case 6:

                        switch (code)
                        {
                            case 1: return (value * 0.9);
                            case 2: return (value * 0.9);
                            case 3: return (value * 1);
                            case 4: return (value * 1);
                            case 5: return (value * 1);
                            case 10: return (value * 1);
                            case 11: return (value * 0.9);
                            case 12: return (value * 0.9);
                            case 13: return (value * 1);
                            case 14: return (value * 1);
                            case 15: return (value * 1);
                            case 17: return (value * 0.9);
                            case 18: return (value * 0.9);
                            case 19: return (value * 1);
                            case 20: return (value * 1);
                            case 21: return (value * 1);
                            case 22: return (value * 1);
                            case 23: return (value * 0.9);
                            case 24: return (value * 0.9);
                            case 25: return (value * 0.9);
                            case 26: return (value * 0.9);
                            case 27: return (value * 0.9);
                            case 28: return (value * 0.9);
                            case 33: return (value * 0.9);
                            case 35: return (value * 1);
                            case 36: return (value * 1);
                            case 37: return (value * 1);
                        }
                        break;
                    // Group 7 uses 0.87, the smallest factor among groups 4 to 9: a predicted 3.0
                    // for code 11 becomes 2.61.
                    case 7:
                        switch (code)
                        {
                            case 1: return (value * 0.87);
                            case 2: return (value * 0.87);
                            case 3: return (value * 1);
                            case 4: return (value * 1);
                            case 5: return (value * 1);
                            case 10: return (value * 1);
                            case 11: return (value * 0.87);
                            case 12: return (value * 0.87);
                            case 13: return (value * 1);
                            case 14: return (value * 1);
                            case 15: return (value * 1);
                            case 17: return (value * 0.87);
                            case 18: return (value * 0.87);
                            case 19: return (value * 1);
                            case 20: return (value * 1);
                            case 21: return (value * 1);
                            case 22: return (value * 1);
                            case 23: return (value * 0.87);
                            case 24: return (value * 0.87);
                            case 25: return (value * 0.87);
                            case 26: return (value * 0.87);
                            case 27: return (value * 0.87);
                            case 28: return (value * 0.87);
                            case 33: return (value * 0.87);
                            case 35: return (value * 1);
                            case 36: return (value * 1);
                            case 37: return (value * 1);
                        }
                        break;
                    case 8:
                        switch (code)
                        {
                            case 1: return (value * 0.9);
                            case 2: return (value * 0.9);
                            case 3: return (value * 1);
                            case 4: return (value * 1);
                            case 5: return (value * 1);
                            case 10: return (value * 1);
                            case 11: return (value * 0.9);
                            case 12: return (value * 0.9);
                            case 13: return (value * 1);
                            case 14: return (value * 1);
                            case 15: return (value * 1);
                            case 17: return (value * 0.9);
                            case 18: return (value * 0.9);
                            case 19: return (value * 1);
                            case 20: return (value * 1);
                            case 21: return (value * 1);
                            case 22: return (value * 1);
                            case 23: return (value * 0.9);
                            case 24: return (value * 0.9);
                            case 25: return (value * 0.9);
                            case 26: return (value * 0.9);
                            case 27: return (value * 0.9);
                            case 28: return (value * 0.9);
                            case 33: return (value * 0.9);
                            case 35: return (value * 1);
                            case 36: return (value * 1);
                            case 37: return (value * 1);
                        }
                        break;
                    // Raw ethnic code 19 also lands in this group after the remap, so those
                    // patients get the 0.9 factor here.
                    case 9:
                        switch (code)
                        {
                            case 1: return (value * 0.9);
                            case 2: return (value * 0.9);
                            case 3: return (value * 1);
                            case 4: return (value * 1);
                            case 5: return (value * 1);
                            case 10: return (value * 1);
                            case 11: return (value * 0.9);
                            case 12: return (value * 0.9);
                            case 13: return (value * 1);
                            case 14: return (value * 1);
                            case 15: return (value * 1);
                            case 17: return (value * 0.9);
                            case 18: return (value * 0.9);
                            case 19: return (value * 1);
                            case 20: return (value * 1);
                            case 21: return (value * 1);
                            case 22: return (value * 1);
                            case 23: return (value * 0.9);
                            case 24: return (value * 0.9);
                            case 25: return (value * 0.9);
                            case 26: return (value * 0.9);
                            case 27: return (value * 0.9);
                            case 28: return (value * 0.9);
                            case 33: return (value * 0.9);
                            case 35: return (value * 1);
                            case 36: return (value * 1);
                            case 37: return (value * 1);
                        }
                        break;
                    // Groups 10 and 11 pass the value through without looking at the parameter
                    // code.
                    case 10:
                    return value;
                case 11:
                    return value;
                case 12:
                    // Group 12 uses 0.85, the smallest multiplier in the method: a predicted 5.0
                    // for code 23 becomes 4.25.
                    switch (code)
                    {
                        case 1: return (value * 0.85);
                        case 2: return (value * 0.85);
                        case 3: return (value * 1);
                        case 4: return (value * 1);
                        case 5: return (value * 1);
                        case 10: return (value * 1);
                        case 11: return (value * 0.85);
                        case 12: return (value * 0.85);
                        case 13: return (value * 1);
                        case 14: return (value * 1);
                        case 15: return (value * 1);
                        case 17: return (value * 0.85);
                        case 18: return (value * 0.85);
                        case 19: return (value * 1);
                        case 20: return (value * 1);
                        case 21: return (value * 1);
                        case 22: return (value * 1);
                        case 23: return (value * 0.85);
                        case 24: return (value * 0.85);
                        case 25: return (value * 0.85);
                        case 26: return (value * 0.85);
                        case 27: return (value * 0.85);
                        case 28: return (value * 0.85);
                        case 33: return (value * 0.85);
                        case 35: return (value * 1);
                        case 36: return (value * 1);
                        case 37: return (value * 1);
                    }
                    break;
                case 13:
                    return value;
                case 14:
                    return value;
                // Group 15 uses 0.88 and is the last group with a table. Any higher code that the
                // remap leaves in place falls past the outer switch unscaled.
                case 15:
                    switch (code)
                    {
                        case 1: return (value * 0.88);
                        case 2: return (value * 0.88);
                        case 3: return (value * 1);
                        case 4: return (value * 1);
                        case 5: return (value * 1);
                        case 10: return (value * 1);
                        case 11: return (value * 0.88);
                        case 12: return (value * 0.88);
                        case 13: return (value * 1);
                        case 14: return (value * 1);
                        case 15: return (value * 1);
                        case 17: return (value * 0.88);
                        case 18: return (value * 0.88);
                        case 19: return (value * 1);
                        case 20: return (value * 1);
                        case 21: return (value * 1);
                        case 22: return (value * 1);
                        case 23: return (value * 0.88);
                        case 24: return (value * 0.88);
                        case 25: return (value * 0.88);
                        case 26: return (value * 0.88);
                        case 27: return (value * 0.88);
                        case 28: return (value * 0.88);
                        case 33: return (value * 0.88);
                        case 35: return (value * 1);
                        case 36: return (value * 1);
                        case 37: return (value * 1);
                    }
                    break;
            }
            // Reached by any ethnic group without a case and by any unlisted parameter code inside
            // a group table; both return the predicted value unscaled.
            return value;
        }


        /// <summary>
        /// Divides a single FEV1 value by a factor chosen from the raw ethnic code, where
        /// ethniGroupCorrection multiplies. The remap in ethnicCorrectionWithPredictedCode is not
        /// applied here, and the factors sit on different codes. Codes 16 and 17 here use 0.85 and
        /// 0.88, which the other method applies to groups 12 and 15. Code 19 passes through
        /// unchanged. Example: FEV1 2.61 with code 7 gives 2.61 / 0.87 = 3.0.
        /// </summary>
        public double ethniGroupCorrectionELA(double FEV1, PeakFlowPatient localpatient)
        {
            // Each divisor is below 1, so for a positive input the result is always at least as
            // large as the input.
            switch (localpatient.getEthnicCode())
            {
                case 1: return FEV1;
                    
                case 2: return FEV1;
                case 3: return FEV1;
                // Codes 4 to 9 use the same factors as groups 4 to 9 in ethniGroupCorrection:
                // 0.89, 0.9, 0.9, 0.87, 0.9 and 0.9.
                case 4: return FEV1 / 0.89;
                case 5: return FEV1 / 0.9;
                case 6: return FEV1 / 0.9;
                case 7: return FEV1 / 0.87;
                case 8: return FEV1 / 0.9;
                case 9: return FEV1 / 0.9;
                case 10: return FEV1;
                    
                // There is no case 11. Code 11, like any code outside 1 to 22, falls to the final
                // return and comes back unchanged.
                case 12: return FEV1;
                case 13: return FEV1;
                case 14: return FEV1;
                case 15: return FEV1;
                // FEV1 2.55 with code 16 gives 2.55 / 0.85 = 3.0; FEV1 2.64 with code 17 gives
                // 2.64 / 0.88 = 3.0.
                case 16: return FEV1 / 0.85;
                case 17: return FEV1 / 0.88;
                case 18: return FEV1;
                case 19: return FEV1;
                case 20: return FEV1;
                case 21: return FEV1;
                case 22: return FEV1;
                

            }

            // The fallback for codes without a case returns the input as given, the same result as
            // the explicit pass-through cases.
            return FEV1;
        }
        
        /// <summary>
        /// Folds some raw ethnic codes onto the group numbers used by ethniGroupCorrection's
        /// switch: 18, 20, 21 and 22 become 1, and 19 becomes 9. Every other code, including values
        /// outside any table, is returned as is, so the caller's own fallbacks decide what happens
        /// to it.
        /// </summary>
        private int ethnicCorrectionWithPredictedCode(PeakFlowPatient patient)
        {
            switch (patient.getEthnicCode())
            {
                case 18: return 1;
                // Only code 19 is moved to a group that scales values; the other remapped codes
                // end in group 1, which returns values unchanged.
                case 19:return 9;
                case 20:return 1;
                case 21:return 1;
                case 22: return 1;
                default:return patient.getEthnicCode();

            }

        }
    }
}
