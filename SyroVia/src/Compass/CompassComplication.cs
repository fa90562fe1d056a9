/*
 * Keeps a fixed, in-memory table of complication entries, each holding a group, a short code and a
 * description, for use as pick-list rows. The table is a static list filled in the field
 * initializer the first time the class is used, with entries written out in source order: all
 * General entries first, then Specific, then Late. No search method is provided here, so callers
 * scan CompassComplications themselves, matching on Group and Code. Every entry exposes public
 * setters, so an entry taken from the shared list can be changed in place, and the change is then
 * seen by every other reader of that same list.
 */
using System.Collections.Generic;

namespace SyroVia.Compass
{
    /// <summary>
    /// Principally inert class that returns the Col rows for
    /// the other controls table for pick lists.
    /// </summary>
    public class CompassComplication
    {
        /// <summary>
        /// This group code is not used by any entry in CompassComplications.
        /// </summary>
        public const string DeathGroupCode = "D";

        /// <summary>
        /// The three groups that partition the table. No explicit values are given, so General is
        /// 0, Specific is 1 and Late is 2, and default(ComplicationGroup) is General.
        /// </summary>
        public enum ComplicationGroup
        {
            /// <summary>
            /// The integer behind each name follows declaration order. Reordering or inserting a
            /// member shifts those numbers, which matters anywhere a group is cast to or from an
            /// int. The list's entries are already laid out in this same General, Specific, Late
            /// order.
            /// </summary>
            General, Specific, Late
        }


        /// <summary>
        /// Codes are unique only within a group at most. For example, GS appears in both General
        /// and Specific, so a lookup needs Group and Code together. Even that pair is not always
        /// unique, because HB appears twice in Specific.
        /// </summary>
        public static readonly List<CompassComplication> CompassComplications = new List<CompassComplication>
        {
            new CompassComplication(ComplicationGroup.General, "AG", "AGITATION"),
            new CompassComplication(ComplicationGroup.General, "AP", "AIRWAY PROBLEM"),
            new CompassComplication(ComplicationGroup.General, "C", "COMPLICATION OF ANESTHESIA"),
            new CompassComplication(ComplicationGroup.General, "DF", "DIZZINESS/FAINTING"),
            new CompassComplication(ComplicationGroup.General, "E", "EMESIS"),
            new CompassComplication(ComplicationGroup.General, "EY", "EYE INJURY"),
            new CompassComplication(ComplicationGroup.General, "FD", "FLAMMABLE DRUGS"),
            new CompassComplication(ComplicationGroup.General, "GI", "GI COMPLICATIONS"),
            new CompassComplication(ComplicationGroup.General, "GS", "GENERAL SEIZURE"),
            new CompassComplication(ComplicationGroup.General, "HX", "HIGH CORD SPINAL ANESTHESIA"),
            new CompassComplication(ComplicationGroup.General, "HY", "HYPOTENSION"),
            new CompassComplication(ComplicationGroup.General, "HP", "Hypothermia (Not Plasma/Platelets)"),
            new CompassComplication(ComplicationGroup.General, "HU", "HYPERTENSION"),
            new CompassComplication(ComplicationGroup.General, "IT", "Intraoperative trauma"),
            new CompassComplication(ComplicationGroup.General, "IV", "IV Time(Documentation Fault; Monitor Failure; IV site failure"),
            new CompassComplication(ComplicationGroup.General, "LA", "LACERATION"),
            new CompassComplication(ComplicationGroup.General, "LT", "LOST TOOTH:"),
            new CompassComplication(ComplicationGroup.General, "N", "NAUSEA"),
            new CompassComplication(ComplicationGroup.General, "NF", "NERVE BLOCK FAILURE"),
            new CompassComplication(ComplicationGroup.General, "NN", "NERVE INJURY (NEUROLOGICAL"),
            new CompassComplication(ComplicationGroup.General, "PE", "PERFORATION"),
            new CompassComplication(ComplicationGroup.General, "PM", "PROLONGED MOTOR BLOCK"),
            new CompassComplication(ComplicationGroup.General, "PN", "PATIENT NON-COMPLIANCE"),
            //*********************Specific

            new CompassComplication(ComplicationGroup.Specific, "AA", "ANTIBIOTIC ADVERSE REACTION"),
            new CompassComplication(ComplicationGroup.Specific, "AE", "Extended Maximum Operative Time (mutually agreed)"),
            new CompassComplication(ComplicationGroup.Specific, "AF", "Premature Aborted Procedure"),
            new CompassComplication(ComplicationGroup.Specific, "AL", "ALLERGY"),
            new CompassComplication(ComplicationGroup.Specific, "AR", "ALARM"),
            new CompassComplication(ComplicationGroup.Specific, "AU", "ALERT (TANNED,MENTAL STATUS CHANGE, EKG/IT CHANGES)"),
            new CompassComplication(ComplicationGroup.Specific, "AW", "Inappropriate sedation of combative patient per hospital policy."),
            new CompassComplication(ComplicationGroup.Specific, "BA", "BACTERIAL STAINS"),
            new CompassComplication(ComplicationGroup.Specific, "BD", "NDS MATCH - MULTI-RECORD DISPOSITIONS"),
            new CompassComplication(ComplicationGroup.Specific, "BL", "BURNS"),
            new CompassComplication(ComplicationGroup.Specific, "BP", "BRONCOSPASM"),
            new CompassComplication(ComplicationGroup.Specific, "BS", "UNILATERAL BROKEN NERVE STIMULATOR"),
            new CompassComplication(ComplicationGroup.Specific, "BT", "UNRSPONSIVE TRAIN OF FOUR"),
            new CompassComplication(ComplicationGroup.Specific, "BU", "BUBBLING"),
            new CompassComplication(ComplicationGroup.Specific, "BX", "BLEEDING VESSEL"),
            new CompassComplication(ComplicationGroup.Specific, "CA", "CARDIAC ARREST"),
            new CompassComplication(ComplicationGroup.Specific, "CE", "CEASING DOCUMENTATION"),
            new CompassComplication(ComplicationGroup.Specific, "CH", "CHOKING"),
            new CompassComplication(ComplicationGroup.Specific, "CI", "CELLULITIS"),
            new CompassComplication(ComplicationGroup.Specific, "CO", "CONSENT FORM ERROR"),
            new CompassComplication(ComplicationGroup.Specific, "CP", "Facility related cancellation (mutually agreed)"),
            new CompassComplication(ComplicationGroup.Specific, "CZ", "CANCELLATION"),
            new CompassComplication(ComplicationGroup.Specific, "DA", "DIARRHEA"),
            new CompassComplication(ComplicationGroup.Specific, "DE", "DENTITION"),
            new CompassComplication(ComplicationGroup.Specific, "DI", "DIALYSIS"),
            new CompassComplication(ComplicationGroup.Specific, "DP", "DOUBLE PROCEDURE"),
            new CompassComplication(ComplicationGroup.Specific, "DT", "DEHYDRATION"),
            new CompassComplication(ComplicationGroup.Specific, "DU", "DUMP"),
            new CompassComplication(ComplicationGroup.Specific, "DX", "DIFFICULT INTUBATION"),
            new CompassComplication(ComplicationGroup.Specific, "EH", "EMERGENCY HOSPITALIZATION FOR SCHEDULED CASE COMPLICATION"),
            new CompassComplication(ComplicationGroup.Specific, "EL", "EMERGENT PATIENT WAS NOT NPO AND WAS UNSAFE LOW RISK ANESTE"),
            new CompassComplication(ComplicationGroup.Specific, "EO", "ELECTROLYTE-GLUCOSE OUT OF RANGE (ABNORMAL RESULTS)"),
            new CompassComplication(ComplicationGroup.Specific, "EP", "EMERGENCY EXTUBATION"),
            new CompassComplication(ComplicationGroup.Specific, "ER", "ERYTHEMA PERSISTENCE"),
            new CompassComplication(ComplicationGroup.Specific, "ES", "ENHANCED RECOVERY SITUATION"),
            new CompassComplication(ComplicationGroup.Specific, "FB", "FATIGUE, BACK INJURY"),
            new CompassComplication(ComplicationGroup.Specific, "FF", "FASCIODESIS FAILURE"),
            new CompassComplication(ComplicationGroup.Specific, "FP", "FRACTURE OR PROSTHENIC"),
            new CompassComplication(ComplicationGroup.Specific, "GD", "GRAFT DISLODGED"),
            new CompassComplication(ComplicationGroup.Specific, "GE", "GROSS NERVE ENTRY"),
            new CompassComplication(ComplicationGroup.Specific, "GG", "GREASE GUN SYNDROME"),
            new CompassComplication(ComplicationGroup.Specific, "GJ", "GEMELLI ARTERY ADENOSE CELL DISIASE ADULT JUVENILE"),
            new CompassComplication(ComplicationGroup.Specific, "GL", "GENERAL ANESTHESIA"),
            new CompassComplication(ComplicationGroup.Specific, "GM", "GANGRENE"),
            new CompassComplication(ComplicationGroup.Specific, "GR", "GROIN"),
            new CompassComplication(ComplicationGroup.Specific, "GS", "GENERAL SEIZURE"),
            new CompassComplication(ComplicationGroup.Specific, "GY", "GYNECOMASTIA"),
            new CompassComplication(ComplicationGroup.Specific, "HB", "HEAD BANG"),
            new CompassComplication(ComplicationGroup.Specific, "HA", "High PBRL"),
            new CompassComplication(ComplicationGroup.Specific, "HB", "HC Low PBRL"),
            new CompassComplication(ComplicationGroup.Specific, "HC", "HYPERCARBIA"),
            new CompassComplication(ComplicationGroup.Specific, "HD", "Schedule Change High Miss"),
            new CompassComplication(ComplicationGroup.Specific, "HF", "HC Fat PBRL"),
            new CompassComplication(ComplicationGroup.Specific, "HG", "HGB 50-69g/l"),
            new CompassComplication(ComplicationGroup.Specific, "HL", "High Low Miss"),
            new CompassComplication(ComplicationGroup.Specific, "HR", "HYPOXEMIA"),
            new CompassComplication(ComplicationGroup.Specific, "HS", "Schedule Change Low"),
            new CompassComplication(ComplicationGroup.Specific, "HT", "HC Thin PBRL"),
            new CompassComplication(ComplicationGroup.Specific, "HZ", "HEMATOMA, SMALL"),
            new CompassComplication(ComplicationGroup.Specific, "IA", "INTRACAVITARY ADMIXTURE"),
            new CompassComplication(ComplicationGroup.Specific, "IB", "INDUCTION DIFFICULT"),
            new CompassComplication(ComplicationGroup.Specific, "IC", "INTUBATION CRITERIA MISSED"),
            new CompassComplication(ComplicationGroup.Specific, "ID", "I TUBE OUTSIDE AMA RECOMMENDATION"),
            new CompassComplication(ComplicationGroup.Specific, "IL", "OPEN INSTRUMENT COUNTS WEREN’T DONE PROPERLY"),
            new CompassComplication(ComplicationGroup.Specific, "IM", "IMPALED"),
            new CompassComplication(ComplicationGroup.Specific, "IN", "INFECTED"),
            new CompassComplication(ComplicationGroup.Specific, "IO", "LOSS OF SITE"),
            new CompassComplication(ComplicationGroup.Specific, "IP", "Weight Improprieties"),
            new CompassComplication(ComplicationGroup.Specific, "IR", "IMPROPER IUD REMOVAL"),
            new CompassComplication(ComplicationGroup.Specific, "IS", "INDUCTION SLOW"),
            new CompassComplication(ComplicationGroup.Specific, "IT", "INTRAOP TRAUMA: FRACTURE, IT ROLLIN"),
            new CompassComplication(ComplicationGroup.Specific, "IU", "INCOMPLETE UNWRAPPING"),
            new CompassComplication(ComplicationGroup.Specific, "IW", "INCOMPLETE WRAPPING"),
            new CompassComplication(ComplicationGroup.Specific, "IX", "IATROGENIC TRAUMA"),
            new CompassComplication(ComplicationGroup.Specific, "JJ", "Site or side marking not appropriate"),
            new CompassComplication(ComplicationGroup.Specific, "KK", "Unable to obtain appropriate patient assessment and consent"),
            new CompassComplication(ComplicationGroup.Specific, "KL", "Appropriate forms not available or completed for procedure"),
            new CompassComplication(ComplicationGroup.Specific, "KM", "Radiology report not available for procedure"),
            new CompassComplication(ComplicationGroup.Specific, "KN", "Inappropriate transportation requested for patient"),
            new CompassComplication(ComplicationGroup.Specific, "KO", "Inappropriate diagnostic work up for surgical procedure requested"),
            new CompassComplication(ComplicationGroup.Specific, "KP", "Inappropriate patient history taking place"),
            new CompassComplication(ComplicationGroup.Specific, "KQ", "The correct procedure is not being performed based on diagnosis found"),
            new CompassComplication(ComplicationGroup.Specific, "KR", "Patient associated cancellation (mutually agreed)"),
            new CompassComplication(ComplicationGroup.Specific, "KS", "Misread or misleading diagnostic lab results for orthopedic procedures"),
            new CompassComplication(ComplicationGroup.Specific, "LD", "LOSS OF DISC"),
            new CompassComplication(ComplicationGroup.Specific, "LH", "LATEX-HYPERSENSITIVE"),
            new CompassComplication(ComplicationGroup.Specific, "LP", "L PRESSURE INJURY"),
            new CompassComplication(ComplicationGroup.Specific, "LR", "LTKP MARGIN"),
            //*********Late
            new CompassComplication(ComplicationGroup.Late,"BC","BROKEN CUILL"),
            new CompassComplication(ComplicationGroup.Late,"BD","BELLOWICE DEHISCENCE"),
            new CompassComplication(ComplicationGroup.Late,"BF","BREAST FEEDING"),
            new CompassComplication(ComplicationGroup.Late,"BN","BROWN NAME TAG"),
            new CompassComplication(ComplicationGroup.Late,"BP","BACK PLAIN"),
            new CompassComplication(ComplicationGroup.Late,"BR","BREAKOUT"),
            new CompassComplication(ComplicationGroup.Late,"BS","BROKEN SUTURED"),
            new CompassComplication(ComplicationGroup.Late,"BT","BROUGHT IN MORNING OF SURGERY FOR CANCELLATION"),
            new CompassComplication(ComplicationGroup.Late,"BW","BROKEN WOUND"),
            new CompassComplication(ComplicationGroup.Late,"BX","BROKEN ARM"),
            new CompassComplication(ComplicationGroup.Late,"CB","CHEST BLOCK"),
            new CompassComplication(ComplicationGroup.Late,"CC","COULD NOT LOCATE CHART"),
            new CompassComplication(ComplicationGroup.Late,"CI","CHEST INFECTION"),
            new CompassComplication(ComplicationGroup.Late,"CL","Complication other than anesthesia related"),
            new CompassComplication(ComplicationGroup.Late,"CM","CMV's MARGIN"),
            new CompassComplication(ComplicationGroup.Late,"CO","CAST OFF"),
            new CompassComplication(ComplicationGroup.Late,"CP","Per Pom/SS review. Clinic Documentation not consistent with clinic observation."),
            new CompassComplication(ComplicationGroup.Late,"CS","CERVICAL SPINE FX"),
            new CompassComplication(ComplicationGroup.Late,"CT","CAST ON"),
            new CompassComplication(ComplicationGroup.Late,"CU","CHEST UNSAFE PROCEDURE"),
            new CompassComplication(ComplicationGroup.Late,"CX","COULD NOT LOCATE CHART"),
            new CompassComplication(ComplicationGroup.Late,"CZ","Cxs Required"),
            new CompassComplication(ComplicationGroup.Late,"DC","Discharged w/o Bag"),
            new CompassComplication(ComplicationGroup.Late,"DD","DRESSING DID NOT COVER THE CRITICAL OR ‘AT RISK’ TISSUE"),
            new CompassComplication(ComplicationGroup.Late,"DE","DAY OF SURGERY WRAP UP"),
            new CompassComplication(ComplicationGroup.Late,"DF","DELAYED FLEX"),
            new CompassComplication(ComplicationGroup.Late,"DI","DRAF"),
            new CompassComplication(ComplicationGroup.Late,"DL","DELIRIUM AFTER OPS OR ANESTHESIA"),
            new CompassComplication(ComplicationGroup.Late,"DM","DURING PROCEDURE"),
            new CompassComplication(ComplicationGroup.Late,"DO","Delayed Procedure"),
            new CompassComplication(ComplicationGroup.Late,"DP","Delayed Procedure"),
            new CompassComplication(ComplicationGroup.Late,"DR","DRUG RELATED DELIRIUM"),
            new CompassComplication(ComplicationGroup.Late,"DS","DSS DID NOT HAVE ADEQUATE ANESTHESIA"),
            new CompassComplication(ComplicationGroup.Late,"DU","DUMP"),
            new CompassComplication(ComplicationGroup.Late,"EA","Equipment Available"),
            new CompassComplication(ComplicationGroup.Late,"EF","EQUIPMENT FAIL/EXODES"),
            new CompassComplication(ComplicationGroup.Late,"EN","ENLARGEMENT"),
            new CompassComplication(ComplicationGroup.Late,"EP","ERROR IN PROCEDURE"),
            new CompassComplication(ComplicationGroup.Late,"ER","RE-EXCISION WITH SKIN GRAFT"),
            new CompassComplication(ComplicationGroup.Late,"ET","ETHYL CHLORIDE"),
            new CompassComplication(ComplicationGroup.Late,"ID","INTENT DEHISCENCE"),
            new CompassComplication(ComplicationGroup.Late,"IE","Inter-Surgeon Error"),
            new CompassComplication(ComplicationGroup.Late,"IL","IT ROLL IN"),
            new CompassComplication(ComplicationGroup.Late,"IM","INTRAMURAL INJURY FROM ANESTHESIA"),
            new CompassComplication(ComplicationGroup.Late,"IN","INFECTION"),
            new CompassComplication(ComplicationGroup.Late,"IP","INCOMPLETELY PALLIATED"),
            new CompassComplication(ComplicationGroup.Late,"IQ","DOCUMENTATION QUESTION/C1 GER"),
            new CompassComplication(ComplicationGroup.Late,"IR","INITIAL REVISION"),
            new CompassComplication(ComplicationGroup.Late,"IS","INTERNAL SPHINCTER TEAR(Rupture)"),
            new CompassComplication(ComplicationGroup.Late,"IT","INTRAOPERATIVE TRAUMA"),
            new CompassComplication(ComplicationGroup.Late,"IU","INCOMPLETE UNIT"),
            new CompassComplication(ComplicationGroup.Late,"IV","Eval by OB"),
            new CompassComplication(ComplicationGroup.Late,"IW","INTRAOPERATIVE WRAP-UP"),
            new CompassComplication(ComplicationGroup.Late,"IX","Additional C XRAY"),
            new CompassComplication(ComplicationGroup.Late,"IY","Addt'l C require XRAY"),
        };

        /// <summary>
        /// Backing store for Group. Only the constructor and the Group setter write it, and neither
        /// checks the value, so an integer cast to ComplicationGroup outside the three named
        /// members is kept as is.
        /// </summary>
        private ComplicationGroup m_group;
        /// <summary>
        /// Together with Code this forms the lookup key. The setter is public, so an entry reached
        /// through the shared static list can be moved to another group after construction, which
        /// changes how every later lookup sees that entry.
        /// </summary>
        public CompassComplication.ComplicationGroup Group
        {
            get { return m_group; }
            // Assigns without validation or change notification.
            set { m_group = value; }
        }

        /// <summary>
        /// Backing store for Code. In the list, codes are one or two upper-case letters, such as N
        /// or AG.
        /// </summary>
        private string m_code;
        /// <summary>
        /// Compared as a plain string, so a lookup that uses ordinary string equality is
        /// case-sensitive and will not match "ag" against AG. Because codes repeat across groups, a
        /// lookup on Code alone can return an entry from the wrong group; for example, DU appears
        /// in both Specific and Late.
        /// </summary>
        public string Code
        {
            get { return m_code; }
            // Accepts null or an empty string, and nothing stops two entries from being given the
            // same code.
            set { m_code = value; }
        }

        /// <summary>
        /// Backing store for Description, which also supplies ReferenceName. Descriptions are not
        /// unique either. In Late, CC and CX both read COULD NOT LOCATE CHART, and DO and DP both
        /// read Delayed Procedure, so searching by description can match more than one entry.
        /// </summary>
        private string m_description;
        /// <summary>
        /// Text is kept exactly as written in the list, mixing all-capitals entries with mixed-case
        /// ones and keeping punctuation such as the trailing colon in LOST TOOTH:. Any comparison
        /// against this text therefore needs the exact casing and characters.
        /// </summary>
        public string Description
        {
            get { return m_description; }
            // ReferenceName reads this same value, so assigning a new description also changes the
            // name the procedure workbooks key the row by.
            set { m_description = value; }
        }

        /// <summary>
        /// The name the procedure workbooks key this complication's row by.
        /// </summary>
        public string ReferenceName => Description;

        /// <summary>
        /// Values are stored as given. No check is made for null, empty or duplicate codes.
        /// </summary>
        public CompassComplication(
            ComplicationGroup group,
            string code,
            string description)
        {
            // The constructor writes through the property setters rather than the fields directly,
            // so any logic later added to a setter also runs for every entry built in the static
            // list.
            this.Group = group;
            // The three assignments are independent of each other, so their order has no effect on
            // the finished entry.
            this.Code = code;
            // The description becomes ReferenceName as well; for example, the General entry built
            // with AG gets AGITATION as both Description and ReferenceName.
            this.Description = description;
        }
    }
}
