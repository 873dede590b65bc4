using System;
using System.Collections.Generic;
using System.Linq;

namespace TesterInterfaceBase
{
   /// <summary>
   /// Loss results for several fibres at one or two wavelengths, filtered by the tested config.
   /// </summary>
   public class MultiFiberTest : ResultTest
   {
      private int m_fiberNum;
      private Polarity m_polarity;
      private SortedWavelengthList m_wavelengths;

      //Multiple measurements(all the fibers and 1 or 2 wavelengths for each)
      private List<SingleMeasurement> m_multiMsmtsWL1;
      private List<SingleMeasurement> m_multiMsmtsWL2;

      private MultiFiberConfigMgr m_configMgr;
      
      public MultiFiberTest(TestIDFiber testType, int fiberNum, MultiFiberConfigMgr configMgr)
          : base((TestID)testType)
      {
          m_fiberNum = fiberNum;
          m_multiMsmtsWL1 = new List<SingleMeasurement>();

          m_wavelengths = new SortedWavelengthList();

          m_configMgr = configMgr;
      }
      /// <summary>
      /// Counts distinct wavelengths seen, unlike WavelenCount, which counts lists held.
      /// </summary>
      public int WavelengthCount { get { return m_wavelengths.Count; } }

      public Polarity TestPolarity
      {
         get { return m_polarity; }
         set { m_polarity = value; }
      }

      public float GetWavelength(int wlIdx)
      {
          return m_wavelengths.GetWavelength(wlIdx);
      }
      public int FiberCount
      {
          get { return m_fiberNum; }
      }

      public int WavelenCount
      {
          get {
              if (m_multiMsmtsWL2 == null) { return 1; }
              else { return 2;}
          }
      }


      public bool IsLoss
      {
          get
          {
              return m_testType == TestID.LossEnd1 || m_testType == TestID.LossEnd2;
          }
      }

      #region Test Reference Date (TRD) related properties

      /// <summary>
      /// Takes the date from the first tested fibre with a measurement, trying wavelength 1 before
      /// 2.
      /// </summary>
      public DateTime ReferenceDate
      {
          get
          {
              for (int fiber = 0; fiber < FiberCount; ++fiber)
              {
                 SingleMeasurement msmt = GetMsmt(fiber,false);
                  if (msmt == null)
                      msmt = GetMsmt(fiber,true);

                  if (msmt != null)
                  {
                      return msmt.LossReferenceDate;
                  }
              }

              return LwDataDate.DateTimeNotSet;
          }
      }

     
      #endregion

      public void AddMissingFiber(int fiber, int wlIdx)
      {
          if (m_configMgr != null)
              m_configMgr.AddMissingFiber(fiber, wlIdx);
      }

       public void AddMsmt(SingleMeasurement msmt, bool wl2)
      {
          if (wl2)
          {
              if (m_multiMsmtsWL2 == null)
              {
                  m_multiMsmtsWL2 = new List<SingleMeasurement>();
              }

              m_multiMsmtsWL2.Add(msmt);


              // Missing fibres are only worked out once a full list for that wavelength has
              // arrived.
              if (m_multiMsmtsWL2.Count == m_fiberNum)
              {
                  UpdateTestConfiguration(m_multiMsmtsWL2, 1);
              }
          }
          else
          {
              m_multiMsmtsWL1.Add(msmt);

              if (m_multiMsmtsWL1.Count == m_fiberNum)
              {
                  UpdateTestConfiguration(m_multiMsmtsWL1, 0);
              }
          }

          if (msmt == null)
              return;

          float wl = msmt.Wavelength;
          m_wavelengths.AddWavelength(wl);         
      }
      /// <summary>
      /// Indexes here are 0-based; the config is 1-based.
      /// </summary>
      public SingleMeasurement GetMsmt(int idx, bool wl2)
      {
          // The number of measurements stored in these lists
          // is fixed, regardless of the fiber config.

          // To account for a fiber config different from the
          // default 12-length config, entries in this list
          // should be set to null to point out to the applications
          // that this fiber should not be tested/reported.

          // However, since the method ConfigurationMgr.GetConfiguration()
          // returns a config reported back from the instrument, we should
          // consult the config and return a null for a non-tested fiber.

          // The tricky part is that the measurements list could have
          // null or non-null values, depending on how the config was received
          // from the instrument. If no other config but the default (12-length)
          // is received, then the measurement lists will never hold null items.

          // However, if a different contiguous 8-length config is streamed
          // from the instrument, then the measurement lists will contain null
          // values at indexes 0, 3, 8 and 11 (not tested).

          // This is due to simply checking whether the 8-fiber config was
          // provided in the stream from the instrument.

          // Pentium might concatenate 2 8-length measurement results back-to-back,
          // so a check for the not-tested fiber would simply not apply - a fiber
          // identified by config as unavailable for testing, could in fact provide a measurement
          // in the stream.

          MultiFiberConfig config = m_configMgr.GetConfiguration();


          if (!wl2)
          {
              // Relies on m_configMgr being set; a null manager throws here.
              if (m_multiMsmtsWL1 != null && idx >= 0 && idx < m_multiMsmtsWL1.Count)
              {
                  if( !config.FiberTested(idx + 1) /* config is 1-based */)
                      return null;

                  return m_multiMsmtsWL1[idx]; 
              }
          }
          else
          {
              if (m_multiMsmtsWL2 != null && idx >= 0 && idx < m_multiMsmtsWL2.Count)
              {
                  if (!config.FiberTested(idx + 1))
                      return null;

                  return m_multiMsmtsWL2[idx]; 
              }
          }

          return null;
      }


      /// <summary>
      /// Any non-null test counts as a match; no parameters are compared.
      /// </summary>
      public bool IsSameTestParamsAs(MultiFiberTest other)
      {
         if (other == null)
            return false;

         return true;
      }


      // Determines if the Loss test has a max, min, or both Limits
      // for updating Loss Report appendix to accomodate Loss P/F Limit conditions
      public void CheckLossLimitInfo(ref bool hasMaxLimits, ref bool hasMinLimits)
      {
          // Verify test is Loss test and has Limits set
          hasMaxLimits = false;
          hasMinLimits = false;
          if (!this.IsLoss)
              return;

         // Check for both Max and Min limits

          // sample measurement 
          SingleMeasurement msmt1 = m_multiMsmtsWL1[0];

          if (msmt1 != null)
          {
              if ((msmt1.LimitHi != null) && (msmt1.LimitHi.IsValid))
              {
                  // contains a valid max limit
                  hasMaxLimits = true;
              }
              if ((msmt1.LimitLo != null) && (msmt1.LimitLo.IsValid))
              {
                  // contains a valid min limit
                  hasMinLimits = true;
              }
          } // if (multiMsmtsWL1[0] != null)
                   
      }

      #region Missing Fiber

      private void UpdateTestConfiguration(List<SingleMeasurement> msmts, int wlIdx)
      {
          if (msmts != null)
          {
              for (int i = 0; i < msmts.Count; ++i)
              {
                  // If the measurement doesn't exist for this fiber, then it is must be a
                  // missing fiber. Until proven wrong.                  
                  if (msmts[i] == null || msmts[i].Measured.Qualify == MeasParam.ValueQualify.Open)
                      m_configMgr.AddMissingFiber(i + 1, wlIdx);
              }
          }
      }
      #endregion

      protected override TestBrief GenerateBrief()
      {
         TestBrief brief = new TestBrief(m_testType, 1);

         // Untested fibres are not filtered out here; every non-null measurement is added.
         foreach (SingleMeasurement msmt in m_multiMsmtsWL1)
         {
            if (msmt != null)
               brief.WorstMeasurements.Add(msmt); 
         }

         if (m_multiMsmtsWL2 != null)
         {
            foreach (SingleMeasurement msmt in m_multiMsmtsWL2)
            {
               if (msmt != null)
                  brief.WorstMeasurements.Add(msmt); 
            }
         }

         return brief;
      }
   }
}
