/*
 * Holds a fixed lookup table of surgical procedures, each paired with a procedure group, a
 * descriptive name, a reference number and six integer scores, O1 to O6. The static dictionary is
 * built once, when the type is first used, by calling the constructor for each entry, and callers
 * read entries by reference number. Those entries are shared by every reader because the
 * dictionary holds references to them. Group, O2Score and O5Score can be set publicly, so a caller
 * that wants to change those values for one case can take a copy with Clone and edit that instead
 * of the shared entry.
 */
using System;
using System.Collections.Generic;

namespace SyroVia.Compass {
    /// <summary>
    /// One row of the procedure table: a group, a name, a reference number and six scores.
    /// ICloneable is implemented with a shallow member copy, so a clone starts with the same values
    /// as its source and can then be changed on its own. It has no parameterless constructor, so
    /// every instance must be built with all nine values given.
    /// </summary>
    public class CompassProcedureScore : ICloneable {

        /// <summary>
        /// Has no explicit values, so the members are numbered from 0 in the order listed:
        /// Colorectal is 0 and Orthopaedics is 13. Code that casts integers to or from this enum,
        /// or stores the number, depends on that order, so adding or moving a member changes the
        /// number of every member after it.
        /// </summary>
        public enum ProcedureGroup {
            /// <summary>
            /// Underlying value 0, the first group, and the group used by reference numbers 22 to
            /// 36 in the table.
            /// </summary>
            Colorectal,
            SmallBowelSurgery,
            GastoOesophageal,
            HpbAndMisc,
            Vascular,
            Urology,
            Hernia,
            Breast,
            Endocrine,
            Maxillofacial,
            Ent,
            Ophthalmology,
            ObsAndGynae,
            /// <summary>
            /// Underlying value 13, the last group, and the group used by reference numbers 132 to
            /// 158 in the table.
            /// </summary>
            Orthopaedics
        }

        /// <summary>
        /// Copies each argument into the matching property and does nothing else. There is no range
        /// check on the scores, no null check on the name and no check that refNo matches the key
        /// the entry is stored under. The table keeps those values consistent itself. For example,
        /// entry 26 passes 26 as refNo with scores 4, 1, 4, 4, 2, 4.
        /// </summary>
        public CompassProcedureScore(ProcedureGroup procedureGroup, string procedure, int refNo, int o1Score, int o2Score, int o3Score, int o4Score, int o5Score, int o6Score) {
            Group = procedureGroup;
            // Stored as given. A null or empty name would be accepted without complaint.
            Procedure = procedure;
            // Only a copy of the number. Nothing here links it to a dictionary key, so an entry
            // built outside the table can carry any value.
            RefNo = refNo;
            O1Score = o1Score;
            O2Score = o2Score;
            O3Score = o3Score;
            O4Score = o4Score;
            O5Score = o5Score;
            O6Score = o6Score;
        }

        /// <summary>
        /// Keyed by reference number, from 22 to 158 with no gaps, and each key equals the refNo
        /// passed to its entry. The readonly modifier fixes only the field reference, so entries
        /// can still be added, removed or replaced at run time. Reading a key outside that range
        /// with the indexer throws KeyNotFoundException, while TryGetValue returns false. The
        /// collection initializer calls Add, so a repeated key would throw during type
        /// initialization and make every later use of the class fail. For example,
        /// ProcedureScores[26] returns Right hemicolectomy in the Colorectal group with O1 to O6
        /// equal to 4, 1, 4, 4, 2 and 4. Across the entries, each score is 1, 2, 4 or 8.
        /// </summary>
        public static readonly Dictionary<int, CompassProcedureScore> ProcedureScores = new Dictionary<int, CompassProcedureScore> {
            { 22, new CompassProcedureScore(ProcedureGroup.Colorectal, "Local excision of rectal tumour", 22, 4, 1, 2, 1, 2, 1) },
            { 23, new CompassProcedureScore(ProcedureGroup.Colorectal, "Palliative diversion", 23, 4, 1, 2, 1, 2, 1) },
            { 24, new CompassProcedureScore(ProcedureGroup.Colorectal, "Abdominoperineal Resection (APER)", 24, 4, 1, 2, 1, 1, 1) },
            { 25, new CompassProcedureScore(ProcedureGroup.Colorectal, "Anterior resection (colonic , rectal or sigmoid)", 25, 4, 1, 4, 2, 2, 4) },
            { 26, new CompassProcedureScore(ProcedureGroup.Colorectal, "Right hemicolectomy", 26, 4, 1, 4, 4, 2, 4) },
            { 27, new CompassProcedureScore(ProcedureGroup.Colorectal, "Ileoascending anastomosis", 27, 4, 1, 4, 8, 1, 8) },
            { 28, new CompassProcedureScore(ProcedureGroup.Colorectal, "Excision of adenoma / polypectomy", 28, 4, 1, 1, 1, 1, 1) },
            { 29, new CompassProcedureScore(ProcedureGroup.Colorectal, "Colectomy / subtotal colectomy", 29, 4, 1, 2, 1, 1, 1) },
            { 30, new CompassProcedureScore(ProcedureGroup.Colorectal, "Sigmoidectomy", 30, 8, 1, 4, 1, 2, 1) },
            { 31, new CompassProcedureScore(ProcedureGroup.Colorectal, "Hand sewn colo-rectal anastomosis", 31, 2, 1, 1, 1, 1, 1) },
            { 32, new CompassProcedureScore(ProcedureGroup.Colorectal, "Left hemicolectomy", 32, 2, 1, 1, 1, 1, 1) },
            { 33, new CompassProcedureScore(ProcedureGroup.Colorectal, "Repair fistula (extraperitoneal)", 33, 2, 1, 1, 1, 1, 4) },
            { 34, new CompassProcedureScore(ProcedureGroup.Colorectal, "Repair fistula (intraperitoneal)", 34, 2, 1, 1, 1, 1, 4) },
            { 35, new CompassProcedureScore(ProcedureGroup.Colorectal, "Drainage or suture of peri-anal abscess", 35, 1, 1, 1, 1, 1, 1) },
            { 36, new CompassProcedureScore(ProcedureGroup.Colorectal, "Excision of external prolapsed haemorrhoids", 36, 1, 1, 1, 1, 1, 1) },
            { 37, new CompassProcedureScore(ProcedureGroup.SmallBowelSurgery, "Excision of small bowel neoplasm", 37, 4, 1, 2, 1, 1, 1) },
            { 38, new CompassProcedureScore(ProcedureGroup.SmallBowelSurgery, "Distal ileectomy for Crohn's Disease", 38, 4, 1, 4, 2, 1, 4) },
            { 39, new CompassProcedureScore(ProcedureGroup.SmallBowelSurgery, "Distal ileectomy", 39, 4, 1, 4, 4, 1, 4) },
            { 40, new CompassProcedureScore(ProcedureGroup.SmallBowelSurgery, "Ileocolic anastomosis", 40, 4, 1, 4, 8, 1, 8) },
            { 41, new CompassProcedureScore(ProcedureGroup.SmallBowelSurgery, "Adhesiolysis", 41, 1, 1, 1, 1, 1, 1) },
            { 42, new CompassProcedureScore(ProcedureGroup.SmallBowelSurgery, "Closure of defunctioning stoma / Anastomosis of recanalised ileostomy (including reversal of stoma into jejunum)", 42, 1, 1, 1, 1, 1, 1) },
            { 43, new CompassProcedureScore(ProcedureGroup.GastoOesophageal, "Proximal gastrectomy / oesophagectomy (excluding total oesophagectomy)", 43, 4, 1, 2, 1, 1, 1) },
            { 44, new CompassProcedureScore(ProcedureGroup.GastoOesophageal, "Laparotomy for gastric perforation", 44, 4, 1, 2, 4, 1, 4) },
            { 45, new CompassProcedureScore(ProcedureGroup.GastoOesophageal, "Laparotomy for oesophageal perforation", 45, 8, 1, 4, 1, 4, 1) },
            { 46, new CompassProcedureScore(ProcedureGroup.GastoOesophageal, "Oesophagectomy", 46, 8, 1, 4, 4, 4, 4) },
            { 47, new CompassProcedureScore(ProcedureGroup.GastoOesophageal, "Laparotomy for perforated duodenal ulcer", 47, 4, 1, 2, 8, 1, 8) },
            { 48, new CompassProcedureScore(ProcedureGroup.GastoOesophageal, "Most Antrectomy and Gastrojejunostomy / Proximal gastrectomy / Isolated gastrectomy with oesophageal anastomosis", 48, 8, 1, 4, 1, 4, 1) },
            { 49, new CompassProcedureScore(ProcedureGroup.GastoOesophageal, "Truncal vagotomy with gastrostomy, pyloroplasty, laparoscopic antrectomy", 49, 8, 1, 2, 1, 4, 1) },
            { 50, new CompassProcedureScore(ProcedureGroup.GastoOesophageal, "Truncal vagotomy with pyloroplasty", 50, 2, 1, 1, 1, 1, 1) },
            { 51, new CompassProcedureScore(ProcedureGroup.GastoOesophageal, "Fundoplication", 51, 4, 1, 1, 1, 1, 1) },
            { 52, new CompassProcedureScore(ProcedureGroup.GastoOesophageal, "Local excision of gastric lesion or polyp", 52, 4, 1, 1, 1, 1, 1) },
            { 53, new CompassProcedureScore(ProcedureGroup.GastoOesophageal, "Oesophagomyotomy", 53, 4, 1, 1, 1, 1, 1) },
            { 54, new CompassProcedureScore(ProcedureGroup.GastoOesophageal, "Oesophageal varices – shunt procedures", 54, 4, 1, 8, 1, 1, 8) },
            { 55, new CompassProcedureScore(ProcedureGroup.GastoOesophageal, "Oesophageal dilatation", 55, 4, 1, 1, 1, 1, 1) },
            { 56, new CompassProcedureScore(ProcedureGroup.HpbAndMisc, "Pancreatic necrosectomy", 56, 8, 1, 4, 1, 8, 1) },
            { 57, new CompassProcedureScore(ProcedureGroup.HpbAndMisc, "Distal pancreatectomy", 57, 8, 1, 4, 1, 1, 1) },
            { 58, new CompassProcedureScore(ProcedureGroup.HpbAndMisc, "Central pancreatectomy", 58, 2, 1, 1, 1, 1, 1) },
            { 59, new CompassProcedureScore(ProcedureGroup.HpbAndMisc, "Lateral transduodenal duct to mucosal anastomosis", 59, 2, 1, 1, 1, 1, 1) },
            { 60, new CompassProcedureScore(ProcedureGroup.HpbAndMisc, "Pancreatic pseudocyst marsupialisation", 60, 4, 1, 1, 2, 1, 4) },
            { 61, new CompassProcedureScore(ProcedureGroup.HpbAndMisc, "Cholecystectomy", 61, 4, 1, 1, 1, 1, 1) },
            { 62, new CompassProcedureScore(ProcedureGroup.HpbAndMisc, "Choledochoenterostomy", 62, 4, 1, 2, 2, 1, 4) },
            { 63, new CompassProcedureScore(ProcedureGroup.HpbAndMisc, "Pancreatico-duodenectomy", 63, 8, 1, 4, 1, 4, 1) },
            { 64, new CompassProcedureScore(ProcedureGroup.HpbAndMisc, "Hepatic Resection", 64, 4, 1, 2, 1, 1, 1) },
            { 65, new CompassProcedureScore(ProcedureGroup.HpbAndMisc, "Division of band", 65, 1, 1, 1, 1, 1, 1) },
            { 66, new CompassProcedureScore(ProcedureGroup.HpbAndMisc, "Exploration of common bile duct", 66, 1, 1, 1, 2, 1, 4) },
            { 67, new CompassProcedureScore(ProcedureGroup.Vascular, "Repair of ruptured AAA", 67, 8, 1, 8, 1, 1, 1) },
            { 68, new CompassProcedureScore(ProcedureGroup.Vascular, "Elective open AAA repair", 68, 8, 1, 8, 4, 1, 8) },
            { 69, new CompassProcedureScore(ProcedureGroup.Vascular, "Elective endovascular AAA repair", 69, 8, 1, 8, 8, 1, 8) },
            { 70, new CompassProcedureScore(ProcedureGroup.Vascular, "Femoral embolectomy", 70, 8, 1, 2, 1, 1, 1) },
            { 71, new CompassProcedureScore(ProcedureGroup.Vascular, "Repair of popliteal artery aneurysm / popliteal artery bypass", 71, 8, 1, 4, 1, 1, 1) },
            { 72, new CompassProcedureScore(ProcedureGroup.Vascular, "Femoral to popliteal artery bypass", 72, 8, 1, 2, 1, 1, 1) },
            { 73, new CompassProcedureScore(ProcedureGroup.Vascular, "Femoral to femoral crossover graft", 73, 2, 1, 1, 1, 1, 1) },
            { 74, new CompassProcedureScore(ProcedureGroup.Vascular, "Amputation above knee (Mangled limb)", 74, 4, 4, 1, 1, 1, 1) },
            { 75, new CompassProcedureScore(ProcedureGroup.Vascular, "Amputation above ankle (Mangled limb)", 75, 4, 4, 1, 1, 1, 1) },
            { 76, new CompassProcedureScore(ProcedureGroup.Vascular, "Broad toe Amputation", 76, 4, 1, 1, 1, 1, 1) },
            { 77, new CompassProcedureScore(ProcedureGroup.Vascular, "Narrow Toe Amputation", 77, 1, 1, 1, 1, 1, 1) },
            { 78, new CompassProcedureScore(ProcedureGroup.Urology, "Cystectomy", 78, 4, 1, 2, 1, 1, 1) },
            { 79, new CompassProcedureScore(ProcedureGroup.Urology, "TURP or Prostatectomy", 79, 2, 1, 1, 1, 2, 1) },
            { 80, new CompassProcedureScore(ProcedureGroup.Urology, "Nephrectomy", 80, 4, 1, 2, 1, 2, 1) },
            { 81, new CompassProcedureScore(ProcedureGroup.Urology, "Nephrolithotomy", 81, 2, 1, 1, 1, 1, 1) },
            { 82, new CompassProcedureScore(ProcedureGroup.Urology, "Laparoscopic nephrectomy", 82, 8, 1, 4, 1, 4, 1) },
            { 83, new CompassProcedureScore(ProcedureGroup.Urology, "Pyelolithotomy", 83, 4, 1, 1, 1, 1, 1) },
            { 84, new CompassProcedureScore(ProcedureGroup.Urology, "Ureterolithotomy", 84, 1, 1, 1, 1, 1, 1) },
            { 85, new CompassProcedureScore(ProcedureGroup.Urology, "Transurethral resection of urethral stricture", 85, 1, 1, 1, 1, 1, 1) },
            { 86, new CompassProcedureScore(ProcedureGroup.Hernia, "Umbilical and para-umbilical", 86, 1, 1, 1, 1, 1, 1) },
            { 87, new CompassProcedureScore(ProcedureGroup.Hernia, "Hiatus hernia (unless paraoesophageal)", 87, 2, 1, 1, 2, 1, 4) },
            { 88, new CompassProcedureScore(ProcedureGroup.Hernia, "Primary (midline) groin hernia in females", 88, 2, 1, 1, 1, 1, 1) },
            { 89, new CompassProcedureScore(ProcedureGroup.Hernia, "Incisional ventral / flank", 89, 2, 1, 1, 2, 1, 4) },
            { 90, new CompassProcedureScore(ProcedureGroup.Hernia, "Primary groin hernia in males", 90, 2, 1, 1, 1, 1, 1) },
            { 91, new CompassProcedureScore(ProcedureGroup.Hernia, "Spigelian hernia (primary, not incisional)", 91, 1, 1, 1, 1, 1, 1) },
            { 92, new CompassProcedureScore(ProcedureGroup.Hernia, "Obstructed or strangulated hernia", 92, 2, 1, 1, 2, 1, 4) },
            { 93, new CompassProcedureScore(ProcedureGroup.Hernia, "(Recurrent) inguinal or femoral hernia", 93, 2, 1, 1, 1, 1, 1) },
            { 94, new CompassProcedureScore(ProcedureGroup.Hernia, "Paraoesophageal", 94, 2, 1, 1, 1, 1, 1) },
            { 95, new CompassProcedureScore(ProcedureGroup.Hernia, "(Recurrent) incisional hernia other abdominal wall (including parastomal) excluding supraumbilical as listed", 95, 2, 1, 1, 2, 1, 4) },
            { 96, new CompassProcedureScore(ProcedureGroup.Breast, "Simple mastectomy", 96, 1, 1, 1, 1, 1, 1) },
            { 97, new CompassProcedureScore(ProcedureGroup.Breast, "Mastectomy with nodal dissection", 97, 2, 1, 1, 1, 2, 1) },
            { 98, new CompassProcedureScore(ProcedureGroup.Breast, "Mastectomy with nodal dissection with significant additional procedures (angioplasty, colonic bypass etc)", 98, 4, 1, 2, 1, 4, 1) },
            { 99, new CompassProcedureScore(ProcedureGroup.Breast, "Wide local excision for breast cancer", 99, 2, 1, 1, 1, 1, 1) },
            { 100, new CompassProcedureScore(ProcedureGroup.Breast, "Wide local excision for breast cancer and sentinel node biopsy", 100, 4, 1, 2, 1, 2, 1) },
            { 101, new CompassProcedureScore(ProcedureGroup.Breast, "Wide local excision for breast cancer and axillary node sampling", 101, 4, 1, 2, 1, 1, 1) },
            { 102, new CompassProcedureScore(ProcedureGroup.Breast, "Wide local excision for breast cancer and axillary node clearance", 102, 8, 1, 2, 1, 1, 1) },
            { 103, new CompassProcedureScore(ProcedureGroup.Endocrine, "Hypophysectomy, Excision of adrenal cortex", 103, 4, 1, 1, 1, 1, 1) },
            { 104, new CompassProcedureScore(ProcedureGroup.Endocrine, "Parathyroidectomy", 104, 4, 1, 2, 1, 2, 1) },
            { 105, new CompassProcedureScore(ProcedureGroup.Endocrine, "Anterior mediastinal exploration", 105, 4, 1, 2, 1, 1, 1) },
            { 106, new CompassProcedureScore(ProcedureGroup.Endocrine, "Open adrenalectomy / Anterior parathyroidectomy / Partial thyroidectomy / Total thyroidectomy / Sub-total thyroidectomy", 106, 4, 1, 1, 1, 1, 1) },
            { 107, new CompassProcedureScore(ProcedureGroup.Maxillofacial, "Excision of oro-pharyngeal tumour", 107, 4, 1, 1, 1, 2, 1) },
            { 108, new CompassProcedureScore(ProcedureGroup.Maxillofacial, "Orthognathic procedures", 108, 2, 1, 1, 1, 1, 1) },
            { 109, new CompassProcedureScore(ProcedureGroup.Maxillofacial, "Cheiloplasty or palatoplasty", 109, 4, 1, 1, 1, 1, 1) },
            { 110, new CompassProcedureScore(ProcedureGroup.Maxillofacial, "Block dissection, 'functional neck dissection'", 110, 8, 1, 4, 1, 1, 1) },
            { 111, new CompassProcedureScore(ProcedureGroup.Ent, "Laryngectomy / pharyngectomy / partial or total glossectomy", 111, 8, 1, 2, 1, 4, 1) },
            { 112, new CompassProcedureScore(ProcedureGroup.Ent, "Suspension laryngoscopy", 112, 4, 1, 1, 1, 1, 1) },
            { 113, new CompassProcedureScore(ProcedureGroup.Ent, "Mastoidectomy for cholesteatoma with reconstruction", 113, 4, 1, 1, 1, 1, 1) },
            { 114, new CompassProcedureScore(ProcedureGroup.Ent, "Tonsillectomy", 114, 2, 1, 1, 1, 1, 1) },
            { 115, new CompassProcedureScore(ProcedureGroup.Ent, "Septoplasty or functional rhinoplasty", 115, 1, 1, 1, 1, 1, 1) },
            { 116, new CompassProcedureScore(ProcedureGroup.Ent, "Myringotomy with or without Grommet", 116, 1, 1, 1, 1, 1, 1) },
            { 117, new CompassProcedureScore(ProcedureGroup.Ent, "Adenoidectomy", 117, 1, 1, 1, 1, 1, 1) },
            { 118, new CompassProcedureScore(ProcedureGroup.Ent, "Removal of tympanostomy tube", 118, 1, 1, 1, 1, 1, 1) },
            { 119, new CompassProcedureScore(ProcedureGroup.Ophthalmology, "Small scratches & superficial foreign bodies", 119, 1, 1, 1, 1, 1, 1) },
            { 120, new CompassProcedureScore(ProcedureGroup.Ophthalmology, "Large scratches & deep foreign bodies", 120, 1, 1, 1, 1, 1, 1) },
            { 121, new CompassProcedureScore(ProcedureGroup.Ophthalmology, "no score", 121, 1, 1, 1, 1, 1, 1) },
            { 122, new CompassProcedureScore(ProcedureGroup.Ophthalmology, "Corneal ulcers", 122, 1, 1, 1, 1, 1, 1) },
            { 123, new CompassProcedureScore(ProcedureGroup.Ophthalmology, "Orbital fractures with sight risk", 123, 1, 1, 1, 1, 1, 1) },
            { 124, new CompassProcedureScore(ProcedureGroup.ObsAndGynae, "Caesarean section", 124, 4, 1, 1, 1, 1, 1) },
            { 125, new CompassProcedureScore(ProcedureGroup.ObsAndGynae, "Myomectomy", 125, 4, 1, 1, 1, 1, 1) },
            { 126, new CompassProcedureScore(ProcedureGroup.ObsAndGynae, "Hysterectomy", 126, 4, 1, 1, 1, 1, 1) },
            { 127, new CompassProcedureScore(ProcedureGroup.ObsAndGynae, "Cone biopsy", 127, 2, 1, 1, 1, 1, 1) },
            { 128, new CompassProcedureScore(ProcedureGroup.ObsAndGynae, "Cannula insertion during laparoscopy", 128, 2, 1, 1, 1, 1, 1) },
            { 129, new CompassProcedureScore(ProcedureGroup.ObsAndGynae, "Shirodkar Stitch / Mcdonald Stitch", 129, 4, 1, 1, 1, 1, 1) },
            { 130, new CompassProcedureScore(ProcedureGroup.ObsAndGynae, "Lymphadec / Pelvic Lymph node dissection for Gynae Malignancy", 130, 4, 1, 2, 1, 1, 1) },
            { 131, new CompassProcedureScore(ProcedureGroup.ObsAndGynae, "Lysis of adhesions", 131, 4, 1, 2, 1, 1, 4) },
            { 132, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Radial Head Fracture Dislocation", 132, 4, 1, 1, 1, 1, 1) },
            { 133, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Complex Hand Tendon Lacerations", 133, 4, 1, 1, 1, 1, 1) },
            { 134, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Flexor Tendon lacerations (proximal to distal palmar crease)", 134, 2, 1, 1, 1, 1, 1) },
            { 135, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "(Open) humerus / forearm / pelvis /  thigh / tibia fractures", 135, 4, 1, 2, 1, 1, 1) },
            { 136, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Dislocation of shoulder / elbow / knee (unreducible by traction)", 136, 4, 1, 2, 1, 1, 1) },
            { 137, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Irrigation & Debridement of open wounds / examination under anaesthetic", 137, 4, 1, 1, 1, 1, 1) },
            { 138, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Fasciotomy / compartment release", 138, 2, 1, 1, 2, 1, 4) },
            { 139, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Metatarsal head fractures", 139, 2, 1, 1, 1, 1, 1) },
            { 140, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Little finger fractures", 140, 2, 1, 1, 1, 1, 1) },
            { 141, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Little toe fractures", 141, 2, 1, 1, 1, 1, 1) },
            { 142, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Wire fixation of metacarpals and phalanges (unless digit amputated)", 142, 4, 1, 1, 1, 1, 1) },
            { 143, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Single digit lacerations", 143, 4, 1, 2, 1, 1, 1) },
            { 144, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Complex injuries to ankle & foot excluding crush injuries", 144, 8, 1, 2, 1, 1, 1) },
            { 145, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Foot drainage (TMJ decompression of felon)", 145, 4, 1, 2, 1, 1, 4) },
            { 146, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Hand drainage (and / or fasciotomy)", 146, 4, 1, 1, 1, 1, 4) },
            { 147, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Foot fractures excluding metatarsal heads & fractures", 147, 2, 1, 1, 1, 1, 1) },
            { 148, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Hand dressing with discharge of patient", 148, 4, 1, 2, 1, 1, 1) },
            { 149, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Foot dressing with discharge of patient", 149, 4, 1, 1, 1, 1, 1) },
            { 150, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Foot scope (TMJ arthrodesis)", 150, 8, 1, 2, 1, 1, 1) },
            { 151, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Digit amputation of thumb (unless as part of digit replantation)", 151, 4, 1, 1, 1, 1, 1) },
            { 152, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Compartment decompression to hand", 152, 4, 1, 2, 1, 1, 4) },
            { 153, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Digit amputation of index or little finger", 153, 4, 1, 1, 1, 1, 1) },
            { 154, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Digit amputation of ring finger", 154, 4, 1, 1, 1, 1, 1) },
            { 155, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Digit amputation of middle finger", 155, 2, 1, 1, 1, 1, 1) },
            { 156, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Amputation of toe", 156, 2, 1, 1, 1, 1, 1) },
            { 157, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Management of Digital Compartment Syndrome (Toe / Finger release)", 157, 4, 1, 2, 1, 1, 1) },
            { 158, new CompassProcedureScore(ProcedureGroup.Orthopaedics, "Amputation of digit as part of planned replantation", 158, 4, 1, 1, 1, 1, 1) }
        };

        /// <summary>
        /// Publicly settable, unlike Procedure and RefNo. Assigning it on an object taken straight
        /// from ProcedureScores changes the shared table entry for every later reader.
        /// </summary>
        public ProcedureGroup Group { get; set; }
        /// <summary>
        /// Set only by the constructor, and carried into clones by the member copy. The clone
        /// shares the same string instance, which is harmless because strings cannot be changed.
        /// </summary>
        public string Procedure { get; private set; }
        /// <summary>
        /// Private setter, so after construction it can change only inside this class. In the table
        /// it always equals the entry's key.
        /// </summary>
        public int RefNo { get; private set; }
        /// <summary>
        /// In the table, O1Score varies most between entries. It runs from 1 to 8, for example 1
        /// for Adhesiolysis (41) and 8 for Sigmoidectomy (30).
        /// </summary>
        public int O1Score { get; private set; }
        /// <summary>
        /// Public setter, so writes to a shared table entry are seen by everyone. In the table it
        /// is 1 for every entry except 74 and 75, where it is 4.
        /// </summary>
        public int O2Score { get; set; }
        /// <summary>
        /// Private setter. In the table it ranges from 1 to 8, with 8 for entries 54 and 67 to 69.
        /// </summary>
        public int O3Score { get; private set; }
        /// <summary>
        /// Private setter. In the table it ranges from 1 to 8, for example 8 for entries 27, 40, 47
        /// and 69.
        /// </summary>
        public int O4Score { get; private set; }
        /// <summary>
        /// Public setter, like Group and O2Score. To adjust it for one case without affecting the
        /// table, clone the entry first. In the table it ranges from 1 to 8, with 8 only for entry
        /// 56.
        /// </summary>
        public int O5Score { get; set; }
        /// <summary>
        /// Private setter. In the table it ranges from 1 to 8, for example 8 for entries 27, 40,
        /// 47, 54, 68 and 69.
        /// </summary>
        public int O6Score { get; private set; }

        /// <summary>
        /// Returns object, as ICloneable requires, so callers must cast the result back to
        /// CompassProcedureScore to use its properties. Because every field is an enum, an int or a
        /// string, the copy shares no changeable state with its source. Setting Group, O2Score or
        /// O5Score on the copy leaves the table entry unchanged.
        /// </summary>
        public object Clone() {
            // Makes a new instance with the same field values, including the backing fields behind
            // the private setters, which callers could not otherwise set. No constructor runs
            // during the copy.
            return MemberwiseClone();
        }
    }
}
