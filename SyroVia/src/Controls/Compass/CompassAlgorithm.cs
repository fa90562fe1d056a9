/*
 * Computes surgical risk figures from a patient model. Twelve physiological scores are summed into
 * PScore and six operative scores into OScore. These totals feed logistic formulas for fatality
 * and complication percentages and exponential formulas for length-of-stay estimates. The
 * constructor runs in a fixed order: it looks up the procedure row, raises O2 and O5 to the
 * model's values where those are higher, and sums both totals. Only then does it select
 * complication risks, because that selection reads FatalityRisk, which depends on the totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyroVia.Compass;

namespace SyroVia.Controls.Compass
{
    public class CompassAlgorithm
    {
        readonly CompassModel compassModel;

        /// <summary>
        /// All scores use this doubling scale, and DefaultScore is its lowest step.
        /// </summary>
        public const int Score1 = 1;
        public const int Score2 = 2;
        public const int Score4 = 4;
        public const int Score8 = 8;
        public const int DefaultScore = Score1;

        /// <summary>
        /// Throws CompassValidationException from LookupProcedureScores if the procedure number is
        /// not in the table. IsProcedureRefNoValid lets callers check beforehand.
        /// </summary>
        public CompassAlgorithm(CompassModel model)
        {
            compassModel = model;
            var procedureScores = LookupProcedureScores(compassModel.ProcedureRefNo);
            var procedureWorkbook = CompassWorkbooks.Workbooks[procedureScores.RefNo];
            var scores = MergeOperativeScores(compassModel, procedureScores);
            SumPOScore(scores);
            complicationRisks = CompassRiskSelector.SelectComplicationAndRisks(procedureWorkbook, FatalityRisk);
        }
        /// <summary>
        /// Both totals are set only by the summing methods run from the constructor, so they do not
        /// change afterwards.
        /// </summary>
        public int OScore { get; private set; }

        public int PScore { get; private set; }

        /// <summary>
        /// Recomputed on every read from the fixed totals.
        /// </summary>
        public double FatalityRisk => CalculateFatalityRisk();

        public double ComplicationRisk => CalculateComplicationRisk();

        /// <summary>
        /// Reads the model's ProcedureGroup on each access and casts it to the enum.
        /// </summary>
        public double LOSEstimate => CalculateLOSEstimate((CompassProcedureScore.ProcedureGroup)compassModel.ProcedureGroup);

        public static bool IsProcedureRefNoValid(int procedureRefNo)
        {
            return CompassProcedureScore.ProcedureScores.ContainsKey(procedureRefNo);
        }

        readonly IList<CompassComplicationRisk> complicationRisks;
        public IList<CompassComplicationRisk> ComplicationsCodes => complicationRisks;
        /// <summary>
        /// Each of these group filters builds a new list on every access.
        /// </summary>
        public IList<CompassComplicationRisk> GeneralComplicationsCodes => ComplicationsCodes
            .Where(o => o.Group == SyroVia.Compass.CompassComplication.ComplicationGroup.General).ToList();
        public IList<CompassComplicationRisk> SpecificComplicationsCodes => ComplicationsCodes
            .Where(o => o.Group == SyroVia.Compass.CompassComplication.ComplicationGroup.Specific).ToList();
        public IList<CompassComplicationRisk> LateComplicationsCodes => ComplicationsCodes
            .Where(o => o.Group == SyroVia.Compass.CompassComplication.ComplicationGroup.Late).ToList();

        /// <summary>
        /// A negative age keeps the default of 1. Otherwise over 70 gives 4, 60 to 70 inclusive
        /// gives 2, and below 60 gives 1. Example: 65 returns 2 and 71 returns 4.
        /// </summary>
        public static int CalculateP1AgeScore(int patientAgeInYears)
        {
            int defaultScore = Score1;
            if (patientAgeInYears >= 0)
            {
                if (patientAgeInYears > 70)
                    defaultScore = Score4;
                else if (patientAgeInYears >= 60 &&
                    patientAgeInYears <= 70)
                    defaultScore = Score2;
                else if (patientAgeInYears < 60)
                    defaultScore = Score1;
            }
            return defaultScore;
        }
        /// <summary>
        /// Any value other than 0, 1 or 2 falls back to 1.
        /// </summary>
        public static int CalculateP1AgeScoreFromAgeDropDown(int value)
        {
            //< 60 0, 60-70 1, > 70 2
            switch (value)
            {
                case 0:
                    return Score1;
                case 1:
                    return Score2;
                case 2:
                    return Score4;
                default:
                    return Score1;
            }
        }
        /// <summary>
        /// Zero previous operations scores 1 and exactly one scores 4. Any other count, including a
        /// negative number, scores 8.
        /// </summary>
        public static int CalculateO2NumberOfOperationsScore(int numberOfPreviousOperations)
        {
            int o2Score = Score1;
            switch(numberOfPreviousOperations)
            {
                case 0:
                    o2Score = Score1;
                    break;
                case 1:
                    o2Score = Score4;
                    break;
                default:
                    o2Score = Score8;
                    break;
            }

            return o2Score;
        }
        public static bool IsScoreValid(int scoreValue)
        {
            return new int[] { Score1, Score2, Score4, Score8 }.Contains(scoreValue);
        }
        public static CompassProcedureScore LookupProcedureScores(int procedureRefNo)
        {
            if(CompassProcedureScore.ProcedureScores.TryGetValue(procedureRefNo, out CompassProcedureScore score))
            {
                return score;
            }

            throw new CompassValidationException($"Procedure reference NO {procedureRefNo} can not be found in COMPASS scoring tables.");
        }
        /// <summary>
        /// Works on the Clone result and takes the larger of the model's and the table's value for
        /// O2 and O5 only. The other operative scores come from the table unchanged. Example: a
        /// table O2 of 1 and a model O2 of 4 give 4.
        /// </summary>
        public static CompassProcedureScore MergeOperativeScores(CompassModel directScores, CompassProcedureScore procedureScores)
        {
            var merged = (CompassProcedureScore)procedureScores.Clone();
            merged.O2Score = Math.Max(directScores.O2NumberOfOperationsScore, procedureScores.O2Score);
            merged.O5Score = Math.Max(directScores.O5MalignancyScore, procedureScores.O5Score);
            return merged;
        }

        void SumPScore()
        {
            var p1 = compassModel.P1AgeScore;
            var p2 = compassModel.P2CardiacScore;
            var p3 = compassModel.P3RespiratoryScore;
            var p4 = compassModel.P4BloodPressureScore;
            var p5 = compassModel.P5PulseScore;
            var p6 = compassModel.P6GlasgowScore;
            var p7 = compassModel.P7UreaScore;
            var p8 = compassModel.P8SodiumScore;
            var p9 = compassModel.P9PotassiumScore;
            var p10 = compassModel.P10HaemoglobinScore;
            var p11 = compassModel.P11WhiteCellCountScore;
            var p12 = compassModel.P12EcgScore;

            // With every score at its minimum of 1 this total is 12.
            PScore = p1 + p2 + p3 + p4 + p5 + p6 + p7 + p8 + p9 + p10 + p11 + p12;
        }
        void SumOScore(CompassProcedureScore procedureScores)
        {
            var o1 = procedureScores.O1Score;
            var o2 = procedureScores.O2Score;
            var o3 = procedureScores.O3Score;
            var o4 = procedureScores.O4Score;
            var o5 = procedureScores.O5Score;
            var o6 = procedureScores.O6Score;
            // The minimum is 6 when each operative score is 1.
            OScore = o1 + o2 + o3 + o4 + o5 + o6;
        }
        void SumPOScore(CompassProcedureScore procedureScores)
        {
            SumPScore();
            SumOScore(procedureScores);
        }
        /// <summary>
        /// Orthopaedics and ObsAndGynae have their own formulas, the listed general-surgery groups
        /// share one, and all other groups use the Other formula. The Cardio, Neuro and PaeSur
        /// formulas are reached only through their own properties.
        /// </summary>
        double CalculateLOSEstimate(CompassProcedureScore.ProcedureGroup group)
        {
            switch (group)
            {
                case CompassProcedureScore.ProcedureGroup.Orthopaedics:
                    return EstimatedLosOrtho;
                case CompassProcedureScore.ProcedureGroup.ObsAndGynae:
                    return EstimatedLosObsGyn;
                case CompassProcedureScore.ProcedureGroup.Colorectal:
                case CompassProcedureScore.ProcedureGroup.GastoOesophageal:
                case CompassProcedureScore.ProcedureGroup.HpbAndMisc:
                case CompassProcedureScore.ProcedureGroup.Urology:
                case CompassProcedureScore.ProcedureGroup.Hernia:
                case CompassProcedureScore.ProcedureGroup.Breast:
                case CompassProcedureScore.ProcedureGroup.Endocrine:
                    return CalculateEstimatedLosGeneralSurgery();
                default:
                    return CalculateEstimatedLosOther();
            }
        }
        double CalculateFatalityRisk()
        {
            // This logistic curve gives a percentage between 0 and 100. Example: PScore 12 and
            // OScore 12 give 3.8904 - 9.065 = -5.1746, and 100/(1+e^5.1746) is about 0.56%.
            double riskFactor = 0.1692d * PScore + 0.155d * OScore - 9.065d;
            return 100.0d * (1.0d / (1.0d + Math.Exp(-riskFactor)));
        }
        /// <summary>
        /// Same logistic form as the fatality risk with its own coefficients. PScore 12 and OScore
        /// 12 give a riskFactor of about -2.62, which is roughly 6.8%.
        /// </summary>
        double CalculateComplicationRisk()
        {
            double riskFactor = 0.139d * PScore + 0.054d * OScore - 4.937d;
            return 100.0d * (1.0d / (1.0d + Math.Exp(-riskFactor)));
        }
        int CalculateEstimatedLosOther()
        {
            double riskFactor = 0.0703d * PScore + 0.104d * OScore - 0.697d;
            // Each length-of-stay formula exponentiates a linear term and rounds down, so the
            // result is a nonnegative integer.
            return (int)Math.Floor(Math.Exp(riskFactor));
        }
        int CalculateEstimatedLosGeneralSurgery()
        {
            double riskFactor = 0.05458d * PScore + 0.1223d * OScore - 1.078d;
            // Example: PScore 12 and OScore 12 give 1.0446, and e^1.0446 is about 2.84, which
            // floors to 2.
            return (int)Math.Floor(Math.Exp(riskFactor));
        }
        int CalculateEstimatedLosPaeSur()
        {
            double riskFactor = 0.1526d * PScore + 0.1228d * OScore - 2.307d;
            return (int)Math.Floor(Math.Exp(riskFactor));
        }
        int CalculateEstimatedLosNeuro()
        {
            double riskFactor = 0.0743d * PScore + 0.01037d * OScore - 0.5643d;
            return (int)Math.Floor(Math.Exp(riskFactor));
        }
        int CalculateEstimatedLosObsGyn()
        {
            double riskFactor = 0.0427d * PScore + 0.04882d * OScore - 0.07144d;
            return (int)Math.Floor(Math.Exp(riskFactor));
        }
        int CalculateEstimatedLosCardio()
        {
            double riskFactor = 0.04892d * PScore + 0.02685d * OScore - 0.06119d;
            return (int)Math.Floor(Math.Exp(riskFactor));
        }
        int CalculateEstimatedLosOrtho()
        {
            double riskFactor = 0.02515d * PScore + 0.0852d * OScore - 0.4897d;
            return (int)Math.Floor(Math.Exp(riskFactor));
        }

        /// <summary>
        /// Each of these values is recomputed from the totals on access.
        /// </summary>
        public int EstimatedLosObsGyn => CalculateEstimatedLosObsGyn();
        public int EstimatedLosCardio => CalculateEstimatedLosCardio();
        public int EstimatedLosNeuro => CalculateEstimatedLosNeuro();
        public int EstimatedLosOrtho => CalculateEstimatedLosOrtho();
        public int EstimatedLosPaeSur => CalculateEstimatedLosPaeSur();
    }
}
