/*
 * Turns the form's field values, keyed by control name with the Compass input prefix removed, into
 * a CompassModel, or throws CompassValidationException when a required value is missing or out of
 * range. ValidateDataAndCreateModel reads each field through small helpers: GetString and
 * GetDateString accept absent or bad input and return an empty string, null or a null date, while
 * GetIntOrThrow and GetIntRefNo throw, passing the key given as nextField. Dates must be read
 * before the age is derived, and ProcedureRefNo must pass validation before the procedure lookup.
 * Mapping fields are parsed by GetMappingStrings into dictionaries for procedure names and
 * complication texts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SyroVia.Common;
using SyroVia.Data;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
namespace SyroVia.Controls.Compass
{
    public class CompassModelBuilder
    {
        public const string TimeStringFormat = "hh':'mm";
        public const string DateStringFormat = "dd/MM/yyyy";
        public const string DateViewFormat = "dd/MM/yyyy";
    /// <summary>
    /// Keys looked up in fieldValues; the handler builds that dictionary with
    /// StringComparer.OrdinalIgnoreCase, so lookups ignore case.
    /// </summary>
    const string ctlCompassDutchPatient1 = "108000000518";
        const string ctlCompassLastName = "108000000539";
        const string ctlCompassPatientID = "108000000471";
        const string ctlCompassDOB = "108000000555";
        const string ctlCompassAssessmentDate = "108000000503";
        const string ctlCompassOperationDate = "103950000018";
        const string ctlCompassPatientAge = "108000000590";
        const string ctlCompassP2Cardiac = "108000000564";
        const string ctlCompassP3Respiratory = "108000000569";
        const string ctlCompassP4SystolicBP = "108000000576";
        const string ctlCompassP5Pulse = "108000000539";
        const string ctlCompassP6Glasgow = "108000000565";
        const string ctlCompassP7Urea = "108000000576";
        const string ctlCompassP8Sodium = "108000000577";
        const string ctlCompassP9Potassium = "108000000578";
        const string ctlCompassP10Haemoglobin = "108000000579";
        const string ctlCompassP11WhiteCellCount = "108000000580";
        const string ctlCompassP12ECG = "108000000575";
        const string ctlCompassProcedureNOTR = "108000000581";
        const string ctlCompassNumberOfProcedures = "103950000025";
        const string ctlCompassO5Malignancy = "108000000584";
        const string ctlCompassOperative = "108000000653";
        const string ctlCompassDutchPatient = "108000000518";
        const string ctlString = "108000000513";
        const string ctlCompassTitle = "108000000522";
        const string ctlCompassSex = "108000000562";
        const string ctlFirstName = "108000000572";
        const string ctlComplications = "108000000525";
        const string ctlCompassTextEstimatedLengthOfStay = "108000000530";
        const string ctlCompassTextRiskOfDeath = "108000000531";
        const string ctlCompassTextRiskOfComplications = "108000000532";
        const string ctlCompassTextSpecificComplications = "108000000533";
        const string ctlCompassTextGeneralComplications = "108000000542";
        const string ctlCompassTextLateComplications = "108000000544";
        const string ctlCompassTextName = "108000000541";
        const string ctlCompassTextOperative = "108000000535";
        const string ctlCompassTextRisk = "108000000536";
        const string ctlCompassTextFooter = "108000000540";
        const string ctlCompassTextDays = "108000000545";

    /// <summary>
    /// Validates the form field values and constructs the <see cref="CompassModel"/> view model that contains them.
    /// </summary>
    /// <param name="fieldValues">The field values retrieved from the current form.</param>
    /// <returns>The compile <see cref="CompassModel"/>.</returns>
    /// <exception cref="CompassValidationException">
    /// A required field has not been set or a field value is invalid.
    /// </exception>
    public CompassModel ValidateDataAndCreateModel(IDictionary<string, string> fieldValues)
        {
            var ret = new CompassModel();
            // With mustHaveValue false, a present key returns its stored value as it is, even when
            // blank; a missing key gives string.Empty. The nextField argument is not read by this
            // overload.
            ret.Prefix = GetString(fieldValues, ctlCompassLastName, ctlCompassTitle, false);
            ret.Forenames = GetString(fieldValues, ctlFirstName, ctlCompassSex, true);
            ret.Surname = GetString(fieldValues, ctlString, ctlCompassDutchPatient, true);
            // The two-argument GetString returns null, not an empty string, when the key is
            // absent.
            ret.PatientID = GetString(fieldValues, ctlCompassPatientID);
            // GetDateString gives null for a missing, blank or unparsable value; DateTime.Parse
            // uses the current culture, and a FormatException is only logged.
            ret.Dob = GetDateString(fieldValues, ctlCompassDOB, ctlCompassOperationDate);
            ret.AssessmentDate = GetDateString(fieldValues, ctlCompassAssessmentDate, ctlCompassProcedureNOTR);
            ret.OperationDate = GetDateString(fieldValues, ctlCompassOperationDate, ctlCompassNumberOfProcedures);
            if (ret.Dob != null)
            {
                // Age is measured to the assessment date, or to the operation date when there is
                // none. If both are missing, the build stops with a validation error.
                if (ret.AssessmentDate == null && ret.OperationDate == null)
                {
                    throw new CompassValidationException(ctlCompassAssessmentDate);
                }
                // Example: Dob 15/06/1980 and assessment date 14/06/2020 give 2020 - 1980 = 40,
                // then the same month with day 14 before 15 lowers it to 39. OperationDate.Value
                // is reached only when AssessmentDate is null, and the check above ensures one of
                // them exists.
                ret.AgeYears = DateDiffYears(ret.Dob.Value, ret.AssessmentDate ?? ret.OperationDate.Value);
                ret.P1AgeScore = CompassAlgorithm.CalculateP1AgeScore(ret.AgeYears);
            }
            else
            {
                // Without a Dob, the age comes from the age field. A blank value yields
                // string.Empty, TryParse fails and leaves ageYears at 0, and that 0 is still
                // passed to the drop-down scoring.
                int ageYears;
                int.TryParse(GetString(fieldValues, ctlCompassPatientAge ,ctlCompassDutchPatient1 ,true), out ageYears);
                ret.P1AgeScore = CompassAlgorithm.CalculateP1AgeScoreFromAgeDropDown(ageYears);
            }
            // Each required score goes through GetIntOrThrow, which throws
            // CompassValidationException built from the second key when the value is missing, is
            // not an integer or is rejected by IsScoreValid; the first failing field stops the
            // build.
            ret.P2CardiacScore = GetIntOrThrow(fieldValues, ctlCompassP2Cardiac, ctlCompassP3Respiratory);
            ret.P3RespiratoryScore = GetIntOrThrow(fieldValues, ctlCompassP3Respiratory, ctlCompassP4SystolicBP);
            ret.P4BloodPressureScore = GetIntOrThrow(fieldValues, ctlCompassP4SystolicBP, ctlCompassP5Pulse);
            ret.P5PulseScore = GetIntOrThrow(fieldValues, ctlCompassP5Pulse, ctlCompassP6Glasgow);
            ret.P6GlasgowScore = GetIntOrThrow(fieldValues, ctlCompassP6Glasgow, ctlCompassP7Urea);
            ret.P7UreaScore = GetIntOrThrow(fieldValues, ctlCompassP7Urea, ctlCompassP8Sodium);
            ret.P8SodiumScore = GetIntOrThrow(fieldValues, ctlCompassP8Sodium, ctlCompassP9Potassium);
            ret.P9PotassiumScore = GetIntOrThrow(fieldValues, ctlCompassP9Potassium, ctlCompassP10Haemoglobin);
            ret.P10HaemoglobinScore = GetIntOrThrow(fieldValues, ctlCompassP10Haemoglobin, ctlCompassP11WhiteCellCount);
            ret.P11WhiteCellCountScore = GetIntOrThrow(fieldValues, ctlCompassP11WhiteCellCount, ctlCompassP12ECG);
            ret.P12EcgScore = GetIntOrThrow(fieldValues, ctlCompassP12ECG, ctlCompassProcedureNOTR);
            // Reference numbers use GetIntRefNo, which throws on missing or non-integer input but
            // does no 0-to-1 change and no score range check.
            ret.ProcedureRefNo = GetIntRefNo(fieldValues, ctlCompassProcedureNOTR, ctlCompassNumberOfProcedures);
            ret.ProcedureGroup = GetIntRefNo(fieldValues, ctlCompassNumberOfProcedures, ctlCompassOperative);
            // Validation comes first, so LookupProcedureScores only receives a number that
            // IsProcedureRefNoValid has accepted.
            if (!CompassAlgorithm.IsProcedureRefNoValid(ret.ProcedureRefNo))
            {
                throw new CompassValidationException(CompassInputs.cscInputProcedure);
            }
            ret.Procedure = CompassAlgorithm.LookupProcedureScores(ret.ProcedureRefNo).Procedure;
            // Reads the same key as ProcedureGroup above and converts it into the O2 score.
            var numberOfProcedures = GetIntRefNo(fieldValues, ctlCompassNumberOfProcedures, ctlCompassP11WhiteCellCount);
            ret.O2NumberOfOperationsScore = CompassAlgorithm.CalculateO2NumberOfOperationsScore(numberOfProcedures);
            ret.O5MalignancyScore = GetIntOrThrow(fieldValues, ctlCompassO5Malignancy, ctlCompassDutchPatient);
            ret.LogoImageString = GetString(fieldValues, ctlString);
            FileRepository fileRepo = new FileRepository();
                // A non-empty logo path from the form is used; a null or empty one falls back to
                // the default path. Each GetString call here looks up the same key.
                if (GetString(fieldValues, CompassInputs.cscLogoPath) != null && GetString(fieldValues, CompassInputs.cscLogoPath) != string.Empty)
                {
                    ret.Logo = fileRepo.GetFileStream(GetString(fieldValues, CompassInputs.cscLogoPath),false);


            }
            else
                {
                    ret.Logo = fileRepo.GetFileStream( CompassInputs.cscDefaultLogoPath,false);
            }
            // Procedure names are mapped by reference number: ProcedureRefNo 42 looks up the key
            // "42", and a non-empty entry replaces the looked-up name.
            var procedureMappings = GetMappingStrings(fieldValues, ctlString);
            if (procedureMappings != null)
            {
                string procedureText = String.Empty;
                // On a miss, TryGetValue sets procedureText to null, which IsNullOrEmpty then
                // rejects.
                procedureMappings.TryGetValue(ret.ProcedureRefNo.ToString(), out procedureText);
                if (!string.IsNullOrEmpty(procedureText))
                {
                    ret.Procedure = procedureText;
                }
            }
            // The texts use the two-argument GetString, so a missing text field leaves its
            // property null instead of failing the build.
            var texts = new CompassTexts();
            texts.Footer= GetString(fieldValues, ctlCompassTextFooter);
            texts.StickLabel = GetString(fieldValues, ctlCompassTextName);
            texts.ProcedureTextFmt= GetString(fieldValues, ctlCompassTextOperative);
            texts.complications= GetMappingStrings(fieldValues, ctlComplications);
            texts.EstimatedLengthOfStay= GetString(fieldValues, ctlCompassTextEstimatedLengthOfStay);
            texts.OverallRiskOfDeath= GetString(fieldValues, ctlCompassTextRiskOfDeath);
            texts.OverallRiskOfComplications = GetString(fieldValues, ctlCompassTextRiskOfComplications);
            texts.SpecificComplications= GetString(fieldValues, ctlCompassTextSpecificComplications);
            texts.GeneralComplications = GetString(fieldValues, ctlCompassTextGeneralComplications);
            texts.LateComplications= GetString(fieldValues, ctlCompassTextLateComplications);
            texts.CompassName= GetString(fieldValues, ctlCompassTextRisk);
            texts.C2Ai= GetString(fieldValues, ctlCompassTextOperative);
            texts.Risk= GetString(fieldValues, ctlCompassTextRisk);
            texts.Days = GetString(fieldValues, ctlCompassTextDays);
            ret.textStrings = texts;
            return ret;
        }

        
        /// <summary>
        /// The text is split into entries on the characters of strCompassKeywordSeparatorArray, and
        /// each entry on the characters of strCompassProcWordSeparatorArray. The first part, with
        /// every cstrCompassProc removed, is the key and the second part is the value. Entries with
        /// fewer than two parts and empty keys are skipped, parts after the second are ignored, and
        /// the first entry for a key wins. A missing or blank field gives an empty dictionary; on
        /// an exception, the error is logged and the entries parsed so far are returned, so the
        /// result is never null.
        /// </summary>
        private Dictionary<string, string> GetMappingStrings(IDictionary<string, string> map, string key)
        {
            Dictionary<string, string> returnDictionary = new Dictionary<string, string>();
            string strComplicationMappings = String.Empty;
            try
            {
                map.TryGetValue(key, out strComplicationMappings);
                if (strComplicationMappings == null || strComplicationMappings.Trim() == String.Empty)
                    return returnDictionary;
                char[] charSplit = CompassInputs.strCompassKeywordSeparatorArray.ToCharArray();
                char[] charDataWordSplit = CompassInputs.strCompassProcWordSeparatorArray.ToCharArray();
                foreach (string lineVal in strComplicationMappings.Split(charSplit))
                {
                    string[] keyValueArray = lineVal.Split(charDataWordSplit);
                    if (keyValueArray.Length <= 1)
                        continue;
                    string procedureKey = keyValueArray[0].Replace(CompassInputs.cstrCompassProc, String.Empty);
                    if (((!returnDictionary.ContainsKey(procedureKey))) && (procedureKey != String.Empty))
                        returnDictionary.Add(procedureKey, keyValueArray[1]);
                }
            }
            catch (Exception excep)
            {
                LogService.Error(CompassInputs.cstrCompassErrorCompassInvalidMappings + strComplicationMappings, excep);
            }
            return returnDictionary;
        }

        string GetString(IDictionary<string, string> fieldValues, string fieldName)
        {
            string val;
            fieldValues.TryGetValue(fieldName, out val);
            return val;
        }
        string GetString(IDictionary<string, string> fieldValues, string fieldName, string nextField, bool mustHaveValue)
        {
            string ret;
            if (fieldValues.TryGetValue(fieldName, out ret))
            {
                if (!mustHaveValue || ret.HasContent())
                {
                    return ret;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Parses the same way as GetDateString, returning from inside the try instead of through a
        /// local.
        /// </summary>
        DateTime? GetDate(IDictionary<string, string> fieldValues, string fieldName, string nextField)
        {
            string val;
            if (fieldValues.TryGetValue(fieldName, out val) && val.HasContent())
            {
                try
                {
                    return DateTime.Parse(val);
                }
                catch (FormatException ex)
                {
                    LogService.Error(CompassInputs.cscInputInvalidDate + val, ex);
                }
            }
            return null;
        }
        DateTime? GetDateString(IDictionary<string, string> fieldValues, string fieldName, string nextField)
        {
            DateTime? ret = null;
            string val;
            if (fieldValues.TryGetValue(fieldName, out val) && val.HasContent())
            {
                try
                {
                    ret = DateTime.Parse(val);
                }
                catch (FormatException ex)
                {
                    LogService.Error(CompassInputs.cscInputInvalidDate + val, ex);
                }
            }
            return ret;
        }
        /// <summary>
        /// Example: "0" becomes 1 before IsScoreValid is checked; "3" is returned if valid; "abc"
        /// logs the FormatException and then throws CompassValidationException(nextField). A value
        /// too large for Int32 raises OverflowException, which is not caught here.
        /// </summary>
        int GetIntOrThrow(IDictionary<string, string> fieldValues, string fieldName, string nextField)
        {
            string val;
            if (fieldValues.TryGetValue(fieldName, out val) && val.HasContent())
            {
                try
                {
                    var result = Convert.ToInt32(val, CultureInfo.InvariantCulture);
                    if (result == 0)
                        result = 1;
                    if (CompassAlgorithm.IsScoreValid(result))
                    {
                        return result;
                    }
                }
                catch (FormatException ex)
                {
                    LogService.Error(CompassInputs.cscInputIncompleteData + val, ex);
                }
            }
            throw new CompassValidationException(nextField);
        }
        /// <summary>
        /// Returns the parsed number as it is, including 0 or negatives; only missing, blank or
        /// non-integer input ends in CompassValidationException(nextField).
        /// </summary>
        int GetIntRefNo(IDictionary<string, string> fieldValues, string fieldName, string nextField)
        {
            string val;
            if (fieldValues.TryGetValue(fieldName, out val) && val.HasContent())
            {
                try
                {
                    return Convert.ToInt32(val, CultureInfo.InvariantCulture);
                }
                catch (FormatException ex)
                {
                    LogService.Error(CompassInputs.cscInputInvalidInt + val, ex);
                }
            }
            throw new CompassValidationException(nextField);
        }

        /// <summary>
        /// Counts whole years between two dates given in either order, taking one off the year
        /// difference when the later date's month and day fall before the earlier one's. Example:
        /// 29/02/2000 to 28/02/2001 gives 1 - 1 = 0, and to 01/03/2001 gives 1.
        /// </summary>
        static int DateDiffYears(DateTime start, DateTime now)
        {
            if (start > now)
            {
                Swap(ref start, ref now);
            }
            var result = now.Year - start.Year;
            if (now.Month < start.Month || (now.Month == start.Month && now.Day < start.Day))
            {
                result -= 1;
            }
            return result;
        }

        static void Swap<T>(ref T a, ref T b)
        {
            T t = a;
            a = b;
            b = t;
        }
    }
}
