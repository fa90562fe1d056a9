/*
 * Computes reference values for lung-function parameters from equations in height and age, chosen
 * by the patient's gender and an age band. getLocalValue switches on the parameter's numeric code
 * and calls one method. That method writes its results into the SpiroParameter it was given. In
 * most bands it stores the raw equation value, passes the parameter through the shared
 * ATSEthnicCorrection object and stores the returned number. It then derives an LLN and, for a
 * positive measured value, a z-score from two fixed constants per band. Many methods repeat the
 * same coefficients, so an edit to one equation usually has to be copied into several methods. eLA
 * works the other way round and solves an FEV1 equation for age from the measured value.
 */
using System;


namespace PeakFlowSmartOneSDK
{
    /// <summary>
    /// Reference equations selected by sex and age band. Every method mutates the SpiroParameter it
    /// receives rather than returning a result, and leaves it unchanged for ages outside 0–99.
    /// </summary>
    public class Knudson : iPredicted
    {         
        /// <summary>
        /// One correction object serves every method of this instance. Each equation result passes
        /// through it before any LLN or z-score is derived.
        /// </summary>
        ATSEthnicCorrection VALNEVIA_ATS_EtnhicCorrection = new ATSEthnicCorrection();
        /// <summary>
        /// Holds the object returned by GlobalAPP.getInstance() when this Knudson is constructed.
        /// The field is public, so code outside the class can read or replace it.
        /// </summary>
        public GlobalAPP singleton1 = GlobalAPP.getInstance();
       /// <summary>
       /// Entry point that routes by the parameter's numeric code.
       /// </summary>
       public void getLocalValue(PeakFlowPatient LocalPatient, SpiroParameter LocalParameter)
       {
           // Codes missing from this switch (such as 6–9, 16 and 28–34) fall through silently. The
           // parameter is left untouched and not even named.
           switch(LocalParameter.getCODE()){

               // Each case calls exactly one method with the same two arguments and then breaks,
               // so one call here fills in at most one parameter. Codes 1, 2 and 3 reach fVC, fEV1
               // and pEF. Code 38 reaches eLA, the only target that computes its result from the
               // measured value rather than from a reference equation. Several codes lead to
               // methods with identical equations, such as 1, 11, 17, 23, 24 and 26. Those codes
               // differ only in the label written at the end.
               case 1: fVC(LocalPatient, LocalParameter); break; case 2: fEV1(LocalPatient, LocalParameter); break; case 3: pEF(LocalPatient, LocalParameter); break; case 4: fEF75(LocalPatient, LocalParameter); break; case 5: fEF2575(LocalPatient, LocalParameter); break; case 10: fEV1_FVC(LocalPatient, LocalParameter); break; case 11: fEV6(LocalPatient, LocalParameter); break; case 12: fEV3(LocalPatient, LocalParameter); break; case 13: fEV1_FEV6(LocalPatient, LocalParameter); break; case 14: fEF25(LocalPatient, LocalParameter); break; case 15: fEF50(LocalPatient, LocalParameter); break; case 17: fIVC(LocalPatient, LocalParameter); break; case 18: fIV1(LocalPatient, LocalParameter); break; case 19: fIV1_FIVC(LocalPatient, LocalParameter); break; case 20: pIF(LocalPatient, LocalParameter); break; case 21: fEV1_VC(LocalPatient, LocalParameter); break; case 22: fEV3_FVC(LocalPatient, LocalParameter); break; case 23: eVC(LocalPatient, LocalParameter); break; case 24: iVC(LocalPatient, LocalParameter); break; case 25: iC(LocalPatient, LocalParameter); break; case 26: vC(LocalPatient, LocalParameter); break; case 27: eRV(LocalPatient, LocalParameter); break; case 35: mVV(LocalPatient, LocalParameter); break; case 36: pEF60(LocalPatient, LocalParameter); break; case 37: pIF60(LocalPatient, LocalParameter); break; case 38: eLA(LocalPatient, LocalParameter); break;}
       }
       /// <summary>
       /// Writes the expected FVC, its LLN and, when a measurement exists, the z-score into
       /// pParameter. Nothing is returned. Each call overwrites values left by earlier calls.
       /// </summary>
       public void fVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           // A gender that is neither MALE nor FEMALE matches no case. Nothing is computed, but
           // the name below is still set.
           switch (pPatient.getGender())
           {
           // Each band for boys below has the same four steps: raw value, correction, LLN,
           // optional z-score. Only the coefficients and the two band constants change from band
           // to band. The split at 12, 25 and 70 recurs in the male case of every method in this
           // class, so moving a cut point means editing each of them.
           case GENDER.MALE:
               // The bands are separate ifs, not else-if. Only their disjoint ranges keep more
               // than one from running. Boys use 0–12, 12–25, 25–70 and 70–99. An age of exactly
               // 12, 25 or 70 falls into the upper band, and 99 is the last age covered.
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // Child equation in height only. Example: height 130 gives −3.3756 + 5.317 =
                   // 1.9414 before correction, and the LLN then sits 0.580685 lower, at about
                   // 1.3607.
                   pParameter.setPredictedValue((-3.3756 + 0.0409 * pPatient.getHeigth()));
                   // The raw equation value is stored first because the correction takes the
                   // parameter object, not the number. Its return value then overwrites the stored
                   // prediction, and the LLN and z-score below read that corrected value.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // Each LLN offset in this class equals 1.645 times the z-score divisor of the
                   // same band, so the LLN sits at z = −1.645. Here 0.580685 = 1.645 × 0.353. Keep
                   // the two numbers paired when editing either.
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.580685);
                   // The z-score is written only when a measurement is present (greater than
                   // zero). Otherwise the parameter keeps its previous z-score, while the LLN is
                   // still updated.
                   if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // Example for the 25–70 band: predicted 5.0942 and measured 4.5 give (4.5 −
                       // 5.0942) / 0.6384 ≈ −0.93.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.353);
                   }                  
               }

               // Boys aged 12 to 24 have an age term that raises FVC. 0.774466 = 1.645 × 0.4708.
               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   // Age 16, height 170: −6.8865 + 10.03 + 1.1824 = 4.3259 before correction, and
                   // an LLN about 3.5514. Height 150 at the seam gives 2.7594 from the child line
                   // at 11 and 2.8503 from this line at 12.
                   pParameter.setPredictedValue((-6.8865 + 0.059 * pPatient.getHeigth() + 0.0739 * pPatient.getAge()));
                   // The correction reads the parameter while it holds this band's value, stored
                   // one line above. Its result therefore depends on the number just computed, not
                   // on anything left from an earlier call.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.774466); 
                   // A measured value of exactly zero counts as absent, and so does a negative
                   // one, because the test is a strict comparison with 0.0f.
                   if (pParameter.getMeasuredValue() > 0.0f)
                   {
                       // Age 16, height 170, measured 3.9: (3.9 − 4.3259) / 0.4708 ≈ −0.905. Each
                       // extra 0.4708 in the measured value raises z by one. A reading equal to
                       // the LLN gives z = −1.645 exactly.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4708);
                   }
                  
               }

               // Example: age 30, height 175 gives −8.7818 + 14.77 − 0.894 = 5.0942 before
               // correction, and an LLN of about 4.044.
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   // The negative age term of 0.0298 per year is what lowers adult male FVC with
                   // age. At height 175 the value moves from 5.2121 at age 24, under the 12–25
                   // equation, to 5.2432 at 25, so the seam at 25 is small but not exact.
                   pParameter.setPredictedValue((-8.7818 + 0.0844 * pPatient.getHeigth() - 0.0298 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // 1.050168 = 1.645 × 0.6384.
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 1.050168);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6384);
                   }  
               }
               // The 70–99 band repeats the 25–70 equation and offsets, so the male result is
               // continuous at 70.
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   // Age 75, height 175: −8.7818 + 14.77 − 2.235 = 3.7532 before correction, and
                   // an LLN about 2.703.
                   pParameter.setPredictedValue((-8.7818 + 0.0844 * pPatient.getHeigth() - 0.0298 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 1.050168);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6384);
                   }  
               }
               // Ends the male section. C# does not let a switch section fall through, so a male
               // patient never reaches the female bands.
               break;
           // The female bands mirror the male structure with their own coefficients and cut
           // points. For the same age, such as 11 or 20 to 24, the two sexes can therefore fall
           // into different kinds of band.
           case GENDER.FEMALE:
               // Girls use different cut points from boys: 0–11, 11–20, 20–70 and 70–99.
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // 0.613256 = 1.645 × 0.3728.
                   pParameter.setPredictedValue((-3.7486 + 0.043 * pPatient.getHeigth()));
                   // Height 130: −3.7486 + 5.59 = 1.8414 before correction, and an LLN about
                   // 1.2281.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.613256);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // Measured 1.6 against 1.8414 gives (1.6 − 1.8414) / 0.3728 ≈ −0.648, well
                       // above the −1.645 line.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.3728);
                   }  
               }
               // 0.8180585 = 1.645 × 0.4973.
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                   // Age 15, height 160: −4.447 + 6.656 + 1.0485 = 3.2575, LLN about 2.4394.
                   // Height 140 at the seam gives 2.2714 from the child line at 10 and 2.1459 from
                   // this line at 11.
                   pParameter.setPredictedValue((-4.447 + 0.0416 * pPatient.getHeigth() + 0.0699 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.8180585);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4973);
                   }  
               }
               // Example: age 40, height 165 gives −3.1947 + 7.326 − 0.676 = 3.4553 before
               // correction, and an LLN of about 2.661.
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70) {
                   // 0.7946995 = 1.645 × 0.4831, the divisor used for the z-score in this band.
                   pParameter.setPredictedValue((-3.1947 + 0.0444 * pPatient.getHeigth() - 0.0169 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.7946995);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // Age 40, height 165, measured 3.0: (3.0 − 3.4553) / 0.4831 ≈ −0.942.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4831);
                   }  
               }
               // Women over 70 have their own equation, unlike men, so the female result can step
               // at 70.
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99) {
                   // 0.9450525 = 1.645 × 0.5745.
                   pParameter.setPredictedValue((-0.1889 + 0.0313 * pPatient.getHeigth() - 0.0296 * pPatient.getAge()));
                   // Age 75, height 160: −0.1889 + 5.008 − 2.22 = 2.5991 before correction. At
                   // height 160 the two female equations nearly meet: 2.7432 at age 69 and 2.7471
                   // at 70.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // On the 2.5991 example the LLN is about 1.654. The offset stays fixed, so
                   // whatever the correction does to the prediction, the gap to the LLN is exactly
                   // 0.9450525.
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.9450525000000001);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.5745);
                   }  
               }
               // After this break control goes straight to the naming step, whichever band ran.
               break;
           }
           // The name is set even when no age band matched. A negative age or one above 99 leaves
           // the predicted value unchanged but still labels the parameter.
           pParameter.setParameterName("FVC");
       }
       /// <summary>
       /// Same structure as fVC, with FEV1 coefficients. fIV1 repeats these equations exactly and
       /// fEV1_FEV6 reuses them inline, so edits here must be mirrored there.
       /// </summary>
       public void fEV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           // Age and height are fetched again by every condition and every term, not cached. Each
           // term of one band uses whatever the getters return at that moment.
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               // Boys under 12 use height only, so two boys of the same height anywhere in this
               // band get the same FEV1.
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // 0.449743 = 1.645 × 0.2734.
                   pParameter.setPredictedValue((-2.8142 + 0.0348 * pPatient.getHeigth()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // Height 130: −2.8142 + 4.524 = 1.7098 before correction, and an LLN about
                   // 1.2601.
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.44974299999999995);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // Measured 1.5 against 1.7098: (1.5 − 1.7098) / 0.2734 ≈ −0.767.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.2734);
                   }  
               }

               // 0.733341 = 1.645 × 0.4458.
               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   // Age 16, height 170: −6.1181 + 8.823 + 1.0176 = 3.7225 before correction, and
                   // an LLN about 2.9892. In this band FEV1 climbs by 0.0636 per year as well as
                   // with height.
                   pParameter.setPredictedValue((-6.1181 + 0.0519 * pPatient.getHeigth() + 0.0636 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.733341);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4458);
                   }  
               }

               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   // Example: age 30, height 175 gives −6.5147 + 11.6375 − 0.876 = 4.2468 before
                   // correction, and an LLN of about 3.385 (0.8621445 = 1.645 × 0.5241).
                   pParameter.setPredictedValue((-6.5147 + 0.0665 * pPatient.getHeigth() - 0.0292 * pPatient.getAge()));
                   // At height 175 the value steps from 4.4908 at age 24, under the youth
                   // equation, to 4.3928 at 25 under this one.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.8621445);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // Age 30, height 175, measured 3.6 against 4.2468: (3.6 − 4.2468) / 0.5241
                       // ≈ −1.234.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.5241);
                   }  
               }
               // Same equation as the 25–70 band, so there is no break at 70 for men.
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   // Age 75, height 175: −6.5147 + 11.6375 − 2.19 = 2.9328 before correction, and
                   // an LLN about 2.071.
                   pParameter.setPredictedValue((-6.5147 + 0.0665 * pPatient.getHeigth() - 0.0292 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.8621445);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.5241);
                   }  
               }
               // Ends the male section, so the female FEV1 bands are never evaluated for a male
               // patient.
               break;
           case GENDER.FEMALE:
               // Girls under 11: 0.4436565 = 1.645 × 0.2697.
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // Height 130: −2.7578 + 4.368 = 1.6102 before correction, and an LLN about
                   // 1.1665.
                   pParameter.setPredictedValue((-2.7578 + 0.0336 * pPatient.getHeigth()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.4436565);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.2697);
                   }  
               }
               // At height 140 the seam at 11 moves the value from 1.9462, the child line, to
               // 1.9152 under the youth line.
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                   // 0.6946835 = 1.645 × 0.4223.
                   pParameter.setPredictedValue((-3.7622 + 0.0351 * pPatient.getHeigth() + 0.0694 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // Age 15, height 160: −3.7622 + 5.616 + 1.041 = 2.8948 before correction, and
                   // an LLN about 2.2001.
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.6946835);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4223);
                   }  
               }
               // Adult women: age 40, height 165 gives −1.821 + 5.478 − 0.76 = 2.897, and an LLN
               // about 2.255.
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   // 0.6420435 = 1.645 × 0.3903.
                   pParameter.setPredictedValue((-1.821 + 0.0332 * pPatient.getHeigth() - 0.019 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.6420435);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // Measured 2.4 on that example: (2.4 − 2.897) / 0.3903 ≈ −1.273.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.3903);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   // For women over 70 the height coefficient drops to 0.0143 and the age
                   // coefficient rises to 0.0397, so age dominates. 0.618191 = 1.645 × 0.3758.
                   pParameter.setPredictedValue((2.654 + 0.0143 * pPatient.getHeigth() - 0.0397 * pPatient.getAge()));
                   // Age 75, height 160: 2.654 + 2.288 − 2.9775 = 1.9645 before correction, and an
                   // LLN about 1.3463. At height 160 the seam at 70 moves the value from 2.18 at
                   // 69 to 2.163 at 70.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.618191);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.3758);
                   }  
               }
               break;
           }
           // This label is what tells these results apart from fIV1's, whose numbers are
           // identical.
           pParameter.setParameterName("FEV1");
       }       
       /// <summary>
       /// Expected PEF. pIF, pEF60 and pIF60 reuse these equations, so keep them in step.
       /// </summary>
       public void pEF(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           // PEF uses one youth equation for boys from 0 to 24 and one for girls from 0 to 19, so
           // the first two bands of each sex always give the same result.
           switch(pPatient.getGender())
           {
           case GENDER.MALE:
               // Age 10, height 140: −8.06 + 10.92 + 1.66 = 4.52 before correction, and an LLN
               // about 1.8008. The LLN gap of 2.719185 is large next to a child's prediction, so
               // the LLN can fall to zero or below for small children.
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // The under-12 and 12–25 bands share one equation that rises with both height
                   // and age. 2.719185 = 1.645 × 1.653.
                   pParameter.setPredictedValue( (-8.06 + 0.078 * pPatient.getHeigth()+0.166 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 2.719185);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.653);
                   }  
               }
               // Repeats the under-12 equation and both band constants. Merging the two ifs would
               // not change any output.
               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                    pParameter.setPredictedValue( (-8.06 + 0.078 * pPatient.getHeigth()+0.166 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 2.719185);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.653);
                   }  
               }
               // At the seam the two male equations nearly meet: height 175 gives 9.574 at age 24
               // under the youth equation and 9.582 at 25 under this one.
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   // Example: age 30, height 175 gives −5.993 + 16.45 − 1.05 = 9.407 before
                   // correction, and an LLN of about 5.989.
                   pParameter.setPredictedValue(( -5.993+0.094 * pPatient.getHeigth() - 0.035 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // 3.41831 = 1.645 × 2.078, the adult male divisor.
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 3.41831);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // Age 30, height 175, measured 8.0: (8.0 − 9.407) / 2.078 ≈ −0.677.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 2.078);
                   }  
               }
               // The same equation as the 25–70 band, so PEF for men is continuous at 70.
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // Age 75, height 175: −5.993 + 16.45 − 2.625 = 7.832 before correction.
                    pParameter.setPredictedValue(( -5.993+0.094 * pPatient.getHeigth() - 0.035 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 3.41831);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 2.078);
                   }  
               }
               // Ends the male section of pEF.
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // The under-11 and 11–20 female bands share this equation. 2.202655 = 1.645 ×
                   // 1.339.
                   pParameter.setPredictedValue((-3.916 + 0.049 * pPatient.getHeigth() + 0.157 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // Age 8, height 130: −3.916 + 6.37 + 1.256 = 3.71 before correction, and an LLN
                   // about 1.5073.
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 2.202655);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.339);
                   }  
               }
               // Same line as the under-11 band. Because of the 0.157 age term, the female youth
               // value keeps rising until the band ends at 20.
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                    pParameter.setPredictedValue((-3.916 + 0.049 * pPatient.getHeigth() + 0.157 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 2.202655);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.339);
                   }  
               }
               // The two adult female PEF bands share one equation. 2.640225 = 1.645 × 1.605.
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   // Age 40, height 165: −0.735 + 8.085 − 1.0 = 6.35 before correction, and an LLN
                   // about 3.7098. At height 165 the seam at 20 drops the value from 7.152 at age
                   // 19 to 6.85 at 20.
                   pParameter.setPredictedValue(( -0.735+0.049 * pPatient.getHeigth() - 0.025 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 2.640225);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // Measured 5.5 on that example: (5.5 − 6.35) / 1.605 ≈ −0.530.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.605);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // Same adult line: age 75, height 165 gives −0.735 + 8.085 − 1.875 = 5.475.
                    pParameter.setPredictedValue(( -0.735+0.049 * pPatient.getHeigth() - 0.025 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 2.640225);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.605);
                   }  
               }
               break;
           }       
           // The PEF label is written after the switch, whether or not an equation ran.
           pParameter.setParameterName("PEF");
       }
       /// <summary>
       /// Expected FEF75. Most bands follow the same LLN = predicted − 1.645 × divisor pattern.
       /// </summary>
       public void fEF75(PeakFlowPatient pPatient,SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               // Height only for boys under 12: height 130 gives −1.0149 + 2.223 = 1.2081 before
               // correction, and an LLN about 0.3795.
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // 0.8285865 = 1.645 × 0.5037.
                   pParameter.setPredictedValue((-1.0149 + 0.0171 * pPatient.getHeigth()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.8285865000000001);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.5037);
                   }  
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   // Unlike FVC and FEV1, this male 12–25 equation has a small negative age term.
                   // Age 16, height 170 gives −4.2421 + 6.749 − 0.0912 = 2.4157. 1.2421395 = 1.645
                   // × 0.7551.
                   pParameter.setPredictedValue(( -4.2421+0.0397 * pPatient.getHeigth() - 0.0057 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 1.2421395);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.7551);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   // 1.1378465 = 1.645 × 0.6917.
                   pParameter.setPredictedValue(( -2.4827+0.031 * pPatient.getHeigth() - 0.023 * pPatient.getAge()));
                   // Age 30, height 175: −2.4827 + 5.425 − 0.69 = 2.2523 before correction, and an
                   // LLN about 1.1145.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 1.1378465);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // Measured 1.8 on that example: (1.8 − 2.2523) / 0.6917 ≈ −0.654.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6917);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // Same as the 25–70 line: age 75, height 175 gives 1.2173 before correction.
                    pParameter.setPredictedValue(( -2.4827+0.031 * pPatient.getHeigth() - 0.023 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 1.1378465);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6917);
                   }  
               }
               // Ends the male section of fEF75.
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // 0.8223355 = 1.645 × 0.4999.
                   pParameter.setPredictedValue((-0.1657 + 0.0109 * pPatient.getHeigth()));
                   // Height 130: −0.1657 + 1.417 = 1.2513 before correction, and an LLN about
                   // 0.429.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.8223355);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4999);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                    // Quadratic in age. The age part 0.2923 × age − 0.0075 × age² peaks near age
                    // 19.5, so it still rises across the whole 11–20 band. Example: age 15, height
                    // 160 gives −4.4009 + 3.888 + 4.3845 − 1.6875 ≈ 2.184.
                    pParameter.setPredictedValue(( -4.4009+0.0243 * pPatient.getHeigth() + 0.2923 * pPatient.getAge() - 0.0075 * Math.Pow(pPatient.getAge(),2)));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    // 1.184729 = 1.645 × 0.7202. On the age-15 example the LLN is about 0.999.
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 1.184729);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.7202);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   // 1.087674 = 1.645 × 0.6612.
                   pParameter.setPredictedValue(( -0.1822+0.0174 * pPatient.getHeigth() - 0.0254 * pPatient.getAge()));
                   // Age 40, height 165: −0.1822 + 2.871 − 1.016 = 1.6728 before correction, and
                   // an LLN about 0.5851.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 1.087674);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6612);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // Height is not used for women over 70. Example: age 75 gives 1.889 − 1.29 =
                    // 0.599 before correction. 0.3962805 = 1.645 × 0.249.
                    pParameter.setPredictedValue(( 1.889 - 0.0172 * pPatient.getAge()));
                    // At height 165 the value drops from 0.9362 at age 69 to 0.685 at 70, since
                    // the new equation has no height term.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    // On the 0.599 example the LLN is 0.599 − 0.3962805 ≈ 0.2027.
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 0.39628050000000004);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.249);
                   }  
               }
               break;
           }
           // FEF75 is the label for every band above.
           pParameter.setParameterName("FEF75");
       }
       /// <summary>
       /// Expected FEF25–75.
       /// </summary>
       public void fEF2575(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // 1.0302635 = 1.645 × 0.6263.
                   pParameter.setPredictedValue((-2.3197 + 0.0338 * pPatient.getHeigth()));
                   // Height 130: −2.3197 + 4.394 = 2.0743 before correction. The LLN line below
                   // then gives about 1.044.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 1.0302635);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6263);
                   }  
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   // 1.6221345 = 1.645 × 0.9861.
                   pParameter.setPredictedValue(( -6.199+0.0539 * pPatient.getHeigth() + 0.0749 * pPatient.getAge()));
                   // Age 16, height 170: −6.199 + 9.163 + 1.1984 = 4.1624 before correction, and
                   // an LLN about 2.5403.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 1.6221345);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.9861);
                   }  
               }
               // Example: age 30, height 175 gives −4.5175 + 10.1325 − 1.089 = 4.526 before
               // correction. 1.7807125 = 1.645 × 1.0825.
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                    pParameter.setPredictedValue(( -4.5175+0.0579 * pPatient.getHeigth() - 0.0363 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    // On the age-30, height-175 example the LLN is 4.526 − 1.7807125 ≈ 2.7453.
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 1.7807125000000001);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // Measured 3.9 on that example: (3.9 − 4.526) / 1.0825 ≈ −0.578.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.0825);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   // Age 75, height 175: −4.5175 + 10.1325 − 2.7225 = 2.8925 before correction.
                   pParameter.setPredictedValue(( -4.5175+0.0579 * pPatient.getHeigth() - 0.0363 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 1.7807125000000001);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.0825);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // 1.080436 = 1.645 × 0.6568.
                   pParameter.setPredictedValue((-0.8119 + 0.022 * pPatient.getHeigth()));
                   // Height 130: −0.8119 + 2.86 = 2.0481 before correction, and an LLN about
                   // 0.9677.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 1.0804360000000002);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6568);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                    // 1.4234185 = 1.645 × 0.8653.
                    pParameter.setPredictedValue(( -2.8007+0.0279 * pPatient.getHeigth() + 0.1275 * pPatient.getAge()));
                    // Age 15, height 160: −2.8007 + 4.464 + 1.9125 = 3.5758 before correction, and
                    // an LLN about 2.1524.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 1.4234185);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.8653);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   // 1.4046655 = 1.645 × 0.8539.
                   pParameter.setPredictedValue((-0.4057 + 0.03 * pPatient.getHeigth() - 0.0309 * pPatient.getAge()));
                   // Age 40, height 165: −0.4057 + 4.95 − 1.236 = 3.3083 before correction, and an
                   // LLN about 1.9036.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 1.4046655);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.8539);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // Height is not used for women over 70. Example: age 75 gives 6.371 − 4.6125 =
                    // 1.7585 before correction.
                    pParameter.setPredictedValue(( 6.371-0.0615 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    // 1.186045 = 1.645 × 0.721. On the 1.7585 example the LLN is about 0.5725. At
                    // height 165 the raw value falls from 2.4122 at age 69 to 2.066 at 70.
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 1.186045);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.721);
                   }  
               }
               break;
           }
           // The label FEF2575 is set after the switch, whatever happened inside it.
           pParameter.setParameterName("FEF2575");
       }
       /// <summary>
       /// Expected FEV1/FVC as a percentage, so the LLN offset and divisor are in percent points
       /// too. fIV1_FIVC and fEV1_VC repeat these equations exactly.
       /// </summary>
       public void fEV1_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // Boys up to 25 share one equation in which both height and age lower the
                   // ratio. 10.641176 = 1.645 × 6.4688.
                   pParameter.setPredictedValue((102.96 - 0.0862 * pPatient.getHeigth()  - 0.108 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    // Age 10, height 140: 102.96 − 12.068 − 1.08 = 89.812 % before correction, and
                    // an LLN about 79.171 %. The measured ratio must also be in percent for the
                    // z-score to compare like with like.
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 10.641176);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.4688);
                   }  
               }

               // Same equation as under 12, so the two bands give identical results.
               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   pParameter.setPredictedValue((102.96 - 0.0862 * pPatient.getHeigth()  - 0.108 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 10.641176);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.4688);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   // Example: age 30, height 175 gives 108.806 − 21.0175 − 3.759 = 84.03 % and an
                   // LLN of about 73.86 %.
                   pParameter.setPredictedValue((108.806 - 0.1201 * pPatient.getHeigth()  - 0.1253 * pPatient.getAge()));
                    // At height 175 the seam at 25 moves the ratio from 85.283 % at age 24 to
                    // 84.656 % at 25.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 10.1711995);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // Age 30, height 175, measured 78: (78 − 84.03) / 6.1831 ≈ −0.975.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.1831);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   // Age 75, height 175: 108.806 − 21.0175 − 9.3975 = 78.391 % before correction,
                   // and an LLN about 68.22 %.
                   pParameter.setPredictedValue((108.806 - 0.1201 * pPatient.getHeigth()  - 0.1253 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 10.1711995);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.1831);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // For girls under 20 age raises the ratio (0.98022 per year) and height lowers
                   // it. 11.368924 = 1.645 × 6.9112.
                   pParameter.setPredictedValue((126.444 - 0.3228*pPatient.getHeigth() + 0.98022 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    // Age 8, height 130: 126.444 − 41.964 + 7.84176 = 92.322 % before correction,
                    // and an LLN about 80.953 %.
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 11.368924);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.9112);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                   // Identical to the under-11 line, including both band constants.
                   pParameter.setPredictedValue((126.444 - 0.3228 * pPatient.getHeigth() + 0.98022 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 11.368924);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.9112);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   // 11.594618 = 1.645 × 7.0484. The same offset is reused in the 70–99 band.
                   pParameter.setPredictedValue((130.953 - 0.23987 * pPatient.getHeigth() - 0.1991 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    // Age 40, height 165: 130.953 − 39.57855 − 7.964 = 83.41 % before correction,
                    // and an LLN about 71.816 %. At height 160 the seam at 20 drops the ratio from
                    // 93.42 % at 19 to 88.59 % at 20.
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 11.594618);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 7.0484);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   // The over-70 female equation differs from the 20–70 one but keeps the same LLN
                   // offset and divisor.
                   pParameter.setPredictedValue((114.715 - 0.1691 * pPatient.getHeigth() - 0.13049 * pPatient.getAge()));
                   // Age 75, height 160: 114.715 − 27.056 − 9.78675 = 77.872 % before correction.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 11.594618);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 7.0484);
                   }  
               }
               break;
           }
           // The label keeps the slash, so FEV1/FVC is the stored name.
           pParameter.setParameterName("FEV1/FVC");
       }
       /// <summary>
       /// Uses the fVC equations and offsets unchanged, so an edit to fVC must be copied here.
       /// </summary>
       public void fEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           // Every band below matches fVC line for line, so for a given patient the numbers equal
           // those fVC writes. Only the label at the end differs.
           switch (pPatient.getGender())
           {
           case GENDER.MALE :
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   pParameter.setPredictedValue(( -3.3756+0.0409 * pPatient.getHeigth()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.580685);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.353);
                   }  
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   pParameter.setPredictedValue(( -6.8865+0.059 * pPatient.getHeigth() + 0.0739 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.774466);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4708);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                    pParameter.setPredictedValue(( -8.7818+0.0844 * pPatient.getHeigth() - 0.0298 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 1.050168);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6384);
                   }  
               }
               // At 70 and above the adult male line is reused unchanged, as in fVC.
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    pParameter.setPredictedValue(( -8.7818+0.0844 * pPatient.getHeigth() - 0.0298 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 1.050168);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6384);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   pParameter.setPredictedValue(( -3.7486+0.043 * pPatient.getHeigth()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 0.613256);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.3728);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                   pParameter.setPredictedValue(( -4.447+0.0416 * pPatient.getHeigth() + 0.0699 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.8180585);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4973);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   pParameter.setPredictedValue(( -3.1947+0.0444 * pPatient.getHeigth() - 0.0169 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.7946995);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4831);
                   }  
               }
               // The female 70–99 equation is the fVC one, so the same small seam at 70 appears
               // here.
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    pParameter.setPredictedValue(( -0.1889+0.0313 * pPatient.getHeigth() - 0.0296 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 0.9450525000000001);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.5745);
                   }  
               }
               break;
           }
           pParameter.setParameterName("FEF6");
       }
       /// <summary>
       /// Expected FEV3. fEV3_FVC writes its own copies of these numerators, so changes here do not
       /// reach that method.
       /// </summary>
       public void fEV3(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // Boys up to 25 share one equation. 0.968905 = 1.645 × 0.589.
                   pParameter.setPredictedValue((0.066 * pPatient.getAge() + 0.05197 * pPatient.getHeigth()-5.531));
                   // Age 10, height 140: 0.66 + 7.2758 − 5.531 = 2.4048 before correction, and an
                   // LLN about 1.4359.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.9689049999999999);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.589);
                   }  
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   // Same equation and constants as under 12. At age 16, height 170 it gives 1.056
                   // + 8.8349 − 5.531 = 4.3599.
                   pParameter.setPredictedValue( ( 0.066 * pPatient.getAge() + 0.05197 * pPatient.getHeigth()-5.531));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.9689049999999999);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.589);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   // 0.945875 = 1.645 × 0.575.
                   pParameter.setPredictedValue((-0.031 * pPatient.getAge() + 0.06299 * pPatient.getHeigth() - 5.245));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // On the age-30, height-175 example the value is 4.84825 and the LLN about
                   // 3.9024.
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.9458749999999999);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.575);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   // Age 75, height 175: −2.325 + 11.02325 − 5.245 = 3.45325 before correction.
                   pParameter.setPredictedValue(( -0.031 * pPatient.getAge() + 0.06299 * pPatient.getHeigth() - 5.245));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.9458749999999999);
                   if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.575);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // FEV3 for girls under 11 is taken as 95 % of the child FVC equation. Example:
                   // height 130 gives (−3.7486 + 5.59) × 0.95 ≈ 1.749. Because the value is a
                   // double, × 95 / 100 does not truncate.
                   pParameter.setPredictedValue(((-3.7486 + 0.043 * pPatient.getHeigth())*95/100) );
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // On the 1.749 example the LLN is about 0.9104.
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.83895);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.51);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                   // The 11–20 female band keeps the child band's LLN offset 0.83895 (1.645 ×
                   // 0.51).
                   pParameter.setPredictedValue(( 0.086 * pPatient.getAge() + 0.033 * pPatient.getHeigth()-3.417));
                    // Age 15, height 160: 1.29 + 5.28 − 3.417 = 3.153 before correction, and an
                    // LLN about 2.314.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 0.83895);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.51);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                    // The two adult female bands share one equation with offset 0.81592 = 1.645 ×
                    // 0.496.
                    pParameter.setPredictedValue(( -0.023 * pPatient.getAge() + 0.035 * pPatient.getHeigth()-1.633));
                    // Age 40, height 165: −0.92 + 5.775 − 1.633 = 3.222 before correction, and an
                    // LLN about 2.406.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.81592);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.496);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // The terms are in a different order from the 20–70 line, but the equation is
                    // the same, so the female result is continuous at 70.
                    pParameter.setPredictedValue(( -1.633 + 0.035 * pPatient.getHeigth() - 0.023 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.81592);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.496);
                   }  
               }               
               break;
           }
           // FEV3 is written as the label for all bands.
           pParameter.setParameterName("FEV3");
       }
       /// <summary>
       /// Predicted FEV1/FEV6 is a percentage, built from this class's FEV1 and FVC equations for
       /// the same band. The fEV6 method uses those same FVC coefficients. No LLN or z-score is
       /// set.
       /// </summary>
       public void fEV1_FEV6(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // Each term goes through GlobalAPP.round(..., 2) before the division, so the
                   // ratio uses the rounded volumes. Example for the adult band, age 30 and height
                   // 175: FEV1 4.2468 and FVC 5.0942 give about 4.25 × 100 / 5.09 ≈ 83.5 with
                   // two-place rounding. This is floating-point division: a height at which the
                   // divisor rounds to zero gives infinity or NaN, not an exception.
                   pParameter.setPredictedValue(((GlobalAPP.round(-2.8142 + 0.0348 * pPatient.getHeigth(),2))*100 / GlobalAPP.round((-3.3756 + 0.0409 * pPatient.getHeigth()),2)));
                   // Height 130: FEV1 1.7098 rounds to 1.71 and FVC 1.9414 to 1.94, giving 171 /
                   // 1.94 ≈ 88.14 before correction. The × 100 is applied to the rounded numerator
                   // before the division.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   // Age 18, height 175: FEV1 4.1092 rounds to 4.11 and FVC 4.7687 to 4.77, so 411
                   // / 4.77 ≈ 86.16.
                   pParameter.setPredictedValue(((GlobalAPP.round( ( -6.1181+0.0519 * pPatient.getHeigth() + 0.0636 * pPatient.getAge()),2))*100) / (GlobalAPP.round((-6.8865 + 0.059 * pPatient.getHeigth() + 0.0739 * pPatient.getAge()),2)));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                    // The numerator is the adult FEV1 equation and the denominator the adult FVC
                    // equation. Changing either one in fEV1 or fVC does not update this line.
                    pParameter.setPredictedValue((( GlobalAPP.round(-6.5147+0.0665 * pPatient.getHeigth() - 0.0292 * pPatient.getAge(),2))*100) / (GlobalAPP.round(-8.7818 + 0.0844 * pPatient.getHeigth() - 0.0298 * pPatient.getAge(),2)));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   // Same pair of equations as 25–70. Age 75, height 175 gives FEV1 2.9328 → 2.93
                   // and FVC 3.7532 → 3.75, so 293 / 3.75 ≈ 78.13.
                   pParameter.setPredictedValue((( GlobalAPP.round(-6.5147+0.0665 * pPatient.getHeigth() - 0.0292 * pPatient.getAge(),2))*100) / (GlobalAPP.round(-8.7818 + 0.0844 * pPatient.getHeigth() - 0.0298 * pPatient.getAge(),2)));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // For girls under 11 the ratio uses the child FEV1 and FVC equations, which
                   // have no age term.
                   pParameter.setPredictedValue(((GlobalAPP.round(-2.7578 + 0.0336 * pPatient.getHeigth(),2))*100) / (GlobalAPP.round((-3.7486 + 0.043 * pPatient.getHeigth()),2)));
                    // Height 130: 1.6102 → 1.61 and 1.8414 → 1.84, giving 161 / 1.84 = 87.5.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                    // Age 15, height 161: FEV1 2.9299 → 2.93 and FVC 3.2991 → 3.30, giving 293 /
                    // 3.30 ≈ 88.79.
                    pParameter.setPredictedValue((( GlobalAPP.round(-3.7622+0.0351 * pPatient.getHeigth() + 0.0694 * pPatient.getAge(),2))*100) / (GlobalAPP.round(-4.447 + 0.0416 * pPatient.getHeigth() + 0.0699 * pPatient.getAge(),2)));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   // Age 40, height 165: FEV1 2.897 → 2.90 and FVC 3.4553 → 3.46, giving 290 /
                   // 3.46 ≈ 83.82.
                   pParameter.setPredictedValue(((GlobalAPP.round(-1.821+0.0332 * pPatient.getHeigth() - 0.019 * pPatient.getAge(),2))*100) / (GlobalAPP.round(-3.1947 + 0.0444 * pPatient.getHeigth() - 0.0169 * pPatient.getAge(),2)));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   // For women over 70 the numerator is the 70–99 FEV1 equation and the divisor is
                   // the 70–99 FVC equation.
                   pParameter.setPredictedValue((( GlobalAPP.round(2.654+0.0143 * pPatient.getHeigth() - 0.0397 * pPatient.getAge(),2))*100) / (GlobalAPP.round(-0.1889 + 0.0313 * pPatient.getHeigth() - 0.0296 * pPatient.getAge(),2))); 
                   // Age 75, height 165: FEV1 2.036 → 2.04 and FVC 2.7556 → 2.76, giving 204 /
                   // 2.76 ≈ 73.91.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               break;
           }
           // The label FEV1/FEV6 is set even in bands where only the predicted value changed.
           pParameter.setParameterName("FEV1/FEV6");
       }
       /// <summary>
       /// Expected FEF25.
       /// </summary>
       public void fEF25(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // In this band only the predicted value is set. LLN and z-score keep whatever
                   // the parameter already held.
                   pParameter.setPredictedValue((-6.822 + 0.07811 * pPatient.getHeigth()));
                    // Height 130 gives −6.822 + 10.1543 = 3.3323 before correction.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   // 2.51685 = 1.645 × 1.53.
                   pParameter.setPredictedValue(( -7.054+0.07 * pPatient.getHeigth() + 0.147 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // Age 16, height 170: −7.054 + 11.9 + 2.352 = 7.198 before correction, and an
                   // LLN about 4.6812.
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 2.5168500000000003);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.53);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                    // Example: age 30, height 175 gives −5.618 + 15.4 − 1.05 = 8.732 before
                    // correction. 3.30974 = 1.645 × 2.012.
                    pParameter.setPredictedValue(( -5.618+0.088 * pPatient.getHeigth() - 0.035 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    // On the 8.732 example the LLN is about 5.4223.
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 3.30974);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 2.012);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   // Age 75, height 175: −5.618 + 15.4 − 2.625 = 7.157 before correction.
                   pParameter.setPredictedValue(( -5.618+0.088 * pPatient.getHeigth() - 0.035 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 3.30974);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 2.012);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // The under-11 and 11–20 female bands share one equation. 2.12205 = 1.645 ×
                   // 1.29.
                   pParameter.setPredictedValue((-3.365 + 0.044 * pPatient.getHeigth() + 0.144 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    // Age 8, height 130: −3.365 + 5.72 + 1.152 = 3.507 before correction, and an
                    // LLN about 1.385.
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 2.12205);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.29);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                   // Same equation and constants as under 11.
                   pParameter.setPredictedValue((-3.365 + 0.044*pPatient.getHeigth() + 0.144 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 2.12205);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.29);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   // The adult female bands reuse the male 12–25 LLN offset and divisor (2.51685
                   // and 1.53).
                   pParameter.setPredictedValue(( -0.132 + 0.043 * pPatient.getHeigth() - 0.025 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    // Age 40, height 165: −0.132 + 7.095 − 1.0 = 5.963 before correction, and an
                    // LLN about 3.4462.
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 2.5168500000000003);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.53);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   // Same as the 20–70 line. Age 75, height 165 gives −0.132 + 7.095 − 1.875 =
                   // 5.088.
                   pParameter.setPredictedValue(( -0.132 + 0.043 * pPatient.getHeigth() - 0.025 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 2.5168500000000003);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.53);
                   }  
               }
               break;
           }
           // FEF25 is written as the label whichever band ran.
           pParameter.setParameterName("FEF25");
       }
       /// <summary>
       /// Expected FEF50.
       /// </summary>
       public void fEF50(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // 1.075501 = 1.645 × 0.6538.
                   pParameter.setPredictedValue((-2.5454 + 0.0378 * pPatient.getHeigth()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    // Height 130: −2.5454 + 4.914 = 2.3686 before correction, and an LLN about
                    // 1.2931.
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 1.075501);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6538);
                   }  
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   // 1.841742 = 1.645 × 1.1196.
                   pParameter.setPredictedValue(( -6.3851+0.0543 * pPatient.getHeigth() + 0.115 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // Age 16, height 170: −6.3851 + 9.231 + 1.84 = 4.6859 before correction, and an
                   // LLN about 2.8442.
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 1.841742);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.1196);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   // 2.1245175 = 1.645 × 1.2915.
                   pParameter.setPredictedValue(( -5.5409+0.0684 * pPatient.getHeigth() - 0.0366 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // Age 30, height 175: −5.5409 + 11.97 − 1.098 = 5.3313 before correction, and
                   // an LLN about 3.2068.
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 2.1245175);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.2915);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // Age 75, height 175: −5.5409 + 11.97 − 2.745 = 3.6841 before correction.
                    pParameter.setPredictedValue(( -5.5409+0.0684 * pPatient.getHeigth() - 0.0366 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 2.1245175);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.2915);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // Height is not used for girls under 11. Example: age 8 gives 0.7362 + 1.4768 =
                   // 2.213 before correction.
                   pParameter.setPredictedValue((0.7362 + 0.1846 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // 1.1003405 = 1.645 × 0.6689. On the age-8 example the LLN is about 1.1127.
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 1.1003405000000002);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6689);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                   // 1.5767325 = 1.645 × 0.9585.
                   pParameter.setPredictedValue((-2.304 + 0.0288 * pPatient.getHeigth() + 0.1111 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // Age 15, height 160: −2.304 + 4.608 + 1.6665 = 3.9705 before correction, and
                   // an LLN about 2.3938.
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 1.5767325);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.9585);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   // 1.608481 = 1.645 × 0.9778.
                   pParameter.setPredictedValue(( -0.4371+0.0321 * pPatient.getHeigth() - 0.024 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    // Age 40, height 165: −0.4371 + 5.2965 − 0.96 = 3.8994 before correction, and
                    // an LLN about 2.2909.
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 1.608481);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.9778);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // 1.2451005 = 1.645 × 0.7569.
                    pParameter.setPredictedValue(( 6.24+0.0118 * pPatient.getHeigth() - 0.0755 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    // Age 75, height 160: 6.24 + 1.888 − 5.6625 = 2.4655 before correction, and an
                    // LLN about 1.2204.
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 1.2451005);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.7569);
                   }  
               }
               break;
           }
           // FEF50 is written after every path through the switch.
           pParameter.setParameterName("FEF50");
       }
       /// <summary>
       /// Expected FIVC. Identical to fVC band for band, including the LLN offsets and divisors.
       /// </summary>
       public void fIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE : 
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   pParameter.setPredictedValue(( -3.3756+0.0409 * pPatient.getHeigth()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 0.580685);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // A measured 2.1 against 1.9414 gives (2.1 − 1.9414) / 0.353 ≈ +0.449. A
                       // positive z-score means the reading is above the prediction.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.353);
                   }  
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   pParameter.setPredictedValue(( -6.8865+0.059 * pPatient.getHeigth() + 0.0739 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.774466);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4708);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                    pParameter.setPredictedValue(( -8.7818+0.0844 * pPatient.getHeigth() - 0.0298 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 1.050168);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6384);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   pParameter.setPredictedValue(( -8.7818+0.0844 * pPatient.getHeigth() - 0.0298 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 1.050168);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6384);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   pParameter.setPredictedValue(( -3.7486+0.043 * pPatient.getHeigth()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.613256);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.3728);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                    pParameter.setPredictedValue(( -4.447+0.0416 * pPatient.getHeigth() + 0.0699 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.8180585);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4973);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   pParameter.setPredictedValue(( -3.1947+0.0444 * pPatient.getHeigth() - 0.0169 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 0.7946995);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4831);
                   }  
               }
               // The female 70–99 band again has its own equation, so the same seam at 70 as in
               // fVC appears here.
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    pParameter.setPredictedValue(( -0.1889+0.0313 * pPatient.getHeigth() - 0.0296 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.9450525000000001);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.5745);
                   }  
               }
               break;
           }
           pParameter.setParameterName("FIVC");
       }
       /// <summary>
       /// Expected FIV1. Identical to fEV1 band for band.
       /// </summary>
       public void fIV1(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE :
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   pParameter.setPredictedValue(( -2.8142+0.0348 * pPatient.getHeigth()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.44974299999999995);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // Height 140: −2.8142 + 4.872 = 2.0578 before correction, and an LLN about
                       // 1.6081.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.2734);
                   }  
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   pParameter.setPredictedValue(( -6.1181+0.0519 * pPatient.getHeigth() + 0.0636 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.733341);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4458);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                    pParameter.setPredictedValue( ( -6.5147+0.0665 * pPatient.getHeigth() - 0.0292 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.8621445);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.5241);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   pParameter.setPredictedValue(( -6.5147+0.0665 * pPatient.getHeigth() - 0.0292 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.8621445);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.5241);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   pParameter.setPredictedValue(( -2.7578+0.0336 * pPatient.getHeigth()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 0.4436565);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.2697);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                    pParameter.setPredictedValue(( -3.7622+0.0351 * pPatient.getHeigth() + 0.0694 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.6946835);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4223);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   pParameter.setPredictedValue(( -1.821+0.0332 * pPatient.getHeigth() - 0.019 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 0.6420435);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.3903);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // Age 80, height 155: 2.654 + 2.2165 − 3.176 = 1.6945 before correction.
                    pParameter.setPredictedValue(( 2.654+0.0143 * pPatient.getHeigth() - 0.0397 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.618191);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.3758);
                   }  
               }
               break;
           }
           pParameter.setParameterName("FIV1");
       }
       /// <summary>
       /// Expected FIV1/FIVC as a percentage. Identical to fEV1_FVC.
       /// </summary>
       public void fIV1_FIVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   pParameter.setPredictedValue((102.96 - 0.0862 * pPatient.getHeigth()  - 0.108 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 10.641176);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.4688);
                   }  
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   pParameter.setPredictedValue((102.96 - 0.0862 * pPatient.getHeigth()  - 0.108 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 10.641176);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.4688);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                    pParameter.setPredictedValue( (108.806 - 0.1201 * pPatient.getHeigth()  - 0.1253 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 10.1711995);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.1831);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    pParameter.setPredictedValue((108.806 - 0.1201 * pPatient.getHeigth()  - 0.1253 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 10.1711995);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.1831);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // At height 130 the girls' ratio rises 0.98022 points per year: 92.32 at age 8
                   // and about 94.28 at age 10.
                   pParameter.setPredictedValue((126.444 - 0.3228*pPatient.getHeigth() + 0.98022 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 11.368924);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.9112);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                    pParameter.setPredictedValue((126.444 - 0.3228 * pPatient.getHeigth() + 0.98022 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 11.368924);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.9112);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   // Age 30, height 160: 130.953 − 38.3792 − 5.973 = 86.6008 before correction.
                   pParameter.setPredictedValue((130.953 - 0.23987 * pPatient.getHeigth() - 0.1991 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 11.594618);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 7.0484);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   pParameter.setPredictedValue(( 114.715-0.1691 * pPatient.getHeigth() - 0.13049 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 11.594618);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 7.0484);
                   }  
               }
               break;
           }
           pParameter.setParameterName("FIV1/FIVC");
       }
       /// <summary>
       /// Expected PIF. Identical to pEF band for band.
       /// </summary>
       public void pIF(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE :
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   pParameter.setPredictedValue((-8.06 + 0.078 * pPatient.getHeigth()+0.166 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 2.719185);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.653);
                   }  
               }
               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                    pParameter.setPredictedValue((-8.06 + 0.078 * pPatient.getHeigth()+0.166 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 2.719185);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.653);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   // Age 50, height 180: −5.993 + 16.92 − 1.75 = 9.177 before correction, and an
                   // LLN about 5.7587.
                   pParameter.setPredictedValue(( -5.993+0.094 * pPatient.getHeigth() - 0.035 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 3.41831);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 2.078);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    pParameter.setPredictedValue(( -5.993+0.094 * pPatient.getHeigth() - 0.035 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 3.41831);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 2.078);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   pParameter.setPredictedValue((-3.916 + 0.049 * pPatient.getHeigth() + 0.157 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 2.202655);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.339);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                   pParameter.setPredictedValue(( -3.916+0.049*pPatient.getHeigth() + 0.157 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 2.202655);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.339);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   // Age 30, height 160: −0.735 + 7.84 − 0.75 = 6.355 before correction.
                   pParameter.setPredictedValue(( -0.735+0.049 * pPatient.getHeigth() - 0.025 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 2.640225);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.605);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    pParameter.setPredictedValue(( -0.735+0.049 * pPatient.getHeigth() - 0.025 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 2.640225);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 1.605);
                   }  
               }
               break;
           }
           pParameter.setParameterName("PIF");
       }
       /// <summary>
       /// Expected FEV1/VC as a percentage. Identical to fEV1_FVC.
       /// </summary>
       public void fEV1_VC(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   pParameter.setPredictedValue((102.96 - 0.0862 * pPatient.getHeigth()  - 0.108 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 10.641176);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.4688);
                   }  
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   pParameter.setPredictedValue(  (102.96 - 0.0862 * pPatient.getHeigth()  - 0.108 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 10.641176);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.4688);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                    pParameter.setPredictedValue((108.806 - 0.1201 * pPatient.getHeigth()  - 0.1253 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 10.1711995);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.1831);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    pParameter.setPredictedValue(( 108.806 - 0.1201 * pPatient.getHeigth()  - 0.1253 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 10.1711995);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.1831);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   pParameter.setPredictedValue((126.444 - 0.3228 * pPatient.getHeigth() + 0.98022 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 11.368924);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.9112);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                   pParameter.setPredictedValue((126.444 - 0.3228 *pPatient.getHeigth() + 0.98022 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 11.368924);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 6.9112);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   pParameter.setPredictedValue((130.953 - 0.23987 * pPatient.getHeigth() - 0.1991 * pPatient.getAge()));
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 11.594618);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 7.0484);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // Age 80, height 155: 114.715 − 26.2105 − 10.4392 = 78.065 before correction.
                    pParameter.setPredictedValue((114.715-0.1691 * pPatient.getHeigth() - 0.13049 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 11.594618);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 7.0484);
                   }  
               }
               break;
           }
           pParameter.setParameterName("FEV1/VC");
       }
       /// <summary>
       /// Predicted FEV3/FVC as a percentage, without rounding and without LLN or z-score. The
       /// numerators and divisors are written out here and are not read from fEV3 or fVC.
       /// </summary>
       public void fEV3_FVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
               case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // The male child ratio divides by the child FVC equation. Between 12 and 25 the
                   // divisor switches to the 12–25 FVC equation while the numerator stays the
                   // same.
                   pParameter.setPredictedValue((0.066 * pPatient.getAge() + 0.05197 * pPatient.getHeigth() - 5.531) / (-3.3756 + 0.0409 * pPatient.getHeigth()) * 100 );
                    // Male child example: age 10, height 140 gives 2.4048 / 2.3504 × 100 ≈ 102.3.
                    // At height 82.5 or below the divisor is zero or negative, so the double
                    // division yields infinity or a negative ratio instead of throwing.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   // Age 16, height 170: 4.3599 / 4.3259 × 100 ≈ 100.8 before correction.
                   pParameter.setPredictedValue(((0.066 * pPatient.getAge() + 0.05197 * pPatient.getHeigth() - 5.531) / ( -6.8865 + 0.059 * pPatient.getHeigth() + 0.0739 * pPatient.getAge()) * 100 ));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                    // This divisor is an equation of its own (−4.65 + 0.06 × height − 0.0214 ×
                    // age), not the fVC adult equation. Editing fVC leaves it unchanged. Example:
                    // age 30, height 175 gives 4.84825 / 5.208 × 100 ≈ 93.1.
                    pParameter.setPredictedValue((( -0.031 * pPatient.getAge() + 0.06299 * pPatient.getHeigth()-5.245) / ( -4.65 + 0.06 * pPatient.getHeigth() - 0.0214 * pPatient.getAge())*100)  );
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   // For 70–99 the divisor reverts to the fVC adult equation, so the result is not
                   // continuous across age 70.
                   pParameter.setPredictedValue((( -0.031 * pPatient.getAge() + 0.06299 * pPatient.getHeigth()-5.245) / ( -8.7818 + 0.0844 * pPatient.getHeigth() - 0.0298 * pPatient.getAge())*100) );
                   // Age 75, height 175: 3.45325 / 3.7532 × 100 ≈ 92.0. The 25–70 band at age 69
                   // gives 3.63925 / 4.3734 × 100 ≈ 83.2.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // The numerator for girls under 11 is the 11–20 FEV3 equation with its age
                   // term, not the 95 % child FEV3 rule used in fEV3.
                   pParameter.setPredictedValue(( 0.086 * pPatient.getAge() + 0.033 * pPatient.getHeigth()-3.417) / ( -3.7486 + 0.043 * pPatient.getHeigth() ) *100 );
                    // Age 8, height 130: 1.561 / 1.8414 × 100 ≈ 84.8 before correction.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                   pParameter.setPredictedValue((( 0.086 * pPatient.getAge() + 0.033 * pPatient.getHeigth()-3.417) / ( -4.447 + 0.0416 * pPatient.getHeigth() + 0.0699 * pPatient.getAge() )*100));
                   // Age 15, height 160: 3.153 / 3.2575 × 100 ≈ 96.8 before correction.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                    // This divisor is also its own equation (−3.59 + 0.0491 × height − 0.0216 ×
                    // age), separate from the female FVC equation used in fVC.
                    pParameter.setPredictedValue(( -0.023 * pPatient.getAge() + 0.035 * pPatient.getHeigth()-1.633) / ( -3.59 + 0.0491 * pPatient.getHeigth() - 0.0216 * pPatient.getAge())*100 );
                    // Age 40, height 165: 3.222 / 3.6475 × 100 ≈ 88.3 before correction.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // Here the divisor is the fVC female 70–99 equation, written inside the factor
                    // of 100.
                    pParameter.setPredictedValue((100 * (( -1.633 + 0.035 * pPatient.getHeigth() - 0.023 * pPatient.getAge()) / ( -0.1889 + 0.0313 * pPatient.getHeigth() - 0.0296 * pPatient.getAge())) )) ;
                    // Age 75, height 160: 2.242 / 2.5991 × 100 ≈ 86.3 before correction.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               break;
           }
           // FEV3/FVC is the label, and no LLN or z-score has been touched.
           pParameter.setParameterName("FEV3/FVC");
       }
       /// <summary>
       /// Expected EVC. Identical to fVC band for band.
       /// </summary>
       public void eVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch(pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   pParameter.setPredictedValue(-3.3756 + 0.0409 * pPatient.getHeigth());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.580685);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.353);
                   }  
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   pParameter.setPredictedValue( -6.8865 + 0.059 * pPatient.getHeigth() + 0.0739 * pPatient.getAge());
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.774466);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4708);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                    // Age 50, height 180: −8.7818 + 15.192 − 1.49 = 4.9202 before correction, and
                    // an LLN about 3.870.
                    pParameter.setPredictedValue(  -8.7818 + 0.0844 * pPatient.getHeigth() - 0.0298 * pPatient.getAge());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 1.050168);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6384);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    pParameter.setPredictedValue(( -8.7818 + 0.0844 * pPatient.getHeigth() - 0.0298 * pPatient.getAge()));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 1.050168);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6384);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   pParameter.setPredictedValue( -3.7486 + 0.043 * pPatient.getHeigth());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.613256);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.3728);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                    pParameter.setPredictedValue( -4.447 + 0.0416 * pPatient.getHeigth() + 0.0699 * pPatient.getAge());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.8180585);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4973);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   pParameter.setPredictedValue(  -3.1947 + 0.0444 * pPatient.getHeigth() - 0.0169 * pPatient.getAge());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 0.7946995);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4831);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // Age 80, height 155: −0.1889 + 4.8515 − 2.368 = 2.2946 before correction.
                    pParameter.setPredictedValue(       -0.1889 + 0.0313 * pPatient.getHeigth() - 0.0296 * pPatient.getAge());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.9450525000000001);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.5745);
                   }  
               }
               break;
           }
           pParameter.setParameterName("EVC");
       }
       /// <summary>
       /// Expected IVC. Identical to fVC band for band.
       /// </summary>
       public void iVC(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   pParameter.setPredictedValue( -3.3756 + 0.0409 * pPatient.getHeigth());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.580685);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.353);
                   }  
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   pParameter.setPredictedValue( -6.8865 + 0.059 * pPatient.getHeigth() + 0.0739 * pPatient.getAge());
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.774466);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4708);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   pParameter.setPredictedValue(-8.7818 + 0.0844 * pPatient.getHeigth() - 0.0298 * pPatient.getAge());
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 1.050168);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6384);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // The doubled semicolon adds an empty statement and has no effect on the
                    // result.
                    pParameter.setPredictedValue(  -8.7818 + 0.0844 * pPatient.getHeigth() - 0.0298 * pPatient.getAge()); ;
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 1.050168);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6384);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   pParameter.setPredictedValue(-3.7486 + 0.043 * pPatient.getHeigth());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.613256);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.3728);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                    pParameter.setPredictedValue(-4.447 + 0.0416 * pPatient.getHeigth() + 0.0699 * pPatient.getAge());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.8180585);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4973);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                    // Age 55, height 170: −3.1947 + 7.548 − 0.9295 = 3.4238 before correction, and
                    // an LLN about 2.629.
                    pParameter.setPredictedValue(-3.1947 + 0.0444 * pPatient.getHeigth() - 0.0169 * pPatient.getAge());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.7946995);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4831);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    pParameter.setPredictedValue(    -0.1889 + 0.0313 * pPatient.getHeigth() - 0.0296 * pPatient.getAge());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.9450525000000001);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.5745);
                   }  
               }
               break;
           }
           pParameter.setParameterName("IVC");
       }
       /// <summary>
       /// Sets only the predicted IC. LLN and z-score are never written here, so they keep whatever
       /// the parameter already held.
       /// </summary>
       public void iC(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // Expected IC for boys under 12 is the FVC child equation minus the same
                   // height-power term that eRV uses for that band. The correction is applied
                   // once, to the difference. Example: height 140 gives 2.3504 − 0.7754 ≈ 1.575
                   // before correction.
                   pParameter.setPredictedValue(-3.3756 + 0.0409 * pPatient.getHeigth() - (Math.Pow(pPatient.getHeigth(), 3.298) / 7974482 - Math.Pow(pPatient.getHeigth(), 3.099) / 6172840));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   // From age 12, male IC uses its own equations rather than VC minus ERV, so
                   // changing fVC does not change these bands.
                   pParameter.setPredictedValue( -4.4365 + 0.0334 * pPatient.getHeigth() + 0.0856 * pPatient.getAge());
                    // Age 16, height 170: −4.4365 + 5.678 + 1.3696 = 2.6111 before correction.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   // Age 30, height 175: −6.3318 + 10.29 − 0.543 = 3.4152 before correction.
                   pParameter.setPredictedValue(  -6.3318 + 0.0588 * pPatient.getHeigth() - 0.0181 * pPatient.getAge());
                    // Adult male IC uses the same equation for 25–70 and 70–99.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // Same equation: age 75, height 175 gives −6.3318 + 10.29 − 1.3575 = 2.6007.
                    pParameter.setPredictedValue(  -6.3318 + 0.0588 * pPatient.getHeigth() - 0.0181 * pPatient.getAge());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // Expected IC for girls under 11 is the child VC equation minus the child eRV
                   // equation. Adding 1.373 − 0.01494 × height is the same as subtracting −1.373 +
                   // 0.01494 × height. If either source equation changes, this line must change
                   // with it.
                   pParameter.setPredictedValue(-3.7486 + 0.043 * pPatient.getHeigth() + 1.373 - 0.01494 * pPatient.getHeigth());
                    // Height 130: −3.7486 + 5.59 + 1.373 − 1.9422 = 1.2722, which equals the child
                    // VC 1.8414 minus the child ERV 0.5692.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                   // IC here is the 11–20 VC equation minus the female eRV equation (−0.761 +
                   // 0.01632 × height − 0.017 × age), written out with its signs flipped.
                   pParameter.setPredictedValue(-4.447 + 0.0416 * pPatient.getHeigth() + 0.0699 * pPatient.getAge() + 0.761 - 0.01632 * pPatient.getHeigth() + 0.017 * pPatient.getAge());
                    // Age 15, height 160: VC 3.2575 minus ERV 1.5952 gives 1.6623 before
                    // correction.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                    // IC is VC minus ERV, both uncorrected, and the ethnic correction runs once on
                    // the result. Example: age 40, height 165 gives VC 3.4553 and ERV 1.2518, so
                    // IC = 3.4553 + 0.761 − 2.6928 + 0.68 = 2.2035.
                    pParameter.setPredictedValue(-3.1947 + 0.0444 * pPatient.getHeigth() - 0.0169 * pPatient.getAge() + 0.761 - 0.01632 * pPatient.getHeigth() + 0.017 * pPatient.getAge());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // This band pairs the 70–99 VC equation with the same ERV equation used from
                    // age 11 up.
                    pParameter.setPredictedValue(-0.1889 + 0.0313 * pPatient.getHeigth() - 0.0296 * pPatient.getAge() + 0.761 - 0.01632 * pPatient.getHeigth() + 0.017 * pPatient.getAge());
                    // Age 75, height 160: VC 2.5991 minus ERV 0.5752 gives 2.0239 before
                    // correction.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               break;
           }
           // The IC label is set even though no LLN or z-score was written.
           pParameter.setParameterName("IC");
       }
       /// <summary>
       /// Expected VC. Identical to fVC band for band. iC for girls builds on these female
       /// equations.
       /// </summary>
       public void vC(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // Boys under 12: 2.3504 for height 140 before correction, LLN about 1.770.
                   pParameter.setPredictedValue(-3.3756 + 0.0409 * pPatient.getHeigth());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.580685);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.353);
                   }  
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   pParameter.setPredictedValue( -6.8865 + 0.059 * pPatient.getHeigth() + 0.0739 * pPatient.getAge());
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.774466);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // Age 16, height 170, measured 4.8: (4.8 − 4.3259) / 0.4708 ≈ +1.007.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4708);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   pParameter.setPredictedValue(-8.7818 + 0.0844 * pPatient.getHeigth() - 0.0298 * pPatient.getAge());
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 1.050168);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6384);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   pParameter.setPredictedValue(-8.7818 + 0.0844 * pPatient.getHeigth() - 0.0298 * pPatient.getAge());
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 1.050168);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.6384);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   pParameter.setPredictedValue(-3.7486 + 0.043 * pPatient.getHeigth());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.613256);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.3728);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                    pParameter.setPredictedValue(-4.447 + 0.0416 * pPatient.getHeigth() + 0.0699 * pPatient.getAge());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.8180585);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4973);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   pParameter.setPredictedValue(-3.1947 + 0.0444 * pPatient.getHeigth() - 0.0169 * pPatient.getAge());
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // Age 40, height 165 gives 3.4553 and an LLN about 2.661, the same numbers fVC
                   // produces.
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 0.7946995);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.4831);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    pParameter.setPredictedValue(-0.1889 + 0.0313 * pPatient.getHeigth() - 0.0296 * pPatient.getAge());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 0.9450525000000001);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 0.5745);
                   }  
               }
               break;
           }
           // VC is the label. The female values above are the ones iC adds to its ERV terms.
           pParameter.setParameterName("VC");
       }          
       /// <summary>
       /// Sets only the predicted ERV. No band writes an LLN or a z-score.
       /// </summary>
       public void eRV(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // Non-linear in height and without an age term. Example: height 140 gives about
                   // 1.5005 − 0.7251 = 0.7754. The same expression is subtracted inside iC for
                   // boys under 12, so the two must stay in step.
                   pParameter.setPredictedValue(Math.Pow(pPatient.getHeigth(), 3.298) / 7974482 - Math.Pow(pPatient.getHeigth(), 3.099) / 6172840);
                    // No age term is used below 12, so boys of equal height get the same ERV
                    // anywhere in this band.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }

               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                    // The three male bands from 12 to 99 share one equation. The split by age has
                    // no effect on the result here.
                    pParameter.setPredictedValue( -2.45 + 0.0256 * pPatient.getHeigth() - 0.0117 * pPatient.getAge());
                    // Age 16, height 170: −2.45 + 4.352 − 0.1872 = 1.7148 before correction.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   // Age 30, height 175: −2.45 + 4.48 − 0.351 = 1.679 before correction.
                   pParameter.setPredictedValue(  -2.45 + 0.0256 * pPatient.getHeigth() - 0.0117 * pPatient.getAge());
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // Age 75, height 175: −2.45 + 4.48 − 0.8775 = 1.1525 before correction.
                    pParameter.setPredictedValue(  -2.45 + 0.0256 * pPatient.getHeigth() - 0.0117 * pPatient.getAge());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // Example: height 130 gives −1.373 + 1.9422 = 0.5692 before correction.
                   pParameter.setPredictedValue(-1.373 + 0.01494 * pPatient.getHeigth());
                    // This is the child ERV that iC subtracts for girls under 11, written there
                    // with flipped signs.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                    // The three female bands from 11 to 99 share one equation, and iC depends on
                    // it.
                    pParameter.setPredictedValue(-0.761 + 0.01632 * pPatient.getHeigth() - 0.017 * pPatient.getAge());
                    // Age 15, height 160: −0.761 + 2.6112 − 0.255 = 1.5952, the ERV that iC
                    // subtracts for that band.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   pParameter.setPredictedValue(-0.761 + 0.01632 * pPatient.getHeigth() - 0.017 * pPatient.getAge());
                    // Age 40, height 165: −0.761 + 2.6928 − 0.68 = 1.2518 before correction.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // Age 75, height 160: −0.761 + 2.6112 − 1.275 = 0.5752 before correction.
                    pParameter.setPredictedValue(-0.761 + 0.01632 * pPatient.getHeigth() - 0.017 * pPatient.getAge());
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               break;
           }
           // ERV is the label, and LLN and z-score remain as they were.
           pParameter.setParameterName("ERV");
       }
       /// <summary>
       /// Expected MVV. Only the predicted value is set, and no band writes an LLN or z-score.
       /// </summary>
       public void mVV(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // Below 25 for boys and below 20 for girls, MVV depends on height alone and
                   // uses the same line for both sexes. Example: height 150 gives 225 − 134 = 91
                   // before correction.
                   pParameter.setPredictedValue((1.5 * pPatient.getHeigth() - 134));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                    // At a height of about 89.3 or less this raw value is zero or negative, since
                    // 134 / 1.5 ≈ 89.33.
                    pParameter.setPredictedValue((1.5 * pPatient.getHeigth()  - 134));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   // Example: age 30, height 175 gives −37.948 + 208.705 − 24.486 ≈ 146.27 before
                   // correction.
                   pParameter.setPredictedValue(-37.948 + 1.1926 * pPatient.getHeigth() - 0.81621 * pPatient.getAge());
                   // At height 175 the value jumps from 128.5 at age 24, under the height-only
                   // line, to about 150.35 at 25 under this equation.
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   // Age 75, height 175: −37.948 + 208.705 − 61.21575 ≈ 109.54 before correction.
                   pParameter.setPredictedValue(-37.948 + 1.1926 * pPatient.getHeigth() - 0.81621 * pPatient.getAge());
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // Height 130: 195 − 134 = 61 before correction.
                   pParameter.setPredictedValue(1.5 * pPatient.getHeigth() - 134);
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                    pParameter.setPredictedValue((1.5 * pPatient.getHeigth()-134));
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   // The adult female MVV equation is shared by the 20–70 and 70–99 bands.
                   pParameter.setPredictedValue(-4.869 + 0.84188 * pPatient.getHeigth() - 0.68503 * pPatient.getAge());
                    // Age 40, height 165: −4.869 + 138.91 − 27.40 ≈ 106.64. At height 165 the
                    // value rises from 113.5 at age 19 to about 120.34 at 20.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    // Age 75, height 160: −4.869 + 134.70 − 51.38 ≈ 78.45 before correction.
                    pParameter.setPredictedValue(-4.869 + 0.84188 * pPatient.getHeigth() - 0.68503 * pPatient.getAge());
                           pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
               }
               break;
           }
           // MVV is the label whichever band ran.
           pParameter.setParameterName("MVV");
       }
       /// <summary>
       /// Expected peak flow on the ×60 scale, with the same bands as pEF.
       /// </summary>
       public void pEF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch(pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // PEF60 is the PEF equation multiplied by 60, and the LLN offset and z divisor
                   // are the PEF ones multiplied by 60 as well: 2.719185 × 60 = 163.1511 and 1.653
                   // × 60 = 99.18. The ethnic correction runs on the scaled value.
                   pParameter.setPredictedValue(( -8.06 + 0.078 * pPatient.getHeigth()+0.166 * pPatient.getAge())  * 60); ;
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 163.15109999999999);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // The doubled semicolon is an empty statement with no effect.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 99.18 );;
                   }  
               }
               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                    // Age 16, height 170: (−8.06 + 13.26 + 2.656) × 60 = 471.36 before correction,
                    // and an LLN about 308.21.
                    pParameter.setPredictedValue((-8.06 + 0.078 * pPatient.getHeigth()+0.166 * pPatient.getAge())  * 60);
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 163.15109999999999);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 99.18);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   // Example: age 30, height 175 gives 9.407 × 60 = 564.42 and an LLN of 564.42 −
                   // 205.0986 ≈ 359.32 before correction. The measured value must be on the same
                   // ×60 scale for the z-score to mean anything.
                   pParameter.setPredictedValue(( -5.993+0.094 * pPatient.getHeigth() - 0.035 * pPatient.getAge())  * 60);
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 205.0986);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       // 124.68 = 2.078 × 60, the adult PEF divisor scaled. Measured 500 on the
                       // 564.42 example: (500 − 564.42) / 124.68 ≈ −0.517.
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 124.67999999999999);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    pParameter.setPredictedValue((-5.993+0.094 * pPatient.getHeigth() - 0.035 * pPatient.getAge())  * 60);
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 205.0986);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 124.67999999999999);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   // The female offsets follow the same ×60 rule: 2.202655 × 60 = 132.1593 and
                   // 1.339 × 60 = 80.34.
                   pParameter.setPredictedValue(( -3.916 + 0.049 * pPatient.getHeigth() + 0.157 * pPatient.getAge())  * 60);
                    // Age 8, height 130: 3.71 × 60 = 222.6 before correction, and an LLN about
                    // 90.44.
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 132.1593);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 80.34);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                    pParameter.setPredictedValue(( -3.916+0.049*pPatient.getHeigth() + 0.157 * pPatient.getAge())  * 60);
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 132.1593);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 80.34);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   // 2.640225 × 60 = 158.4135 and 1.605 × 60 = 96.3, matching the female adult PEF
                   // band.
                   pParameter.setPredictedValue(( -0.735+0.049 * pPatient.getHeigth() - 0.025 * pPatient.getAge()) * 60);
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   // Age 40, height 165: 6.35 × 60 = 381 before correction, and an LLN about
                   // 222.59.
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 158.4135);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 96.3);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    pParameter.setPredictedValue(( -0.735+0.049 * pPatient.getHeigth() - 0.025 * pPatient.getAge()) *60);
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 158.4135);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 96.3);
                   }  
               }
               break;
           }
           // PEF60 is the label for all bands.
           pParameter.setParameterName("PEF60");
       }
       /// <summary>
       /// Uses exactly the pEF60 equations and offsets, so any change to one of them belongs in
       /// both.
       /// </summary>
       public void pIF60(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           case GENDER.MALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 12)
               {
                   // Age 10, height 140: 4.52 × 60 = 271.2 before correction, and an LLN about
                   // 108.05.
                   pParameter.setPredictedValue(( -8.06 + 0.078 * pPatient.getHeigth()+0.166 * pPatient.getAge())  * 60);
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue()- 163.15109999999999);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 99.18);
                   }  
               }
               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                    pParameter.setPredictedValue(( -8.06 + 0.078 * pPatient.getHeigth()+0.166 * pPatient.getAge())  * 60);
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 163.15109999999999);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 99.18);
                   }  
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   pParameter.setPredictedValue(( -5.993+0.094 * pPatient.getHeigth() - 0.035 * pPatient.getAge())  * 60);
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue() - 205.0986);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 124.67999999999999);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    pParameter.setPredictedValue(( -5.993+0.094 * pPatient.getHeigth() - 0.035 * pPatient.getAge())  * 60);
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 205.0986);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 124.67999999999999);
                   }  
               }
               break;
           case GENDER.FEMALE:
               if (pPatient.getAge() >= 0 && pPatient.getAge() < 11)
               {
                   pParameter.setPredictedValue(( -3.916 + 0.049 * pPatient.getHeigth() + 0.157 * pPatient.getAge())  * 60);
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 132.1593);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 80.34);
                   }  
               }
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                    pParameter.setPredictedValue(( -3.916 + 0.049 * pPatient.getHeigth() + 0.157 * pPatient.getAge())  * 60);
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 132.1593);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 80.34);
                   }  
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   // Age 30, height 160: (−0.735 + 7.84 − 0.75) × 60 = 381.3 before correction,
                   // and an LLN about 222.89.
                   pParameter.setPredictedValue(( -0.735+0.049 * pPatient.getHeigth() - 0.025 * pPatient.getAge())  * 60);
                   pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                   pParameter.setLlnValue(pParameter.getPredictedValue() - 158.4135);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 96.3);
                   }  
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                    pParameter.setPredictedValue(( -0.735+0.049 * pPatient.getHeigth() - 0.025 * pPatient.getAge())  * 60);
                    pParameter.setPredictedValue(VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrection(pParameter, pPatient));
                    pParameter.setLlnValue(pParameter.getPredictedValue()- 158.4135);
                    if (pParameter.getMeasuredValue() > 0.0f)
                           {
                       pParameter.setzScoreValue((pParameter.getMeasuredValue() - pParameter.getPredictedValue()) / 96.3);
                   }  
               }
               break;
           }          
           // PIF60 is the label even when no band matched.
           pParameter.setParameterName("PIF60");
       }
       /// <summary>
       /// Lung age is written into the predicted-value slot. It is derived from the measured value
       /// after ethniGroupCorrectionELA, not from a reference equation.
       /// </summary>
       public void eLA(PeakFlowPatient pPatient, SpiroParameter pParameter)
       {
           switch (pPatient.getGender())
           {
           // For boys 12 to 24 the youth FEV1 equation is solved for age: age = (FEV1 + 6.1181 −
           // 0.0519 × height) / 0.0636. In that band a higher FEV1 gives a higher age, the reverse
           // of the adult bands.
           case GENDER.MALE:
               // There is no band for boys under 12 or girls under 11, so at those ages the
               // predicted value is left unchanged.
               if (pPatient.getAge() >= 12 && pPatient.getAge() < 25)
               {
                   // Unlike the other methods there is no check on the measured value, so a zero
                   // or missing measurement still produces a result.
                   pParameter.setPredictedValue((VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrectionELA(pParameter.getMeasuredValue(), pPatient) + 6.1181 - 0.0519 * pPatient.getHeigth()) / 0.0636);
               }
               if (pPatient.getAge() >= 25 && pPatient.getAge() < 70)
               {
                   // Solves the adult male FEV1 equation for age: age = (0.0665 × height − 6.5147
                   // − FEV1) / 0.0292. Example: height 175 and a corrected FEV1 of 3.5 give
                   // (11.6375 − 6.5147 − 3.5) / 0.0292 ≈ 55.6. The band is chosen by the patient's
                   // real age, so the computed age can lie outside it.
                   pParameter.setPredictedValue((-VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrectionELA(pParameter.getMeasuredValue(),pPatient) - 6.5147 + 0.0665 * pPatient.getHeigth()) / 0.0292);
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   // Same formula as 25–70, so a 75-year-old with the FEV1 of the example above is
                   // also reported as about 55.6.
                   pParameter.setPredictedValue((-VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrectionELA(pParameter.getMeasuredValue(),pPatient) - 6.5147 + 0.0665 * pPatient.getHeigth()) / 0.0292);
               }
               break;
           case GENDER.FEMALE:
               // Girls 11 to 19 invert the youth FEV1 equation: age = (FEV1 + 3.7622 − 0.0351 ×
               // height) / 0.0694. Height 160 and FEV1 3.0 give (3.0 + 3.7622 − 5.616) / 0.0694 ≈
               // 16.5.
               if (pPatient.getAge() >= 11 && pPatient.getAge() < 20)
               {
                   // Only the age bands differ from the male side. The same measured value and
                   // height are used.
                   pParameter.setPredictedValue((VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrectionELA(pParameter.getMeasuredValue(),pPatient) + 3.7622 - 0.0351 * pPatient.getHeigth()) / 0.0694);
               }
               if (pPatient.getAge() >= 20 && pPatient.getAge() < 70)
               {
                   // Adult women: age = (0.0332 × height − 1.821 − FEV1) / 0.019. Height 165 and
                   // FEV1 2.5 give (5.478 − 1.821 − 2.5) / 0.019 ≈ 60.9.
                   pParameter.setPredictedValue((-VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrectionELA(pParameter.getMeasuredValue(),pPatient) - 1.8210 + 0.0332 * pPatient.getHeigth()) / 0.0190);
               }
               if (pPatient.getAge() >= 70 && pPatient.getAge() <= 99)
               {
                   // Over 70 the 70–99 FEV1 equation is inverted: age = (2.654 + 0.0143 × height −
                   // FEV1) / 0.0397. Height 160 and FEV1 1.8 give (2.654 + 2.288 − 1.8) / 0.0397 ≈
                   // 79.1.
                   pParameter.setPredictedValue((-VALNEVIA_ATS_EtnhicCorrection.ethniGroupCorrectionELA(pParameter.getMeasuredValue(),pPatient) + 2.6540 + 0.0143 * pPatient.getHeigth()) / 0.0397);
               }
               break;
           }
           // Named ELA even when no band matched and nothing was computed.
           pParameter.setParameterName("ELA");
       }
    }
}
