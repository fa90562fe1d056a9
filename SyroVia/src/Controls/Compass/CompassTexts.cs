/*
 * A mutable holder of display strings for the compass, plus one dictionary of complications. Each
 * property is a plain get/set over its own private field, with no validation, defaults or change
 * notification, so every value stays null until a caller assigns it. The class has no logic of its
 * own, so code that reads it must cope with entries that were never set.
 */
using System.Collections.Generic;

namespace SyroVia.Controls.Compass
{
    public class CompassTexts
    {
        string _StickLabel;
        public string StickLabel
        {
            get { return _StickLabel; }
            set { _StickLabel = value; }
        }
        string _Footer;
        public string Footer
        {
            get { return _Footer; }
            set { _Footer = value; }
        }
        string _ProcedureTextFmt;
        public string ProcedureTextFmt
        {
            get { return _ProcedureTextFmt; }
            set { _ProcedureTextFmt = value; }

        }
        string _GeneralComplications;
        public string GeneralComplications
        {
            get { return _GeneralComplications; }
            set { _GeneralComplications = value; }
        }
        string _SpecificComplications;
        public string SpecificComplications
        {
            get { return _SpecificComplications; }
            set { _SpecificComplications = value; }
        }
        string _LateComplications;
        public string LateComplications
        {
            get { return _LateComplications; }
            set { _LateComplications = value; }
        }
        string _OverallRiskOfDeath;
        public string OverallRiskOfDeath
        {
            get { return _OverallRiskOfDeath; }
            set { _OverallRiskOfDeath = value; }
        }
        string _OverallRiskOfComplications;
        public string OverallRiskOfComplications
        {
            get { return _OverallRiskOfComplications; }
            set { _OverallRiskOfComplications = value; }
        }
        string _EstimatedLengthOfStay;
        public string EstimatedLengthOfStay
        {
            get { return _EstimatedLengthOfStay; }
            set { _EstimatedLengthOfStay = value; }
        }
        string _CompassName;
        public string CompassName
        {
            get { return _CompassName; }
            set { _CompassName = value; }
        }
        string _C2Ai;
        public string C2Ai
        {
            get { return _C2Ai; }
            set { _C2Ai = value; }
        }
        string _Risk;
        public string Risk
        {
            get { return _Risk; }
            set { _Risk = value; }
        }
        string _Days;
        public string Days
        {
            get { return _Days; }
            set { _Days = value; }
        }
        /// <summary>
        /// The setter stores whatever reference it is given, including null. A caller that later
        /// changes that dictionary therefore changes what this object exposes.
        /// </summary>
        Dictionary<string, string> _complications;
        public Dictionary<string, string> complications
        {
            get { return _complications; }
            set { _complications = value; }
        }

    }
}
