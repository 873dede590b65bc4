/*
 * Holds the length-based loss budget for one MPO wavelength: per-unit rates set from
 * configuration, the counts and length they are applied to, and the computed component and total
 * losses. The rate setters must run before CalculateLimit, since a rate left null adds nothing to
 * the total. Serialize and Deserialize write and read the same fixed field order, with each
 * optional value prefixed by a presence flag.
 */
using System;
using System.Linq;
using System.IO;

namespace TesterInterfaceBase
{
   /// <summary>
    /// This class contains all the data relavent to Loss lenght based limit for MPO. 
    /// Since there is a presence of length based limit as well, this class contains 
    /// loss per Km, along with loss per splice and loss per connector on each end, 
    /// loss criteria at each wavelength, max and min for limits. 
    /// </summary>
   public class MpoLossLengthBasedLimitDetail
   {
      #region Member Variables
      public float Wavelength;

       //The per limit values from config file
      public MeasParam LossPerSplice;
      public MeasParam LossPerConnector; 
      public MeasParam LossPerKm;
      
       //The spliec count and connecter count based the loss
      public Int32 Splices;
      public Int32 Connectors;
      public Double LengthKm;

       //The computed spliec loss an connector loss along with the atten and toal loss used for the Mpo limits 
      public MeasParam SpliceLoss;
      public MeasParam ConnectorLoss;
      public MeasParam TestConnectorLoss;
      public MeasParam AttenLoss;
      public MeasParam TotalLoss;
       
      /// <summary>
      /// Format revision written first by Serialize; Deserialize accepts only values from 1 up to
      /// this one.
      /// </summary>
      private const short REV = 1;

      #endregion 

      #region Accessors

      public void SetLossPerSplice(double val, int precision = 2)
      {
          LossPerSplice = new MeasParam((int)MpoLossTest.MsmtType.Loss, val, MeasUnits.DbPerSplice, precision);
      }

      public void SetLossPerConnector(double val, int precision = 2)
      {
          LossPerConnector = new MeasParam((int)MpoLossTest.MsmtType.Loss, val, MeasUnits.DbPerAdapter, precision);
      }

      public void SetLossPerKm(double val, int precision = 2)
      {
          LossPerKm = new MeasParam((int)MpoLossTest.MsmtType.Loss, val, MeasUnits.DbPerKm, precision);
      }

      public void SetTestConnectorLoss(double val, int precision = 2)
      {
          TestConnectorLoss = new MeasParam((int)MpoLossTest.MsmtType.Loss, val, MeasUnits.Db, precision);
      }

      #endregion 
      #region Calc and Degugging Method
      /// <summary>
      /// Sums only the components whose rate is set; a component whose rate is null keeps its
      /// previous computed value and count. Example: 0.75 dB per connector with 2 connectors plus a
      /// 0.5 dB test connector gives 2.0 dB, 3 splices at 0.3 dB give 0.9 dB, and 0.5 km at 3.5
      /// dB/km gives 1.75 dB, for a 4.65 dB total.
      /// </summary>
      public void CalculateLimit(int splices, int connectors, double lengthKm, int precision = 2)
      {
          double totalLoss = 0;

          if (LossPerConnector != null)
          {
              double connLoss = (double)LossPerConnector * connectors;

              if (TestConnectorLoss != null)
              {
                  connLoss += (double)TestConnectorLoss;
              }

              ConnectorLoss = new MeasParam((int)MpoLossTest.MsmtType.Loss, connLoss, MeasUnits.Db, precision);
              Connectors = connectors;
              totalLoss += connLoss;
          } 
          else if (TestConnectorLoss != null)
          {
              // With no per-connector rate, the test connector loss alone forms the connector
              // loss, and Connectors is left as it was.
              double val = (double)TestConnectorLoss;
              ConnectorLoss = new MeasParam((int)MpoLossTest.MsmtType.Loss, val, MeasUnits.Db, precision);
              totalLoss += val;
          }


          if (LossPerSplice != null)
          {
              double spliceLoss = (double)LossPerSplice * splices;
              SpliceLoss = new MeasParam((int)MpoLossTest.MsmtType.Loss, spliceLoss, MeasUnits.Db, precision);
              Splices = splices;
              totalLoss += spliceLoss;
          }
          
          if (LossPerKm != null)
          {
              double attenLoss = (double)LossPerKm * lengthKm;
              AttenLoss = new MeasParam((int)MpoLossTest.MsmtType.Loss, attenLoss, MeasUnits.Db, precision);
              LengthKm = lengthKm;
              totalLoss += attenLoss;
          }

          TotalLoss = new MeasParam((int)MpoLossTest.MsmtType.Loss, totalLoss, MeasUnits.Db, precision);
      }
      #endregion 

      #region Serialize/Deserialize
      public SerializeStatus Serialize(BinaryWriter writer)
      {
          if (writer == null) { return SerializeStatus.InternalError; }

          try
          {
              SerializeStatus status = SerializeStatus.OK;
              // Stream layout: the revision, then wavelength, splices and connectors each as a
              // 16-bit integer, so a fractional wavelength loses its fraction, then nine optional
              // measurement values.
              short rev = REV;
              writer.Write(rev);

              writer.Write((short)Wavelength);
              writer.Write((short)Splices);
              writer.Write((short)Connectors);

              // Length is wrapped as a measurement with six decimals so it can share the
              // optional-value encoding; since it is never null, it is always written with a true
              // flag.
              MeasParam LengthMeasParam = new MeasParam((int)MpoLossTest.MsmtType.Loss, LengthKm, MeasUnits.NotSet, 6);

              MeasParam[] arrMeasureParams = { LengthMeasParam, LossPerSplice, LossPerConnector, LossPerKm, SpliceLoss, ConnectorLoss, TestConnectorLoss, AttenLoss, TotalLoss };

              // Each entry is a boolean presence flag followed, when true, by the value; this
              // order must match the reads in Deserialize. The first value that fails to serialize
              // stops writing, and its status is returned.
              foreach (MeasParam metric in arrMeasureParams)
              {
                  if (metric != null)
                  {
                      writer.Write(true);
                      status = metric.Serialize(writer);
                      if (status != SerializeStatus.OK)
                         return status;
                      continue;
                  }

                  writer.Write(false);
              }

              return SerializeStatus.OK;
          }
          catch
          {
              // Any exception thrown by the writer or by a value is reported as StreamError.
              return SerializeStatus.StreamError;
          }
      }

      public SerializeStatus Deserialize(BinaryReader reader)
      {
          if (reader == null) { return SerializeStatus.InternalError; }

          try
          {
              Int16 rev = reader.ReadInt16();
              // Zero, negative or newer revisions are rejected before anything else is read.
              if (rev <= 0 || rev > REV)
              {
                  return SerializeStatus.UnrecognizedVersion;
              }

              Wavelength = (float)reader.ReadInt16();
              Splices = (Int32)reader.ReadInt16();
              Connectors = (Int32)reader.ReadInt16();

              MeasParam lenParam = null;
              SerializeStatus status = DeserializeMeasParam(ref lenParam, reader);

              if (status != SerializeStatus.OK)
                  return status;

              // An absent length flag yields NaN rather than zero.
              LengthKm = (lenParam != null) ? (double)lenParam.ConvertToDouble() : double.NaN;

              // A failure partway through returns at once, leaving the fields read so far already
              // replaced.
              status = DeserializeMeasParam(ref LossPerSplice, reader);
              if (status != SerializeStatus.OK)
                  return status;

              status = DeserializeMeasParam(ref LossPerConnector, reader);
              if (status != SerializeStatus.OK)
                  return status;

              status = DeserializeMeasParam(ref LossPerKm, reader);
              if (status != SerializeStatus.OK)
                  return status;

              status = DeserializeMeasParam(ref SpliceLoss, reader);
              if (status != SerializeStatus.OK)
                  return status;

              status = DeserializeMeasParam(ref ConnectorLoss, reader);
              if (status != SerializeStatus.OK)
                  return status;

              status = DeserializeMeasParam(ref TestConnectorLoss, reader);
              if (status != SerializeStatus.OK)
                  return status;

              status = DeserializeMeasParam(ref AttenLoss, reader);
              if (status != SerializeStatus.OK)
                  return status;


              status = DeserializeMeasParam(ref TotalLoss, reader);
              return status;

          }
          catch
          {
              return SerializeStatus.StreamError;
          }
      }

      private SerializeStatus DeserializeMeasParam(ref MeasParam mp, BinaryReader reader)
      {
          bool exists = reader.ReadBoolean();
          if (exists)
          {
              // On success, the field receives the result cast to MeasParam, which is null if the
              // deserialized object is some other Param type; on failure, the field keeps its old
              // value. A false flag clears the field.
              Param p = new MeasParam();
              SerializeStatus status = Param.Deserialize(ref p, reader);
              if (status == SerializeStatus.OK)
              {
                  mp = p as MeasParam;
              }
              return status;
          }
          else
          {
              mp = null;
              return SerializeStatus.OK;
          }
      }
      #endregion 
      
   }
}
