/*
 * Holds the values that the Compass report is built from: patient identity text, dates, the
 * derived age, the P and O scores, the chosen procedure, a logo stream and the report's text
 * strings. Every member is a plain get/set property over a private field, with no checks or
 * derived values of its own, so any rules are kept by
 * CompassModelBuilder.ValidateDataAndCreateModel, which fills one instance per report. The handler
 * then passes that instance to CompassAlgorithm and CompassPdfGenerator, so a field left unset
 * reaches them as null, zero or a null date.
 */
using System;
using System.IO;

namespace SyroVia.Controls.Compass
{
    public class CompassModel
    {
        string _Prefix;
        string _Forenames;
        string _Surname;
        string _PatientID;
        /// <summary>
        /// Null when the date field is missing, blank or cannot be parsed; the builder then scores
        /// age from the age field and does not compute AgeYears.
        /// </summary>
        DateTime? _Dob;
        /// <summary>
        /// Whole years from Dob to the assessment date, or to the operation date when there is
        /// none; it stays 0 when Dob is null, because only the Dob branch of the builder sets it.
        /// </summary>
        int _AgeYears;
        DateTime? _AssessmentDate;
        DateTime? _OperationDate;
        int _P1AgeScore;
        /// <summary>
        /// P2 to P12 each come from GetIntOrThrow, so a form value of 0 has already been turned
        /// into 1 and the value has passed CompassAlgorithm.IsScoreValid.
        /// </summary>
        int _P2CardiacScore;
        int _P3RespiratoryScore;
        int _P4BloodPressureScore;
        int _P5PulseScore;
        int _P6GlasgowScore;
        int _P7UreaScore;
        int _P8SodiumScore;
        int _P9PotassiumScore;
        int _P10HaemoglobinScore;
        int _P11WhiteCellCountScore;
        int _P12EcgScore;
        /// <summary>
        /// Stored only after CompassAlgorithm.IsProcedureRefNoValid accepts it; its text form is
        /// also the key for a mapped procedure name.
        /// </summary>
        int _ProcedureRefNo;
        int _ProcedureGroup;
        /// <summary>
        /// Starts as the name from the procedure lookup and is replaced by the mapped text when the
        /// mapping has a non-empty entry for ProcedureRefNo.
        /// </summary>
        string _Procedure;
        int _O2NumberOfOperationsScore;
        int _O5MalignancyScore;
        string _LogoImageString;
        /// <summary>
        /// Opened by the builder through FileRepository from the logo path field, or from the
        /// default path when that field is null or empty.
        /// </summary>
        Stream _Logo;
        CompassTexts _CompassTexts;
        public string Prefix
        {
            get { return _Prefix; }
            set { _Prefix = value; }
        }
        public string Forenames
        {
            get { return _Forenames; }
            set { _Forenames = value; }
        }
        public string Surname
        {
            get { return _Surname; }
            set { _Surname = value; }
        }
        public string PatientID
        {
            get { return _PatientID; }
            set { _PatientID = value; }
        }
        public DateTime? Dob
        {
            get { return _Dob; }
            set { _Dob = value; }
        }
        public int AgeYears
        {
            get { return _AgeYears; }
            set { _AgeYears = value; }
        }
        public DateTime? AssessmentDate
        {
            get { return _AssessmentDate; }
            set { _AssessmentDate = value; }
        }
        public DateTime? OperationDate
        {
            get { return _OperationDate; }
            set { _OperationDate = value; }
        }
        public int P1AgeScore
        {
            get { return _P1AgeScore; }
            set { _P1AgeScore = value; }
        }
        public int P2CardiacScore
        {
            get { return _P2CardiacScore; }
            set { _P2CardiacScore = value; }
        }
        public int P3RespiratoryScore
        {
            get { return _P3RespiratoryScore; }
            set { _P3RespiratoryScore = value; }
        }
        public int P4BloodPressureScore
        {
            get { return _P4BloodPressureScore; }
            set { _P4BloodPressureScore = value; }
        }
        public int P5PulseScore
        {
            get { return _P5PulseScore; }
            set { _P5PulseScore = value; }
        }
        public int P6GlasgowScore
        {
            get { return _P6GlasgowScore; }
            set { _P6GlasgowScore = value; }
        }
        public int P7UreaScore
        {
            get { return _P7UreaScore; }
            set { _P7UreaScore = value; }
        }
        public int P8SodiumScore
        {
            get { return _P8SodiumScore; }
            set { _P8SodiumScore = value; }
        }
        public int P9PotassiumScore
        {
            get { return _P9PotassiumScore; }
            set { _P9PotassiumScore = value; }
        }
        public int P10HaemoglobinScore
        {
            get { return _P10HaemoglobinScore; }
            set { _P10HaemoglobinScore = value; }
        }
        public int P11WhiteCellCountScore
        {
            get { return _P11WhiteCellCountScore; }
            set { _P11WhiteCellCountScore = value; }
        }
        public int P12EcgScore
        {
            get { return _P12EcgScore; }
            set { _P12EcgScore = value; }
        }
        public int ProcedureRefNo
        {
            get { return _ProcedureRefNo; }
            set { _ProcedureRefNo = value; }
        }
        public int ProcedureGroup
        {
            get { return _ProcedureGroup; }
            set { _ProcedureGroup = value; }
        }
        public string Procedure
        {
            get { return _Procedure; }
            set { _Procedure = value; }
        }
        public int O2NumberOfOperationsScore
        {
            get { return _O2NumberOfOperationsScore; }
            set { _O2NumberOfOperationsScore = value; }
        }
        public int O5MalignancyScore
        {
            get { return _O5MalignancyScore; }
            set { _O5MalignancyScore = value; }
        }
        public string LogoImageString
        {
            get { return _LogoImageString; }
            set { _LogoImageString = value; }
        }
        public Stream Logo
        {
            get { return _Logo; }
            set { _Logo = value; }
        }
        /// <summary>
        /// Exposes the _CompassTexts field under the lower-case name textStrings; the builder sets
        /// it last, after every text has been read.
        /// </summary>
        public CompassTexts textStrings
        { get { return _CompassTexts; } set { _CompassTexts = value; } }
    }
}
