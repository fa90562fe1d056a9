using System;
using PeakFlowSmartOneSDK;
using Xunit;

namespace SyroVia.Tests
{
    public class PeakFlowTests
    {
        // Born on this day 45 years ago, so the SDK's age is exactly 45.
        private static readonly DateTime Born45 = DateTime.Today.AddYears(-45);

        // A 0xD1 result packet: FVC (bytes 5-6) 452, FEV1 (7-8) 371, PEF (9-10) 598, quality (11-12)
        // 150, time (13-14) 32; byte 17 = low byte of the sum of bytes 0..16 (the sum is over 255).
        private static byte[] Packet(byte type)
        {
            byte[] data = { 0xAA, type, 0, 0, 0, 0x01, 0xC4, 0x01, 0x73, 0x02, 0x56, 0x00, 0x96, 0x00, 0x20, 0, 0, 0 };
            int sum = 0;
            for (int i = 0; i <= 16; i++) sum += data[i];
            data[17] = (byte)sum;
            return data;
        }

        [Fact]
        public void ParseDataGivesMeasuredAndPredictedValues()
        {
            PeakFlowResults r = Parser.parseData(Packet(0xD1), Born45, 175, 80, "Male", "Others");

            Assert.Equal(598, r.Pef_cLs);
            Assert.Equal(371, r.Fev1_cL);
            Assert.Equal(150, r.QualityCode);
            Assert.Equal(452, r.eVol_mL);
            Assert.Equal(32, r.PefTime_sec);
            // GLI "other" FEV1 without spline correction: e^(-10.342 + 2.2196 ln 175 + 0.0574 ln 45
            // - 0.0708) = 3.559 L; Knudson PEF: (-5.993 + 0.094 * 175 - 0.035 * 45) * 60 = 532.9.
            Assert.Equal(3.56f, r.targetFEV1_cl);
            Assert.Equal(532f, r.targetpef_cls);
        }

        [Theory]
        [InlineData(0xD1, 1)]  // wrong checksum
        [InlineData(0x09, 0)]  // good checksum, packet type that carries no result
        public void PacketIsRefusedAsAnEmptyResult(byte type, byte checksumError)
        {
            byte[] data = Packet(type);
            data[17] += checksumError;

            PeakFlowResults r = Parser.parseData(data, Born45, 175, 80, "Male", "Others");

            Assert.Equal(0, r.Pef_cLs);
            Assert.Equal(0, r.Fev1_cL);
            Assert.Equal(0, r.QualityCode);
            Assert.Equal(0f, r.targetFEV1_cl);
            Assert.Equal(0f, r.targetpef_cls);
        }

        [Theory]
        [InlineData("Male", "Martian", 3.82f, 532f)]  // unknown ethnicity is scored as GLI Caucasian
        [InlineData("male", "Others", 2.95f, 402f)]   // anything but exactly "Male" counts as female
        public void PatientDetailsPickTheEquations(string gender, string ethnicity, float fev1, float pef)
        {
            PeakFlowResults r = Parser.parseData(Packet(0xD1), Born45, 175, 80, gender, ethnicity);

            Assert.Equal(fev1, r.targetFEV1_cl);
            Assert.Equal(pef, r.targetpef_cls);
        }

        [Theory]
        [InlineData(1, 3.8088)]   // Knudson: -6.5147 + 0.0665 * 175 - 0.0292 * 45
        [InlineData(18, 3.8201)]  // GLI Caucasian: e^(-10.342 + 2.2196 ln 175 + 0.0574 ln 45)
        public void PredictedFev1ForReferenceSet(int code, double fev1)
        {
            PeakFlowPatient patient = new PeakFlowPatient(Born45, 175, 80, PeakFlowPatient.GENDER_MALE, PeakFlowPatient.ETHNICITY_CAUCASIAN);
            SpiroParameter p = new SpiroParameter();
            p.setCODE(SpiroParameter.PARAMETER_FEV1);

            Predicted.getValue(code, patient, p);

            Assert.Equal(fev1, p.getPredictedValue(), 4);
            Assert.Equal("FEV1", p.getParameterName());
        }

        // gender 0 = male, 1 = female. A measurement at the LLN lies 1.645 SD below the median.
        [Theory]
        [InlineData(1, 5, 0, 75, 175)]   // Knudson FEF25-75
        [InlineData(2, 14, 1, 45, 165)]  // ERS FEF25
        [InlineData(2, 23, 0, 45, 175)]  // ERS EVC
        [InlineData(5, 4, 1, 10, 140)]   // Barcellona-Zapletal FEF75, child
        [InlineData(5, 4, 1, 45, 165)]   // Barcellona-Zapletal FEF75, adult
        [InlineData(5, 10, 1, 45, 165)]  // Barcellona-Zapletal FEV1/FVC
        [InlineData(5, 36, 0, 45, 175)]  // Barcellona-Zapletal PEF60
        [InlineData(5, 36, 1, 45, 165)]
        [InlineData(18, 12, 0, 45, 175)] // GLI FEV3
        [InlineData(19, 12, 0, 45, 175)]
        [InlineData(19, 12, 1, 45, 165)]
        [InlineData(20, 12, 1, 45, 165)]
        [InlineData(21, 12, 0, 45, 175)]
        [InlineData(22, 12, 1, 45, 165)]
        [InlineData(19, 10, 1, 45, 165)] // GLI FEV1/FVC
        [InlineData(19, 13, 0, 45, 175)] // GLI FEV1/FEV6
        [InlineData(22, 4, 1, 45, 165)]  // GLI FEF75
        public void MeasurementAtTheLowerLimitScoresMinus1645(int code, int parameter, int gender, int age, int height)
        {
            PeakFlowPatient patient = new PeakFlowPatient(DateTime.Today.AddYears(-age), height, 60, gender, PeakFlowPatient.ETHNICITY_CAUCASIAN);
            SpiroParameter p = new SpiroParameter();
            p.setCODE(parameter);
            Predicted.getValue(code, patient, p);

            p.setMeasuredValue((float)p.getLlnValue());
            Predicted.getValue(code, patient, p);

            Assert.InRange(p.getzScoreValue(), -1.65, -1.64);
        }

        // 100 blows of 10 cL run well past the predicted FVC, where the target flow is zero, so the
        // target area never shrinks.
        [Fact]
        public void TargetPercentageDoesNotFallPastTheFvc()
        {
            PeakFlowPatient patient = new PeakFlowPatient(Born45, 175, 80, PeakFlowPatient.GENDER_MALE, PeakFlowPatient.ETHNICITY_CAUCASIAN);
            float last = 0;
            for (int i = 0; i < 100; i++)
            {
                float percent = patient.predictedPercentageOfTargetWithFlow(0, 100, i == 0);
                Assert.True(percent >= last, $"{percent} < {last} at {i * 10 + 10} cL");
                last = percent;
            }
        }

        // Lung age of a patient aged 45 whose FEV1 is the median for that age (for GLI with the
        // polynomial that stands in for the spline); gender 0 = male, 1 = female.
        [Theory]
        [InlineData(1, 0, 175, 3.8088f)]  // Knudson
        [InlineData(1, 1, 165, 2.802f)]
        [InlineData(2, 0, 175, 3.73f)]    // ERS
        [InlineData(2, 1, 165, 2.7925f)]
        [InlineData(18, 0, 175, 3.9465f)] // GLI
        [InlineData(19, 0, 175, 3.3667f)]
        [InlineData(19, 1, 165, 2.5779f)]
        [InlineData(20, 0, 175, 3.8104f)]
        [InlineData(21, 1, 165, 2.65f)]
        [InlineData(22, 0, 175, 3.6767f)]
        [InlineData(22, 1, 165, 2.7859f)]
        public void LungAgeOfAMedianFev1IsTheAge(int code, int gender, int height, float fev1)
        {
            PeakFlowPatient patient = new PeakFlowPatient(Born45, height, 60, gender, PeakFlowPatient.ETHNICITY_CAUCASIAN);
            SpiroParameter p = new SpiroParameter();
            p.setCODE(38);
            p.setMeasuredValue(fev1);

            Predicted.getValue(code, patient, p);

            Assert.Equal(45, p.getPredictedValue(), 0);
        }

        // A patient born on 29 February has the anniversary on 28 February in a year that is not
        // leap: on 1 March 2025 the age is 45 and one day, on 1 February 2026 45 and 338 days.
        [Theory]
        [InlineData(2025, 3, 1, 45 + 1 / 365.0)]
        [InlineData(2026, 2, 1, 45 + 338 / 365.0)]
        public void AgeOfAPatientBornOn29February(int year, int month, int day, double age)
        {
            PeakFlowPatient patient = new PeakFlowPatient(Born45, 175, 80, PeakFlowPatient.GENDER_MALE, PeakFlowPatient.ETHNICITY_CAUCASIAN);
            var subjectAge = typeof(PeakFlowPatient).GetMethod("GetSubjectAge_Double", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

            Assert.Equal(age, (double)subjectAge.Invoke(patient, new object[] { new DateTime(1980, 2, 29), new DateTime(year, month, day) }), 3);
        }
    }
}
